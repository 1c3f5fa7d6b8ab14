using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;
using Mode = ElneNo.GameplayScreen.GameMode;

namespace ElneNo.Tests
{
    [Collection("Game")]
    public class TwoPlayerTests
    {
        readonly GameHost host;

        public TwoPlayerTests(GameHost host) { this.host = host; }

        [Fact]
        public void InTrialBombSquadOpensTheSalesScreenWhileFootbagNetOpensAGame()
        {
            host.JoinedMenu(2);
            host.Press(Buttons.DPadDown);
            host.Press(Buttons.A);
            host.Until(() => host.Top is SalesScreen);
            Assert.Null(host.Find<GameplayScreen>());

            // Back from the sales screen to a fresh two-player menu, where Footbag Net plays.
            host.Press(Buttons.B);
            host.Until(() => host.Top is TwoPlayerScreen && host.Top.IsActive);
            host.Press(Buttons.A);
            host.Until(() => host.Find<GameplayScreen>() != null);
            Assert.Equal(Mode.Multiplayer_FootbagNet, GameplayScreen.currentGameMode);
        }

        [Fact]
        public void FootbagNetServerScoresWhenTheBagLandsOverTheNetAndNinePointsWin()
        {
            StartGame(0, PlayerIndex.One);
            Assert.Equal(Mode.Multiplayer_FootbagNet, GameplayScreen.currentGameMode);
            Assert.Equal(2, GameplayScreen.maxConsecutiveHits);

            // The bag waits in the server's hand, so its side tells who serves. Shortcut: the
            // server already has 8 points, and the served bag is put down on the far side rather
            // than kicked over the net.
            bool leftServes = host.Get(() => GameplayScreen.ball.ballPositionX < 0);
            host.Do(() =>
            {
                if (leftServes)
                    GameplayScreen.netScorePlayer0 = 8;
                else
                    GameplayScreen.netScorePlayer1 = 8;
                Land(GameplayScreen.ball, leftServes ? 1f : -1f);
            });

            host.Until(() => GameplayScreen.currentGameMode == Mode.Win_FootbagNet);
            Assert.Equal(9, leftServes ? GameplayScreen.netScorePlayer0 : GameplayScreen.netScorePlayer1);
            Assert.Equal(0, leftServes ? GameplayScreen.netScorePlayer1 : GameplayScreen.netScorePlayer0);
            host.Until(() => GameplayScreen.displayVictoryScreen);

            // Either pad's A, once the results have shown, opens the objectives for a new match.
            Tap(host.PadTwo, Buttons.A, () => host.Top is ObjectivesScreen);
        }

        [Fact]
        public void BombSquadBlowsUpTheSideTheBombLandsOnAndAStartsTheNextRound()
        {
            Guide.IsTrialMode = false;
            try
            {
                GameplayScreen game = StartGame(1, PlayerIndex.One);
                Assert.Equal(Mode.Multiplayer_HotPotato, GameplayScreen.currentGameMode);

                // Shortcut: the bomb is put down on the right-hand player's side rather than
                // kicked there. That player's avatar is still loading (no renderer) through the
                // blast, the shake and the results, and arrives before the next round.
                Player right = GameplayScreen.playerArray[1];
                AvatarRenderer renderer = right.avatarRenderer;
                host.Do(() =>
                {
                    right.avatarRenderer = null;
                    Land(GameplayScreen.ball, 1f);
                });

                host.Until(() => GameplayScreen.currentGameMode == Mode.Win_HotPotato);
                Assert.True(host.Get(() => GameplayScreen.camera.shaking));
                Assert.InRange(host.Get(() => PieceTests.LiveParticles(Play.Field<ParticleSystem>(game, "explosion"))), 20, 25);
                host.Until(() => GameplayScreen.displayVictoryScreen);
                host.Frames(5);
                host.Do(() => right.avatarRenderer = renderer);
                Assert.Equal(1, Play.Field<int>(game, "bombScorePlayer0"));
                Assert.Equal(0, Play.Field<int>(game, "bombScorePlayer1"));

                Tap(host.PadOne, Buttons.A, () => GameplayScreen.currentGameMode == Mode.Multiplayer_HotPotato);
                host.Until(() => !GameplayScreen.displayVictoryScreen && !GameplayScreen.resetLevel);
                Assert.False(GameplayScreen.ball.ballInPlay);
                Assert.Equal(1, Play.Field<int>(game, "bombScorePlayer0"));
            }
            finally
            {
                Guide.IsTrialMode = true;
            }
        }

        [Fact]
        public void HeadToHeadGivesEachPlayerABagAndTheHigherScoreWinsWhenTheClockRunsOut()
        {
            Guide.IsTrialMode = false;
            try
            {
                StartGame(2, PlayerIndex.One);
                Player[] players = GameplayScreen.playerArray;
                Assert.Equal(Mode.Multiplayer_HeadToHead, GameplayScreen.currentGameMode);
                Assert.NotSame(players[0].ball, players[1].ball);
                Assert.Equal(7, players[0].ballsRemaining);
                Assert.Equal(7, players[1].ballsRemaining);
                Assert.Equal(90f, GameplayScreen.timeRemaining);

                // Both toss their bags; the clock starts with the first toss.
                host.PadOne.Set(Buttons.LeftShoulder, true);
                host.PadTwo.Set(Buttons.LeftShoulder, true);
                host.Frames(3);
                host.PadOne.Set(Buttons.LeftShoulder, false);
                host.PadTwo.Set(Buttons.LeftShoulder, false);
                Assert.True(GameplayScreen.startTimer);
                Assert.InRange(GameplayScreen.timeRemaining, 89f, 90f);
                host.Until(() => players[0].ball.ballInPlay && players[1].ball.ballInPlay);

                // Shortcut: scores stand in for kicks, and the clock is moved on to its last
                // tenth, so both bags land after time is up.
                host.Do(() =>
                {
                    players[0].totalPlayerScore = 100;
                    players[1].totalPlayerScore = 300;
                    GameplayScreen.timeRemaining = 0.1f;
                });

                host.Until(() => GameplayScreen.displayVictoryScreen);
                Assert.Equal(Mode.Win_HeadToHead, GameplayScreen.currentGameMode);
                Assert.Equal(AvatarMouth.Smile, host.Get(() => players[1].customExpression.Mouth));
                Assert.Equal(AvatarMouth.Frown, host.Get(() => players[0].customExpression.Mouth));
            }
            finally
            {
                Guide.IsTrialMode = true;
            }
        }

