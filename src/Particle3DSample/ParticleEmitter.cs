#region Using Statements
using Microsoft.Xna.Framework;
#endregion

namespace Particle3DSample
{
    /// <summary>
    /// Feeds a particle system at a steady rate from a moving point, spreading the particles
    /// along the path between updates so a fast mover leaves an even trail.
    /// </summary>
    public class ParticleEmitter
    {
        #region Fields

        ParticleSystem particleSystem;
        float timeBetweenParticles;
        Vector3 previousPosition;

        // Time carried over from the last update, less than one particle's worth.
        float timeLeftOver;

        #endregion

        public ParticleEmitter(ParticleSystem particleSystem, float particlesPerSecond, Vector3 initialPosition)
        {
            this.particleSystem = particleSystem;
            timeBetweenParticles = 1.0f / particlesPerSecond;
            previousPosition = initialPosition;
        }

        /// <summary>
        /// Emits the particles due since the last update, placed along the line from the previous
        /// position to newPosition and given the emitter's velocity.
        /// </summary>
        public void Update(GameTime gameTime, Vector3 newPosition)
        {
            float elapsedTime = (float)gameTime.ElapsedGameTime.TotalSeconds;

            if (elapsedTime > 0)
            {
                Vector3 velocity = (newPosition - previousPosition) / elapsedTime;

                float timeToSpend = timeLeftOver + elapsedTime;
                // Time since the previous update of the particle about to be emitted.
                float currentTime = -timeLeftOver;

                while (timeToSpend > timeBetweenParticles)
                {
                    currentTime += timeBetweenParticles;
                    timeToSpend -= timeBetweenParticles;

                    Vector3 position = Vector3.Lerp(previousPosition, newPosition, currentTime / elapsedTime);
                    particleSystem.AddParticle(position, velocity);
                }

                timeLeftOver = timeToSpend;
            }

            previousPosition = newPosition;
        }
    }
}
