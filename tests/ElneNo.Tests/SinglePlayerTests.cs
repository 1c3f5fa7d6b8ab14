using System.Reflection;
using Highscores2;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

using GameMode = ElneNo.GameplayScreen.GameMode;
using GameScreenState = ElneNo.GameplayScreen.GameScreenState;

namespace ElneNo.Tests
{
    [Collection("Game")]
    public class SinglePlayerTests
    {
        readonly GameHost host;

        public SinglePlayerTests(GameHost host) { this.host = host; }

        [Fact]
        public void TutorialStartsAtTheFirstLevelAndAWinMovesOnSavesAndComesBackNextTime()
        {
            host.JoinedMenu(1);
            host.Do(() => Storage.Instance.DeletePlayerSaves("Player 1", "Challenge"));
            GameplayScreen game = Play.FromMenu(host, 0);
            Assert.Equal(GameMode.Basic_InsideKick_1, GameplayScreen.currentGameMode);
            Play.Continue(host);

            // Shortcut: instead of eight inside kicks, the counter is raised to one short of the
            // goal and the last kick is counted by the call a foot's contact makes
            // (Player.CollisionCheck -> GameplayScreen.UpdateVictoryCondition).
            host.Do(() =>
            {
                GameplayScreen.playerArray[0].bestRallyAllTime = 12;
                GameplayScreen.primaryVictoryConditionCounter = GameplayScreen.primaryVictoryConditionGoal - 1;
                GameplayScreen.playerArray[0].currentHitAnimation = SplashScreen.AnimationType.ReadyL_InsideKickR;
                GameplayScreen.UpdateVictoryCondition();
            });

            ObjectivesScreen popup = Play.Popup(host);
            Assert.Equal(GameScreenState.WinScreen, Play.Field<GameScreenState>(popup, "desiredScreen"));
            Assert.Equal(GameMode.Basic_InsideKick_2, GameplayScreen.currentGameMode);
            Highscore[] saved = host.Get(() => Storage.Instance.QueryHighscores("Player 1", "Challenge", null, null, 10));
            Assert.Equal((int)GameMode.Basic_InsideKick_2, Assert.Single(saved).Statistic);

            // A goes on to the next level, set up with its own goals (3 right, 3 left).
            Play.Continue(host);
            Assert.Same(game, host.Top);
            Assert.Equal(3, GameplayScreen.primaryVictoryConditionGoal);
            Assert.Equal(3, GameplayScreen.secondaryVictoryConditionGoal);

            // Next time the ladder starts where it was left, with the best rally of all time
            // though this session's was lower.
            host.JoinedMenu(1);
            Play.FromMenu(host, 0);
            Assert.Equal(GameMode.Basic_InsideKick_2, GameplayScreen.currentGameMode);
            Assert.Equal(12, GameplayScreen.playerArray[0].bestRallyAllTime);
        }

        [Fact]
        public void FreestyleEndsOnTheThirdDropSavesAndShowsTheTable()
        {
            host.JoinedMenu(1);
            host.Do(() => Storage.Instance.DeletePlayerSaves("Player 1", "Freestyle"));
            Play.FromMenu(host, 1);
            Play.Continue(host);
            Player player = host.Get(() => GameplayScreen.playerArray[0]);
            Ball ball = host.Get(() => GameplayScreen.ballArray[0]);

            for (int bags = 3; bags > 0; bags--)
            {
                Assert.Equal(bags, player.ballsRemaining);
                Assert.IsType<GameplayScreen>(host.Top);
                Play.Toss(host, player);
                host.Until(() => ball.ballInPlay);
                host.Until(() => player.ballsRemaining == bags - 1);
            }

            ObjectivesScreen popup = Play.Popup(host);
            Assert.Equal(GameScreenState.WinScreen, Play.Field<GameScreenState>(popup, "desiredScreen"));
            Highscore saved = Assert.Single(host.Get(() => Storage.Instance.QueryHighscores("Player 1", "Freestyle", null, null, 10)));
            Assert.Same(GameplayScreen.currentSave, saved);
            Assert.Equal((int)GameMode.Freestyle, saved.Statistic);

            // The table of the five best, this game's among them.
            host.Until(() => Play.Field<Highscore[]>(popup, "scores") != null);
            Assert.Contains(saved, Play.Field<Highscore[]>(popup, "scores"));
        }

