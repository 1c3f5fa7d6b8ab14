/*
 * Detects when a kicking animation's foot meets the ball and turns each new contact into a bounce,
 * a stall request and a score. CollisionCheck maps the current animation to one of six kick
 * groups, places up to four offset points on the kicking foot's bone in world space, and moves the
 * body bounding spheres and the ball's sphere onto them in one shared Z plane. An overlap, or any
 * active stall state, enters the hit branch, where the recentCollision flag limits the sound, hit
 * count and scoring to the first frame of each contact and is cleared once the ball separates.
 * UpdateScore then prices that hit from how it relates to the previous one, applies bonus,
 * toe-kick and call-out multipliers, adds it to the player and rally totals and shifts the
 * recent-hit history.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace ElneNo
{
    partial class Player
    {
        /// <summary>
        /// Called with the active animation's number; each kick group shares one switch arm that
        /// builds up to four hit matrices from a foot bone. Animations outside the groups only hide
        /// the collision sphere and return without touching recentCollision or the stall state.
        /// </summary>
        private void CollisionCheck(int hitAnimation)
        {
            // Only the kick-group arms set this, so the sphere placement and hit test below run
            // only for kicking animations.
            bool collided = false;                        
            Vector3 translation;
            Quaternion rotation;
            Vector3 scale;
            // Each kick arm overwrites this from avatarPosition before using it, so the initial
            // zero is never read by a kick arm.
            float positionAdjustment = 0.0f;
            Matrix collisionOffsetMatrix;

            // The parameter is an int, so every case label casts its AnimationType value to match.
            switch (hitAnimation)
            {
                // Each group is one kick type: its ready pose plus its seven reach and seven
                // stall animations, all sharing the same foot bone and offsets.
                case (int)SplashScreen.AnimationType.ReadyR_ToeR:

                case (int)SplashScreen.AnimationType.ToeR_1:
                case (int)SplashScreen.AnimationType.ToeR_2:
                case (int)SplashScreen.AnimationType.ToeR_3:
                case (int)SplashScreen.AnimationType.ToeR_4:
                case (int)SplashScreen.AnimationType.ToeR_5:
                case (int)SplashScreen.AnimationType.ToeR_6:
                case (int)SplashScreen.AnimationType.ToeR_7:

                case (int)SplashScreen.AnimationType.ToeStallR_1:
                case (int)SplashScreen.AnimationType.ToeStallR_2:
                case (int)SplashScreen.AnimationType.ToeStallR_3:
                case (int)SplashScreen.AnimationType.ToeStallR_4:
                case (int)SplashScreen.AnimationType.ToeStallR_5:
                case (int)SplashScreen.AnimationType.ToeStallR_6:
                case (int)SplashScreen.AnimationType.ToeStallR_7:
                    {
                        // Both branches give minus the magnitude times 0.0025, so the shift is
                        // symmetric: avatarPosition 2 gives -0.005 and -2 also gives -0.005,
                        // moving the first X offset from -0.035 to -0.03.
                        if (avatarPosition > 0)
                        {
                            positionAdjustment = (avatarPosition * -0.0025f);
                        }
                        else
                        {
                            positionAdjustment = (avatarPosition * 0.0025f);
                        }
                        // The first point also sets the Z plane for every sphere and carries the
                        // heaviest weight in the drift target below, so its offset steers the ball
                        // most.
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(-0.035f - positionAdjustment, 0.05f, 0f));
                        // The right foot is used by this group and the left by the mirrored group;
                        // offsets are in bone space, so the translation is applied before the bone's
                        // world matrix.
                        hitSurface = collisionOffsetMatrix * bonesWorldSpace[(int)BonesR.Foot];
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(0.025f - positionAdjustment, 0.05f, 0f));
                        // Wide detection pushes the second point from 0.025 to 0.035 along X,
                        // lengthening the span the two spheres cover.
                        if (extraWideCollisionDetection == true) { collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(0.035f - positionAdjustment, 0.05f, 0f)); }
                        hitSurface2 = collisionOffsetMatrix * bonesWorldSpace[(int)BonesR.Foot];
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(-0.045f - positionAdjustment, 0.05f, 0f));
                        // Toe and inside kicks define only three points, so the fourth sphere is
                        // placed on the third point.
                        hitSurface3 = collisionOffsetMatrix * bonesWorldSpace[(int)BonesR.Foot]; hitSurface4 = hitSurface3;
                        // Every animation in the group collapses to its ready pose here;
                        // UpdateScore compares this value with previousHitAnimation, and the
                        // bounce code uses it to pick the toe-kick velocity.
                        currentHitAnimation = SplashScreen.AnimationType.ReadyR_ToeR;
                        collided = true;
                        break;
                    }
                case (int)SplashScreen.AnimationType.ReadyL_ToeL:

                case (int)SplashScreen.AnimationType.ToeL_1:
                case (int)SplashScreen.AnimationType.ToeL_2:
                case (int)SplashScreen.AnimationType.ToeL_3:
                case (int)SplashScreen.AnimationType.ToeL_4:
                case (int)SplashScreen.AnimationType.ToeL_5:
                case (int)SplashScreen.AnimationType.ToeL_6:
                case (int)SplashScreen.AnimationType.ToeL_7:

                case (int)SplashScreen.AnimationType.ToeStallL_1:
                case (int)SplashScreen.AnimationType.ToeStallL_2:
                case (int)SplashScreen.AnimationType.ToeStallL_3:
                case (int)SplashScreen.AnimationType.ToeStallL_4:
                case (int)SplashScreen.AnimationType.ToeStallL_5:
                case (int)SplashScreen.AnimationType.ToeStallL_6:
                case (int)SplashScreen.AnimationType.ToeStallL_7:
                    {
                        // Same symmetric shift as the right toe kick; the X offsets are the
                        // right-foot values mirrored (0.025 and -0.035), with the third point at
                        // +0.045.
                        if (avatarPosition > 0)
                        {
                            positionAdjustment = (avatarPosition * -0.0025f);
                        }
                        else
                        {
                            positionAdjustment = (avatarPosition * 0.0025f);
                        }
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(0.025f - positionAdjustment, 0.05f, 0f));
                        hitSurface = collisionOffsetMatrix * bonesWorldSpace[(int)BonesL.Foot];
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(-0.035f - positionAdjustment, 0.05f, 0f));
                        // Wide detection moves the second point outward from -0.035 to -0.045,
                        // mirroring the right toe case.
                        if (extraWideCollisionDetection == true) { collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(-0.045f - positionAdjustment, 0.05f, 0f)); }
                        hitSurface2 = collisionOffsetMatrix * bonesWorldSpace[(int)BonesL.Foot];
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(0.045f - positionAdjustment, 0.05f, 0f));
                        hitSurface3 = collisionOffsetMatrix * bonesWorldSpace[(int)BonesL.Foot];
                        hitSurface4 = hitSurface3;
                        currentHitAnimation = SplashScreen.AnimationType.ReadyL_ToeL;
                        collided = true;
                        break;
                    }
                case (int)SplashScreen.AnimationType.ReadyR_InsideKickL:

                case (int)SplashScreen.AnimationType.InsideL_1:
                case (int)SplashScreen.AnimationType.InsideL_2:
                case (int)SplashScreen.AnimationType.InsideL_3:
                case (int)SplashScreen.AnimationType.InsideL_4:
                case (int)SplashScreen.AnimationType.InsideL_5:
                case (int)SplashScreen.AnimationType.InsideL_6:
                case (int)SplashScreen.AnimationType.InsideL_7:

                case (int)SplashScreen.AnimationType.InsideStallL_1:
                case (int)SplashScreen.AnimationType.InsideStallL_2:
                case (int)SplashScreen.AnimationType.InsideStallL_3:
                case (int)SplashScreen.AnimationType.InsideStallL_4:
                case (int)SplashScreen.AnimationType.InsideStallL_5:
                case (int)SplashScreen.AnimationType.InsideStallL_6:
                case (int)SplashScreen.AnimationType.InsideStallL_7:
                    {
                        // Inside kicks shift the points along Y with a different slope per side:
                        // avatarPosition 1 gives 0.02 and -1 gives -0.015, and since it is
                        // subtracted the first Y offset of 0.005 becomes -0.015 or 0.02.
                        if (avatarPosition > 0)
                        {
                            positionAdjustment = (avatarPosition * 0.02f);
                        }
                        else
                        {
                            positionAdjustment = (avatarPosition * 0.015f);
                        }
                        // This group reads the right foot bone, with three points climbing in Y
                        // from 0.005 to 0.22 at a fixed Z of -0.03.
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(-0.07f, 0.005f - positionAdjustment, -0.03f));
                        hitSurface = collisionOffsetMatrix * bonesWorldSpace[(int)BonesR.Foot];
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(-0.09f, 0.14f - positionAdjustment, -0.03f));
                        hitSurface2 = collisionOffsetMatrix * bonesWorldSpace[(int)BonesR.Foot];
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(-0.12f, 0.22f - positionAdjustment, -0.03f));
                        hitSurface3 = collisionOffsetMatrix * bonesWorldSpace[(int)BonesR.Foot]; hitSurface4 = hitSurface3;
                        currentHitAnimation = SplashScreen.AnimationType.ReadyR_InsideKickL;
                        collided = true;
                        break;
                    }
                case (int)SplashScreen.AnimationType.ReadyL_InsideKickR:

                case (int)SplashScreen.AnimationType.InsideR_1:
                case (int)SplashScreen.AnimationType.InsideR_2:
                case (int)SplashScreen.AnimationType.InsideR_3:
                case (int)SplashScreen.AnimationType.InsideR_4:
                case (int)SplashScreen.AnimationType.InsideR_5:
                case (int)SplashScreen.AnimationType.InsideR_6:
                case (int)SplashScreen.AnimationType.InsideR_7:

                case (int)SplashScreen.AnimationType.InsideStallR_1:
                case (int)SplashScreen.AnimationType.InsideStallR_2:
                case (int)SplashScreen.AnimationType.InsideStallR_3:
                case (int)SplashScreen.AnimationType.InsideStallR_4:
                case (int)SplashScreen.AnimationType.InsideStallR_5:
                case (int)SplashScreen.AnimationType.InsideStallR_6:
                case (int)SplashScreen.AnimationType.InsideStallR_7:
                    {
                        // Here the adjustment is added to Y: avatarPosition 1 adds 0.009 and -1
                        // adds -0.024, so the first point's Y of 0.02 becomes 0.029 or -0.004.
                        if (avatarPosition > 0)
                        {
                            positionAdjustment = (avatarPosition * 0.009f);
                        }
                        else
                        {
                            positionAdjustment = (avatarPosition * 0.024f);
                        }
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(0.07f, 0.02f + positionAdjustment, -0.03f));
                        hitSurface = collisionOffsetMatrix * bonesWorldSpace[(int)BonesL.Foot];
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(0.09f, 0.155f + positionAdjustment, -0.03f));
                        hitSurface2 = collisionOffsetMatrix * bonesWorldSpace[(int)BonesL.Foot];
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(0.12f, 0.235f + positionAdjustment, -0.03f));
                        hitSurface3 = collisionOffsetMatrix * bonesWorldSpace[(int)BonesL.Foot];
                        hitSurface4 = hitSurface3;
                        currentHitAnimation = SplashScreen.AnimationType.ReadyL_InsideKickR;
                        collided = true;
                        break;
                    }
                case (int)SplashScreen.AnimationType.ReadyR_OutsideKickR:

                case (int)SplashScreen.AnimationType.OutsideR_1:
                case (int)SplashScreen.AnimationType.OutsideR_2:
                case (int)SplashScreen.AnimationType.OutsideR_3:
                case (int)SplashScreen.AnimationType.OutsideR_4:
                case (int)SplashScreen.AnimationType.OutsideR_5:
                case (int)SplashScreen.AnimationType.OutsideR_6:
                case (int)SplashScreen.AnimationType.OutsideR_7:

                case (int)SplashScreen.AnimationType.OutsideStallR_1:
                case (int)SplashScreen.AnimationType.OutsideStallR_2:
                case (int)SplashScreen.AnimationType.OutsideStallR_3:
                case (int)SplashScreen.AnimationType.OutsideStallR_4:
                case (int)SplashScreen.AnimationType.OutsideStallR_5:
                case (int)SplashScreen.AnimationType.OutsideStallR_6:
                case (int)SplashScreen.AnimationType.OutsideStallR_7:
                    {
                        // Outside kicks use the same added-Y scheme with slopes 0.01 and 0.025;
                        // for example avatarPosition -2 lowers every point by 0.05.
                        if (avatarPosition > 0)
                        {
                            positionAdjustment = (avatarPosition * 0.01f);
                        }
                        else
                        {
                            positionAdjustment = (avatarPosition * 0.025f);
                        }
                        // Outside kicks are the only groups with a distinct fourth point; the four
                        // points stack at X 0.06 from Y 0.015 up to 0.32.
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(0.06f, 0.015f + positionAdjustment, -0.03f));
                        hitSurface = collisionOffsetMatrix * bonesWorldSpace[(int)BonesR.Foot];


                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(0.06f, 0.15f + positionAdjustment, -0.03f));
                        hitSurface2 = collisionOffsetMatrix * bonesWorldSpace[(int)BonesR.Foot];
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(0.06f, 0.28f + positionAdjustment, -0.03f));
                        hitSurface3 = collisionOffsetMatrix * bonesWorldSpace[(int)BonesR.Foot];
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(0.06f, 0.32f + positionAdjustment, -0.03f));
                        hitSurface4 = collisionOffsetMatrix * bonesWorldSpace[(int)BonesR.Foot];
                        currentHitAnimation = SplashScreen.AnimationType.ReadyR_OutsideKickR;
                        collided = true;
                        break;
                    }
                case (int)SplashScreen.AnimationType.ReadyL_OutsideKickL:

                case (int)SplashScreen.AnimationType.OutsideL_1:
                case (int)SplashScreen.AnimationType.OutsideL_2:
                case (int)SplashScreen.AnimationType.OutsideL_3:
                case (int)SplashScreen.AnimationType.OutsideL_4:
                case (int)SplashScreen.AnimationType.OutsideL_5:
                case (int)SplashScreen.AnimationType.OutsideL_6:
                case (int)SplashScreen.AnimationType.OutsideL_7:

                case (int)SplashScreen.AnimationType.OutsideStallL_1:
                case (int)SplashScreen.AnimationType.OutsideStallL_2:
                case (int)SplashScreen.AnimationType.OutsideStallL_3:
                case (int)SplashScreen.AnimationType.OutsideStallL_4:
                case (int)SplashScreen.AnimationType.OutsideStallL_5:
                case (int)SplashScreen.AnimationType.OutsideStallL_6:
                case (int)SplashScreen.AnimationType.OutsideStallL_7:
                    {
                        // Mirror of the right outside kick, but the adjustment is subtracted:
                        // avatarPosition 1 lowers every Y offset by 0.02, and -1 raises it by
                        // 0.015.
                        if (avatarPosition > 0)
                        {
                            positionAdjustment = (avatarPosition * 0.02f);
                        }
                        else
                        {
                            positionAdjustment = (avatarPosition * 0.015f);
                        }
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(-0.06f, 0.005f - positionAdjustment, -0.03f));
                        hitSurface = collisionOffsetMatrix * bonesWorldSpace[(int)BonesL.Foot];
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(-0.07f, 0.14f - positionAdjustment, -0.03f));
                        hitSurface2 = collisionOffsetMatrix * bonesWorldSpace[(int)BonesL.Foot];
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(-0.07f, 0.28f - positionAdjustment, -0.03f));
                        hitSurface3 = collisionOffsetMatrix * bonesWorldSpace[(int)BonesL.Foot];
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(-0.07f, 0.31f - positionAdjustment, -0.03f));
                        hitSurface4 = collisionOffsetMatrix * bonesWorldSpace[(int)BonesL.Foot];
                        currentHitAnimation = SplashScreen.AnimationType.ReadyL_OutsideKickL;
                        collided = true;
                        break;
                    }

                default:
                    {
                        // Animations outside any kick group never collide, so the sphere display is
                        // switched off and recentCollision stays as it was.
                        GameplayScreen.displayCollisionSphere = false;
                        collided = false;
                        break;
                    }
            }

            if (collided == true)
            {
                // Only each world matrix's translation is used; scale and rotation are discarded.
                hitSurface.Decompose(out scale, out rotation, out translation);
                bodyBoundingSphere.Center = translation;

                // The ball sphere takes the ball's X and Y with the first point's Z, and the other
                // spheres copy that Z, so all four overlap tests below compare positions in X and
                // Y only.
                ball.ballBoundingSphere.Center = new Vector3(ball.ballPositionX, ball.ballPositionY, translation.Z);

                hitSurface2.Decompose(out scale, out rotation, out translation);
                bodyBoundingSphere2.Center = new Vector3(translation.X, translation.Y, ball.ballBoundingSphere.Center.Z);

                hitSurface3.Decompose(out scale, out rotation, out translation);
                bodyBoundingSphere3.Center = new Vector3(translation.X, translation.Y, ball.ballBoundingSphere.Center.Z);

                hitSurface4.Decompose(out scale, out rotation, out translation);
                bodyBoundingSphere4.Center = new Vector3(translation.X, translation.Y, ball.ballBoundingSphere.Center.Z);

                // Spheres three and four count only under wide detection. Any stall state listed
                // here enters the branch even without an overlap, while None and StallBallLaunched
                // need a real overlap.
                if (ball.ballBoundingSphere.Intersects(bodyBoundingSphere) || 
                    ball.ballBoundingSphere.Intersects(bodyBoundingSphere2) || 
                    (extraWideCollisionDetection == true && ball.ballBoundingSphere.Intersects(bodyBoundingSphere3)) ||
                    (extraWideCollisionDetection == true && ball.ballBoundingSphere.Intersects(bodyBoundingSphere4)) ||

                    stallStatus == StallState.StallRequested || 
                    stallStatus == StallState.StallAnimBegun || 
                    stallStatus == StallState.StallAnimFinished ||
                    stallStatus == StallState.StallLaunchRequested ||
                    stallStatus == StallState.StallLaunchAnimBegun)
                {
                    // Guards the once-per-contact work: on later frames of the same overlap this
                    // stays true, so the sound, hit count and score happen only on the first frame
                    // of a contact.
                    if (recentCollision == false)
                    {
                        if (GameplayScreen.currentGameMode == GameplayScreen.GameMode.Multiplayer_HotPotato)
                        {
                            // Hot potato mode plays its own hit cue; every other mode uses the
                            // normal one.
                            SplashScreen.soundBank.PlayCue("Bomb_Hit");
                        }
                        else
                        {
                            SplashScreen.soundBank.PlayCue("Hit");
                        }
                        recentCollision = true;
                        // Rally records cascade: when totalHits goes from 11 to 12 with bestRally
                        // at 11, bestRally becomes 12, and bestRallyAllTime follows if it was
                        // lower.
                        totalHits++;
                        if (totalHits > bestRally) { bestRally = totalHits; }
                        if (bestRally > bestRallyAllTime) { bestRallyAllTime = bestRally; }
                        kicksSinceLastTrick++;

                        // Keeps the shared counter cycling from 1 up to maxConsecutiveHits: with a
                        // maximum of 5, a count of 5 resets to 0 and then becomes 1.
                        if (GameplayScreen.consecutiveHits >= GameplayScreen.maxConsecutiveHits) { GameplayScreen.consecutiveHits = 0; }
                        GameplayScreen.consecutiveHits += 1;

                        if (currentGamePadState.IsConnected == true)
                        {
                            GamePadTriggers gamePadTriggers = currentGamePadState.Triggers;

                            // A right trigger past 0.1 at the moment of contact requests a stall,
                            // unless stalls are locked or one is already running.
                            if (Math.Abs(gamePadTriggers.Right) > 0.1f && lockStalls == false && stallStatus == StallState.None)
                            {
                                stallInProgress = true;
                                stallStatus = StallState.StallRequested;
                            }
                        }

                        // Runs only on a new contact, as does UpdateScore, so neither repeats
                        // while the ball stays on the foot.
                        GameplayScreen.UpdateVictoryCondition();
                        UpdateScore();
                        GameplayScreen.ballWentUnderNet = false;
                    }
                    // Checked on every overlapping frame, not only the first; when the trigger
                    // still qualifies it requests a stall and returns before the ball gets any
                    // velocity. If the block above has just set StallRequested, the None test
                    // fails here and control moves on.
                    if (currentGamePadState.IsConnected == true)
                    {
                        if (Math.Abs(currentGamePadState.Triggers.Right) > 0.1f && lockStalls == false && stallStatus == StallState.None)
                        {
                            stallInProgress = true;
                            stallStatus = StallState.StallRequested;
                            return;
                        }
                    }
                    // The ball is bounced only when no stall is running; with any stall state,
                    // this frame sets no velocity.
                    if (stallStatus == StallState.None)
                    {
                        // Every kick launches with hitVelocity except toe kicks, which are
                        // recognised by the ready pose set in the switch.
                        ball.velocityY = ball.hitVelocity;

                        if (currentHitAnimation == SplashScreen.AnimationType.ReadyL_ToeL || currentHitAnimation == SplashScreen.AnimationType.ReadyR_ToeR) { ball.velocityY = ball.toeKickVelocity; }
                        // On the win screen, or once a timed mode reaches zero time, the kick
                        // becomes a finishing kick: 1.8 times hitVelocity (replacing any toe
                        // velocity), a set expression, an off-screen flag, vibration and its own
                        // sound.
                        if (GameplayScreen.activeScreen == GameplayScreen.GameScreenState.WinScreen
                            || (GameplayScreen.currentGameMode == GameplayScreen.GameMode.Multiplayer_HeadToHead && GameplayScreen.timeRemaining == 0)
                            || (GameplayScreen.currentGameMode == GameplayScreen.GameMode.ProFreestyle && GameplayScreen.timeRemaining == 0)
                            || (GameplayScreen.currentGameMode == GameplayScreen.GameMode.ExtremeFreestyle && GameplayScreen.timeRemaining == 0))
                        {
                            if(GameplayScreen.currentGameMode == GameplayScreen.GameMode.Multiplayer_HeadToHead || 
                            GameplayScreen.currentGameMode == GameplayScreen.GameMode.ProFreestyle ||
                            GameplayScreen.currentGameMode == GameplayScreen.GameMode.ExtremeFreestyle)
                            {
                                // The ball is marked dead only when time has run out in one of the
                                // three timed modes; the win screen alone leaves it live.
                                if(GameplayScreen.timeRemaining == 0)
                                {
                                    ball.ballIsDead = true;
                                }
                            }
                            ball.velocityY = ball.hitVelocity * 1.8f;

                            // The mouth and eyes are set by number and the eyebrows to Neutral.
                            customExpression.Mouth = (AvatarMouth)4;
                            customExpression.RightEyebrow = AvatarEyebrow.Neutral;
                            customExpression.LeftEyebrow = AvatarEyebrow.Neutral;
                            customExpression.RightEye = (AvatarEye)9;
                            customExpression.LeftEye = (AvatarEye)9;

                            ball.ballKickedOffScreen = true;
                            VibrateController(VibrationEvent.BallKickedOffScreen);
                            SplashScreen.soundBank.PlayCue("FireKick");
                        }
                        // Sideways drift aims the ball toward a point weighted toward the first
                        // sphere. Without wide detection the target is (2 × first + second) / 3:
                        // with sphere X values 0 and 0.3 the target is 0.1, and a ball at -0.05
                        // with a radius of 0.1 gives 0.15 / 0.15 = 1, so velocityX equals
                        // maxDrift.
                        if (extraWideCollisionDetection == true)
                        {
                            // Wide detection weights the first and fourth spheres 3 to 1 and
                            // divides by twice the radius, spreading the same drift range over a
                            // wider span.
                            ball.velocityX = ((((bodyBoundingSphere.Center.X * 3) + bodyBoundingSphere4.Center.X) / 4f) - ball.ballBoundingSphere.Center.X) / (bodyBoundingSphere.Radius * 2f) * ball.maxDrift;
                        }
                        else
                        {
                            ball.velocityX = ((((bodyBoundingSphere.Center.X * 2) + bodyBoundingSphere2.Center.X) / 3f) - ball.ballBoundingSphere.Center.X) / (bodyBoundingSphere.Radius * 1.5f) * ball.maxDrift;
                        }
                        // Clamps drift to plus or minus maxDrift, because a ball far from the
                        // target gives a ratio above 1.
                        if (ball.velocityX > ball.maxDrift) { ball.velocityX = ball.maxDrift; }
                        if (ball.velocityX < -ball.maxDrift) { ball.velocityX = -ball.maxDrift; }

                        // Runs only after the bounce velocities are final, and only when no stall
                        // is active.
                        MultiplayerReturnKick();
                    }
                }
                else
                {
                    // Clearing the flag once the ball is apart lets the next overlap count as a
                    // new hit.
                    recentCollision = false;

                    // A launched stall ends here once the ball no longer overlaps, returning the
                    // player to the no-stall state.
                    if (stallStatus == StallState.StallBallLaunched)
                    {
                        stallStatus = StallState.None;
                        stallInProgress = false;
                    }
                }




            }

        }


        //Update Score
        private void UpdateScore()
        {
            //Determine if we've just crossed over after having not crossed over
            int boost = 0;
            // Classifies the hit against the previous one; from CollisionCheck the current value
            // is always a group's ready pose. The same pose again, or no earlier kick (None or
            // Stand), scores as basic; the same kick type on the other side is a crossover; any
            // other change of kick type is an exchange.
            if(currentHitAnimation == previousHitAnimation || previousHitAnimation == SplashScreen.AnimationType.None || previousHitAnimation == SplashScreen.AnimationType.Stand)
            {
                boost = basicHitMultiplyer;
                hitScoreColor = GameplayScreen.basicHitColor;
            }
            else if ((currentHitAnimation == SplashScreen.AnimationType.ReadyR_ToeR && previousHitAnimation == SplashScreen.AnimationType.ReadyL_ToeL) ||
                     (currentHitAnimation == SplashScreen.AnimationType.ReadyL_InsideKickR && previousHitAnimation == SplashScreen.AnimationType.ReadyR_InsideKickL) ||
                     (currentHitAnimation == SplashScreen.AnimationType.ReadyR_OutsideKickR && previousHitAnimation == SplashScreen.AnimationType.ReadyL_OutsideKickL) ||
                     (currentHitAnimation == SplashScreen.AnimationType.ReadyL_ToeL && previousHitAnimation == SplashScreen.AnimationType.ReadyR_ToeR) ||
                     (currentHitAnimation == SplashScreen.AnimationType.ReadyR_InsideKickL && previousHitAnimation == SplashScreen.AnimationType.ReadyL_InsideKickR) ||
                    (currentHitAnimation == SplashScreen.AnimationType.ReadyL_OutsideKickL && previousHitAnimation == SplashScreen.AnimationType.ReadyR_OutsideKickR))
            {
                boost = crossoverHitMultiplyer;
                hitScoreColor = GameplayScreen.crossoverColor;
            }
            else
            {
                boost = exchangeHitMultiplyer;
                hitScoreColor = GameplayScreen.exchangeColor;
            }
            
            



            // Example: a baseHitValue of 10 with a crossover multiplier of 3 gives 30 before any
            // bonus.
            modifiedHitValue = baseHitValue * boost;

            //Determine which if any time of collision bonus to apply

            if (trickBonusHitsRemaining > 0)
            {
                // Trick bonus takes priority over stall bonus. Either branch takes one hit from
                // both counters, so the one not applied can drop below zero, which the > 0 tests
                // treat as none left.
                modifiedHitValue *= trickBonusMultiplyer;
                stallBonusHitsRemaining--;
                trickBonusHitsRemaining--;
                hitScoreColor = GameplayScreen.trickBonusColor;
            }

            else if (stallBonusHitsRemaining > 0)
            {
                // Reached only when no trick bonus hits remain; its colour replaces the one chosen
                // by the classification above.
                modifiedHitValue *= stallBonusMultiplyer;
                stallBonusHitsRemaining--;
                trickBonusHitsRemaining--;
                hitScoreColor = GameplayScreen.stallBonusColor;
            }

            //Toe kick bonus
            switch (currentHitAnimation)
            {
                case SplashScreen.AnimationType.ReadyR_ToeR:
                case SplashScreen.AnimationType.ReadyL_ToeL:
                case SplashScreen.AnimationType.ToeR_1:
                case SplashScreen.AnimationType.ToeR_2:
                case SplashScreen.AnimationType.ToeR_3:
                case SplashScreen.AnimationType.ToeR_4:
                case SplashScreen.AnimationType.ToeR_5:
                case SplashScreen.AnimationType.ToeR_6:
                case SplashScreen.AnimationType.ToeR_7:
                case SplashScreen.AnimationType.ToeL_1:
                case SplashScreen.AnimationType.ToeL_2:
                case SplashScreen.AnimationType.ToeL_3:
                case SplashScreen.AnimationType.ToeL_4:
                case SplashScreen.AnimationType.ToeL_5:
                case SplashScreen.AnimationType.ToeL_6:
                case SplashScreen.AnimationType.ToeL_7:
                    {
                        // The cast truncates: 30 times a multiplier of 1.5 gives 45, while 25
                        // times 1.5 gives 37.5 and is stored as 37.
                        modifiedHitValue = (int)(modifiedHitValue * toeKickBonusMultiplyer);
                        break;
                    }

                default:
                    break;

            }
            

            // Call-out doubling comes last, after the toe-kick truncation, and its colour
            // overrides every earlier choice.
            if (CallOutBonus() == true)
            {
                modifiedHitValue *= 2;
                hitScoreColor = GameplayScreen.callOutColor;
            }
        
            


            // The same value feeds both the lifetime total and the rally total.
            totalPlayerScore += modifiedHitValue;
            rallyScore += modifiedHitValue;

            //Store last current hit for future comparison
            prior5thHitAnimation = prior4thHitAnimation;
            // The history moves down one slot per scored hit and drops the oldest entry;
            // previousHitAnimation becomes this hit, so the next call classifies against it.
            prior4thHitAnimation = prior3rdHitAnimation;
            prior3rdHitAnimation = previousHitAnimation;
            previousHitAnimation = currentHitAnimation;

            // Every scored hit resets scoreAlpha to 1.
            scoreAlpha = 1f;
        }
    }
}
