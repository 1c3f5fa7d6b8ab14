using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ElneNo
{
    partial class Player
    {
        /// <summary>
        /// overload trying to force a delay, higher numbers for harder delay
        /// </summary>

        void MoveRequest(SplashScreen.AnimationType proposedAnimation)
        {
            MoveRequest(proposedAnimation, moveRequestDelay);
        }



        /// <summary>
        /// Approves a new animation only after the same request arrives delayMax calls in a row;
        /// until then requestedAnimation keeps the last approved one. With delayMax 5, a request
        /// seen on calls 1 to 6 is approved on call 6, since the first call only resets the
        /// counter.
        /// </summary>
        void MoveRequest(SplashScreen.AnimationType proposedAnimation, int delayMax)
        {
            // A delay below 1 is raised to 1, so approval always needs at least one repeat of the
            // request.
            if (delayMax < 1) { delayMax = 1; }

            // important to keep by np animations get stuck. this is a failsafe

            if (currentAnimation == SplashScreen.AnimationType.Stand)
            {
                previouslyApprovedAnimation = SplashScreen.AnimationType.Stand;
                kicksSinceLastTrick = 99;
            }





            //if currentAnimationRequest is different from the new proposed one
            if (proposedAnimation != currentAnimationRequest) // new requests are added to queue
            {
                currentAnimationRequest = proposedAnimation;
                // Any change of request restarts the count, so alternating requests never get
                // approved.
                moveRequestCounter = 0;
            }
            else
            {
                ++moveRequestCounter;
                if (moveRequestCounter >= delayMax)
                {
                    //so the delay caused against a sudden animation change. it means old ones need to be played before 
                    // the request timer clicks
                    requestedAnimation = currentAnimationRequest;
                    // The counter restarts after approval, so a held request is approved again
                    // every delayMax further calls.
                    moveRequestCounter = 0;
                    previouslyApprovedAnimation = requestedAnimation;
                }
                else
                {
                    requestedAnimation = previouslyApprovedAnimation;
                }
            }
        }

        // projected position adding one frame
        private float ProjectedBallPositionX()
        {
            //temp because it may just changed in a backboard
            float tempBallPositionY = ball.ballPositionY;
            float tempBallPositionX = ball.ballPositionX;
            float tempVelocityY = ball.velocityY;
            float tempVelocityX = ball.velocityX;
            float tempGravity = ball.gravity;
            float tempFloorPositionOffset = ball.floorPositionOffset;

            // o during training, the previous physics for next frame get suppressed... this place back the original values so that these functions work as should outside of the training
            if (tempVelocityY == 0 && GameplayScreen.trainingModuleActive)
            {
                tempVelocityY = GameplayScreen.savedVelocityY;
                tempVelocityX = GameplayScreen.savedVelocityX;
                tempGravity = GameplayScreen.savedGravity;
            }
            // In the listed multiplayer modes, once consecutive hits reach the maximum the landing
            // height is taken as 0.6 instead of the ball's own offset.
            switch (GameplayScreen.currentGameMode)
            {
                case GameplayScreen.GameMode.Multiplayer_FootbagNet:
                case GameplayScreen.GameMode.Multiplayer_HotPotato:
                case GameplayScreen.GameMode.Multiplayer_TeamFreestyle:


                    if (GameplayScreen.consecutiveHits == GameplayScreen.maxConsecutiveHits)
                    {
                        // in this mode the ball is always on your side.
                        tempFloorPositionOffset = 0.6f;
                    }
                    break;
            }



            // The loop ends only when Y drops to or below the floor offset; if velocity and
            // gravity never move the ball downward this never exits.
            while (tempBallPositionY > tempFloorPositionOffset)
            {
                // X shrinks by velocityX each step, and gravity is added to velocityY before Y
                // moves.
                tempBallPositionX -= tempVelocityX;
                tempVelocityY += tempGravity;
                tempBallPositionY -= tempVelocityY;
            }
            return tempBallPositionX;
        }
    }
}
