using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input.Touch;

namespace ElneNo
{
    partial class GameplayScreen : GameScreen
    {
        #region Enumerations

        /// <summary>
        /// Declares the different levels the player can be on
        /// </summary>
        public enum GameScreenState
        {
            HelpScreen,
            ObjectiveScreen,
            GameplayScreen,
            WinScreen,
            FailScreen,
            ScoreDetails,
            GameIntro
        }
        /// <summary>
        /// Stall Training Event
        /// </summary>
        public enum StallTrainingEvent
        {
            ChallengeStart,
            BallTossed,
            Begin,
            BallStalled,
            StallExtended,
            ExtensionReleased,
            BallHit,
            BallOnGround
        }
        /// <summary>
        /// Values follow declaration order, so inserting a member anywhere shifts the numeric value
        /// of every member after it, including the numbered BallFall, KickHold and BallHit steps.
        /// </summary>
        public enum TrainingEvent
        {
            Begin,
            BallToss,
            BallFalling,
            KickMade,
            KickHold,
            BallHit,
            BallOnGround,
            BallFall2,
            KickHold2,
            BallHit2,
            BallFall3,
            StrafeComplete,
            KickHold3,
            BallHit3,
            BallFall4,
            KickHold4,
            BallHit4,
            BallFall5,
            KickHold5,
        }
        /// <summary>
        /// Training Event
        /// </summary>
        public enum TrickComboTrainingEvent
        {
            /// <summary>
            /// A separate type from StallTrainingEvent, so members with matching names are not
            /// interchangeable without a cast.
            /// </summary>
            ChallengeStart,
            BallTossed,
            Begin,
            BallStalled,
            KickChanged,
            StallReleased,
            BallHit,
            BallOnGround
        }
        /// <summary>
        /// All the music files that the game uses, both 
        /// during gameplay and on the menu system
        /// </summary>
        public enum MusicTrack
        {
            MusicFadeToSilence,
            MusicMenuLoop,
            MusicChallenge1,
            MusicChallenge2,
            MusicChallenge3,
            MusicChallenge4,
            MusicChallengeCompleteLoop,
            /// <summary>
            /// Holds 7, the number of tracks declared above it, so a new song must be inserted
            /// above this entry or the count no longer matches the songs.
            /// </summary>
            MusicTracks,                    // This is not a song - this is here to count the size of the music file array below
            MusicLoops                      // This is not a song - this is here to count the size of the music loop array below
        }

        #endregion
    }
}
