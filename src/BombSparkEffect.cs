/*
 * Keeps a smoke emitter and a spark emitter attached to the first ball in
 * GameplayScreen.ballArray. The constructor places both at the ball's centre. Each Update copies
 * ballArray[0] into the shared GameplayScreen.ball, lifts the point by the ball's bounding-sphere
 * radius, and passes it to both emitters with the frame time. Update returns true on every call.
 */
#region Using Statements
using Particle3DSample;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
#endregion


namespace ElneNo
{
    public class BombSparkEffect
    {

        #region Fields
        // Specifies how many particles are emitted by our smoke and spark trail.
        public float smokeParticlesPerSecond = 40;
        /// <summary>
        /// Both rates are read only when the constructor builds the emitters, so changing these
        /// fields afterwards does not change emission.
        /// </summary>
        public float sparkParticlesPerSecond = 25;
        
        // Emitter emits smoke and sparks
        ParticleEmitter smokeEmitter, sparkEmitter;
        // position of the particles
        private Vector3 position;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public BombSparkEffect(Particle3DSample.ParticleSystem smokeTrailParticles, Particle3DSample.ParticleSystem sparkTrailParticles)
        {
            GameplayScreen.ball = GameplayScreen.ballArray[0];
            position = new Vector3(GameplayScreen.ball.ballPositionX, 
                                   GameplayScreen.ball.ballPositionY, 
                                   GameplayScreen.ball.ballPositionZ);

            smokeEmitter = new ParticleEmitter(smokeTrailParticles, smokeParticlesPerSecond, position);
            sparkEmitter = new ParticleEmitter(sparkTrailParticles, sparkParticlesPerSecond, position);
        }

        public bool Update(GameTime gameTime)
        {
            GameplayScreen.ball = GameplayScreen.ballArray[0];

            float elapsedTime = (float)gameTime.ElapsedGameTime.TotalSeconds;
            // The emission point sits on top of the ball: a ball at Y 2 with radius 0.5 emits at Y
            // 2.5.
            position = new Vector3(GameplayScreen.ball.ballPositionX,
                                   GameplayScreen.ball.ballPositionY + GameplayScreen.ball.ballBoundingSphere.Radius,
                                   GameplayScreen.ball.ballPositionZ);

            smokeEmitter.Update(gameTime, position);
            sparkEmitter.Update(gameTime, position);

            return true;
        }
    }
}
