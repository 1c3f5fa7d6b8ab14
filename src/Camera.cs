#region Using Statements
using System;
using Microsoft.Xna.Framework;
#endregion

namespace ElneNo
{
    /// <summary>
    /// The gameplay camera: a look-at view from Position to Target, and a projection. Shake
    /// jolts the view by a random offset that dies away over the shake's duration.
    /// </summary>
    public class Camera
    {
        #region Fields

        static readonly Random random = new Random();

        /// <summary>
        /// True while a shake runs. It stays true for one frame after the offset has died to zero,
        /// so views copied from the camera during the shake are also copied back unshaken.
        /// </summary>
        public bool shaking;

        /// <summary>
        /// The present shake offset, in world units, added to both Position and Target.
        /// </summary>
        public Vector3 shakeOffset;

        float shakeMagnitude;
        float shakeDuration;
        float shakeTimer;

        #endregion

        #region Properties

        public Vector3 Position { get; set; }
        public Vector3 Target { get; set; }
        public Vector3 Up { get; set; }
        public Matrix Projection { get; set; }

        /// <summary>
        /// The view from Position to Target, moved by the shake offset.
        /// </summary>
        public Matrix View
        {
            get { return Matrix.CreateLookAt(Position + shakeOffset, Target + shakeOffset, Up); }
        }

        #endregion

        /// <summary>
        /// Starts a shake of up to magnitude world units each way, lasting duration seconds.
        /// </summary>
        public void Shake(float magnitude, float duration)
        {
            shaking = true;
            shakeMagnitude = magnitude;
            shakeDuration = duration;
            shakeTimer = 0f;
        }

        /// <summary>
        /// Moves a shake on: a new random offset each frame, its size falling from the full
        /// magnitude to zero over the duration.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            if (!shaking)
                return;

            if (shakeTimer >= shakeDuration)
            {
                shaking = false;
                return;
            }

            shakeTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;
            if (shakeTimer >= shakeDuration)
            {
                shakeOffset = Vector3.Zero;
                return;
            }

            float size = shakeMagnitude * (1f - shakeTimer / shakeDuration);
            shakeOffset = new Vector3((float)(random.NextDouble() * 2 - 1),
                                      (float)(random.NextDouble() * 2 - 1),
                                      (float)(random.NextDouble() * 2 - 1)) * size;
        }
    }
}
