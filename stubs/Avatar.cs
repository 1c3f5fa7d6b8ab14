// Stands in for the Xbox 360 avatar system of XNA 4.0 (Microsoft.Xna.Framework.GamerServices:
// AvatarDescription, AvatarRenderer, AvatarExpression and its enums), which MonoGame does not
// have. Every gamer gets a valid description at once, and the renderer, like XNA's on Windows,
// draws nothing. Its skeleton is a plain 71-bone figure about 1.1 units tall, standing on y = 0
// and facing +Z, so the game's bone arithmetic (feet 21 and 23, right hand 45) finds real places.
#region Using Statements
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
#endregion

namespace Microsoft.Xna.Framework.GamerServices
{
    #region Expression

    /// <summary>
    /// Mouth shapes. The values are this stand-in's own; (AvatarMouth)4 is Laughing.
    /// </summary>
    public enum AvatarMouth
    {
        Neutral = 0,
        Default = 1,
        Auto = 2,
        Happy = 3,
        Laughing = 4,
        Smile = 5,
        OpenWideSmile = 6,
        Frown = 7,
        Shocked = 8,
    }

    /// <summary>
    /// Eye shapes. The values are this stand-in's own; (AvatarEye)9 is Shocked.
    /// </summary>
    public enum AvatarEye
    {
        Neutral = 0,
        Default = 1,
        Auto = 2,
        Open = 3,
        LookLeft = 4,
        LookRight = 5,
        LookDown = 6,
        Sleepy = 7,
        Shocked = 9,
    }

    /// <summary>
    /// Eyebrow shapes. The values are this stand-in's own.
    /// </summary>
    public enum AvatarEyebrow
    {
        Neutral = 0,
        Default = 1,
        Auto = 2,
        Raised = 3,
        RaisedOuter = 4,
        Angry = 5,
        Confused = 6,
        Sad = 7,
    }

    /// <summary>
    /// The face an avatar is drawn with. The default value is neutral all over.
    /// </summary>
    public struct AvatarExpression
    {
        public AvatarMouth Mouth { get; set; }
        public AvatarEye LeftEye { get; set; }
        public AvatarEye RightEye { get; set; }
        public AvatarEyebrow LeftEyebrow { get; set; }
        public AvatarEyebrow RightEyebrow { get; set; }
    }

    #endregion

    #region Description

    /// <summary>
    /// What an avatar looks like. The stand-in holds no looks, so every description is valid and
    /// all of them draw the same (that is, not at all).
    /// </summary>
    public class AvatarDescription
    {
        /// <summary>
        /// Always true.
        /// </summary>
        public bool IsValid { get { return true; } }

        /// <summary>
        /// Makes a new random avatar description.
        /// </summary>
        public static AvatarDescription CreateRandom()
        {
            return new AvatarDescription();
        }

        /// <summary>
        /// Asks for a gamer's avatar. The answer is ready at once, so the callback runs before
        /// this returns; EndGetFromGamer then gives the description.
        /// </summary>
        public static IAsyncResult BeginGetFromGamer(Gamer gamer, AsyncCallback callback, object state)
        {
            TaskCompletionSource<AvatarDescription> request = new TaskCompletionSource<AvatarDescription>(state);
            request.SetResult(new AvatarDescription());
            if (callback != null)
                callback(request.Task);
            return request.Task;
        }

        /// <summary>
        /// Gives the description asked for by BeginGetFromGamer.
        /// </summary>
        public static AvatarDescription EndGetFromGamer(IAsyncResult result)
        {
            return ((Task<AvatarDescription>)result).Result;
        }
    }

    #endregion

    #region Renderer

    /// <summary>
    /// Whether a renderer has loaded its avatar. The stand-in is ready at once.
    /// </summary>
    public enum AvatarRendererState
    {
        Loading,
        Ready,
        Unavailable,
    }

    /// <summary>
    /// Draws an avatar. Draw does nothing, as XNA's renderer on Windows; the skeleton is real, so
    /// bones can be placed in the world from BindPose and ParentBones.
    /// </summary>
    public class AvatarRenderer : IDisposable
    {
        #region Skeleton

        /// <summary>
        /// Number of bones in an avatar skeleton.
        /// </summary>
        public const int BoneCount = 71;

        static readonly ReadOnlyCollection<Matrix> bindPose;
        static readonly ReadOnlyCollection<int> parentBones;

