#region File Description
//-----------------------------------------------------------------------------
// GameplayScreen.cs
//
// This is where all the actual gameplay within "Kick'n It!" takes place.
//-----------------------------------------------------------------------------
#endregion

#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.IO;

#endregion

namespace ElneNo
{
    partial class GameplayScreen : GameScreen
    {
        #region Update and Draw
        /**************************************************************
        * function NewKickCheck
        * 
        * Description:	    This function serves to determine if a new kick has been issued.
        *                   It does this by evaluating correlations between
        *                   the player's currently executed animation, the current gamePadState, and
        *                   the most recent by evaluating with which type of kick the player is geared
        *                   to execute and checking with the aforementioned combination the appropriate
        *                   button commands to see if a different command has been given.
        * 
        * Parameters:       None
        * 
        * Return Values:	    True or False Boolean
        **************************************************************/
        private bool NewKickCheck()
        {
            // Decides whether a new kick input has arrived during a stall, and drives two training
            // state machines, one for stalls and one for extended tricks. Both machines read the
            // same state: the first player's and first ball's flags, the animation frame and the
            // stick and button states on the player. They also write the shared displayHintMessage
            // and hintText fields. On each call, ExtendedTrickTraining and StallTraining move at
            // most one step through their event enum. They cycle through toss, stall, extend,
            // release and ground states, and each clears its module-active flag once
            // primaryVictoryConditionCounter reaches 2.
            bool returnValue = false;

            // Only the stall animations have cases. Any other animation matches nothing, so the
            // result stays false. Each test below only ever sets returnValue to true, never back
            // to false, so the order of the tests does not matter.
            switch (playerArray[0].currentAnimation)
            {
                // All seven left toe stall frames share one rule set. Only the stall family and
                // side decide the answer, not the frame number.
                case SplashScreen.AnimationType.ToeStallL_1:
                case SplashScreen.AnimationType.ToeStallL_2:
                case SplashScreen.AnimationType.ToeStallL_3:
                case SplashScreen.AnimationType.ToeStallL_4:
                case SplashScreen.AnimationType.ToeStallL_5:
                case SplashScreen.AnimationType.ToeStallL_6:
                case SplashScreen.AnimationType.ToeStallL_7:
                    // The stick counts when X is above .2 or Y is above -.3, unless both axes are
                    // within ±.1. For example, (0, 0.5) gives true. (0.05, -0.05) passes the Y
                    // test but falls inside the dead zone, so it gives false. (0, -0.6) gives
                    // false because it fails both tests.
                    if ((playerArray[0].currentGamePadState.ThumbSticks.Right.X > .2f ||
                        playerArray[0].currentGamePadState.ThumbSticks.Right.Y > -.3f) &&
                        !(Math.Abs(playerArray[0].currentGamePadState.ThumbSticks.Right.X) < .1f && Math.Abs(playerArray[0].currentGamePadState.ThumbSticks.Right.Y) < .1f))
                        returnValue = true;
                    // For a toe stall, pressing Y, X or B alone is enough to count as a new kick.
                    if (playerArray[0].currentGamePadState.Buttons.Y == ButtonState.Pressed
                        || playerArray[0].currentGamePadState.Buttons.X == ButtonState.Pressed
                        || playerArray[0].currentGamePadState.Buttons.B == ButtonState.Pressed)
                        returnValue = true;
                    // A counts only together with the left stick pushed right, past .2. For
                    // example, A with a left X of 0.1 gives no kick, while A with 0.3 gives one.
                    if (playerArray[0].currentGamePadState.Buttons.A == ButtonState.Pressed)
                        if (playerArray[0].currentGamePadState.ThumbSticks.Left.X > .2f)
                            returnValue = true;
                    break;
                // These are the right toe stall frames. They mirror the left toe rules with the
                // sign of the X thresholds flipped.
                case SplashScreen.AnimationType.ToeStallR_1:
                case SplashScreen.AnimationType.ToeStallR_2:
                case SplashScreen.AnimationType.ToeStallR_3:
                case SplashScreen.AnimationType.ToeStallR_4:
                case SplashScreen.AnimationType.ToeStallR_5:
                case SplashScreen.AnimationType.ToeStallR_6:
                case SplashScreen.AnimationType.ToeStallR_7:
                    // Here X must be below -.2, or Y above -.3, outside the same ±.1 dead zone.
                    // For example, (-0.5, -0.5) is true through X, and (0.5, -0.5) is false.
                    if ((playerArray[0].currentGamePadState.ThumbSticks.Right.X < -.2f ||
                        playerArray[0].currentGamePadState.ThumbSticks.Right.Y > -.3f) &&
                        !(Math.Abs(playerArray[0].currentGamePadState.ThumbSticks.Right.X) < .1f && Math.Abs(playerArray[0].currentGamePadState.ThumbSticks.Right.Y) < .1f))
                        returnValue = true;
                    if (playerArray[0].currentGamePadState.Buttons.Y == ButtonState.Pressed
                        || playerArray[0].currentGamePadState.Buttons.X == ButtonState.Pressed
                        || playerArray[0].currentGamePadState.Buttons.B == ButtonState.Pressed)
                        returnValue = true;
                    // A counts only with the left stick pushed left, past -.2.
                    if (playerArray[0].currentGamePadState.Buttons.A == ButtonState.Pressed)
                        if (playerArray[0].currentGamePadState.ThumbSticks.Left.X < -.2f)
                            returnValue = true;
                    break;
                // For inside stalls, the vertical stick test is two-sided: Y must be beyond ±.3
                // rather than above -.3.
                case SplashScreen.AnimationType.InsideStallL_1:
                case SplashScreen.AnimationType.InsideStallL_2:
                case SplashScreen.AnimationType.InsideStallL_3:
                case SplashScreen.AnimationType.InsideStallL_4:
                case SplashScreen.AnimationType.InsideStallL_5:
                case SplashScreen.AnimationType.InsideStallL_6:
                case SplashScreen.AnimationType.InsideStallL_7:
                    // For example, (0, 0.25) fails every test and gives false, while (0, 0.4) or
                    // (0, -0.4) gives true. A right X above .2 also counts.
                    if ((playerArray[0].currentGamePadState.ThumbSticks.Right.X > .2f ||
                        playerArray[0].currentGamePadState.ThumbSticks.Right.Y < -.3f || playerArray[0].currentGamePadState.ThumbSticks.Right.Y > .3f) &&
                        !(Math.Abs(playerArray[0].currentGamePadState.ThumbSticks.Right.X) < .1f && Math.Abs(playerArray[0].currentGamePadState.ThumbSticks.Right.Y) < .1f))
                        returnValue = true;
                    // For inside stalls, Y or A alone counts, and X and B move to the stick-gated
                    // group.
                    if (playerArray[0].currentGamePadState.Buttons.Y == ButtonState.Pressed
                        || playerArray[0].currentGamePadState.Buttons.A == ButtonState.Pressed)
                        returnValue = true;
                    // X or B counts only when the left stick is also pushed right, past .2.
                    // Without the stick, these buttons are ignored here.
                    if (playerArray[0].currentGamePadState.Buttons.X == ButtonState.Pressed
                            || playerArray[0].currentGamePadState.Buttons.B == ButtonState.Pressed)
                        if (playerArray[0].currentGamePadState.ThumbSticks.Left.X > .2f)
                            returnValue = true;
                    break;
                // These are the right inside stall frames: the same rules as the left ones, with X
                // thresholds negated.
                case SplashScreen.AnimationType.InsideStallR_1:
                case SplashScreen.AnimationType.InsideStallR_2:
                case SplashScreen.AnimationType.InsideStallR_3:
                case SplashScreen.AnimationType.InsideStallR_4:
                case SplashScreen.AnimationType.InsideStallR_5:
                case SplashScreen.AnimationType.InsideStallR_6:
                case SplashScreen.AnimationType.InsideStallR_7:
                    if ((playerArray[0].currentGamePadState.ThumbSticks.Right.X < -.2f ||
                        playerArray[0].currentGamePadState.ThumbSticks.Right.Y < -.3f || playerArray[0].currentGamePadState.ThumbSticks.Right.Y > .3f) &&
                        !(Math.Abs(playerArray[0].currentGamePadState.ThumbSticks.Right.X) < .1f && Math.Abs(playerArray[0].currentGamePadState.ThumbSticks.Right.Y) < .1f))
                        returnValue = true;
                    if (playerArray[0].currentGamePadState.Buttons.Y == ButtonState.Pressed
                        || playerArray[0].currentGamePadState.Buttons.A == ButtonState.Pressed)
                        returnValue = true;
                    // X or B needs the left stick pushed left, past -.2.
                    if (playerArray[0].currentGamePadState.Buttons.X == ButtonState.Pressed
                            || playerArray[0].currentGamePadState.Buttons.B == ButtonState.Pressed)
                        if (playerArray[0].currentGamePadState.ThumbSticks.Left.X < -.2f)
                            returnValue = true;
                    break;
                // For outside stalls, the vertical test is Y below .3, so any stick position not
                // pushed firmly up qualifies.
                case SplashScreen.AnimationType.OutsideStallL_1:
                case SplashScreen.AnimationType.OutsideStallL_2:
                case SplashScreen.AnimationType.OutsideStallL_3:
                case SplashScreen.AnimationType.OutsideStallL_4:
                case SplashScreen.AnimationType.OutsideStallL_5:
                case SplashScreen.AnimationType.OutsideStallL_6:
                case SplashScreen.AnimationType.OutsideStallL_7:
                    // For example, (0, -0.5) gives true through Y. (0, 0.5) gives false. (0.3,
                    // 0.5) gives true through X. (0.05, 0.05) is caught by the dead zone.
                    if ((playerArray[0].currentGamePadState.ThumbSticks.Right.X > .2f ||
                        playerArray[0].currentGamePadState.ThumbSticks.Right.Y < .3f) &&
                        !(Math.Abs(playerArray[0].currentGamePadState.ThumbSticks.Right.X) < .1f && Math.Abs(playerArray[0].currentGamePadState.ThumbSticks.Right.Y) < .1f))
                        returnValue = true;
                    // For outside stalls, A, X or B alone counts. Y is the stick-gated button.
                    if (playerArray[0].currentGamePadState.Buttons.A == ButtonState.Pressed
                        || playerArray[0].currentGamePadState.Buttons.X == ButtonState.Pressed
                        || playerArray[0].currentGamePadState.Buttons.B == ButtonState.Pressed)
                        returnValue = true;
                    // Y counts only with the left stick X above .2.
                    if (playerArray[0].currentGamePadState.Buttons.Y == ButtonState.Pressed)
                        if (playerArray[0].currentGamePadState.ThumbSticks.Left.X > .2f)
                            returnValue = true;
                    break;
                // These are the right outside stall frames, mirroring the left rules. Y needs a
                // left X below -.2.
                case SplashScreen.AnimationType.OutsideStallR_1:
                case SplashScreen.AnimationType.OutsideStallR_2:
                case SplashScreen.AnimationType.OutsideStallR_3:
                case SplashScreen.AnimationType.OutsideStallR_4:
                case SplashScreen.AnimationType.OutsideStallR_5:
                case SplashScreen.AnimationType.OutsideStallR_6:
                case SplashScreen.AnimationType.OutsideStallR_7:
                    if ((playerArray[0].currentGamePadState.ThumbSticks.Right.X < -.2f ||
                        playerArray[0].currentGamePadState.ThumbSticks.Right.Y < .3f) &&
                        !(Math.Abs(playerArray[0].currentGamePadState.ThumbSticks.Right.X) < .1f && Math.Abs(playerArray[0].currentGamePadState.ThumbSticks.Right.Y) < .1f))
                        returnValue = true;
                    if (playerArray[0].currentGamePadState.Buttons.A == ButtonState.Pressed
                        || playerArray[0].currentGamePadState.Buttons.X == ButtonState.Pressed
                        || playerArray[0].currentGamePadState.Buttons.B == ButtonState.Pressed)
                        returnValue = true;
                    if (playerArray[0].currentGamePadState.Buttons.Y == ButtonState.Pressed)
                        if (playerArray[0].currentGamePadState.ThumbSticks.Left.X < -.2f)
                            returnValue = true;
                    break;
            }
            // This is true if any one of the three tests above passed for the current stall
            // family, and false for all non-stall animations.
            return returnValue;
        }
        #endregion
        
