#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
#endregion

namespace ElneNo
{
    /// <summary>
    /// The options screen is brought up over the top of the main menu
    /// screen, and gives the user a chance to configure the game
    /// in various hopefully useful ways.
    /// </summary>
    class OptionsMenuScreen : MenuScreen
    {
        MenuEntry controlsMenuEntry;
        MenuEntry settingsMenuEntry;
        MenuEntry creditsMenuEntry;
        MenuEntry mainMenuEntry;

        #region Initialization


        /// <summary>
        /// Constructor.
        /// </summary>
        public OptionsMenuScreen() : base("Options")
        {
            // The order in which entries are added below is their on-screen order, top to bottom.
            controlsMenuEntry = new MenuEntry("Controls");
            settingsMenuEntry = new MenuEntry("Settings");
            creditsMenuEntry = new MenuEntry("Credits");
            mainMenuEntry = new MenuEntry("Main Menu");

            // Hook up menu event handlers.
            controlsMenuEntry.Selected += ControlsEntrySelected;
            settingsMenuEntry.Selected += SettingsMenuEntrySelected;
            creditsMenuEntry.Selected += CreditsMenuEntrySelected;
            mainMenuEntry.Selected += MainMenuEntrySelected;

            // Add entries to the menu.
            MenuEntries.Add(controlsMenuEntry);
            MenuEntries.Add(settingsMenuEntry);
            MenuEntries.Add(creditsMenuEntry);
            MenuEntries.Add(mainMenuEntry);
        }


        #endregion

        #region Handle Input


        /// <summary>
        /// Event handler for when the Controls menu entry is selected.
        /// </summary>
        void ControlsEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Sub-screens stack on this one, owned by the pad that chose them, so backing out of
            // one returns to Options.
            ScreenManager.AddScreen(new ControlScreen(), e.PlayerIndex);
        }

        /// <summary>
        /// Event handler for when the Settings menu entry is selected.
        /// </summary>
        void SettingsMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new AudioSettingsScreen(), e.PlayerIndex);
        }
        /// <summary>
        /// Event handler for when the Credits menu entry is selected.
        /// </summary>
        void CreditsMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new CreditsScreen(), e.PlayerIndex);
        }

        void MainMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Exits directly, without going through OnCancel, so the pause-help flag is left
            // untouched and the screen underneath is revealed.
            this.ExitScreen();
        }
        #endregion
    }
}
