/*
 * Builds the two-player menu and routes each choice into a game. The constructor registers this
 * screen in a static on SplashScreen and wires five menu entries to handlers. Each game-mode
 * handler first calls SignInCheck against the two players stored on SplashScreen. If the check
 * passes, it stores the chosen mode in the static GameplayScreen.currentGameMode and pushes the
 * next screen. If it fails, it pushes a SignInScreen. In both cases the handler then calls
 * ExitScreen so this menu leaves the stack.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace ElneNo
{
    class TwoPlayerScreen : MenuScreen
    {

        public TwoPlayerScreen()
            : base("2 Players")
        {
            // Each construction overwrites this static, so it always refers to the most recently
            // built two-player menu.
            SplashScreen.multiplayerMenu = this;

            MenuEntry FootbagNETEntry = new MenuEntry("Footbag Net");
            MenuEntry HotPotatoEntry = new MenuEntry("Bomb Squad");
            MenuEntry Head2HeadEntry = new MenuEntry("Head 2 Head");
            MenuEntry TeamFreestyleEntry = new MenuEntry("Team Freestyle");
            MenuEntry MainMenuEntry = new MenuEntry("Main Menu");

            TeamFreestyleEntry.Message = "Perform tricks together with a single footbag";
            Head2HeadEntry.Message = "Tournament competition using two separate footbags";
            HotPotatoEntry.Message = "Kick the bomb back to your opponent's side before it explodes";
            FootbagNETEntry.Message = "Compete in a game of Volleyball using a footbag";
            MainMenuEntry.Message = "Return to Main Menu";

            TeamFreestyleEntry.Selected += TeamFreestyleEntrySelected;
            FootbagNETEntry.Selected += NetEntrySelected;
            Head2HeadEntry.Selected += Head2HeadEntrySelected;
            HotPotatoEntry.Selected += HotPotatoEntrySelected;
            MainMenuEntry.Selected += MainMenuEntrySelected;

            // The order of these Add calls sets the order of MenuEntries, independent of the order
            // in which the entries were created and wired above.
            MenuEntries.Add(FootbagNETEntry);
            MenuEntries.Add(HotPotatoEntry);
            MenuEntries.Add(Head2HeadEntry);
            MenuEntries.Add(TeamFreestyleEntry);
            MenuEntries.Add(MainMenuEntry);
       }

        void TeamFreestyleEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            if (SignInCheck(e.PlayerIndex))
            {
                // The mode is recorded before either screen is pushed, so it is also set when
                // trial mode diverts to the SalesScreen.
                GameplayScreen.currentGameMode = GameplayScreen.GameMode.Multiplayer_TeamFreestyle;
                if(Guide.IsTrialMode)
                    ScreenManager.AddScreen(new SalesScreen(), e.PlayerIndex);
                else
                    ScreenManager.AddScreen(new GameplayScreen(), e.PlayerIndex);
                // Called after AddScreen so the new screen is queued before this menu starts to
                // exit.
                ExitScreen();
            }
            else
            {
                // When the check fails, no mode is stored; the player is sent to sign in, and 2 is
                // passed for this two-player menu.
                ScreenManager.AddScreen(new SignInScreen(2), e.PlayerIndex);
                ExitScreen();
            }
        }

        void Head2HeadEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            if (SignInCheck(e.PlayerIndex))
            {
                // Same flow as Team Freestyle; only the stored mode differs.
                GameplayScreen.currentGameMode = GameplayScreen.GameMode.Multiplayer_HeadToHead;
                if (Guide.IsTrialMode)
                    ScreenManager.AddScreen(new SalesScreen(), e.PlayerIndex);
                else
                    ScreenManager.AddScreen(new GameplayScreen(), e.PlayerIndex);
                ExitScreen();
            }
            else
            {
                ScreenManager.AddScreen(new SignInScreen(2), e.PlayerIndex);
                ExitScreen();
            }
        }
        
        void HotPotatoEntrySelected(object sender, PlayerIndexEventArgs e)
        {

            if (SignInCheck(e.PlayerIndex))
            {
                // Same flow as Team Freestyle; only the stored mode differs.
                GameplayScreen.currentGameMode = GameplayScreen.GameMode.Multiplayer_HotPotato;
                if (Guide.IsTrialMode)
                    ScreenManager.AddScreen(new SalesScreen(), e.PlayerIndex);
                else
                    ScreenManager.AddScreen(new GameplayScreen(), e.PlayerIndex);
                ExitScreen();
            }
            else
            {
                ScreenManager.AddScreen(new SignInScreen(2), e.PlayerIndex);
                ExitScreen();
            }
        }

        void HoopEntrySelected(object sender, PlayerIndexEventArgs e)
        {
        }
        void NetEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            if (SignInCheck(e.PlayerIndex))
            {
                // This mode has no Guide.IsTrialMode branch, so a passing check always goes
                // directly to GameplayScreen.
                GameplayScreen.currentGameMode = GameplayScreen.GameMode.Multiplayer_FootbagNet;
                ScreenManager.AddScreen(new GameplayScreen(), e.PlayerIndex);
                ExitScreen();
            }
            else
            {
                ScreenManager.AddScreen(new SignInScreen(2), e.PlayerIndex);
                ExitScreen();
            }
        }
        void MainMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Passes null rather than e.PlayerIndex when pushing the main menu.
            ScreenManager.AddScreen(new MainMenuScreen(), null);
            ExitScreen();
        }

        /// <summary>
        /// Returns true only when both player slots are filled, the controller that made the choice
        /// belongs to one of the two players, and each non-"Guest" player's controller still has a
        /// signed-in gamer with the stored gamertag. For example, if player 1 is on controller One
        /// and player 2 is a Guest on Two, a press from Three fails.
        /// </summary>
        bool SignInCheck(PlayerIndex controllingIndex)
        {
            // Starts true, and each failed test clears it. There is no early return, so every
            // check still runs after one fails.
            bool signedIn = true;

            if (SplashScreen.signedInPlayer1 != null && SplashScreen.signedInPlayer2 != null)
            {
                // Ensure that person that pressed 'start'/'buy' or a person associated with them is playing 
                    if (controllingIndex != SplashScreen.signedInPlayer1.playerControllerID && controllingIndex != SplashScreen.signedInPlayer2.playerControllerID)
                    {
                        signedIn = false;
                    }

                // Make sure signed in controllers are attached to the right people
                if (SplashScreen.signedInPlayer1.gamerTag != "Guest")
                {
                    // SignedInGamers is indexed by the stored PlayerIndex and gives null when no
                    // profile is signed in there. The null test comes first, so the ||
                    // short-circuit keeps Gamertag from being read on null.
                    if (Gamer.SignedInGamers[SplashScreen.signedInPlayer1.playerControllerID] == null ||
                        Gamer.SignedInGamers[SplashScreen.signedInPlayer1.playerControllerID].Gamertag != SplashScreen.signedInPlayer1.gamerTag)
                    {
                        signedIn = false;
                    }
                }
                if (SplashScreen.signedInPlayer2.gamerTag != "Guest")
                {
                    if (Gamer.SignedInGamers[SplashScreen.signedInPlayer2.playerControllerID] == null ||
                        Gamer.SignedInGamers[SplashScreen.signedInPlayer2.playerControllerID].Gamertag != SplashScreen.signedInPlayer2.gamerTag)
                    {
                        signedIn = false;
                    }
                }
            }
            else
            {
                // If either player slot is empty, the check fails.
                signedIn = false;
            }            

            return signedIn;
        }
    }
}
