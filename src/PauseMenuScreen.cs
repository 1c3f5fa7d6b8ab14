#region Using Statements
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
#endregion

namespace ElneNo
{
    /// <summary>
    /// The pause menu comes up over the top of the game,
    /// giving the player options to resume or quit.
    /// </summary>
    class PauseMenuScreen : MenuScreen
    {
        /// <summary>
        /// Static, so it outlives any one pause menu. On quit it is removed from the manager so it
        /// does not stay beneath the lobby. It may be null.
        /// </summary>
        public static ObjectivesScreen referringScreen;

        #region Initialization

        /// <summary>
        /// Constructor.
        /// </summary>
        public PauseMenuScreen()
            : base("Paused")
        {
            // These flags tell the gameplay screen to fade the applause and to stop play while
            // this menu is up.
            GameplayScreen.fadeOutApplause = true;
            GameplayScreen.gamePaused = true;

            // Flag that there is no need for the game to transition
            // off when the pause menu is on top of it.
            IsPopup = true;

            // In-game effects are cut at once so they do not keep playing under the menu.
            SplashScreen.fxCategory.Stop(AudioStopOptions.Immediate);

            // Create our menu entries.
            MenuEntry resumeGameMenuEntry = new MenuEntry("Resume");
            MenuEntry controlsGameMenuEntry = new MenuEntry("Controls & Objective");
            MenuEntry audioSettingMenuEntry = new MenuEntry("Settings");
            MenuEntry quitGameMenuEntry = new MenuEntry("Quit to Menu");

            // Hook up menu event handlers.
            resumeGameMenuEntry.Selected += OnCancel;
            controlsGameMenuEntry.Selected += OptionsGameMenuEntrySelected;
            audioSettingMenuEntry.Selected += AudioSettingMenuEntrySelected;
            quitGameMenuEntry.Selected += QuitGameMenuEntrySelected;

            // Add entries to the menu.
            MenuEntries.Add(resumeGameMenuEntry);

            // Result screens for completed and won modes get no "Controls & Objective" entry. In
            // every other mode it sits between Resume and Settings, so the entry positions differ
            // by mode.
            switch (GameplayScreen.currentGameMode)
            {
                case GameplayScreen.GameMode.BasicKicksComplete:
                case GameplayScreen.GameMode.ExtentionsComplete:
                case GameplayScreen.GameMode.StallsComplete:
                case GameplayScreen.GameMode.ChallengesComplete:
                case GameplayScreen.GameMode.Win_FootbagNet:
                case GameplayScreen.GameMode.Win_HotPotato:
                case GameplayScreen.GameMode.Win_HeadToHead:
                    break;
                default:
                    MenuEntries.Add(controlsGameMenuEntry);
                    break;
            }
            MenuEntries.Add(audioSettingMenuEntry);
            MenuEntries.Add(quitGameMenuEntry);
        }

        #endregion

        #region Handle Input


        
        /// <summary>
        /// Event handler for when the Quit Game menu entry is selected.
        /// </summary>
        void QuitGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            MessageBoxScreen confirmQuitMessageBox = new MessageBoxScreen(
                                                                "Are you sure you want to quit to the Main menu?");

            confirmQuitMessageBox.Accepted += ConfirmQuitMessageBoxAccepted;

            ScreenManager.AddScreen(confirmQuitMessageBox, ControllingPlayer);
        }

        /// <summary>
        /// Event handler for when the Options Game menu entry is selected.
        /// </summary>
        void OptionsGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Applause is stopped and set back to full volume, so a half-finished fade does not
            // carry into the next screen. The fade flag is cleared to match.
            SplashScreen.applauseCategory.Stop(AudioStopOptions.Immediate);
            SplashScreen.applauseCategory.SetVolume(SplashScreen.maxFxVolume);
            SplashScreen.applauseVolume = SplashScreen.maxFxVolume;
            GameplayScreen.fadeOutApplause = false;

            // Marks that the help screen came from the pause menu. MenuScreen.OnCancel clears it
            // again.
            GameplayScreen.pauseScreenActive = true;

            this.ScreenManager.AddScreen(new ObjectivesScreen(GameplayScreen.GameScreenState.HelpScreen),
                                         ControllingPlayer);

            // The help screen replaces this menu instead of stacking on it.
            this.ExitScreen();
        }

        /// <summary>
        /// Event handler for when the Audio Setting menu entry is selected.
        /// </summary>
        void AudioSettingMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            SplashScreen.applauseCategory.Stop(AudioStopOptions.Immediate);
            SplashScreen.applauseCategory.SetVolume(SplashScreen.maxFxVolume);
            SplashScreen.applauseVolume = SplashScreen.maxFxVolume;
            GameplayScreen.fadeOutApplause = false;

            // Settings stacks on top and this menu stays underneath, so backing out returns here.
            this.ScreenManager.AddScreen(new AudioSettingsScreen(), e.PlayerIndex);
        }


        /// <summary>
        /// Event handler for when the user selects ok on the "are you sure
        /// you want to quit" message box. This uses the loading screen to
        /// transition from the game back to the main menu screen.
        /// </summary>
        void ConfirmQuitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            // Menu music starts before the screens change, so it plays through the move to the
            // lobby.
            SplashScreen.musicCue = SplashScreen.soundBank.GetCue("MusicMenuLoop");
            SplashScreen.musicCue.Play();
            SplashScreen.fxCategory.Stop(AudioStopOptions.Immediate);
            SplashScreen.applauseCategory.Stop(AudioStopOptions.Immediate);

            // Multiplayer modes and their win screens return to the two-player lobby with no
            // controlling player, so any pad can use it. All other modes return to the one-player
            // lobby, owned by the pad that confirmed.
            switch (GameplayScreen.currentGameMode)
            {
                case GameplayScreen.GameMode.Multiplayer_TeamFreestyle:
                case GameplayScreen.GameMode.Multiplayer_HeadToHead:
                case GameplayScreen.GameMode.Multiplayer_HotPotato:
                case GameplayScreen.GameMode.Multiplayer_FootbagNet:
                case GameplayScreen.GameMode.Win_FootbagNet:
                case GameplayScreen.GameMode.Win_HotPotato:
                case GameplayScreen.GameMode.Win_HeadToHead:
                    this.ScreenManager.AddScreen(new TwoPlayerScreen(), null);
                    // Signals the gameplay screen to close itself. This menu exits on its own.
                    GameplayScreen.closeGame = true;
                    if (referringScreen != null)
                    {
                        this.ScreenManager.RemoveScreen(referringScreen);
                    }
                    this.ExitScreen();
                    break;
                default:
                    this.ScreenManager.AddScreen(new OnePlayerScreen(), e.PlayerIndex);
                    GameplayScreen.closeGame = true;
                    if (referringScreen != null)
                    {
                        this.ScreenManager.RemoveScreen(referringScreen);
                    }
                    this.ExitScreen();
                    break;
            }
        }


        #endregion

        #region Draw


        /// <summary>
        /// Draws the pause menu screen. This darkens down the gameplay screen
        /// that is underneath us, and then chains to the base MenuScreen.Draw.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Darken down any other screens that were drawn beneath the popup.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);

            // Draw the menu.
            base.Draw(gameTime);
        }


        #endregion
    }
}
