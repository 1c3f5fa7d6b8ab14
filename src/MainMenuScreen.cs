using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;

namespace ElneNo
{
    /// <summary>
    /// The main menu screen is the first thing displayed when the game starts up.
    /// </summary>
    class MainMenuScreen : MenuScreen
    {
        #region Fields
        public static string mainMenuText = "Main Menu";
        #endregion Fields
        #region Methods
        #region Constructor
        /// <summary>
        /// Instantiates a new main menu screen, passing in the string containing the title of
        /// the main menu.  Then sets all the main menu entries that are to be displayed.
        /// Other main menu screens have a Back option and the ability to cancel the main menu, 
        /// but the main menu does not. When the player selects to quit the game, a confirm
        /// message box is displayed that allows the player to change their mind - without this
        /// action the player has no way to return to the main menu screen.
        /// </summary>
        /// <remarks>
        /// This constructor passes the mainMenuText field to the base class as the title
        /// of the main menu.
        /// </remarks>
        public MainMenuScreen() : base(mainMenuText)
        {
            SplashScreen.mainMenu = this;

            // Set the current Rich Presence state of each signed in gamer
            // to indicate they're on the main menu screen
            foreach (var gamer in Gamer.SignedInGamers)
            {
                // Set a Rich Presence along with a group Id for the current gamer
                gamer.Presence.PresenceMode = GamerPresenceMode.OnMenuGeneric;
            }
            // Create our menu entries.
            MenuEntry playGameMenuEntry = new MenuEntry("1 Player");
            MenuEntry twoPlayerMenuEntry = new MenuEntry("2 Players");
            MenuEntry helpAndOptionsMenuEntry = new MenuEntry("Options");
            MenuEntry exitMenuEntry = new MenuEntry("Exit");

            // Hook up menu event handlers.
            playGameMenuEntry.Selected += OnePlayerEntrySelected;
            twoPlayerMenuEntry.Selected += TwoPlayerEntrySelected;
            helpAndOptionsMenuEntry.Selected += HelpAndOptionsEntrySelected;
            exitMenuEntry.Selected += GameLibraryEntrySelected;

            // Set the post card display numbers
            playGameMenuEntry.DisplayPostCards = 1;
            twoPlayerMenuEntry.DisplayPostCards = 2;

            // Add entries to the menu.
            MenuEntries.Add(playGameMenuEntry);
            MenuEntries.Add(twoPlayerMenuEntry);
            MenuEntries.Add(helpAndOptionsMenuEntry);

            // If the player is in trial mode, we should have a "Gameplay Video" option
#if !FOR_XDU
            if (Guide.IsTrialMode)
            {
                MenuEntry gameplayVideo = new MenuEntry("Gameplay Video");
                gameplayVideo.Selected += GameplayVideoEntrySelected;
                MenuEntries.Add(gameplayVideo);
                MenuEntry unlockFullGameMenuEntry = new MenuEntry("Unlock Full Game");
                unlockFullGameMenuEntry.Selected += UnlockGameEntrySelected;
                MenuEntries.Add(unlockFullGameMenuEntry);
            }
#endif

            MenuEntries.Add(exitMenuEntry);
            
        }
        #endregion Constructor
        #region EventHandler Methods
        /// <summary>
        /// Event handler that processes the selection of the 1 Player option.  This event
        /// handler  pushes a new sign in screen with only one player.
        /// </summary>
        /// <param name="sender">The object that selected the One Player menu option</param>
        /// <param name="e">Player One is always the event source.</param>
        void OnePlayerEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new SignInScreen(1), null);
        }
        /// <summary>
        /// Event handler that processes the selection of the 2 Player option.  This event
        /// handler  pushes a new sign in screen with two players.
        /// </summary>
        /// <param name="sender">The object that selected the Two Player menu option</param>
        /// <param name="e">Player One is always the event source.</param>
        void TwoPlayerEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new SignInScreen(2), null);
        }
        /// <summary>
        /// Event handler that processes the selection of the Options option.  This event
        /// handler pushes a new options screen.
        /// </summary>
        /// <param name="sender">The object that selected the Options menu option</param>
        /// <param name="e">Player One is always the event source.</param>
        void HelpAndOptionsEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new OptionsMenuScreen(), e.PlayerIndex);
        }
        /// <summary>
        /// Event handler that processes the selection of the Gameplay Video menu option.
        /// This handler is called only when the game is played in Trial mode.  The
        /// game mode is set to ProLevel and the gameplay video is played in non-interruptible
        /// mode.
        /// </summary>
        /// <param name="sender">The object that selected the Gameplay Video menu option</param>
        /// <param name="e">Player One is always the event source.</param>
        void GameplayVideoEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            GameplayScreen.currentGameMode = GameplayScreen.GameMode.ProLevel;
            SplashScreen.salesVideoPlayed = false;
            ScreenManager.AddScreen(new SalesScreen(), e.PlayerIndex);
        }
        /// <summary>
        /// Event handler that processes the selection of the Unlock Game appliction bar menu option.
        /// This handler is called only when the game is played in Trial mode.  The
        /// This event handler checks to determine if the player is signed into Xbox Live
        /// and has purchase privileges. If the game is valid to purchase on Xbox Live,
        /// the game is purchased.  If not, the player is informed the game cannot be
        /// purchased.  When the user the the game, we create a main menu screen and add it to the stack.
        /// </summary>
        /// <param name="sender">The object that selected the Gameplay Video menu option</param>
        /// <param name="e">Player One is always the event source.</param>
        void UnlockGameEntrySelected(object sender, PlayerIndexEventArgs e)
        {
#if !FOR_XDU
            if (Guide.IsTrialMode)
            {
                // Test for the signed in status and privileges of the signed in user - if PEGI will not
                // allow purchases, offline status ... then we need to catch thrown exceptions so the program does not crash.

                if (Gamer.SignedInGamers[e.PlayerIndex] != null &&
                    Gamer.SignedInGamers[e.PlayerIndex].Privileges.AllowPurchaseContent &&
                    Gamer.SignedInGamers[e.PlayerIndex].IsSignedInToLive)
                {
                    try
                    {
                        Guide.ShowMarketplace(e.PlayerIndex);
                    }
                    catch (Exception)
                    {
                        // We end here if PEGI or offline status exists - we need to message the user appropriately
                        PurchaseFailed();
                    }
                }
                else
                {
                    // User's account's privileges considered purchases unlawful - we need to message the user appropriately.
                    PurchaseFailed();
                    return;
                }
            }
            else
            {
                // User owns the full game so simply go to the main menu.
                ScreenManager.AddScreen(new MainMenuScreen(), e.PlayerIndex);
            }
#endif //!FOR_XDU
        }

        /// <summary>
        /// Displays a popup message box that indicates to the player that his or her purchase
        /// simply cannot be validated.
        /// </summary>
        public void PurchaseFailed()
        {
            MessageBoxScreen purchaseFailedMessageBox = new MessageBoxScreen("Please sign into Xbox Live with your Gold or Silver account.", MessageBoxScreen.ButtonType.PurchaseFailed);
            purchaseFailedMessageBox.Accepted += PurchaseFailedMessageBoxAccepted;
            ScreenManager.AddScreen(purchaseFailedMessageBox, ControllingPlayer);
        }

        /// <summary>
        /// We are throwing a MessageBox prompt for the user to sign in because they entered the Game as a
        /// guest on the Dashboard. Since all Rich Presence, Leaderboards, storage ... features for the
        /// full game will fail, we need to prompt that is not a Guest. If they happen to be a guest, then
        /// they are prompted to sign in. A better option would be to let them complete the trial with
        /// all the Xbox services features. 
        /// </summary>
        void PurchaseFailedMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            // Display the Xbox dashboard blades for the current Xbox player to sign into Xbox Live.
            try
            {
                Guide.ShowSignIn(1, false);
            }
            catch (Exception)
            {
                // Yea... we're in a trial edition of XNA. There is no way to track their signin
                // status, so who cares if anything fails.
            }
        }
        /// <summary>
        /// Event handler for the Tell a Friend menu option.  It takes no action.
        /// </summary>
        /// <param name="sender">The object that selected the Tell a Friend menu option</param>
        /// <param name="e">Player One is always the event source.</param>
        void TellAFriendEntrySelected(object sender, PlayerIndexEventArgs e)
        {
        }
        /// <summary>
        /// Event handler that processes the selection of the Exit menu option.
        /// This event handler  displays a confirmation window to give the player
        /// another chance to reconsider action to exit the game.  If the player
        /// changes his/her mind, s/he can go to the main menu.
        /// </summary>
        /// <param name="sender">The object that selected the Exit menu option</param>
        /// <param name="e">Player One is always the event source.</param>
        void GameLibraryEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            MessageBoxScreen confirmExitMessageBox = new MessageBoxScreen("Are you sure you want to quit this game?", MessageBoxScreen.ButtonType.ExitGame);

            confirmExitMessageBox.Accepted += ConfirmQuitMessageBoxAccepted;

            ScreenManager.AddScreen(confirmExitMessageBox, ControllingPlayer);
            
        }
        /// <summary>
        /// Event handler called when the player confirms s/he wants to exit the game.
        /// In trial mode an exit sales screen is shown; otherwise the game
        /// simply shuts down.
        /// </summary>
        /// <param name="sender">The object that selected the Yes button</param>
        /// <param name="e">Player One is always the event source.</param>
        void ConfirmQuitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
