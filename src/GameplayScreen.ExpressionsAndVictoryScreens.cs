/*
 * Drives avatar faces and poses in reaction to gameplay events, and runs the victory screens that
 * wait, take a button press and move play to the next screen or mode. ChangeAvatarExpression
 * records the ball involved. It then picks which entries of playerArray to change from the event
 * and currentGameMode, and writes into each one's customExpression and, in Hot Potato, its
 * requestedAnimation. InGameVictoryScreens acts only while displayVictoryScreen is set and keeps
 * its state across calls in transitionDelayCounter. Input is held off until that counter passes
 * three times transitionDelay, and the counter is reset when a press is accepted. The static
 * resetGameMode and UpdateVictoryCondition work on the shared static mode and player array, and
 * the Hot Potato victory branch calls resetGameMode to restart a round.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

#region UsingStatements
using Microsoft.Xna.Framework.Input.Touch;
using ElneNo;
#endregion

namespace ElneNo
{
    partial class GameplayScreen : GameScreen
    {
        //Animate the game
        void ChangeAvatarExpression(ExpressionEvent currentEvent, Ball currentBall)
        {
            // Stores the ball in the shared ball field for every event, including events that
            // change no face. The method also moves the shared player field as it goes, leaving it
            // on whichever entry of playerArray was written last. Any part of customExpression
            // that a branch does not set keeps its earlier value; the Fail branch, for example,
            // never touches the eyes.
            ball = currentBall;

            // Event values without a case here, like the BestRally and BallNotInPlay cases, leave
            // every expression as it was.
            switch (currentEvent)
            {
                case ExpressionEvent.BallDrop:

                    // Who reacts to a dropped ball depends on the mode: every player in team
                    // freestyle, the kicker and the other player in Footbag Net, both players with
                    // poses in Hot Potato, only the ball's owner in Head to Head, and player 0 in
                    // any other mode.
                    switch (currentGameMode)
                    {
                        case GameMode.Multiplayer_TeamFreestyle:

                            for (int i = 0; i < playerArray.Length; i++)
                            {
                                player = playerArray[i];

                                // Each player gets an independent random pick; Next(3) returns 0,
                                // 1 or 2, which match the three cases below.
                                int expressionSelector = random.Next(3);

                                switch (expressionSelector)
                                {
                                    case 0:
                                        player.customExpression.Mouth = AvatarMouth.Laughing;
                                        player.customExpression.RightEyebrow = AvatarEyebrow.Raised;
                                        player.customExpression.LeftEyebrow = AvatarEyebrow.Raised;
                                        break;
                                    case 1:
                                        player.customExpression.Mouth = AvatarMouth.Smile;
                                        player.customExpression.RightEyebrow = AvatarEyebrow.Sad;
                                        player.customExpression.LeftEyebrow = AvatarEyebrow.Sad;
                                        break;
                                    case 2:
                                        player.customExpression.Mouth = AvatarMouth.Happy;
                                        player.customExpression.RightEyebrow = AvatarEyebrow.Confused;
                                        player.customExpression.LeftEyebrow = AvatarEyebrow.Confused;
                                        break;
                                }

                                // The eyes follow which side of zero the ball's X position is on.
                                // Player 0 looks down when X is negative and looks left otherwise,
                                // while every other player looks down when X is zero or positive
                                // and looks right otherwise. A ball at exactly 0 counts as the
                                // non-negative side, so player 0 looks left and the rest look
                                // down.
                                if (player == playerArray[0])
                                {
                                    if (ball.ballPositionX < 0)
                                    {
                                        player.customExpression.RightEye = AvatarEye.LookDown;
                                        player.customExpression.LeftEye = AvatarEye.LookDown;
                                    }
                                    else
                                    {
                                        player.customExpression.RightEye = AvatarEye.LookLeft;
                                        player.customExpression.LeftEye = AvatarEye.LookLeft;
                                    }
                                }
                                else
                                {
                                    if (ball.ballPositionX >= 0)
                                    {
                                        player.customExpression.RightEye = AvatarEye.LookDown;
                                        player.customExpression.LeftEye = AvatarEye.LookDown;
                                    }
                                    else
                                    {
                                        player.customExpression.RightEye = AvatarEye.LookRight;
                                        player.customExpression.LeftEye = AvatarEye.LookRight;
                                    }
                                }
                            }
                            break;

                        case GameMode.Multiplayer_FootbagNet:

                            //Determine the kicker
                            if (ball.ballPositionX < 0)
                            {
                                // Negative X makes player 0 the kicker, and zero or positive makes
                                // it player 1. This mode indexes only entries 0 and 1, so
                                // playerArray needs at least two players.
                                player = playerArray[0];
                            }
                            else
                            {
                                player = playerArray[1];
                            }

                            // The kicker's mouth and brows are drawn at random from the same three
                            // sets used in team freestyle, and the kicker then looks down.
                            int kickerExpression = random.Next(3);

                            //Apply the expressions
                            switch (kickerExpression)
                            {
                                case 0:
                                    player.customExpression.Mouth = AvatarMouth.Laughing;
                                    player.customExpression.RightEyebrow = AvatarEyebrow.Raised;
                                    player.customExpression.LeftEyebrow = AvatarEyebrow.Raised;
                                    break;
                                case 1:
                                    player.customExpression.Mouth = AvatarMouth.Smile;
                                    player.customExpression.RightEyebrow = AvatarEyebrow.Sad;
                                    player.customExpression.LeftEyebrow = AvatarEyebrow.Sad;
                                    break;
                                case 2:
                                    player.customExpression.Mouth = AvatarMouth.Happy;
                                    player.customExpression.RightEyebrow = AvatarEyebrow.Confused;
                                    player.customExpression.LeftEyebrow = AvatarEyebrow.Confused;
                                    break;
                            }

                            player.customExpression.RightEye = AvatarEye.LookDown;
                            player.customExpression.LeftEye = AvatarEye.LookDown;

                            //Apply the loser expressions
                            if (player == playerArray[0])
                            {
                                // The non-kicker is the other of the two entries and looks toward
                                // the kicker's side. Player 1 looks right when player 0 kicked,
                                // and player 0 looks left when player 1 kicked. The shared player
                                // field ends on this non-kicker.
                                player = playerArray[1];

                                player.customExpression.RightEye = AvatarEye.LookRight;
                                player.customExpression.LeftEye = AvatarEye.LookRight;
                            }
                            else
                            {
                                player = playerArray[0];

                                player.customExpression.RightEye = AvatarEye.LookLeft;
                                player.customExpression.LeftEye = AvatarEye.LookLeft;
                            }

                            // Both branches above meet here, so the non-kicker always gets a
                            // shocked mouth and confused brows, whatever random face the kicker
                            // got.
                            player.customExpression.Mouth = AvatarMouth.Shocked;
                            player.customExpression.RightEyebrow = AvatarEyebrow.Confused;
                            player.customExpression.LeftEyebrow = AvatarEyebrow.Confused;
                            break;

                        case GameMode.Multiplayer_HotPotato:
                            // winner and loser are fields, not locals; the side test below always
                            // overwrites them, so after this call they hold the result of the last
                            // drop.
                            winner = 0;
                            loser = 0;

                            //Determine the thrower
                            if (ball.ballPositionX < 0)
                            {
                                // Negative X gives winner 1 and loser 0, and zero or positive
                                // gives winner 0 and loser 1. For a ball at X = -3, player 1 takes
                                // the shocked face and WinPose, and player 0 takes the happy
                                // mouth, shocked eyes and LosePose.
                                winner = 1;
                                loser = 0;
                            }
                            else
                            {
                                winner = 0;
                                loser = 1;
                            }

                            //Apply the expressions
                            playerArray[winner].customExpression.Mouth = AvatarMouth.Shocked;
                            playerArray[winner].customExpression.RightEyebrow = AvatarEyebrow.Confused;
                            playerArray[winner].customExpression.LeftEyebrow = AvatarEyebrow.Confused;
                            // Neutral eyes clear any look direction left over from an earlier
                            // event.
                            playerArray[winner].customExpression.RightEye = AvatarEye.Neutral;
                            playerArray[winner].customExpression.LeftEye = AvatarEye.Neutral;

                            // Only this mode also requests a body animation on a drop; the Hot
                            // Potato victory branch below later sets both players back to Stand.
                            playerArray[winner].requestedAnimation = SplashScreen.AnimationType.WinPose;

                            playerArray[loser].customExpression.Mouth = AvatarMouth.Happy;
                            playerArray[loser].customExpression.RightEyebrow = AvatarEyebrow.Confused;
                            playerArray[loser].customExpression.LeftEyebrow = AvatarEyebrow.Confused;
                            playerArray[loser].customExpression.RightEye = AvatarEye.Shocked;
                            playerArray[loser].customExpression.LeftEye = AvatarEye.Shocked;

                            playerArray[loser].requestedAnimation = SplashScreen.AnimationType.LosePose;
                            break;

                        case GameMode.Multiplayer_HeadToHead:
                            //Determine the kicker
                            if (ball == ballArray[0])
                            {
                                // The kicker is found by comparing the ball reference with
                                // ballArray[0], not by position: the first ball belongs to player
                                // 0 and any other ball to player 1. Only that player's face
                                // changes; the opponent keeps theirs.
                                player = playerArray[0];
                            }
                            else
                            {
                                player = playerArray[1];
                            }

                            // Same three random sets as the other modes; the kicker then looks
                            // down.
                            int kickerExpressionHeadToHead = random.Next(3);

                            //Apply the expressions
                            switch (kickerExpressionHeadToHead)
                            {
                                case 0:
                                    player.customExpression.Mouth = AvatarMouth.Laughing;
                                    player.customExpression.RightEyebrow = AvatarEyebrow.Raised;
                                    player.customExpression.LeftEyebrow = AvatarEyebrow.Raised;
                                    break;
                                case 1:
                                    player.customExpression.Mouth = AvatarMouth.Smile;
                                    player.customExpression.RightEyebrow = AvatarEyebrow.Sad;
                                    player.customExpression.LeftEyebrow = AvatarEyebrow.Sad;
                                    break;
                                case 2:
                                    player.customExpression.Mouth = AvatarMouth.Happy;
                                    player.customExpression.RightEyebrow = AvatarEyebrow.Confused;
                                    player.customExpression.LeftEyebrow = AvatarEyebrow.Confused;
                                    break;
                            }

                            player.customExpression.RightEye = AvatarEye.LookDown;
                            player.customExpression.LeftEye = AvatarEye.LookDown;

                            break;
                        default:

                            //Determine the kicker
                            player = playerArray[0];

                            // Single-player modes scale the face with the share of balls left,
                            // computed in float so integer division does not truncate it. With 10
                            // starting balls, 8 left gives 0.8, over 0.75, so laughing; 6 left
                            // gives 0.6, so smile with sad brows. Exactly 0.75 fails the strict
                            // test and also gets the smile. With startingBalls at 0, any positive
                            // count gives infinity and takes the first branch, while 0 of 0 gives
                            // NaN, fails both tests and takes the last.
                            if (((float)player.ballsRemaining / (float)player.startingBalls) > .75f)
                            {
                                //Apply the expressions
                                player.customExpression.Mouth = AvatarMouth.Laughing;
                                player.customExpression.RightEyebrow = AvatarEyebrow.Raised;
                                player.customExpression.LeftEyebrow = AvatarEyebrow.Raised;
                            }
                            else if (((float)player.ballsRemaining / (float)player.startingBalls) > .5f)
                            {
                                //Apply the expressions
                                player.customExpression.Mouth = AvatarMouth.Smile;
                                player.customExpression.RightEyebrow = AvatarEyebrow.Sad;
                                player.customExpression.LeftEyebrow = AvatarEyebrow.Sad;
                            }
                            else
                            {
                                //Apply the expressions
                                player.customExpression.Mouth = AvatarMouth.Happy;
                                // Reached at half or less, e.g. 5 of 10 balls.
                                player.customExpression.RightEyebrow = AvatarEyebrow.Confused;
                                player.customExpression.LeftEyebrow = AvatarEyebrow.Confused;
                            }

                            // All three outcomes end with player 0 looking down.
                            player.customExpression.RightEye = AvatarEye.LookDown;
                            player.customExpression.LeftEye = AvatarEye.LookDown;
                            break;
                    }
                    break;

                case ExpressionEvent.Fail:
                    //Determine the kicker
                    player = playerArray[0];

                    switch (currentGameMode)
                    {
                        // In these three multiplayer modes a fail changes no face.
                        case GameMode.Multiplayer_HeadToHead:
                        case GameMode.Multiplayer_HotPotato:
                        case GameMode.Multiplayer_FootbagNet:
                            break;
                        case GameMode.Freestyle:
                        case GameMode.ProFreestyle:
                        case GameMode.ExtremeFreestyle:
                            // The freestyle modes give player 0 a neutral mouth with confused
                            // brows instead of the default frown with angry brows.
                            player.customExpression.Mouth = AvatarMouth.Neutral;
                            player.customExpression.RightEyebrow = AvatarEyebrow.Confused;
                            player.customExpression.LeftEyebrow = AvatarEyebrow.Confused;
                            break;
                        case GameMode.Multiplayer_TeamFreestyle:
                            // Team freestyle gives every player the same fail face, leaving the
                            // shared player field on the last entry.
                            for (int i = 0; i < playerArray.Length; i++)
                            {
                                player = playerArray[i];
                                player.customExpression.Mouth = AvatarMouth.Neutral;
                                player.customExpression.RightEyebrow = AvatarEyebrow.Confused;
                                player.customExpression.LeftEyebrow = AvatarEyebrow.Confused;
                            }
                            break;
                        // Any mode not listed above gets the frown and angry brows, on player 0
                        // only.
                        default:
                            player.customExpression.Mouth = AvatarMouth.Frown;
                            player.customExpression.RightEyebrow = AvatarEyebrow.Angry;
                            player.customExpression.LeftEyebrow = AvatarEyebrow.Angry;
                            break;
                    }
                    break;

                case ExpressionEvent.TrickMeterFilled:
                    switch (currentGameMode)
                    {
                        // Head to Head and its win state react only for the ball's owner, found by
                        // reference as in the ball-drop case. Every other mode gives all players
                        // the same shocked face with neutral eyes.
                        case GameMode.Multiplayer_HeadToHead:
                        case GameMode.Win_HeadToHead:
                            if (ball == ballArray[0])
                            {
                                player = playerArray[0];
                            }
                            else
                            {
                                player = playerArray[1];
                            }
                            player.customExpression.Mouth = AvatarMouth.Shocked;
                            player.customExpression.RightEyebrow = AvatarEyebrow.Confused;
                            player.customExpression.LeftEyebrow = AvatarEyebrow.Confused;
                            // Neutral eyes here clear the look-down set on a ball drop.
                            player.customExpression.RightEye = AvatarEye.Neutral;
                            player.customExpression.LeftEye = AvatarEye.Neutral;
                            break;
                        default:
                            for (int i = 0; i < playerArray.Length; i++)
                            {
                                player = playerArray[i];
                                player.customExpression.Mouth = AvatarMouth.Shocked;
                                player.customExpression.RightEyebrow = AvatarEyebrow.Confused;
                                player.customExpression.LeftEyebrow = AvatarEyebrow.Confused;
                                player.customExpression.RightEye = AvatarEye.Neutral;
                                player.customExpression.LeftEye = AvatarEye.Neutral;
                            }
                            break;
                    }
                    break;
                case ExpressionEvent.BestRally:
                case ExpressionEvent.BallNotInPlay:
                    break;
            }
        }

        /// <summary>
        /// Runs one step of the victory screen per call and does nothing unless
        /// displayVictoryScreen is set and the mode matches a case below. Inside this method the
        /// player parameter hides the player field, so every player read in the completion cases is
        /// the argument, not the shared field.
        /// </summary>
        void InGameVictoryScreens(GameTime time, Player player)
        {
            if (displayVictoryScreen)
            {
                // The lesson completion modes read only the passed player's pad, while the Win
                // modes accept A from either of the first two entries of playerArray.
                switch (currentGameMode)
                {
                    case GameMode.BasicKicksComplete:
                    case GameMode.ExtentionsComplete:
                    case GameMode.StallsComplete:
                    case GameMode.ChallengesComplete:

                        // The face and WinPose are written again on every call while the screen
                        // shows, not just once.
                        player.customExpression.Mouth = AvatarMouth.Shocked;
                        player.customExpression.RightEyebrow = AvatarEyebrow.Confused;
                        player.customExpression.LeftEyebrow = AvatarEyebrow.Confused;
                        player.customExpression.RightEye = AvatarEye.Neutral;
                        player.customExpression.LeftEye = AvatarEye.Neutral;

                        player.requestedAnimation = SplashScreen.AnimationType.WinPose;

                        // The counter grows on every call. The continue prompt stays black and
                        // input is ignored until the counter passes three times transitionDelay.
                        // With a transitionDelay of 30, that is the 91st call.
                        transitionDelayCounter++;

                        // The prompt turns black again on each call and only turns white below
                        // once the delay has passed.
                        continueButtonColor = Color.Black;

                        if (transitionDelayCounter > transitionDelay * 3)
                        {
                            continueButtonColor = Color.White;
                            //Transition accordingly
                            if (gamePaused)
                            {
                                gamePaused = false;
                            }
                            else if (player.currentGamePadState.IsConnected && player.currentGamePadState.Buttons.A == ButtonState.Pressed && player.lastGamePadState.Buttons.A == ButtonState.Released)
                            {
                                // A counts only on the call where it goes from released to
                                // pressed, so holding it down acts once. Nothing happens unless
                                // the screen is active, and the delay counter is reset only when
                                // the press is acted on.
                                if (this.IsActive)
                                {
                                    transitionDelayCounter = 0;

                                    // Each lesson set leads to the next through the help screen:
                                    // basic kicks to Reach_Any, extensions to Stall_Any, stalls to
                                    // Trick_Any. These write the static currentGameMode and
                                    // activeScreen.
                                    switch (currentGameMode)
                                    {
                                        case GameMode.BasicKicksComplete:
                                            GameplayScreen.currentGameMode = GameMode.Reach_Any;
                                            GameplayScreen.activeScreen = GameScreenState.HelpScreen;
                                            fadeOutApplause = true;
                                            break;
                                        case GameMode.ExtentionsComplete:
                                            GameplayScreen.currentGameMode = GameMode.Stall_Any;
                                            GameplayScreen.activeScreen = GameScreenState.HelpScreen;
                                            fadeOutApplause = true;
                                            break;
                                        case GameMode.StallsComplete:
                                            GameplayScreen.currentGameMode = GameMode.Trick_Any;
                                            GameplayScreen.activeScreen = GameScreenState.HelpScreen;
                                            fadeOutApplause = true;
                                            break;
                                        case GameMode.ChallengesComplete:
                                            // ChallengesComplete changes no mode. It adds the
                                            // stored single-player menu if there is one, or else a
                                            // new OnePlayerScreen, for the same controlling
                                            // player.
                                            if (SplashScreen.singlePlayerMenu != null)
                                            {
                                                ScreenManager.AddScreen(SplashScreen.singlePlayerMenu, ControllingPlayer);
                                            }
                                            else
                                            {
                                                ScreenManager.AddScreen(new OnePlayerScreen(), ControllingPlayer);
                                            }

                                            fadeOutApplause = true;
                                            break;
                                    }
                                }
                            }

                            //Reset the challenges
                            if (player.currentGamePadState.IsConnected && player.currentGamePadState.Buttons.X == ButtonState.Pressed && player.lastGamePadState.Buttons.X == ButtonState.Released && currentGameMode == GameMode.ChallengesComplete)
                            {
                                // X resets the challenge run and is checked outside the pause and
                                // A chain above, so it is read on every call after the delay,
                                // including one that cleared a pause. The ChallengesComplete
                                // branch above leaves currentGameMode unchanged, so A and X
                                // pressed on the same call would both act. The best rally is
                                // cleared on the controllingPlayer field, not on the player
                                // argument.
                                currentGameMode = GameMode.Basic_InsideKick_1;
                                totalCumulativeScore = 0;
                                controllingPlayer.bestRallyAllTime = 0;
                                // It deletes the "Challenge" saves under the name the last save
                                // used (the gamertag, or "Guest") after the score and best rally
                                // are cleared in memory.
                                Highscores2.Storage.Instance.DeletePlayerSaves(playerName, "Challenge");

                                fadeOutApplause = true;

                                // This path goes to the help screen but leaves
                                // transitionDelayCounter as it was.
                                activeScreen = GameScreenState.HelpScreen;
                            }
                        }

                        break;

                    case GameMode.Win_FootbagNet:
                    case GameMode.Win_HeadToHead:
                        //Resume battle
                        for (int i = 0; i < ballArray.Length; i++)
                        {
                            // These clears run on every call while the win screen shows, so no
                            // ball stays marked as kicked off screen and no trick meter stays
                            // filled during it.
                            ballArray[i].ballKickedOffScreen = false;
                        }
                        for (int i = 0; i < playerArray.Length; i++)
                        {
                            playerArray[i].trickMeterFilled = false;
                        }
                        // Same gate as the completion modes: a black prompt and no input until the
                        // counter passes three times transitionDelay.
                        transitionDelayCounter++;

                        continueButtonColor = Color.Black;

                        if (transitionDelayCounter > transitionDelay * 3)
                        {
                            continueButtonColor = Color.White;

                            // Either of the first two players may continue, each on their own
                            // released-to-pressed edge on A. Only entries 0 and 1 are read, so two
                            // players must exist.
                            if ((playerArray[0].currentGamePadState.IsConnected && playerArray[0].currentGamePadState.Buttons.A == ButtonState.Pressed && playerArray[0].lastGamePadState.Buttons.A == ButtonState.Released)
                             || (playerArray[1].currentGamePadState.IsConnected && playerArray[1].currentGamePadState.Buttons.A == ButtonState.Pressed && playerArray[1].lastGamePadState.Buttons.A == ButtonState.Released))
                            {
                                transitionDelayCounter = 0;

                                //Displays the objectives screen
                                for (int i = 0; i < playerArray.Length; i++)
                                {
                                    playerArray[i].requestedAnimation = SplashScreen.AnimationType.Stand;
                                }
                                // The objectives screen is added with no controlling player. This
                                // screen then returns to gameplay with readyForInput cleared, and
                                // displayVictoryScreen is cleared too, so later calls do nothing
                                // until it is set again.
                                ScreenManager.AddScreen(new ObjectivesScreen(GameplayScreen.GameScreenState.ObjectiveScreen), null);

                                fadeOutApplause = true;

                                activeScreen = GameScreenState.GameplayScreen;
                                readyForInput = false;
                                displayVictoryScreen = false;
                            }
                        }
                        break;

                    case GameMode.Win_HotPotato:
                        //Display winner screen
                        if (transitionDelayCounter == 0)
                        {
                            // The applause cue plays only while the counter is 0, which is the
                            // first call after each reset of the counter; later calls only advance
                            // it.
                            SplashScreen.soundBank.PlayCue("Applause_Medium");
                        }
                        transitionDelayCounter++;

                        continueButtonColor = Color.Black;

                        if (transitionDelayCounter > transitionDelay * 3)
                        {
                            continueButtonColor = Color.White;

                            if ((playerArray[0].currentGamePadState.IsConnected && playerArray[0].currentGamePadState.Buttons.A == ButtonState.Pressed && playerArray[0].lastGamePadState.Buttons.A == ButtonState.Released)
                             || (playerArray[1].currentGamePadState.IsConnected && playerArray[1].currentGamePadState.Buttons.A == ButtonState.Pressed && playerArray[1].lastGamePadState.Buttons.A == ButtonState.Released))
                            {
                                // The current bomb scores are copied into the prior fields before
                                // the round restarts.
                                priorBombScorePlayer0 = bombScorePlayer0;
                                priorBombScorePlayer1 = bombScorePlayer1;

                                transitionDelayCounter = 0;

                                //Resume battle
                                for (int i = 0; i < playerArray.Length; i++)
                                {
                                    playerArray[i].requestedAnimation = SplashScreen.AnimationType.Stand;
                                }

                                fadeOutApplause = true;

                                activeScreen = GameScreenState.GameplayScreen;
                                readyForInput = false;

                                // resetGameMode turns the static mode from Win_HotPotato back to
                                // Multiplayer_HotPotato and sets resetLevel.
                                resetGameMode(GameMode.Multiplayer_HotPotato);
                                // After this check updateTrack is true, whatever it was before.
                                if (!updateTrack)
                                {
                                    updateTrack = true;
                                }
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Maps the static currentGameMode from a win state back to its playing mode.
        /// Win_FootbagNet becomes Multiplayer_FootbagNet, Win_HeadToHead becomes
        /// Multiplayer_HeadToHead, and both Hot Potato modes become Multiplayer_HotPotato. Any
        /// other mode is left as is. resetLevel is set on every call, whatever the mode.
        /// </summary>
        public static void resetGameMode(GameMode gameType)
        {
            //Resets the game mode in case of a battle

            switch (currentGameMode)
            {
                case GameMode.Win_FootbagNet:
                    currentGameMode = GameMode.Multiplayer_FootbagNet;
                    break;
                case GameMode.Win_HeadToHead:
                    currentGameMode = GameMode.Multiplayer_HeadToHead;
                    break;
                case GameMode.Win_HotPotato:
                case GameMode.Multiplayer_HotPotato:
                    currentGameMode = GameMode.Multiplayer_HotPotato;
                    break;

            }

            resetLevel = true;
        }

        /// <summary>
        /// Forwards playerArray[0] to the overload that takes a Player, so playerArray must hold at
        /// least one entry.
        /// </summary>
        public static void UpdateVictoryCondition()
        {
            UpdateVictoryCondition(playerArray[0]);
        }
    }
}
