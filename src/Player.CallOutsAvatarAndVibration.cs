/*
 * Turns a player's kicks into trick call-outs, sends the bag to the other side in the multiplayer
 * modes, loads the avatar drawn for the player, and starts controller rumble. CallOutBonus reads
 * the current hit animation together with the previously performed trick and counts that
 * combination. On the combination's first occurrence it shows a call-out, plays a cue and, in the
 * two freestyle modes, adds freeze time. MultiplayerReturnKick sets the bag's velocity once the
 * hit limit is reached or the bag is heading across zero on the x axis. The avatar loaders share
 * one renderer field, and each disposes the previous renderer before building a new one placed at
 * avatarPosition. VibrateController sets the motor strengths and leaves isVibrating and
 * remainingVibrationDuration set for the rest of the class.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace ElneNo
{
    partial class Player
    {
        /// <summary>
        /// Matches a two-kick combination and reports whether it earned a first-time call-out. The
        /// outer switch picks a table by the current hit animation, and the inner switch looks up
        /// lastTrickPerformed in that table. A match bumps that combination's counter and sets
        /// callOutGraphic. True is returned only when the counter has just become 1, so repeating a
        /// combination shows the graphic again without the sound, the unique count or the freeze
        /// bonus.
        /// </summary>
        bool CallOutBonus()
        {
            // Set only on a combination's first occurrence; it is also the return value.
            bool displayCallOut = false;
            // Set on every matched combination, first or not; it drives the opacity reset and the
            // combo-completion check in the game modes below.
            bool trickExecuted = false;

            // Only the kick straight after a trick can complete a combination. With 0 kicks, or 2
            // or more, no table is consulted and the method returns false. A previous trick
            // missing from the chosen table likewise leaves both flags false.
            if (kicksSinceLastTrick == 1)
            {
                switch (currentHitAnimation)
                {
                	#region Right Foot tricks

                    // Each table has 13 entries. Counters are shared with the mirrored table, so a
                    // combination done from either foot advances the same counter, and only the
                    // first of the two ever calls out.
                    case SplashScreen.AnimationType.ReadyR_ToeR:
                        switch (lastTrickPerformed)
                        {
                            // With counterIllusion at 0, this line makes it 1 and sets
                            // displayCallOut. The next time it becomes 2 and only the graphic
                            // reappears. Counter and graphic names need not match, as
                            // counterIllusion with CornerPocket shows.
                            case SplashScreen.AnimationType.InsideR_1_DexLO_ReadyL: { counterIllusion++; trickExecuted = true; callOutGraphic = SplashScreen.CornerPocket; if (counterIllusion == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.InsideR_4_DexRI_ReadyR: { counterBubba++; trickExecuted = true; callOutGraphic = SplashScreen.Downpour; if (counterBubba == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.InsideR_7_DexRO_ReadyR: { counterHighRise++; trickExecuted = true; callOutGraphic = SplashScreen.HighRise; if (counterHighRise == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.OutsideR_1_DexRI_ReadyL: { counterFlail++; trickExecuted = true; callOutGraphic = SplashScreen.SaltShaker; if (counterFlail == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.OutsideR_4_DexLO_ReadyR: { counterTornado++; trickExecuted = true; callOutGraphic = SplashScreen.Dragonfly; if (counterTornado == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.OutsideR_7_DexLO_ReadyR: { counterChopper++; trickExecuted = true; callOutGraphic = SplashScreen.Chopper; if (counterChopper == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.ToeL_1_DexRO_ReadyR: { counterLegOver++; trickExecuted = true; callOutGraphic = SplashScreen.LegOver; if (counterLegOver == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.ToeL_4_DexLI_ReadyL: { counterPixie++; trickExecuted = true; callOutGraphic = SplashScreen.Pixie; if (counterPixie == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.ToeL_7_DexLO_ReadyL: { counterFairy++; trickExecuted = true; callOutGraphic = SplashScreen.Fairy; if (counterFairy == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.InsideL_1_DexRO_ReadyR: { counterEclipse++; trickExecuted = true; callOutGraphic = SplashScreen.Sundown; if (counterEclipse == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.InsideL_4_DexLI_ReadyL: { counterMirage++; trickExecuted = true; callOutGraphic = SplashScreen.Phantom; if (counterMirage == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.OutsideL_1_DexLI_ReadyR: { counterFreefall++; trickExecuted = true; callOutGraphic = SplashScreen.Freefall; if (counterFreefall == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.OutsideL_4_DexRO_ReadyL: { counterCorkscrew++; trickExecuted = true; callOutGraphic = SplashScreen.HangTime; if (counterCorkscrew == 1) { displayCallOut = true; } } break;
                        }
                        break;

                    #endregion

                    #region Left Foot tricks

                    // Mirror of the right-foot table: each entry swaps L and R in the previous
                    // trick and feeds the same counter. For example, ToeR_1_DexLO_ReadyL here and
                    // ToeL_1_DexRO_ReadyR above both feed counterLegOver.
                    case SplashScreen.AnimationType.ReadyL_ToeL:
                        switch (lastTrickPerformed)
                        {
                            case SplashScreen.AnimationType.ToeR_1_DexLO_ReadyL: { counterLegOver++; trickExecuted = true; callOutGraphic = SplashScreen.LegOver; if (counterLegOver == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.ToeR_4_DexRI_ReadyR: { counterPixie++; trickExecuted = true; callOutGraphic = SplashScreen.Pixie; if (counterPixie == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.ToeR_7_DexRO_ReadyR: { counterFairy++; trickExecuted = true; callOutGraphic = SplashScreen.Fairy; if (counterFairy == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.InsideR_1_DexLO_ReadyL: { counterEclipse++; trickExecuted = true; callOutGraphic = SplashScreen.Sundown; if (counterEclipse == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.InsideR_4_DexRI_ReadyR: { counterMirage++; trickExecuted = true; callOutGraphic = SplashScreen.Phantom; if (counterMirage == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.OutsideR_1_DexRI_ReadyL: { counterFreefall++; trickExecuted = true; callOutGraphic = SplashScreen.Freefall; if (counterFreefall == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.OutsideR_4_DexLO_ReadyR: { counterCorkscrew++; trickExecuted = true; callOutGraphic = SplashScreen.HangTime; if (counterCorkscrew == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.InsideL_1_DexRO_ReadyR: { counterIllusion++; trickExecuted = true; callOutGraphic = SplashScreen.CornerPocket; if (counterIllusion == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.InsideL_4_DexLI_ReadyL: { counterBubba++; trickExecuted = true; callOutGraphic = SplashScreen.Downpour; if (counterBubba == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.InsideL_7_DexLO_ReadyL: { counterHighRise++; trickExecuted = true; callOutGraphic = SplashScreen.HighRise; if (counterHighRise == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.OutsideL_1_DexLI_ReadyR: { counterFlail++; trickExecuted = true; callOutGraphic = SplashScreen.SaltShaker; if (counterFlail == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.OutsideL_4_DexRO_ReadyL: { counterTornado++; trickExecuted = true; callOutGraphic = SplashScreen.Dragonfly; if (counterTornado == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.OutsideL_7_DexRO_ReadyL: { counterChopper++; trickExecuted = true; callOutGraphic = SplashScreen.Chopper; if (counterChopper == 1) { displayCallOut = true; } } break;
                        }
                        break;

                    #endregion

                    #region InsideR tricks

                    // Same pattern for the right inside kick. Its mirror is the ReadyR_InsideKickL
                    // table, which swaps every L and R in the previous trick and shares these
                    // counters.
                    case SplashScreen.AnimationType.ReadyL_InsideKickR:
                        switch (lastTrickPerformed)
                        {
                            case SplashScreen.AnimationType.ToeR_1_DexLO_ReadyL: { counterRewind++; trickExecuted = true; callOutGraphic = SplashScreen.Rewind; if (counterRewind == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.ToeR_4_DexRI_ReadyR: { counterFlare++; trickExecuted = true; callOutGraphic = SplashScreen.Flare; if (counterFlare == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.ToeR_7_DexRO_ReadyR: { counterExchange++; trickExecuted = true; callOutGraphic = SplashScreen.Exchange; if (counterExchange == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.OutsideR_1_DexRI_ReadyL: { counterRebound++; trickExecuted = true; callOutGraphic = SplashScreen.Rebound; if (counterRebound == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.OutsideR_4_DexLO_ReadyR: { counterOsis++; trickExecuted = true; callOutGraphic = SplashScreen.BackDraft; if (counterOsis == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.OutsideR_7_DexLO_ReadyR: { counterEggbeater++; trickExecuted = true; callOutGraphic = SplashScreen.Revolution; if (counterEggbeater == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.ToeL_1_DexRO_ReadyR: { counterDoubleCross++; trickExecuted = true; callOutGraphic = SplashScreen.DoubleCross; if (counterDoubleCross == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.ToeL_4_DexLI_ReadyL: { counterSwirl++; trickExecuted = true; callOutGraphic = SplashScreen.Encore; if (counterSwirl == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.ToeL_7_DexLO_ReadyL: { counterOverpass++; trickExecuted = true; callOutGraphic = SplashScreen.Overpass; if (counterOverpass == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.InsideL_1_DexRO_ReadyR: { counterButterfly++; trickExecuted = true; callOutGraphic = SplashScreen.DoubleTime; if (counterButterfly == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.InsideL_4_DexLI_ReadyL: { counterWhirl++; trickExecuted = true; callOutGraphic = SplashScreen.DrumRoll; if (counterWhirl == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.OutsideL_1_DexLI_ReadyR: { counterCyclone++; trickExecuted = true; callOutGraphic = SplashScreen.Cyclone; if (counterCyclone == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.OutsideL_4_DexRO_ReadyL: { counterSlide++; trickExecuted = true; callOutGraphic = SplashScreen.Slide; if (counterSlide == 1) { displayCallOut = true; } } break;
                        }
                        break;

                    #endregion

                    #region Inside L tricks

                    // Mirror of the right inside-kick table: ToeR_1_DexLO_ReadyL here and
                    // ToeL_1_DexRO_ReadyR there both advance counterDoubleCross.
                    case SplashScreen.AnimationType.ReadyR_InsideKickL:
                        switch (lastTrickPerformed)
                        {
                            case SplashScreen.AnimationType.ToeR_1_DexLO_ReadyL: { counterDoubleCross++; trickExecuted = true; callOutGraphic = SplashScreen.DoubleCross; if (counterDoubleCross == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.ToeR_4_DexRI_ReadyR: { counterSwirl++; trickExecuted = true; callOutGraphic = SplashScreen.Encore; if (counterSwirl == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.ToeR_7_DexRO_ReadyR: { counterOverpass++; trickExecuted = true; callOutGraphic = SplashScreen.Overpass; if (counterOverpass == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.InsideR_1_DexLO_ReadyL: { counterButterfly++; trickExecuted = true; callOutGraphic = SplashScreen.DoubleTime; if (counterButterfly == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.InsideR_4_DexRI_ReadyR: { counterWhirl++; trickExecuted = true; callOutGraphic = SplashScreen.DrumRoll; if (counterWhirl == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.OutsideR_1_DexRI_ReadyL: { counterCyclone++; trickExecuted = true; callOutGraphic = SplashScreen.Cyclone; if (counterCyclone == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.OutsideR_4_DexLO_ReadyR: { counterSlide++; trickExecuted = true; callOutGraphic = SplashScreen.Slide; if (counterSlide == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.ToeL_1_DexRO_ReadyR: { counterRewind++; trickExecuted = true; callOutGraphic = SplashScreen.Rewind; if (counterRewind == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.ToeL_4_DexLI_ReadyL: { counterFlare++; trickExecuted = true; callOutGraphic = SplashScreen.Flare; if (counterFlare == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.ToeL_7_DexLO_ReadyL: { counterExchange++; trickExecuted = true; callOutGraphic = SplashScreen.Exchange; if (counterExchange == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.OutsideL_1_DexLI_ReadyR: { counterRebound++; trickExecuted = true; callOutGraphic = SplashScreen.Rebound; if (counterRebound == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.OutsideL_4_DexRO_ReadyL: { counterOsis++; trickExecuted = true; callOutGraphic = SplashScreen.BackDraft; if (counterOsis == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.OutsideL_7_DexRO_ReadyL: { counterEggbeater++; trickExecuted = true; callOutGraphic = SplashScreen.Revolution; if (counterEggbeater == 1) { displayCallOut = true; } } break;
                        }
                        break;

                    #endregion

                    #region Outside tricks

                    // Right outside kick. The ReadyL_OutsideKickL table below mirrors it and
                    // shares its counters.
                    case SplashScreen.AnimationType.ReadyR_OutsideKickR:
                        switch (lastTrickPerformed)
                        {
                            case SplashScreen.AnimationType.ToeR_1_DexLO_ReadyL: { counterSpiral++; trickExecuted = true; callOutGraphic = SplashScreen.Spiral; if (counterSpiral == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.ToeR_4_DexRI_ReadyR: { counterInsideOut++; trickExecuted = true; callOutGraphic = SplashScreen.InsideOut; if (counterInsideOut == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.ToeR_7_DexRO_ReadyR: { counterSweep++; trickExecuted = true; callOutGraphic = SplashScreen.Sweep; if (counterSweep == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.InsideR_1_DexLO_ReadyL: { counterBlender++; trickExecuted = true; callOutGraphic = SplashScreen.Recoil; if (counterBlender == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.InsideR_4_DexRI_ReadyR: { counterPsych++; trickExecuted = true; callOutGraphic = SplashScreen.Psych; if (counterPsych == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.InsideR_7_DexRO_ReadyR: { counterVortex++; trickExecuted = true; callOutGraphic = SplashScreen.Slingshot; if (counterVortex == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.ToeL_1_DexRO_ReadyR: { counterSwitchblade++; trickExecuted = true; callOutGraphic = SplashScreen.Switchblade; if (counterSwitchblade == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.ToeL_4_DexLI_ReadyL: { counterElevator++; trickExecuted = true; callOutGraphic = SplashScreen.Elevator; if (counterElevator == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.ToeL_7_DexLO_ReadyL: { counterCloud++; trickExecuted = true; callOutGraphic = SplashScreen.Catapult; if (counterCloud == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.InsideL_1_DexRO_ReadyR: { counterDragon++; trickExecuted = true; callOutGraphic = SplashScreen.Thunderbolt; if (counterDragon == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.InsideL_4_DexLI_ReadyL: { counterFlapjack++; trickExecuted = true; callOutGraphic = SplashScreen.Flapjack; if (counterFlapjack == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.OutsideL_1_DexLI_ReadyR: { counterCrossStitch++; trickExecuted = true; callOutGraphic = SplashScreen.CrossStitch; if (counterCrossStitch == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.OutsideL_4_DexRO_ReadyL: { counterWhirlwind++; trickExecuted = true; callOutGraphic = SplashScreen.Whirlpool; if (counterWhirlwind == 1) { displayCallOut = true; } } break;
                        }
                        break;

                    // Mirror of the right outside-kick table: ToeR_1_DexLO_ReadyL here and
                    // ToeL_1_DexRO_ReadyR there both advance counterSwitchblade.
                    case SplashScreen.AnimationType.ReadyL_OutsideKickL:
                        switch (lastTrickPerformed)
                        {
                            case SplashScreen.AnimationType.ToeR_1_DexLO_ReadyL: { counterSwitchblade++; trickExecuted = true; callOutGraphic = SplashScreen.Switchblade; if (counterSwitchblade == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.ToeR_4_DexRI_ReadyR: { counterElevator++; trickExecuted = true; callOutGraphic = SplashScreen.Elevator; if (counterElevator == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.ToeR_7_DexRO_ReadyR: { counterCloud++; trickExecuted = true; callOutGraphic = SplashScreen.Catapult; if (counterCloud == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.InsideR_1_DexLO_ReadyL: { counterDragon++; trickExecuted = true; callOutGraphic = SplashScreen.Thunderbolt; if (counterDragon == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.InsideR_4_DexRI_ReadyR: { counterFlapjack++; trickExecuted = true; callOutGraphic = SplashScreen.Flapjack; if (counterFlapjack == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.OutsideR_1_DexRI_ReadyL: { counterCrossStitch++; trickExecuted = true; callOutGraphic = SplashScreen.CrossStitch; if (counterCrossStitch == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.OutsideR_4_DexLO_ReadyR: { counterWhirlwind++; trickExecuted = true; callOutGraphic = SplashScreen.Whirlpool; if (counterWhirlwind == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.ToeL_1_DexRO_ReadyR: { counterSpiral++; trickExecuted = true; callOutGraphic = SplashScreen.Spiral; if (counterSpiral == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.ToeL_4_DexLI_ReadyL: { counterInsideOut++; trickExecuted = true; callOutGraphic = SplashScreen.InsideOut; if (counterInsideOut == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.ToeL_7_DexLO_ReadyL: { counterSweep++; trickExecuted = true; callOutGraphic = SplashScreen.Sweep; if (counterSweep == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.InsideL_1_DexRO_ReadyR: { counterBlender++; trickExecuted = true; callOutGraphic = SplashScreen.Recoil; if (counterBlender == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.InsideL_4_DexLI_ReadyL: { counterPsych++; trickExecuted = true; callOutGraphic = SplashScreen.Psych; if (counterPsych == 1) { displayCallOut = true; } } break;
                            case SplashScreen.AnimationType.InsideL_7_DexLO_ReadyL: { counterVortex++; trickExecuted = true; callOutGraphic = SplashScreen.Slingshot; if (counterVortex == 1) { displayCallOut = true; } } break;
                        }
                        break;

                    #endregion
                }
            }

            // First-time branch: the graphic goes to full opacity, the unique call-out total rises
            // by one and the call-out cue plays.
            if (displayCallOut == true)
            {
                callOutAlpha = 1.0f;
                uniqueCalloutsPerformed++;

                // Each new combination in these two modes adds 2.5 to freezeTime, so three new
                // combinations add 7.5.
                if (GameplayScreen.currentGameMode == GameplayScreen.GameMode.ProFreestyle || GameplayScreen.currentGameMode == GameplayScreen.GameMode.ExtremeFreestyle)
                {
                    GameplayScreen.freezeTime += 2.5f;
                }

                SplashScreen.soundBank.PlayCue("TrickCallOut");
            }
            else if (trickExecuted == true)
            {
                // A repeated combination still resets the graphic to full opacity. It shows the
                // callOutGraphic picked above, with no sound and no bonus.
                callOutAlpha = 1.0f;
            }

            // In these four modes any matched combination, new or repeated, marks the combo as
            // completed and asks the screen to recheck victory. Other modes skip this.
            switch (GameplayScreen.currentGameMode)
            {
                case GameplayScreen.GameMode.Trick_Combo_1:
                case GameplayScreen.GameMode.Trick_Rally:
                case GameplayScreen.GameMode.ProFreestyle:
                case GameplayScreen.GameMode.ExtremeFreestyle:

                    if (trickExecuted == true)
                    {
                        GameplayScreen.trickComboCompleted = true;
                        GameplayScreen.UpdateVictoryCondition();
                    }
                    break;
            }

            // True only for a combination's first occurrence. It is false for repeats, for
            // unmatched pairs and whenever kicksSinceLastTrick is not 1.
            return displayCallOut;
        }


        /// <summary>
        /// Decides whether this player's kick sends the bag across in the three multiplayer modes
        /// listed; head-to-head and any other mode return at once. A standing toss primes
        /// consecutiveHits first. The return then fires when the hit limit is reached, or when the
        /// bag is projected to land across zero from the player. A return sets both velocities and
        /// raises consecutiveHits to the limit.
        /// </summary>
        void MultiplayerReturnKick()
        {
            bool isTeamFreestyle = false;

            switch (GameplayScreen.currentGameMode)
            {
                case GameplayScreen.GameMode.Multiplayer_TeamFreestyle:
                    // In team freestyle a standing toss sets the hit count to the limit, so the
                    // check below always returns the bag.
                    if (requestedAnimation == SplashScreen.AnimationType.BallToss_Stand)
                    {
                        GameplayScreen.consecutiveHits = GameplayScreen.maxConsecutiveHits;
                    }
                    isTeamFreestyle = true;
                    break;
                case GameplayScreen.GameMode.Multiplayer_HotPotato:
                case GameplayScreen.GameMode.Multiplayer_FootbagNet:
                    if (requestedAnimation == SplashScreen.AnimationType.BallToss_Stand)
                    {
                        // Here the toss leaves the count one short of the limit. The toss alone
                        // returns the bag only if its projected x is already across zero from the
                        // player.
                        GameplayScreen.consecutiveHits = GameplayScreen.maxConsecutiveHits - 1;
                    }
                    isTeamFreestyle = false;
                    break;
                default: //Head-To-Head
                    return;
            }

            // Computed once and compared by sign with avatarPosition below.
            float projectedBallPosition = ProjectedBallPositionX();

            // Return when the limit is reached, or when the player and the projected bag are on
            // strictly opposite sides of zero. A player or projection at exactly 0 never counts as
            // crossing. For example, avatarPosition 3 with a projection of -1 returns the bag even
            // below the limit.
            if (GameplayScreen.consecutiveHits >= GameplayScreen.maxConsecutiveHits || ((avatarPosition > 0 && projectedBallPosition < 0) || (avatarPosition < 0 && projectedBallPosition > 0)))
            {
                trickInProgress = false;
                // Every return starts from hitVelocity; only a toe kick that is not the standing
                // toss replaces it.
                ball.velocityY = ball.hitVelocity;

                // Toe kicks use toeKickVelocity instead, but the standing toss keeps hitVelocity
                // even when its animation is a toe kick.
                if (currentHitAnimation == SplashScreen.AnimationType.ReadyL_ToeL || currentHitAnimation == SplashScreen.AnimationType.ReadyR_ToeR)
                {
                    if (requestedAnimation != SplashScreen.AnimationType.BallToss_Stand)
                    {
                        ball.velocityY = ball.toeKickVelocity;
                    }
                }

                // The sideways push points toward the opposite side. For example, a player at a
                // positive x sends the bag at maxDrift × 9.5 × distance factor, which the ball's
                // position takes away, and a player at a negative x sends it the other way. The
                // factor depends on whether the mode is team freestyle.
                float xDistance = 9.5f;

                if (avatarPosition > 0)
                {
                    ball.velocityX = (ball.maxDrift * xDistance) * GameplayScreen.CalculateMultiplayerDistance(isTeamFreestyle);
                }
                else
                {
                    // A player at exactly x = 0 also lands in this branch and gets the negated
                    // push.
                    ball.velocityX = (ball.maxDrift * -xDistance) * GameplayScreen.CalculateMultiplayerDistance(isTeamFreestyle);
                }
                // Until something lowers it, the count stays at the limit, so a later call passes
                // the hit-count test on its own.
                GameplayScreen.consecutiveHits = GameplayScreen.maxConsecutiveHits;
            }
        }


        /// <summary>
        /// Replaces the current avatar. The old renderer is disposed first, then a gamer's
        /// description is requested asynchronously and LoadAvatarDescription finishes the job. A
        /// null gamer gets a random avatar at once.
        /// </summary>
        public void LoadAvatar(Gamer gamer)
        {
            // Because the old renderer is released before the request, avatarRenderer stays null
            // until the callback builds the new one.
            UnloadAvatar();

            if (gamer != null)
            {
                // No state object is passed, so the callback reads the result only through the
                // IAsyncResult.
                AvatarDescription.BeginGetFromGamer(gamer, LoadAvatarDescription, null);
            }
            else
            {
                LoadRandomAvatar();
            }
        }

        /// <summary>
        /// Completion callback for the request in LoadAvatar. A valid description gets a new
        /// renderer using the gameplay camera's projection and view. An invalid one falls back to a
        /// random avatar.
        /// </summary>
        void LoadAvatarDescription(IAsyncResult result)
        {
            avatarDescription = AvatarDescription.EndGetFromGamer(result);

            if (avatarDescription.IsValid)
            {
                avatarRenderer = new AvatarRenderer(avatarDescription);

                avatarRenderer.Projection = GameplayScreen.camera.Projection;
                avatarRenderer.View = GameplayScreen.camera.View;
                // The Y rotation is 180 degrees minus avatarPosition times
                // movementRotationModifyer. For instance, a position of 2 with a modifier of 5
                // gives 170 degrees.
                avatarRenderer.World = Matrix.CreateRotationY(MathHelper.ToRadians(180 + (avatarPosition * -movementRotationModifyer)));
                // Multiplying after the rotation turns the model about its own origin before
                // moving it to x = avatarPosition. Reversing the order would swing it around the
                // world origin instead.
                avatarRenderer.World *= Matrix.CreateTranslation(new Vector3(avatarPosition, 0f, 0f));
            }
            else
            {
                LoadRandomAvatar();
            }
        }

        /// <summary>
        /// Builds a random avatar with the same camera and placement setup. It is the fallback for
        /// a null gamer and for an invalid description.
        /// </summary>
        void LoadRandomAvatar()
        {
            // When reached from LoadAvatar the renderer is already null and this does nothing.
            UnloadAvatar();

            avatarDescription = AvatarDescription.CreateRandom();

            avatarRenderer = new AvatarRenderer(avatarDescription);

            avatarRenderer.Projection = GameplayScreen.camera.Projection;
            avatarRenderer.View = GameplayScreen.camera.View;
            avatarRenderer.World = Matrix.CreateRotationY(MathHelper.ToRadians(180 + (avatarPosition * -movementRotationModifyer)));
            avatarRenderer.World *= Matrix.CreateTranslation(new Vector3(avatarPosition, 0f, 0f));
        }

        /// <summary>
        /// Like LoadRandomAvatar, but reuses primarySavedDescription when one is set. Without one,
        /// each call makes a fresh random description, which is not stored back into that field.
        /// </summary>
        void LoadPrimaryRandomAvatar()
        {
            UnloadAvatar();

            if (primarySavedDescription != null)
            {
                avatarDescription = primarySavedDescription;
            }
            else
            {
                avatarDescription = AvatarDescription.CreateRandom();
            }

            avatarRenderer = new AvatarRenderer(avatarDescription);

            avatarRenderer.Projection = GameplayScreen.camera.Projection;
            avatarRenderer.View = GameplayScreen.camera.View;
            avatarRenderer.World = Matrix.CreateRotationY(MathHelper.ToRadians(180 + (avatarPosition * -movementRotationModifyer)));
            avatarRenderer.World *= Matrix.CreateTranslation(new Vector3(avatarPosition, 0f, 0f));
        }

        /// <summary>
        /// Disposes and clears the renderer, so a second call finds null and does nothing.
        /// </summary>
        void UnloadAvatar()
        {
            if (avatarRenderer != null)
            {
                avatarRenderer.Dispose();
                avatarRenderer = null;
            }
        }

        /// <summary>
        /// Starts rumble for an event when SplashScreen.vibrationActive is set; otherwise nothing
        /// changes, not even vibrationType. Each event sets both motor strengths and a duration,
        /// and the pad is updated at once. The countdown then restarts, so a new event replaces any
        /// rumble still running.
        /// </summary>
        public void VibrateController(VibrationEvent vibrationEvent)
        {
            if (SplashScreen.vibrationActive == true)
            {
                vibrationType = vibrationEvent;

                switch (vibrationType)
                {
                    case VibrationEvent.BallKickedOffScreen:
                        {
                            // Full strength on both motors for a duration of 0.8.
                            vibrationLeft = 1.0f;
                            vibrationRight = 1.0f;

                            totalVibrationDuration = 0.8f;
                        }
                        break;
                    case VibrationEvent.BombExplodesClose:
                        {
                            // Same strength as a kick off screen, but with a duration of 1.5.
                            vibrationLeft = 1.0f;
                            vibrationRight = 1.0f;

                            totalVibrationDuration = 1.5f;
                        }
                        break;
                    case VibrationEvent.BombExplodesFar:
                        {
                            // Half strength on both motors, with the same 1.5 duration as a close
                            // explosion.
                            vibrationLeft = 0.5f;
                            vibrationRight = 0.5f;

                            totalVibrationDuration = 1.5f;
                        }
                        break;
                    case VibrationEvent.Hit:
                        {
                            // Only the left motor runs, which in XNA is the low-frequency one. It
                            // runs at half strength for the shortest duration, 0.25.
                            vibrationLeft = 0.50f;
                            vibrationRight = 0f;

                            totalVibrationDuration = 0.25f;
                        }
                        break;
                    case VibrationEvent.Stall:
                        {
                        }
                        break;
                }


                // The strengths reach the controller here, during the call itself; the countdown
                // below only tracks how long they should last.
                GamePad.SetVibration(playerControllerID, vibrationLeft, vibrationRight);
                isVibrating = true;
                // Each call restarts the countdown at the full length. A Hit during a close
                // explosion therefore cuts the remaining 1.5 down to 0.25.
                remainingVibrationDuration = totalVibrationDuration;
            }
        }
    }
}
