/*
 * Sets up a particle system for explosion bursts, where each burst has 20 to 25 spinning sprites
 * that fly outward, slow down over their lifetime and are drawn with additive blending.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;


namespace ElneNo
{
    internal class ExplosionParticleSystem : ParticleSystem
    {
        public ExplosionParticleSystem(GameplayScreen game, int howManyEffects)
            : base(game, howManyEffects)
        {
        }

        protected override void InitializeConstants()
        {
            texture = SplashScreen.explosionEffect;

            minInitialSpeed = 40;
            maxInitialSpeed = 500;

            minAcceleration = 0.0f;
            maxAcceleration = 0.0f;

            minLifetime = 0.75f;
            maxLifetime = 1.5f;

            minScale = .3f;
            maxScale = 1f;

            minNumParticles = 20;
            maxNumParticles = 25;

            minRotationSpeed = -MathHelper.PiOver4;
            maxRotationSpeed = MathHelper.PiOver4;

            // use additive blending
            blendState = BlendState.Additive;

            DrawOrder = 200;
        }

        protected override void InitializeParticle(Particle p, Vector2 where)
        {
            // The base call picks the particle's velocity and lifetime first, and the next line
            // needs both of them.
            base.InitializeParticle(p, where);

            // This replaces the zero acceleration set above. A constant acceleration of
            // -velocity/lifetime brings the speed to zero just as the lifetime ends. For example,
            // a speed of 400 with a lifetime of 0.8 gives 500 per second against the motion.
            p.Acceleration = -p.Velocity / p.Lifetime;
        }

    }
}
