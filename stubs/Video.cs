// Stands in for XNA's Video and VideoPlayer (Microsoft.Xna.Framework.Media), which MonoGame
// DesktopGL leaves unimplemented, and for the content reader that loads a Video. A video here has
// no pictures or sound: it plays for its length in real time, showing a black frame of its size,
// and then stops. These take the place of MonoGame's types of the same names (warning CS0436).
#region Using Statements
using System;
using System.Diagnostics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
#endregion

namespace Microsoft.Xna.Framework.Media
{
    #region Video

    /// <summary>
    /// A video's size and length, loaded from content.
    /// </summary>
    public sealed class Video
    {
        GraphicsDevice graphicsDevice;
        Texture2D frame;

        internal Video(GraphicsDevice graphicsDevice, int width, int height, TimeSpan duration)
        {
            this.graphicsDevice = graphicsDevice;
            Width = width;
            Height = height;
            Duration = duration;
        }

        /// <summary>
        /// Width of the picture in pixels.
        /// </summary>
        public int Width { get; private set; }

        /// <summary>
        /// Height of the picture in pixels.
        /// </summary>
        public int Height { get; private set; }

        /// <summary>
        /// How long the video plays.
        /// </summary>
        public TimeSpan Duration { get; private set; }

        /// <summary>
        /// The black frame every moment of this video shows, made on first use.
        /// </summary>
        internal Texture2D Frame
        {
            get
            {
                if (frame == null)
                {
                    Color[] pixels = new Color[Width * Height];
                    Array.Fill(pixels, Color.Black);
                    frame = new Texture2D(graphicsDevice, Width, Height);
                    frame.SetData(pixels);
                }
                return frame;
            }
        }
    }

    #endregion

    #region VideoPlayer

    /// <summary>
    /// Plays a Video: Playing from Play until the video's length has passed or Stop is called,
    /// then Stopped.
    /// </summary>
    public sealed class VideoPlayer : IDisposable
    {
        Stopwatch clock = new Stopwatch();

        /// <summary>
        /// The video last given to Play.
        /// </summary>
        public Video Video { get; private set; }

        /// <summary>
        /// True once Dispose has been called.
        /// </summary>
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Playing while the video's length has not yet passed since Play, otherwise Stopped.
        /// </summary>
        public MediaState State
        {
            get
            {
                if (clock.IsRunning && clock.Elapsed < Video.Duration)
                {
                    return MediaState.Playing;
                }
                return MediaState.Stopped;
            }
        }

        /// <summary>
        /// Starts a video from its beginning.
        /// </summary>
        public void Play(Video video)
        {
            Video = video;
            clock.Restart();
        }

        /// <summary>
        /// Stops the video.
        /// </summary>
        public void Stop()
        {
            clock.Reset();
        }

        /// <summary>
        /// The current frame of the video.
        /// </summary>
        public Texture2D GetTexture()
        {
            return Video.Frame;
        }

        /// <summary>
        /// Stops the video and marks the player disposed.
        /// </summary>
        public void Dispose()
        {
            Stop();
            IsDisposed = true;
        }
    }

    #endregion
}

namespace Microsoft.Xna.Framework.Content
{
    #region VideoReader

    /// <summary>
    /// Reads a Video: int32 Width, int32 Height, int64 Duration in ticks. The .xnb names this
    /// reader, so its name must stay as it is.
    /// </summary>
    public class VideoReader : ContentTypeReader<Video>
    {
        protected override Video Read(ContentReader input, Video existingInstance)
        {
            int width = input.ReadInt32();
            int height = input.ReadInt32();
            TimeSpan duration = new TimeSpan(input.ReadInt64());
            return new Video(input.GetGraphicsDevice(), width, height, duration);
        }
    }

    #endregion
}
