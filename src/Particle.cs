/*
 * Holds the state of one moving, spinning particle that lives for a fixed time. Initialize resets
 * every field and picks a random starting angle, so one instance can be reused. Update then
 * advances it by a time step, and the particle counts as active until its elapsed time reaches its
 * lifetime.
 */
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ElneNo
{
    public class Particle
    {
        // Position, velocity, and acceleration for the particle
        public Vector2 Position;
        public Vector2 Velocity;
        public Vector2 Acceleration;

        // Modifies how long the particle lasts for
        private float lifetime;
        private float timeSinceStart;

        // The scale and rotation of the particle
        private float scale;
        private float rotation;
        private float rotationSpeed;

        // Accessors for the particle's state
        public float Lifetime { get{ return lifetime; } set { lifetime = value; } }
        public float TimeSinceStart { get { return timeSinceStart; } set { timeSinceStart = value; } }
        public float Scale { get { return scale; } set { scale = value; } }
        public float Rotation { get { return rotation; } set { rotation = value; } }
        public float RotationSpeed { get { return rotationSpeed; } set { rotationSpeed = value; } }
        // Checks to see if the Particle is active
        public bool Active { get { return TimeSinceStart < Lifetime; } }

        public void Initialize(Vector2 position, Vector2 velocity, Vector2 acceleration, float lifetime, 
            float scale, float rotationSpeed)
        {
            Position = position;
            Velocity = velocity;
            Acceleration = acceleration;
            Lifetime = lifetime;
            Scale = scale;
            RotationSpeed = rotationSpeed;
            // Resetting the clock makes a reused particle active again, as long as the new
            // lifetime is above zero.
            TimeSinceStart = 0f;
            // The starting angle comes from GameplayScreen.RandomBetween over 0 to 2π, so
            // particles created together do not all face the same way.
            Rotation = GameplayScreen.RandomBetween(0, MathHelper.TwoPi);
        }

        // Updates the particle
        public void Update(float dt)
        {
            // Velocity changes before position, so the move in this step already uses the new
            // velocity. For example, with acceleration (0, 10), zero velocity and dt 0.5, velocity
            // becomes (0, 5) and position moves by (0, 2.5).
            Velocity += Acceleration * dt;
            Position += Velocity * dt;
            Rotation += RotationSpeed * dt;
            // With a lifetime of 1 and dt of 0.25, Active turns false after the fourth update,
            // when TimeSinceStart reaches 1.
            TimeSinceStart += dt;
        }
    }
}
