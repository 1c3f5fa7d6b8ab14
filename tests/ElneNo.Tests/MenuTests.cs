/*
 * Drives the game's menus through the shared GameHost by pressing pad buttons and then checking
 * which screen is on top of the screen stack. Most tests start from the main menu or from a player
 * menu reached by joining, move through entries with the D-pad, and confirm with A or back out
 * with B. They also check the static fields on SplashScreen, GameplayScreen and Guide that the
 * screens read and write. Since every test uses the same running game, a test that changes shared
 * state either resets it itself or puts it back in a finally block.
 */
using System.Linq;
using Highscores2;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace ElneNo.Tests
{
    /// <summary>
    /// Tests in the Game collection run one at a time against the same host, so each can assume no
    /// other test is pressing buttons or changing statics at the same time.
    /// </summary>
    [Collection("Game")]
    public class MenuTests
    {
        /// <summary>
        /// The shared game the tests drive. xUnit passes it to the constructor.
        /// </summary>
        readonly GameHost host;

        public MenuTests(GameHost host) { this.host = host; }

        [Fact]
        public void TheMainMenuWrapsAroundAndOpensTheChosenEntry()
        {
            host.MainMenu();

            // Up from the first entry wraps to the last, Exit, which asks first.
            host.Press(Buttons.DPadUp);
            host.Press(Buttons.A);
            // No wait is needed here: the confirmation box is already on top once the press
            // returns.
            Assert.IsType<MessageBoxScreen>(host.Top);

            host.Press(Buttons.B);
            // Until is needed because the box transitions off over several frames before the main
            // menu is on top again.
            host.Until(() => host.Top is MainMenuScreen);

            // Down from the last entry wraps to the first, 1 Player.
            host.Press(Buttons.DPadDown);
            host.Press(Buttons.A);
            Assert.IsType<SignInScreen>(host.Top);
        }

        [Fact]
        public void JoinSignsInJoinsAndReadiesIntoTheSinglePlayerMenu()
        {
            MenuScreen menu = host.JoinedMenu(1);

            Assert.IsType<OnePlayerScreen>(menu);
            Assert.Equal(PlayerIndex.One, menu.ControllingPlayer);
            // Signing in copies the gamer tag of the gamer in slot One, and the next line checks
            // that it keeps the same gamer object.
            Assert.Equal("Player 1", SplashScreen.signedInPlayer1.gamerTag);
            Assert.Same(Gamer.SignedInGamers[PlayerIndex.One], SplashScreen.signedInPlayer1.signedInGamer);
        }

        [Fact]
        public void JoinAsGuestWithX()
        {
            host.MainMenu();
            host.Press(Buttons.A);
            // The wait covers the sign-in screen's transition, so that the X and A presses below
            // reach it rather than the main menu.
            host.Until(() => host.Top is SignInScreen && host.Top.IsActive);

            host.Press(Buttons.X);
            host.Press(Buttons.A);
            host.Until(() => host.Top is OnePlayerScreen);

            Assert.Equal("Guest", SplashScreen.signedInPlayer1.gamerTag);
            // A guest has a tag but no signed-in gamer behind it.
            Assert.Null(SplashScreen.signedInPlayer1.signedInGamer);
        }

        [Fact]
        public void TheSinglePlayerMenuSendsAnUnjoinedPadToJoinAndReturnsToTheMainMenu()
        {
            host.JoinedMenu(1);
            // Clearing the player makes pad one unjoined again, so the menu's second entry sends
            // it back to sign in rather than into play.
            host.Do(() => SplashScreen.signedInPlayer1 = null);

            host.Press(Buttons.DPadDown);
            host.Press(Buttons.A);
            host.Until(() => host.Top is SignInScreen);

            host.JoinedMenu(1);
            host.Press(Buttons.DPadUp);
            host.Press(Buttons.A);
            // Waiting for the one-player screen to be gone as well shows that it was removed, not
            // just covered by the main menu.
            host.Until(() => host.Top is MainMenuScreen && host.Find<OnePlayerScreen>() == null);
        }

        [Fact]
        public void TwoReadyPadsOpenTheTwoPlayerMenu()
        {
            // The two-player case needs a second virtual pad. Without one, the join below could
            // never ready two players.
            Assert.NotNull(host.PadTwo);
            MenuScreen menu = host.JoinedMenu(2);

            Assert.IsType<TwoPlayerScreen>(menu);
            Assert.NotEqual(SplashScreen.signedInPlayer1.playerControllerID, SplashScreen.signedInPlayer2.playerControllerID);
        }

        [Fact]
        public void OptionsOpenTheControlsAndTwoPagesOfCredits()
        {
            Options();

            host.Press(Buttons.A);
            Assert.IsType<ControlScreen>(host.Top);
            host.Press(Buttons.A);
            host.Until(() => host.Top is OptionsMenuScreen);

            // Credits is the third entry, two steps down from Controls.
            host.Press(Buttons.DPadDown);
            host.Press(Buttons.DPadDown);
            host.Press(Buttons.A);
            Assert.IsType<CreditsScreen>(host.Top);
            host.Press(Buttons.A);
            // The first A turns to the second credits page, so the same screen type stays on top.
            // Only the second A leaves.
            Assert.IsType<CreditsScreen>(host.Top);
            host.Press(Buttons.A);
            host.Until(() => host.Top is OptionsMenuScreen);

            // The options menu keeps Credits selected after returning, so one more step down
            // reaches the entry that goes back to the main menu.
            host.Press(Buttons.DPadDown);
            host.Press(Buttons.A);
            host.Until(() => host.Top is MainMenuScreen);
        }

        [Fact]
        public void SettingsAreSavedOnAcceptAndRestoredAtTheNextStart()
        {
            Options();
            host.Press(Buttons.DPadDown);
            host.Press(Buttons.A);
            // Audio settings is the second entry of the options menu.
            host.Until(() => host.Top is AudioSettingsScreen && host.Top.IsActive);

            // X restores the defaults; then the left stick raises the music one step, and moves
            // down to Vibration and turns it off.
            host.Press(Buttons.X);
            Stick(VirtualPad.Axis.LeftX, 1);
            Stick(VirtualPad.Axis.LeftY, 1);
            Stick(VirtualPad.Axis.LeftY, 1);
            Stick(VirtualPad.Axis.LeftX, -1);
            // The change takes effect at once, before A accepts and saves it.
            Assert.False(SplashScreen.vibrationActive);
            host.Press(Buttons.A);
            host.Until(() => host.Top is OptionsMenuScreen);

            // Settings are stored as a highscore entry under the game-settings board. The saved
            // statistic of 12 comes back as a maximum music volume of 1.2 after the restart below.
            Highscore saved = host.Get(() => Storage.Instance.QueryHighscores("Game Settings", "Audio Settings", null, null, 1)[0]);
            Assert.Equal(12, saved.Statistic);

            // The next start reads them back.
            host.Do(() =>
            {
                // Putting the defaults back before booting means the assertions below can only
                // pass if the boot reads the saved entry.
                SplashScreen.maxMusicVolume = SplashScreen.defaultMaxMusicVolume;
                SplashScreen.vibrationActive = true;
            });
            host.Boot();
            host.PressStart();
            Assert.Equal(1.2f, SplashScreen.maxMusicVolume, 3);
            Assert.False(SplashScreen.vibrationActive);
            // The low music volume is derived from the maximum: 1.2 × 0.4 = 0.48, checked to three
            // decimal places.
            Assert.Equal(1.2f * 0.4f, SplashScreen.lowMusicVolume, 3);
        }

        /// <summary>
        /// Opens the options menu, the third main-menu entry, and waits until it is active so later
        /// presses reach it.
        /// </summary>
        void Options()
        {
            host.MainMenu();
            host.Press(Buttons.DPadDown);
            host.Press(Buttons.DPadDown);
            host.Press(Buttons.A);
            host.Until(() => host.Top is OptionsMenuScreen && host.Top.IsActive);
        }

        /// <summary>
        /// Pushes one stick axis for three frames and then releases it for three frames. The
        /// release lets the next push count as a new single step instead of one held push.
        /// </summary>
        void Stick(VirtualPad.Axis axis, float value)
        {
            host.PadOne.Set(axis, value);
            host.Frames(3);
            host.PadOne.Set(axis, 0);
            host.Frames(3);
        }

        [Fact]
        public void ExitInTrialShowsTheExitSalesScreenWhoseStoreAsksToSignIn()
        {
            host.MainMenu();
            host.Press(Buttons.DPadUp);
            host.Press(Buttons.A);
            // The first A opens the exit confirmation and the second confirms it. In trial mode
            // this leads to the exit sales screen instead of quitting.
            host.Press(Buttons.A);
            host.Until(() => host.Top is SalesScreenOnExit && host.Top.IsActive);

            host.Press(Buttons.Y);
            MessageBoxScreen box = Assert.IsType<MessageBoxScreen>(host.Top);

            // The purchase-failed box only takes select.
            host.Press(Buttons.B);
            // B leaves the same box on top.
            Assert.Same(box, host.Top);
            host.Press(Buttons.A);
            host.Until(() => host.Top is SalesScreenOnExit);
            Assert.True(Guide.IsTrialMode);

            // Bought while it shows: one main menu takes its place.
            int menus = host.All.OfType<MainMenuScreen>().Count();
            try
            {
                Guide.IsTrialMode = false;
                host.Until(() => host.Find<SalesScreenOnExit>() == null);
                Assert.Equal(menus + 1, host.All.OfType<MainMenuScreen>().Count());
            }
            finally
            {
                // Trial mode is put back even if the wait fails, since later tests in the shared
                // game expect trial.
                Guide.IsTrialMode = true;
            }
        }

        [Fact]
        public void TheSalesScreenPlaysTheMovieWithoutMusicThenThePostcardsAndCannotSell()
        {
            host.MainMenu();
            // The music is started first, so the test can show that the sales screen stops it and
            // that leaving starts it again.
            host.Do(() => SplashScreen.musicCue.Play());
            // Three steps down reach the fourth entry, which opens the sales screen.
            for (int i = 0; i < 3; i++)
                host.Press(Buttons.DPadDown);
            host.Press(Buttons.A);
            host.Until(() => host.Top is SalesScreen);

            Assert.False(host.Get(() => SplashScreen.musicCue.IsPlaying));
            Assert.False(SplashScreen.salesVideoPlayed);
            // Gives the movie its full length plus five seconds to finish before the postcards.
            host.Until(() => SplashScreen.salesVideoPlayed, SplashScreen.video.Duration.TotalSeconds + 5);

            host.Press(Buttons.A);
            // In trial here the purchase cannot go through, so A on the postcards only raises a
            // box.
            Assert.IsType<MessageBoxScreen>(host.Top);
            host.Press(Buttons.A);
            host.Until(() => host.Top is SalesScreen);

            host.Press(Buttons.B);
            host.Until(() => host.Top is MainMenuScreen);
            Assert.True(host.Get(() => SplashScreen.musicCue.IsPlaying));
            Assert.True(Guide.IsTrialMode);
        }

        [Fact]
        public void PauseResumesOrQuitsToTheMenuAfterConfirmation()
        {
            host.JoinedMenu(1);
            // Starts a one-player game from the joined menu and gets past the screens before play,
            // so Start reaches the gameplay screen.
            Play.FromMenu(host, 1);
            Play.Continue(host);

            host.Press(Buttons.Start);
            Assert.IsType<PauseMenuScreen>(host.Top);
            // Pausing also sets the static paused flag.
            Assert.True(GameplayScreen.gamePaused);
            host.Press(Buttons.B);
            host.Until(() => host.Top is GameplayScreen);

            host.Press(Buttons.Start);
            host.Press(Buttons.DPadUp);
            host.Press(Buttons.A);
            Assert.IsType<MessageBoxScreen>(host.Top);
            host.Press(Buttons.A);
            host.Until(() => host.Top is OnePlayerScreen);
            // The game is removed separately from the menu reaching the top, so the test waits for
            // both.
            host.Until(() => host.Find<GameplayScreen>() == null);
        }

        [Fact]
        public void MessageBoxesAcceptOrCancel()
        {
            host.MainMenu();
            // Each button gets a new box. The two counts show that A only accepts and B only
            // cancels.
            int accepted = 0, cancelled = 0;
            foreach (Buttons button in new[] { Buttons.A, Buttons.B })
            {
                MessageBoxScreen box = new MessageBoxScreen("?");
                box.Accepted += (s, e) => accepted++;
                box.Cancelled += (s, e) => cancelled++;
                host.Do(() => host.Screens.AddScreen(box, PlayerIndex.One));
                host.Press(button);
                // Waits until the box has left the stack before the next box is added, so the two
                // presses never overlap.
                host.Until(() => !host.All.Contains(box));
            }
            Assert.Equal(1, accepted);
            Assert.Equal(1, cancelled);
        }

        [Fact]
        public void TheHighScoreScreenShowsOverTheMenuAndLeavesOnSelectOrCancel()
        {
            host.MainMenu();
            // Adds one score so the high-score screen has an entry to show.
            host.Do(() => Storage.Instance.AddHighscore(new Highscore(new System.DateTime(Timing.NowTicks), "Player 1", "Freestyle", 500, 3, ""), false));
            foreach (Buttons button in new[] { Buttons.A, Buttons.B })
            {
                host.Do(() => host.Screens.AddScreen(new HighScoreScreen(), PlayerIndex.One));
                host.Frames(15);
                // After fifteen frames the menu below is still Active, so the high-score screen
                // lies over it without covering it.
                Assert.Equal(ScreenState.Active, host.Find<MainMenuScreen>().ScreenState);
                host.Press(button);
                host.Until(() => host.Find<HighScoreScreen>() == null);
            }
        }
    }
}