        [Fact]
        public void TournamentIsSoldInTrialAndInTheFullGameIsNinetySecondsOfHeavyGravityAndEndlessBags()
        {
            host.JoinedMenu(1);
            host.Press(Buttons.DPadDown);
            host.Press(Buttons.DPadDown);
            host.Press(Buttons.A);
            Assert.IsType<SalesScreen>(host.Top);

            try
            {
                Guide.IsTrialMode = false;
                GameplayScreen game = Play.Tournament(host, 2, GameMode.ProFreestyle);
                Player player = host.Get(() => GameplayScreen.playerArray[0]);
                Ball ball = player.ball;
                Assert.Equal(0.0013f, ball.gravity);
                Assert.True(ball.gravity > new Ball().gravity);

                // The 90 seconds start with the first toss.
                host.Frames(30);
                Assert.Equal(90f, GameplayScreen.timeRemaining);
                Play.Toss(host, player);
                host.Until(() => GameplayScreen.timeRemaining < 90f);

                // A dropped bag comes back to the hand, and none is counted.
                host.Until(() => ball.ballInPlay);
                host.Until(() => !ball.ballInPlay);
                Assert.Equal(1, player.ballsRemaining);
                Assert.Same(game, host.Top);
                Assert.True(GameplayScreen.timeRemaining > 0);
            }
            finally
            {
                Guide.IsTrialMode = true;
            }
        }

        [Fact]
        public void ProTournamentIsSoldInTrialAndInTheFullGameAFullTrickMeterSetsTheBagOnFireInTheRain()
        {
            host.JoinedMenu(1);
            for (int i = 0; i < 3; i++)
                host.Press(Buttons.DPadDown);
            host.Press(Buttons.A);
            Assert.IsType<SalesScreen>(host.Top);

            try
            {
                Guide.IsTrialMode = false;
                GameplayScreen game = Play.Tournament(host, 3, GameMode.ExtremeFreestyle);
                Player player = host.Get(() => GameplayScreen.playerArray[0]);
                Assert.Equal(0.0022f, player.ball.gravity);
                Assert.Equal(90f, GameplayScreen.timeRemaining);

                // Shortcut: the rally's points are given at once, as the hits of a long rally would.
                host.Do(() => player.rallyScore = (int)Play.Field<float>(game, "pointsToChargeTrickMeter"));
                host.Until(() => player.trickMeterFilled);
                host.Until(() => player.ball.ballModel == SplashScreen.ball_Ember);
                Assert.Contains(Play.Field<GameplayScreen.Background>(game, "currentBackground"),
                    new[] { GameplayScreen.Background.MayanTemple_Negative, GameplayScreen.Background.Russia_Negative });
                host.Until(() => Play.Field<Particle3DSample.ParticleSystem>(game, "rainParticles").Visible);
            }
            finally
            {
                Guide.IsTrialMode = true;
            }
        }

        [Fact]
        public void PlayingTossKickHitStrafeChangeBallAndAvatarAndADropCounts()
        {
            host.JoinedMenu(1);
            GameplayScreen game = Play.FromMenu(host, 1);
            Play.Continue(host);
            Player player = host.Get(() => GameplayScreen.playerArray[0]);
            Ball ball = player.ball;

            // D-pad right: the next ball; D-pad down: a random avatar.
            Ball.BallTexture look = ball.ballGraphic;
            Play.Hold(host, Buttons.DPadRight, () => ball.ballGraphic != look);
            AvatarDescription avatar = player.avatarDescription;
            Play.Hold(host, Buttons.DPadDown, () => player.avatarDescription != avatar);

            // LB tosses the bag; X held as it falls to the foot kicks it back up. The animations
            // are blank, so the avatar keeps its bind pose and a kick connects by timing alone:
            // once the kick's clip has run to its end while X is still held,
            // Player.AnimationManager tests it against the bag every frame (CollisionCheck,
            // spheres about the foot). The bag leaves the hand at x -0.12 and falls past them
            // well after the 0.9 s the kick takes to get there.
            Play.Toss(host, player);
            Play.Hold(host, Buttons.X, () => player.totalHits == 1);
            host.Until(() => Play.Field<string>(game, "numHitsText") == "HITS:  1");

            // The bag falls again past the foot: the drop costs one of the three bags.
            host.Until(() => player.ballsRemaining == 2);
            Assert.Equal(0, player.totalHits);

            // The left stick strafes.
            host.PadOne.Set(VirtualPad.Axis.LeftX, 1f);
            try
            {
                host.Until(() => player.avatarPosition > 0.2f);
            }
            finally
            {
                host.PadOne.Set(VirtualPad.Axis.LeftX, 0f);
            }
        }

