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
        /// Places up to four collision spheres along the kicking foot for the current animation
        /// frame, tests them against the ball and, on contact, scores the hit and launches the ball
        /// unless a stall is starting.
        /// </summary>
        private void CollisionCheck(int hitAnimation)
        {
            bool collided = false;                        
            Vector3 nErrorPreventionVariable;
            Quaternion nErrorPreventionVariable2;
            Vector3 nErrorPreventionVariable3;
            float positionAdjustment = 0.0f;
            Matrix collisionOffsetMatrix;

            switch (hitAnimation)
            {
                // Each group is one kick type: a single frame number plus two runs of seven
                // frames, all sharing the same foot bone and offsets.
                case 9:

                case 21:
                case 22:
                case 23:
                case 24:
                case 25:
                case 26:
                case 27:

                case 63:
                case 64:
                case 65:
                case 66:
                case 67:
                case 68:
                case 69:
                    {
                        // The adjustment always has the opposite sign to avatarPosition's
                        // magnitude, so the offset shifts the same way on both sides of centre;
                        // for example avatarPosition 4 or -4 both give -0.01.
                        if (avatarPosition > 0)
                        {
                            positionAdjustment = (avatarPosition * -0.0025f);
                        }
                        else
                        {
                            positionAdjustment = (avatarPosition * 0.0025f);
                        }
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(-0.035f - positionAdjustment, 0.05f, 0f));
                        // Bone 21 is used by this group and bone 23 by the mirrored group; offsets
                        // are in bone space, so the translation is applied before the bone's world
                        // matrix.
                        hitSurface = collisionOffsetMatrix * bonesWorldSpace[21];
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(0.025f - positionAdjustment, 0.05f, 0f));
                        // Extra-wide mode pushes the second sphere further out, widening the
                        // strike zone by 0.01 on that side.
                        if (extraWideCollisionDetection == true) { collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(0.035f - positionAdjustment, 0.05f, 0f)); }
                        hitSurface2 = collisionOffsetMatrix * bonesWorldSpace[21];
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(-0.045f - positionAdjustment, 0.05f, 0f));
                        // Sphere 4 copies sphere 3 so the extra-wide test still has a valid centre
                        // when this kick defines only three spheres.
                        hitSurface3 = collisionOffsetMatrix * bonesWorldSpace[21]; hitSurface4 = hitSurface3;
                        currentHitAnimation = SplashScreen.AnimationType.ReadyR_ToeR;
                        collided = true;
                        break;
                    }
                case 11:

                case 42:
                case 43:
                case 44:
                case 45:
                case 46:
                case 47:
                case 48:

                case 84:
                case 85:
                case 86:
                case 87:
                case 88:
                case 89:
                case 90:
                    {
                        if (avatarPosition > 0)
                        {
                            positionAdjustment = (avatarPosition * -0.0025f);
                        }
                        else
                        {
                            positionAdjustment = (avatarPosition * 0.0025f);
                        }
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(0.025f - positionAdjustment, 0.05f, 0f));
                        hitSurface = collisionOffsetMatrix * bonesWorldSpace[23];
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(-0.035f - positionAdjustment, 0.05f, 0f));
                        if (extraWideCollisionDetection == true) { collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(-0.045f - positionAdjustment, 0.05f, 0f)); }
                        hitSurface2 = collisionOffsetMatrix * bonesWorldSpace[23];
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(0.045f - positionAdjustment, 0.05f, 0f));
                        hitSurface3 = collisionOffsetMatrix * bonesWorldSpace[23];
                        hitSurface4 = hitSurface3;
                        currentHitAnimation = SplashScreen.AnimationType.ReadyL_ToeL;
                        collided = true;
                        break;
                    }
                case 13:

                case 49:
                case 50:
                case 51:
                case 52:
                case 53:
                case 54:
                case 55:

                case 91:
                case 92:
                case 93:
                case 94:
                case 95:
                case 96:
                case 97:
                    {
                        // Side kicks scale the adjustment differently left and right of centre and
                        // apply it on Y rather than X; avatarPosition 2 gives 0.04, avatarPosition
                        // -2 gives -0.03.
                        if (avatarPosition > 0)
                        {
                            positionAdjustment = (avatarPosition * 0.02f);
                        }
                        else
                        {
                            positionAdjustment = (avatarPosition * 0.015f);
                        }
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(-0.07f, 0.005f - positionAdjustment, -0.03f));
                        hitSurface = collisionOffsetMatrix * bonesWorldSpace[21];
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(-0.09f, 0.14f - positionAdjustment, -0.03f));
                        hitSurface2 = collisionOffsetMatrix * bonesWorldSpace[21];
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(-0.12f, 0.22f - positionAdjustment, -0.03f));
                        hitSurface3 = collisionOffsetMatrix * bonesWorldSpace[21]; hitSurface4 = hitSurface3;
                        currentHitAnimation = SplashScreen.AnimationType.ReadyR_InsideKickL;
                        collided = true;
                        break;
                    }
                case 15:

                case 28:
                case 29:
                case 30:
                case 31:
                case 32:
                case 33:
                case 34:

                case 70:
                case 71:
                case 72:
                case 73:
                case 74:
                case 75:
                case 76:
                    {
                        if (avatarPosition > 0)
                        {
                            // Unlike the toe cases, here the sign of the adjustment follows
                            // avatarPosition, so the spheres move up on one side and down on the
                            // other.
                            positionAdjustment = (avatarPosition * 0.009f);
                        }
                        else
                        {
                            positionAdjustment = (avatarPosition * 0.024f);
                        }
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(0.07f, 0.02f + positionAdjustment, -0.03f));
                        hitSurface = collisionOffsetMatrix * bonesWorldSpace[23];
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(0.09f, 0.155f + positionAdjustment, -0.03f));
                        hitSurface2 = collisionOffsetMatrix * bonesWorldSpace[23];
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(0.12f, 0.235f + positionAdjustment, -0.03f));
                        hitSurface3 = collisionOffsetMatrix * bonesWorldSpace[23];
                        hitSurface4 = hitSurface3;
                        currentHitAnimation = SplashScreen.AnimationType.ReadyL_InsideKickR;
                        collided = true;
                        break;
                    }
                case 17:

                case 35:
                case 36:
                case 37:
                case 38:
                case 39:
                case 40:
                case 41:

                case 77:
                case 78:
                case 79:
                case 80:
                case 81:
                case 82:
                case 83:
                    {
                        if (avatarPosition > 0)
                        {
                            positionAdjustment = (avatarPosition * 0.01f);
                        }
                        else
                        {
                            positionAdjustment = (avatarPosition * 0.025f);
                        }
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(0.06f, 0.015f + positionAdjustment, -0.03f));
                        hitSurface = collisionOffsetMatrix * bonesWorldSpace[21];


                        // Outside kicks spread four distinct spheres up the leg instead of
                        // duplicating the third.
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(0.06f, 0.15f + positionAdjustment, -0.03f));
                        hitSurface2 = collisionOffsetMatrix * bonesWorldSpace[21];
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(0.06f, 0.28f + positionAdjustment, -0.03f));
                        hitSurface3 = collisionOffsetMatrix * bonesWorldSpace[21];
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(0.06f, 0.32f + positionAdjustment, -0.03f));
                        hitSurface4 = collisionOffsetMatrix * bonesWorldSpace[21];
                        currentHitAnimation = SplashScreen.AnimationType.ReadyR_OutsideKickR;
                        collided = true;
                        break;
                    }
                case 19:

                case 56:
                case 57:
                case 58:
                case 59:
                case 60:
                case 61:
                case 62:

                case 98:
                case 99:
                case 100:
                case 101:
                case 102:
                case 103:
                case 104:
                    {
                        if (avatarPosition > 0)
                        {
                            positionAdjustment = (avatarPosition * 0.02f);
                        }
                        else
                        {
                            positionAdjustment = (avatarPosition * 0.015f);
                        }
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(-0.06f, 0.005f - positionAdjustment, -0.03f));
                        hitSurface = collisionOffsetMatrix * bonesWorldSpace[23];
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(-0.07f, 0.14f - positionAdjustment, -0.03f));
                        hitSurface2 = collisionOffsetMatrix * bonesWorldSpace[23];
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(-0.07f, 0.28f - positionAdjustment, -0.03f));
                        hitSurface3 = collisionOffsetMatrix * bonesWorldSpace[23];
                        collisionOffsetMatrix = Matrix.CreateTranslation(new Vector3(-0.07f, 0.31f - positionAdjustment, -0.03f));
                        hitSurface4 = collisionOffsetMatrix * bonesWorldSpace[23];
                        currentHitAnimation = SplashScreen.AnimationType.ReadyL_OutsideKickL;
                        collided = true;
                        break;
                    }

                default:
                    {
                        // Frames outside any kick window never collide, so the sphere display is
                        // switched off and recentCollision stays as it was.
                        GameplayScreen.displayCollisionSphere = false;
                        collided = false;
                        break;
                    }
            }

            if (collided == true)
            {
                // Decompose yields scale, rotation, then translation; only the translation is used
                // as the sphere centre.
                hitSurface.Decompose(out nErrorPreventionVariable3, out nErrorPreventionVariable2, out nErrorPreventionVariable);
                bodyBoundingSphere.Center = nErrorPreventionVariable;

                // The ball sphere takes the foot's Z, and the other spheres reuse that Z, so the
                // test is effectively two-dimensional in X and Y.
                ball.ballBoundingSphere.Center = new Vector3(ball.ballPositionX, ball.ballPositionY, nErrorPreventionVariable.Z);

                hitSurface2.Decompose(out nErrorPreventionVariable3, out nErrorPreventionVariable2, out nErrorPreventionVariable);
                bodyBoundingSphere2.Center = new Vector3(nErrorPreventionVariable.X, nErrorPreventionVariable.Y, ball.ballBoundingSphere.Center.Z);

                hitSurface3.Decompose(out nErrorPreventionVariable3, out nErrorPreventionVariable2, out nErrorPreventionVariable);
                bodyBoundingSphere3.Center = new Vector3(nErrorPreventionVariable.X, nErrorPreventionVariable.Y, ball.ballBoundingSphere.Center.Z);

                hitSurface4.Decompose(out nErrorPreventionVariable3, out nErrorPreventionVariable2, out nErrorPreventionVariable);
                bodyBoundingSphere4.Center = new Vector3(nErrorPreventionVariable.X, nErrorPreventionVariable.Y, ball.ballBoundingSphere.Center.Z);

                // A hit registers on the first two spheres always, on spheres 3 and 4 only in
                // extra-wide mode, and unconditionally while a stall is requested, animating or
                // launching, so a stalled ball stays on the foot until launch.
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
                    // recentCollision is cleared only when the ball stops overlapping, so one
                    // contact spanning several frames plays one sound, counts one hit and scores
                    // once.
                    if (recentCollision == false)
                    {
                        if (GameplayScreen.currentGameMode == GameplayScreen.GameMode.Multiplayer_HotPotato)
                        {
                            SplashScreen.soundBank.PlayCue("Bomb_Hit");
                        }
                        else
                        {
                            SplashScreen.soundBank.PlayCue("Hit");
                        }
                        recentCollision = true;
                        totalHits++;
                        // bestRally can only rise within a session, and bestRallyAllTime only
                        // rises from bestRally.
                        if (totalHits > bestRally) { bestRally = totalHits; }
                        if (bestRally > bestRallyAllTime) { bestRallyAllTime = bestRally; }
                        kicksSinceLastTrick++;

                        // consecutiveHits wraps to 1 after reaching maxConsecutiveHits instead of
                        // growing without limit.
                        if (GameplayScreen.consecutiveHits >= GameplayScreen.maxConsecutiveHits) { GameplayScreen.consecutiveHits = 0; }
                        GameplayScreen.consecutiveHits += 1;

                        if (currentGamePadState.IsConnected == true)
                        {
                            GamePadTriggers gamePadTriggers = currentGamePadState.Triggers;

                            // A trigger held at the moment of contact requests a stall; the 0.1
                            // dead zone ignores a resting trigger, and an existing stall or
                            // lockStalls blocks a second request.
                            if (Math.Abs(gamePadTriggers.Right) > 0.1f && lockStalls == false && stallStatus == StallState.None)
                            {
                                stallInProgress = true;
                                stallStatus = StallState.StallRequested;
                            }
                        }

                        // Victory is checked before scoring, so the condition sees the updated hit
                        // counts but not this hit's points.
                        GameplayScreen.UpdateVictoryCondition();
                        UpdateScore();
                        GameplayScreen.ballWentUnderNet = false;
                    }
                    // This runs on every overlapping frame, not just the first, so a trigger
                    // pressed after contact began can still start a stall; returning here skips
                    // the launch so the ball is not kicked away on the same frame.
                    if (currentGamePadState.IsConnected == true)
                    {
                        if (Math.Abs(currentGamePadState.Triggers.Right) > 0.1f && lockStalls == false && stallStatus == StallState.None)
                        {
                            stallInProgress = true;
                            stallStatus = StallState.StallRequested;
                            return;
                        }
                    }
                    if (stallStatus == StallState.None)
                    {
                        ball.velocityY = ball.hitVelocity;

                        // Toe kicks replace the standard launch speed with their own.
                        if (currentHitAnimation == SplashScreen.AnimationType.ReadyL_ToeL || currentHitAnimation == SplashScreen.AnimationType.ReadyR_ToeR) { ball.velocityY = ball.toeKickVelocity; }
                        // When the game is won or a timed mode has run out, the ball is sent off
                        // screen at 1.8 times hit speed; in the timed modes it is also marked
                        // dead.
                        if (GameplayScreen.activeScreen == GameplayScreen.GameScreenState.WinScreen
                            || (GameplayScreen.currentGameMode == GameplayScreen.GameMode.Multiplayer_HeadToHead && GameplayScreen.timeRemaining == 0)
                            || (GameplayScreen.currentGameMode == GameplayScreen.GameMode.ProFreestyle && GameplayScreen.timeRemaining == 0)
                            || (GameplayScreen.currentGameMode == GameplayScreen.GameMode.ExtremeFreestyle && GameplayScreen.timeRemaining == 0))
                        {
                            if(GameplayScreen.currentGameMode == GameplayScreen.GameMode.Multiplayer_HeadToHead || 
                            GameplayScreen.currentGameMode == GameplayScreen.GameMode.ProFreestyle ||
                            GameplayScreen.currentGameMode == GameplayScreen.GameMode.ExtremeFreestyle)
                            {
                                if(GameplayScreen.timeRemaining == 0)
                                {
                                    ball.ballIsDead = true;
                                }
                            }
                            ball.velocityY = ball.hitVelocity * 1.8f;

                            // Expression values 4 and 9 are cast straight to the avatar enums.
                            customExpression.Mouth = (AvatarMouth)4;
                            customExpression.RightEyebrow = AvatarEyebrow.Neutral;
                            customExpression.LeftEyebrow = AvatarEyebrow.Neutral;
                            customExpression.RightEye = (AvatarEye)9;
                            customExpression.LeftEye = (AvatarEye)9;

                            ball.ballKickedOffScreen = true;
                            VibrateController(VibrationEvent.BallKickedOffScreen);
                            SplashScreen.soundBank.PlayCue("FireKick");
                        }
                        if (extraWideCollisionDetection == true)
                        {
                            // Drift is the gap between a weighted foot centre and the ball, scaled
                            // by the sphere width: with three parts sphere 1 and one part sphere 4
                            // averaged, a ball sitting on that point gets no sideways drift.
                            ball.velocityX = ((((bodyBoundingSphere.Center.X * 3) + bodyBoundingSphere4.Center.X) / 4f) - ball.ballBoundingSphere.Center.X) / (bodyBoundingSphere.Radius * 2f) * ball.maxDrift;
                        }
                        else
                        {
                            ball.velocityX = ((((bodyBoundingSphere.Center.X * 2) + bodyBoundingSphere2.Center.X) / 3f) - ball.ballBoundingSphere.Center.X) / (bodyBoundingSphere.Radius * 1.5f) * ball.maxDrift;
                        }
                        // Clamped so a ball at the very edge of a sphere never drifts more than
                        // maxDrift either way.
                        if (ball.velocityX > ball.maxDrift) { ball.velocityX = ball.maxDrift; }
                        if (ball.velocityX < -ball.maxDrift) { ball.velocityX = -ball.maxDrift; }

                        MultiplayerReturnKick();
                    }
                }
                else
                {
                    recentCollision = false;

                    // A launched stall ends only once the ball has left the foot, so the launch
                    // contact cannot trigger another stall.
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
            // A repeated kick or the first kick of a rally scores the base value; a mirrored kick
            // on the other foot is a crossover worth 3, and any other change is worth 5.
            if(currentHitAnimation == previousHitAnimation || previousHitAnimation == SplashScreen.AnimationType.None || previousHitAnimation == SplashScreen.AnimationType.Stand)
            {
                boost = 1;
                hitScoreColor = GameplayScreen.basicHitColor;
            }
            else if ((currentHitAnimation == SplashScreen.AnimationType.ReadyR_ToeR && previousHitAnimation == SplashScreen.AnimationType.ReadyL_ToeL) ||
                     (currentHitAnimation == SplashScreen.AnimationType.ReadyL_InsideKickR && previousHitAnimation == SplashScreen.AnimationType.ReadyR_InsideKickL) ||
                     (currentHitAnimation == SplashScreen.AnimationType.ReadyR_OutsideKickR && previousHitAnimation == SplashScreen.AnimationType.ReadyL_OutsideKickL) ||
                     (currentHitAnimation == SplashScreen.AnimationType.ReadyL_ToeL && previousHitAnimation == SplashScreen.AnimationType.ReadyR_ToeR) ||
                     (currentHitAnimation == SplashScreen.AnimationType.ReadyR_InsideKickL && previousHitAnimation == SplashScreen.AnimationType.ReadyL_InsideKickR) ||
                    (currentHitAnimation == SplashScreen.AnimationType.ReadyL_OutsideKickL && previousHitAnimation == SplashScreen.AnimationType.ReadyR_OutsideKickR))
            {
                boost = 3;
                hitScoreColor = GameplayScreen.crossoverColor;
            }
            else
            {
                boost = 5;
                hitScoreColor = GameplayScreen.exchangeColor;
            }
            
            



            // Example: baseHitValue 10 with a crossover gives 30, before any trick, stall, toe or
            // call-out multipliers.
            modifiedHitValue = baseHitValue * boost;

            //Determine which if any time of collision bonus to apply

            if (trickBonusHitsRemaining > 0)
            {
                // Trick bonus takes priority over stall bonus, but both counters go down on either
                // path, so an active trick bonus also uses up stall hits; counters can go below
                // zero.
                modifiedHitValue *= trickBonusMultiplyer;
                stallBonusHitsRemaining--;
                trickBonusHitsRemaining--;
                hitScoreColor = GameplayScreen.trickBonusColor;
            }

            else if (stallBonusHitsRemaining > 0)
            {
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
                        // The toe multiplier is applied as a float and truncated back to int, so
                        // fractions of a point are lost.
                        modifiedHitValue = (int)(modifiedHitValue * toeKickBonusMultiplyer);
                        break;
                    }

                default:
                    break;

            }
            

            // The call-out doubling comes last, after truncation, so it always gives an even
            // result.
            if (CallOutBonus() == true)
            {
                modifiedHitValue *= 2;
                hitScoreColor = GameplayScreen.callOutColor;
            }
        
            


            // The score is added before the history shifts, so the next call compares against this
            // hit.
            totalPlayerScore += modifiedHitValue;
            rallyScore += modifiedHitValue;

            //Store last current hit for future comparison
            prior5thHitAnimation = prior4thHitAnimation;
            prior4thHitAnimation = prior3rdHitAnimation;
            prior3rdHitAnimation = previousHitAnimation;
            previousHitAnimation = currentHitAnimation;

            scoreAlpha = 1f;
        }
    }
}
