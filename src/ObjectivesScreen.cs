/*
 * Shows a popup over gameplay that moves the player between help, objective, win, fail and
 * score-multiplier views, all drawn by one switch on desiredScreen. HandleInput changes
 * desiredScreen when Continue, Help or Pause is pressed. It also sets static flags on
 * GameplayScreen (resetLevel, updateTrack, fadeOutApplause, pauseScreenActive) that the gameplay
 * side reads. Draw advances the input-delay countdown every frame, so Continue stays ignored for a
 * fixed number of draws after each DelayInput call. The win view for score-attack modes queries
 * stored high scores once, caches them in scores and picks an applause cue from the player's rank.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using Storage = Highscores2.Storage;
using Highscore = Highscores2.Highscore;

namespace ElneNo
{
    /// <summary>
    /// Popup screen whose behaviour depends on two things: its own desiredScreen and the static
    /// GameplayScreen.currentGameMode. Beyond layout scratch values it keeps only three kinds of
    /// state: the input delay, the flash and delay frame counters, and the cached high-score table.
    /// A new instance starts with a clean counter state, because every counter field is initialised
    /// here and none is static.
    /// </summary>
    class ObjectivesScreen : GameScreen
    {
        // set the default font and text scales
        float buttonScale = 0.35f;
        /// <summary>
        /// Scale for the Continue and Help labels. Every view that draws them sets it back to 0.75
        /// first, so an earlier change can't leak in. buttonScale is set alongside it to 0.4 and
        /// sizes the single glyph drawn from SplashScreen.buttonFont next to each label.
        /// </summary>
        float buttonTextScale = 0.75f;
        string helpButtonText = "Help";
        string continueButtonText = "Continue";
        /// <summary>
        /// Heading for the ScoreDetails view. Draw appends "s" to it, so the title reads as the
        /// plural of this text.
        /// </summary>
        string scoreDetailText = "Score Multiplier";

        /// <summary>
        /// Scratch text shared by all Draw branches. Each branch assigns it before drawing, so no
        /// value carries over between frames. In the objective view it is cleared each frame and
        /// then optionally set per mode to the small caption drawn above the box.
        /// </summary>
        string message;
        /// <summary>
        /// Top-left point of the Continue label, chosen so the label's scaled size ends exactly at
        /// the bottom-right corner of the viewport's title-safe area. It is recomputed in every
        /// view that draws the label.
        /// </summary>
        Vector2 bottomRightCorner;

        /// <summary>
        /// Frame counter for the blinking unlock caption on the help view. It grows by one per
        /// help-view draw and drives both the visible phase and the reset, using the two blink
        /// delays below.
        /// </summary>
        int unlockMessageFlash = 0;
        int textBlinkDelayOff = 30;
        int textBlinkDelayOn = 60;
        /// <summary>
        /// Index of the player's current save inside scores. The value 99 marks "not in the table".
        /// It selects the applause cue, decides which row is drawn in the highlight colour,
        /// triggers the extra row under the table, and makes the disk-aborted branch run its setup
        /// only once.
        /// </summary>
        int currentRankPosition = 99;

        /// <summary>
        /// Horizontal widening for Team Freestyle, where two names share one row. With 75 the rank
        /// and player columns move 75 px left, while the rally and score columns start 2 × 75 px
        /// further from the player column. The net result is a player column 150 px wider and
        /// right-hand columns 75 px further right.
        /// </summary>
        float dualNameOffset = 0f;

        /// <summary>
        /// Counts objective-view draws while the mode is Win_FootbagNet or Win_HeadToHead. When it
        /// equals maxDelay (the 30th such draw) the mode is switched to its multiplayer form. The
        /// field is never reset, so the equality test can fire at most once per screen instance.
        /// </summary>
        int delayCounter = 0;
        int maxDelay = 30;

        /// <summary>
        /// While true, Continue presses are ignored by HandleInput. DelayInput sets it and
        /// UpdateInputDelayCounter clears it.
        /// </summary>
        bool delayInput;

        /// <summary>
        /// Number of draws counted since the delay began. Continue re-enables once this passes
        /// maxInputDelay, i.e. on the 61st draw, so the delay is measured in frames rather than
        /// elapsed time.
        /// </summary>
        int inputDelayCounter = 0;
        int maxInputDelay = 60;

        /// <summary>
        /// Colour of the Continue label: black during the input delay and white once input is
        /// accepted. The head-to-head/net win view and the challenge-complete and fail views draw
        /// their continue text in white regardless.
        /// </summary>
        Color continueButtonColor = Color.White;

        /// <summary>
        /// High-score rows for the current score-attack mode. It stays null until the first
        /// win-view draw runs the query, and stays null whenever SplashScreen.highScoreDiskAborted
        /// is set. Both the table loop and the rank check are guarded by that same flag.
        /// </summary>
        Highscore[] scores;
        /// <summary>
        /// Team name shown in the disk-aborted Team Freestyle row. It is built once from both
        /// players' gamer tags when currentRankPosition is still at its 99 marker.
        /// </summary>
        String combinedPlayerName = "";

        #region Events

        /// <summary>
        /// Raised before desiredScreen changes, for every Continue press that passes the input
        /// delay, whichever view is showing. Handlers therefore see the view that was on screen
        /// when Continue was pressed.
        /// </summary>
        public event EventHandler<PlayerIndexEventArgs> Accepted;
        /// <summary>
        /// Raised only when Help is pressed while the objective view is showing.
        /// </summary>
        public event EventHandler<PlayerIndexEventArgs> Help;
        /// <summary>
        /// Raised when Pause is pressed and no pause menu is already active.
        /// </summary>
        public event EventHandler<PlayerIndexEventArgs> Pause;

        #endregion

        // how did we pause this back up?
        bool viewHelpWithoutReset = false;

        /// <summary>
        /// Current view. HandleInput writes it and Draw reads it, so a change made during input
        /// takes effect on the next Draw.
        /// </summary>
        GameplayScreen.GameScreenState desiredScreen;

        /// <summary>
        /// Takes the view to open with. Depending on that view and the current game mode, it may
        /// start the screen with Continue held by the input delay.
        /// </summary>
        public ObjectivesScreen(GameplayScreen.GameScreenState activeScreen)
        {
            // ballArray is static, so this clears the kicked-off-screen flag on every ball the
            // gameplay uses before the popup appears.
            for (int index = 0; index < GameplayScreen.ballArray.Length; index++)
            {
                GameplayScreen.ballArray[index].ballKickedOffScreen = false;
            }

            desiredScreen = activeScreen;

            // A popup keeps the screens beneath it from transitioning off. That lets Draw darken
            // them instead of replacing them. Fade in and out each take 0.2 seconds.
            IsPopup = true;
            TransitionOnTime = TimeSpan.FromSeconds(0.2);
            TransitionOffTime = TimeSpan.FromSeconds(0.2);

            // Cuts any playing sound in the fx category at once, rather than letting it fade under
            // the popup.
            SplashScreen.fxCategory.Stop(AudioStopOptions.Immediate);

            // update play screen
            switch (desiredScreen)
            {
                // Win view: only the three freestyle variants and Team Freestyle start with
                // Continue held. Every other mode, including Hoops, accepts Continue from the
                // first frame.
                case GameplayScreen.GameScreenState.WinScreen:
                    {
                        switch (GameplayScreen.currentGameMode)
                        {
                            case GameplayScreen.GameMode.Freestyle:
                            case GameplayScreen.GameMode.ProFreestyle:
                            case GameplayScreen.GameMode.ExtremeFreestyle:
                            case GameplayScreen.GameMode.Multiplayer_TeamFreestyle:

                                DelayInput();

                                break;
                        }
                    }
                    break;
                // Help and objective views: the listed freestyle, Hoops, multiplayer and Win_
                // modes accept Continue at once. Any other mode holds it, unless the popup was
                // opened while the pause menu is active.
                case GameplayScreen.GameScreenState.HelpScreen:
                case GameplayScreen.GameScreenState.ObjectiveScreen:
                    {
                        switch (GameplayScreen.currentGameMode)
                        {
                            case GameplayScreen.GameMode.Freestyle:
                            case GameplayScreen.GameMode.ProFreestyle:
                            case GameplayScreen.GameMode.ExtremeFreestyle:
                            case GameplayScreen.GameMode.Hoops:
                            case GameplayScreen.GameMode.Multiplayer_TeamFreestyle:
                            case GameplayScreen.GameMode.Multiplayer_HeadToHead:
                            case GameplayScreen.GameMode.Multiplayer_HotPotato:
                            case GameplayScreen.GameMode.Multiplayer_FootbagNet:
                            case GameplayScreen.GameMode.Win_FootbagNet:
                            case GameplayScreen.GameMode.Win_HotPotato:
                            case GameplayScreen.GameMode.Win_HeadToHead:
                                break;
                            default:

                                // Skipping the delay when paused lets a player who opened this
                                // view from the pause menu dismiss it immediately.
                                if (!GameplayScreen.pauseScreenActive)
                                {
                                    DelayInput();
                                }

                                break;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Loads nothing of its own. Every texture and font drawn here is a static field on
        /// SplashScreen or a font owned by ScreenManager.
        /// </summary>
        public override void LoadContent()
        {
            // base images will be loaded in the splash screen
            ContentManager content = ScreenManager.Game.Content;
        }


        /// <summary>
        /// Responds to user input, accepting or cancelling the message box.
        /// </summary>

        public override void HandleInput(InputState input)
        {
            // IsContinue is always evaluated first, so player is assigned before any branch reads
            // it, including the Help and Pause branches below.
            PlayerIndex player;

            // Because the delay is tested after IsContinue, a Continue press during the delay is
            // not acted on here. Control falls through to the Help and Pause checks instead.
            if (input.IsContinue(ControllingPlayer, out player) && !delayInput)
            {
                // accepting this menu,
                if (Accepted != null)
                    Accepted(this, new PlayerIndexEventArgs(player));

                // State machine for Continue. Each case picks the next view, or exits the screen,
                // and may set GameplayScreen flags that the gameplay loop acts on.
                switch (desiredScreen)
                {
                    // Leaving the help view always goes to the objective view. A level reset and a
                    // fresh input delay happen only when the pause menu is not active.
                    case GameplayScreen.GameScreenState.HelpScreen:
                        if (!GameplayScreen.pauseScreenActive)
                        {
                            // True when help was opened from the objective view. Returning then
                            // clears the flag and leaves the level as it is, instead of requesting
                            // a reset.
                            if (viewHelpWithoutReset == true)
                            {
                                viewHelpWithoutReset = false;
                            }
                            else
                            {
                                // don't reset level if in versus mode
                                GameplayScreen.resetLevel = true;
                            }
                            // Restarts the delay so the Continue press that closed help isn't also
                            // taken as dismissing the objective view it opens.
                            DelayInput();
                        }

                        // on to next game 
                        desiredScreen = GameplayScreen.GameScreenState.ObjectiveScreen;
                        break;
                    // Leaving the objective view always exits this screen, after optional mode
                    // changes and an optional return to the pause menu.
                    case GameplayScreen.GameScreenState.ObjectiveScreen:
                        switch (GameplayScreen.currentGameMode)
                        {
                            // The Win_ modes are turned back into their playable multiplayer
                            // modes. updateTrack is set alongside each switch. Draw does the same
                            // automatically on the 30th objective-view draw.
                            case GameplayScreen.GameMode.Win_FootbagNet:
                                GameplayScreen.resetGameMode(GameplayScreen.GameMode.Multiplayer_FootbagNet);
                                GameplayScreen.updateTrack = true;
                                break;
                            case GameplayScreen.GameMode.Win_HeadToHead:
                                GameplayScreen.resetGameMode(GameplayScreen.GameMode.Multiplayer_HeadToHead);
                                GameplayScreen.updateTrack = true;
                                break;
                            case GameplayScreen.GameMode.Freestyle:
                            case GameplayScreen.GameMode.ProFreestyle:
                            case GameplayScreen.GameMode.ExtremeFreestyle:
                            case GameplayScreen.GameMode.Hoops:
                            case GameplayScreen.GameMode.Multiplayer_TeamFreestyle:
                            case GameplayScreen.GameMode.Multiplayer_HotPotato:
                            case GameplayScreen.GameMode.Win_HotPotato:

                                // Only the two tournament modes force the gameplay screen state
                                // here. The other modes in this group leave activeScreen
                                // untouched.
                                if (GameplayScreen.currentGameMode == GameplayScreen.GameMode.ProFreestyle ||
                                    GameplayScreen.currentGameMode == GameplayScreen.GameMode.ExtremeFreestyle)
                                {
                                    GameplayScreen.activeScreen = GameplayScreen.GameScreenState.GameplayScreen;
                                }

                                // This reads pauseScreenActive before the block below clears it.
                                // Moving that block above this switch would make updateTrack fire
                                // even when returning to the pause menu.
                                if (!GameplayScreen.pauseScreenActive)
                                {
                                    // reset freestyle to go from game to game
                                    GameplayScreen.updateTrack = true;
                                }
                                break;
                            // The head-to-head and net multiplayer modes need no changes here.
                            // They only fall through to the pause check and the exit.
                            case GameplayScreen.GameMode.Multiplayer_HeadToHead:
                            case GameplayScreen.GameMode.Multiplayer_FootbagNet:
                            default:
                                break;
                        }

                        // coming from pause menu?
                        if (GameplayScreen.pauseScreenActive == true)
                        {
                            // entered from pause menu, now return to pause menu
                            GameplayScreen.pauseScreenActive = false;
                            // Clearing the flag and pushing a new pause menu returns the player to
                            // where they came from. This screen still exits two lines below, so
                            // only the pause menu remains.
                            this.ScreenManager.AddScreen(new PauseMenuScreen(), ControllingPlayer);
                        }

                        // pass the confirmation back through the plumbing
                        ExitScreen();
                        break;
                    // Win view: score-attack and multiplayer modes replay; challenge modes replay
                    // with a delay; completion modes exit; any other mode goes through the help
                    // view.
                    case GameplayScreen.GameScreenState.WinScreen:
                        switch (GameplayScreen.currentGameMode)
                        {
                            // free style winner, yeah!
                            case GameplayScreen.GameMode.Freestyle:
                            // These modes reset the level and show the objective view straight
                            // away, with no input delay and while the applause fades out.
                            case GameplayScreen.GameMode.ProFreestyle:
                            case GameplayScreen.GameMode.ExtremeFreestyle:
                            case GameplayScreen.GameMode.Hoops:
                            case GameplayScreen.GameMode.Multiplayer_TeamFreestyle:
                            case GameplayScreen.GameMode.Multiplayer_HeadToHead:
                            case GameplayScreen.GameMode.Multiplayer_FootbagNet:
                            case GameplayScreen.GameMode.Win_FootbagNet:
                            case GameplayScreen.GameMode.Win_HeadToHead:
                                // replay the same challenge until you've earned it
                                GameplayScreen.resetLevel = true;
                                desiredScreen = GameplayScreen.GameScreenState.ObjectiveScreen;
                                // fade out the applause
                                GameplayScreen.fadeOutApplause = true;
                                break;
                            // clear to move on to next challenge
                            case GameplayScreen.GameMode.Basic_InsideKick_2:
                            case GameplayScreen.GameMode.Basic_OutsideKick_2:
                            case GameplayScreen.GameMode.Basic_ToeKick_2:
                            case GameplayScreen.GameMode.Basic_Rally:
                            case GameplayScreen.GameMode.Reach_All:
                            case GameplayScreen.GameMode.Reach_Rally:
                            case GameplayScreen.GameMode.Stall_Any:
                            case GameplayScreen.GameMode.Stall_All:
                            case GameplayScreen.GameMode.Stall_Extension:
                            case GameplayScreen.GameMode.Stall_Combo_1:
                            case GameplayScreen.GameMode.Stall_Rally_1:
                            case GameplayScreen.GameMode.Trick_Any:
                            case GameplayScreen.GameMode.Trick_All:
                            case GameplayScreen.GameMode.Trick_Extension:
                            case GameplayScreen.GameMode.Trick_Combo_1:
                            case GameplayScreen.GameMode.Trick_Rally:
                            case GameplayScreen.GameMode.Reach_OutsideKick:
                            case GameplayScreen.GameMode.Reach_ToeKick:
                            case GameplayScreen.GameMode.Crossover_Any:
                            case GameplayScreen.GameMode.Crossover_All:
                            case GameplayScreen.GameMode.Exchange_Any:
                            case GameplayScreen.GameMode.Combo_Rally:
                            case GameplayScreen.GameMode.Stall_Combo_2:
                            case GameplayScreen.GameMode.Trick_Combo_2:
                            case GameplayScreen.GameMode.Exchange_InsideOutside:
                            case GameplayScreen.GameMode.Exchange_ToeInside:
                            case GameplayScreen.GameMode.Exchange_ToeOutside:
                            case GameplayScreen.GameMode.Exchange_Rally:
                            case GameplayScreen.GameMode.Crossover_Inside:
                            case GameplayScreen.GameMode.Crossover_Outside:
                            case GameplayScreen.GameMode.Crossover_Toe:
                            case GameplayScreen.GameMode.Stall_Combo_3:
                            case GameplayScreen.GameMode.Trick_InsideKick:
                                // replay the same challenge until you've earned it
                                GameplayScreen.resetLevel = true;
                                // Challenge modes hold Continue again so the press that closed the
                                // win view can't also skip the objective view that follows.
                                DelayInput();

                                desiredScreen = GameplayScreen.GameScreenState.ObjectiveScreen;
                                // fade out the applause
                                GameplayScreen.fadeOutApplause = true;
                                break;
                            // Completion modes leave without changing desiredScreen. The
                            // level-reset request is handed to whatever screen follows.
                            case GameplayScreen.GameMode.BasicKicksComplete:
                            case GameplayScreen.GameMode.ExtentionsComplete:
                            case GameplayScreen.GameMode.StallsComplete:
                            case GameplayScreen.GameMode.ChallengesComplete:

                                // on to the journey complete screen
                                GameplayScreen.resetLevel = true;

                                //To the end...
                                ExitScreen();
                                break;
                            default:

                                // Any mode not listed above goes to the help view next, so the
                                // controller layout and any unlock caption appear before the
                                // objective view. The delay keeps this press from also closing
                                // help.
                                DelayInput();

                                // on to next game 
                                desiredScreen = GameplayScreen.GameScreenState.HelpScreen;
                                // fade out the applause
                                GameplayScreen.fadeOutApplause = true;

                                break;
                        }
                        break;
                    // A failed challenge goes back through the help view, with the input delay,
                    // before the objective view appears again.
                    case GameplayScreen.GameScreenState.FailScreen:
                        DelayInput();

                        // try again
                        desiredScreen = GameplayScreen.GameScreenState.HelpScreen;
                        break;
                    // The score-multiplier page goes back to the win view at once, with no input
                    // delay.
                    case GameplayScreen.GameScreenState.ScoreDetails:
                        desiredScreen = GameplayScreen.GameScreenState.WinScreen;
                        break;
                    default:
                        break;
                }
            }

            else if (input.IsHelpScreen(ControllingPlayer))
            {
                // Help only acts while the objective view is showing. The gameplay and win views
                // ignore it, and any other view falls out of the switch unchanged.
                switch (desiredScreen)
                {
                    // only show help screen, not pause menu
                    case GameplayScreen.GameScreenState.GameplayScreen:
                    case GameplayScreen.GameScreenState.WinScreen:
                        break;
                    case GameplayScreen.GameScreenState.ObjectiveScreen:
                        // help what needs to be done in the selected level
                        if (Help != null)
                            Help(this, new PlayerIndexEventArgs(player));
                        desiredScreen = GameplayScreen.GameScreenState.HelpScreen;
                        // Marks this help visit so that continuing from help returns to the
                        // objective view without requesting a level reset.
                        viewHelpWithoutReset = true;
                        break;
                }
            }

            else if (input.IsPauseGame(ControllingPlayer) && GameplayScreen.pauseScreenActive == false)
            {
                // This screen is not exited. It stays under the pause menu, and referringScreen
                // lets the pause menu find it again.
                if (Pause != null)
                    Pause(this, new PlayerIndexEventArgs(player));

                // pause screen sends you back here
                PauseMenuScreen.referringScreen = this;
                this.ScreenManager.AddScreen(new PauseMenuScreen(), ControllingPlayer);
            }
        }

        /// <summary>
        /// Starts a new input delay. It is safe to call repeatedly: each call only restarts the
        /// count from zero and greys the Continue label out in black.
        /// </summary>
        void DelayInput()
        {
            delayInput = true;

            inputDelayCounter = 0;

            // show color in the continue menu
            continueButtonColor = Color.Black;
        }

        /// <summary>
        /// Called once per Draw. With maxInputDelay 60, the counter rises 1, 2, … 61 and input
        /// re-enables on the 61st draw after DelayInput. The label turns white again on that same
        /// draw.
        /// </summary>
        void UpdateInputDelayCounter()
        {
            if (delayInput == true)
            {
                // max delay before selecting a menu option
                inputDelayCounter++;
                if (inputDelayCounter > maxInputDelay)
                {
                    delayInput = false;
                    inputDelayCounter = 0;

                    // show color in the continue menu
                    continueButtonColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Renders the view chosen by desiredScreen inside one sprite batch. The delay countdown is
        /// advanced first, so the label colour drawn this frame already reflects it.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            UpdateInputDelayCounter();

            // Fonts are fetched from ScreenManager every frame. The backdrop fade below uses
            // integer math: at full TransitionAlpha of 255 the screens underneath are darkened by
            // 510 / 3 = 170.
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont spriteFont = ScreenManager.Font;
            SpriteFont titleFont = ScreenManager.TitleFont;
            SpriteFont heading = ScreenManager.HeadingFont;

            // Darken down any other screens that were drawn beneath the popup.
            ScreenManager.FadeBackBufferToBlack((TransitionAlpha * 2) / 3);

            // position, scale and playerColumn are scratch values reused by every branch. Each
            // branch assigns them before use.
            Vector2 position;
            float scale = 1;
            float playerColumn;

            // One Begin/End pair wraps every view. With default arguments the batch is deferred,
            // so the layerDepth passed to individual draws doesn't change order, and later draws
            // appear on top.
            spriteBatch.Begin();

            // display menus for different game modes
            switch (desiredScreen)
            {
                // Help view: the Continue prompt, the controller-layout image for the current
                // mode, and, for some modes, a blinking unlock caption.
                case GameplayScreen.GameScreenState.HelpScreen:
                    {
                        string messageAddition = "";

                        buttonScale = 0.4f;
                        buttonTextScale = 0.75f;
                        // The label's measured size is scaled by 0.75 and subtracted from the
                        // title-safe corner. For example, a 120 × 40 label becomes 90 × 30, so it
                        // starts 90 px left of and 30 px above that corner.
                        bottomRightCorner = new Vector2(ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Right, ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Bottom) - spriteFont.MeasureString(continueButtonText) * buttonTextScale;
                        spriteBatch.DrawString(spriteFont, continueButtonText, bottomRightCorner, continueButtonColor, 0,
                                                Vector2.Zero, buttonTextScale, SpriteEffects.None, 0);
                        // The glyph sits 36 px left of and 20 px above the label, drawn at
                        // buttonScale. It ignores the delay colour and is always white.
                        spriteBatch.DrawString(SplashScreen.buttonFont, "'", bottomRightCorner + new Vector2(-36, -20), Color.White, 0,
                                                Vector2.Zero, buttonScale, SpriteEffects.None, 0);
                        
                        Texture2D helpScreen;

                        // Picks the controller-layout texture from the mode family. The first mode
                        // of some families also gets an unlock caption. Any mode not listed uses
                        // the general layout.
                        switch (GameplayScreen.currentGameMode)
                        {
                            case GameplayScreen.GameMode.Basic_InsideKick_1:
                            case GameplayScreen.GameMode.Basic_InsideKick_2:
                                helpScreen = SplashScreen.controllerLayoutInside;
                                break;
                            case GameplayScreen.GameMode.Basic_OutsideKick_1:
                                helpScreen = SplashScreen.controllerLayoutOutside;
                                messageAddition = "Outside Kick Unlocked";
                                break;
                            case GameplayScreen.GameMode.Basic_OutsideKick_2:
                                helpScreen = SplashScreen.controllerLayoutOutside;
                                break;
                            case GameplayScreen.GameMode.Basic_ToeKick_1:
                                helpScreen = SplashScreen.controllerLayoutToe;
                                messageAddition = "Toe Kick Unlocked";
                                break;
                            case GameplayScreen.GameMode.Basic_ToeKick_2:
                            case GameplayScreen.GameMode.Basic_Rally:
                                helpScreen = SplashScreen.controllerLayoutToe;
                                break;
                            case GameplayScreen.GameMode.Reach_Any:
                                messageAddition = "Kick Extentions Unlocked";
                                helpScreen = SplashScreen.controllerLayoutExtention;
                                break;
                            case GameplayScreen.GameMode.Reach_Rally:
                            case GameplayScreen.GameMode.Reach_OutsideKick:
                            case GameplayScreen.GameMode.Reach_ToeKick:
                            case GameplayScreen.GameMode.Crossover_Any:
                            case GameplayScreen.GameMode.Crossover_All:
                            case GameplayScreen.GameMode.Exchange_Any:
                            case GameplayScreen.GameMode.Combo_Rally:
                            case GameplayScreen.GameMode.Exchange_InsideOutside:
                            case GameplayScreen.GameMode.Exchange_ToeInside:
                            case GameplayScreen.GameMode.Exchange_ToeOutside:
                            case GameplayScreen.GameMode.Exchange_Rally:
                            case GameplayScreen.GameMode.Crossover_Inside:
                            case GameplayScreen.GameMode.Crossover_Outside:
                            case GameplayScreen.GameMode.Crossover_Toe:
                            case GameplayScreen.GameMode.Crossover_Rally:
                            case GameplayScreen.GameMode.Accuracy_Rally:
                                helpScreen = SplashScreen.controllerLayoutExtention;
                                break;
                            case GameplayScreen.GameMode.Stall_Any:
                                helpScreen = SplashScreen.controllerLayoutStalls;
                                messageAddition = "Stalls Unlocked";
                                break;
                            case GameplayScreen.GameMode.Stall_All:
                            case GameplayScreen.GameMode.Stall_Extension:
                            case GameplayScreen.GameMode.Stall_Combo_1:
                            case GameplayScreen.GameMode.Stall_Rally_1:
                            case GameplayScreen.GameMode.Stall_Combo_2:
                            case GameplayScreen.GameMode.Stall_Combo_3:
                            case GameplayScreen.GameMode.Stall_Rally_2:
                                helpScreen = SplashScreen.controllerLayoutStalls;
                                break;
                            // Unlike the other families, every trick mode listed here shows the
                            // unlock caption, not only the first one.
                            case GameplayScreen.GameMode.Trick_Any:
                            case GameplayScreen.GameMode.Trick_All:
                            case GameplayScreen.GameMode.Trick_Extension:
                            case GameplayScreen.GameMode.Trick_Combo_1:
                            case GameplayScreen.GameMode.Trick_Rally:
                            case GameplayScreen.GameMode.Trick_Combo_2:
                            case GameplayScreen.GameMode.Trick_InsideKick:
                                messageAddition = "Tricks Unlocked";
                                helpScreen = SplashScreen.controllerLayoutTricks;
                                break;
                            // These two multiplayer modes use a separate layout texture. Every
                            // other multiplayer and freestyle mode falls to the default layout.
                            case GameplayScreen.GameMode.Multiplayer_HotPotato:
                            case GameplayScreen.GameMode.Multiplayer_FootbagNet:
                                helpScreen = SplashScreen.controllerLayoutNoStalls;
                                break;
                            default:
                                helpScreen = SplashScreen.controllerLayout;
                                break;
                        }

                        // Blink cycle with the current delays: after the increment the caption
                        // shows on counts 1 to 59. Counts 60 to 90 are hidden, and on 91 the
                        // counter resets to 0. That gives roughly 59 frames on and 32 off. An
                        // empty caption draws nothing visible.
                        unlockMessageFlash++;
                        if (unlockMessageFlash < textBlinkDelayOn)
                        {
                            // The caption is centred using its width at scale 1.2, matching the
                            // draw scale, and sits at the top of the title-safe area.
                            spriteBatch.DrawString(spriteFont, messageAddition, 
                                                   new Vector2((ScreenManager.GraphicsDevice.Viewport.Width - spriteFont.MeasureString(messageAddition).X * 1.2f) / 2,
                                                               ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top), Color.Yellow, 0,
                                                               Vector2.Zero, 1.2f, SpriteEffects.None, 0);
                        }
                        else if (unlockMessageFlash > textBlinkDelayOff + textBlinkDelayOn)
                        {
                            unlockMessageFlash = 0;
                        }

                        // The layout image is drawn at native size, centred in the full viewport.
                        // Odd leftover pixels are dropped by the integer division.
                        spriteBatch.Draw(helpScreen, new Rectangle((ScreenManager.GraphicsDevice.Viewport.Width - helpScreen.Width) / 2, 
                                                                   (ScreenManager.GraphicsDevice.Viewport.Height - helpScreen.Height) / 2,
                                                                   helpScreen.Width, helpScreen.Height), Color.White);
                        messageAddition = "";
                    }
                    break;
                // Objective view: a centred box with the mode title and up to three objective
                // rows, each with goal icons. It also has Continue and Help prompts, and an
                // optional tip box below.
                case GameplayScreen.GameScreenState.ObjectiveScreen:
                    {
                        string playingTitle = "";
                        string objective1 = "";
                        string objective2 = "";
                        string objective3 = "";
                        string tip = "";

                        // Layout constants in pixels: 32 px square icons with 3 px between them,
                        // and 6 px extra between rows, so each row is 38 px tall.
                        float boxWidth = 0;
                        int iconWidth = 32;
                        int iconShim = 3;
                        int objectiveRowShim = 6;
                        int objectiveRowCount = 0;

                        // no message by default
                        message = "";

                        // Sets the title, objective lines, caption and tip from the current mode.
                        // A mode not listed leaves all of them empty, so only the box, icons and
                        // prompts are drawn.
                        switch (GameplayScreen.currentGameMode)
                        {
                            case GameplayScreen.GameMode.Freestyle:
                                playingTitle = "FREESTYLE";
                                objective1 = " Perform advanced tricks and compete for high score.";
                                message = "";
                                tip = "Complete kicks to charge the meter.  Then press Right Trigger to perform tricks.";
                                break;
                            case GameplayScreen.GameMode.ProFreestyle:
                                playingTitle = "TOURNAMENT";
                                objective1 = " Rack up high scores in this fast-paced timed challenge.";
                                message = "";
                                tip = "Earn extra time and big bonuses by performing new Trick Combos.";
                                break;
                            case GameplayScreen.GameMode.ExtremeFreestyle:
                                playingTitle = "PRO TOURNAMENT";
                                objective1 = " Insane speed requiring lightning fast reflexes.";
                                message = "The Ultimate Challenge:";
                                tip = "Use extensions and stalls to keep the bag from drifting away from your body.";
                                break;
                            case GameplayScreen.GameMode.Hoops:
                                playingTitle = "HOOPS";
                                objective1 = " How many baskets can you make before time runs out?";
                                message = "";
                                tip = "Kick basketballs into the hoop.  Balls can bounce.";
                                break;
                            case GameplayScreen.GameMode.Multiplayer_TeamFreestyle:
                                playingTitle = "TEAM FREESTYLE";
                                objective1 = " Perform advanced tricks as your team competes for high score.";
                                message = "";
                                tip = "Complete kicks to charge the meter.  Then press Right Trigger to perform tricks.";
                                break;
                            case GameplayScreen.GameMode.Multiplayer_FootbagNet:
                                playingTitle = "FOOTBAG NET";
                                objective1 = " Score 9 points to win in this game where Volleyball meets Hacky Sack.";
                                message = "";
                                tip = "Change the distance of your kicks by hitting the bag with the inside or outside of your foot.";
                                break;
                            // Shows the normal Footbag Net text, and also counts draws so that on
                            // the 30th it switches to the playable mode without waiting for
                            // Continue.
                            case GameplayScreen.GameMode.Win_FootbagNet:
                                playingTitle = "FOOTBAG NET";
                                objective1 = " Score 9 points to win in this game where Volleyball meets Hacky Sack.";
                                message = "";
                                tip = "Change the distance of your kicks by hitting the bag with the inside or outside of your foot.";

                                ++delayCounter;
                                if (delayCounter == maxDelay)
                                {
                                    GameplayScreen.resetGameMode(GameplayScreen.GameMode.Multiplayer_FootbagNet);
                                    GameplayScreen.updateTrack = true;
                                }

                                break;
                            case GameplayScreen.GameMode.Multiplayer_HotPotato:
                                playingTitle = "BOMB SQUAD";
                                objective1 = " Kick this bomb to your opponent without dropping it or it will explode!";
                                message = "";
                                tip = "Change the distance of your kicks by hitting the bag with the inside or outside of your foot.";
                                break;
                            case GameplayScreen.GameMode.Multiplayer_HeadToHead:
                                playingTitle = "HEAD TO HEAD";
                                objective1 = " Perform advanced tricks to earn more points than your opponent.";
                                message = "";
                                tip = "Complete kicks to charge the meter.  Then press Right Trigger to perform tricks.";
                                break;
                            case GameplayScreen.GameMode.Win_HeadToHead:
                                playingTitle = "HEAD TO HEAD";
                                objective1 = " Perform advanced tricks to earn more points than your opponent.";
                                message = "";
                                tip = "Complete kicks to charge the meter.  Then press Right Trigger to perform tricks.";

                                ++delayCounter;
                                if (delayCounter == maxDelay)
                                {
                                    GameplayScreen.resetGameMode(GameplayScreen.GameMode.Multiplayer_HeadToHead);
                                    GameplayScreen.updateTrack = true;
                                }

                                break;
                            // Challenge objectives embed the goal counts read from GameplayScreen.
                            // With a primary goal of 10 this row reads " Complete 10 Inside
                            // Kicks". The leading space separates the text from the icons.
                            case GameplayScreen.GameMode.Basic_InsideKick_1:
                                playingTitle = "INSIDE KICK";
                                objective1 = " Complete " + GameplayScreen.primaryVictoryConditionGoal + " Inside Kicks";
                                message = "Challenge 1:";
                                tip = "Kick early and hold foot in place until the sack reaches your foot.";
                                break;
                            // Two-goal challenges fill objective2 from the secondary goal. Whether
                            // that row is drawn depends on the row count computed after the
                            // switch, not on the text.
                            case GameplayScreen.GameMode.Basic_InsideKick_2:
                                playingTitle = "INSIDE KICK";
                                objective1 = " " + GameplayScreen.primaryVictoryConditionGoal + " Inside Kicks on Right side";
                                objective2 = " " + GameplayScreen.secondaryVictoryConditionGoal + " Inside Kicks on Left side";
                                message = "Challenge 2:";
                                break;
                            case GameplayScreen.GameMode.Basic_OutsideKick_1:
                                playingTitle = "OUTSIDE KICK";
                                objective1 = " Complete " + GameplayScreen.primaryVictoryConditionGoal + " Outside Kicks";
                                message = "Challenge 3:";
                                tip = "Use Outside Kicks when the footbag is far from your body.";
                                break;
                            case GameplayScreen.GameMode.Basic_OutsideKick_2:
                                playingTitle = "OUTSIDE KICK";
                                objective1 = " " + GameplayScreen.primaryVictoryConditionGoal + " Outside Kicks on Right side";
                                objective2 = " " + GameplayScreen.secondaryVictoryConditionGoal + " Outside Kicks on Left side";
                                message = "Challenge 4:";
                                break;
                            case GameplayScreen.GameMode.Basic_ToeKick_1:
                                playingTitle = "TOE KICK";
                                objective1 = " Complete " + GameplayScreen.primaryVictoryConditionGoal + " Toe Kicks";
                                message = "Challenge 5:";
                                tip = "Use Toe Kicks when the footbag is in line with your body.";
                                break;
                            case GameplayScreen.GameMode.Basic_ToeKick_2:
                                playingTitle = "TOE KICK";
                                objective1 = " " + GameplayScreen.primaryVictoryConditionGoal + " Toe Kicks on Right side";
                                objective2 = " " + GameplayScreen.secondaryVictoryConditionGoal + " Toe Kicks on Left side";
                                message = "Challenge 6:";
                                break;
                            case GameplayScreen.GameMode.Basic_Rally:
                                playingTitle = "RALLY";
                                objective1 = " Kick the sack " + GameplayScreen.primaryVictoryConditionGoal + " times without dropping it";
                                message = "Challenge 7:";
                                break;
                            case GameplayScreen.GameMode.Reach_InsideKick:
                                playingTitle = "EXTENDED KICKS";
                                objective1 = " Extend " + GameplayScreen.primaryVictoryConditionGoal + " Inside Kicks";
                                message = "Challenge 8:";
                                tip = "Extend the reach of your kicks by moving the Left Stick while holding a kick in place.";
                                break;
                            case GameplayScreen.GameMode.Reach_OutsideKick:
                                playingTitle = "EXTENDED KICKS";
                                objective1 = " Extend " + GameplayScreen.primaryVictoryConditionGoal + " Outside Kicks";
                                message = "Challenge 9:";
                                break;
                            case GameplayScreen.GameMode.Reach_ToeKick:
                                playingTitle = "EXTENDED KICKS";
                                objective1 = " Extend " + GameplayScreen.primaryVictoryConditionGoal + " Toe Kicks";
                                message = "Challenge 10:";
                                break;
                            case GameplayScreen.GameMode.Reach_Any:
                                playingTitle = "EXTENDED KICKS";
                                objective1 = " Extend " + GameplayScreen.primaryVictoryConditionGoal + " Kicks of any kind";
                                message = "Challenge 8:";
                                tip = "Extend the reach of your kicks by moving the Left Stick while holding a kick in place.";
                                break;
                            // Three-goal challenges fill all three rows, each from its own goal
                            // count.
                            case GameplayScreen.GameMode.Reach_All:
                                playingTitle = "EXTENDED KICKS";
                                objective1 = " Extend " + GameplayScreen.primaryVictoryConditionGoal + " Outside Kicks";
                                objective2 = " Extend " + GameplayScreen.secondaryVictoryConditionGoal + " Inside Kicks";
                                objective3 = " Extend " + GameplayScreen.tertiaryVictoryConditionGoal + " Toe Kicks";
                                message = "Challenge 9:";
                                break;
                            case GameplayScreen.GameMode.Reach_Rally:
                                playingTitle = "RALLY";
                                objective1 = " Kick the sack " + GameplayScreen.primaryVictoryConditionGoal + " times without dropping it";
                                objective2 = " Extend " + GameplayScreen.secondaryVictoryConditionGoal + " kicks of any kind";
                                message = "Challenge 10:";
                                break;
                            // These exchange and crossover variants set no caption, so message
                            // stays empty from the reset above the switch.
                            case GameplayScreen.GameMode.Exchange_InsideOutside:
                                playingTitle = "EXCHANGE COMBO";
                                objective1 = " " + GameplayScreen.primaryVictoryConditionGoal + " Inside to Outside combo kicks on same side of body";
                                break;
                            case GameplayScreen.GameMode.Exchange_ToeInside:
                                playingTitle = "EXCHANGE COMBO";
                                objective1 = " " + GameplayScreen.primaryVictoryConditionGoal + " Toe to Inside combo kicks on same side of body";
                                break;
                            case GameplayScreen.GameMode.Exchange_ToeOutside:
                                playingTitle = "EXCHANGE COMBO";
                                objective1 = " " + GameplayScreen.primaryVictoryConditionGoal + " Toe to Outide combo kicks on same side of body";
                                break;
                            case GameplayScreen.GameMode.Exchange_Any:
                                playingTitle = "EXCHANGE COMBO";
                                objective1 = " Complete " + GameplayScreen.primaryVictoryConditionGoal + " Exchange Combos of any kind";
                                message = "Challenge 13:";
                                break;
                            case GameplayScreen.GameMode.Exchange_Rally:
                                playingTitle = "RALLY";
                                objective1 = " Kick the sack " + GameplayScreen.primaryVictoryConditionGoal + " times without dropping it";
                                message = "Challenge 13:";
                                break;
                            case GameplayScreen.GameMode.Crossover_Inside:
                                playingTitle = "CROSSOVER COMBO";
                                objective1 = " " + GameplayScreen.primaryVictoryConditionGoal + " Inside kick combos from one side of the body to the other";
                                break;
                            case GameplayScreen.GameMode.Crossover_Outside:
                                playingTitle = "CROSSOVER COMBO";
                                objective1 = " " + GameplayScreen.primaryVictoryConditionGoal + " Outside kick combos from one side of the body to the other";
                                break;
                            case GameplayScreen.GameMode.Crossover_Toe:
                                playingTitle = "CROSSOVER COMBO";
                                objective1 = " " + GameplayScreen.primaryVictoryConditionGoal + " Toe kick combos from one side of the body to the other";
                                break;
                            case GameplayScreen.GameMode.Crossover_Any:
                                playingTitle = "CROSSOVER COMBO";
                                objective1 = " " + GameplayScreen.primaryVictoryConditionGoal + " Crossover Combos of any kind";
                                message = "Challenge 12:";
                                tip = "Crossover Combo: Two different kicks from opposite sides of the body.";
                                break;
                            case GameplayScreen.GameMode.Crossover_All:
                                playingTitle = "CROSSOVER COMBO";
                                objective1 = " " + GameplayScreen.primaryVictoryConditionGoal + " Outside Crossovers";
                                objective2 = " " + GameplayScreen.primaryVictoryConditionGoal + " Inside Crossovers";
                                objective3 = " " + GameplayScreen.primaryVictoryConditionGoal + " Toe Crossovers";
                                message = "Challenge 12:";
                                tip = "Crossover Combo: Two kicks of the same type but from opposite sides of the body.";
                                break;
                            case GameplayScreen.GameMode.Crossover_Rally:
                                playingTitle = "RALLY";
                                objective1 = " Kick the sack " + GameplayScreen.primaryVictoryConditionGoal + " times without dropping it";
                                message = "Challenge 15:";
                                break;
                            case GameplayScreen.GameMode.Accuracy_Rally:
                                playingTitle = "RALLY";
                                objective1 = " Kick the sack " + GameplayScreen.primaryVictoryConditionGoal + " times using only your foot or ankle";
                                message = "Challenge 16:";
                                tip = "You may now only hit the bag with your foot or ankle.";
                                break;
                            case GameplayScreen.GameMode.Combo_Rally:
                                playingTitle = "RALLY";
                                objective1 = " Kick the sack " + GameplayScreen.primaryVictoryConditionGoal + " times without dropping it";
                                message = "Challenge 14:";
                                break;
                            case GameplayScreen.GameMode.Stall_Any:
                                playingTitle = "STALLS";
                                objective1 = " Complete " + GameplayScreen.primaryVictoryConditionGoal + " Stalls of any kind";
                                message = "Challenge 11:";
                                tip = "Hold Right Trigger while making a kick to stall the sack on your foot.";
                                break;
                            case GameplayScreen.GameMode.Stall_All:
                                playingTitle = "STALLS";
                                objective1 = " " + GameplayScreen.primaryVictoryConditionGoal + " Outside Stalls";
                                objective2 = " " + GameplayScreen.secondaryVictoryConditionGoal + " Inside Stalls";
                                objective3 = " " + GameplayScreen.tertiaryVictoryConditionGoal + " Toe Stalls";
                                message = "Challenge 12:";
                                break;
                            case GameplayScreen.GameMode.Stall_Extension:
                                playingTitle = "STALLS";
                                objective1 = " Extend " + GameplayScreen.primaryVictoryConditionGoal + " Stalls";
                                message = "Challenge 13:";
                                tip = "Aim the footbag by extending your kick before launching from a stall.";
                                break;
                            case GameplayScreen.GameMode.Stall_Combo_1:
                                playingTitle = "STALL COMBO CHAIN";
                                objective1 = " " + GameplayScreen.primaryVictoryConditionGoal + " Combo chains using any stall or kick";
                                message = "Challenge 14:";
                                tip = "Stall Combo:  A stall followed by a kick, ending in another stall.";
                                break;
                            case GameplayScreen.GameMode.Stall_Combo_2:
                                playingTitle = "STALL COMBO CHAINS";
                                objective1 = " " + GameplayScreen.primaryVictoryConditionGoal + " Combo chains using any stall or kick";
                                message = "Challenge 18:";
                                tip = "Stall Combo Chains:  A stall followed by a series of kicks, ending in another stall.";
                                break;
                            case GameplayScreen.GameMode.Stall_Combo_3:
                                playingTitle = "STALL COMBO CHAINS";
                                objective1 = " " + GameplayScreen.primaryVictoryConditionGoal + " Combo chains using any stall or kick";
                                message = "Challenge 20:";
                                break;
                            case GameplayScreen.GameMode.Stall_Rally_1:
                                playingTitle = "RALLY";
                                objective1 = " Kick the sack " + GameplayScreen.primaryVictoryConditionGoal + " times without dropping it";
                                objective2 = " Complete " + GameplayScreen.secondaryVictoryConditionGoal + " Stalls of any kind";
                                message = "Challenge 15:";
                                break;
                            case GameplayScreen.GameMode.Stall_Rally_2:
                                playingTitle = "RALLY";
                                objective1 = " Kick the sack " + GameplayScreen.primaryVictoryConditionGoal + " times without dropping it";
                                message = "Challenge 22:";
                                break;
                            case GameplayScreen.GameMode.Trick_InsideKick:
                                playingTitle = "TRICKS";
                                objective1 = " Perform " + GameplayScreen.primaryVictoryConditionGoal + " Tricks from an Inside Kick";
                                message = "Challenge 23:";
                                tip = "Hold Right Trigger while making a kick to begin a trick move.";
                                break;
                            case GameplayScreen.GameMode.Trick_Any:
                                playingTitle = "TRICKS";
                                objective1 = " Perform " + GameplayScreen.primaryVictoryConditionGoal + " Tricks of any kind";
                                message = "Challenge 16:";
                                tip = "You can launch tricks from stalls once the trick meter is fully charged.";
                                break;
                            case GameplayScreen.GameMode.Trick_All:
                                playingTitle = "TRICKS";
                                objective1 = " Complete " + GameplayScreen.primaryVictoryConditionGoal + " Outside Tricks";
                                objective2 = " Complete " + GameplayScreen.secondaryVictoryConditionGoal + " Inside Tricks";
                                objective3 = " Complete " + GameplayScreen.tertiaryVictoryConditionGoal + " Toe Tricks";
                                message = "Challenge 17:";
                                tip = "Charge the trick meter quickly by performing stall combos.";
                                break;
                            case GameplayScreen.GameMode.Trick_Extension:
                                playingTitle = "MORE TRICKS";
                                objective1 = " Perform " + GameplayScreen.primaryVictoryConditionGoal + " Tricks from extended stalls";
                                message = "Challenge 18:";
                                tip = "Access additional tricks by using the left stick to extend stalls before release.";
                                break;
                            case GameplayScreen.GameMode.Trick_Combo_1:
                                playingTitle = "TRICK COMBO";
                                objective1 = " Perform " + GameplayScreen.primaryVictoryConditionGoal + " Trick Combos";
                                message = "Challenge 19:";
                                tip = "Trick Combo:  A trick followed by a stall or kick made from a different foot position.";
                                break;
                            case GameplayScreen.GameMode.Trick_Combo_2:
                                playingTitle = "TRICK COMBO CHAINS";
                                objective1 = " Perform " + GameplayScreen.primaryVictoryConditionGoal + " Combo chains using any trick or kick";
                                message = "Challenge 24:";
                                tip = "Trick Combo Chains:  A trick followed by one or more kicks, ending in a stall.";
                                break;
                            case GameplayScreen.GameMode.Trick_Rally:
                                playingTitle = "RALLY";
                                objective1 = " Kick the sack " + GameplayScreen.primaryVictoryConditionGoal + " times without dropping it";
                                objective2 = " Complete " + GameplayScreen.secondaryVictoryConditionGoal + " Trick Combos";
                                message = "Challenge 20:";
                                break;
                        }

                        // The row count comes only from the goal numbers: a positive tertiary goal
                        // gives 3 rows even when the secondary goal is 0. All three at 0 give no
                        // rows and an empty box body.
                        if (GameplayScreen.tertiaryVictoryConditionGoal > 0)
                        {
                            objectiveRowCount = 3;
                        }
                        else if (GameplayScreen.secondaryVictoryConditionGoal > 0)
                        {
                            objectiveRowCount = 2;
                        }
                        else if (GameplayScreen.primaryVictoryConditionGoal > 0)
                        {
                            objectiveRowCount = 1;
                        }

                        // Dynamically catch the width of the objective strings to provide boundaries on the objective screen display
                        for (int index = 0; index < objectiveRowCount; index++)
                        {
                            switch (index)
                            {
                                // Box width is the widest row, measured as icon strip plus text.
                                // For example, 4 icons take 4 × 35 = 140 px, so with 300 px of
                                // text the row is 440 px. A row with more icons or longer text
                                // widens the whole box.
                                case 0:
                                    // find the max value of the three possible objective strings on this screen
                                    boxWidth = ((GameplayScreen.primaryGoalIcons.Length * (iconWidth + iconShim)) +
                                                                                   SplashScreen.hudFont.MeasureString(objective1).X);

                                    break;
                                case 1:
                                    // find the max value of the three possible objective strings on this screen
                                    float boxWidth2 = ((GameplayScreen.secondaryGoalIcons.Length * (iconWidth + iconShim)) +
                                                                                                     SplashScreen.hudFont.MeasureString(objective2).X);

                                    if (boxWidth2 > boxWidth)
                                    {
                                        boxWidth = boxWidth2;
                                    }

                                    break;
                                case 2:
                                    // find the max value of the three possible objective strings on this screen
                                    boxWidth2 = ((GameplayScreen.tertiaryGoalIcons.Length * (iconWidth + iconShim)) +
                                                                                  SplashScreen.hudFont.MeasureString(objective3).X);

                                    if (boxWidth2 > boxWidth)
                                    {
                                        boxWidth = boxWidth2;
                                    }

                                    break;
                                default:
                                    break;
                            }
                        }

                        // pretend to have a heading, even not it has content
                        float boxHeight =  (objectiveRowCount * (iconWidth + objectiveRowShim)) +
                                                                    spriteFont.MeasureString(playingTitle).Y +
                                                                    SplashScreen.hudFont.MeasureString("\n").Y * 0.2f + 0;

                        Viewport viewport = ScreenManager.GraphicsDevice.Viewport;

                        Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);

                        // boxHeight, computed above, is the row count × 38 plus the title height
                        // plus a fifth of a hudFont line. Two rows under a 40 px title give 76 +
                        // 40 plus that fraction.
                        Vector2 textSize = new Vector2(boxWidth, boxHeight);

                        // The box is centred horizontally. Dividing the spare height by 2.15
                        // instead of 2 lifts it slightly above centre: with 400 px spare, it
                        // starts at about 186 instead of 200.
                        Vector2 textPosition = new Vector2((viewportSize.X - textSize.X) / 2, (viewportSize.Y - textSize.Y) / 2.15f);

                        // The background rectangle pads the text by 32 px on each side and 16 px
                        // above and below. The casts to int drop fractional pixels.
                        Rectangle backgroundRectangle = new Rectangle((int)textPosition.X - 32,
                                                                      (int)textPosition.Y - 16,
                                                                      (int)textSize.X + 64,
                                                                      (int)textSize.Y + 32);

                        // Scaling white by TransitionAlpha / 255 fades the box and Help prompt
                        // with the screen transition. At 255 they are fully opaque.
                        Color color = Color.White * (TransitionAlpha / 255f);

                        // Fade the popup alpha during transitions.
                        spriteBatch.Draw(SplashScreen.popUpBoxTexture, backgroundRectangle, color);

                        // The caption sits 32 px above the top-left of the box at scale 0.7. When
                        // message is empty nothing appears.
                        spriteBatch.DrawString(spriteFont, message, new Vector2(backgroundRectangle.X, backgroundRectangle.Y - 32), Color.White,
                                                0.0f, Vector2.Zero, 0.7f,
                                                SpriteEffects.None, 0);

                        // stackColumnY is the running top edge of the content. The title uses it,
                        // then it moves down by 1.15 title heights for the first objective row.
                        float stackColumnY = textPosition.Y;

                        // play mode
                        spriteBatch.DrawString(spriteFont, playingTitle, new Vector2(((viewport.Width - spriteFont.MeasureString(playingTitle).X) / 2), 
                                                                                                               stackColumnY), Color.White);

                        // objective 1
                        stackColumnY += spriteFont.MeasureString(playingTitle).Y * 1.15f;

                        // keep the alinement the same for all rows
                        float rowAlignment = 0;

                        // The icon array and text are replaced for each row inside the loop. These
                        // initial values only matter if the loop runs zero times.
                        Rectangle[] iconSequence = GameplayScreen.primaryGoalIcons;
                        string objectiveText = "";

                        // Each row starts 38 px below the previous one. Its text starts right
                        // after that row's own icon strip, so rows with different icon counts have
                        // text at different x positions.
                        for (int index = 0; index < objectiveRowCount; index++)
                        {
                            switch (index)
                            {
                                case 0:
                                    objectiveText = objective1;
                                    rowAlignment = (textPosition.X + (GameplayScreen.primaryGoalIcons.Length * (iconWidth + iconShim)));
                                    iconSequence = GameplayScreen.primaryGoalIcons;
                                    break;
                                case 1:
                                    objectiveText = objective2;
                                    stackColumnY += (iconWidth + objectiveRowShim);
                                    rowAlignment = (textPosition.X + (GameplayScreen.secondaryGoalIcons.Length * (iconWidth + iconShim)));
                                    iconSequence = GameplayScreen.secondaryGoalIcons;
                                    break;
                                case 2:
                                    objectiveText = objective3;
                                    stackColumnY += (iconWidth + objectiveRowShim);
                                    rowAlignment = (textPosition.X + (GameplayScreen.tertiaryGoalIcons.Length * (iconWidth + iconShim)));
                                    iconSequence = GameplayScreen.tertiaryGoalIcons;
                                    break;
                                default:
                                    break;
                            }

                            // The text is raised 4 px relative to the icon row's top edge.
                            spriteBatch.DrawString(SplashScreen.hudFont, objectiveText, new Vector2(rowAlignment, stackColumnY - 4), Color.Yellow);

                            // After the text is placed, rowAlignment goes back to the box's left
                            // edge, so the icons are drawn from the start of the row.
                            rowAlignment = textPosition.X;

                            // Icons are placed by index, not by count drawn. An entry with zero
                            // width is skipped but still keeps its 35 px slot, leaving a gap.
                            for (int indexIcon = 0; indexIcon < iconSequence.Length; indexIcon++)
                            {
                                if (iconSequence[indexIcon].Width > 0)
                                {
                                    // Each icon is cut from the HUD sheet by its source rectangle
                                    // and scaled into a 32 × 32 square. The layerDepth of 1 has no
                                    // effect in this deferred batch.
                                    spriteBatch.Draw(SplashScreen.hudIconSheet, new Rectangle((int)rowAlignment +
                                                                                              (indexIcon * (iconWidth + iconShim)), (int)stackColumnY,
                                                                                              iconWidth, iconWidth), iconSequence[indexIcon], Color.White,
                                                                                              0, Vector2.Zero, SpriteEffects.None, 1);
                                }
                            }
                        }

                        buttonScale = 0.4f;
                        buttonTextScale = 0.75f;

                        // Same bottom-right Continue placement as the help view, using the delay
                        // colour so the label shows black until input is accepted.
                        bottomRightCorner = new Vector2(ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Right, ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Bottom) - spriteFont.MeasureString(continueButtonText) * buttonTextScale;
                        spriteBatch.DrawString(spriteFont, continueButtonText, bottomRightCorner, continueButtonColor, 0,
                                                Vector2.Zero, buttonTextScale, SpriteEffects.None, 0);
                        spriteBatch.DrawString(SplashScreen.buttonFont, "'", bottomRightCorner + new Vector2(-36, -20), Color.White, 0,
                                                Vector2.Zero, buttonScale, SpriteEffects.None, 0);

                        // The Help prompt sits at the bottom-left of the title-safe area, raised
                        // by its scaled text height. Its glyph and text use the transition-faded
                        // colour, not the delay colour.
                        Vector2 helpBottomLeft = new Vector2(ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Left, ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Bottom - spriteFont.MeasureString(helpButtonText).Y * buttonTextScale);

                        spriteBatch.DrawString(SplashScreen.buttonFont, "(", helpBottomLeft + new Vector2(0, -20), color, 0,
                                                Vector2.Zero, buttonScale, SpriteEffects.None, 0);

                        spriteBatch.DrawString(spriteFont, helpButtonText, helpBottomLeft + new Vector2(36, 0), color, 0,
                                                Vector2.Zero, buttonTextScale, SpriteEffects.None, 0);

                        // helpful tip for players who haven't cut their teeth on extentions and stalls yet
                        if (tip != "")
                        {
                            // The tip box reuses textSize, textPosition and backgroundRectangle.
                            // It is laid out after the objective box is drawn, so overwriting them
                            // doesn't affect that box.
                            buttonTextScale = 0.75f;
                            // set up the main box
                            textSize = (SplashScreen.hudFont.MeasureString(tip)) * buttonTextScale;

                            // The tip is centred horizontally and starts 60 px below the bottom of
                            // the objective box. Its box gets the same 32/16 px padding.
                            textPosition = new Vector2((viewportSize.X - textSize.X) / 2, backgroundRectangle.Y + backgroundRectangle.Height + 60);

                            backgroundRectangle = new Rectangle((int)textPosition.X - 32,
                                                                          (int)textPosition.Y - 16,
                                                                          (int)textSize.X + 64,
                                                                          (int)textSize.Y + 32);

                            // Fade the popup alpha during transitions.
                            spriteBatch.Draw(SplashScreen.popUpBoxTexture, backgroundRectangle, color);

                            spriteBatch.DrawString(SplashScreen.hudFont, tip, textPosition,
                                                        Color.LightSteelBlue, 0,
                                                        Vector2.Zero, buttonTextScale, SpriteEffects.None, 0);
                        }

                        break;
                    }
                // Win view. Score-attack modes show a high-score table, the head-to-head and net
                // modes show only Continue, and every other mode shows a challenge-complete score
                // summary.
                case GameplayScreen.GameScreenState.WinScreen:

                    // win game all the way
                    Color scoreColor = Color.White;
                    Color titleColor = Color.Yellow;

                    switch (GameplayScreen.currentGameMode)
                    {
                        case GameplayScreen.GameMode.Freestyle:
                        case GameplayScreen.GameMode.ProFreestyle:
                        case GameplayScreen.GameMode.ExtremeFreestyle:
                        case GameplayScreen.GameMode.Hoops:
                        case GameplayScreen.GameMode.Multiplayer_TeamFreestyle:
                            // second menu item for team freestyle game
                            if (GameplayScreen.currentGameMode == GameplayScreen.GameMode.Multiplayer_TeamFreestyle)
                            {
                                // Team Freestyle shows two names per row, so the columns are
                                // spread by 75 px as described on dualNameOffset.
                                dualNameOffset = 75;
                            }
                            else
                            {
                                dualNameOffset = 0;
                            }

                            message = "High Scores:";
                            scale = 1;

                            // The heading is centred at one quarter of the viewport height by
                            // subtracting half its measured size.
                            position = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2, ScreenManager.GraphicsDevice.Viewport.Height / 4f) - heading.MeasureString(message) / 2 * scale;
                            spriteBatch.DrawString(heading, message, position, Color.White, 0, Vector2.Zero, scale, SpriteEffects.None, 0);

                            //
                            // header column text
                            //

                            message = "RANK";
                            scale = 0.8f;
                            // Header columns for a 1280 px wide viewport with no offset: 1280 /
                            // 3.25 ≈ 393.8, so RANK is at about 372 and PLAYER at about 499. RALLY
                            // is 185 px further at about 684 and SCORE at about 814. Hoops nudges
                            // the last two right by 6 and 16 px in total.
                            position.X = ScreenManager.GraphicsDevice.Viewport.Width / 3.25f - 22;
                            position.X = position.X - dualNameOffset;
                            position.Y = position.Y + 95;
                            spriteBatch.DrawString(SplashScreen.counterFont, message, position, Color.White, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
                            message = "PLAYER";
                            position.X = ScreenManager.GraphicsDevice.Viewport.Width / 3.25f + 105;
                            spriteBatch.DrawString(SplashScreen.counterFont, message, new Vector2(position.X, position.Y), Color.White, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
                            message = "RALLY";
                            position.X = position.X + 185 + dualNameOffset;
                            if (GameplayScreen.currentGameMode == GameplayScreen.GameMode.Hoops)
                            {
                                position.X = position.X + 6;
                            }
                            spriteBatch.DrawString(SplashScreen.counterFont, message, new Vector2(position.X, position.Y), Color.White, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
                            message = "SCORE";
                            position.X = position.X + 130;
                            if (GameplayScreen.currentGameMode == GameplayScreen.GameMode.Hoops)
                            {
                                position.X = position.X + 10;
                            }
                            spriteBatch.DrawString(SplashScreen.counterFont, message, new Vector2(position.X, position.Y), Color.White, 0, Vector2.Zero, scale, SpriteEffects.None, 0);

                            // Moves back up to 10 px below the heading baseline position. The
                            // table rows then step down from there.
                            position.Y = position.Y - 85;

                            if (SplashScreen.highScoreDiskAborted == false)
                            {

                                //
                                // high score list
                                //

                                if (scores == null)
                                {
                                    // make this dynamic based on game modes
                                    String gameRowName = "";
                                    // Picks the storage row name for each mode in this case group.
                                    // The switch covers exactly the five modes the outer case
                                    // admits.
                                    switch (GameplayScreen.currentGameMode)
                                    {
                                        case GameplayScreen.GameMode.Freestyle:
                                            gameRowName = "Freestyle";
                                            break;
                                        case GameplayScreen.GameMode.ProFreestyle:
                                            gameRowName = "Pro Freestyle";
                                            break;
                                        case GameplayScreen.GameMode.ExtremeFreestyle:
                                            gameRowName = "Extreme Freestyle";
                                            break;
                                        case GameplayScreen.GameMode.Hoops:
                                            gameRowName = "Hoops";
                                            break;
                                        case GameplayScreen.GameMode.Multiplayer_TeamFreestyle:
                                            gameRowName = "Team Freestyle";
                                            break;
                                    }

                                    // The query runs only while scores is null, so it happens once
                                    // per screen instance. The applause cue after it also plays
                                    // only once, not every frame.
                                    scores = Storage.Instance.QueryHighscores(null, gameRowName, null, null, 5);

                                    // pick the applause depending on where you finish in the high score table
                                    currentRankPosition = 99;
                                    // == on Highscore compares references unless that type
                                    // overloads it. If several rows match, the last matching index
                                    // is kept. With no match, rank stays at 99.
                                    for (int index = 0; index < scores.Length; index++)
                                    {
                                        if (GameplayScreen.currentSave == scores[index])
                                        {
                                            currentRankPosition = index;
                                        }
                                    }

                                    // Rank 0 gets the large applause, ranks 1 to 4 the medium one,
                                    // and anything else, including the 99 marker, the small one.
                                    switch (currentRankPosition)
                                    {
                                        case 0:
                                            SplashScreen.soundBank.PlayCue("Applause_Large");
                                            break;
                                        case 1:
                                        case 2:
                                        case 3:
                                        case 4:
                                            SplashScreen.soundBank.PlayCue("Applause_Medium");
                                            break;
                                        default:
                                            SplashScreen.soundBank.PlayCue("Applause_Small");
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                // no scores found at all
                                if (currentRankPosition == 99)
                                {
                                    // Without stored scores the player is simply shown as first.
                                    // Setting rank to 1 makes this block run once, so the cue
                                    // plays once and the team name is built once.
                                    currentRankPosition = 1;
                                    SplashScreen.soundBank.PlayCue("Applause_Medium");
                                    if (GameplayScreen.currentGameMode == GameplayScreen.GameMode.Multiplayer_TeamFreestyle)
                                    {
                                        // Sorting the two gamer tags gives the same combined name
                                        // whichever player is in slot 0.
                                        string[] teamArray;
                                        teamArray = new string[2];
                                        teamArray[0] = GameplayScreen.playerArray[0].gamerTag.ToString();
                                        teamArray[1] = GameplayScreen.playerArray[1].gamerTag.ToString();

                                        Array.Sort(teamArray);
                                        combinedPlayerName = teamArray[0] + " & " + teamArray[1];
                                    }
                                }

                                message = "1st";
                                scale = 1.3f;
                                position.Y = position.Y + 60;

                                // The single row uses the same column scheme as the table: rank
                                // label, then the player name 100 px to the right. After that come
                                // right-aligned rally and score columns 250 + 2 × offset and a
                                // further 165 px along.
                                position.X = ScreenManager.GraphicsDevice.Viewport.Width / 3.25f - 20 - dualNameOffset;
                                position.Y = position.Y + 45;
                                scoreColor = titleColor;
                                spriteBatch.DrawString(SplashScreen.counterFont, message, position, scoreColor, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
                                playerColumn = position.X + 100;

                                message = GameplayScreen.playerArray[0].gamerTag;
                                if (GameplayScreen.currentGameMode == GameplayScreen.GameMode.Multiplayer_TeamFreestyle)
                                {
                                    message = combinedPlayerName;
                                }

                                spriteBatch.DrawString(SplashScreen.counterFont, message, new Vector2(playerColumn, position.Y), scoreColor, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
                                message = GameplayScreen.playerArray[0].bestRally.ToString();
                                playerColumn = playerColumn + 250 + 2 * (dualNameOffset);
                                // The rally value is right-aligned to playerColumn by subtracting
                                // its scaled width. A 30 px wide number at scale 1.3 starts 39 px
                                // left of the column.
                                spriteBatch.DrawString(SplashScreen.counterFont, message, new Vector2(playerColumn - SplashScreen.counterFont.MeasureString(message).X * scale, position.Y), scoreColor, 0, Vector2.Zero, scale, SpriteEffects.None, 0);

                                // The custom "#,#" format groups thousands with the current
                                // culture's separator, e.g. 1234567 becomes "1,234,567". A score
                                // of 0 formats as an empty string, so "0" is put back explicitly.
                                message = GameplayScreen.playerArray[0].totalPlayerScore.ToString("#,#");
                                if (message == "")
                                {
                                    message = "0";
                                }

                                playerColumn = playerColumn + 165;
                                spriteBatch.DrawString(SplashScreen.counterFont, message, new Vector2(playerColumn - SplashScreen.counterFont.MeasureString(message).X * scale, position.Y), scoreColor, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
                            }

                            // Table rows begin 60 px below the header. Each row then adds 45 px
                            // before it is drawn.
                            position.Y = position.Y + 60;
                            //
                            // draw top five high scores in table
                            //
                            if (SplashScreen.highScoreDiskAborted == false)
                            {
                                // Each stored row is drawn with a rank label, gamer tag, note and
                                // score. Only indices 0 to 4 have rank labels. A later index would
                                // reuse the label left in message.
                                for (int index = 0; index < scores.Length; index++)
                                {
                                    Highscore row = scores[index];
                                    scale = 1.3f;

                                    switch (index)
                                    {
                                        case 0:
                                            message = "1st";
                                            break;
                                        case 1:
                                            message = "2nd";
                                            break;
                                        case 2:
                                            message = "3rd";
                                            break;
                                        case 3:
                                            message = "4th";
                                            break;
                                        case 4:
                                            message = "5th";
                                            break;
                                        default:
                                            break;
                                    }

                                    position.X = ScreenManager.GraphicsDevice.Viewport.Width / 3.25f - 20 - dualNameOffset;
                                    position.Y = position.Y + 45;

                                    scoreColor = Color.White;

                                    // The row matching the player's save is drawn entirely in the
                                    // title colour. All other rows use white for the rank and
                                    // light steel blue for the rest.
                                    if (currentRankPosition == index)
                                    {
                                        scoreColor = titleColor;
                                    }

                                    spriteBatch.DrawString(SplashScreen.counterFont, message, position, scoreColor, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
                                    playerColumn = position.X + 100;

                                    message = row.Gamertag;
                                    scoreColor = Color.LightSteelBlue;
                                    if (currentRankPosition == index)
                                    {
                                        scoreColor = titleColor;
                                    }
                                    spriteBatch.DrawString(SplashScreen.counterFont, message, new Vector2(playerColumn, position.Y), scoreColor, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
                                    // The row's Note is shown right-aligned under the RALLY
                                    // header, at the same column as the rally value in the
                                    // disk-aborted row.
                                    message = row.Note;
                                    playerColumn = playerColumn + 250 + 2 * (dualNameOffset);
                                    scoreColor = Color.LightSteelBlue;
                                    if (currentRankPosition == index)
                                    {
                                        scoreColor = titleColor;
                                    }
                                    spriteBatch.DrawString(SplashScreen.counterFont, message, new Vector2(playerColumn - SplashScreen.counterFont.MeasureString(message).X * scale, position.Y), scoreColor, 0, Vector2.Zero, scale, SpriteEffects.None, 0);

                                    message = row.Score.ToString("#,#");
                                    if (message == "")
                                    {
                                        message = "0";
                                    }

                                    playerColumn = playerColumn + 165;
                                    scoreColor = Color.LightSteelBlue;
                                    if (currentRankPosition == index)
                                    {
                                        scoreColor = titleColor;
                                    }
                                    spriteBatch.DrawString(SplashScreen.counterFont, message, new Vector2(playerColumn - SplashScreen.counterFont.MeasureString(message).X * scale, position.Y), scoreColor, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
                                }


                                //
                                // push new score down at the bottom of the list
                                //
                                if (currentRankPosition >= scores.Length)
                                {
                                    // A matched rank is always less than scores.Length, so this
                                    // extra row appears only when the save wasn't found, including
                                    // when the table is empty. It sits 60 px below the last row.
                                    position.X = ScreenManager.GraphicsDevice.Viewport.Width / 3.25f - 20 - dualNameOffset;
                                    position.Y = position.Y + 60;

                                    spriteBatch.DrawString(SplashScreen.counterFont, "  -- ", position, titleColor, 0, Vector2.Zero, scale, SpriteEffects.None, 0);

                                    message = GameplayScreen.currentSave.Gamertag;
                                    // The name is placed 80 px past the column base, 20 px left of
                                    // where table names start. The note and score columns then
                                    // follow the same 250 + 2 × offset and 165 px steps,
                                    // right-aligned.
                                    position.X = ScreenManager.GraphicsDevice.Viewport.Width / 3.25f + 80 - dualNameOffset;
                                    spriteBatch.DrawString(SplashScreen.counterFont, message, new Vector2(position.X, position.Y), titleColor, 0, Vector2.Zero, scale, SpriteEffects.None, 0);

                                    message = GameplayScreen.currentSave.Note;
                                    position.X = position.X + (250 + 2 * (dualNameOffset));
                                    spriteBatch.DrawString(SplashScreen.counterFont, message, new Vector2(position.X - SplashScreen.counterFont.MeasureString(message).X * scale, position.Y), titleColor, 0, Vector2.Zero, scale, SpriteEffects.None, 0);

                                    message = GameplayScreen.currentSave.Score.ToString("#,#");
                                    if (message == "")
                                    {
                                        message = "0";
                                    }
                                    position.X = position.X + 165;
                                    spriteBatch.DrawString(SplashScreen.counterFont, message, new Vector2(position.X - SplashScreen.counterFont.MeasureString(message).X * scale, position.Y), titleColor, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
                                }
                            }

                            // Same bottom-right Continue prompt as the other views, in the delay
                            // colour.
                            buttonScale = 0.4f;
                            buttonTextScale = 0.75f;

                            bottomRightCorner = new Vector2(ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Right, ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Bottom) - spriteFont.MeasureString(continueButtonText) * buttonTextScale;
                            spriteBatch.DrawString(spriteFont, continueButtonText, bottomRightCorner, continueButtonColor, 0,
                                                    Vector2.Zero, buttonTextScale, SpriteEffects.None, 0);
                            spriteBatch.DrawString(SplashScreen.buttonFont, "'", bottomRightCorner + new Vector2(-36, -20), Color.White, 0,
                                                    Vector2.Zero, buttonScale, SpriteEffects.None, 0);

                            break;
                        // Multiplayer wins show only the Continue prompt, always in white. These
                        // modes start with no input delay, so white matches the accepting state.
                        case GameplayScreen.GameMode.Multiplayer_HeadToHead:
                        case GameplayScreen.GameMode.Multiplayer_FootbagNet:
                        case GameplayScreen.GameMode.Win_FootbagNet:
                        case GameplayScreen.GameMode.Win_HeadToHead:
                            buttonScale = 0.4f;
                            buttonTextScale = 0.75f;

                            bottomRightCorner = new Vector2(ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Right, ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Bottom) - spriteFont.MeasureString(continueButtonText) * buttonTextScale;
                            spriteBatch.DrawString(spriteFont, continueButtonText, bottomRightCorner, Color.White, 0,
                                                    Vector2.Zero, buttonTextScale, SpriteEffects.None, 0);
                            spriteBatch.DrawString(SplashScreen.buttonFont, "'", bottomRightCorner + new Vector2(-36, -20), Color.White, 0,
                                                    Vector2.Zero, buttonScale, SpriteEffects.None, 0);

                            break;
                        default:
                            // main screen
                            message = "Challenge Complete!";
                            scale = 1;

                            // Challenge-complete heading, centred slightly above the middle of the
                            // screen at height / 2.7.
                            position = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2, ScreenManager.GraphicsDevice.Viewport.Height / 2.7f) - heading.MeasureString(message) / 2 * scale;
                            spriteBatch.DrawString(heading, message, position, Color.White, 0, Vector2.Zero, scale, SpriteEffects.None, 0);

                            // draw menu
                            scale = 1;
                            message = "Level Score:";
                            if (GameplayScreen.currentGameMode == GameplayScreen.GameMode.Hoops)
                            {
                                message = "Points Earned:";
                            }
                            // Labels start 190 px left of centre. Right-aligned values end at
                            // playerColumn, 375 px further right. On a 1280 px viewport that
                            // places labels at 450 and values ending at 825.
                            position.X = ScreenManager.GraphicsDevice.Viewport.Width / 2 - 190;
                            position.Y = position.Y + 90;
                            spriteBatch.DrawString(spriteFont, message, position, Color.LightSteelBlue, 0, Vector2.Zero, scale, SpriteEffects.None, 0);

                            scale = 1.2f;
                            message = GameplayScreen.playerArray[0].totalPlayerScore.ToString("#,#");
                            if (GameplayScreen.currentGameMode == GameplayScreen.GameMode.Hoops)
                            {
                                message = GameplayScreen.hoopScore + "";
                            }
                            playerColumn = position.X + 375;
                            spriteBatch.DrawString(SplashScreen.counterFont, message, new Vector2(playerColumn - SplashScreen.counterFont.MeasureString(message).X * scale, position.Y + 9), Color.LightSteelBlue, 0, Vector2.Zero, scale, SpriteEffects.None, 0);

                            scale = 1;
                            message = "Rally Bonus:";
                            if (GameplayScreen.currentGameMode == GameplayScreen.GameMode.Hoops)
                            {
                                message = "Level Score:";
                            }
                            position.Y = position.Y + 45;
                            spriteBatch.DrawString(spriteFont, message, position, Color.LightSteelBlue, 0, Vector2.Zero, scale, SpriteEffects.None, 0);

                            // The grey breakdown shows best rally times the bonus value. The
                            // number on the right is their product, e.g. 12 × 50 shown as 600.
                            message = "( " + GameplayScreen.playerArray[0].bestRally + " X " + GameplayScreen.rallyBonusValue + " )";
                            if (GameplayScreen.currentGameMode == GameplayScreen.GameMode.Hoops)
                            {
                                message = "  ( " + GameplayScreen.hoopScore + " X " + GameplayScreen.rallyBonusValue + " )";
                            }
                            scale = 0.75f;
                            spriteBatch.DrawString(spriteFont, message, position + new Vector2(170, 9), Color.Gray, 0, Vector2.Zero, scale, SpriteEffects.None, 0);

                            scale = 1.2f;
                            message = (GameplayScreen.playerArray[0].bestRally * GameplayScreen.rallyBonusValue).ToString("#,#");
                            if (GameplayScreen.currentGameMode == GameplayScreen.GameMode.Hoops)
                            {
                                message = (GameplayScreen.hoopScore * GameplayScreen.rallyBonusValue).ToString("#,#");
                            }
                            spriteBatch.DrawString(SplashScreen.counterFont, message, new Vector2(playerColumn - SplashScreen.counterFont.MeasureString(message).X * scale, position.Y + 9), Color.LightSteelBlue, 0, Vector2.Zero, scale, SpriteEffects.None, 0);

                            scale = 1;
                            message = "Total:";
                            position.Y = position.Y + 50;

                            spriteBatch.DrawString(spriteFont, message, position, Color.Yellow, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
                            message = "( Cumulative )";
                            scale = 0.75f;
                            spriteBatch.DrawString(spriteFont, message, position + new Vector2(88, 10), Color.Gray, 0, Vector2.Zero, scale, SpriteEffects.None, 0);

                            scale = 1.2f;
                            // The cumulative total is formatted with the same "#,#" pattern and
                            // drawn in yellow at the same right-aligned column.
                            message = GameplayScreen.totalCumulativeScore.ToString("#,#");

                            spriteBatch.DrawString(SplashScreen.counterFont, message, new Vector2(playerColumn - SplashScreen.counterFont.MeasureString(message).X * scale, position.Y + 9), Color.Yellow, 0, Vector2.Zero, scale, SpriteEffects.None, 0);

                            scale = 0.75f;
                            message = "Continue";
                            // The continue text sits 30 px left of centre, 100 px below the total,
                            // with its glyph 38 px to the left. It is drawn white, not in the
                            // delay colour.
                            position.X = ScreenManager.GraphicsDevice.Viewport.Width / 2 - 30;
                            position.Y = position.Y + 100;
                            spriteBatch.DrawString(spriteFont, message, position, Color.White, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
                            spriteBatch.DrawString(SplashScreen.buttonFont, "'", position + new Vector2(-38, -20), Color.White, 0,
                                                    Vector2.Zero, .4f, SpriteEffects.None, 0);
                            break;
                    }
                    break;
                // Static score-multiplier page. Each row is placed by offsetting a running
                // position: labels go 100 px left of it, multipliers 130 px right, and notes 205
                // px right at a smaller scale.
                case GameplayScreen.GameScreenState.ScoreDetails:
                    message = scoreDetailText + "s";
                    scale = 1;

                    position = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2, ScreenManager.GraphicsDevice.Viewport.Height / 4f) - heading.MeasureString(message) / 2 * scale;
                    spriteBatch.DrawString(heading, message, position, Color.White, 0, Vector2.Zero, scale, SpriteEffects.None, 0);

                    float spriteScale = 0.8f;
                    Color spriteColor = Color.LightSteelBlue;
                    float yIncrement = 34;
                    float lineFeed = 51;

                    Vector2 leftColumn = new Vector2(-100, 0);
                    Vector2 middleColumn = new Vector2(130, 0);
                    Vector2 rightColumn = new Vector2(205, 0);

                    // The first row is 75 px below the heading. Rows then step by lineFeed (51 px)
                    // or yIncrement (34 px), the larger step separating groups of related rows.
                    position = position + new Vector2(0, 75);

                    message = "Toe Kick";
                    spriteBatch.DrawString(spriteFont, message, position + leftColumn, spriteColor, 0, Vector2.Zero, spriteScale, SpriteEffects.None, 0);
                    message = "X1.5";
                    spriteBatch.DrawString(spriteFont, message, position + middleColumn, spriteColor, 0, Vector2.Zero, spriteScale, SpriteEffects.None, 0);

                    position = position + new Vector2(0, lineFeed);

                    message = "Crossover";
                    spriteBatch.DrawString(spriteFont, message, position + leftColumn, spriteColor, 0, Vector2.Zero, spriteScale, SpriteEffects.None, 0);
                    message = "X3";
                    spriteBatch.DrawString(spriteFont, message, position + middleColumn, spriteColor, 0, Vector2.Zero, spriteScale, SpriteEffects.None, 0);

                    spriteScale = 0.7f;
                    spriteColor = Color.LightSteelBlue;
                    message = "(Same kick from the Right and Left)";
                    spriteBatch.DrawString(spriteFont, message, position + rightColumn, spriteColor, 0, Vector2.Zero, spriteScale, SpriteEffects.None, 0);

                    spriteScale = 0.8f;
                    spriteColor = Color.LightSteelBlue;

                    position = position + new Vector2(0, yIncrement);
                    message = "Exchange";
                    spriteBatch.DrawString(spriteFont, message, position + leftColumn, spriteColor, 0, Vector2.Zero, spriteScale, SpriteEffects.None, 0);
                    message = "X5";
                    spriteBatch.DrawString(spriteFont, message, position + middleColumn, spriteColor, 0, Vector2.Zero, spriteScale, SpriteEffects.None, 0);

                    spriteScale = 0.7f;
                    spriteColor = Color.LightSteelBlue;
                    message = "(2 Kicks from different foot positions)";
                    spriteBatch.DrawString(spriteFont, message, position + rightColumn, spriteColor, 0, Vector2.Zero, spriteScale, SpriteEffects.None, 0);

                    spriteScale = 0.8f;
                    spriteColor = Color.LightSteelBlue;

                    position = position + new Vector2(0, lineFeed);

                    message = "Stall";
                    spriteBatch.DrawString(spriteFont, message, position + leftColumn, spriteColor, 0, Vector2.Zero, spriteScale, SpriteEffects.None, 0);
                    message = "X2";
                    spriteBatch.DrawString(spriteFont, message, position + middleColumn, spriteColor, 0, Vector2.Zero, spriteScale, SpriteEffects.None, 0);

                    spriteScale = 0.7f;
                    spriteColor = Color.LightSteelBlue;
                    message = "(next two kicks)";
                    spriteBatch.DrawString(spriteFont, message, position + rightColumn, spriteColor, 0, Vector2.Zero, spriteScale, SpriteEffects.None, 0);

                    spriteScale = 0.8f;
                    spriteColor = Color.LightSteelBlue;

                    position = position + new Vector2(0, yIncrement);
                    message = "Trick";
                    spriteBatch.DrawString(spriteFont, message, position + leftColumn, spriteColor, 0, Vector2.Zero, spriteScale, SpriteEffects.None, 0);
                    message = "X4";
                    spriteBatch.DrawString(spriteFont, message, position + middleColumn, spriteColor, 0, Vector2.Zero, spriteScale, SpriteEffects.None, 0);

                    spriteScale = 0.7f;
                    spriteColor = Color.LightSteelBlue;
                    message = "(next two kicks)";
                    spriteBatch.DrawString(spriteFont, message, position + rightColumn, spriteColor, 0, Vector2.Zero, spriteScale, SpriteEffects.None, 0);

                    spriteScale = 0.8f;
                    spriteColor = Color.LightSteelBlue;

                    position = position + new Vector2(0, lineFeed);

                    message = "Trick Combo";
                    spriteBatch.DrawString(spriteFont, message, position + leftColumn, spriteColor, 0, Vector2.Zero, spriteScale, SpriteEffects.None, 0);
                    message = "X2";
                    spriteBatch.DrawString(spriteFont, message, position + middleColumn, spriteColor, 0, Vector2.Zero, spriteScale, SpriteEffects.None, 0);

                    spriteScale = 0.7f;
                    spriteColor = Color.LightSteelBlue;
                    message = "(once per combo)";
                    spriteBatch.DrawString(spriteFont, message, position + rightColumn, spriteColor, 0, Vector2.Zero, spriteScale, SpriteEffects.None, 0);

                    spriteScale = 0.8f;
                    spriteColor = Color.LightSteelBlue;

                    position = position + new Vector2(0, lineFeed);

                    message = "Tournament";
                    spriteBatch.DrawString(spriteFont, message, position + leftColumn, spriteColor, 0, Vector2.Zero, spriteScale, SpriteEffects.None, 0);
                    message = "X2";
                    spriteBatch.DrawString(spriteFont, message, position + middleColumn, spriteColor, 0, Vector2.Zero, spriteScale, SpriteEffects.None, 0);

                    position = position + new Vector2(0, yIncrement);
                    message = "Head2Head";
                    spriteBatch.DrawString(spriteFont, message, position + leftColumn, spriteColor, 0, Vector2.Zero, spriteScale, SpriteEffects.None, 0);
                    message = "X2";
                    spriteBatch.DrawString(spriteFont, message, position + middleColumn, spriteColor, 0, Vector2.Zero, spriteScale, SpriteEffects.None, 0);

                    position = position + new Vector2(0, yIncrement);
                    message = "Pro Tournament";
                    spriteBatch.DrawString(spriteFont, message, position + leftColumn, spriteColor, 0, Vector2.Zero, spriteScale, SpriteEffects.None, 0);
                    message = "X4";
                    spriteBatch.DrawString(spriteFont, message, position + middleColumn, spriteColor, 0, Vector2.Zero, spriteScale, SpriteEffects.None, 0);

                    // Continue prompt in the delay colour, bottom-right of the title-safe area.
                    buttonScale = 0.4f;
                    buttonTextScale = 0.75f;

                    bottomRightCorner = new Vector2(ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Right, ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Bottom) - spriteFont.MeasureString(continueButtonText) * buttonTextScale;
                    spriteBatch.DrawString(spriteFont, continueButtonText, bottomRightCorner, continueButtonColor, 0,
                                            Vector2.Zero, buttonTextScale, SpriteEffects.None, 0);
                    spriteBatch.DrawString(SplashScreen.buttonFont, "'", bottomRightCorner + new Vector2(-36, -20), Color.White, 0,
                                            Vector2.Zero, buttonScale, SpriteEffects.None, 0);

                    break;
                // Fail view: a heading at height / 2.5, a centred explanation 70 px below it, and
                // a Try Again prompt 100 px below that, all in white.
                case GameplayScreen.GameScreenState.FailScreen:
                    message = "Challenge Failed";
                    scale = 1;
                    position = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2, ScreenManager.GraphicsDevice.Viewport.Height / 2.5f) - heading.MeasureString(message) / 2 * scale;
                    spriteBatch.DrawString(heading, message, position, Color.White, 0, Vector2.Zero, scale, SpriteEffects.None, 0);

                    // draw menu
                    scale = 0.75f;
                    message = "You ran out of footbags";
                    // Centres the line using its width at scale 0.75, matching the draw scale.
                    position.X = ScreenManager.GraphicsDevice.Viewport.Width / 2 - spriteFont.MeasureString(message).X / 2 * scale;
                    position.Y = position.Y + 70;
                    spriteBatch.DrawString(spriteFont, message, position, Color.White, 0, Vector2.Zero, scale, SpriteEffects.None, 0);

                    scale = 0.75f;
                    message = "Try Again";
                    position.X = ScreenManager.GraphicsDevice.Viewport.Width / 2 - 30;
                    position.Y = position.Y + 100;
                    spriteBatch.DrawString(spriteFont, message, position, Color.White, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
                    spriteBatch.DrawString(SplashScreen.buttonFont, "'", position + new Vector2(-38, -20), Color.White, 0,
                                            Vector2.Zero, 0.4f, SpriteEffects.None, 0);

                    break;
                default:
                    break;
            }

            // Closes the single batch opened before the switch. Every view, including an unknown
            // state that draws nothing, passes through here.
            spriteBatch.End();
        }
    }
}
