/*
 * Runs a kick tutorial as a state machine, advancing at most one step per call of
 * BasicKickTraining according to currentTrainingEvent, and separately computes a ratio comparing
 * the players' spread to the widest spread their movement borders allow. Each round waits for the
 * ball to pass a tracked bone height, saves the ball's gravity and velocities into the saved*
 * fields and switches the background to black and white. The next state holds those physics values
 * at zero until the kick animation has been seen maxTrainingCounter times, and the hold state
 * after it restores the saved values. This save, freeze and restore order repeats five times. The
 * fifth hold state ends the module by clearing trainingModuleActive.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Particle3DSample;
using Highscores2;

namespace ElneNo
{
    partial class GameplayScreen : GameScreen
    {


        private void BasicKickTraining()
        {
            // Each call runs exactly one case. An event with no case below falls to default and
            // leaves every field unchanged.
            switch (currentTrainingEvent)
            {
                default: break;

                // The ball count and victory counter are rewritten on every call spent here, so a
                // failed round that returns to Begin starts again with 5 balls and a zero counter.
                case TrainingEvent.Begin:
                    displayHintMessage = false;
                    player.ballsRemaining = 5;
                    GameplayScreen.primaryVictoryConditionCounter = 0;
                    // The tutorial only starts once the first ball is in play and this screen is
                    // active; until then it keeps waiting here.
                    if (ballArray[0].ballInPlay && this.IsActive)
                    {
                        currentTrainingEvent = TrainingEvent.BallToss;
                        displayHintMessage = false;
                    }
                  break;

                case TrainingEvent.BallToss:
                    // Strafing stays disabled from here until BallFall3 turns it back on, so the
                    // first two kicks are taken without sideways movement.
                    displayHintMessage = false;
                    playerArray[0].disableStrafing = true;
                    Vector3 tossBoneScale; Quaternion tossBoneRotation; Vector3 tossBoneTranslation;
                    // Only the translation of bone 14 in world space is used, as a height
                    // threshold; the scale and rotation outputs are discarded.
                    playerArray[0].bonesWorldSpace[14].Decompose(out tossBoneScale, out tossBoneRotation, out tossBoneTranslation);
                    // This fires on the first call where velocityY is positive and the ball is
                    // still below the bone's Y. The physics values are captured at that moment,
                    // before BallFalling overwrites them with zeros.
                    if (ball.velocityY > 0 && ball.ballPositionY < tossBoneTranslation.Y)
                    {
                        savedGravity = ball.gravity;
                        savedVelocityY = ball.velocityY;
                        savedVelocityX = ball.velocityX;
                        savedMinVelocity = ball.minVelocity;
                        
                        SetBackground(Background.Park_BlackAndWhite);
                        currentTrainingEvent = TrainingEvent.BallFalling;
                        displayHintMessage = true;
                    }
                    break;
                
                case TrainingEvent.BallFalling:
                    displayHintMessage = true;
                    hintText = "";
                    // These four values are zeroed on every call, not only on entry. Anything else
                    // that changes them during the pause is undone on the next call.
                    ball.gravity = 0;
                    ball.velocityY = 0;
                    ball.velocityX = 0;
                    ball.minVelocity = 0;
                    // Unlike the later freeze states, only InsideR_4 is accepted here. Seeing it
                    // once moves on to KickMade, which does the counting.
                    if (player.currentAnimation == SplashScreen.AnimationType.InsideR_4)
                    {
                        currentTrainingEvent = TrainingEvent.KickMade;
                        displayHintMessage = true;
                    }
                    break;

                case TrainingEvent.KickMade:
                    displayHintMessage = true;
                    hintText = "";

                    // trainingCounter only grows on calls where InsideR_4 is still the current
                    // animation; other calls neither add to it nor reset it. With
                    // maxTrainingCounter at 3, the third such call moves on and resets the counter
                    // to 0 for the next freeze.
                    if (player.currentAnimation == SplashScreen.AnimationType.InsideR_4)
                    {
                        trainingCounter++;
                        if (trainingCounter >= maxTrainingCounter)
                        {
                            trainingCounter = 0;
                            currentTrainingEvent = TrainingEvent.KickHold;
                            displayHintMessage = false;
                        }
                    }
                    break;


                case TrainingEvent.KickHold:
                    displayHintMessage = false;
                    
                    // On the first call after the freeze, velocityY is still the zero written by
                    // the previous state, so the saved values come back. savedVelocityY was
                    // positive when it was captured, so once restored the test normally stops
                    // matching.
                    if (ball.velocityY == 0)
                    {
                        ball.gravity = savedGravity;
                        ball.velocityY = savedVelocityY;
                        ball.velocityX = savedVelocityX;
                        ball.minVelocity = savedMinVelocity;
                        SetBackground(Background.Park);
                    }

                    // A collision takes priority over the floor test. If both happen on the same
                    // call, the round goes on to BallHit instead of failing.
                    if (player.recentCollision)
                    {
                        currentTrainingEvent = TrainingEvent.BallHit;
                        displayHintMessage = false;
                    }
                    else if (ball.ballPositionY <= ball.floorPositionOffset)
                    {
                        currentTrainingEvent = TrainingEvent.BallOnGround;
                        displayHintMessage = false;
                    }
                    break;

                case TrainingEvent.BallHit:
                    displayHintMessage = false;
                    Vector3 hitBoneScale; Quaternion hitBoneRotation; Vector3 hitBoneTranslation;
                    playerArray[0].bonesWorldSpace[14].Decompose(out hitBoneScale, out hitBoneRotation, out hitBoneTranslation);
                    // This is the same threshold test as BallToss, applied to the ball after the
                    // player's kick. It saves fresh physics values for the second freeze.
                    if (ball.velocityY > 0 && ball.ballPositionY < hitBoneTranslation.Y)
                    {
                        savedGravity = ball.gravity;
                        savedVelocityY = ball.velocityY;
                        savedVelocityX = ball.velocityX;
                        savedMinVelocity = ball.minVelocity;
                        
                        SetBackground(Background.Park_BlackAndWhite);
                    
                        currentTrainingEvent = TrainingEvent.BallFall2;
                        displayHintMessage = true;
                    }
                    
                    break;

                case TrainingEvent.BallOnGround:
                    displayHintMessage = false;
                    // Leaving BallOnGround waits until ball zero is out of play. Going back to
                    // Begin then restarts the whole sequence from the first toss, not from the
                    // round that failed.
                    if (!ballArray[0].ballInPlay)
                    {
                        currentTrainingEvent = TrainingEvent.Begin;
                    }
                    break;

                case TrainingEvent.BallFall2:
                    displayHintMessage = true;
                    ball.gravity = 0;
                    ball.velocityY = 0;
                    ball.velocityX = 0;
                    ball.minVelocity = 0;
                    // From this freeze on, either inside kick animation counts toward
                    // trainingCounter, and the counter is kept here instead of in a separate
                    // state.
                    if (player.currentAnimation == SplashScreen.AnimationType.InsideL_4
                        || player.currentAnimation == SplashScreen.AnimationType.InsideR_4)
                    {
                        trainingCounter++;
                        if (trainingCounter >= maxTrainingCounter)
                        {
                            trainingCounter = 0;
                            currentTrainingEvent = TrainingEvent.KickHold2;
                            displayHintMessage = false;
                        }
                    }
                    break;


                case TrainingEvent.KickHold2:
                    displayHintMessage = false;

                    // This restores values in the same way as KickHold and with the same once-only
                    // behaviour, since velocityY is zero only on the first call after BallFall2.
                    if (ball.velocityY == 0)
                    {
                        ball.gravity = savedGravity;
                        ball.velocityY = savedVelocityY;
                        ball.velocityX = savedVelocityX;
                        ball.minVelocity = savedMinVelocity;
                        SetBackground(Background.Park);
                    }

                    if (player.recentCollision)
                    {
                        currentTrainingEvent = TrainingEvent.BallHit2;
                        displayHintMessage = false;
                    }
                    else if (ball.ballPositionY <= ball.floorPositionOffset)
                    {
                        currentTrainingEvent = TrainingEvent.BallOnGround;
                        displayHintMessage = false;
                    }
                    break;

                case TrainingEvent.BallHit2:
                    displayHintMessage = false;
                    Vector3 hit2BoneScale; Quaternion hit2BoneRotation; Vector3 hit2BoneTranslation;
                    playerArray[0].bonesWorldSpace[14].Decompose(out hit2BoneScale, out hit2BoneRotation, out hit2BoneTranslation);
                    // This is the third threshold capture. The saved values are overwritten here,
                    // so only the most recent freeze can be restored.
                    if (ball.velocityY > 0 && ball.ballPositionY < hit2BoneTranslation.Y)
                    {
                        savedGravity = ball.gravity;
                        savedVelocityY = ball.velocityY;
                        savedVelocityX = ball.velocityX;
                        savedMinVelocity = ball.minVelocity;
                        
                        SetBackground(Background.Park_BlackAndWhite);

                        currentTrainingEvent = TrainingEvent.BallFall3;
                        displayHintMessage = true;
                    }
                    
                    break;

                case TrainingEvent.BallFall3:
                    displayHintMessage = true;
                    hintText = "";
                    // Strafing is re-enabled while the ball is frozen, so the player can move
                    // before the third kick.
                    playerArray[0].disableStrafing = false;
                    ball.gravity = 0;
                    ball.velocityY = 0;
                    ball.velocityX = 0;
                    ball.minVelocity = 0;
                    // playerStrafed latches true while a strafe animation plays. The state only
                    // moves on at the first later call whose animation is not a strafe, so the
                    // player must start a strafe and then stop.
                    if (player.currentAnimation == SplashScreen.AnimationType.Stand_StrafeL
                        || player.currentAnimation == SplashScreen.AnimationType.Stand_StrafeR)
                    {
                        playerStrafed = true;
                    }
                    else if (playerStrafed)
                    {
                        playerStrafed = false;
                        currentTrainingEvent = TrainingEvent.StrafeComplete;
                        displayHintMessage = true;
                    }
                    break;

                case TrainingEvent.StrafeComplete:
                    displayHintMessage = true;
                    hintText = "";
                    // The ball physics are not rewritten here. It stays frozen only because
                    // BallFall3 left gravity and velocities at zero and nothing restores them
                    // until KickHold3.
                    if (player.currentAnimation == SplashScreen.AnimationType.InsideR_4
                        || player.currentAnimation == SplashScreen.AnimationType.InsideL_4)
                    {
                        trainingCounter++;
                        if (trainingCounter >= maxTrainingCounter)
                        {
                            trainingCounter = 0;
                            currentTrainingEvent = TrainingEvent.KickHold3;
                            displayHintMessage = false;
                        }
                    }
                    break;

                case TrainingEvent.KickHold3:
                    displayHintMessage = false;

                    // This is the same once-only restore as the earlier hold states. It puts back
                    // the values captured in BallHit2.
                    if (ball.velocityY == 0)
                    {
                        ball.gravity = savedGravity;
                        ball.velocityY = savedVelocityY;
                        ball.velocityX = savedVelocityX;
                        ball.minVelocity = savedMinVelocity;
                        SetBackground(Background.Park);
                    }

                    if (player.recentCollision)
                    {
                        currentTrainingEvent = TrainingEvent.BallHit3;
                        displayHintMessage = false;
                    }
                    else if (ball.ballPositionY <= ball.floorPositionOffset)
                    {
                        currentTrainingEvent = TrainingEvent.BallOnGround;
                        displayHintMessage = false;
                    }
                    break;

                case TrainingEvent.BallHit3:
                    displayHintMessage = false;
                    Vector3 hit3BoneScale; Quaternion hit3BoneRotation; Vector3 hit3BoneTranslation;
                    playerArray[0].bonesWorldSpace[14].Decompose(out hit3BoneScale, out hit3BoneRotation, out hit3BoneTranslation);
                    // This is the fourth threshold capture, which leads into the fourth freeze.
                    if (ball.velocityY > 0 && ball.ballPositionY < hit3BoneTranslation.Y)
                    {
                        savedGravity = ball.gravity;
                        savedVelocityY = ball.velocityY;
                        savedVelocityX = ball.velocityX;
                        savedMinVelocity = ball.minVelocity;
                        
                        SetBackground(Background.Park_BlackAndWhite);

                        currentTrainingEvent = TrainingEvent.BallFall4;
                        displayHintMessage = true;
                    }

                    break;

                case TrainingEvent.BallFall4:
                    displayHintMessage = true;
                    hintText = "";
                    // These values are zeroed on every call, as in the other freeze states, until
                    // the kick has been counted maxTrainingCounter times.
                    ball.gravity = 0;
                    ball.velocityY = 0;
                    ball.velocityX = 0;
                    ball.minVelocity = 0;
                    if (player.currentAnimation == SplashScreen.AnimationType.InsideR_4
                        || player.currentAnimation == SplashScreen.AnimationType.InsideL_4)
                    {
                        trainingCounter++;
                        if (trainingCounter >= maxTrainingCounter)
                        {
                            trainingCounter = 0;
                            currentTrainingEvent = TrainingEvent.KickHold4;
                            displayHintMessage = false;
                        }
                    }
                    break;

                case TrainingEvent.KickHold4:
                    displayHintMessage = false;

                    // This restores the values saved in BallHit3. Failure still sends the round
                    // back to Begin through BallOnGround.
                    if (ball.velocityY == 0)
                    {
                        ball.gravity = savedGravity;
                        ball.velocityY = savedVelocityY;
                        ball.velocityX = savedVelocityX;
                        ball.minVelocity = savedMinVelocity;
                        SetBackground(Background.Park);
                    }

                    if (player.recentCollision)
                    {
                        currentTrainingEvent = TrainingEvent.BallHit4;
                        displayHintMessage = false;
                    }
                    else if (ball.ballPositionY <= ball.floorPositionOffset)
                    {
                        currentTrainingEvent = TrainingEvent.BallOnGround;
                        displayHintMessage = false;
                    }
                    break;

                case TrainingEvent.BallHit4:
                    displayHintMessage = false;
                    Vector3 hit4BoneScale; Quaternion hit4BoneRotation; Vector3 hit4BoneTranslation;
                    playerArray[0].bonesWorldSpace[14].Decompose(out hit4BoneScale, out hit4BoneRotation, out hit4BoneTranslation);
                    // This is the fifth and last threshold capture, which feeds BallFall5.
                    if (ball.velocityY > 0 && ball.ballPositionY < hit4BoneTranslation.Y)
                    {
                        savedGravity = ball.gravity;
                        savedVelocityY = ball.velocityY;
                        savedVelocityX = ball.velocityX;
                        savedMinVelocity = ball.minVelocity;
                        
                        SetBackground(Background.Park_BlackAndWhite);

                        currentTrainingEvent = TrainingEvent.BallFall5;
                        displayHintMessage = true;
                    }
                    
                    break;

                case TrainingEvent.BallFall5:
                    displayHintMessage = true;
                    hintText = "";
                    ball.gravity = 0;
                    ball.velocityY = 0;
                    ball.velocityX = 0;
                    ball.minVelocity = 0;
                    // Either inside kick counts here. Reaching the limit moves to the final hold
                    // state.
                    if (player.currentAnimation == SplashScreen.AnimationType.InsideR_4
                        || player.currentAnimation == SplashScreen.AnimationType.InsideL_4)
                    {
                        trainingCounter++;
                        if (trainingCounter >= maxTrainingCounter)
                        {
                            trainingCounter = 0;
                            currentTrainingEvent = TrainingEvent.KickHold5;
                            displayHintMessage = false;
                        }
                    }
                    break;

                case TrainingEvent.KickHold5:
                    displayHintMessage = false;

                        // The last hold restores physics without testing velocityY, and has no
                        // collision or floor check. Clearing trainingModuleActive is the only exit
                        // from the tutorial.
                        ball.gravity = savedGravity;
                        ball.velocityY = savedVelocityY;
                        ball.velocityX = savedVelocityX;
                        ball.minVelocity = savedMinVelocity;
                        SetBackground(Background.Park);
                        trainingModuleActive = false;
                    break;
            }
        }

        



        /// <summary>
        /// Returns 0 when there is only one player. Otherwise it divides a measured distance by the
        /// sum over all players of the absolute value of each player's border on the side they
        /// stand; a position of exactly zero counts as the left side. Example: player 0 at -3 with
        /// left border -4 and player 1 at 3 with right border 4 give an ideal of 8. Their distance
        /// is 6, so the result is 0.75. If the ideal sum is 0, the float division yields infinity
        /// or NaN rather than throwing.
        /// </summary>
        public static float CalculateMultiplayerDistance(bool perfectAccuracy)
        {
            // This rebinds the shared static ball field to the first ball, so both this method and
            // any other code reading ball afterwards see ballArray[0].
            ball = ballArray[0];
            float averageScore = 0;
            if (playerArray.Length > 1)
            {
                float idealDistance = 0;
                for (int i = 0; i < playerArray.Length; i++)
                {
                    if (playerArray[i].avatarPosition > 0)
                    {
                        idealDistance += Math.Abs(playerArray[i].movementBorderRight);
                    }
                    else
                    {
                        idealDistance += Math.Abs(playerArray[i].movementBorderLeft);
                    }
                }
                // The measured distance only ever uses players 0 and 1, while the ideal sum above
                // loops over every player.
                float playerDistance = Math.Abs(playerArray[0].avatarPosition) + Math.Abs(playerArray[1].avatarPosition);
                if (!perfectAccuracy)
                {
                    int playerIndex = 0;
                    int goalie = 1;

                    // The sign of the ball's X position picks roles. At X of zero or more, player
                    // 1 is treated as the kicker and player 0 as the goalie; at negative X it is
                    // the other way round.
                    if (ball.ballPositionX >= 0)
                    {
                        playerIndex = 1;
                        goalie = 0;
                    }
                    float goalieCenter = (playerArray[goalie].movementBorderLeft + playerArray[goalie].movementBorderRight) / 2;
                    // The goalie is placed away from the midpoint of its borders in proportion to
                    // velocityX divided by maxDrift, scaled by half the border width. Example:
                    // borders -2 and 4 give a center of 1 and a half-width of 3. A ratio of 0.5
                    // then gives 1 - 1.5 = -0.5.
                    float goaliePosition = goalieCenter - (ball.velocityX / ball.maxDrift) * Math.Abs(playerArray[goalie].movementBorderRight - goalieCenter);
                    // The clamp keeps a large drift ratio inside the goalie's range. In the
                    // example above, a ratio of 2 gives 1 - 6 = -5, which is clamped to the left
                    // border of -2.
                    if (goaliePosition < playerArray[goalie].movementBorderLeft)
                    {
                        goaliePosition = playerArray[goalie].movementBorderLeft;
                    }
                    else if (goaliePosition > playerArray[goalie].movementBorderRight)
                    {
                        goaliePosition = playerArray[goalie].movementBorderRight;
                    }
                    // In this branch the goalie's computed position replaces its real avatar
                    // position, so the result reflects where the goalie would be placed rather
                    // than where it is.
                    playerDistance = Math.Abs(playerArray[playerIndex].avatarPosition) + Math.Abs(goaliePosition);
                }
                averageScore = playerDistance / idealDistance;
            }
            return averageScore;
        }
        
    }
}