        /// <summary>
        /// Builds the skeleton. The root turns the figure half round, so it faces +Z as XNA's
        /// avatars do; the game turns it back and sees it from behind, its right side on the
        /// right of the screen. Every other bone is a translation from its parent, in metres, with
        /// no turn, so every bone keeps the axes of the avatar: +Y up, -Z forward and +X to the
        /// avatar's right. Every parent has a lower index than its child. Standing in the bind
        /// pose the feet (21 right, 23 left) are 2 cm above the ground, 10 cm either side of the
        /// middle; the right hand (45) holds the bag in front of the body at 0.58 m, 14 cm forward
        /// and 9.5 cm to the left of the middle, where the toss clip would leave it (the tossed
        /// bag drifts right, and the first lesson wants it down on the left foot's inside kick);
        /// the right shoulder (14) is at 0.80 m and the top of the head (20) at 1.10 m.
        /// </summary>
        static AvatarRenderer()
        {
            List<int> parents = new List<int>(BoneCount);
            List<Matrix> pose = new List<Matrix>(BoneCount);
            Action<int, float, float, float> bone = (parent, x, y, z) =>
            {
                parents.Add(parent);
                pose.Add(Matrix.CreateTranslation(x, y, z));
            };

            bone(-1, 0f, 0f, 0f);               // 0 root, on the ground
            bone(0, 0f, 0.50f, 0f);             // 1 pelvis
            bone(1, -0.09f, -0.04f, 0f);        // 2 left hip
            bone(1, 0.09f, -0.04f, 0f);         // 3 right hip
            bone(1, 0f, 0.18f, 0f);             // 4 chest
            bone(2, -0.005f, -0.20f, -0.01f);   // 5 left knee
            bone(3, 0.005f, -0.20f, -0.01f);    // 6 right knee
            bone(4, -0.04f, 0.12f, 0f);         // 7 left collar
            bone(4, 0.04f, 0.12f, 0f);          // 8 right collar
            bone(4, 0f, 0.16f, 0f);             // 9 neck
            bone(5, -0.005f, -0.18f, 0.01f);    // 10 left ankle
            bone(6, 0.005f, -0.18f, 0.01f);     // 11 right ankle
            bone(9, 0f, 0.08f, 0f);             // 12 head
            bone(7, -0.10f, 0f, 0f);            // 13 left shoulder
            bone(8, 0.10f, 0f, 0f);             // 14 right shoulder
            bone(13, -0.04f, -0.14f, 0f);       // 15 left elbow
            bone(14, -0.05f, -0.12f, -0.06f);   // 16 right elbow
            bone(15, -0.02f, -0.05f, -0.10f);   // 17 left wrist
            bone(16, -0.15f, -0.07f, -0.07f);   // 18 right wrist
            bone(12, 0f, 0.03f, -0.07f);        // 19 jaw
            bone(12, 0f, 0.18f, 0f);            // 20 top of the head
            bone(11, 0f, -0.06f, -0.04f);       // 21 right foot
            bone(21, 0f, 0f, -0.06f);           // 22 right toes
            bone(10, 0f, -0.06f, -0.04f);       // 23 left foot
            bone(23, 0f, 0f, -0.06f);           // 24 left toes
            bone(12, -0.04f, 0.08f, -0.08f);    // 25 left eye
            bone(12, 0.04f, 0.08f, -0.08f);     // 26 right eye
            bone(12, -0.04f, 0.11f, -0.08f);    // 27 left eyebrow
            bone(12, 0.04f, 0.11f, -0.08f);     // 28 right eyebrow
            bone(19, 0f, -0.01f, -0.01f);       // 29 lips
            bone(17, -0.01f, -0.03f, -0.04f);   // 30 left hand
            AddFingers(bone, 30, -1f);          // 31-44 left fingers
            bone(18, -0.035f, -0.03f, -0.01f);  // 45 right hand
            AddFingers(bone, 45, 1f);           // 46-59 right fingers
            bone(30, 0f, -0.02f, -0.02f);       // 60 left hand prop
            bone(45, 0f, -0.02f, -0.02f);       // 61 right hand prop
            bone(30, 0f, -0.02f, 0f);           // 62 left hand special
            bone(45, 0f, -0.02f, 0f);           // 63 right hand special
            bone(1, 0f, 0.05f, -0.08f);         // 64 belly
            bone(4, 0f, 0f, 0.08f);             // 65 back
            bone(12, 0f, 0.14f, -0.07f);        // 66 front hair
            bone(12, 0f, 0.12f, 0.08f);         // 67 back hair
            bone(12, -0.09f, 0.06f, 0f);        // 68 left ear
            bone(12, 0.09f, 0.06f, 0f);         // 69 right ear
            bone(12, 0f, 0.05f, -0.10f);        // 70 nose

            pose[0] = Matrix.CreateRotationY(MathHelper.Pi);  // 0 root: the half turn to face +Z

            parentBones = parents.AsReadOnly();
            bindPose = pose.AsReadOnly();
        }

        /// <summary>
        /// Adds the 14 finger bones of one hand: a thumb of two joints, then four fingers of three,
        /// each joint 2 cm below the last. side is +1 for the right hand, -1 for the left.
        /// </summary>
        static void AddFingers(Action<int, float, float, float> bone, int hand, float side)
        {
            int next = hand + 1;
            for (int finger = 0; finger < 5; finger++)
            {
                int parent = hand;
                int joints = (finger == 0) ? 2 : 3;
                for (int joint = 0; joint < joints; joint++)
                {
                    if (joint == 0)
                        bone(parent, side * (0.02f - 0.01f * finger), -0.02f, -0.01f);
                    else
                        bone(parent, 0f, -0.02f, 0f);
                    parent = next++;
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Each bone's transform relative to its parent.
        /// </summary>
        public IList<Matrix> BindPose { get { return bindPose; } }

        /// <summary>
        /// Each bone's parent, -1 for the root.
        /// </summary>
        public IList<int> ParentBones { get { return parentBones; } }

        public Matrix World { get; set; } = Matrix.Identity;
        public Matrix View { get; set; } = Matrix.Identity;
        public Matrix Projection { get; set; } = Matrix.Identity;
        public Vector3 LightColor { get; set; }
        public Vector3 LightDirection { get; set; }

        /// <summary>
        /// Always Ready: there is nothing to load.
        /// </summary>
        public AvatarRendererState State { get { return AvatarRendererState.Ready; } }

        #endregion

        /// <summary>
        /// Makes a renderer for an avatar description.
        /// </summary>
        public AvatarRenderer(AvatarDescription description)
        {
        }

        /// <summary>
        /// Draws the avatar posed by the bone transforms with the given face. Draws nothing.
        /// </summary>
        public void Draw(IList<Matrix> bones, AvatarExpression expression)
        {
        }

        /// <summary>
        /// Frees the renderer. It holds nothing.
        /// </summary>
        public void Dispose()
        {
        }
    }

    #endregion
}
