/*
 * Declares the enums Player uses for trick callouts, stall animation stages and rumble events,
 * plus the per-frame rumble update. The update reads the instance's vibration fields: the on/off
 * flag, event type, total and remaining duration, and the two motor strengths. For timed events it
 * shrinks both strengths by the remaining share of the duration, sends them to the player's pad,
 * and sends zero instead when the global vibration setting is off.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace ElneNo
{
    partial class Player
    {
        #region Kick and Move Variables

        #region Trick Modifier Enums
        public enum Callout
        {
            Butterfly,
            LegOver,
            Pixie,
            Fairy,
            Paradox,
            Illusion,
            Bubba,
            HighRise,
            Flail,
            Tornado,
            Chopper,
            Rewind,
            Flare,
            Blender,
            Eclipse,
            Mirage,
            Freefall,
            Vortex,
            Switchblade,
            Eggbeater,
            DoubleCross,
            Swirl,
            Overpass,
            Whirl,
            Rebound,
            Osis,
            Slide,
            Spiral,
            InsideOut,
            Sweep,
            Psych,
            Exchange,
            Corkscrew,
            Cyclone,
            Whirlwind,
            Elevator,
            Cloud,
            Dragon,
            Flapjack,
            CrossStitch
        }
        #endregion

        #region Stall Animation State Enums
        public enum StallState
        {
            None,
            StallRequested,
            StallAnimBegun,
            StallAnimFinished,
            StallLaunchRequested,
            StallLaunchAnimBegun,
            StallLaunchAnimFinished,
            StallBallLaunched
        }
        #endregion
        #endregion

        #region Vibration Variables
        public enum VibrationEvent
        {
            BallKickedOffScreen,
            BombExplodesClose,
            BombExplodesFar,
            VictoryScreen,
            Hit,
            Stall
        }
        #endregion

        #region Private/Internal Methods
        /// <summary>
        /// Updates vibration motors in controller based on game events
        /// </summary>
        void UpdateControllerVibration(GameTime gameTime)
        {
            // Nothing is sent while this flag is false, so the pad keeps whatever values were last
            // set.
            if (isVibrating == true)
            {
                // VictoryScreen and Stall have no case here, so their strengths are sent unchanged
                // and this method never clears their flag.
                switch (vibrationType)
                {
                    case VibrationEvent.BallKickedOffScreen:
                    case VibrationEvent.BombExplodesClose: 
                    case VibrationEvent.BombExplodesFar:
                    case VibrationEvent.Hit:
                        remainingVibrationDuration -= (float)gameTime.ElapsedGameTime.TotalSeconds;
                        if (remainingVibrationDuration <= 0f)
                        {
                            vibrationLeft = 0f;
                            vibrationRight = 0f;
                            isVibrating = false;
                        }
                        // The scaling compounds each frame: with total 1.0 and strength 1.0, a
                        // 0.25 s step leaves 0.75, and the next 0.25 s step gives 0.75 × 0.5 =
                        // 0.375.
                        vibrationLeft *= remainingVibrationDuration / totalVibrationDuration;
                        vibrationRight *= remainingVibrationDuration / totalVibrationDuration;
                        break;
                }
                // The pad is set first and then zeroed when vibration is off, so a disabled
                // setting stops the rumble every frame.
                GamePad.SetVibration(playerControllerID, vibrationLeft, vibrationRight);

                if (SplashScreen.vibrationActive == false)
                {
                    GamePad.SetVibration(playerControllerID, 0f, 0f);
                }
            }
        }
        #endregion
    }
}
