#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace Particle3DSample
{
    /// <summary>
    /// The values a 3D particle system picks its particles from. Velocities are in world units a
    /// second, sizes are the quad's width in world units, and colours are tints (alpha included)
    /// multiplied into the texture.
    /// </summary>
    public class ParticleSettings
    {
        public string TextureName;
        public int MaxParticles = 100;

        // Seconds a particle lives; with DurationRandomness 1 a particle may age up to twice as
        // fast and so last as little as half of it.
        public float Duration = 1;
        public float DurationRandomness = 0;

        // Share of the emitter's own velocity that a particle keeps.
        public float EmitterVelocitySensitivity = 1;

        // Random sideways speed in a random direction in the XZ plane, and random upward speed.
        public float MinHorizontalVelocity = 0;
        public float MaxHorizontalVelocity = 0;
        public float MinVerticalVelocity = 0;
        public float MaxVerticalVelocity = 0;

        public Vector3 Gravity = Vector3.Zero;

        // Speed at the end of the life as a multiple of the starting speed (gravity aside).
        public float EndVelocity = 1;

        public Color MinColor = Color.White;
        public Color MaxColor = Color.White;

        public float MinRotateSpeed = 0;
        public float MaxRotateSpeed = 0;

        public float MinStartSize = 1;
        public float MaxStartSize = 1;
        public float MinEndSize = 1;
        public float MaxEndSize = 1;

        public BlendState BlendState = BlendState.NonPremultiplied;
    }

    /// <summary>
    /// A 3D particle effect. AddParticle starts one particle that moves, grows and fades over the
    /// settings' Duration; Draw shows each as a textured quad facing the camera given to
    /// SetCamera. Particles live in a fixed ring of MaxParticles: the oldest are retired once
    /// their time is up, and when the ring is full a new particle replaces the oldest one.
    /// </summary>
    public abstract class ParticleSystem : DrawableGameComponent
    {
        #region Fields

        /// <summary>
        /// One particle's starting state; where it is now follows from its age.
        /// </summary>
        struct Particle
        {
            public Vector3 Position;
            public Vector3 Velocity;
            public Color Color;
            public float StartSize;
            public float EndSize;
            public float RotateSpeed;
            public float Duration;
            public float Age;
        }

        static Random random = new Random();

        ParticleSettings settings = new ParticleSettings();
        ContentManager content;
        Texture2D texture;
        BasicEffect effect;

        // The ring: live particles run from firstActive up to (not including) firstFree.
        Particle[] particles;
        int firstActive;
        int firstFree;

        // Four corners a particle, built each Draw, and the fixed two triangles a quad.
        VertexPositionColorTexture[] vertices;
        short[] indices;

        Matrix view = Matrix.Identity;
        Matrix projection = Matrix.Identity;

        #endregion

        #region Initialization

        protected ParticleSystem(Game game, ContentManager content)
            : base(game)
        {
            this.content = content;
        }

        /// <summary>
        /// Fills in the settings that make this system look the way it does.
        /// </summary>
        protected abstract void InitializeSettings(ParticleSettings settings);

        public override void Initialize()
        {
            InitializeSettings(settings);

            particles = new Particle[settings.MaxParticles];
            vertices = new VertexPositionColorTexture[settings.MaxParticles * 4];
            indices = new short[settings.MaxParticles * 6];
            for (int i = 0; i < settings.MaxParticles; i++)
            {
                indices[i * 6 + 0] = (short)(i * 4 + 0);
                indices[i * 6 + 1] = (short)(i * 4 + 1);
                indices[i * 6 + 2] = (short)(i * 4 + 2);
                indices[i * 6 + 3] = (short)(i * 4 + 0);
                indices[i * 6 + 4] = (short)(i * 4 + 2);
                indices[i * 6 + 5] = (short)(i * 4 + 3);
            }

            base.Initialize();
        }

        protected override void LoadContent()
        {
            texture = content.Load<Texture2D>(settings.TextureName);

            effect = new BasicEffect(GraphicsDevice);
            effect.TextureEnabled = true;
            effect.VertexColorEnabled = true;
            effect.LightingEnabled = false;
            effect.World = Matrix.Identity;
        }

        #endregion

        #region Particles

        /// <summary>
        /// Sets the camera the quads are drawn from and turned towards.
        /// </summary>
        public void SetCamera(Matrix view, Matrix projection)
        {
            this.view = view;
            this.projection = projection;
        }

        /// <summary>
        /// Starts one particle at position. It keeps EmitterVelocitySensitivity of velocity and
        /// gets a random push from the settings on top.
        /// </summary>
        public void AddParticle(Vector3 position, Vector3 velocity)
        {
            int next = (firstFree + 1) % particles.Length;
            if (next == firstActive)
            {
                firstActive = (firstActive + 1) % particles.Length;
            }

            velocity *= settings.EmitterVelocitySensitivity;

            float horizontalVelocity = MathHelper.Lerp(settings.MinHorizontalVelocity,
                settings.MaxHorizontalVelocity, (float)random.NextDouble());
            double horizontalAngle = random.NextDouble() * MathHelper.TwoPi;
            velocity.X += horizontalVelocity * (float)Math.Cos(horizontalAngle);
            velocity.Z += horizontalVelocity * (float)Math.Sin(horizontalAngle);
            velocity.Y += MathHelper.Lerp(settings.MinVerticalVelocity,
                settings.MaxVerticalVelocity, (float)random.NextDouble());

            Particle p;
            p.Position = position;
            p.Velocity = velocity;
            p.Color = Color.Lerp(settings.MinColor, settings.MaxColor, (float)random.NextDouble());
            p.StartSize = MathHelper.Lerp(settings.MinStartSize, settings.MaxStartSize,
                (float)random.NextDouble());
            p.EndSize = MathHelper.Lerp(settings.MinEndSize, settings.MaxEndSize,
                (float)random.NextDouble());
            p.RotateSpeed = MathHelper.Lerp(settings.MinRotateSpeed, settings.MaxRotateSpeed,
                (float)random.NextDouble());
            p.Duration = settings.Duration /
                (1 + settings.DurationRandomness * (float)random.NextDouble());
            p.Age = 0;

            particles[firstFree] = p;
            firstFree = next;
        }

        #endregion

        #region Update and Draw

        /// <summary>
        /// Ages the live particles and retires, from the oldest on, those whose time is up.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            float dt = (float)gameTime.ElapsedGameTime.TotalSeconds;

            for (int i = firstActive; i != firstFree; i = (i + 1) % particles.Length)
            {
                particles[i].Age += dt;
            }

            while (firstActive != firstFree &&
                   particles[firstActive].Age >= particles[firstActive].Duration)
            {
                firstActive = (firstActive + 1) % particles.Length;
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// Draws the live particles with this system's blend state, testing depth against the
        /// scene without writing it, and puts the device states back afterwards.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Billboard axes: the camera's right and up in world space.
            Matrix cameraWorld = Matrix.Invert(view);
            Vector3 right = cameraWorld.Right;
            Vector3 up = cameraWorld.Up;

            int count = 0;
            for (int i = firstActive; i != firstFree; i = (i + 1) % particles.Length)
            {
                Particle p = particles[i];
                if (p.Age >= p.Duration)
                {
                    continue;
                }

                float age = p.Age / p.Duration;

                // Speed eases from the start velocity to EndVelocity times it; gravity adds on.
                Vector3 position = p.Position +
                    p.Velocity * p.Duration * (age + (settings.EndVelocity - 1) * age * age / 2) +
                    settings.Gravity * p.Age * p.Age / 2;

                float size = MathHelper.Lerp(p.StartSize, p.EndSize, age) / 2;
                float rotation = p.RotateSpeed * p.Age;
                Vector3 axisX = (right * (float)Math.Cos(rotation) + up * (float)Math.Sin(rotation)) * size;
                Vector3 axisY = (up * (float)Math.Cos(rotation) - right * (float)Math.Sin(rotation)) * size;

                // Fades in fast and out slowly, reaching full strength a third of the way in.
                float fade = age * (1 - age) * (1 - age) * 6.7f;
                Color color = new Color(p.Color.R, p.Color.G, p.Color.B, (int)(p.Color.A * fade));

                vertices[count * 4 + 0] = new VertexPositionColorTexture(position - axisX + axisY, color, new Vector2(0, 0));
                vertices[count * 4 + 1] = new VertexPositionColorTexture(position + axisX + axisY, color, new Vector2(1, 0));
                vertices[count * 4 + 2] = new VertexPositionColorTexture(position + axisX - axisY, color, new Vector2(1, 1));
                vertices[count * 4 + 3] = new VertexPositionColorTexture(position - axisX - axisY, color, new Vector2(0, 1));
                count++;
            }

            if (count > 0)
            {
                GraphicsDevice device = GraphicsDevice;
                BlendState oldBlendState = device.BlendState;
                DepthStencilState oldDepthStencilState = device.DepthStencilState;
                RasterizerState oldRasterizerState = device.RasterizerState;
                SamplerState oldSamplerState = device.SamplerStates[0];

                device.BlendState = settings.BlendState;
                device.DepthStencilState = DepthStencilState.DepthRead;
                device.RasterizerState = RasterizerState.CullNone;
                device.SamplerStates[0] = SamplerState.LinearClamp;

                effect.View = view;
                effect.Projection = projection;
                effect.Texture = texture;
                effect.CurrentTechnique.Passes[0].Apply();
                device.DrawUserIndexedPrimitives(PrimitiveType.TriangleList, vertices, 0, count * 4,
                    indices, 0, count * 2);

                device.BlendState = oldBlendState;
                device.DepthStencilState = oldDepthStencilState;
                device.RasterizerState = oldRasterizerState;
                device.SamplerStates[0] = oldSamplerState;
            }

            base.Draw(gameTime);
        }

        #endregion
    }
}
