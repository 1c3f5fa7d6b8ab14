#region Using Statements
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using CustomAvatarAnimation;
#endregion

namespace ElneNo
{
    /// <summary>
    /// Plays a custom animation, and after SetStartAnimation cross-fades into it: for a short
    /// while each bone moves from the pose the start animation was in to the pose of the one
    /// playing, so the avatar does not jump between clips.
    /// </summary>
    public class AvatarBlendedAnimation
    {
        #region Fields

        /// <summary>
        /// How long a cross-fade takes.
        /// </summary>
        static readonly TimeSpan BlendDuration = TimeSpan.FromSeconds(0.25);

        CustomAvatarAnimationPlayer animation;
        Matrix[] startPose = new Matrix[AvatarRenderer.BoneCount];
        Matrix[] boneTransforms = new Matrix[AvatarRenderer.BoneCount];
        bool hasStartPose;
        TimeSpan blendPosition;
        bool blending;

        #endregion

        #region Properties

        /// <summary>
        /// The pose to draw: the blend while cross-fading, else the playing animation's pose.
        /// </summary>
        public IList<Matrix> BoneTransforms { get { return boneTransforms; } }

        /// <summary>
        /// True once the cross-fade started by the last Play is over, or at once if that Play had
        /// no start animation.
        /// </summary>
        public bool IsBlendComplete { get { return !blending; } }

        #endregion

        /// <summary>
        /// Plays the animation, without a blend. It may be null (the animations are not loaded
        /// yet), which leaves every bone at identity until the next Play.
        /// </summary>
        public AvatarBlendedAnimation(CustomAvatarAnimationPlayer animation)
        {
            for (int i = 0; i < boneTransforms.Length; i++)
                boneTransforms[i] = Matrix.Identity;
            Play(animation);
        }

        /// <summary>
        /// Takes the animation's present pose as the start of the next Play's cross-fade.
        /// </summary>
        public void SetStartAnimation(CustomAvatarAnimationPlayer start)
        {
            start.BoneTransforms.CopyTo(startPose, 0);
            hasStartPose = true;
        }

        /// <summary>
        /// Plays an animation from where it stands. After SetStartAnimation it is faded in from
        /// the start pose over BlendDuration; otherwise it shows at once.
        /// </summary>
        public void Play(CustomAvatarAnimationPlayer next)
        {
            animation = next;
            blending = hasStartPose;
            hasStartPose = false;
            blendPosition = TimeSpan.Zero;
            Pose();
        }

        /// <summary>
        /// Moves the playing animation on by elapsed (looping as asked) and the cross-fade with it.
        /// </summary>
        public void Update(TimeSpan elapsed, bool loop)
        {
            if (animation != null)
                animation.Update(elapsed, loop);

            if (blending)
            {
                blendPosition += elapsed;
                if (blendPosition >= BlendDuration)
                    blending = false;
            }
            Pose();
        }

        /// <summary>
        /// Sets BoneTransforms. While blending each bone is split into scale, rotation and
        /// translation, which are eased separately (rotations by slerp) and put back together.
        /// </summary>
        void Pose()
        {
            if (animation == null)
                return;

            IList<Matrix> target = animation.BoneTransforms;
            if (!blending)
            {
                target.CopyTo(boneTransforms, 0);
                return;
            }

            float amount = (float)(blendPosition.TotalSeconds / BlendDuration.TotalSeconds);
            for (int i = 0; i < boneTransforms.Length; i++)
            {
                Vector3 startScale, endScale, startTranslation, endTranslation;
                Quaternion startRotation, endRotation;
                startPose[i].Decompose(out startScale, out startRotation, out startTranslation);
                target[i].Decompose(out endScale, out endRotation, out endTranslation);

                boneTransforms[i] = Matrix.CreateScale(Vector3.Lerp(startScale, endScale, amount)) *
                                    Matrix.CreateFromQuaternion(Quaternion.Slerp(startRotation, endRotation, amount)) *
                                    Matrix.CreateTranslation(Vector3.Lerp(startTranslation, endTranslation, amount));
            }
        }
    }
}
