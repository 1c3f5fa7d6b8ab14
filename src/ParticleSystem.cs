#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace ElneNo
{
    /// <summary>
    /// A 2D particle effect drawn in screen pixels. It keeps a fixed pool of Particles, enough for
    /// howManyEffects bursts of the largest size, and each AddParticles call starts one burst. The
    /// subclass sets the texture, speeds, lifetimes, sizes and blend state in InitializeConstants.
    /// </summary>
    internal abstract class ParticleSystem : DrawableGameComponent
    {
        #region Fields

        // How many bursts may be on screen at the same time.
        private int howManyEffects;

        // The pool; a particle is free once it is no longer Active.
        private Particle[] particles;

        // Drawn through its own batch, so the screen manager's batch is never disturbed.
        private SpriteBatch spriteBatch;

        // Ranges that each new particle is picked from, set by the subclass.
        protected Texture2D texture;
        protected float minInitialSpeed;
        protected float maxInitialSpeed;
        protected float minAcceleration;
        protected float maxAcceleration;
        protected float minLifetime;
        protected float maxLifetime;
        protected float minScale;
        protected float maxScale;
        protected float minRotationSpeed;
        protected float maxRotationSpeed;
        protected int minNumParticles;
        protected int maxNumParticles;
        protected BlendState blendState;

        #endregion

        #region Initialization

        /// <summary>
        /// The screen's ScreenManager may still be null here, so the component is built on the
        /// static game handle instead.
        /// </summary>
        protected ParticleSystem(GameplayScreen game, int howManyEffects)
            : base(GameStateManagementGame.Instance)
        {
            this.howManyEffects = howManyEffects;
        }

        /// <summary>
        /// Sets texture, the ranges, blendState and DrawOrder.
        /// </summary>
        protected abstract void InitializeConstants();

        /// <summary>
        /// Reads the subclass's constants and fills the pool with inactive particles.
        /// </summary>
        public override void Initialize()
        {
            InitializeConstants();

            particles = new Particle[howManyEffects * maxNumParticles];
            for (int i = 0; i < particles.Length; i++)
            {
                particles[i] = new Particle();
            }

            base.Initialize();
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
        }

        #endregion

        #region Particles

        /// <summary>
        /// Starts a burst of minNumParticles to maxNumParticles particles at where. When the pool
        /// runs out the burst is cut short.
        /// </summary>
        public void AddParticles(Vector2 where)
        {
            int numParticles = GameplayScreen.random.Next(minNumParticles, maxNumParticles + 1);
            int next = 0;

            for (int i = 0; i < numParticles; i++)
            {
                while (next < particles.Length && particles[next].Active)
                {
                    next++;
                }
                if (next == particles.Length)
                {
                    break;
                }
                InitializeParticle(particles[next], where);
            }
        }

        /// <summary>
        /// Gives the particle a random speed along PickRandomDirection, and an acceleration,
        /// lifetime, scale and spin from the subclass's ranges.
        /// </summary>
        protected virtual void InitializeParticle(Particle p, Vector2 where)
        {
            Vector2 direction = PickRandomDirection();

            float velocity = GameplayScreen.RandomBetween(minInitialSpeed, maxInitialSpeed);
            float acceleration = GameplayScreen.RandomBetween(minAcceleration, maxAcceleration);
            float lifetime = GameplayScreen.RandomBetween(minLifetime, maxLifetime);
            float scale = GameplayScreen.RandomBetween(minScale, maxScale);
            float rotationSpeed = GameplayScreen.RandomBetween(minRotationSpeed, maxRotationSpeed);

            p.Initialize(where, velocity * direction, acceleration * direction,
                lifetime, scale, rotationSpeed);
        }

        /// <summary>
        /// Any direction around the full circle.
        /// </summary>
        protected virtual Vector2 PickRandomDirection()
        {
            float angle = GameplayScreen.RandomBetween(0, MathHelper.TwoPi);
            return new Vector2((float)System.Math.Cos(angle), (float)System.Math.Sin(angle));
        }

        #endregion

        #region Update and Draw

        public override void Update(GameTime gameTime)
        {
            float dt = (float)gameTime.ElapsedGameTime.TotalSeconds;

            for (int i = 0; i < particles.Length; i++)
            {
                if (particles[i].Active)
                {
                    particles[i].Update(dt);
                }
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// Draws the live particles centred on their positions. Each fades in and out over its
        /// lifetime (fully opaque half way) and grows from 75% to 100% of its scale. The device
        /// states SpriteBatch changes are put back afterwards for the 3D drawing that follows.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            GraphicsDevice device = GraphicsDevice;
            BlendState oldBlendState = device.BlendState;
            DepthStencilState oldDepthStencilState = device.DepthStencilState;
            RasterizerState oldRasterizerState = device.RasterizerState;
            SamplerState oldSamplerState = device.SamplerStates[0];

            Vector2 origin = new Vector2(texture.Width / 2, texture.Height / 2);

            spriteBatch.Begin(SpriteSortMode.Deferred, blendState);
            for (int i = 0; i < particles.Length; i++)
            {
                Particle p = particles[i];
                if (!p.Active)
                {
                    continue;
                }

                float normalizedLifetime = p.TimeSinceStart / p.Lifetime;
                float alpha = 4 * normalizedLifetime * (1 - normalizedLifetime);
                float scale = p.Scale * (.75f + .25f * normalizedLifetime);

                spriteBatch.Draw(texture, p.Position, null, Color.White * alpha,
                    p.Rotation, origin, scale, SpriteEffects.None, 0.0f);
            }
            spriteBatch.End();

            device.BlendState = oldBlendState;
            device.DepthStencilState = oldDepthStencilState;
            device.RasterizerState = oldRasterizerState;
            device.SamplerStates[0] = oldSamplerState;

            base.Draw(gameTime);
        }

        #endregion
    }
}
