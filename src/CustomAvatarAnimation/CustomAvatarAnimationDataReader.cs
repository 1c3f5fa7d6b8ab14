#region Using Statements
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
#endregion

namespace CustomAvatarAnimation
{
    /// <summary>
    /// Reads a CustomAvatarAnimationData from an .xnb file. The animation .xnb files name this
    /// class as their reader. Layout: Name (string), Length (int64 ticks), keyframe count (int32),
    /// then per keyframe Bone (int32), Time (int64 ticks) and Transform (16 floats, M11 to M44);
    /// expression keyframe count (int32), then per keyframe Time (int64 ticks) and Mouth, LeftEye,
    /// LeftEyebrow, RightEye, RightEyebrow (int32 each).
    /// </summary>
    public class CustomAvatarAnimationDataReader : ContentTypeReader<CustomAvatarAnimationData>
    {
        protected override CustomAvatarAnimationData Read(ContentReader input, CustomAvatarAnimationData existingInstance)
        {
            string name = input.ReadString();
            TimeSpan length = new TimeSpan(input.ReadInt64());

            int count = input.ReadInt32();
            List<Keyframe> keyframes = new List<Keyframe>(count);
            for (int i = 0; i < count; i++)
            {
                int bone = input.ReadInt32();
                TimeSpan time = new TimeSpan(input.ReadInt64());
                keyframes.Add(new Keyframe(bone, time, input.ReadMatrix()));
            }

            count = input.ReadInt32();
            List<ExpressionKeyframe> expressionKeyframes = new List<ExpressionKeyframe>(count);
            for (int i = 0; i < count; i++)
            {
                TimeSpan time = new TimeSpan(input.ReadInt64());
                AvatarExpression expression = new AvatarExpression();
                expression.Mouth = (AvatarMouth)input.ReadInt32();
                expression.LeftEye = (AvatarEye)input.ReadInt32();
                expression.LeftEyebrow = (AvatarEyebrow)input.ReadInt32();
                expression.RightEye = (AvatarEye)input.ReadInt32();
                expression.RightEyebrow = (AvatarEyebrow)input.ReadInt32();
                expressionKeyframes.Add(new ExpressionKeyframe(time, expression));
            }

            return new CustomAvatarAnimationData(name, length, keyframes, expressionKeyframes);
        }
    }
}