        [Fact]
        public void TeamFreestyleSharesOneBagPassedToThePartnerAndSavesUnderBothNames()
        {
            Guide.IsTrialMode = false;
            try
            {
                // Player two picks the mode, so its gamertag comes first until the names are sorted.
                StartGame(3, PlayerIndex.Two);
                Player[] players = GameplayScreen.playerArray;
                Assert.Equal(Mode.Multiplayer_TeamFreestyle, GameplayScreen.currentGameMode);
                Assert.Equal("Player 2", players[0].gamerTag);
                Assert.Same(players[0].ball, players[1].ball);
                Assert.Equal(3, GameplayScreen.maxConsecutiveHits);

                // Shortcut: two of the three bags are already spent.
                host.Do(() => players[0].ballsRemaining = 1);

                // The toss from the left goes straight across to the partner, then lands there.
                host.PadTwo.Set(Buttons.LeftShoulder, true);
                host.Frames(3);
                host.PadTwo.Set(Buttons.LeftShoulder, false);
                host.Until(() => players[0].ball.ballInPlay);
                host.Until(() => players[0].ball.ballPositionX > 0.5f);

                host.Until(() => host.Top is ObjectivesScreen);
                Assert.Equal("Player 1 & Player 2", GameplayScreen.currentSave.Gamertag);
                Assert.Contains(GameplayScreen.currentSave,
                    Highscores2.Storage.Instance.QueryHighscores(null, "Team Freestyle", null, null, 5));
            }
            finally
            {
                Guide.IsTrialMode = true;
            }
        }

        [Fact]
        public void AGuestJoinedWithXReadiesWithAAndTeamFreestyleIsSavedUnderGuest()
        {
            Guide.IsTrialMode = false;
            try
            {
                // Player one's pad has a profile and player two's has none.
                Assert.NotNull(host.PadTwo);
                host.Do(() =>
                {
                    if (Gamer.SignedInGamers[PlayerIndex.One] == null)
                        Guide.ShowSignIn(1, false);
                    ((List<SignedInGamer>)typeof(Gamer).GetField("signedInList", BindingFlags.NonPublic | BindingFlags.Static)
                        .GetValue(null)).RemoveAll(gamer => gamer.PlayerIndex == PlayerIndex.Two);
                });
                host.MainMenu();
                host.Press(Buttons.DPadDown);
                host.Press(Buttons.A);
                host.Until(() => host.Top is SignInScreen && host.Top.IsActive);

                // The guest joins and readies before player one has joined.
                host.Press(PlayerIndex.Two, Buttons.X);
                host.Press(PlayerIndex.Two, Buttons.A);
                Assert.Null(Gamer.SignedInGamers[PlayerIndex.Two]);
                host.Press(Buttons.A);
                host.Press(Buttons.A);
                host.Until(() => host.Top is TwoPlayerScreen && host.Top.IsActive);

                for (int i = 0; i < 3; i++)
                    host.Press(Buttons.DPadDown);
                host.Press(Buttons.A);
                Play.Continue(host);
                Player[] players = GameplayScreen.playerArray;
                Assert.Equal(Mode.Multiplayer_TeamFreestyle, GameplayScreen.currentGameMode);
                Assert.Equal("Guest", players[1].gamerTag);

                // Shortcut: two of the three bags are already spent.
                host.Do(() => players[0].ballsRemaining = 1);
                Play.Toss(host, players[0]);
                host.Until(() => host.Top is ObjectivesScreen);
                Assert.Equal("Guest & Player 1", GameplayScreen.currentSave.Gamertag);
            }
            finally
            {
                Guide.IsTrialMode = true;
            }
        }

        /// <summary>
        /// From the two-player menu, picks the entry with the given pad and continues through the
        /// objectives until play is open.
        /// </summary>
        GameplayScreen StartGame(int entry, PlayerIndex pad)
        {
            Assert.NotNull(host.PadTwo);
            host.JoinedMenu(2);
            for (int i = 0; i < entry; i++)
                host.Press(Buttons.DPadDown);
            host.Press(pad, Buttons.A);
            Play.Continue(host);
            return host.Find<GameplayScreen>();
        }

        /// <summary>
        /// Puts the bag, in play and at rest, just above the ground at x.
        /// </summary>
        static void Land(Ball ball, float x)
        {
            ball.ballInPlay = true;
            ball.ballPositionX = x;
            ball.ballPositionY = ball.floorPositionOffset + 0.001f;
            ball.velocityX = 0;
            ball.velocityY = 0;
        }

        /// <summary>
        /// Taps the button on the pad, a few frames down and a few up, until the condition holds.
        /// </summary>
        void Tap(VirtualPad pad, Buttons button, Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!host.Get(condition))
            {
                Assert.True(DateTime.Now < end, "Timed out tapping " + button);
                pad.Set(button, true);
                host.Frames(3);
                pad.Set(button, false);
                host.Frames(3);
            }
        }
    }
}