        [Fact]
        public void ObjectivesPopupOpensTheGameAContinuesAndYShowsTheControls()
        {
            host.JoinedMenu(1);
            GameplayScreen game = Play.FromMenu(host, 1);
            ObjectivesScreen popup = Play.Popup(host);
            Assert.Equal(GameScreenState.HelpScreen, Play.Field<GameScreenState>(popup, "desiredScreen"));

            Play.PressA(host, popup);
            Assert.Equal(GameScreenState.ObjectiveScreen, Play.Field<GameScreenState>(popup, "desiredScreen"));

            host.Press(Buttons.Y);
            Assert.Equal(GameScreenState.HelpScreen, Play.Field<GameScreenState>(popup, "desiredScreen"));
            Play.PressA(host, popup);
            Assert.Equal(GameScreenState.ObjectiveScreen, Play.Field<GameScreenState>(popup, "desiredScreen"));

            Play.PressA(host, popup);
            host.Until(() => host.Top == game);
            host.Until(() => GameplayScreen.readyForInput);
        }
    }

    /// <summary>
    /// Steps the single-player tests share.
    /// </summary>
    static class Play
    {
        /// <summary>
        /// A field of the game's own, public or not.
        /// </summary>
        internal static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        /// <summary>
        /// From the single-player menu, picks the entry at the given place and waits for the game.
        /// </summary>
        internal static GameplayScreen FromMenu(GameHost host, int entry)
        {
            // No help page left open from a pause menu (a static the popups read).
            host.Do(() => GameplayScreen.pauseScreenActive = false);
            for (int i = 0; i < entry; i++)
                host.Press(Buttons.DPadDown);
            host.Press(Buttons.A);
            host.Until(() => host.Find<GameplayScreen>() != null);
            return host.Find<GameplayScreen>();
        }

        /// <summary>
        /// A full-game tournament entry: the game opens on its objectives for that mode.
        /// </summary>
        internal static GameplayScreen Tournament(GameHost host, int entry, GameMode mode)
        {
            host.JoinedMenu(1);
            GameplayScreen game = FromMenu(host, entry);
            Assert.Equal(mode, GameplayScreen.currentGameMode);
            Assert.Equal(GameScreenState.ObjectiveScreen, Field<GameScreenState>(Popup(host), "desiredScreen"));
            Continue(host);
            return game;
        }

        /// <summary>
        /// Waits for the game's objectives popup.
        /// </summary>
        internal static ObjectivesScreen Popup(GameHost host)
        {
            host.Until(() => host.Top is ObjectivesScreen && !host.Top.IsExiting);
            return (ObjectivesScreen)host.Top;
        }

        /// <summary>
        /// Presses A on the popup once it takes input (it locks itself for a moment after a page).
        /// </summary>
        internal static void PressA(GameHost host, ObjectivesScreen popup)
        {
            host.Until(() => !Field<bool>(popup, "delayInput"));
            host.Press(Buttons.A);
        }

        /// <summary>
        /// Goes through the popup's pages with A until the game is back and takes input.
        /// </summary>
        internal static void Continue(GameHost host)
        {
            ObjectivesScreen popup = Popup(host);
            while (host.Top == popup && !popup.IsExiting)
                PressA(host, popup);
            host.Until(() => host.Top is GameplayScreen && GameplayScreen.readyForInput);
        }

        /// <summary>
        /// LB, once the bag is back in the hand (an earlier press is ignored), held until the toss
        /// begins.
        /// </summary>
        internal static void Toss(GameHost host, Player player)
        {
            host.Until(() => !player.ball.ballInPlay && player.ballInHand && player.ball.ballReplacementDelayCounter == 0);
            Hold(host, Buttons.LeftShoulder, () => player.currentAnimation == SplashScreen.AnimationType.Stand_BallToss);
        }

        /// <summary>
        /// Holds a button of pad one until the condition holds.
        /// </summary>
        internal static void Hold(GameHost host, Buttons button, System.Func<bool> until)
        {
            host.PadOne.Set(button, true);
            try
            {
                host.Until(until);
            }
            finally
            {
                host.PadOne.Set(button, false);
            }
        }
    }
}
