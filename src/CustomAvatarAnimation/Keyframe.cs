#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
#endregion

namespace CustomAvatarAnimation
{
    /// <summary>
    /// One bone's transform from a given time in an animation onward.
    /// </summary>
    public class Keyframe
    {
        /// <summary>
        /// Index of the bone this keyframe poses, 0 to AvatarRenderer.BoneCount - 1.
        /// </summary>
        public int Bone { get; private set; }

        /// <summary>
        /// Time from the start of the animation at which the keyframe takes effect.
        /// </summary>
        public TimeSpan Time { get; private set; }

        /// <summary>
        /// The bone's transform, relative to its bind pose.
        /// </summary>
        public Matrix Transform { get; private set; }

        public Keyframe(int bone, TimeSpan time, Matrix transform)
        {
            Bone = bone;
            Time = time;
            Transform = transform;
        }
    }

    /// <summary>
    /// The avatar's face from a given time in an animation onward.
    /// </summary>
    public class ExpressionKeyframe
    {
        /// <summary>
        /// Time from the start of the animation at which the face takes effect.
        /// </summary>
        public TimeSpan Time { get; private set; }

        public AvatarExpression Expression { get; private set; }

        public ExpressionKeyframe(TimeSpan time, AvatarExpression expression)
        {
            Time = time;
            Expression = expression;
        }
    }
}