#if !FOR_XDU
            if (Guide.IsTrialMode)
            {
                ScreenManager.AddScreen(new SalesScreenOnExit(), e.PlayerIndex);
            }
            else
#endif
            {
                GameStateManagementGame.Instance.Exit();
            }
        }
        #endregion EventHandler
        #region Implementation
        #region HandleOnCancel
        /// <summary>
        /// Overrides the OnCancel method of the MenuScreen base class.  This particular
        /// implementation has no functional body.
        /// </summary>
        /// <remarks>
        /// Since the base class expects the override for this method to return void, there
        /// is no way to provide a mechanism to exit the main screen - without violating the
        /// defintion of this class so this method does not include any functional body.
        /// </remarks>
        /// <param name="playerIndex">Indicates which kicker is playing the game</param>
        protected override void OnCancel(PlayerIndex playerIndex)
        { }
        #endregion HandleOnCancel
        #region Update
        bool testForPurchase = false;
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
#if !FOR_XDU
            if (IsActive)
            {
                // Continue to check to see if the customer is currently in trial mode
                // This is required if the customer signs into Xbox live and buys the game
                // while actively playing the trial on the current screen
                if (Guide.IsTrialMode)
                {
                    // Indicate that we should check for
                    testForPurchase = true;
                }
                else
                {
                    // Check the value of testForPurchase to determine if currently in trial mode
                    if (testForPurchase)
                    {
                        // Stop checking for trial since we are now full version
                        testForPurchase = false;
                        // Load the gameplay screen since a purchase has been made - using new menu screens since they have changed
                        ScreenManager.AddScreen(new MainMenuScreen(), null);
                        GameplayScreen.closeGame = true;
                        // Exit the current screen.
                        ExitScreen();
                    }
                }
            }
#endif
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }
        #endregion Update
        #endregion Implementation
        #endregion
    }
}