        /**************************************************************
        * function ExtendedTrickTraining
        * 
        * Description:	    This function serves to update the appropriate
        *                   training event specific to the extended trick 
        *                   training event. By evaluating the player's move against
        *                   appropriate scenarios the function will assign the events's
        *                   training event an integer. By tracking events
        *                   relating to the physical activity of the player's movement
        *                   and by evaluating these movements sequentially, the correct
        *                   training event value can be assigned for success criteria.
        * 
        *                   Controlling the assignment of training event enumerators
        *                   for the purposes of establishing correct training event progression
        *                   is the job of this function.
        *                   
        * Parameters:       None
        * 
        * Return Values:	None
        **************************************************************/

        private void ExtendedTrickTraining()
        {
            // Each call handles only the current event, makes at most one transition and then
            // breaks. A sequence such as toss, then stall, then extend therefore takes several
            // calls. No transition in this method returns to ChallengeStart.
            switch (currentExtendedTrickEvent)
            {
                // This is the starting state. It waits until the first ball is in play and the
                // screen is active before moving on.
                case ExtendedTrickTrainingEvent.ChallengeStart:
                    // If either condition is false, the method leaves the state unchanged and
                    // checks again on the next call.
                    if (!ballArray[0].ballInPlay || IsActive == false)
                        break;
                    currentExtendedTrickEvent = ExtendedTrickTrainingEvent.BallTossed;
                    
                    GameplayScreen.displayHintMessage = false;
                    break;

                // Unlike StallTraining, a stall only counts here when trickMeterFilled is also
                // set. The stall test comes first, so a qualifying stall wins even when the ball
                // is at floor height.
                case ExtendedTrickTrainingEvent.BallTossed:
                    GameplayScreen.displayHintMessage = false;
                    if (playerArray[0].stallInProgress && playerArray[0].trickMeterFilled)
                    {
                        // The hint turns on as the stall is reached, and hintText is reset for the
                        // stalled stage.
                        currentExtendedTrickEvent = ExtendedTrickTrainingEvent.BallStalled;
                        
                        GameplayScreen.displayHintMessage = true;
                        hintText = "";
                        break;
                    }
                    else if(ball.ballPositionY <= ball.floorPositionOffset)
                    {
                        // The ball has reached or passed floor height without a qualifying stall.
                        currentExtendedTrickEvent = ExtendedTrickTrainingEvent.BallOnGround;
                        
                        GameplayScreen.displayHintMessage = false;
                        break;
                    }
                    break;

                // This state is reached after a stall is lost or the ball settles. It keeps the
                // hint hidden until a stall with a full trick meter starts again.
                case ExtendedTrickTrainingEvent.Begin:
                    GameplayScreen.displayHintMessage = false;
                    if (playerArray[0].stallInProgress && playerArray[0].trickMeterFilled)
                    {                       
                        currentExtendedTrickEvent = ExtendedTrickTrainingEvent.BallStalled;
                        hintText = "";
                        break;
                    }
                    break;

                // The hint stays on while the stall is held. Losing either the stall or the full
                // trick meter drops back to Begin.
                case ExtendedTrickTrainingEvent.BallStalled:
                    GameplayScreen.displayHintMessage = true;
                    if (!playerArray[0].stallInProgress || !playerArray[0].trickMeterFilled)
                    {                       
                        currentExtendedTrickEvent = ExtendedTrickTrainingEvent.Begin;
                        hintText = "";
                        break;                        
                    }
                    else 
                    {
                        // The animation frame decides whether the stall counts as extended. A
                        // non-stall animation has no case, so the state is kept.
                        switch (playerArray[0].currentAnimation)
                        {
                            // Frame 4 of any stall family keeps the state at BallStalled.
                            case SplashScreen.AnimationType.ToeStallR_4:
                            case SplashScreen.AnimationType.InsideStallR_4:
                            case SplashScreen.AnimationType.OutsideStallR_4:
                            case SplashScreen.AnimationType.ToeStallL_4:
                            case SplashScreen.AnimationType.InsideStallL_4:
                            case SplashScreen.AnimationType.OutsideStallL_4:
                                break;
                            // Any other frame, 1 to 3 or 5 to 7, of any stall family moves to
                            // StallExtended. Together with the frame 4 case under StallExtended,
                            // this makes the state switch back and forth as the animation changes
                            // frames.
                            case SplashScreen.AnimationType.ToeStallR_1:
                            case SplashScreen.AnimationType.ToeStallR_2:
                            case SplashScreen.AnimationType.ToeStallR_3:
                            case SplashScreen.AnimationType.ToeStallR_5:
                            case SplashScreen.AnimationType.ToeStallR_6:
                            case SplashScreen.AnimationType.ToeStallR_7:
                            case SplashScreen.AnimationType.InsideStallR_1:
                            case SplashScreen.AnimationType.InsideStallR_2:
                            case SplashScreen.AnimationType.InsideStallR_3:
                            case SplashScreen.AnimationType.InsideStallR_5:
                            case SplashScreen.AnimationType.InsideStallR_6:
                            case SplashScreen.AnimationType.InsideStallR_7:
                            case SplashScreen.AnimationType.OutsideStallR_1:
                            case SplashScreen.AnimationType.OutsideStallR_2:
                            case SplashScreen.AnimationType.OutsideStallR_3:
                            case SplashScreen.AnimationType.OutsideStallR_5:
                            case SplashScreen.AnimationType.OutsideStallR_6:
                            case SplashScreen.AnimationType.OutsideStallR_7:
                            case SplashScreen.AnimationType.ToeStallL_1:
                            case SplashScreen.AnimationType.ToeStallL_2:
                            case SplashScreen.AnimationType.ToeStallL_3:
                            case SplashScreen.AnimationType.ToeStallL_5:
                            case SplashScreen.AnimationType.ToeStallL_6:
                            case SplashScreen.AnimationType.ToeStallL_7:
                            case SplashScreen.AnimationType.InsideStallL_1:
                            case SplashScreen.AnimationType.InsideStallL_2:
                            case SplashScreen.AnimationType.InsideStallL_3:
                            case SplashScreen.AnimationType.InsideStallL_5:
                            case SplashScreen.AnimationType.InsideStallL_6:
                            case SplashScreen.AnimationType.InsideStallL_7:
                            case SplashScreen.AnimationType.OutsideStallL_1:
                            case SplashScreen.AnimationType.OutsideStallL_2:
                            case SplashScreen.AnimationType.OutsideStallL_3:
                            case SplashScreen.AnimationType.OutsideStallL_5:
                            case SplashScreen.AnimationType.OutsideStallL_6:
                            case SplashScreen.AnimationType.OutsideStallL_7:
                                currentExtendedTrickEvent = ExtendedTrickTrainingEvent.StallExtended;
                                
                                hintText = "";
                                break;
                        }
                    }
                    break;

                // The launch check comes before the stall-lost check. If extendedStallLaunch is
                // set, the move to ExtensionReleased happens even when the stall has also ended in
                // the same call.
                case ExtendedTrickTrainingEvent.StallExtended:
                    GameplayScreen.displayHintMessage = true;
                    if (playerArray[0].extendedStallLaunch)
                    {
                        GameplayScreen.displayHintMessage = false;
                        currentExtendedTrickEvent = ExtendedTrickTrainingEvent.ExtensionReleased;
                        break;
                    }                   
                    else if (!playerArray[0].stallInProgress || !playerArray[0].trickMeterFilled)
                    {
                        currentExtendedTrickEvent = ExtendedTrickTrainingEvent.Begin;
                        hintText = "";
                        break;
                    }
                    else
                    {
                        // While the stall is held and not launched, a return to frame 4 sends the
                        // state back to BallStalled. Other frames leave it in StallExtended.
                        switch (playerArray[0].currentAnimation)
                        {
                            case SplashScreen.AnimationType.ToeStallR_4:
                            case SplashScreen.AnimationType.InsideStallR_4:
                            case SplashScreen.AnimationType.OutsideStallR_4:
                            case SplashScreen.AnimationType.ToeStallL_4:
                            case SplashScreen.AnimationType.InsideStallL_4:
                            case SplashScreen.AnimationType.OutsideStallL_4:
                                currentExtendedTrickEvent = ExtendedTrickTrainingEvent.BallStalled;
                                hintText = "";
                                break;                            
                        }
                    }
                    break;

                // These checks read player and ball rather than playerArray[0] and ballArray[0].
                case ExtendedTrickTrainingEvent.ExtensionReleased:
                    // Once the stall has ended, the cycle restarts at BallTossed whether or not
                    // the module has just been switched off.
                    if (player.stallInProgress == false)
                    {
                        // Two or more primary victory conditions end this training module. Nothing
                        // in this method changes that counter.
                        if (primaryVictoryConditionCounter >= 2)
                            extendedTrickTrainingModuleActive = false;

                           currentExtendedTrickEvent = ExtendedTrickTrainingEvent.BallTossed;
                           GameplayScreen.displayHintMessage = false;
                    }
                    else if (ball.ballPositionY <= ball.floorPositionOffset)
                    {
                        currentExtendedTrickEvent = ExtendedTrickTrainingEvent.BallOnGround;
                        GameplayScreen.displayHintMessage = false;
                        break;
                    }
                    break;

                // The method waits until the ball is out of play and no stall is running, then
                // restarts at Begin rather than BallTossed.
                case ExtendedTrickTrainingEvent.BallOnGround:
                    if (ballArray[0].ballInPlay == false && playerArray[0].stallInProgress == false)
                    {
                        currentExtendedTrickEvent = ExtendedTrickTrainingEvent.Begin;
                        hintText = "";
                    }
                    break;

            }
        }
        #region Gameplay Functions

