/*
 * Advances the player's avatar animation by one frame and runs the state machine that picks the
 * next clip. A held strafe is handled first as a special case. Otherwise the method updates either
 * one custom clip or a blend between two clips, then converts the bones to world space. When the
 * current clip ends, may be interrupted, or a blend completes, it finishes stall and trick
 * bookkeeping and releases a tossed ball. It then moves currentAnimation one hop toward
 * requestedAnimation, adding ready, wind-up and recovery clips where needed. Fields such as
 * canInteruptAnimation, useAnimationBlending, stallStatus and kickSoundPlayed carry state between
 * calls.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Particle3DSample;

namespace ElneNo
{
    partial class Player
    {
        /// <summary>
        /// The elapsed time in gameTime drives every Update call below, and each call moves the
        /// active clip forward by that amount. The method reads requestedAnimation, which is set
        /// elsewhere, and writes currentAnimation, currentBoneTransforms and bonesWorldSpace.
        /// customAnimations is indexed by casting an AnimationType to int. It therefore needs an
        /// entry for every enum value that can become current or requested, including the blend
        /// targets and the clips a transition substitutes.
        /// </summary>
        private void AnimationManager(GameTime gameTime)
        {
            // Set only when the strafe branch handled this frame. It decides both whether the
            // audio counter is cleared and whether the normal update runs, so the two paths never
            // both advance an animation in one call.
            bool strafeLeftRight = false;

            // Side kick is special case - ball can be 'pushed' with a constant strafing motion
            if (currentAnimation == SplashScreen.AnimationType.Stand_StrafeR && requestedAnimation == SplashScreen.AnimationType.Stand_StrafeR ||
                currentAnimation == SplashScreen.AnimationType.Stand_StrafeL && requestedAnimation == SplashScreen.AnimationType.Stand_StrafeL)
            {
                // With no avatarRenderer this branch does nothing and strafeLeftRight stays false.
                // A strafe frame then falls through to the normal, non-strafe update path below,
                // including the transition checks.
                if (avatarRenderer != null)
                {
                    // This is the only Update call in the method that passes true; the normal path
                    // passes false. The transition block is skipped while strafing, so a held
                    // strafe keeps updating this same clip every frame and is never switched out
                    // by its own end.
                    customAnimations[(int)requestedAnimation].Update(gameTime.ElapsedGameTime, true);

                    // Get the new bone transforms and world matrices from the custom animation.
                    currentBoneTransforms = customAnimations[(int)requestedAnimation].BoneTransforms;

                    // World-space bones are refreshed only when the renderer reports Ready. Until
                    // then bonesWorldSpace keeps whatever it last held, while
                    // currentBoneTransforms still advances.
                    if (avatarRenderer.State == AvatarRendererState.Ready)
                    {
                        // customAnimations[(int)currentAnimation] is the same clip that was just
                        // updated, because this branch requires current and requested to be the
                        // same strafe.
                        BonesToWorldSpace(avatarRenderer, customAnimations[(int)currentAnimation], bonesWorldSpace);
                    }

                    // Play strafe sound off a counter to avoid cacophony
                    if (audioDelayCounter == 0)
                    {
                        SplashScreen.soundBank.PlayCue("Strafe");
                        // Worked count: on the first strafe frame the counter is 0, so the cue
                        // plays, the counter is set to 15, and the decrement below leaves 14.
                        // Fourteen more frames bring it back to 0, so the cue repeats once every
                        // 15 strafe frames.
                        audioDelayCounter = 15;
                    }
                    audioDelayCounter--;

                    // Marks the frame as handled, so the normal update and all transition logic
                    // are skipped. A strafe ends only when requestedAnimation stops matching it;
                    // that same call then fails the strafe test and continues on the normal path.
                    strafeLeftRight = true;
                }
            }

            if (!strafeLeftRight)
            {
                // Clearing the counter on every non-strafe frame means the next strafe plays its
                // sound at once, instead of waiting out a count left over from an earlier strafe.
                audioDelayCounter = 0;
            }

            // update the correct animation
            if (!strafeLeftRight)
            {
                // While a blend is active, the blended player supplies the pose, and this method
                // does not call Update on customAnimations[currentAnimation]. Without a blend, the
                // current clip is advanced directly, passing false rather than the strafe branch's
                // true.
                if (useAnimationBlending)
                {
                    blendedAnimation.Update(gameTime.ElapsedGameTime, false);
                    currentBoneTransforms = blendedAnimation.BoneTransforms;
                }
                else
                {
                    customAnimations[(int)currentAnimation].Update(gameTime.ElapsedGameTime, false);
                    // Get the new bone transforms and world matrices from the custom animation.
                    currentBoneTransforms = customAnimations[(int)currentAnimation].BoneTransforms;
                }

                // The world-space conversion needs both the Ready state and a non-null BindPose.
                // Unlike the strafe branch, a null renderer is allowed here, because the first
                // check skips the conversion.
                if (avatarRenderer != null && avatarRenderer.State == AvatarRendererState.Ready)
                {
                    if(avatarRenderer.BindPose != null)
                    {
                        // The conversion reads customAnimations[currentAnimation] even during a
                        // blend. At that point currentAnimation already names the blend's target
                        // clip, because each transition that starts a blend assigns
                        // currentAnimation = requestedAnimation right after Play.
                        BonesToWorldSpace(avatarRenderer, customAnimations[(int)currentAnimation], bonesWorldSpace);
                    }
                }
                    

                // when the animation is completed, or can interup and a interupt 
                // animation request occurs transition the animation
                if (customAnimations[(int)currentAnimation].CurrentPosition ==
                    customAnimations[(int)currentAnimation].Length ||
                    // interup ok and standing from a walk request
                    canInteruptAnimation && requestedAnimation != SplashScreen.AnimationType.Stand ||
                    // blending done
                    (useAnimationBlending && blendedAnimation.IsBlendComplete))
                {
                    // The enclosing block runs when the current clip's CurrentPosition equals its
                    // Length, when interruption is allowed and anything other than Stand is
                    // requested, or when an active blend is complete. canInteruptAnimation stays
                    // true through a kick whose request matches it, so the block can run on every
                    // frame of such a kick, and this is how the collision check at the bottom runs
                    // repeatedly. A finished blend re-enables interruption here.
                    if (useAnimationBlending && blendedAnimation.IsBlendComplete)
                    {
                        canInteruptAnimation = true;
                    }

                    // Any entry into the block during a blend ends that blend, including an entry
                    // caused by the clip reaching its length. stallStatus is therefore settled
                    // here, from the clip that was being blended into.
                    if (useAnimationBlending)
                    {
                        switch (currentAnimation)
                        {
                                #region Standing kick blend animations
                            case SplashScreen.AnimationType.ToeR_1:
                            case SplashScreen.AnimationType.ToeR_2:
                            case SplashScreen.AnimationType.ToeR_3:
                            case SplashScreen.AnimationType.ToeR_4:
                            case SplashScreen.AnimationType.ToeR_5:
                            case SplashScreen.AnimationType.ToeR_6:
                            case SplashScreen.AnimationType.ToeR_7:
                            case SplashScreen.AnimationType.InsideR_1:
                            case SplashScreen.AnimationType.InsideR_2:
                            case SplashScreen.AnimationType.InsideR_3:
                            case SplashScreen.AnimationType.InsideR_4:
                            case SplashScreen.AnimationType.InsideR_5:
                            case SplashScreen.AnimationType.InsideR_6:
                            case SplashScreen.AnimationType.InsideR_7:
                            case SplashScreen.AnimationType.OutsideR_1:
                            case SplashScreen.AnimationType.OutsideR_2:
                            case SplashScreen.AnimationType.OutsideR_3:
                            case SplashScreen.AnimationType.OutsideR_4:
                            case SplashScreen.AnimationType.OutsideR_5:
                            case SplashScreen.AnimationType.OutsideR_6:
                            case SplashScreen.AnimationType.OutsideR_7:
                            case SplashScreen.AnimationType.ToeL_1:
                            case SplashScreen.AnimationType.ToeL_2:
                            case SplashScreen.AnimationType.ToeL_3:
                            case SplashScreen.AnimationType.ToeL_4:
                            case SplashScreen.AnimationType.ToeL_5:
                            case SplashScreen.AnimationType.ToeL_6:
                            case SplashScreen.AnimationType.ToeL_7:
                            case SplashScreen.AnimationType.InsideL_1:
                            case SplashScreen.AnimationType.InsideL_2:
                            case SplashScreen.AnimationType.InsideL_3:
                            case SplashScreen.AnimationType.InsideL_4:
                            case SplashScreen.AnimationType.InsideL_5:
                            case SplashScreen.AnimationType.InsideL_6:
                            case SplashScreen.AnimationType.InsideL_7:
                            case SplashScreen.AnimationType.OutsideL_1:
                            case SplashScreen.AnimationType.OutsideL_2:
                            case SplashScreen.AnimationType.OutsideL_3:
                            case SplashScreen.AnimationType.OutsideL_4:
                            case SplashScreen.AnimationType.OutsideL_5:
                            case SplashScreen.AnimationType.OutsideL_6:
                            case SplashScreen.AnimationType.OutsideL_7:
                                // Reached when the blend target is one of the 42 plain kick clips
                                // listed above, seven numbered clips for each of six kick types.
                                // Stall transitions blend into these clips when launching. The _4
                                // clips that replace a Stand request during a stall also land
                                // here, so they also report StallLaunchAnimFinished.
                                stallStatus = StallState.StallLaunchAnimFinished;
                                break;
                            default:
                                // Among the blends started in this method, only the ones into a
                                // stall clip land here.
                                stallStatus = StallState.StallAnimFinished;
                                break;
                                #endregion
                        }
                    }

                    // Cleared unconditionally, so a blend lasts only until the first time this
                    // block is entered. From the next frame on, the normal path updates
                    // customAnimations[currentAnimation] directly instead of the blended player.
                    useAnimationBlending = false;

                    if (trickInProgress)
                    {
                        // Trick completion is detected only when one of the eighteen Dex clips
                        // listed below finishes or is interrupted while trickInProgress is set.
                        // Any other clip leaves the flag untouched, so the check is repeated on
                        // later entries into the block.
                        switch (currentAnimation)
                        {
                            case SplashScreen.AnimationType.ToeR_1_DexLO_ReadyL:
                            case SplashScreen.AnimationType.ToeR_7_DexRO_ReadyR:
                            case SplashScreen.AnimationType.ToeR_4_DexRI_ReadyR:
                            case SplashScreen.AnimationType.OutsideR_1_DexRI_ReadyL:
                            case SplashScreen.AnimationType.OutsideR_4_DexLO_ReadyR:
                            case SplashScreen.AnimationType.OutsideR_7_DexLO_ReadyR:
                            case SplashScreen.AnimationType.InsideR_4_DexRI_ReadyR:
                            case SplashScreen.AnimationType.InsideR_7_DexRO_ReadyR:
                            case SplashScreen.AnimationType.InsideR_1_DexLO_ReadyL:
                            case SplashScreen.AnimationType.OutsideL_1_DexLI_ReadyR:
                            case SplashScreen.AnimationType.OutsideL_4_DexRO_ReadyL:
                            case SplashScreen.AnimationType.OutsideL_7_DexRO_ReadyL:
                            case SplashScreen.AnimationType.InsideL_1_DexRO_ReadyR:
                            case SplashScreen.AnimationType.InsideL_4_DexLI_ReadyL:
                            case SplashScreen.AnimationType.InsideL_7_DexLO_ReadyL:
                            case SplashScreen.AnimationType.ToeL_1_DexRO_ReadyR:
                            case SplashScreen.AnimationType.ToeL_4_DexLI_ReadyL:
                            case SplashScreen.AnimationType.ToeL_7_DexLO_ReadyL:
                                // Only the six trick game modes listed here re-evaluate the
                                // victory condition. In any other mode this switch does nothing,
                                // but the bookkeeping after it still runs.
                                switch (GameplayScreen.currentGameMode)
                                {
                                    case GameplayScreen.GameMode.Trick_Any:
                                    case GameplayScreen.GameMode.Trick_All:
                                    case GameplayScreen.GameMode.Trick_Extension:
                                    case GameplayScreen.GameMode.Trick_Combo_1:
                                    case GameplayScreen.GameMode.Trick_Rally:
                                    case GameplayScreen.GameMode.Trick_Combo_2:
                                        GameplayScreen.UpdateVictoryCondition();
                                        break;
                                }

                                // The kick count reset and the record of the finishing Dex clip
                                // sit outside the mode switch, so they happen in every game mode,
                                // not only the trick modes.
                                kicksSinceLastTrick = 0;

                                lastTrickPerformed = currentAnimation;

                                // Clearing the flag makes this bookkeeping run once per trick. The
                                // next line leaves consecutiveHits one short of
                                // maxConsecutiveHits, for example 4 when the maximum is 5, so a
                                // single further hit reaches the maximum.
                                trickInProgress = false;
                                // Set counter to force new shot at goal
                                GameplayScreen.consecutiveHits = GameplayScreen.maxConsecutiveHits - 1;
                                break;
                        }
                    }

                    // If we have finished tossing up the ball for a stall kick, automatically release
                    // the ball, go back to standing and perform a stall kick
                    if (currentAnimation == SplashScreen.AnimationType.Stand_BallToss)
                    {
                        // Setting the request here, after the toss clip has ended, makes the
                        // transition switch below find current Stand_BallToss different from
                        // request BallToss_Stand. That case moves straight to BallToss_Stand in
                        // this same call. Stand_BallToss only reaches this point by finishing,
                        // because entering it clears canInteruptAnimation and starts no blend.
                        requestedAnimation = SplashScreen.AnimationType.BallToss_Stand;

                        // Releases the ball: it is marked as in play, the under-net flag is
                        // cleared, and the player is no longer holding it. All of this happens
                        // before the velocities are assigned.
                        ball.ballInPlay = true;
                        GameplayScreen.ballWentUnderNet = false;

                        ballInHand = false;
                        // The vertical speed comes from the ball's own stallVelocity, so the
                        // height of the toss is set on the ball and not in this method.
                        ball.velocityY = ball.stallVelocity;
                        // The horizontal speed is 45 percent of maxDrift with its sign flipped.
                        // For example, a maxDrift of 2.0 gives a velocityX of -0.9.
                        ball.velocityX = ball.maxDrift * -0.45f;

                        // Debug output only. It is written once before and once after
                        // MultiplayerReturnKick, so the two lines bracket that call in the debug
                        // log.
                        System.Diagnostics.Debug.WriteLine("@@@@ballPositionX: " + ball.ballPositionX);

                        // Called after the ball's state and both velocities have been set, so
                        // anything this call reads from the ball already reflects the toss.
                        MultiplayerReturnKick();

                        if (GameplayScreen.currentGameMode == GameplayScreen.GameMode.Multiplayer_HotPotato)
                        {
                            // In the HotPotato multiplayer mode the toss plays the Bomb_Toss cue;
                            // every other mode plays StallLaunch.
                            SplashScreen.soundBank.PlayCue("Bomb_Toss");
                        }
                        else
                        {
                            SplashScreen.soundBank.PlayCue("StallLaunch");
                        }

                        // re-set channel data
                        previousHitAnimation = SplashScreen.AnimationType.Stand;
                        // All four hit-history slots are set back to Stand together, so no earlier
                        // kick history carries over past the toss.
                        prior3rdHitAnimation = SplashScreen.AnimationType.Stand;
                        prior4thHitAnimation = SplashScreen.AnimationType.Stand;
                        prior5thHitAnimation = SplashScreen.AnimationType.Stand;
                        // Both bonus counters are zeroed at the same point, so a toss drops any
                        // remaining stall or trick bonus hits.
                        stallBonusHitsRemaining = 0;
                        trickBonusHitsRemaining = 0;

                        System.Diagnostics.Debug.WriteLine("@@@@ballPositionX: " + ball.ballPositionX);
                    }

                    // Recorded before any transition, so it names the clip that just finished or
                    // was interrupted, even though currentAnimation may change below. It is also
                    // updated on entries where request and current already match.
                    previousCompletedAnimation = currentAnimation;
                    // if the current animation is not the requested animation then transition
                    if (requestedAnimation != currentAnimation)
                    {
                        // Each case below groups clips by stance. For a request that cannot be
                        // reached directly, the new currentAnimation is one intermediate clip, and
                        // the next entry into the block moves one more hop. For example, standing
                        // with request ToeR_3 goes from Stand to Stand_ReadyR, then to
                        // ReadyR_ToeR, then to ToeR_3, each step waiting until the previous clip
                        // ends or can be interrupted. Requests a case does not list leave
                        // currentAnimation unchanged, and that clip restarts from zero further
                        // down.
                        switch (currentAnimation)
                        {
                                // Stand animations
                            case SplashScreen.AnimationType.Stand:
                            // Strafes, the two ready-to-stand clips and BallToss_Stand are handled
                            // exactly like Stand, so any of them can move on by the same standing
                            // transitions.
                            case SplashScreen.AnimationType.Stand_StrafeR:
                            case SplashScreen.AnimationType.Stand_StrafeL:
                            case SplashScreen.AnimationType.ReadyR_Stand:
                            case SplashScreen.AnimationType.ReadyL_Stand:
                            case SplashScreen.AnimationType.BallToss_Stand:
                                // special case of transitioning to ballToss while standing for side kick
                                // and toss animation.
                                switch (requestedAnimation)
                                {
                                    // From any standing clip the toss can start at once. Clearing
                                    // canInteruptAnimation makes the toss run to its end, and that
                                    // end is what triggers the ball release earlier in this block.
                                    case SplashScreen.AnimationType.Stand_BallToss:
                                        currentAnimation = requestedAnimation;
                                        canInteruptAnimation = false;
                                        break;

                                    case SplashScreen.AnimationType.ReadyR_Stand:
                                    case SplashScreen.AnimationType.ReadyL_Stand:
                                    case SplashScreen.AnimationType.ReadyR_ReadyL:
                                    case SplashScreen.AnimationType.ReadyL_ReadyR:
                                    case SplashScreen.AnimationType.ToeR_ReadyR:
                                    case SplashScreen.AnimationType.ToeL_ReadyL:
                                    case SplashScreen.AnimationType.InsideKickL_ReadyR:
                                    case SplashScreen.AnimationType.InsideKickR_ReadyL:
                                    case SplashScreen.AnimationType.OutsideKickR_ReadyR:
                                    case SplashScreen.AnimationType.OutsideKickL_ReadyL:
                                        // Requests for these ready, stance-switch or recovery
                                        // clips are ignored while standing. currentAnimation stays
                                        // as it is and is replayed from the start below until the
                                        // request changes.
                                        break;

                                    case SplashScreen.AnimationType.Stand:
                                    case SplashScreen.AnimationType.Stand_ReadyR:
                                    case SplashScreen.AnimationType.Stand_ReadyL:
                                        // Stand and the first step into either ready stance are
                                        // entered directly and made uninterruptible, so the clip
                                        // plays fully before the next hop.
                                        currentAnimation = requestedAnimation;
                                        canInteruptAnimation = false;
                                        break;

                                    // One of the strafe animations can occur at any time (having been handled above)
                                    case SplashScreen.AnimationType.Stand_StrafeR:
                                    case SplashScreen.AnimationType.Stand_StrafeL:
                                        currentAnimation = requestedAnimation;
                                        // Strafes are the only standing transitions left
                                        // interruptible, so a new request can cut a strafe short
                                        // on the next frame. The exception is a request for Stand,
                                        // which waits for the strafe clip to end.
                                        canInteruptAnimation = true;
                                        break;

                                    case SplashScreen.AnimationType.ReadyR_ToeR:
                                    case SplashScreen.AnimationType.ReadyR_InsideKickL:
                                    case SplashScreen.AnimationType.ReadyR_OutsideKickR:
                                    case SplashScreen.AnimationType.ToeR_1:
                                    case SplashScreen.AnimationType.ToeR_2:
                                    case SplashScreen.AnimationType.ToeR_3:
                                    case SplashScreen.AnimationType.ToeR_4:
                                    case SplashScreen.AnimationType.ToeR_5:
                                    case SplashScreen.AnimationType.ToeR_6:
                                    case SplashScreen.AnimationType.ToeR_7:
                                    case SplashScreen.AnimationType.InsideL_1:
                                    case SplashScreen.AnimationType.InsideL_2:
                                    case SplashScreen.AnimationType.InsideL_3:
                                    case SplashScreen.AnimationType.InsideL_4:
                                    case SplashScreen.AnimationType.InsideL_5:
                                    case SplashScreen.AnimationType.InsideL_6:
                                    case SplashScreen.AnimationType.InsideL_7:
                                    case SplashScreen.AnimationType.OutsideR_1:
                                    case SplashScreen.AnimationType.OutsideR_2:
                                    case SplashScreen.AnimationType.OutsideR_3:
                                    case SplashScreen.AnimationType.OutsideR_4:
                                    case SplashScreen.AnimationType.OutsideR_5:
                                    case SplashScreen.AnimationType.OutsideR_6:
                                    case SplashScreen.AnimationType.OutsideR_7:
                                        // Right toe kicks, right outside kicks and left inside
                                        // kicks, with their wind-up clips, all start from the
                                        // right ready stance, so standing first moves to
                                        // Stand_ReadyR. canInteruptAnimation is left as it was.
                                        currentAnimation = SplashScreen.AnimationType.Stand_ReadyR;
                                        break;

                                    case SplashScreen.AnimationType.ReadyL_ToeL:
                                    case SplashScreen.AnimationType.ReadyL_InsideKickR:
                                    case SplashScreen.AnimationType.ReadyL_OutsideKickL:
                                    case SplashScreen.AnimationType.InsideR_1:
                                    case SplashScreen.AnimationType.InsideR_2:
                                    case SplashScreen.AnimationType.InsideR_3:
                                    case SplashScreen.AnimationType.InsideR_4:
                                    case SplashScreen.AnimationType.InsideR_5:
                                    case SplashScreen.AnimationType.InsideR_6:
                                    case SplashScreen.AnimationType.InsideR_7:
                                    case SplashScreen.AnimationType.ToeL_1:
                                    case SplashScreen.AnimationType.ToeL_2:
                                    case SplashScreen.AnimationType.ToeL_3:
                                    case SplashScreen.AnimationType.ToeL_4:
                                    case SplashScreen.AnimationType.ToeL_5:
                                    case SplashScreen.AnimationType.ToeL_6:
                                    case SplashScreen.AnimationType.ToeL_7:
                                    case SplashScreen.AnimationType.OutsideL_1:
                                    case SplashScreen.AnimationType.OutsideL_2:
                                    case SplashScreen.AnimationType.OutsideL_3:
                                    case SplashScreen.AnimationType.OutsideL_4:
                                    case SplashScreen.AnimationType.OutsideL_5:
                                    case SplashScreen.AnimationType.OutsideL_6:
                                    case SplashScreen.AnimationType.OutsideL_7:
                                        // The mirror set, right inside kicks and left toe and
                                        // outside kicks with their wind-ups, starts from the left
                                        // ready stance, so standing first moves to Stand_ReadyL.
                                        currentAnimation = SplashScreen.AnimationType.Stand_ReadyL;
                                        break;
                                }
                                // Any request not matched above, such as a stall or a Dex clip,
                                // leaves the standing clip unchanged.
                                break;

                                // Stand - Right ready animations
                            case SplashScreen.AnimationType.Stand_ReadyR:
                            // Clips that end in the right ready stance share these transitions,
                            // including the Dex clips whose names end in ReadyR. After such a Dex
                            // clip finishes, the player therefore continues exactly as if in ready
                            // right.
                            case SplashScreen.AnimationType.ReadyL_ReadyR:
                            case SplashScreen.AnimationType.ToeR_ReadyR:
                            case SplashScreen.AnimationType.InsideKickL_ReadyR:
                            case SplashScreen.AnimationType.OutsideKickR_ReadyR:
                            case SplashScreen.AnimationType.ToeR_7_DexRO_ReadyR:
                            case SplashScreen.AnimationType.ToeR_4_DexRI_ReadyR:
                            case SplashScreen.AnimationType.OutsideR_4_DexLO_ReadyR:
                            case SplashScreen.AnimationType.OutsideR_7_DexLO_ReadyR:
                            case SplashScreen.AnimationType.InsideR_4_DexRI_ReadyR:
                            case SplashScreen.AnimationType.InsideR_7_DexRO_ReadyR:
                            case SplashScreen.AnimationType.OutsideL_1_DexLI_ReadyR:
                            case SplashScreen.AnimationType.InsideL_1_DexRO_ReadyR:
                            case SplashScreen.AnimationType.ToeL_1_DexRO_ReadyR:
                                switch (requestedAnimation)
                                {
                                    case SplashScreen.AnimationType.ReadyR_Stand:
                                    case SplashScreen.AnimationType.ReadyR_ReadyL:
                                    case SplashScreen.AnimationType.ReadyR_ToeR:
                                    case SplashScreen.AnimationType.ReadyR_InsideKickL:
                                    case SplashScreen.AnimationType.ReadyR_OutsideKickR:
                                        // Wind-ups, the stance switch and the exit to standing
                                        // that start from ready right are entered directly and
                                        // made uninterruptible.
                                        currentAnimation = requestedAnimation;
                                        canInteruptAnimation = false;
                                        break;

                                    case SplashScreen.AnimationType.ToeR_1:
                                    case SplashScreen.AnimationType.ToeR_2:
                                    case SplashScreen.AnimationType.ToeR_3:
                                    case SplashScreen.AnimationType.ToeR_4:
                                    case SplashScreen.AnimationType.ToeR_5:
                                    case SplashScreen.AnimationType.ToeR_6:
                                    case SplashScreen.AnimationType.ToeR_7:
                                        // For a numbered right toe kick, the wind-up ReadyR_ToeR
                                        // plays first. The ToeR case further down then moves on to
                                        // the requested numbered clip.
                                        currentAnimation = SplashScreen.AnimationType.ReadyR_ToeR;
                                        canInteruptAnimation = false;
                                        break;

                                    case SplashScreen.AnimationType.OutsideR_1:
                                    case SplashScreen.AnimationType.OutsideR_2:
                                    case SplashScreen.AnimationType.OutsideR_3:
                                    case SplashScreen.AnimationType.OutsideR_4:
                                    case SplashScreen.AnimationType.OutsideR_5:
                                    case SplashScreen.AnimationType.OutsideR_6:
                                    case SplashScreen.AnimationType.OutsideR_7:
                                        // Same pattern for the right outside kick: the wind-up
                                        // ReadyR_OutsideKickR comes before any OutsideR clip.
                                        currentAnimation = SplashScreen.AnimationType.ReadyR_OutsideKickR;
                                        canInteruptAnimation = false;
                                        break;

                                    case SplashScreen.AnimationType.InsideL_1:
                                    case SplashScreen.AnimationType.InsideL_2:
                                    case SplashScreen.AnimationType.InsideL_3:
                                    case SplashScreen.AnimationType.InsideL_4:
                                    case SplashScreen.AnimationType.InsideL_5:
                                    case SplashScreen.AnimationType.InsideL_6:
                                    case SplashScreen.AnimationType.InsideL_7:
                                        // The left inside kick also winds up from the right ready
                                        // stance, through ReadyR_InsideKickL. This matches the
                                        // standing case, which routes InsideL requests to
                                        // Stand_ReadyR.
                                        currentAnimation = SplashScreen.AnimationType.ReadyR_InsideKickL;
                                        canInteruptAnimation = false;
                                        break;

                                    case SplashScreen.AnimationType.Stand_ReadyL:
                                    case SplashScreen.AnimationType.ReadyL_ToeL:
                                    case SplashScreen.AnimationType.ToeL_ReadyL:
                                    case SplashScreen.AnimationType.ReadyL_InsideKickR:
                                    case SplashScreen.AnimationType.InsideKickR_ReadyL:
                                    case SplashScreen.AnimationType.ReadyL_OutsideKickL:
                                    case SplashScreen.AnimationType.OutsideKickL_ReadyL:
                                    case SplashScreen.AnimationType.InsideR_1:
                                    case SplashScreen.AnimationType.InsideR_2:
                                    case SplashScreen.AnimationType.InsideR_3:
                                    case SplashScreen.AnimationType.InsideR_4:
                                    case SplashScreen.AnimationType.InsideR_5:
                                    case SplashScreen.AnimationType.InsideR_6:
                                    case SplashScreen.AnimationType.InsideR_7:
                                    case SplashScreen.AnimationType.ToeL_1:
                                    case SplashScreen.AnimationType.ToeL_2:
                                    case SplashScreen.AnimationType.ToeL_3:
                                    case SplashScreen.AnimationType.ToeL_4:
                                    case SplashScreen.AnimationType.ToeL_5:
                                    case SplashScreen.AnimationType.ToeL_6:
                                    case SplashScreen.AnimationType.ToeL_7:
                                    case SplashScreen.AnimationType.OutsideL_1:
                                    case SplashScreen.AnimationType.OutsideL_2:
                                    case SplashScreen.AnimationType.OutsideL_3:
                                    case SplashScreen.AnimationType.OutsideL_4:
                                    case SplashScreen.AnimationType.OutsideL_5:
                                    case SplashScreen.AnimationType.OutsideL_6:
                                    case SplashScreen.AnimationType.OutsideL_7:
                                        // Any request that belongs to the left ready stance,
                                        // whether a left-stance step or a kick that starts from
                                        // it, first switches stance through ReadyR_ReadyL. The
                                        // ready-left case then continues toward the request.
                                        currentAnimation = SplashScreen.AnimationType.ReadyR_ReadyL;
                                        canInteruptAnimation = false;
                                        break;

                                    case SplashScreen.AnimationType.Stand:
                                    case SplashScreen.AnimationType.Stand_StrafeR:
                                    case SplashScreen.AnimationType.Stand_StrafeL:
                                    case SplashScreen.AnimationType.ReadyL_Stand:
                                        // Requests for standing or strafing leave ready right
                                        // through ReadyR_Stand. A strafe is then reached from the
                                        // standing case.
                                        currentAnimation = SplashScreen.AnimationType.ReadyR_Stand;
                                        canInteruptAnimation = false;
                                        break;
                                }
                                // Stall and Dex requests are not listed, so from ready right they
                                // leave the clip unchanged until a listed request arrives.
                                break;

                                // Stand - Left ready animations
                            case SplashScreen.AnimationType.Stand_ReadyL:
                            // Mirror of the ready-right group, for clips that end in the left
                            // ready stance, including the Dex clips whose names end in ReadyL.
                            case SplashScreen.AnimationType.ReadyR_ReadyL:
                            case SplashScreen.AnimationType.ToeL_ReadyL:
                            case SplashScreen.AnimationType.InsideKickR_ReadyL:
                            case SplashScreen.AnimationType.OutsideKickL_ReadyL:
                            case SplashScreen.AnimationType.ToeR_1_DexLO_ReadyL:
                            case SplashScreen.AnimationType.OutsideR_1_DexRI_ReadyL:
                            case SplashScreen.AnimationType.InsideR_1_DexLO_ReadyL:
                            case SplashScreen.AnimationType.OutsideL_4_DexRO_ReadyL:
                            case SplashScreen.AnimationType.OutsideL_7_DexRO_ReadyL:
                            case SplashScreen.AnimationType.InsideL_4_DexLI_ReadyL:
                            case SplashScreen.AnimationType.InsideL_7_DexLO_ReadyL:
                            case SplashScreen.AnimationType.ToeL_4_DexLI_ReadyL:
                            case SplashScreen.AnimationType.ToeL_7_DexLO_ReadyL:
                                switch (requestedAnimation)
                                {
                                    case SplashScreen.AnimationType.ReadyL_Stand:
                                    case SplashScreen.AnimationType.ReadyL_ReadyR:
                                    case SplashScreen.AnimationType.ReadyL_ToeL:
                                    case SplashScreen.AnimationType.ReadyL_InsideKickR:
                                    case SplashScreen.AnimationType.ReadyL_OutsideKickL:
                                        // Wind-ups, the stance switch and the exit to standing
                                        // that start from ready left are entered directly and made
                                        // uninterruptible.
                                        currentAnimation = requestedAnimation;
                                        canInteruptAnimation = false;
                                        break;

                                    case SplashScreen.AnimationType.InsideR_1:
                                    case SplashScreen.AnimationType.InsideR_2:
                                    case SplashScreen.AnimationType.InsideR_3:
                                    case SplashScreen.AnimationType.InsideR_4:
                                    case SplashScreen.AnimationType.InsideR_5:
                                    case SplashScreen.AnimationType.InsideR_6:
                                    case SplashScreen.AnimationType.InsideR_7:
                                        // The right inside kick winds up from ready left through
                                        // ReadyL_InsideKickR, matching the standing case, which
                                        // routes InsideR requests to Stand_ReadyL.
                                        currentAnimation = SplashScreen.AnimationType.ReadyL_InsideKickR;
                                        canInteruptAnimation = false;
                                        break;

                                    case SplashScreen.AnimationType.ToeL_1:
                                    case SplashScreen.AnimationType.ToeL_2:
                                    case SplashScreen.AnimationType.ToeL_3:
                                    case SplashScreen.AnimationType.ToeL_4:
                                    case SplashScreen.AnimationType.ToeL_5:
                                    case SplashScreen.AnimationType.ToeL_6:
                                    case SplashScreen.AnimationType.ToeL_7:
                                        // A numbered left toe kick first plays the wind-up
                                        // ReadyL_ToeL. The left toe case then steps into the
                                        // numbered clip.
                                        currentAnimation = SplashScreen.AnimationType.ReadyL_ToeL;
                                        canInteruptAnimation = false;
                                        break;

                                    case SplashScreen.AnimationType.OutsideL_1:
                                    case SplashScreen.AnimationType.OutsideL_2:
                                    case SplashScreen.AnimationType.OutsideL_3:
                                    case SplashScreen.AnimationType.OutsideL_4:
                                    case SplashScreen.AnimationType.OutsideL_5:
                                    case SplashScreen.AnimationType.OutsideL_6:
                                    case SplashScreen.AnimationType.OutsideL_7:
                                        // A numbered left outside kick first plays the wind-up
                                        // ReadyL_OutsideKickL.
                                        currentAnimation = SplashScreen.AnimationType.ReadyL_OutsideKickL;
                                        canInteruptAnimation = false;
                                        break;

                                    case SplashScreen.AnimationType.Stand_ReadyR:
                                    case SplashScreen.AnimationType.ReadyR_ToeR:
                                    case SplashScreen.AnimationType.ToeR_ReadyR:
                                    case SplashScreen.AnimationType.ReadyR_InsideKickL:
                                    case SplashScreen.AnimationType.InsideKickL_ReadyR:
                                    case SplashScreen.AnimationType.ReadyR_OutsideKickR:
                                    case SplashScreen.AnimationType.OutsideKickR_ReadyR:
                                    case SplashScreen.AnimationType.ToeR_1:
                                    case SplashScreen.AnimationType.ToeR_2:
                                    case SplashScreen.AnimationType.ToeR_3:
                                    case SplashScreen.AnimationType.ToeR_4:
                                    case SplashScreen.AnimationType.ToeR_5:
                                    case SplashScreen.AnimationType.ToeR_6:
                                    case SplashScreen.AnimationType.ToeR_7:
                                    case SplashScreen.AnimationType.OutsideR_1:
                                    case SplashScreen.AnimationType.OutsideR_2:
                                    case SplashScreen.AnimationType.OutsideR_3:
                                    case SplashScreen.AnimationType.OutsideR_4:
                                    case SplashScreen.AnimationType.OutsideR_5:
                                    case SplashScreen.AnimationType.OutsideR_6:
                                    case SplashScreen.AnimationType.OutsideR_7:
                                    case SplashScreen.AnimationType.InsideL_1:
                                    case SplashScreen.AnimationType.InsideL_2:
                                    case SplashScreen.AnimationType.InsideL_3:
                                    case SplashScreen.AnimationType.InsideL_4:
                                    case SplashScreen.AnimationType.InsideL_5:
                                    case SplashScreen.AnimationType.InsideL_6:
                                    case SplashScreen.AnimationType.InsideL_7:
                                        // Every request that belongs to the right ready stance
                                        // switches over through ReadyL_ReadyR first. The
                                        // ready-right case then continues toward the request.
                                        currentAnimation = SplashScreen.AnimationType.ReadyL_ReadyR;
                                        canInteruptAnimation = false;
                                        break;

                                    case SplashScreen.AnimationType.Stand:
                                    case SplashScreen.AnimationType.Stand_StrafeR:
                                    case SplashScreen.AnimationType.Stand_StrafeL:
                                    case SplashScreen.AnimationType.ReadyR_Stand:
                                        // Requests for standing or strafing leave ready left
                                        // through ReadyL_Stand.
                                        currentAnimation = SplashScreen.AnimationType.ReadyL_Stand;
                                        canInteruptAnimation = false;
                                        break;
                                }
                                break;

                                // Animation right toe
                            case SplashScreen.AnimationType.ReadyR_ToeR:
                            // Each kick group includes its own wind-up clip, so the wind-up and
                            // the numbered kicks share one set of onward transitions.
                            case SplashScreen.AnimationType.ToeR_1:
                            case SplashScreen.AnimationType.ToeR_2:
                            case SplashScreen.AnimationType.ToeR_3:
                            case SplashScreen.AnimationType.ToeR_4:
                            case SplashScreen.AnimationType.ToeR_5:
                            case SplashScreen.AnimationType.ToeR_6:
                            case SplashScreen.AnimationType.ToeR_7:
                                switch (requestedAnimation)
                                {
                                    case SplashScreen.AnimationType.ReadyR_ToeR:
                                    case SplashScreen.AnimationType.ToeR_1:
                                    case SplashScreen.AnimationType.ToeR_2:
                                    case SplashScreen.AnimationType.ToeR_3:
                                    case SplashScreen.AnimationType.ToeR_4:
                                    case SplashScreen.AnimationType.ToeR_5:
                                    case SplashScreen.AnimationType.ToeR_6:
                                    case SplashScreen.AnimationType.ToeR_7:
                                        // A request within the same group is entered directly and
                                        // kept interruptible. A different request, other than
                                        // Stand, is therefore acted on the very next frame instead
                                        // of at the clip's end, and toe kicks can chain without
                                        // going back to the ready stance.
                                        currentAnimation = requestedAnimation;
                                        canInteruptAnimation = true;
                                        break;

                                    case SplashScreen.AnimationType.ToeStallR_1:
                                    case SplashScreen.AnimationType.ToeStallR_2:
                                    case SplashScreen.AnimationType.ToeStallR_3:
                                    case SplashScreen.AnimationType.ToeStallR_4:
                                    case SplashScreen.AnimationType.ToeStallR_5:
                                    case SplashScreen.AnimationType.ToeStallR_6:
                                    case SplashScreen.AnimationType.ToeStallR_7:
                                        // A stall request blends from the kick into the stall
                                        // instead of cutting over. SetStartAnimation must be
                                        // called before currentAnimation is reassigned, because it
                                        // captures the clip being left.
                                        blendedAnimation.SetStartAnimation(customAnimations[(int)currentAnimation]);
                                        blendedAnimation.Play(customAnimations[(int)requestedAnimation]);

                                        currentAnimation = requestedAnimation;

                                        canInteruptAnimation = false;
                                        useAnimationBlending = true;
                                        // StallAnimBegun marks the start of the blend. When the
                                        // blend completes, the bookkeeping near the top of the
                                        // block reports StallAnimFinished, because the target is a
                                        // stall clip.
                                        stallStatus = StallState.StallAnimBegun;
                                        break;

                                    case SplashScreen.AnimationType.ToeR_1_DexLO_ReadyL:
                                    case SplashScreen.AnimationType.ToeR_7_DexRO_ReadyR:
                                    case SplashScreen.AnimationType.ToeR_4_DexRI_ReadyR:
                                        // The three ToeR Dex clips are entered directly and made
                                        // uninterruptible, so each plays to its end. If
                                        // trickInProgress is set when one ends, the trick
                                        // bookkeeping above runs.
                                        currentAnimation = requestedAnimation;
                                        canInteruptAnimation = false;
                                        break;

                                    default:
                                        // Any other request, including Stand or another kick type,
                                        // first plays the recovery clip ToeR_ReadyR. That clip
                                        // belongs to the ready-right group, which continues toward
                                        // the request.
                                        currentAnimation = SplashScreen.AnimationType.ToeR_ReadyR;
                                        canInteruptAnimation = false;
                                        break;
                                }
                                break;
                                // Animation left toe
                            case SplashScreen.AnimationType.ReadyL_ToeL:
                            // Left toe group, the mirror of the right toe group: its wind-up
                            // ReadyL_ToeL and the seven numbered ToeL clips share these
                            // transitions.
                            case SplashScreen.AnimationType.ToeL_1:
                            case SplashScreen.AnimationType.ToeL_2:
                            case SplashScreen.AnimationType.ToeL_3:
                            case SplashScreen.AnimationType.ToeL_4:
                            case SplashScreen.AnimationType.ToeL_5:
                            case SplashScreen.AnimationType.ToeL_6:
                            case SplashScreen.AnimationType.ToeL_7:
                                switch (requestedAnimation)
                                {
                                    case SplashScreen.AnimationType.ReadyL_ToeL:
                                    case SplashScreen.AnimationType.ToeL_1:
                                    case SplashScreen.AnimationType.ToeL_2:
                                    case SplashScreen.AnimationType.ToeL_3:
                                    case SplashScreen.AnimationType.ToeL_4:
                                    case SplashScreen.AnimationType.ToeL_5:
                                    case SplashScreen.AnimationType.ToeL_6:
                                    case SplashScreen.AnimationType.ToeL_7:
                                        // Chaining within the left toe group stays interruptible,
                                        // so a new non-Stand request takes effect on the next
                                        // frame.
                                        currentAnimation = requestedAnimation;
                                        canInteruptAnimation = true;
                                        break;

                                    case SplashScreen.AnimationType.ToeStallL_1:
                                    case SplashScreen.AnimationType.ToeStallL_2:
                                    case SplashScreen.AnimationType.ToeStallL_3:
                                    case SplashScreen.AnimationType.ToeStallL_4:
                                    case SplashScreen.AnimationType.ToeStallL_5:
                                    case SplashScreen.AnimationType.ToeStallL_6:
                                    case SplashScreen.AnimationType.ToeStallL_7:
                                        // A left toe stall request blends from the current clip
                                        // into the stall and records StallAnimBegun. As on the
                                        // right, the start clip is captured before
                                        // currentAnimation changes.
                                        blendedAnimation.SetStartAnimation(customAnimations[(int)currentAnimation]);
                                        blendedAnimation.Play(customAnimations[(int)requestedAnimation]);

                                        currentAnimation = requestedAnimation;

                                        canInteruptAnimation = false;
                                        useAnimationBlending = true;
                                        stallStatus = StallState.StallAnimBegun;
                                        break;

                                    // The ToeL Dex clips are entered directly and play to their
                                    // end without interruption.
                                    case SplashScreen.AnimationType.ToeL_1_DexRO_ReadyR:
                                    case SplashScreen.AnimationType.ToeL_4_DexLI_ReadyL:
                                    case SplashScreen.AnimationType.ToeL_7_DexLO_ReadyL:
                                        currentAnimation = requestedAnimation;
                                        canInteruptAnimation = false;
                                        break;

                                    default:
                                        // Any other request recovers through ToeL_ReadyL. That
                                        // clip belongs to the ready-left group, so the next hop
                                        // starts from the left ready stance.
                                        currentAnimation = SplashScreen.AnimationType.ToeL_ReadyL;
                                        canInteruptAnimation = false;
                                        break;
                                }
                                break;

                                // Inside kick right
                            case SplashScreen.AnimationType.ReadyL_InsideKickR:
                            // Right inside kick group: the wind-up ReadyL_InsideKickR and the
                            // seven numbered InsideR clips share these transitions.
                            case SplashScreen.AnimationType.InsideR_1:
                            case SplashScreen.AnimationType.InsideR_2:
                            case SplashScreen.AnimationType.InsideR_3:
                            case SplashScreen.AnimationType.InsideR_4:
                            case SplashScreen.AnimationType.InsideR_5:
                            case SplashScreen.AnimationType.InsideR_6:
                            case SplashScreen.AnimationType.InsideR_7:
                                switch (requestedAnimation)
                                {
                                    case SplashScreen.AnimationType.ReadyL_InsideKickR:
                                    case SplashScreen.AnimationType.InsideR_1:
                                    case SplashScreen.AnimationType.InsideR_2:
                                    case SplashScreen.AnimationType.InsideR_3:
                                    case SplashScreen.AnimationType.InsideR_4:
                                    case SplashScreen.AnimationType.InsideR_5:
                                    case SplashScreen.AnimationType.InsideR_6:
                                    case SplashScreen.AnimationType.InsideR_7:
                                        currentAnimation = requestedAnimation;
                                        // Chaining inside right kicks stays interruptible, like
                                        // the toe groups.
                                        canInteruptAnimation = true;
                                        break;

                                    case SplashScreen.AnimationType.InsideStallR_1:
                                    case SplashScreen.AnimationType.InsideStallR_2:
                                    case SplashScreen.AnimationType.InsideStallR_3:
                                    case SplashScreen.AnimationType.InsideStallR_4:
                                    case SplashScreen.AnimationType.InsideStallR_5:
                                    case SplashScreen.AnimationType.InsideStallR_6:
                                    case SplashScreen.AnimationType.InsideStallR_7:
                                        // A request for an inside right stall blends from the kick
                                        // into the stall and records StallAnimBegun.
                                        blendedAnimation.SetStartAnimation(customAnimations[(int)currentAnimation]);
                                        blendedAnimation.Play(customAnimations[(int)requestedAnimation]);

                                        currentAnimation = requestedAnimation;

                                        canInteruptAnimation = false;
                                        useAnimationBlending = true;
                                        stallStatus = StallState.StallAnimBegun;
                                        break;

                                    case SplashScreen.AnimationType.InsideR_4_DexRI_ReadyR:
                                    case SplashScreen.AnimationType.InsideR_7_DexRO_ReadyR:
                                    case SplashScreen.AnimationType.InsideR_1_DexLO_ReadyL:
                                        // The three InsideR Dex clips are entered directly and are
                                        // not interruptible. Two of them end in ReadyR and one
                                        // ends in ReadyL, which decides which ready group handles
                                        // them next.
                                        currentAnimation = requestedAnimation;
                                        canInteruptAnimation = false;
                                        break;

                                    default:
                                        // Any other request recovers through InsideKickR_ReadyL,
                                        // which is handled by the ready-left group.
                                        currentAnimation = SplashScreen.AnimationType.InsideKickR_ReadyL;
                                        canInteruptAnimation = false;
                                        break;
                                }
                                break;
                                // Inside kick left
                            case SplashScreen.AnimationType.ReadyR_InsideKickL:
                            // Left inside kick group: the wind-up ReadyR_InsideKickL and the seven
                            // numbered InsideL clips.
                            case SplashScreen.AnimationType.InsideL_1:
                            case SplashScreen.AnimationType.InsideL_2:
                            case SplashScreen.AnimationType.InsideL_3:
                            case SplashScreen.AnimationType.InsideL_4:
                            case SplashScreen.AnimationType.InsideL_5:
                            case SplashScreen.AnimationType.InsideL_6:
                            case SplashScreen.AnimationType.InsideL_7:
                                switch (requestedAnimation)
                                {
                                    case SplashScreen.AnimationType.ReadyR_InsideKickL:
                                    case SplashScreen.AnimationType.InsideL_1:
                                    case SplashScreen.AnimationType.InsideL_2:
                                    case SplashScreen.AnimationType.InsideL_3:
                                    case SplashScreen.AnimationType.InsideL_4:
                                    case SplashScreen.AnimationType.InsideL_5:
                                    case SplashScreen.AnimationType.InsideL_6:
                                    case SplashScreen.AnimationType.InsideL_7:
                                        currentAnimation = requestedAnimation;
                                        // Chaining inside left kicks stays interruptible.
                                        canInteruptAnimation = true;
                                        break;

                                    case SplashScreen.AnimationType.InsideStallL_1:
                                    case SplashScreen.AnimationType.InsideStallL_2:
                                    case SplashScreen.AnimationType.InsideStallL_3:
                                    case SplashScreen.AnimationType.InsideStallL_4:
                                    case SplashScreen.AnimationType.InsideStallL_5:
                                    case SplashScreen.AnimationType.InsideStallL_6:
                                    case SplashScreen.AnimationType.InsideStallL_7:
                                        // A request for an inside left stall blends from the kick
                                        // into the stall and records StallAnimBegun.
                                        blendedAnimation.SetStartAnimation(customAnimations[(int)currentAnimation]);
                                        blendedAnimation.Play(customAnimations[(int)requestedAnimation]);

                                        currentAnimation = requestedAnimation;

                                        canInteruptAnimation = false;
                                        useAnimationBlending = true;
                                        stallStatus = StallState.StallAnimBegun;
                                        break;

                                    case SplashScreen.AnimationType.InsideL_1_DexRO_ReadyR:
                                    case SplashScreen.AnimationType.InsideL_4_DexLI_ReadyL:
                                    case SplashScreen.AnimationType.InsideL_7_DexLO_ReadyL:
                                        currentAnimation = requestedAnimation;
                                        canInteruptAnimation = false;
                                        break;

                                    default:
                                        // Any other request recovers through InsideKickL_ReadyR,
                                        // which is handled by the ready-right group.
                                        currentAnimation = SplashScreen.AnimationType.InsideKickL_ReadyR;
                                        canInteruptAnimation = false;
                                        break;
                                }
                                break;
                                // Outside kick right
                            case SplashScreen.AnimationType.ReadyR_OutsideKickR:
                            // Right outside kick group: the wind-up ReadyR_OutsideKickR and the
                            // seven numbered OutsideR clips.
                            case SplashScreen.AnimationType.OutsideR_1:
                            case SplashScreen.AnimationType.OutsideR_2:
                            case SplashScreen.AnimationType.OutsideR_3:
                            case SplashScreen.AnimationType.OutsideR_4:
                            case SplashScreen.AnimationType.OutsideR_5:
                            case SplashScreen.AnimationType.OutsideR_6:
                            case SplashScreen.AnimationType.OutsideR_7:
                                switch (requestedAnimation)
                                {
                                    case SplashScreen.AnimationType.ReadyR_OutsideKickR:
                                    case SplashScreen.AnimationType.OutsideR_1:
                                    case SplashScreen.AnimationType.OutsideR_2:
                                    case SplashScreen.AnimationType.OutsideR_3:
                                    case SplashScreen.AnimationType.OutsideR_4:
                                    case SplashScreen.AnimationType.OutsideR_5:
                                    case SplashScreen.AnimationType.OutsideR_6:
                                    case SplashScreen.AnimationType.OutsideR_7:
                                        currentAnimation = requestedAnimation;
                                        canInteruptAnimation = true;
                                        break;

                                    case SplashScreen.AnimationType.OutsideStallR_1:
                                    case SplashScreen.AnimationType.OutsideStallR_2:
                                    case SplashScreen.AnimationType.OutsideStallR_3:
                                    case SplashScreen.AnimationType.OutsideStallR_4:
                                    case SplashScreen.AnimationType.OutsideStallR_5:
                                    case SplashScreen.AnimationType.OutsideStallR_6:
                                    case SplashScreen.AnimationType.OutsideStallR_7:
                                        // A request for an outside right stall blends from the
                                        // kick into the stall and records StallAnimBegun.
                                        blendedAnimation.SetStartAnimation(customAnimations[(int)currentAnimation]);
                                        blendedAnimation.Play(customAnimations[(int)requestedAnimation]);

                                        currentAnimation = requestedAnimation;

                                        canInteruptAnimation = false;
                                        useAnimationBlending = true;
                                        stallStatus = StallState.StallAnimBegun;
                                        break;

                                    case SplashScreen.AnimationType.OutsideR_1_DexRI_ReadyL:
                                    case SplashScreen.AnimationType.OutsideR_4_DexLO_ReadyR:
                                    case SplashScreen.AnimationType.OutsideR_7_DexLO_ReadyR:
                                        currentAnimation = requestedAnimation;
                                        canInteruptAnimation = false;
                                        break;

                                    default:
                                        // Any other request recovers through OutsideKickR_ReadyR,
                                        // which is handled by the ready-right group.
                                        currentAnimation = SplashScreen.AnimationType.OutsideKickR_ReadyR;
                                        canInteruptAnimation = false;
                                        break;
                                }
                                break;
                                // Outside kick left
                            case SplashScreen.AnimationType.ReadyL_OutsideKickL:
                            // Left outside kick group: the wind-up ReadyL_OutsideKickL and the
                            // seven numbered OutsideL clips.
                            case SplashScreen.AnimationType.OutsideL_1:
                            case SplashScreen.AnimationType.OutsideL_2:
                            case SplashScreen.AnimationType.OutsideL_3:
                            case SplashScreen.AnimationType.OutsideL_4:
                            case SplashScreen.AnimationType.OutsideL_5:
                            case SplashScreen.AnimationType.OutsideL_6:
                            case SplashScreen.AnimationType.OutsideL_7:
                                switch (requestedAnimation)
                                {
                                    case SplashScreen.AnimationType.ReadyL_OutsideKickL:
                                    case SplashScreen.AnimationType.OutsideL_1:
                                    case SplashScreen.AnimationType.OutsideL_2:
                                    case SplashScreen.AnimationType.OutsideL_3:
                                    case SplashScreen.AnimationType.OutsideL_4:
                                    case SplashScreen.AnimationType.OutsideL_5:
                                    case SplashScreen.AnimationType.OutsideL_6:
                                    case SplashScreen.AnimationType.OutsideL_7:
                                        currentAnimation = requestedAnimation;
                                        canInteruptAnimation = true;
                                        break;

                                    case SplashScreen.AnimationType.OutsideStallL_1:
                                    case SplashScreen.AnimationType.OutsideStallL_2:
                                    case SplashScreen.AnimationType.OutsideStallL_3:
                                    case SplashScreen.AnimationType.OutsideStallL_4:
                                    case SplashScreen.AnimationType.OutsideStallL_5:
                                    case SplashScreen.AnimationType.OutsideStallL_6:
                                    case SplashScreen.AnimationType.OutsideStallL_7:
                                        // A request for an outside left stall blends from the kick
                                        // into the stall and records StallAnimBegun.
                                        blendedAnimation.SetStartAnimation(customAnimations[(int)currentAnimation]);
                                        blendedAnimation.Play(customAnimations[(int)requestedAnimation]);

                                        currentAnimation = requestedAnimation;

                                        canInteruptAnimation = false;
                                        useAnimationBlending = true;
                                        stallStatus = StallState.StallAnimBegun;
                                        break;

                                    case SplashScreen.AnimationType.OutsideL_1_DexLI_ReadyR:
                                    case SplashScreen.AnimationType.OutsideL_4_DexRO_ReadyL:
                                    case SplashScreen.AnimationType.OutsideL_7_DexRO_ReadyL:
                                        currentAnimation = requestedAnimation;
                                        canInteruptAnimation = false;
                                        break;

                                    default:
                                        // Any other request recovers through OutsideKickL_ReadyL,
                                        // which is handled by the ready-left group.
                                        currentAnimation = SplashScreen.AnimationType.OutsideKickL_ReadyL;
                                        canInteruptAnimation = false;
                                        break;
                                }
                                break;
                                // Stall kick or toss
                            case SplashScreen.AnimationType.ToeStallR_1:
                            // A stall group can only move three ways: to another stall clip of the
                            // same type, into a matching kick through a blend, or, on a Stand
                            // request, into that kick type's _4 clip. Any other request leaves the
                            // stall clip unchanged.
                            case SplashScreen.AnimationType.ToeStallR_2:
                            case SplashScreen.AnimationType.ToeStallR_3:
                            case SplashScreen.AnimationType.ToeStallR_4:
                            case SplashScreen.AnimationType.ToeStallR_5:
                            case SplashScreen.AnimationType.ToeStallR_6:
                            case SplashScreen.AnimationType.ToeStallR_7:
                                switch (requestedAnimation)
                                {
                                    case SplashScreen.AnimationType.ToeStallR_1:
                                    case SplashScreen.AnimationType.ToeStallR_2:
                                    case SplashScreen.AnimationType.ToeStallR_3:
                                    case SplashScreen.AnimationType.ToeStallR_4:
                                    case SplashScreen.AnimationType.ToeStallR_5:
                                    case SplashScreen.AnimationType.ToeStallR_6:
                                    case SplashScreen.AnimationType.ToeStallR_7:
                                        // Moving between toe stall clips is a direct cut that
                                        // stays interruptible.
                                        currentAnimation = requestedAnimation;
                                        canInteruptAnimation = true;
                                        break;

                                    case SplashScreen.AnimationType.ToeR_1:
                                    case SplashScreen.AnimationType.ToeR_2:
                                    case SplashScreen.AnimationType.ToeR_3:
                                    case SplashScreen.AnimationType.ToeR_4:
                                    case SplashScreen.AnimationType.ToeR_5:
                                    case SplashScreen.AnimationType.ToeR_6:
                                    case SplashScreen.AnimationType.ToeR_7:
                                        // Launching out of a toe stall blends into the requested
                                        // right toe kick and records StallLaunchAnimBegun. When
                                        // the blend finishes, StallLaunchAnimFinished is reported,
                                        // because ToeR clips are in the kick list near the top of
                                        // the block.
                                        blendedAnimation.SetStartAnimation(customAnimations[(int)currentAnimation]);
                                        blendedAnimation.Play(customAnimations[(int)requestedAnimation]);

                                        currentAnimation = requestedAnimation;

                                        canInteruptAnimation = false;
                                        useAnimationBlending = true;
                                        stallStatus = StallState.StallLaunchAnimBegun;
                                        break;

                                    case SplashScreen.AnimationType.Stand:
                                        // This animation started because the stand animation request can be missed due to the 'dex move' animations
                                        // being so short. When the stall or toss animation is begun, set this request timer off so that the animation occurs
                                        requestedAnimation = SplashScreen.AnimationType.ToeR_4;
                                        // requestedAnimation is replaced before Play, so the blend
                                        // targets ToeR_4, and later request-equals-current checks
                                        // treat the two as equal. Worked trace: from ToeStallR_2
                                        // with a Stand request, the blend runs into ToeR_4 with
                                        // stallStatus None. When the blend completes, the top
                                        // switch reports StallLaunchAnimFinished, since ToeR_4 is
                                        // in the kick list.
                                        blendedAnimation.SetStartAnimation(customAnimations[(int)currentAnimation]);
                                        blendedAnimation.Play(customAnimations[(int)requestedAnimation]);

                                        currentAnimation = requestedAnimation;

                                        canInteruptAnimation = false;
                                        useAnimationBlending = true;
                                        // stallStatus is None here rather than
                                        // StallLaunchAnimBegun, so this substituted kick is not
                                        // marked as a launch when it starts.
                                        stallStatus = StallState.None;
                                        break;
                                }
                                break;

                            // Left toe stall group, the mirror of the right one, with ToeL clips
                            // as launch targets and ToeL_4 as the Stand substitute.
                            case SplashScreen.AnimationType.ToeStallL_1:
                            case SplashScreen.AnimationType.ToeStallL_2:
                            case SplashScreen.AnimationType.ToeStallL_3:
                            case SplashScreen.AnimationType.ToeStallL_4:
                            case SplashScreen.AnimationType.ToeStallL_5:
                            case SplashScreen.AnimationType.ToeStallL_6:
                            case SplashScreen.AnimationType.ToeStallL_7:
                                switch (requestedAnimation)
                                {
                                    case SplashScreen.AnimationType.ToeStallL_1:
                                    case SplashScreen.AnimationType.ToeStallL_2:
                                    case SplashScreen.AnimationType.ToeStallL_3:
                                    case SplashScreen.AnimationType.ToeStallL_4:
                                    case SplashScreen.AnimationType.ToeStallL_5:
                                    case SplashScreen.AnimationType.ToeStallL_6:
                                    case SplashScreen.AnimationType.ToeStallL_7:
                                        currentAnimation = requestedAnimation;
                                        canInteruptAnimation = true;
                                        break;

                                    case SplashScreen.AnimationType.ToeL_1:
                                    case SplashScreen.AnimationType.ToeL_2:
                                    case SplashScreen.AnimationType.ToeL_3:
                                    case SplashScreen.AnimationType.ToeL_4:
                                    case SplashScreen.AnimationType.ToeL_5:
                                    case SplashScreen.AnimationType.ToeL_6:
                                    case SplashScreen.AnimationType.ToeL_7:
                                        blendedAnimation.SetStartAnimation(customAnimations[(int)currentAnimation]);
                                        blendedAnimation.Play(customAnimations[(int)requestedAnimation]);

                                        currentAnimation = requestedAnimation;

                                        canInteruptAnimation = false;
                                        useAnimationBlending = true;
                                        // Launching out of a left toe stall blends into the
                                        // requested ToeL clip and records StallLaunchAnimBegun.
                                        stallStatus = StallState.StallLaunchAnimBegun;
                                        break;

                                    case SplashScreen.AnimationType.Stand:
                                        // This animation started because the stand animation request can be missed due to the 'dex move' animations
                                        // being so short. When the stall or toss animation is begun, set this request timer off so that the animation occurs
                                        requestedAnimation = SplashScreen.AnimationType.ToeL_4;
                                        // A Stand request is replaced by ToeL_4 before the blend
                                        // starts, and stallStatus becomes None.
                                        blendedAnimation.SetStartAnimation(customAnimations[(int)currentAnimation]);
                                        blendedAnimation.Play(customAnimations[(int)requestedAnimation]);

                                        currentAnimation = requestedAnimation;

                                        canInteruptAnimation = false;
                                        useAnimationBlending = true;
                                        stallStatus = StallState.None;
                                        break;
                                }
                                break;

                            // Inside right stall group: launches go only into InsideR clips, and
                            // InsideR_4 replaces a Stand request.
                            case SplashScreen.AnimationType.InsideStallR_1:
                            case SplashScreen.AnimationType.InsideStallR_2:
                            case SplashScreen.AnimationType.InsideStallR_3:
                            case SplashScreen.AnimationType.InsideStallR_4:
                            case SplashScreen.AnimationType.InsideStallR_5:
                            case SplashScreen.AnimationType.InsideStallR_6:
                            case SplashScreen.AnimationType.InsideStallR_7:
                                switch (requestedAnimation)
                                {
                                    case SplashScreen.AnimationType.InsideStallR_1:
                                    case SplashScreen.AnimationType.InsideStallR_2:
                                    case SplashScreen.AnimationType.InsideStallR_3:
                                    case SplashScreen.AnimationType.InsideStallR_4:
                                    case SplashScreen.AnimationType.InsideStallR_5:
                                    case SplashScreen.AnimationType.InsideStallR_6:
                                    case SplashScreen.AnimationType.InsideStallR_7:
                                        currentAnimation = requestedAnimation;
                                        canInteruptAnimation = true;
                                        break;

                                    case SplashScreen.AnimationType.InsideR_1:
                                    case SplashScreen.AnimationType.InsideR_2:
                                    case SplashScreen.AnimationType.InsideR_3:
                                    case SplashScreen.AnimationType.InsideR_4:
                                    case SplashScreen.AnimationType.InsideR_5:
                                    case SplashScreen.AnimationType.InsideR_6:
                                    case SplashScreen.AnimationType.InsideR_7:
                                        blendedAnimation.SetStartAnimation(customAnimations[(int)currentAnimation]);
                                        blendedAnimation.Play(customAnimations[(int)requestedAnimation]);

                                        currentAnimation = requestedAnimation;

                                        canInteruptAnimation = false;
                                        useAnimationBlending = true;
                                        // Launching out of an inside right stall blends into the
                                        // requested InsideR clip and records StallLaunchAnimBegun.
                                        stallStatus = StallState.StallLaunchAnimBegun;
                                        break;

                                    case SplashScreen.AnimationType.Stand:
                                        // This animation started because the stand animation request can be missed due to the 'dex move' animations
                                        // being so short. When the stall or toss animation is begun, reset this request timer off so that the animation occurs
                                        requestedAnimation = SplashScreen.AnimationType.InsideR_4;
                                        // A Stand request becomes InsideR_4 before the blend is
                                        // started, so the blend and the later equality checks both
                                        // use InsideR_4.
                                        blendedAnimation.SetStartAnimation(customAnimations[(int)currentAnimation]);
                                        blendedAnimation.Play(customAnimations[(int)requestedAnimation]);

                                        currentAnimation = requestedAnimation;

                                        canInteruptAnimation = false;
                                        useAnimationBlending = true;
                                        stallStatus = StallState.None;
                                        break;
                                }
                                break;

                            // Inside left stall group: launches go only into InsideL clips, and
                            // InsideL_4 replaces a Stand request.
                            case SplashScreen.AnimationType.InsideStallL_1:
                            case SplashScreen.AnimationType.InsideStallL_2:
                            case SplashScreen.AnimationType.InsideStallL_3:
                            case SplashScreen.AnimationType.InsideStallL_4:
                            case SplashScreen.AnimationType.InsideStallL_5:
                            case SplashScreen.AnimationType.InsideStallL_6:
                            case SplashScreen.AnimationType.InsideStallL_7:
                                switch (requestedAnimation)
                                {
                                    case SplashScreen.AnimationType.InsideStallL_1:
                                    case SplashScreen.AnimationType.InsideStallL_2:
                                    case SplashScreen.AnimationType.InsideStallL_3:
                                    case SplashScreen.AnimationType.InsideStallL_4:
                                    case SplashScreen.AnimationType.InsideStallL_5:
                                    case SplashScreen.AnimationType.InsideStallL_6:
                                    case SplashScreen.AnimationType.InsideStallL_7:
                                        currentAnimation = requestedAnimation;
                                        canInteruptAnimation = true;
                                        break;

                                    case SplashScreen.AnimationType.InsideL_1:
                                    case SplashScreen.AnimationType.InsideL_2:
                                    case SplashScreen.AnimationType.InsideL_3:
                                    case SplashScreen.AnimationType.InsideL_4:
                                    case SplashScreen.AnimationType.InsideL_5:
                                    case SplashScreen.AnimationType.InsideL_6:
                                    case SplashScreen.AnimationType.InsideL_7:
                                        blendedAnimation.SetStartAnimation(customAnimations[(int)currentAnimation]);
                                        blendedAnimation.Play(customAnimations[(int)requestedAnimation]);

                                        currentAnimation = requestedAnimation;

                                        canInteruptAnimation = false;
                                        useAnimationBlending = true;

                                        // StallLaunchAnimBegun is recorded after the blend has
                                        // started, as in the other stall groups.
                                        stallStatus = StallState.StallLaunchAnimBegun;
                                        break;

                                    case SplashScreen.AnimationType.Stand:
                                        // This animation started because the stand animation request can be missed due to the 'dex move' animations
                                        // being so short. When the stall or toss animation is begun, reset this request timer off so that the animation occurs
                                        requestedAnimation = SplashScreen.AnimationType.InsideL_4;
                                        // A Stand request becomes InsideL_4 before the blend is
                                        // started, and stallStatus becomes None.
                                        blendedAnimation.SetStartAnimation(customAnimations[(int)currentAnimation]);
                                        blendedAnimation.Play(customAnimations[(int)requestedAnimation]);

                                        currentAnimation = requestedAnimation;

                                        canInteruptAnimation = false;
                                        useAnimationBlending = true;
                                        stallStatus = StallState.None;
                                        break;
                                }
                                break;

                            // Outside right stall group: launches go only into OutsideR clips, and
                            // OutsideR_4 replaces a Stand request.
                            case SplashScreen.AnimationType.OutsideStallR_1:
                            case SplashScreen.AnimationType.OutsideStallR_2:
                            case SplashScreen.AnimationType.OutsideStallR_3:
                            case SplashScreen.AnimationType.OutsideStallR_4:
                            case SplashScreen.AnimationType.OutsideStallR_5:
                            case SplashScreen.AnimationType.OutsideStallR_6:
                            case SplashScreen.AnimationType.OutsideStallR_7:
                                switch (requestedAnimation)
                                {
                                    case SplashScreen.AnimationType.OutsideStallR_1:
                                    case SplashScreen.AnimationType.OutsideStallR_2:
                                    case SplashScreen.AnimationType.OutsideStallR_3:
                                    case SplashScreen.AnimationType.OutsideStallR_4:
                                    case SplashScreen.AnimationType.OutsideStallR_5:
                                    case SplashScreen.AnimationType.OutsideStallR_6:
                                    case SplashScreen.AnimationType.OutsideStallR_7:
                                        currentAnimation = requestedAnimation;
                                        canInteruptAnimation = true;
                                        break;

                                    case SplashScreen.AnimationType.OutsideR_1:
                                    case SplashScreen.AnimationType.OutsideR_2:
                                    case SplashScreen.AnimationType.OutsideR_3:
                                    case SplashScreen.AnimationType.OutsideR_4:
                                    case SplashScreen.AnimationType.OutsideR_5:
                                    case SplashScreen.AnimationType.OutsideR_6:
                                    case SplashScreen.AnimationType.OutsideR_7:
                                        blendedAnimation.SetStartAnimation(customAnimations[(int)currentAnimation]);
                                        blendedAnimation.Play(customAnimations[(int)requestedAnimation]);

                                        currentAnimation = requestedAnimation;

                                        canInteruptAnimation = false;
                                        useAnimationBlending = true;
                                        // Launching out of an outside right stall blends into the
                                        // requested OutsideR clip and records
                                        // StallLaunchAnimBegun.
                                        stallStatus = StallState.StallLaunchAnimBegun;
                                        break;

                                    case SplashScreen.AnimationType.Stand:
                                        // This animation started because the stand animation request can be missed due to the 'dex move' animations
                                        // being so short. When the stall or toss animation is begun, reset this request timer off so that the animation occurs
                                        requestedAnimation = SplashScreen.AnimationType.OutsideR_4;
                                        // A Stand request becomes OutsideR_4 before the blend is
                                        // started, and stallStatus becomes None.
                                        blendedAnimation.SetStartAnimation(customAnimations[(int)currentAnimation]);
                                        blendedAnimation.Play(customAnimations[(int)requestedAnimation]);

                                        currentAnimation = requestedAnimation;

                                        canInteruptAnimation = false;
                                        useAnimationBlending = true;
                                        stallStatus = StallState.None;
                                        break;
                                }
                                break;

                            // Outside left stall group: launches go only into OutsideL clips, and
                            // OutsideL_4 replaces a Stand request.
                            case SplashScreen.AnimationType.OutsideStallL_1:
                            case SplashScreen.AnimationType.OutsideStallL_2:
                            case SplashScreen.AnimationType.OutsideStallL_3:
                            case SplashScreen.AnimationType.OutsideStallL_4:
                            case SplashScreen.AnimationType.OutsideStallL_5:
                            case SplashScreen.AnimationType.OutsideStallL_6:
                            case SplashScreen.AnimationType.OutsideStallL_7:
                                switch (requestedAnimation)
                                {
                                    case SplashScreen.AnimationType.OutsideStallL_1:
                                    case SplashScreen.AnimationType.OutsideStallL_2:
                                    case SplashScreen.AnimationType.OutsideStallL_3:
                                    case SplashScreen.AnimationType.OutsideStallL_4:
                                    case SplashScreen.AnimationType.OutsideStallL_5:
                                    case SplashScreen.AnimationType.OutsideStallL_6:
                                    case SplashScreen.AnimationType.OutsideStallL_7:
                                        currentAnimation = requestedAnimation;
                                        canInteruptAnimation = true;
                                        break;

                                    case SplashScreen.AnimationType.OutsideL_1:
                                    case SplashScreen.AnimationType.OutsideL_2:
                                    case SplashScreen.AnimationType.OutsideL_3:
                                    case SplashScreen.AnimationType.OutsideL_4:
                                    case SplashScreen.AnimationType.OutsideL_5:
                                    case SplashScreen.AnimationType.OutsideL_6:
                                    case SplashScreen.AnimationType.OutsideL_7:
                                        blendedAnimation.SetStartAnimation(customAnimations[(int)currentAnimation]);
                                        blendedAnimation.Play(customAnimations[(int)requestedAnimation]);

                                        currentAnimation = requestedAnimation;

                                        canInteruptAnimation = false;
                                        useAnimationBlending = true;

                                        // StallLaunchAnimBegun is recorded once the blend into the
                                        // OutsideL clip has started.
                                        stallStatus = StallState.StallLaunchAnimBegun;
                                        break;

                                    case SplashScreen.AnimationType.Stand:
                                        // This animation started because the stand animation request can be missed due to the 'dex move' animations
                                        // being so short. When the stall or toss animation is begun, reset this request timer off so that the animation occurs
                                        requestedAnimation = SplashScreen.AnimationType.OutsideL_4;
                                        // A Stand request becomes OutsideL_4 before the blend is
                                        // started, and stallStatus becomes None.
                                        blendedAnimation.SetStartAnimation(customAnimations[(int)currentAnimation]);
                                        blendedAnimation.Play(customAnimations[(int)requestedAnimation]);

                                        currentAnimation = requestedAnimation;
                                        
                                        canInteruptAnimation = false;
                                        useAnimationBlending = true;
                                        stallStatus = StallState.None;
                                        break;
                                }
                                break;

                            case SplashScreen.AnimationType.Stand_BallToss:
                                switch (requestedAnimation)
                                {
                                    case SplashScreen.AnimationType.BallToss_Stand:
                                        // After a toss only BallToss_Stand is accepted.
                                        // canInteruptAnimation is not changed here, so it keeps
                                        // the false value set when the toss began, and
                                        // BallToss_Stand plays to its end.
                                        currentAnimation = requestedAnimation;
                                        break;
                                }
                                break;

                            // Reaction and end-of-round poses go back to Stand when they are left,
                            // whatever was requested. The request switch just below can still
                            // override this in the same call.
                            case SplashScreen.AnimationType.BlownUpR:
                            case SplashScreen.AnimationType.BlownUpL:
                            case SplashScreen.AnimationType.ExplosionReactR:
                            case SplashScreen.AnimationType.ExplosionReactL:
                            case SplashScreen.AnimationType.WinPose:
                            case SplashScreen.AnimationType.LosePose:
                                currentAnimation = SplashScreen.AnimationType.Stand;
                                break;
                        }

                        // This runs after the stance switch and no matter what it chose. A request
                        // for one of these six clips therefore wins from any current clip in a
                        // single hop, skipping ready and recovery steps.
                        switch (requestedAnimation)
                        {
                            case SplashScreen.AnimationType.BlownUpR:
                            case SplashScreen.AnimationType.BlownUpL:
                            case SplashScreen.AnimationType.ExplosionReactR:
                            case SplashScreen.AnimationType.ExplosionReactL:
                            case SplashScreen.AnimationType.WinPose:
                            case SplashScreen.AnimationType.LosePose:
                                currentAnimation = requestedAnimation;
                                // Made uninterruptible so the reaction or pose runs to its end.
                                // After that, a different request sends it back to Stand through
                                // the case above.
                                canInteruptAnimation = false;
                                break;
                        }

                        // restart the next animation and reset the custom animation time
                        customAnimations[(int)currentAnimation].CurrentPosition = TimeSpan.Zero;

                        // The reset to TimeSpan.Zero just above also applies when currentAnimation
                        // did not change, so an ignored request replays the same clip from its
                        // start. kickSoundPlayed keeps the Kick cue to a single play until it is
                        // cleared further down.
                        if (!kickSoundPlayed)
                        {
                            switch (currentAnimation)
                            {
                                case SplashScreen.AnimationType.ToeR_ReadyR:
                                case SplashScreen.AnimationType.ToeL_ReadyL:
                                case SplashScreen.AnimationType.InsideKickL_ReadyR:
                                case SplashScreen.AnimationType.InsideKickR_ReadyL:
                                case SplashScreen.AnimationType.OutsideKickR_ReadyR:
                                    // Only the six wind-up clips that lead from a ready stance
                                    // into a kick play the Kick cue. The recovery clips listed
                                    // first, and any unlisted clip, play nothing.
                                    break;
                                case SplashScreen.AnimationType.ReadyR_ToeR:
                                case SplashScreen.AnimationType.ReadyL_ToeL:
                                case SplashScreen.AnimationType.ReadyR_InsideKickL:
                                case SplashScreen.AnimationType.ReadyL_InsideKickR:
                                case SplashScreen.AnimationType.ReadyR_OutsideKickR:
                                case SplashScreen.AnimationType.ReadyL_OutsideKickL:
                                    // The flag stays true until an entry into the block where
                                    // request and current match, so the numbered kick that follows
                                    // the wind-up does not play the cue again.
                                    SplashScreen.soundBank.PlayCue("Kick");
                                    kickSoundPlayed = true;
                                    break;
                            }
                        }
                        // Returning here skips both the flag reset and the collision check.
                        // Collisions are therefore tested only on entries where no transition was
                        // needed, that is, when currentAnimation already equals the request.
                        return;
                    }

                    // Reached only when request and current agree. Clearing the flag lets the next
                    // wind-up play its cue.
                    kickSoundPlayed = false;

                    // Check for collision with ball
                    if (ball != null && ball.ballInPlay)
                    {
                        // CollisionCheck receives the animation as an int, the same cast used to
                        // index customAnimations. It is skipped when there is no ball or the ball
                        // is not in play. It runs on every frame of an interruptible kick whose
                        // request matches, because the block is entered each frame in that state.
                        CollisionCheck((int)currentAnimation);
                    }
                }
            }
        }
    }
}
