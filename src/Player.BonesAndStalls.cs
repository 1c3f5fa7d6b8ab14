/*
 * Computes world-space bone matrices for an avatar, and runs a per-call stall state machine that
 * holds the ball on a foot during a stall and launches it when the stall ends. BonesToWorldSpace
 * fills a caller-supplied list by walking the bone hierarchy from the renderer's World matrix.
 * StallManager reads foot matrices from the bonesWorldSpace field, so those matrices must be
 * current for the frame before it runs, or the ball is pinned to a stale foot position. Both
 * methods share state held on Player: stallStatus, currentAnimation, hitSurface,
 * bodyBoundingSphere and the ball's position and velocity fields.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using CustomAvatarAnimation;


namespace ElneNo
{
    partial class Player
    {
        //bone world space
        public void BonesToWorldSpace(AvatarRenderer renderer, CustomAvatarAnimationPlayer animation, List<Matrix> boneToUpdate)
        {
            // Look up some data.
            IList<Matrix> bindPose = renderer.BindPose;
            // Per-bone animation transforms for the current pose, indexed the same way as bindPose
            // and parents.
            IList<Matrix> absolutePoses;

            // With blending on, the pose comes from blendedAnimation, and the animation argument
            // is not read at all.
            if (useAnimationBlending)
            {
              absolutePoses = blendedAnimation.BoneTransforms;
            }
            else
            {
              absolutePoses = animation.BoneTransforms;
            }

            // Parent index for each bone; -1 marks a bone with no parent, which is then placed
            // relative to renderer.World.
            IList<int> parents = renderer.ParentBones;

            // Compute the absolute transform for each bone.
            for (int bone = 0; bone < AvatarRenderer.BoneCount; bone++)
            {
                // A parent's entry in boneToUpdate holds this frame's result only if the parent's
                // index is lower than the child's. Otherwise the loop reads whatever the list held
                // before. Root bones take renderer.World directly.
                Matrix parentTransform = (parents[bone] != -1) ?
                                         boneToUpdate[parents[bone]] :
                                         renderer.World;

                // With XNA's row-vector convention, a point is transformed by the animated pose
                // first, then the bind pose, then the parent's world matrix. For example, a root
                // bone with identity pose and identity bind pose gets exactly renderer.World. The
                // list is written by index, so it must already hold at least
                // AvatarRenderer.BoneCount entries.
                boneToUpdate[bone] = Matrix.Multiply(Matrix.Multiply(absolutePoses[bone],
                                                                     bindPose[bone]),
                                                     parentTransform);
            }


        }


        /// <summary>
        /// Called repeatedly. Each call acts only on the current stallStatus: it pins the ball
        /// while a stall is in progress, and launches it once when the launch animation finishes.
        /// </summary>
        void StallManager()
        {
            switch (stallStatus)
            {
                // No stall is active, so the ball and the body sphere are left untouched.
                case StallState.None:
                    return;
                // All five holding states share one branch. On every call it moves the ball onto
                // the stalling foot and zeroes its X and Y velocity, so the ball follows the foot
                // through the animation.
                case StallState.StallRequested:
                case StallState.StallAnimBegun:
                case StallState.StallAnimFinished:
                case StallState.StallLaunchRequested:
                case StallState.StallLaunchAnimBegun:
                    Vector3 pos;
					Quaternion rot;
					Vector3 scale;
                    Matrix changeStallPos;
                    // currentAnimation picks which foot bone to use and a translation offset. The
                    // translation is multiplied on the left of the bone matrix, so the offset is
                    // applied in the foot bone's local space and turns with the foot. If
                    // currentAnimation matches no case, hitSurface keeps its previous value and
                    // the ball stays where it was last placed.
                    switch (currentAnimation)
                    {
                        case SplashScreen.AnimationType.ReadyR_ToeR:
                        case SplashScreen.AnimationType.ToeR_1:
                        case SplashScreen.AnimationType.ToeR_2:
                        case SplashScreen.AnimationType.ToeR_3:
                        case SplashScreen.AnimationType.ToeR_4:
                        case SplashScreen.AnimationType.ToeR_5:
                        case SplashScreen.AnimationType.ToeR_6:
                        case SplashScreen.AnimationType.ToeR_7:
                        case SplashScreen.AnimationType.ToeStallR_1:
                        case SplashScreen.AnimationType.ToeStallR_2:
                        case SplashScreen.AnimationType.ToeStallR_3:
                        case SplashScreen.AnimationType.ToeStallR_4:
                        case SplashScreen.AnimationType.ToeStallR_5:
                        case SplashScreen.AnimationType.ToeStallR_6:
                        case SplashScreen.AnimationType.ToeStallR_7:
                            // X and Y offsets scale with ball.stallPositionModifyer, while Z is
                            // fixed. For example, with a modifier of 1 the offset is (-0.005,
                            // 0.06, 0); with 2 it is (-0.01, 0.12, 0).
                            changeStallPos = Matrix.CreateTranslation(new Vector3(-0.005f * ball.stallPositionModifyer, 0.06f * ball.stallPositionModifyer, 0.0f));

                            hitSurface = changeStallPos * bonesWorldSpace[(int)BonesR.Foot];
                            
                            break;
                        case SplashScreen.AnimationType.ReadyL_ToeL:
                        case SplashScreen.AnimationType.ToeL_1:
                        case SplashScreen.AnimationType.ToeL_2:
                        case SplashScreen.AnimationType.ToeL_3:
                        case SplashScreen.AnimationType.ToeL_4:
                        case SplashScreen.AnimationType.ToeL_5:
                        case SplashScreen.AnimationType.ToeL_6:
                        case SplashScreen.AnimationType.ToeL_7:
                        case SplashScreen.AnimationType.ToeStallL_1:
                        case SplashScreen.AnimationType.ToeStallL_2:
                        case SplashScreen.AnimationType.ToeStallL_3:
                        case SplashScreen.AnimationType.ToeStallL_4:
                        case SplashScreen.AnimationType.ToeStallL_5:
                        case SplashScreen.AnimationType.ToeStallL_6:
                        case SplashScreen.AnimationType.ToeStallL_7:
                            // The X term is multiplied by zero, so only the Y offset changes with
                            // the modifier here.
                            changeStallPos = Matrix.CreateTranslation(new Vector3(0 * ball.stallPositionModifyer, 0.06f * ball.stallPositionModifyer, 0.0f));

                            hitSurface = changeStallPos * bonesWorldSpace[(int)BonesL.Foot];

                            break;
                        case SplashScreen.AnimationType.ReadyR_InsideKickL:
                        case SplashScreen.AnimationType.InsideL_1:
                        case SplashScreen.AnimationType.InsideL_2:
                        case SplashScreen.AnimationType.InsideL_3:
                        case SplashScreen.AnimationType.InsideL_4:
                        case SplashScreen.AnimationType.InsideL_5:
                        case SplashScreen.AnimationType.InsideL_6:
                        case SplashScreen.AnimationType.InsideL_7:
                        case SplashScreen.AnimationType.InsideStallL_1:
                        case SplashScreen.AnimationType.InsideStallL_2:
                        case SplashScreen.AnimationType.InsideStallL_3:
                        case SplashScreen.AnimationType.InsideStallL_4:
                        case SplashScreen.AnimationType.InsideStallL_5:
                        case SplashScreen.AnimationType.InsideStallL_6:
                        case SplashScreen.AnimationType.InsideStallL_7:
                            // The Z offset of -0.03 is applied regardless of
                            // stallPositionModifyer. This group places the ball from the
                            // BonesR.Foot matrix.
                            changeStallPos = Matrix.CreateTranslation(new Vector3(-0.1f * ball.stallPositionModifyer, 0.03f * ball.stallPositionModifyer, -0.03f));

                            hitSurface = changeStallPos * bonesWorldSpace[(int)BonesR.Foot];

                            break;
                        case SplashScreen.AnimationType.ReadyL_InsideKickR:
                        case SplashScreen.AnimationType.InsideR_1:
                        case SplashScreen.AnimationType.InsideR_2:
                        case SplashScreen.AnimationType.InsideR_3:
                        case SplashScreen.AnimationType.InsideR_4:
                        case SplashScreen.AnimationType.InsideR_5:
                        case SplashScreen.AnimationType.InsideR_6:
                        case SplashScreen.AnimationType.InsideR_7:
                        case SplashScreen.AnimationType.InsideStallR_1:
                        case SplashScreen.AnimationType.InsideStallR_2:
                        case SplashScreen.AnimationType.InsideStallR_3:
                        case SplashScreen.AnimationType.InsideStallR_4:
                        case SplashScreen.AnimationType.InsideStallR_5:
                        case SplashScreen.AnimationType.InsideStallR_6:
                        case SplashScreen.AnimationType.InsideStallR_7:
                            // With a modifier of 1 the offset is (0.1, 0.05, -0.03), taken
                            // relative to the BonesL.Foot matrix.
                            changeStallPos = Matrix.CreateTranslation(new Vector3(0.1f * ball.stallPositionModifyer, 0.05f * ball.stallPositionModifyer, -0.03f));

                            hitSurface = changeStallPos * bonesWorldSpace[(int)BonesL.Foot];

                            break;
                        case SplashScreen.AnimationType.ReadyR_OutsideKickR:
                        case SplashScreen.AnimationType.OutsideR_1:
                        case SplashScreen.AnimationType.OutsideR_2:
                        case SplashScreen.AnimationType.OutsideR_3:
                        case SplashScreen.AnimationType.OutsideR_4:
                        case SplashScreen.AnimationType.OutsideR_5:
                        case SplashScreen.AnimationType.OutsideR_6:
                        case SplashScreen.AnimationType.OutsideR_7:
                        case SplashScreen.AnimationType.OutsideStallR_1:
                        case SplashScreen.AnimationType.OutsideStallR_2:
                        case SplashScreen.AnimationType.OutsideStallR_3:
                        case SplashScreen.AnimationType.OutsideStallR_4:
                        case SplashScreen.AnimationType.OutsideStallR_5:
                        case SplashScreen.AnimationType.OutsideStallR_6:
                        case SplashScreen.AnimationType.OutsideStallR_7:
                            // Same fixed Z of -0.03 as the inside groups. With a modifier of 1 the
                            // X and Y offsets are 0.075 and 0.055.
                            changeStallPos = Matrix.CreateTranslation(new Vector3(0.075f * ball.stallPositionModifyer, 0.055f * ball.stallPositionModifyer, -0.03f));

                            hitSurface = changeStallPos * bonesWorldSpace[(int)BonesR.Foot];

                            break;
                        case SplashScreen.AnimationType.ReadyL_OutsideKickL:
                        case SplashScreen.AnimationType.OutsideL_1:
                        case SplashScreen.AnimationType.OutsideL_2:
                        case SplashScreen.AnimationType.OutsideL_3:
                        case SplashScreen.AnimationType.OutsideL_4:
                        case SplashScreen.AnimationType.OutsideL_5:
                        case SplashScreen.AnimationType.OutsideL_6:
                        case SplashScreen.AnimationType.OutsideL_7:
                        case SplashScreen.AnimationType.OutsideStallL_1:
                        case SplashScreen.AnimationType.OutsideStallL_2:
                        case SplashScreen.AnimationType.OutsideStallL_3:
                        case SplashScreen.AnimationType.OutsideStallL_4:
                        case SplashScreen.AnimationType.OutsideStallL_5:
                        case SplashScreen.AnimationType.OutsideStallL_6:
                        case SplashScreen.AnimationType.OutsideStallL_7:
                            // Mirror of the right outside group in X (-0.075 instead of 0.075),
                            // with a smaller Y factor of 0.035.
                            changeStallPos = Matrix.CreateTranslation(new Vector3(-0.075f * ball.stallPositionModifyer, 0.035f * ball.stallPositionModifyer, -0.03f));

                            hitSurface = changeStallPos * bonesWorldSpace[(int)BonesL.Foot];

                            break;

                    }


					// Only the translation is used. Scale and rotation are extracted and then
					// ignored, so pos is the world-space point on the foot.
					hitSurface.Decompose(out scale, out rot, out pos);

                    // The body sphere and the ball are set to the same point, so both track the
                    // foot together.
                    bodyBoundingSphere.Center = pos;
                    ball.velocityY = 0;
                    ball.velocityX = 0;
                    ball.ballPositionX = pos.X;
                    ball.ballPositionY = pos.Y;
                    ball.ballPositionZ = pos.Z;
                    break;
                // This branch ends by setting stallStatus to StallBallLaunched, so the launch runs
                // once per stall.
                case StallState.StallLaunchAnimFinished:
                    SplashScreen.debugCounterStallLaunch = SplashScreen.debugCounterStallLaunch + 1;
                    // Vertical launch speed is taken directly from ball.stallVelocity.
                    ball.velocityY = ball.stallVelocity;
                    SplashScreen.soundBank.PlayCue("StallLaunch");
                    // The trick bonus counter is refreshed only while a trick is in progress, but
                    // the stall bonus counter is refreshed on every launch.
                    if (trickInProgress == true)
                        trickBonusHitsRemaining = trickBonusDuration;
                    stallBonusHitsRemaining = stallBonusDuration;
                    

                    // Set true by default and cleared only for each Ready case and each _4 case
                    // below.
                    extendedStallLaunch = true;
                    // Horizontal drift is maxDrift * factor * stallDriftMultiplyer, with the
                    // factor chosen by currentAnimation. For example, maxDrift 2 and multiplier 1
                    // on OutsideR_2 gives 2 * 1.2 * 1 = 2.4. Any animation not listed leaves
                    // velocityX unchanged, which is zero if the holding branch ran since it was
                    // last set.
                    switch (currentAnimation)
                    {
                        // Outside right factors fall from 1.4 to 0.2 in steps of 0.2 across
                        // variants 1 to 7.
                        case SplashScreen.AnimationType.OutsideR_1:
                            ball.velocityX = ball.maxDrift * 1.4f * ball.stallDriftMultiplyer;
                            break;
                        case SplashScreen.AnimationType.OutsideR_2:
                            ball.velocityX = ball.maxDrift * 1.2f * ball.stallDriftMultiplyer;
                            break;
                        case SplashScreen.AnimationType.OutsideR_3:
                            ball.velocityX = ball.maxDrift * 1.0f * ball.stallDriftMultiplyer;
                            break;
                        // The Ready case uses the same factor as variant 4 and, like it, turns off
                        // the extended launch.
                        case SplashScreen.AnimationType.ReadyR_OutsideKickR:
                        case SplashScreen.AnimationType.OutsideR_4:
                            ball.velocityX = ball.maxDrift * 0.8f * ball.stallDriftMultiplyer;
                            extendedStallLaunch = false;
                            break;
                        case SplashScreen.AnimationType.OutsideR_5:
                            ball.velocityX = ball.maxDrift * 0.6f * ball.stallDriftMultiplyer;
                            break;
                        case SplashScreen.AnimationType.OutsideR_6:
                            ball.velocityX = ball.maxDrift * 0.4f * ball.stallDriftMultiplyer;
                            break;
                        case SplashScreen.AnimationType.OutsideR_7:
                            ball.velocityX = ball.maxDrift * 0.2f * ball.stallDriftMultiplyer;
                            break;
                        // Inside right factors fall from 1.5 in steps of 0.3. Variant 6 gives zero
                        // drift, and variant 7 reverses direction to -0.3.
                        case SplashScreen.AnimationType.InsideR_1:
                            ball.velocityX = ball.maxDrift * 1.5f * ball.stallDriftMultiplyer;
                            break;
                        case SplashScreen.AnimationType.InsideR_2:
                            ball.velocityX = ball.maxDrift * 1.2f * ball.stallDriftMultiplyer;
                            break;
                        case SplashScreen.AnimationType.InsideR_3:
                            ball.velocityX = ball.maxDrift * 0.9f * ball.stallDriftMultiplyer;
                            break;
                        case SplashScreen.AnimationType.ReadyL_InsideKickR:
                        case SplashScreen.AnimationType.InsideR_4:
                            ball.velocityX = ball.maxDrift * 0.6f * ball.stallDriftMultiplyer;
                            extendedStallLaunch = false;
                            break;
                        case SplashScreen.AnimationType.InsideR_5:
                            ball.velocityX = ball.maxDrift * 0.3f * ball.stallDriftMultiplyer;
                            break;
                        case SplashScreen.AnimationType.InsideR_6:
                            ball.velocityX = ball.maxDrift * 0.0f * ball.stallDriftMultiplyer;
                            break;
                        case SplashScreen.AnimationType.InsideR_7:
                            ball.velocityX = ball.maxDrift * -0.3f * ball.stallDriftMultiplyer;
                            break;
                        // Toe right factors fall from 1.2 to -0.8 in steps of about 0.33, so
                        // variants 5 to 7 drift the opposite way.
                        case SplashScreen.AnimationType.ToeR_1:
                            ball.velocityX = ball.maxDrift * 1.2f * ball.stallDriftMultiplyer;
                            break;
                        case SplashScreen.AnimationType.ToeR_2:
                            ball.velocityX = ball.maxDrift * 0.86f * ball.stallDriftMultiplyer;
                            break;
                        case SplashScreen.AnimationType.ToeR_3:
                            ball.velocityX = ball.maxDrift * 0.53f * ball.stallDriftMultiplyer;
                            break;
                        case SplashScreen.AnimationType.ReadyR_ToeR:
                        case SplashScreen.AnimationType.ToeR_4:
                            ball.velocityX = ball.maxDrift * 0.2f * ball.stallDriftMultiplyer;
                            extendedStallLaunch = false;
                            break;
                        case SplashScreen.AnimationType.ToeR_5:
                            ball.velocityX = ball.maxDrift * -0.14f * ball.stallDriftMultiplyer;
                            break;
                        case SplashScreen.AnimationType.ToeR_6:
                            ball.velocityX = ball.maxDrift * -0.47f * ball.stallDriftMultiplyer;
                            break;
                        case SplashScreen.AnimationType.ToeR_7:
                            ball.velocityX = ball.maxDrift * -0.8f * ball.stallDriftMultiplyer;
                            break;
                        // Left cases use the same factors as the matching right cases with the
                        // result negated. So OutsideL_2 with maxDrift 2 and multiplier 1 gives
                        // -2.4.
                        case SplashScreen.AnimationType.OutsideL_1:
                            ball.velocityX = -(ball.maxDrift * 1.4f * ball.stallDriftMultiplyer);
                            break;
                        case SplashScreen.AnimationType.OutsideL_2:
                            ball.velocityX = -(ball.maxDrift * 1.2f * ball.stallDriftMultiplyer);
                            break;
                        case SplashScreen.AnimationType.OutsideL_3:
                            ball.velocityX = -(ball.maxDrift * 1.0f * ball.stallDriftMultiplyer);
                            break;
                        case SplashScreen.AnimationType.ReadyL_OutsideKickL:
                        case SplashScreen.AnimationType.OutsideL_4:
                            ball.velocityX = -(ball.maxDrift * 0.8f * ball.stallDriftMultiplyer);
                            extendedStallLaunch = false;
                            break;
                        case SplashScreen.AnimationType.OutsideL_5:
                            ball.velocityX = -(ball.maxDrift * 0.6f * ball.stallDriftMultiplyer);
                            break;
                        case SplashScreen.AnimationType.OutsideL_6:
                            ball.velocityX = -(ball.maxDrift * 0.4f * ball.stallDriftMultiplyer);
                            break;
                        case SplashScreen.AnimationType.OutsideL_7:
                            ball.velocityX = -(ball.maxDrift * 0.2f * ball.stallDriftMultiplyer);
                            break;
                        case SplashScreen.AnimationType.InsideL_1:
                            ball.velocityX = -(ball.maxDrift * 1.5f * ball.stallDriftMultiplyer);
                            break;
                        case SplashScreen.AnimationType.InsideL_2:
                            ball.velocityX = -(ball.maxDrift * 1.2f * ball.stallDriftMultiplyer);
                            break;
                        case SplashScreen.AnimationType.InsideL_3:
                            ball.velocityX = -(ball.maxDrift * 0.9f * ball.stallDriftMultiplyer);
                            break;
                        case SplashScreen.AnimationType.ReadyR_InsideKickL:
                        case SplashScreen.AnimationType.InsideL_4:
                            ball.velocityX = -(ball.maxDrift * 0.6f * ball.stallDriftMultiplyer);
                            extendedStallLaunch = false;
                            break;
                        case SplashScreen.AnimationType.InsideL_5:
                            ball.velocityX = -(ball.maxDrift * 0.3f * ball.stallDriftMultiplyer);
                            break;
                        case SplashScreen.AnimationType.InsideL_6:
                            ball.velocityX = -(ball.maxDrift * 0.0f * ball.stallDriftMultiplyer);
                            break;
                        case SplashScreen.AnimationType.InsideL_7:
                            // Negating a negative factor makes this drift positive: +0.3 *
                            // maxDrift * multiplier.
                            ball.velocityX = -(ball.maxDrift * -0.3f * ball.stallDriftMultiplyer);
                            break;
                        case SplashScreen.AnimationType.ToeL_1:
                            ball.velocityX = -(ball.maxDrift * 1.2f * ball.stallDriftMultiplyer);
                            break;
                        case SplashScreen.AnimationType.ToeL_2:
                            ball.velocityX = -(ball.maxDrift * 0.86f * ball.stallDriftMultiplyer);
                            break;
                        case SplashScreen.AnimationType.ToeL_3:
                            ball.velocityX = -(ball.maxDrift * 0.53f * ball.stallDriftMultiplyer);
                            break;
                        case SplashScreen.AnimationType.ReadyL_ToeL:
                        case SplashScreen.AnimationType.ToeL_4:
                            ball.velocityX = -(ball.maxDrift * 0.2f * ball.stallDriftMultiplyer);
                            extendedStallLaunch = false;
                            break;
                        case SplashScreen.AnimationType.ToeL_5:
                            // The double negation gives a positive drift for toe left variants 5
                            // to 7, mirroring the negative drift of ToeR_5 to ToeR_7.
                            ball.velocityX = -(ball.maxDrift * -0.14f * ball.stallDriftMultiplyer);
                            break;
                        case SplashScreen.AnimationType.ToeL_6:
                            ball.velocityX = -(ball.maxDrift * -0.47f * ball.stallDriftMultiplyer);
                            break;
                        case SplashScreen.AnimationType.ToeL_7:
                            ball.velocityX = -(ball.maxDrift * -0.8f * ball.stallDriftMultiplyer);
                            break;
                    }
                    
                    // Called after both launch velocities and the bonus counters have been set, so
                    // it runs with this launch's values.
                    MultiplayerReturnKick();
                    stallInProgress = false;
                    // Moving to the inert StallBallLaunched state stops both the holding branch
                    // and this launch branch from running again. Nothing in this method moves the
                    // status out of that state.
                    stallStatus = StallState.StallBallLaunched;
                    stallRecentlyCompleted = true;
                    break;
                // Deliberately does nothing: after launch, the ball is left to move freely.
                case StallState.StallBallLaunched:
                    break;
				}
				
			}
    }
}
