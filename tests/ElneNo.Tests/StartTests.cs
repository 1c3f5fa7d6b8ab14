using System.Linq;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace ElneNo.Tests
{
    [Collection("Game")]
    public class StartTests
    {
        readonly GameHost host;

        public StartTests(GameHost host) { this.host = host; }

        [Fact]
        public void LoadingRunsToTheEndThenStartOpensTheMainMenuWithItsMusic()
        {
            // As at boot: the splash screen alone.
            SplashScreen splash = host.Get(() =>
            {
                foreach (GameScreen screen in host.Screens.GetScreens())
                    host.Screens.RemoveScreen(screen);
                SplashScreen.customAnimations[(int)SplashScreen.AnimationType.LosePose] = null;
                SplashScreen s = new SplashScreen();
                host.Screens.AddScreen(s, null);
                return s;
            });

            // Start is ignored until every chunk has loaded; the last chunk holds LosePose.
            host.Press(Buttons.Start);
            Assert.Null(host.Find<MainMenuScreen>());

            host.Until(() => SplashScreen.customAnimations.All(a => a != null));
            host.Frames(3);
            host.Press(Buttons.Start);
            host.Until(() => host.Find<MainMenuScreen>() != null);

            Assert.IsType<BackgroundScreen>(host.All[1]);
            Assert.True(host.Get(() => SplashScreen.musicCue.IsPlaying));
        }
    }
}
