/*
 * Checks the game's single-player rules: how each level is set up, how it is won and lost, how
 * kicks collide, score and stall, how the bag moves, how ladder progress is saved, and which popup
 * page opens first. Every test starts from Start, which builds a GameplayScreen the way the menu
 * does, or from the menu itself. The test then either drives frames with pad one or sets the
 * game's static fields and calls its methods directly inside host.Do or host.Get. The game keeps
 * its state in statics such as currentGameMode, playerArray and ballArray, so any value a test
 * leaves behind carries into the next test. That is why each game begins through Start, and why
 * held buttons and trial mode are reset in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Highscores2;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

using Anim = ElneNo.SplashScreen.AnimationType;
using GameMode = ElneNo.GameplayScreen.GameMode;
using GameScreenState = ElneNo.GameplayScreen.GameScreenState;
using StallState = ElneNo.Player.StallState;

namespace ElneNo.Tests
{
    /// <summary>
    /// xUnit runs the classes of one collection one after another, never in parallel. That matters
    /// here because every test writes the same static game fields.
    /// </summary>
    [Collection("Game")]
    public class RuleTests
    {
        readonly GameHost host;

        /// <summary>
        /// The host is shared by the whole "Game" collection, so its screens, pad and storage
        /// persist from test to test.
        /// </summary>
        public RuleTests(GameHost host) { this.host = host; }

        // The animations are blank, so the avatar (at x 0) stands in the stand-in skeleton's bind
        // pose. The left inside kick (InsideL_4, what X gives with the bag on the left) then tests
        // the bag against spheres on the right foot (bone 21): its second at (0.01, 0.16), its
        // third, which only the wide levels use, at (-0.02, 0.24); radius 0.04, as the bag.
        static readonly Vector2 footSphere = new Vector2(-0.01f, 0.16f);

        /// <summary>
        /// Opens a game of the mode for the controller the way the single-player menu does, past
        /// its opening popup; unless told to keep it, with no ladder progress saved for the
        /// controller's profile (it would take the first level's place).
        /// </summary>
        GameplayScreen Start(GameMode mode, PlayerIndex controller = PlayerIndex.One, bool keepProgress = false)
        {
            host.JoinedMenu(1);
            // The whole set-up runs in one host.Get, between two frames of the game, so no update
            // ever sees the statics half set.
            return host.Get(() =>
            {
                // Popups read this static, so a pause menu left open by an earlier test would
                // change the page the new game opens on. Play.FromMenu clears it for the same
                // reason.
                GameplayScreen.pauseScreenActive = false;
                // The saves are keyed by gamertag, or by "Guest" when the controller has no
                // signed-in profile. For example, PlayerIndex.Four has no profile and deletes the
                // Guest ladder.
                if (!keepProgress)
                {
                    Gamer gamer = Gamer.SignedInGamers[controller];
                    Storage.Instance.DeletePlayerSaves(gamer != null ? gamer.Gamertag : "Guest", "Challenge");
                }
                // The mode is a static and is set before the screen is added, so everything done
                // while the screen is added sees this mode.
                GameplayScreen.currentGameMode = mode;
                GameplayScreen game = new GameplayScreen();
                host.Screens.AddScreen(game, controller);
                // Setting the state to GameplayScreen here skips the opening popup that a menu
                // start would show.
                GameplayScreen.activeScreen = GameScreenState.GameplayScreen;
                return game;
            });
        }

        /// <summary>
        /// Both properties read the arrays on every call, so they follow whatever objects the game
        /// holds after a level reset.
        /// </summary>
        static Player Player { get { return GameplayScreen.playerArray[0]; } }

        static Ball Ball { get { return GameplayScreen.ballArray[0]; } }

        #region Level set-up and win/lose rules

        /// <summary>
        /// Parameters are typed object and cast inside the test. Each earlier level differs in some
        /// value, so a value carried over would show. For example, ExtremeFreestyle → Freestyle
        /// must come back to 3 bags and gravity 0.00095. Freestyle → ProFreestyle must give 1 bag,
        /// gravity 0.0013, a goal of 39 and a trick meter of 2000.
        /// </summary>
        [Theory]
        [InlineData(GameMode.ExtremeFreestyle, GameMode.Freestyle, 3, 0.00095f, 1, 1000f, false)]
        [InlineData(GameMode.Freestyle, GameMode.ProFreestyle, 1, 0.0013f, 39, 2000f, false)]
        [InlineData(GameMode.Freestyle, GameMode.Basic_InsideKick_1, 5, 0.0008f, 8, 1000f, true)]
        [InlineData(GameMode.Basic_InsideKick_1, GameMode.Reach_Any, 5, 0.00085f, 6, 1000f, true)]
        [InlineData(GameMode.ExtremeFreestyle, GameMode.Stall_Combo_2, 5, 0.00095f, 5, 1000f, false)]
        public void ALevelIsSetUpWithItsOwnValuesAndNothingOfTheLevelBefore(object before, object mode,
            int bags, float gravity, int goal, float trickMeter, bool stallsLocked)
        {
            GameplayScreen game = Start((GameMode)before);
            host.Do(() =>
            {
                // The new mode and the reset request are set in one step, so the reset always sees
                // the new mode.
                GameplayScreen.currentGameMode = (GameMode)mode;
                GameplayScreen.resetLevel = true;
            });
            // The game clears resetLevel once it has rebuilt the level; the values are read only
            // after that.
            host.Until(() => !GameplayScreen.resetLevel);

            Assert.Equal(bags, Player.ballsRemaining);
            Assert.Equal(gravity, Ball.gravity);
            Assert.Equal(goal, GameplayScreen.primaryVictoryConditionGoal);
            // The trick meter threshold is private, so it is read by reflection.
            Assert.Equal(trickMeter, Play.Field<float>(game, "pointsToChargeTrickMeter"));
            Assert.Equal(stallsLocked, Player.lockStalls);
        }

        // Goals: 8 inside kicks; 3 right and 3 left; 5 outside kicks; 3 right and 3 left toe kicks.
        [Theory]
        [InlineData(GameMode.Basic_InsideKick_1, 7, 0, Anim.ReadyR_InsideKickL, GameMode.Basic_InsideKick_2)]
        [InlineData(GameMode.Basic_InsideKick_1, 7, 0, Anim.ReadyR_ToeR, GameMode.Basic_InsideKick_1)]
        [InlineData(GameMode.Basic_InsideKick_2, 9, 2, Anim.ReadyL_InsideKickR, GameMode.Basic_InsideKick_2)]
        [InlineData(GameMode.Basic_InsideKick_2, 9, 2, Anim.ReadyR_InsideKickL, GameMode.Basic_OutsideKick_1)]
        [InlineData(GameMode.Basic_OutsideKick_1, 4, 0, Anim.ReadyL_OutsideKickL, GameMode.Basic_OutsideKick_2)]
        [InlineData(GameMode.Basic_ToeKick_2, 2, 3, Anim.ReadyR_ToeR, GameMode.Basic_Rally)]
        public void TheLastKickThatCountsWinsTheLevelAndNamesTheNext(object level, int primary, int secondary,
            object kick, object after)
        {
            Start((GameMode)level);

            // The call a foot's contact makes (Player.CollisionCheck).
            host.Do(() =>
            {
                // The counters are set one short of the goal. In Basic_InsideKick_1 (goal 8), 7
                // plus a left inside kick makes 8 and moves on to Basic_InsideKick_2, while a toe
                // kick counts nothing. In Basic_InsideKick_2, primary is already past its goal of
                // 3, so only the left kick, which takes the other count from 2 to 3, ends the
                // level.
                GameplayScreen.primaryVictoryConditionCounter = primary;
                GameplayScreen.secondaryVictoryConditionCounter = secondary;
                Player.currentHitAnimation = (Anim)kick;
                GameplayScreen.UpdateVictoryCondition();
            });

            Assert.Equal((GameMode)after, GameplayScreen.currentGameMode);
            // If the mode did not change, no win happened and the game screen stays active;
            // otherwise the win popup is asked for.
            Assert.Equal(after.Equals(level) ? GameScreenState.GameplayScreen : GameScreenState.WinScreen, GameplayScreen.activeScreen);
        }

        [Theory]
        [InlineData(GameMode.Basic_OutsideKick_1, GameScreenState.FailScreen)]
        [InlineData(GameMode.Freestyle, GameScreenState.WinScreen)]
        public void TheLastBagOnTheFloorEndsTheGame(object mode, object result)
        {
            Start((GameMode)mode);
            host.Do(() =>
            {
                // With one bag left, a bag at floor height that is in play counts as the last
                // drop. The off-screen flag is set so the test can check that the popup clears it.
                Player.ballsRemaining = 1;
                Ball.ballInPlay = true;
                Ball.ballPositionY = Ball.floorPositionOffset;
                Ball.ballKickedOffScreen = true;
            });

            // A basic level fails on its last drop, but Freestyle ends as a win, because it has no
            // goal to miss.
            ObjectivesScreen popup = Play.Popup(host);
            Assert.Equal((GameScreenState)result, Play.Field<GameScreenState>(popup, "desiredScreen"));
            Assert.Equal(0, Player.ballsRemaining);
            // The popup puts out the flaming bag.
            Assert.False(Ball.ballKickedOffScreen);
        }

        [Theory]
        [InlineData(GameMode.ProFreestyle, "Pro Freestyle")]
        [InlineData(GameMode.ExtremeFreestyle, "Extreme Freestyle")]
        public void ATournamentEndsWhenTheClockRunsOutWithTheBagInHandAndIsSavedUnderItsName(object mode, string name)
        {
            Start((GameMode)mode);
            host.Do(() =>
            {
                // With the timer running and 0.2 s left, the clock runs out within a few frames
                // without any toss.
                GameplayScreen.startTimer = true;
                GameplayScreen.timeRemaining = 0.2f;
            });

            ObjectivesScreen popup = Play.Popup(host);
            Assert.Equal(GameScreenState.WinScreen, Play.Field<GameScreenState>(popup, "desiredScreen"));
            // The clock stops at exactly zero rather than going below it.
            Assert.Equal(0f, GameplayScreen.timeRemaining);
            Assert.Equal(name, GameplayScreen.currentSave.Game);
            Assert.Equal("Player 1", GameplayScreen.currentSave.Gamertag);
        }

        #endregion

        #region Kicks: collision, scoring and stalls

        /// <summary>
        /// Starts the mode with X held, so the left inside kick stands at its end, where it
        /// collides, then makes the given changes and puts the bag at the given place, in play.
        /// </summary>
        void KickAt(GameMode mode, Vector2 bag, Action setUp)
        {
            // The pad is read only once the game takes input, so X is set only after
            // readyForInput.
            Start(mode);
            host.Until(() => GameplayScreen.readyForInput);
            host.PadOne.Set(Buttons.X, true);
            // InsideL_4 is the end of the left inside kick; the 20 further frames let its clip
            // reach the point where the foot is tested against the bag.
            host.Until(() => Player.currentAnimation == Anim.InsideL_4);
            host.Frames(20);
            // Set-up and bag placement happen in one step, so the first collision test already
            // sees both.
            host.Do(() =>
            {
                setUp();
                Ball.ballPositionX = bag.X;
                Ball.ballPositionY = bag.Y;
                Ball.ballInPlay = true;
            });
        }

        /// <summary>
        /// Called from finally so that X or the trigger is never left held on the shared pad after
        /// a failed assert.
        /// </summary>
        void ReleasePad()
        {
            host.PadOne.Set(Buttons.X, false);
            host.PadOne.Set(VirtualPad.Axis.RightTrigger, 0f);
        }

        /// <summary>
        /// Contact means the centres are within 0.08, the two radii added together. (-0.01, 0.16)
        /// lies on the second sphere and always hits. (0.02, 0.25) is 0.041 from the third sphere
        /// but 0.091 from the second, so it hits only when wide detection is on. (0.3, 0.16) is far
        /// from both spheres.
        /// </summary>
        [Theory]
        [InlineData(-0.01f, 0.16f, false, true)]
        [InlineData(0.02f, 0.25f, true, true)]
        [InlineData(0.02f, 0.25f, false, false)]
        [InlineData(0.3f, 0.16f, true, false)]
        public void AKickHitsOnlyABagAtTheFootAndTheWideLevelsReachFurther(float x, float y, bool wide, bool hit)
        {
            try
            {
                // Without gravity the bag hangs where it is put, so a miss stays a miss.
                KickAt(GameMode.Freestyle, new Vector2(x, y), () =>
                {
                    Player.extraWideCollisionDetection = wide;
                    Ball.gravity = 0;
                    Ball.minVelocity = 0;
                });
                host.Frames(10);

                // Speeds are positive downwards, so a hit shows as a negative vertical speed.
                Assert.Equal(hit ? 1 : 0, Player.totalHits);
                Assert.Equal(hit, Ball.velocityY < 0);
            }
            finally
            {
                ReleasePad();
            }
        }

        // The kick is the left inside kick; the base value of a hit is 50.
        [Theory]
        [InlineData(Anim.ReadyR_InsideKickL, 0, 0, 50)]
        [InlineData(Anim.ReadyL_InsideKickR, 0, 0, 150)]
        [InlineData(Anim.ReadyR_ToeR, 0, 0, 250)]
        [InlineData(Anim.Stand, 0, 0, 50)]
        [InlineData(Anim.ReadyR_InsideKickL, 2, 0, 100)]
        [InlineData(Anim.ReadyR_InsideKickL, 2, 2, 200)]
        public void AHitScoresByHowItFollowsTheKickBeforeAndTheBonusesRunning(object before, int stallBonus, int trickBonus, int points)
        {
            // From the data: repeating the same left kick scores the base 50, as does following
            // Stand. Following the right inside kick scores 150, and following the right toe kick
            // scores 250. Two stall bonus hits double the 50 to 100, and adding two trick bonus
            // hits gives 200.
            try
            {
                KickAt(GameMode.Freestyle, footSphere, () =>
                {
                    Player.previousHitAnimation = (Anim)before;
                    Player.stallBonusHitsRemaining = stallBonus;
                    Player.trickBonusHitsRemaining = trickBonus;
                });
                host.Until(() => Player.totalHits == 1);

                Assert.Equal(points, Player.modifiedHitValue);
                // The score starts at zero in a fresh game, so the total equals this single hit.
                Assert.Equal(points, Player.totalPlayerScore);
            }
            finally
            {
                ReleasePad();
            }
        }

        /// <summary>
        /// Notes each new stall state at the end of a frame from the contact on, and the bag's
        /// speed on the first frame it rises.
        /// </summary>
        sealed class StallLog : GameComponent
        {
            /// <summary>
            /// The list records only changes, so it reads as the order the stall passed through,
            /// one entry per state.
            /// </summary>
            public readonly List<StallState> States = new List<StallState>();
            /// <summary>
            /// This stays null until the bag is first in play and rising; that value is kept, and
            /// later frames do not overwrite it.
            /// </summary>
            public float? Rise;

            public StallLog(Game game) : base(game) { }

            public override void Update(GameTime gameTime)
            {
                // The first update always logs, which records the state at the moment the
                // component was added.
                if (States.Count == 0 || States.Last() != Player.stallStatus)
                    States.Add(Player.stallStatus);
                if (Rise == null && Ball.ballInPlay && Ball.velocityY < 0)
                    Rise = Ball.velocityY;
            }
        }

        [Theory]
        [InlineData(GameMode.Freestyle, true)]
        [InlineData(GameMode.Basic_OutsideKick_1, false)]
        public void TheTriggerHeldAtContactStallsTheBagOnTheFootAndLetsItGoOnRelease(object mode, bool stalls)
        {
            // The component is added inside KickAt's set-up, so logging begins in the same step in
            // which the bag is placed.
            StallLog log = new StallLog(host.Game);
            try
            {
                // The trigger is held before the kick starts, so it is already down at contact.
                host.PadOne.Set(VirtualPad.Axis.RightTrigger, 1f);
                KickAt((GameMode)mode, footSphere, () => host.Game.Components.Add(log));
                host.Until(() => Player.totalHits == 1);

                if (stalls)
                {
                    // Held: the bag stays on the foot.
                    host.Until(() => Player.stallStatus == StallState.StallAnimFinished);
                    // The position is compared after 20 frames; any gravity or drift during the
                    // stall would change it.
                    Vector2 held = host.Get(() => new Vector2(Ball.ballPositionX, Ball.ballPositionY));
                    host.Frames(20);
                    Assert.Equal(held, host.Get(() => new Vector2(Ball.ballPositionX, Ball.ballPositionY)));
                    Assert.True(Player.stallInProgress);

                    // Released: launched at the stall speed, with two bonus hits to come.
                    host.PadOne.Set(VirtualPad.Axis.RightTrigger, 0f);
                    host.Until(() => Player.stallStatus == StallState.None);
                    host.Frames(1);
                    Assert.False(Player.stallInProgress);
                    Assert.Equal(2, Player.stallBonusHitsRemaining);
                    // StallLaunchRequested is filtered out, so the sequence matches whether or not
                    // a frame happens to end in that state.
                    Assert.Equal(new[] { StallState.StallRequested, StallState.StallAnimBegun, StallState.StallAnimFinished,
                        StallState.StallLaunchAnimBegun, StallState.StallBallLaunched, StallState.None },
                        host.Get(() => log.States.Where(s => s != StallState.StallLaunchRequested).ToArray()));
                }
                else
                {
                    // In this level the held trigger starts no stall, so the kick lifts the bag
                    // straight away and the log holds only None.
                    host.Until(() => log.Rise != null);
                    Assert.Equal(new[] { StallState.None }, host.Get(() => log.States.ToArray()));
                }

                // Each frame gravity is added after the kick or the launch.
                Assert.Equal((stalls ? Ball.stallVelocity : Ball.hitVelocity) + Ball.gravity, log.Rise.Value, 5);
            }
            finally
            {
                // The component is removed so that it stops reading Player and Ball in the tests
                // that follow.
                ReleasePad();
                host.Do(() => host.Game.Components.Remove(log));
            }
        }

        #endregion

        #region Ball physics

        // Speeds are per frame, positive downwards; the least is 0.002, the top 0.06.
        [Theory]
        [InlineData(0f, 0.002f)]
        [InlineData(-0.001f, 0.002f)]
        [InlineData(-0.03f, -0.02905f)]
        [InlineData(0.0595f, 0.06f)]
        public void GravityActsEachFrameBetweenTheLeastAndTheTopFallingSpeed(float velocity, float after)
        {
            // FootbagPhysics is called once, directly, for a single frame. With Freestyle gravity
            // 0.00095: 0 and -0.001 both come out at the least speed of 0.002; -0.03 becomes
            // -0.02905; 0.0595 would become 0.06045 but is capped at 0.06.
            GameplayScreen game = Start(GameMode.Freestyle);
            float[] result = host.Get(() =>
            {
                Ball.ballInPlay = true;
                Ball.ballPositionX = 0;
                Ball.ballPositionY = 1f;
                Ball.velocityY = velocity;
                game.FootbagPhysics(Ball);
                return new[] { Ball.velocityY, Ball.ballPositionY };
            });

            // The position moves by the new speed, not the old one: from 1 it goes to 1 - after.
            Assert.Equal(after, result[0], 5);
            Assert.Equal(1f - after, result[1], 5);
        }

        [Fact]
        public void ABagOnTheFloorStaysThereEndsTheRallyAndIsBackInTheHandAfterTheDelay()
        {
            GameplayScreen game = Start(GameMode.Freestyle);
            // Frame by frame, all between two frames of the game.
            var seen = host.Get(() =>
            {
                // The rally values are set first, so the test can check which of them a landing
                // clears and which it keeps.
                Player.totalHits = Player.bestRally = 4;
                Player.rallyScore = 300;
                Player.previousHitAnimation = Anim.ReadyR_ToeR;
                Ball.ballInPlay = true;
                // Starting 0.01 above the floor and falling at 0.03, the bag would pass through
                // the floor in one frame. It ends just below the floor instead, with no speed.
                Ball.ballPositionY = Ball.floorPositionOffset + 0.01f;
                Ball.velocityY = 0.03f;
                Ball.velocityX = 0.002f;
                game.FootbagPhysics(Ball);
                var landed = new
                {
                    Y = Ball.ballPositionY, Speed = new Vector2(Ball.velocityX, Ball.velocityY),
                    Player.totalHits, Player.rallyScore, Player.bestRally, Player.previousHitAnimation
                };
                // The landing was call 1 and this loop adds delay-2 more calls, so delay-1 calls
                // have run. The bag must still be in play here, leave play on the next call, and
                // be placed at the hand on the call after that.
                for (int frame = 1; frame < Ball.ballReplacementDelay - 1; frame++)
                    game.FootbagPhysics(Ball);
                bool waiting = Ball.ballInPlay;
                game.FootbagPhysics(Ball);
                bool back = !Ball.ballInPlay;
                game.FootbagPhysics(Ball);
                // The expected hand point is that bone's world matrix with a small offset applied,
                // and the bag must sit exactly there.
                Vector3 hand = (Matrix.CreateTranslation(-0.025f, -0.05f, 0f) * Player.bonesWorldSpace[45]).Translation;
                return new
                {
                    Landed = landed, Waiting = waiting, Back = back, Player.ballsRemaining, Player.ballInHand,
                    AtHand = new Vector3(Ball.ballPositionX, Ball.ballPositionY, Ball.ballPositionZ) == hand
                };
            });

            Assert.Equal(Ball.floorPositionOffset - 0.001f, seen.Landed.Y);
            Assert.Equal(Vector2.Zero, seen.Landed.Speed);
            Assert.Equal(0, seen.Landed.totalHits);
            Assert.Equal(0, seen.Landed.rallyScore);
            Assert.Equal(4, seen.Landed.bestRally);
            Assert.Equal(Anim.Stand, seen.Landed.previousHitAnimation);
            Assert.True(seen.Waiting);
            Assert.True(seen.Back);
            // The game started with 3 bags, so this drop leaves 2.
            Assert.Equal(2, seen.ballsRemaining);
            Assert.True(seen.ballInHand);
            Assert.True(seen.AtHand);
        }

        #endregion

        #region Challenge progress

        [Theory]
        [InlineData(PlayerIndex.One, "Player 1")]
        [InlineData(PlayerIndex.Four, "Guest")]
        public void AWinSavesTheNextLevelUnderTheControllersProfileOrGuestAndThatProgressComesBack(PlayerIndex controller, string name)
        {
            // Player 1 saves under its profile name; PlayerIndex.Four has no profile and saves as
            // Guest.
            Start(GameMode.Basic_InsideKick_1, controller);
            host.Do(() =>
            {
                // A ladder begun afresh (the score an earlier ladder leaves is the next rule).
                GameplayScreen.totalCumulativeScore = 0;
                // The level is won with 300 points and a best rally of 2; the save must carry both
                // values.
                Player.totalPlayerScore = 300;
                Player.bestRally = 2;
                GameplayScreen.primaryVictoryConditionCounter = GameplayScreen.primaryVictoryConditionGoal - 1;
                Player.currentHitAnimation = Anim.ReadyL_InsideKickR;
                GameplayScreen.UpdateVictoryCondition();
            });
            // Waiting for the popup ensures the save made on the win has happened before storage
            // is queried.
            Play.Popup(host);

            // Score: the level's points and its best rally at the rally bonus (125).
            Highscore saved = Assert.Single(host.Get(() => Storage.Instance.QueryHighscores(name, "Challenge", null, null, 10)));
            // The saved entry stores the level to play next, not the level just won. Its score is
            // 300 + 2 × 125 = 550, and its note is the best rally.
            Assert.Equal((int)GameMode.Basic_InsideKick_2, saved.Statistic);
            Assert.Equal(300 + 2 * 125, saved.Score);
            Assert.Equal("2", saved.Note);

            // The cumulative score is cleared so that the 550 read afterwards can only have come
            // from the save.
            host.Do(() => GameplayScreen.totalCumulativeScore = 0);
            // keepProgress leaves the save in place, so starting the first level resumes at the
            // saved one.
            Start(GameMode.Basic_InsideKick_1, controller, true);

            // The saved level, score and all-time best rally come back.
            Assert.Equal(GameMode.Basic_InsideKick_2, GameplayScreen.currentGameMode);
            Assert.Equal(550, GameplayScreen.totalCumulativeScore);
            Assert.Equal(2, Player.bestRallyAllTime);
        }

        [Fact]
        public void XAtTheEndResetsTheLadderAndDeletesTheSavesOfAGuestToo()
        {
            // A finished ladder is saved for Guest directly, so the test can start at the end
            // without playing every level.
            host.JoinedMenu(1);
            host.Do(() => Storage.Instance.AddHighscore(new Highscore(DateTime.Now, "Guest", "Challenge", 9000,
                (int)GameMode.ChallengesComplete, "30"), false));

            // A controller with no profile plays as Guest and resumes at the end of the ladder.
            Start(GameMode.Basic_InsideKick_1, PlayerIndex.Four, true);
            // The saved level replaces the one asked for, even when that level is the end of the
            // ladder.
            Assert.Equal(GameMode.ChallengesComplete, GameplayScreen.currentGameMode);

            // X counts once the celebration has run its delay (90 updates).
            host.Frames(100);
            // Holding X until the mode is back at the first level confirms the reset happened; the
            // score and the Guest saves must be gone with it.
            Play.Hold(host, Buttons.X, () => GameplayScreen.currentGameMode == GameMode.Basic_InsideKick_1);
            Assert.Equal(0, GameplayScreen.totalCumulativeScore);
            Assert.Empty(host.Get(() => Storage.Instance.QueryHighscores("Guest", "Challenge", null, null, 10)));
        }

        #endregion

        #region Trial

        [Theory]
        [InlineData(true, GameScreenState.HelpScreen)]
        [InlineData(false, GameScreenState.ObjectiveScreen)]
        public void FreestyleOpensOnTheHelpInTrialAndOnItsObjectivesInTheFullGame(bool trial, object first)
        {
            try
            {
                // Trial mode is switched before the menu pick, because the first popup page
                // depends on it.
                Guide.IsTrialMode = trial;
                host.JoinedMenu(1);
                // Entry 1 of the single-player menu opens Freestyle.
                Play.FromMenu(host, 1);

                Assert.Equal((GameScreenState)first, Play.Field<GameScreenState>(Play.Popup(host), "desiredScreen"));
            }
            finally
            {
                // Trial mode is set back to true, the setting the other tests in this collection
                // start from and need in order to reach the sales screen.
                Guide.IsTrialMode = true;
            }
        }

        #endregion
    }
}
