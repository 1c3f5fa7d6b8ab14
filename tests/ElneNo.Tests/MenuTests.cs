using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace ElneNo.Tests
{
    [Collection("Game")]
    public class MenuTests
    {
        readonly GameHost host;

        public MenuTests(GameHost host) { this.host = host; }

        [Fact]
        public void JoinSignsInJoinsAndReadiesIntoTheSinglePlayerMenu()
        {
            MenuScreen menu = host.JoinedMenu(1);

            Assert.IsType<OnePlayerScreen>(menu);
            Assert.Equal(PlayerIndex.One, menu.ControllingPlayer);
            Assert.Equal("Player 1", SplashScreen.signedInPlayer1.gamerTag);
            Assert.Same(Gamer.SignedInGamers[PlayerIndex.One], SplashScreen.signedInPlayer1.signedInGamer);
        }

        [Fact]
        public void TwoReadyPadsOpenTheTwoPlayerMenu()
        {
            Assert.NotNull(host.PadTwo);
            MenuScreen menu = host.JoinedMenu(2);

            Assert.IsType<TwoPlayerScreen>(menu);
            Assert.NotEqual(SplashScreen.signedInPlayer1.playerControllerID, SplashScreen.signedInPlayer2.playerControllerID);
        }
    }
}
