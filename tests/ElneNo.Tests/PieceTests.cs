/*
 * Checks the parts shared by the game: screen transitions, avatar keyframe animation and blending,
 * the camera shake, and the 2D and 3D particle systems. The screen tests add a Probe screen to the
 * running game and compare its recorded history of time, state and transition position. The
 * animation and camera tests build their objects directly, with no host. The particle tests run
 * inside host.Get and count live particles through reflection on the systems' non-public fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CustomAvatarAnimation;
using Microsoft.Xna.Framework;
using Xunit;
using P3 = Particle3DSample;

namespace ElneNo.Tests
{
    /// <summary>
    /// The pieces written for the jobs: screen transitions, avatar animation, the camera shake
    /// and the particle systems.
    /// </summary>
    [Collection("Game")]
    public class PieceTests
    {
        /// <summary>
        /// The shared game that the screen and particle tests run in.
        /// </summary>
        readonly GameHost host;

        public PieceTests(GameHost host) { this.host = host; }

        #region Screens

        [Fact]
        public void AScreenComesOnOverItsTransitionOnTimeThenIsActive()
        {
            host.MainMenu();
            // Takes half a second to come on and leaves at once.
            Probe probe = Add(new Probe(0.5, 0));
            // The 2 gives the wait a limit well past the 0.5 s transition.
            host.Until(() => probe.ScreenState == ScreenState.Active, 2);
            List<Step> steps = host.Get(() => probe.History.ToList());

            Assert.InRange(Time(steps, ScreenState.Active), 0.5, 0.52);
            // Index 14 is the fifteenth update, still inside the transition on.
            Step half = steps[14];
            Assert.Equal(ScreenState.TransitionOn, half.State);
            // The position counts down from 1 to 0 over the transition on. For example, 0.25 s
            // into a 0.5 s transition gives 1 − 0.25 / 0.5 = 0.5.
            Assert.Equal(1 - half.Elapsed / 0.5, half.Position, 3);
            Assert.Equal(255, probe.TransitionAlpha);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void AScreenOnTopTakesTheFocusAndUnlessAPopupCoversTheOneBelowWhichTransitionsOffThenHides(bool popup)
        {
            host.MainMenu();
            // Comes on at once and takes half a second to go off.
            Probe below = Add(new Probe(0, 0.5));
            host.Until(() => below.ScreenState == ScreenState.Active, 2);

            host.Do(() =>
            {
                // Clearing the history in the same step that adds the new screen means only
                // updates made after the new screen arrived are recorded.
                below.Restart();
                host.Screens.AddScreen(popup ? (GameScreen)new MessageBoxScreen("?") : new OptionsMenuScreen(), null);
            });
            // Waits past 0.6 s of recorded time, which is beyond the 0.5 s transition off, so the
            // history holds either the whole transition or proof that none happened.
            host.Until(() => below.History.Count > 0 && below.History.Last().Elapsed > 0.6, 2);
            List<Step> steps = host.Get(() => below.History.ToList());

            Assert.False(below.IsActive);
            if (popup)
            {
                // A popup takes the focus but leaves the screen below fully Active.
                Assert.All(steps, step => Assert.Equal(ScreenState.Active, step.State));
            }
            else
            {
                // A full screen starts the one below transitioning off at its first update and
                // hides it when the 0.5 s is up.
                Assert.Equal(ScreenState.TransitionOff, steps[0].State);
                Assert.InRange(Time(steps, ScreenState.Hidden), 0.5, 0.52);
            }
        }

        [Fact]
        public void AnExitingScreenTransitionsOffThenIsRemovedAndAtOnceWithNoTransitionTime()
        {
            host.MainMenu();
            Probe probe = Add(new Probe(0, 0.2));
            host.Until(() => probe.ScreenState == ScreenState.Active, 2);

            host.Do(() =>
            {
                // The restart and the exit happen in one step, so every recorded update belongs to
                // the exit.
                probe.Restart();
                probe.ExitScreen();
            });
            host.Until(() => !host.Screens.GetScreens().Contains(probe), 2);
            Assert.All(probe.History, step => Assert.Equal(ScreenState.TransitionOff, step.State));
            // The last update recorded before removal is the one that reaches the 0.2 s off time.
            Assert.InRange(probe.History.Last().Elapsed, 0.2, 0.22);

            // With a zero off time the screen leaves during ExitScreen itself, before any update,
            // so it is gone within the same call.
            Assert.False(host.Get(() =>
            {
                Probe instant = Add(new Probe(0, 0));
                instant.ExitScreen();
                return host.Screens.GetScreens().Contains(instant);
            }));
        }

        /// <summary>
        /// Adds the screen with no controlling player and returns it, so a test can keep a typed
        /// reference.
        /// </summary>
        T Add<T>(T screen) where T : GameScreen
        {
            host.Do(() => host.Screens.AddScreen(screen, null));
            return screen;
        }

        /// <summary>
        /// When the screen first stood in the given state.
        /// </summary>
        static double Time(List<Step> steps, ScreenState state)
        {
            // First throws if the state never appears, which fails the test.
            return steps.First(step => step.State == state).Elapsed;
        }

        /// <summary>
        /// One update of a Probe: game time since the probe's clock started, and where the
        /// screen stood after it.
        /// </summary>
        public class Step
        {
            /// <summary>
            /// Seconds summed over the probe's updates since it was made or last restarted.
            /// </summary>
            public double Elapsed;
            public ScreenState State;
            public float Position;
        }

        /// <summary>
        /// A screen with the given transition times that writes down each of its updates.
        /// </summary>
        class Probe : GameScreen
        {
            public readonly List<Step> History = new List<Step>();
            /// <summary>
            /// The time summed so far. Restart sets it back to zero.
            /// </summary>
            double elapsed;

            public Probe(double on, double off)
            {
                TransitionOnTime = TimeSpan.FromSeconds(on);
                TransitionOffTime = TimeSpan.FromSeconds(off);
            }

            public void Restart()
            {
                History.Clear();
                elapsed = 0;
            }

            public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
            {
                // The base update runs first, so each step records the state and position after
                // this update's transition.
                base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
                elapsed += gameTime.ElapsedGameTime.TotalSeconds;
                History.Add(new Step { Elapsed = elapsed, State = ScreenState, Position = TransitionPosition });
            }
        }

        #endregion

        #region Avatar animation

        /// <summary>
        /// Three distinct transforms, so an equality check shows which keyframe a bone took.
        /// </summary>
        static readonly Matrix A = Matrix.CreateTranslation(1, 0, 0);
        static readonly Matrix B = Matrix.CreateTranslation(2, 0, 0);
        static readonly Matrix C = Matrix.CreateRotationY(1);

        /// <summary>
        /// One second: bone 21 at A from 0.2 s and B from 0.6 s, bone 45 at C from 0.5 s.
        /// </summary>
        static CustomAvatarAnimationPlayer Clip()
        {
            // The keyframes are listed in time order.
            return new CustomAvatarAnimationPlayer("Clip", TimeSpan.FromSeconds(1), new List<Keyframe>
            {
                new Keyframe(21, TimeSpan.FromSeconds(0.2), A),
                new Keyframe(45, TimeSpan.FromSeconds(0.5), C),
                new Keyframe(21, TimeSpan.FromSeconds(0.6), B),
            }, new List<ExpressionKeyframe>());
        }

        [Theory]
        [InlineData(300, 400, false, 700)]
        [InlineData(800, 500, true, 300)]
        [InlineData(800, 500, false, 1000)]
        public void UpdateMovesAnAnimationOnWrappingWhenLoopingAndElseStoppingAtItsLength(int startMs, int elapsedMs, bool loop, int endMs)
        {
            // Worked cases: 300 + 400 = 700 ms stays within the 1 s length. 800 + 500 = 1300 ms
            // wraps to 300 when looping, and stops at 1000 when not.
            CustomAvatarAnimationPlayer clip = Clip();
            clip.CurrentPosition = TimeSpan.FromMilliseconds(startMs);

            clip.Update(TimeSpan.FromMilliseconds(elapsedMs), loop);

            Assert.Equal(TimeSpan.FromMilliseconds(endMs), clip.CurrentPosition);
        }

        [Fact]
        public void EachBoneTakesItsLatestKeyframeUpToTheTimeAndIdentityBeforeItsFirst()
        {
            CustomAvatarAnimationPlayer clip = Clip();
            // Before any update no keyframe applies, so bone 21 is the identity.
            Assert.Equal(Matrix.Identity, clip.BoneTransforms[21]);

            // At 0.3 s, bone 21 has passed its 0.2 s keyframe, but bone 45 has not reached its own
            // at 0.5 s.
            clip.Update(TimeSpan.FromSeconds(0.3), false);
            Assert.Equal(A, clip.BoneTransforms[21]);
            Assert.Equal(Matrix.Identity, clip.BoneTransforms[45]);

            // 0.3 + 0.4 = 0.7 s, which is past both bone 21 keyframes and the 0.5 s keyframe of
            // bone 45.
            clip.Update(TimeSpan.FromSeconds(0.4), false);
            Assert.Equal(B, clip.BoneTransforms[21]);
            Assert.Equal(C, clip.BoneTransforms[45]);

            // Round to 0.2 s again.
            clip.Update(TimeSpan.FromSeconds(0.5), true);
            Assert.Equal(A, clip.BoneTransforms[21]);
            Assert.Equal(Matrix.Identity, clip.BoneTransforms[45]);
        }

        [Fact]
        public void ABlendedAnimationCrossFadesFromTheStartAnimationToTheNextOverItsBlend()
        {
            // With no keyframes, every bone of Still stays at the identity, so a translation of 0
            // means Still's pose.
            CustomAvatarAnimationPlayer still = new CustomAvatarAnimationPlayer("Still", TimeSpan.FromSeconds(1),
                new List<Keyframe>(), new List<ExpressionKeyframe>());
            CustomAvatarAnimationPlayer moved = new CustomAvatarAnimationPlayer("Moved", TimeSpan.FromSeconds(1),
                new List<Keyframe> { new Keyframe(21, TimeSpan.Zero, B) }, new List<ExpressionKeyframe>());
            AvatarBlendedAnimation blend = new AvatarBlendedAnimation(still);

            // Without a start animation the next one shows at once.
            blend.Play(moved);
            Assert.True(blend.IsBlendComplete);
            Assert.Equal(B, blend.BoneTransforms[21]);

            blend.SetStartAnimation(still);
            blend.Play(moved);
            Assert.False(blend.IsBlendComplete);
            // Right after Play the blend shows all of the start animation, so bone 21 has not
            // moved.
            Assert.Equal(0f, blend.BoneTransforms[21].Translation.X);

            blend.Update(TimeSpan.FromMilliseconds(10), true);
            Assert.False(blend.IsBlendComplete);
            // After 10 ms bone 21 lies strictly between Still's 0 and Moved's 2, so the two are
            // mixed rather than switched.
            Assert.InRange(blend.BoneTransforms[21].Translation.X, 0.01f, 1.99f);

            blend.Update(TimeSpan.FromSeconds(1), true);
            Assert.True(blend.IsBlendComplete);
            Assert.Equal(B, blend.BoneTransforms[21]);
        }

        #endregion

        #region Camera

        [Fact]
        public void AShakeJoltsTheViewLessAndLessOverItsDurationThenLeavesItAsItWas()
        {
            // A fixed camera, so the unshaken view can be kept and compared exactly.
            Camera camera = new Camera { Position = new Vector3(0, 1.15f, 3.55f), Target = new Vector3(0, 1.04f, 0), Up = Vector3.Up };
            Matrix still = camera.View;

            // Worked bounds with a 0.1 strength over 0.5 s: at 0.125 s the offset stays within 0.1
            // × 0.75 = 0.075, and at 0.375 s within 0.1 × 0.25 = 0.025.
            camera.Shake(0.1f, 0.5f);
            camera.Update(Elapsed(0.125));
            Assert.True(camera.shaking);
            Assert.NotEqual(still, camera.View);
            // The lower bound shows the shake really moved the view.
            Assert.InRange(Largest(camera.shakeOffset), 0.000001f, 0.075f);

            camera.Update(Elapsed(0.25));
            Assert.InRange(Largest(camera.shakeOffset), 0f, 0.025f);

            camera.Update(Elapsed(0.125));
            Assert.Equal(Vector3.Zero, camera.shakeOffset);
            // Once the offset is zero, the view is exactly the unshaken one again.
            Assert.Equal(still, camera.View);
            camera.Update(Elapsed(0.125));
            // The shaking flag is only checked after the update that follows the end of the
            // duration.
            Assert.False(camera.shaking);
        }

        /// <summary>
        /// The largest absolute component, used to bound the offset on every axis at once.
        /// </summary>
        static float Largest(Vector3 v)
        {
            return Math.Max(Math.Abs(v.X), Math.Max(Math.Abs(v.Y), Math.Abs(v.Z)));
        }

        #endregion

        #region Particles

        [Fact]
        public void ABurstStartsMinToMaxParticlesThatDieAfterTheirLifetime()
        {
            // An explosion: 20 to 25 particles living 0.75 to 1.5 s.
            int[] live = host.Get(() =>
            {
                ExplosionParticleSystem explosion = new ExplosionParticleSystem(null, 2);
                explosion.Initialize();
                explosion.AddParticles(new Vector2(400, 300));
                int started = LiveParticles(explosion);
                // At 0.7 s no particle has reached the 0.75 s shortest lifetime, so the count is
                // unchanged.
                explosion.Update(Elapsed(0.7));
                int young = LiveParticles(explosion);
                // 0.7 + 0.85 = 1.55 s, past the 1.5 s longest lifetime, so every particle is gone.
                explosion.Update(Elapsed(0.85));
                return new[] { started, young, LiveParticles(explosion) };
            });

            Assert.InRange(live[0], 20, 25);
            Assert.Equal(live[0], live[1]);
            Assert.Equal(0, live[2]);
        }

        [Fact]
        public void A3DParticleRetiresAfterItsDuration()
        {
            // Rain lasts 0.9 s.
            int[] live = host.Get(() =>
            {
                P3.ParticleSystem rain = new P3.RainParticleSystem(host.Game, SplashScreen.Content);
                rain.Initialize();
                rain.AddParticle(Vector3.Zero, Vector3.Zero);
                int added = Positions(rain).Length;
                // 0.85 s is short of the 0.9 s duration. The next 0.1 s brings the total to 0.95
                // s, past it.
                rain.Update(Elapsed(0.85));
                int young = Positions(rain).Length;
                rain.Update(Elapsed(0.1));
                return new[] { added, young, Positions(rain).Length };
            });

            Assert.Equal(new[] { 1, 1, 0 }, live);
        }

        [Fact]
        public void AnEmitterSpreadsParticlesEvenlyAlongItsPathAtItsRate()
        {
            // Four a second, moving one unit a second, across two updates.
            float[] x = host.Get(() =>
            {
                P3.ParticleSystem rain = new P3.RainParticleSystem(host.Game, SplashScreen.Content);
                rain.Initialize();
                // Emits four particles a second, starting at the origin.
                P3.ParticleEmitter emitter = new P3.ParticleEmitter(rain, 4, Vector3.Zero);
                // Over one second of moving from 0 to 1, four particles are placed a quarter unit
                // apart, ending at the new position rather than starting at the old one.
                emitter.Update(Elapsed(1), new Vector3(1, 0, 0));
                emitter.Update(Elapsed(0.5), new Vector3(1.5f, 0, 0));
                return Positions(rain).Select(p => p.X).ToArray();
            });

            Assert.Equal(new[] { 0.25f, 0.5f, 0.75f, 1f, 1.25f }, x);
        }

        /// <summary>
        /// Only the elapsed time is set. The updates under test read nothing else.
        /// </summary>
        static GameTime Elapsed(double seconds)
        {
            return new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(seconds));
        }

        /// <summary>
        /// How many of a 2D system's particles are alive.
        /// </summary>
        internal static int LiveParticles(ParticleSystem system)
        {
            // Reads the non-public particle array through reflection, since the system does not
            // expose it.
            Particle[] particles = (Particle[])typeof(ParticleSystem)
                .GetField("particles", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(system);
            return particles.Count(p => p.Active);
        }

        /// <summary>
        /// Where each live particle of a 3D system started, oldest first.
        /// </summary>
        static Vector3[] Positions(P3.ParticleSystem system)
        {
            // Reads a non-public field of the 3D system by name.
            Func<string, object> field = name => typeof(P3.ParticleSystem)
                .GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(system);
            Array particles = (Array)field("particles");
            List<Vector3> positions = new List<Vector3>();
            // Live particles run from firstActive up to firstFree, wrapping at the array's end,
            // and equal indices mean none are live. For example, with eight slots, firstActive 6
            // and firstFree 1 visit 6, 7 and 0, oldest first.
            for (int i = (int)field("firstActive"); i != (int)field("firstFree"); i = (i + 1) % particles.Length)
            {
                object p = particles.GetValue(i);
                // The element is read as an object here, so its Position field is also read
                // through reflection.
                positions.Add((Vector3)p.GetType().GetField("Position").GetValue(p));
            }
            return positions.ToArray();
        }

        #endregion
    }
}
