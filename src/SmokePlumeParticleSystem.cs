/*
 * Sets up a particle system for slow, long-lived smoke. The base class reads the constants set
 * here, and the two overrides aim particles roughly upward and give each one a random rightward
 * push.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ElneNo
{
    class SmokePlumeParticleSystem : ParticleSystem
    {
        public SmokePlumeParticleSystem(GameplayScreen game, int howManyEffects)
            : base(game, howManyEffects)
        { }

        protected override void InitializeConstants()
        {
            texture = SplashScreen.smokeEffect;

            minInitialSpeed = 20;
            maxInitialSpeed = 100;

            minAcceleration = 0;
            maxAcceleration = 0;
            minLifetime = 5.0f;
            maxLifetime = 7.0f;

            minScale = 0.5f;
            maxScale = 1.0f;

            minNumParticles = 7;
            maxNumParticles = 15;

            minRotationSpeed = -MathHelper.PiOver4 / 2.0f;
            maxRotationSpeed = MathHelper.PiOver4 / 2.0f;

            blendState = BlendState.AlphaBlend;

            DrawOrder = 100;
        }

        protected override Vector2 PickRandomDirection()
        {
            // Limits the angle to within 10 degrees of straight up.
            float angle = GameplayScreen.RandomBetween(MathHelper.ToRadians(80), MathHelper.ToRadians(100));

            Vector2 direction = Vector2.Zero;
            direction.X = (float)System.Math.Cos(angle);
            // Negated because screen Y grows downward, so an angle of 90 degrees gives (0, -1).
            direction.Y = -(float)System.Math.Sin(angle);
            return direction;
        }

        protected override void InitializeParticle(Particle p, Vector2 where)
        {
            base.InitializeParticle(p, where);
            // Runs after the base setup, so the 10 to 50 is added on top of whatever acceleration
            // the base assigned.
            p.Acceleration.X += GameplayScreen.RandomBetween(10, 50);
        }
    }
}
