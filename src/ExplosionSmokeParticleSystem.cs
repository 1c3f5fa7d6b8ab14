/*
 * Sets the tuning values for a smoke-puff particle system, which ParticleSystem reads to spawn and
 * animate particles.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ElneNo
{
    class ExplosionSmokeParticleSystem : ParticleSystem
    {
        public ExplosionSmokeParticleSystem(GameplayScreen game, int howManyEffects)
            : base(game, howManyEffects)
        { }

        protected override void InitializeConstants()
        {
            texture = SplashScreen.smokeEffect;

            minInitialSpeed = 20;
            maxInitialSpeed = 200;

            // Negative accelerations slow each puff after its initial burst.
            minAcceleration = -10;
            maxAcceleration = -50;

            // Each puff lives between 1.5 and 6.75 seconds.
            minLifetime = 1.5f;
            maxLifetime = 6.75f;

            minScale = 1;
            maxScale = 2f;

            // Each effect spawns 10 to 20 particles.
            minNumParticles = 10;
            maxNumParticles = 20;

            minRotationSpeed = -MathHelper.PiOver4;
            maxRotationSpeed = MathHelper.PiOver4;

            blendState = BlendState.AlphaBlend;

            // A DrawOrder of 100 sets where these particles draw relative to other components.
            DrawOrder = 100;
        }
    }
}
