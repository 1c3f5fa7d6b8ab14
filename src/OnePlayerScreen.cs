/*
 * Shows the single-player menu with five entries. Each game-mode handler first calls SignInCheck
 * against the player stored in SplashScreen. On success it writes the chosen mode into the static
 * GameplayScreen.currentGameMode and pushes a new GameplayScreen. On failure it pushes a
 * SignInScreen instead. The two tournament entries send trial-mode players to a SalesScreen rather
 * than into gameplay. Every path except the high-score handler closes this menu after adding the
 * next screen.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion


namespace ElneNo
{
    /// <summary>
    /// Single player game mode selection menu screen
    /// </summary>
    class OnePlayerScreen : MenuScreen
    {
        #region Initialization

        /// <summary>
        /// menu screen constructor.
        /// </summary>
        public OnePlayerScreen()
            : base("Single Player")
        {
            // Each construction overwrites this static reference, so it always points at the most
            // recently created single-player menu.
            SplashScreen.singlePlayerMenu = this;

            //create menu entries
            MenuEntry tutorialChallengesMenu_ = new MenuEntry("Tutorial Challenges");
            MenuEntry freestyle = new MenuEntry("Freestyle");
            MenuEntry proFreestyle = new MenuEntry("Tournament");           
            MenuEntry extremeFreestyle = new MenuEntry("Pro Tournament");
            MenuEntry mainMenu_ = new MenuEntry("Main Menu");

            tutorialChallengesMenu_.Message = "Test your skills and unlock new moves";
            freestyle.Message = "Perform advanced tricks";
            proFreestyle.Message = "Bring the heat - High gravity, Unlimited footbags, 90 Seconds";
            extremeFreestyle.Message = "The ultimate challenge";
            mainMenu_.Message = "Return to Main Menu";

            //hook up menu entry handlers
            tutorialChallengesMenu_.Selected += new EventHandler<PlayerIndexEventArgs>(TutorialChallengeEntrySelected);
            freestyle.Selected += new EventHandler<PlayerIndexEventArgs>(FreestyleEntrySelected);
            proFreestyle.Selected += new EventHandler<PlayerIndexEventArgs>(ProFreestyleEntrySelected);
            extremeFreestyle.Selected += new EventHandler<PlayerIndexEventArgs>(ExtremeFreestyleEntrySelected);
            mainMenu_.Selected += new EventHandler<PlayerIndexEventArgs>(MainMenuEntrySelected);

            //add entries to menu
            MenuEntries.Add(tutorialChallengesMenu_);
            MenuEntries.Add(freestyle);
            MenuEntries.Add(proFreestyle);
            MenuEntries.Add(extremeFreestyle);
            MenuEntries.Add(mainMenu_);

        }

        #endregion

        #region Handle Input

        private void TutorialChallengeEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            //check if signed in
            if (SignInCheck(e.PlayerIndex))
            {
                // The mode travels through a static field rather than a constructor argument, so
                // it has to be assigned before the GameplayScreen is created and added.
                GameplayScreen.currentGameMode = GameplayScreen.GameMode.Basic_InsideKick_1;

                // The new screen is added before ExitScreen, so this menu is never removed with
                // nothing to replace it.
                ScreenManager.AddScreen(new GameplayScreen(), e.PlayerIndex);
                ExitScreen();
            }
            //if not, add sign in screen
            else
            {
                // A failed check replaces this menu with the sign-in screen. The player must come
                // back through the menus to choose a mode again.
                ScreenManager.AddScreen(new SignInScreen(1),
                        e.PlayerIndex);
                ExitScreen();
            }
            
        }

        private void FreestyleEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            //check if signed in
            if (SignInCheck(e.PlayerIndex))
            {
                GameplayScreen.currentGameMode = GameplayScreen.GameMode.Freestyle;
                ScreenManager.AddScreen(new GameplayScreen(), e.PlayerIndex);
                ExitScreen();
            }
            //if not, add sign in screen
            else
            {
                ScreenManager.AddScreen(new SignInScreen(1),
                        e.PlayerIndex);
                ExitScreen();
            }
            
        }

        private void ProFreestyleEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            //check if signed in
            if (SignInCheck(e.PlayerIndex))
            {
                // The mode is stored even on the trial path, so currentGameMode is left as
                // ProFreestyle when the sales screen is shown instead.
                GameplayScreen.currentGameMode = GameplayScreen.GameMode.ProFreestyle;
                // Guide.IsTrialMode is the XNA flag for a trial copy of the game. Trial players
                // are sent to the sales screen instead of starting this mode.
                if (Guide.IsTrialMode)
                    ScreenManager.AddScreen(new SalesScreen(), e.PlayerIndex);
                else
                    ScreenManager.AddScreen(new GameplayScreen(), e.PlayerIndex);
                ExitScreen();
            }
            //if not, add sign in screen
            else
            {
                ScreenManager.AddScreen(new SignInScreen(1),
                        e.PlayerIndex);
                ExitScreen();
            }   
            
        }

        private void ExtremeFreestyleEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            //check if signed in
            if (SignInCheck(e.PlayerIndex))
            {
                // The same trial gate applies as for Tournament, and the mode is again recorded
                // before either screen is chosen.
                GameplayScreen.currentGameMode = GameplayScreen.GameMode.ExtremeFreestyle;
                if (Guide.IsTrialMode)
                    ScreenManager.AddScreen(new SalesScreen(), e.PlayerIndex);
                else
                    ScreenManager.AddScreen(new GameplayScreen(), e.PlayerIndex);
                ExitScreen();
            }
            //if not, add sign in screen
            else
            {
                ScreenManager.AddScreen(new SignInScreen(1),
                        e.PlayerIndex);
                ExitScreen();
            }
            
        }

        private void HoopsEntrySelected(object sender, PlayerIndexEventArgs e)
        {
             
        }

        private void EliminationEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // This handler pushes the high-score screen without calling ExitScreen, so this menu
            // stays underneath it.
            ScreenManager.AddScreen(new HighScoreScreen(),
                            e.PlayerIndex);
        }

        private void BombSquadEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            
        }

        /// <summary>
        /// Event handler for when the Main Menu menu entry is selected.
        /// </summary>
        void MainMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // This handler passes null rather than e.PlayerIndex as the controlling player, unlike
            // the game-mode handlers.
            ScreenManager.AddScreen(new MainMenuScreen(), null);
            ExitScreen();
        }

        /// <summary>
        /// The method returns true only when a player 1 record exists and the input came from that
        /// player's controller. If the stored gamer tag is anything other than "Guest", the gamer
        /// signed in on that controller must also exist and carry the same Gamertag. For example, a
        /// "Guest" record on PlayerIndex.Two passes for input from Two but fails for input from
        /// One.
        /// </summary>
        bool SignInCheck(PlayerIndex controllingIndex)
        {
            bool goodController = true;

            // Both checks inside this branch can only turn the result to false, so failing either
            // one rejects the player.
            if (SplashScreen.signedInPlayer1 != null)
            {
                //check if the correct controller is signed in
                if (controllingIndex != SplashScreen.signedInPlayer1.playerControllerID)
                    goodController = false;

                //if a gamerTag has been selected, see if it matches
                if (SplashScreen.signedInPlayer1.gamerTag != "Guest" && 
                    (Gamer.SignedInGamers[SplashScreen.signedInPlayer1.playerControllerID] == null ||
                    Gamer.SignedInGamers[SplashScreen.signedInPlayer1.playerControllerID].Gamertag
                    != SplashScreen.signedInPlayer1.gamerTag))
                    goodController = false;
            }
            else
            {
                // Without a player 1 record, every controller fails the check.
                goodController = false;
            }

            return goodController;
        }


        #endregion
    }
}
