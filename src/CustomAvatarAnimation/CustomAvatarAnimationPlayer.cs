#region Using Statements
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
#endregion

namespace CustomAvatarAnimation
{
    /// <summary>
    /// Plays one custom avatar animation. Each bone holds the transform of its latest keyframe at
    /// or before CurrentPosition, and identity before its first one.
    /// </summary>
    public class CustomAvatarAnimationPlayer
    {
        #region Fields

        TimeSpan length;
        IList<Keyframe> keyframes;
        Matrix[] boneTransforms = new Matrix[AvatarRenderer.BoneCount];
        TimeSpan currentPosition;

        // Index of the first keyframe not yet applied; keyframes are in time order.
        int nextKeyframe;

        #endregion

        #region Properties

        /// <summary>
        /// Length of the animation.
        /// </summary>
        public TimeSpan Length { get { return length; } }

        /// <summary>
        /// The pose at CurrentPosition, one transform per avatar bone, relative to the bind pose.
        /// The same list is kept and updated in place.
        /// </summary>
        public IList<Matrix> BoneTransforms { get { return boneTransforms; } }

        /// <summary>
        /// Time from the start of the animation. Setting it poses the bones for that time.
        /// </summary>
        public TimeSpan CurrentPosition
        {
            get { return currentPosition; }
            set { Seek(value); }
        }

        #endregion

        /// <summary>
        /// Makes a player at the start of the animation. The animation's expression keyframes are
        /// taken but not played: the game sets the avatar's face itself (Player.customExpression).
        /// </summary>
        public CustomAvatarAnimationPlayer(string name, TimeSpan length, IList<Keyframe> keyframes,
            IList<ExpressionKeyframe> expressionKeyframes)
        {
            this.length = length;
            this.keyframes = keyframes;
            Rewind();
            Seek(TimeSpan.Zero);
        }

        /// <summary>
        /// Moves the animation on by elapsed. At the end a looping animation wraps round to the
        /// start; any other stops at Length, where CurrentPosition then equals Length.
        /// </summary>
        public void Update(TimeSpan elapsed, bool loop)
        {
            TimeSpan time = currentPosition + elapsed;
            if (time >= length)
            {
                if (loop)
                {
                    time = (length > TimeSpan.Zero) ? new TimeSpan(time.Ticks % length.Ticks) : TimeSpan.Zero;
                    Rewind();
                }
                else
                {
                    time = length;
                }
            }
            Seek(time);
        }

        /// <summary>
        /// Poses the bones for a time. Going back starts again from the first keyframe.
        /// </summary>
        void Seek(TimeSpan time)
        {
            if (time < currentPosition)
                Rewind();

            while (nextKeyframe < keyframes.Count && keyframes[nextKeyframe].Time <= time)
            {
                boneTransforms[keyframes[nextKeyframe].Bone] = keyframes[nextKeyframe].Transform;
                nextKeyframe++;
            }
            currentPosition = time;
        }

        /// <summary>
        /// Back to the start, before any keyframe: every bone at identity.
        /// </summary>
        void Rewind()
        {
            for (int i = 0; i < boneTransforms.Length; i++)
                boneTransforms[i] = Matrix.Identity;
            nextKeyframe = 0;
            currentPosition = TimeSpan.Zero;
        }
    }
}
