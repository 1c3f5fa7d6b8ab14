/*
 * Checks, through the host passed in by the "Game" collection, that Start is ignored during
 * loading and afterwards leaves the main menu last among the screens, above a background screen,
 * with the splash music playing.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace ElneNo.Tests
{
    /// <summary>
    /// xUnit runs test classes in the same named collection one at a time, not in parallel.
    /// </summary>
    [Collection("Game")]
    public class StartTests
    {
        readonly GameHost host;

        public StartTests(GameHost host) { this.host = host; }

        [Fact]
        public void LoadingRunsToTheEndThenStartOpensTheMainMenuWithItsMusic()
        {
            host.Boot();

            // Start is ignored until every chunk has loaded.
            host.Press(Buttons.Start);
            Assert.Null(host.Find<MainMenuScreen>());

            host.PressStart();

            GameScreen[] screens = host.All;
            Assert.IsType<MainMenuScreen>(screens[screens.Length - 1]);
            Assert.IsType<BackgroundScreen>(screens[screens.Length - 2]);
            Assert.True(host.Get(() => SplashScreen.musicCue.IsPlaying));
        }
    }
}