        /**************************************************************
        * function StallTraining
        *      
        * Description:	    This function serves to update the appropriate
        *                   training event specific to the stall training event.
        *                   By evaluating the player's move against
        *                   appropriate scenarios the function will assign the events's
        *                   training event an integer. By tracking events
        *                   relating to the physical activity of the player's movement
        *                   and by evaluating these movements sequentially, the correct
        *                   training event value can be assigned for success criteria.
        * 
        *                   Controlling the assignment of training event enumerators
        *                   for the purposes of establishing correct training event progression
        *                   is the job of this function.
        * 
        * Parameters:       None
        * 
        * Return Values:	    None
        **************************************************************/

        private void StallTraining()
        {
            // This uses the same event flow as ExtendedTrickTraining, with three differences. A
            // stall needs only stallInProgress, not a full trick meter. Begin shows the hint.
            // After release, the module waits for a collision in the BallHit state.
            switch (currentStallTrainingEvent)
            {
                case StallTrainingEvent.ChallengeStart:
                    // The ball must be in play and the screen active. Otherwise this stays in
                    // ChallengeStart.
                    if (ballArray[0].ballInPlay && IsActive == true)
                    {
                        currentStallTrainingEvent = StallTrainingEvent.BallTossed;
                        
                        GameplayScreen.displayHintMessage = false;
                    }
                    break;

                // The stall test comes before the floor test, so a stall at floor height still
                // counts as a stall.
                case StallTrainingEvent.BallTossed:
                    GameplayScreen.displayHintMessage = false;
                    if (playerArray[0].stallInProgress)
                    {
                        currentStallTrainingEvent = StallTrainingEvent.BallStalled;
                       
                        GameplayScreen.displayHintMessage = true;
                        hintText = "";
                    }
                    else if (ball.ballPositionY <= ball.floorPositionOffset)
                    {
                        currentStallTrainingEvent = StallTrainingEvent.BallOnGround;
                        
                        GameplayScreen.displayHintMessage = false;
                    }
                    break;

                // Unlike the extended version, Begin turns the hint on while it waits for the next
                // stall.
                case StallTrainingEvent.Begin:
                    GameplayScreen.displayHintMessage = true;
                    if (playerArray[0].stallInProgress)
                    {
                        currentStallTrainingEvent = StallTrainingEvent.BallStalled;
                        GameplayScreen.displayHintMessage = true;
                        hintText = "";
                    }               
                    break;

                // The only exit back to Begin is losing the stall. There is no trick meter
                // condition here.
                case StallTrainingEvent.BallStalled:
                    GameplayScreen.displayHintMessage = true;
                    if (!playerArray[0].stallInProgress)
                    {
                         currentStallTrainingEvent = StallTrainingEvent.Begin;
                         hintText = "";
                        break;
                    }
                    else
                    {
                        // The same frame rule applies as in ExtendedTrickTraining. Frame 4 holds
                        // BallStalled, and any other stall frame moves to StallExtended.
                        switch (playerArray[0].currentAnimation)
                        {
                            case SplashScreen.AnimationType.ToeStallR_4:
                            case SplashScreen.AnimationType.InsideStallR_4:
                            case SplashScreen.AnimationType.OutsideStallR_4:
                            case SplashScreen.AnimationType.ToeStallL_4:
                            case SplashScreen.AnimationType.InsideStallL_4:
                            case SplashScreen.AnimationType.OutsideStallL_4:
                                break;
                            case SplashScreen.AnimationType.ToeStallR_1:
                            case SplashScreen.AnimationType.ToeStallR_2:
                            case SplashScreen.AnimationType.ToeStallR_3:
                            case SplashScreen.AnimationType.ToeStallR_5:
                            case SplashScreen.AnimationType.ToeStallR_6:
                            case SplashScreen.AnimationType.ToeStallR_7:
                            case SplashScreen.AnimationType.InsideStallR_1:
                            case SplashScreen.AnimationType.InsideStallR_2:
                            case SplashScreen.AnimationType.InsideStallR_3:
                            case SplashScreen.AnimationType.InsideStallR_5:
                            case SplashScreen.AnimationType.InsideStallR_6:
                            case SplashScreen.AnimationType.InsideStallR_7:
                            case SplashScreen.AnimationType.OutsideStallR_1:
                            case SplashScreen.AnimationType.OutsideStallR_2:
                            case SplashScreen.AnimationType.OutsideStallR_3:
                            case SplashScreen.AnimationType.OutsideStallR_5:
                            case SplashScreen.AnimationType.OutsideStallR_6:
                            case SplashScreen.AnimationType.OutsideStallR_7:
                            case SplashScreen.AnimationType.ToeStallL_1:
                            case SplashScreen.AnimationType.ToeStallL_2:
                            case SplashScreen.AnimationType.ToeStallL_3:
                            case SplashScreen.AnimationType.ToeStallL_5:
                            case SplashScreen.AnimationType.ToeStallL_6:
                            case SplashScreen.AnimationType.ToeStallL_7:
                            case SplashScreen.AnimationType.InsideStallL_1:
                            case SplashScreen.AnimationType.InsideStallL_2:
                            case SplashScreen.AnimationType.InsideStallL_3:
                            case SplashScreen.AnimationType.InsideStallL_5:
                            case SplashScreen.AnimationType.InsideStallL_6:
                            case SplashScreen.AnimationType.InsideStallL_7:
                            case SplashScreen.AnimationType.OutsideStallL_1:
                            case SplashScreen.AnimationType.OutsideStallL_2:
                            case SplashScreen.AnimationType.OutsideStallL_3:
                            case SplashScreen.AnimationType.OutsideStallL_5:
                            case SplashScreen.AnimationType.OutsideStallL_6:
                            case SplashScreen.AnimationType.OutsideStallL_7:
                                currentStallTrainingEvent = StallTrainingEvent.StallExtended;
                                hintText = "";
                                break;                            
                        }
                    }
                    break;

                // A launch takes priority over a lost stall, and a return to frame 4 goes back to
                // BallStalled.
                case StallTrainingEvent.StallExtended:
                    GameplayScreen.displayHintMessage = true;
                    if (playerArray[0].extendedStallLaunch)
                    {
                        GameplayScreen.displayHintMessage = false;
                        currentStallTrainingEvent = StallTrainingEvent.ExtensionReleased;
                        break;
                    }
                    else if (!playerArray[0].stallInProgress)
                    {
                        currentStallTrainingEvent = StallTrainingEvent.Begin;
                        hintText = "";
                        break;
                    }
                    else
                    {
                        switch (playerArray[0].currentAnimation)
                        {
                            case SplashScreen.AnimationType.ToeStallR_4:
                            case SplashScreen.AnimationType.InsideStallR_4:
                            case SplashScreen.AnimationType.OutsideStallR_4:
                            case SplashScreen.AnimationType.ToeStallL_4:
                            case SplashScreen.AnimationType.InsideStallL_4:
                            case SplashScreen.AnimationType.OutsideStallL_4:
                                currentStallTrainingEvent = StallTrainingEvent.BallStalled;
                                hintText = "";
                                break;                            
                        }
                    }
                    break;

                // After the release, the state waits for recentCollision before moving to BallHit.
                // If the ball reaches floor height first, it moves to BallOnGround. When both
                // happen in the same call, the collision wins.
                case StallTrainingEvent.ExtensionReleased:
                    if (player.recentCollision == true)                    
                    {
                        currentStallTrainingEvent = StallTrainingEvent.BallHit;
                        
                        GameplayScreen.displayHintMessage = false;
                        break;
                    }
                    else if (ball.ballPositionY <= ball.floorPositionOffset)
                    {
                        currentStallTrainingEvent = StallTrainingEvent.BallOnGround;
                        
                        GameplayScreen.displayHintMessage = false;
                        break;
                    }
                    break;

                // With two or more victory conditions, the module is switched off and the state
                // stays at BallHit. Every later call repeats this branch.
                case StallTrainingEvent.BallHit:
                        if (primaryVictoryConditionCounter >= 2)
                        {
                            stallTrainingModuleActive = false;
                            break;
                        }
                  
                    // Below the victory threshold, the state waits for the stall to end before
                    // starting a new toss cycle.
                    if (playerArray[0].stallInProgress == false)
                        currentStallTrainingEvent = StallTrainingEvent.BallTossed;
                    break;

                // The method waits until the ball is out of play and no stall is running, then
                // returns to Begin and resets hintText.
                case StallTrainingEvent.BallOnGround:
                    if(ballArray[0].ballInPlay == false && playerArray[0].stallInProgress == false)
                    {
                        currentStallTrainingEvent = StallTrainingEvent.Begin;
                        hintText = "";
                    }

                    break;
            }
        }
        #endregion
    }
}
