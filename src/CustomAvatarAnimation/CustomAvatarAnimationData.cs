#region Using Statements
using System;
using System.Collections.Generic;
#endregion

namespace CustomAvatarAnimation
{
    /// <summary>
    /// A custom avatar animation as loaded from content: its name, length and keyframes, each list
    /// in time order. SplashScreen builds a CustomAvatarAnimationPlayer from every one it loads.
    /// </summary>
    public class CustomAvatarAnimationData
    {
        public string Name { get; private set; }
        public TimeSpan Length { get; private set; }
        public List<Keyframe> Keyframes { get; private set; }
        public List<ExpressionKeyframe> ExpressionKeyframes { get; private set; }

        public CustomAvatarAnimationData(string name, TimeSpan length, List<Keyframe> keyframes,
            List<ExpressionKeyframe> expressionKeyframes)
        {
            Name = name;
            Length = length;
            Keyframes = keyframes;
            ExpressionKeyframes = expressionKeyframes;
        }
    }
}
