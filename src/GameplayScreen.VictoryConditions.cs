/*
 * Moves a player through a chain of kick, reach, exchange, crossover, stall and trick challenges,
 * and also ends the hoops, two-player and freestyle modes, by judging the player's latest hit or
 * animation against the goal of the current mode. Most mode cases raise shared static counters
 * (primary, secondary, tertiary) or copy a value such as totalHits into them, then compare them
 * with the matching goal fields. When every goal a case uses is met, it writes the next mode into
 * currentGameMode and sets activeScreen to the win screen, or sets transitionToVictoryScreen in
 * the two-player modes. Some cases also hide the hint, play an applause cue or reset the first
 * ball's graphic flag. After the mode switch, the player's kicksSinceLastStall count is updated,
 * and the stall-combo checks read the value left by earlier calls.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace ElneNo
{
    partial class GameplayScreen : GameScreen
    {
        #region Victory Condition logic for all challenge and stall modes

        /// <summary>
        /// The passed player supplies most inputs: currentHitAnimation, previousHitAnimation,
        /// currentAnimation, totalHits, bestRally and the stall and trick flags. Stall_Extension,
        /// Trick_Extension, head-to-head and the freestyle cases read playerArray directly, so they
        /// look at player 0 (and player 1) whatever player is passed. Nothing is returned. The
        /// method's effects are writes to static mode, counter, screen and flag fields, sound cues,
        /// the player's kicksSinceLastStall and player 0's extendedStallLaunch.
        /// </summary>
        public static void UpdateVictoryCondition(Player player)
        {
            // A mode with no case here, such as BasicKicksComplete, ExtentionsComplete,
            // StallsComplete, ChallengesComplete or a Win_ mode, leaves the switch untouched, so
            // only the stall-count update after it runs. No counter is set back to zero in this
            // method, so each case works from whatever values the counters held when its mode
            // became current.
            switch (currentGameMode)
            {
                // Basic Kicks - Victory Condition: Alternate inside kicks with each foot
                case GameMode.Basic_InsideKick_1:
                    // Both alternating inside kicks add to one shared total, so the side does not
                    // matter for this count. With a goal of 10, five ReadyL_InsideKickR and five
                    // ReadyR_InsideKickL hits reach it, just as ten of either kind would.
                    if (player.currentHitAnimation == SplashScreen.AnimationType.ReadyL_InsideKickR || player.currentHitAnimation == SplashScreen.AnimationType.ReadyR_InsideKickL)
                    {
                        primaryVictoryConditionCounter += 1;
                        // The goal is checked only inside the counted branch, so a hit of any
                        // other kind can never end this mode by itself, even if the counter
                        // already stood at the goal.
                        if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal)
                        {
                            // Writing currentGameMode here selects the challenge that follows. The
                            // win screen is entered in the same call, so both fields change
                            // together before the method returns.
                            currentGameMode = GameMode.Basic_InsideKick_2;
                            // PlayCue starts a named cue from the shared XACT sound bank. The name
                            // must match a cue defined in that bank.
                            SplashScreen.soundBank.PlayCue("Applause_Small");

                            activeScreen = GameScreenState.WinScreen;
                        }
                    }
                    break;

                // Victory Condition: Kick with each foot multiple times
                case GameMode.Basic_InsideKick_2:
                    // ReadyL_InsideKickR hits feed the primary counter and ReadyR_InsideKickL hits
                    // feed the secondary. Any other hit leaves both unchanged, though the tests
                    // below still run.
                    if (player.currentHitAnimation == SplashScreen.AnimationType.ReadyL_InsideKickR)
                        primaryVictoryConditionCounter += 1;
                    else if (player.currentHitAnimation == SplashScreen.AnimationType.ReadyR_InsideKickL)
                        secondaryVictoryConditionCounter += 1;

                    // The hint is hidden once both counters are above zero, which means after at
                    // least one hit of each kind has been seen in this mode.
                    if (primaryVictoryConditionCounter > 0 && secondaryVictoryConditionCounter > 0)
                        displayHintMessage = false;

                    // Both goals must be met. With goals of 5 and 5, counts of 7 and 4 keep the
                    // mode running until one more ReadyR_InsideKickL hit brings the secondary
                    // counter to 5.
                    if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal && secondaryVictoryConditionCounter >= secondaryVictoryConditionGoal)
                    {
                        currentGameMode = GameMode.Basic_OutsideKick_1;
                        SplashScreen.soundBank.PlayCue("Applause_Small");
                        activeScreen = GameScreenState.WinScreen;
                    }
                    break;

                // Victory Condition: Achieve the Inside/Outside kick combo 10 times, alternating each foot for the initial kick and then landing with the other foot           
                case GameMode.Basic_OutsideKick_1:
                    // Either outside kick adds to one total, and the hint is hidden on the first
                    // one counted. The goal test sits inside this branch, as in the first
                    // inside-kick mode.
                    if (player.currentHitAnimation == SplashScreen.AnimationType.ReadyR_OutsideKickR || player.currentHitAnimation == SplashScreen.AnimationType.ReadyL_OutsideKickL)
                    {
                        primaryVictoryConditionCounter += 1;
                        displayHintMessage = false;

                        if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal)
                        {
                            currentGameMode = GameMode.Basic_OutsideKick_2;
                            SplashScreen.soundBank.PlayCue("Applause_Small");
                            activeScreen = GameScreenState.WinScreen;
                        }
                    }
                    break;
                
                // Victory Condition: 5 Consecutive Outside Kicks w/Each Foot
                case GameMode.Basic_OutsideKick_2:
                    // The split mirrors the second inside-kick mode. ReadyR_OutsideKickR feeds
                    // primary and ReadyL_OutsideKickL feeds secondary, and both goals must be
                    // reached before moving to the toe kicks.
                    if (player.currentHitAnimation == SplashScreen.AnimationType.ReadyR_OutsideKickR)
                        primaryVictoryConditionCounter += 1;
                    else if (player.currentHitAnimation == SplashScreen.AnimationType.ReadyL_OutsideKickL)
                        secondaryVictoryConditionCounter += 1;

                    if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal && secondaryVictoryConditionCounter >= secondaryVictoryConditionGoal)
                    {
                        currentGameMode = GameMode.Basic_ToeKick_1;
                        SplashScreen.soundBank.PlayCue("Applause_Small");
                        activeScreen = GameScreenState.WinScreen;
                    }
                    break;
                
                // Victory Condition: Achieve the Toe kicks combo 15 times, alternating each foot for the kicks and then landing on alternate feet.
                case GameMode.Basic_ToeKick_1:
                    // ReadyR_ToeR and ReadyL_ToeL both add to the primary total. Because the goal
                    // check is nested inside, only a counted toe kick can end the mode.
                    if (player.currentHitAnimation == SplashScreen.AnimationType.ReadyR_ToeR || player.currentHitAnimation == SplashScreen.AnimationType.ReadyL_ToeL)
                    {
                        primaryVictoryConditionCounter += 1;
                        displayHintMessage = false;

                        if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal)
                        {
                            currentGameMode = GameMode.Basic_ToeKick_2;
                            SplashScreen.soundBank.PlayCue("Applause_Small");
                            activeScreen = GameScreenState.WinScreen;
                        }
                    }
                    break;
                
                // Victory Condition: Kick with each foot multiple times
                case GameMode.Basic_ToeKick_2:
                    // Toe kicks are split by side into primary and secondary. Unlike the
                    // inside-kick version, this case does not touch displayHintMessage.
                    if (player.currentHitAnimation == SplashScreen.AnimationType.ReadyR_ToeR)
                        primaryVictoryConditionCounter += 1;
                    else if (player.currentHitAnimation == SplashScreen.AnimationType.ReadyL_ToeL)
                        secondaryVictoryConditionCounter += 1;

                    if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal && secondaryVictoryConditionCounter >= secondaryVictoryConditionGoal)
                    {
                        currentGameMode = GameMode.Basic_Rally;
                        SplashScreen.soundBank.PlayCue("Applause_Small");
                        activeScreen = GameScreenState.WinScreen;
                        //because we're changing game modes, lets reset the ball to its default texture
                        ballArray[0].ballGraphicChanged = false;
                    }
                    break;
                
                // Victory Condition: Keep the ball in the air for 50 hits
                case GameMode.Basic_Rally:
                    // The primary counter is overwritten with totalHits rather than incremented,
                    // so after each call it mirrors the player's running hit count.
                    primaryVictoryConditionCounter = player.totalHits;

                    // The win test reads player.bestRally, not the counter just copied from
                    // totalHits, so the value tested and the value stored in primary can differ.
                    if (player.bestRally >= primaryVictoryConditionGoal)
                    {
                        // With this mode we've cleared all the basic kicks
                        currentGameMode = GameMode.BasicKicksComplete;
                        // The basic set ends with the larger applause cue. BasicKicksComplete, the
                        // mode written here, has no case in this switch.
                        SplashScreen.soundBank.PlayCue("Applause_Large");
                        activeScreen = GameScreenState.WinScreen;
                        //because we're changing game modes, lets reset the ball to its default texture
                        ballArray[0].ballGraphicChanged = false;
                    }
                    break;





                // Victory Condition: Achieve any reaching inside kick
                case GameMode.Reach_InsideKick:
                    // Reach modes test player.currentAnimation, the animation now playing, rather
                    // than the hit-type fields used by the basic kicks.
                    switch (player.currentAnimation)
                    {
                        // The _4 animations are listed only to be excluded. They break out without
                        // counting, so only positions 1–3 and 5–7 score in this mode.
                        case SplashScreen.AnimationType.InsideR_4:
                        case SplashScreen.AnimationType.InsideL_4:
                            break;
                        case SplashScreen.AnimationType.InsideR_1:
                        case SplashScreen.AnimationType.InsideR_2:
                        case SplashScreen.AnimationType.InsideR_3:
                        case SplashScreen.AnimationType.InsideR_5:
                        case SplashScreen.AnimationType.InsideR_6:
                        case SplashScreen.AnimationType.InsideR_7:
                        case SplashScreen.AnimationType.InsideL_1:
                        case SplashScreen.AnimationType.InsideL_2:
                        case SplashScreen.AnimationType.InsideL_3:
                        case SplashScreen.AnimationType.InsideL_5:
                        case SplashScreen.AnimationType.InsideL_6:
                        case SplashScreen.AnimationType.InsideL_7:
                            // Each counted reaching inside kick adds one and hides the hint. The
                            // goal check is inside this label group, so no other animation can end
                            // the mode.
                            primaryVictoryConditionCounter += 1;
                            displayHintMessage = false;
                            if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal)
                            {
                                currentGameMode = GameMode.Reach_OutsideKick;
                                SplashScreen.soundBank.PlayCue("Applause_Small");
                                activeScreen = GameScreenState.WinScreen;
                            }
                            break;
                    }
                    // The inner break only leaves the animation switch. This outer break then
                    // leaves the mode switch, so the stall-count update still runs.
                    break;
                
                // Victory Condition: Achieve any reaching outside kick
                case GameMode.Reach_OutsideKick:
                    // This mirrors the inside-kick reach case for outside kicks and again skips
                    // the _4 animations. This case does not change displayHintMessage.
                    switch (player.currentAnimation)
                    {
                        case SplashScreen.AnimationType.OutsideR_4:
                        case SplashScreen.AnimationType.OutsideL_4:
                            break;
                        case SplashScreen.AnimationType.OutsideR_1:
                        case SplashScreen.AnimationType.OutsideR_2:
                        case SplashScreen.AnimationType.OutsideR_3:
                        case SplashScreen.AnimationType.OutsideR_5:
                        case SplashScreen.AnimationType.OutsideR_6:
                        case SplashScreen.AnimationType.OutsideR_7:
                        case SplashScreen.AnimationType.OutsideL_1:
                        case SplashScreen.AnimationType.OutsideL_2:
                        case SplashScreen.AnimationType.OutsideL_3:
                        case SplashScreen.AnimationType.OutsideL_5:
                        case SplashScreen.AnimationType.OutsideL_6:
                        case SplashScreen.AnimationType.OutsideL_7:
                            primaryVictoryConditionCounter += 1;
                            if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal)
                            {
                                currentGameMode = GameMode.Reach_ToeKick;
                                SplashScreen.soundBank.PlayCue("Applause_Small");
                                activeScreen = GameScreenState.WinScreen;
                            }
                            break;
                    }
                    break;
                
                // Victory Condition: Achieve one Reaching Toe Kick
                case GameMode.Reach_ToeKick:
                    // Toe reaching kicks are counted the same way. Reaching the goal moves
                    // straight to Reach_Rally and resets the ball graphic flag.
                    switch (player.currentAnimation)
                    {

                        case SplashScreen.AnimationType.ToeR_4:
                        case SplashScreen.AnimationType.ToeL_4:
                            break;
                        case SplashScreen.AnimationType.ToeR_1:
                        case SplashScreen.AnimationType.ToeR_2:
                        case SplashScreen.AnimationType.ToeR_3:
                        case SplashScreen.AnimationType.ToeR_5:
                        case SplashScreen.AnimationType.ToeR_6:
                        case SplashScreen.AnimationType.ToeR_7:
                        case SplashScreen.AnimationType.ToeL_1:
                        case SplashScreen.AnimationType.ToeL_2:
                        case SplashScreen.AnimationType.ToeL_3:
                        case SplashScreen.AnimationType.ToeL_5:
                        case SplashScreen.AnimationType.ToeL_6:
                        case SplashScreen.AnimationType.ToeL_7:
                            primaryVictoryConditionCounter += 1;
                            if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal)
                            {
                                currentGameMode = GameMode.Reach_Rally;
                                SplashScreen.soundBank.PlayCue("Applause_Small");

                                activeScreen = GameScreenState.WinScreen;
                                //because we're changing game modes, lets reset the ball to its default texture
                                ballArray[0].ballGraphicChanged = false;
                            }
                            break;
                    }
                    break;
                
                // Victory Condition: Achieve any reaching Toe, Outside or Inside Kick
                case GameMode.Reach_Any:
                    // Kicks from all three families count here, using the same 1–3 and 5–7
                    // positions. The _4 animations match no label, so they add nothing.
                    switch (player.currentAnimation)
                    {
                        case SplashScreen.AnimationType.InsideR_1:
                        case SplashScreen.AnimationType.InsideR_2:
                        case SplashScreen.AnimationType.InsideR_3:
                        case SplashScreen.AnimationType.InsideR_5:
                        case SplashScreen.AnimationType.InsideR_6:
                        case SplashScreen.AnimationType.InsideR_7:
                        case SplashScreen.AnimationType.InsideL_1:
                        case SplashScreen.AnimationType.InsideL_2:
                        case SplashScreen.AnimationType.InsideL_3:
                        case SplashScreen.AnimationType.InsideL_5:
                        case SplashScreen.AnimationType.InsideL_6:
                        case SplashScreen.AnimationType.InsideL_7:
                        case SplashScreen.AnimationType.OutsideR_1:
                        case SplashScreen.AnimationType.OutsideR_2:
                        case SplashScreen.AnimationType.OutsideR_3:
                        case SplashScreen.AnimationType.OutsideR_5:
                        case SplashScreen.AnimationType.OutsideR_6:
                        case SplashScreen.AnimationType.OutsideR_7:
                        case SplashScreen.AnimationType.OutsideL_1:
                        case SplashScreen.AnimationType.OutsideL_2:
                        case SplashScreen.AnimationType.OutsideL_3:
                        case SplashScreen.AnimationType.OutsideL_5:
                        case SplashScreen.AnimationType.OutsideL_6:
                        case SplashScreen.AnimationType.OutsideL_7:
                        case SplashScreen.AnimationType.ToeR_1:
                        case SplashScreen.AnimationType.ToeR_2:
                        case SplashScreen.AnimationType.ToeR_3:
                        case SplashScreen.AnimationType.ToeR_5:
                        case SplashScreen.AnimationType.ToeR_6:
                        case SplashScreen.AnimationType.ToeR_7:
                        case SplashScreen.AnimationType.ToeL_1:
                        case SplashScreen.AnimationType.ToeL_2:
                        case SplashScreen.AnimationType.ToeL_3:
                        case SplashScreen.AnimationType.ToeL_5:
                        case SplashScreen.AnimationType.ToeL_6:
                        case SplashScreen.AnimationType.ToeL_7:
                            displayHintMessage = false;
                            primaryVictoryConditionCounter += 1;
                            displayHintMessage = false;
                            break;
                    }

                    // Unlike the single-family reach cases, this goal test sits outside the inner
                    // switch. It runs on every call in this mode, including calls where nothing
                    // was counted.
                    if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal)
                    {
                        currentGameMode = GameMode.Reach_All;
                        SplashScreen.soundBank.PlayCue("Applause_Small");
                        activeScreen = GameScreenState.WinScreen;
                    }
                    break;

                // Victory Condition: Do 3y reaching kicks, but each type only counts once
                case GameMode.Reach_All:
                    // Each family fills its own counter: inside kicks go to secondary, outside
                    // kicks to primary and toe kicks to tertiary. With goals of 1 each, one kick
                    // of each family in any order finishes the mode, while three outside kicks
                    // leave secondary and tertiary at 0.
                    switch (player.currentAnimation)
                    {
                        case SplashScreen.AnimationType.InsideR_1:
                        case SplashScreen.AnimationType.InsideR_2:
                        case SplashScreen.AnimationType.InsideR_3:
                        case SplashScreen.AnimationType.InsideR_5:
                        case SplashScreen.AnimationType.InsideR_6:
                        case SplashScreen.AnimationType.InsideR_7:
                        case SplashScreen.AnimationType.InsideL_1:
                        case SplashScreen.AnimationType.InsideL_2:
                        case SplashScreen.AnimationType.InsideL_3:
                        case SplashScreen.AnimationType.InsideL_5:
                        case SplashScreen.AnimationType.InsideL_6:
                        case SplashScreen.AnimationType.InsideL_7:
                            secondaryVictoryConditionCounter += 1;
                            break;
                        
                        case SplashScreen.AnimationType.OutsideR_1:
                        case SplashScreen.AnimationType.OutsideR_2:
                        case SplashScreen.AnimationType.OutsideR_3:
                        case SplashScreen.AnimationType.OutsideR_5:
                        case SplashScreen.AnimationType.OutsideR_6:
                        case SplashScreen.AnimationType.OutsideR_7:
                        case SplashScreen.AnimationType.OutsideL_1:
                        case SplashScreen.AnimationType.OutsideL_2:
                        case SplashScreen.AnimationType.OutsideL_3:
                        case SplashScreen.AnimationType.OutsideL_5:
                        case SplashScreen.AnimationType.OutsideL_6:
                        case SplashScreen.AnimationType.OutsideL_7:
                            primaryVictoryConditionCounter += 1;
                            break;
                        
                        case SplashScreen.AnimationType.ToeR_1:
                        case SplashScreen.AnimationType.ToeR_2:
                        case SplashScreen.AnimationType.ToeR_3:
                        case SplashScreen.AnimationType.ToeR_5:
                        case SplashScreen.AnimationType.ToeR_6:
                        case SplashScreen.AnimationType.ToeR_7:
                        case SplashScreen.AnimationType.ToeL_1:
                        case SplashScreen.AnimationType.ToeL_2:
                        case SplashScreen.AnimationType.ToeL_3:
                        case SplashScreen.AnimationType.ToeL_5:
                        case SplashScreen.AnimationType.ToeL_6:
                        case SplashScreen.AnimationType.ToeL_7:
                            tertiaryVictoryConditionCounter += 1;
                            break;
                    }

                    // All three goals are tested on every call in this mode, whether or not the
                    // animation matched one of the families above.
                    if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal && secondaryVictoryConditionCounter >= secondaryVictoryConditionGoal && tertiaryVictoryConditionCounter >= tertiaryVictoryConditionGoal)
                    {
                        currentGameMode = GameMode.Reach_Rally;
                        SplashScreen.soundBank.PlayCue("Applause_Small");
                        activeScreen = GameScreenState.WinScreen;
                        //because we're changing game modes, lets reset the ball to its default texture
                        ballArray[0].ballGraphicChanged = false;
                    }
                    break;

                // Victory Condition: Keep the ball in the air for 20 hits after completing above goals
                case GameMode.Reach_Rally:
                    // Any reaching kick from the three families raises the secondary counter. The
                    // explicit default sends every other animation, the _4 variants included, out
                    // of the switch with no change.
                    switch (player.currentAnimation)
                    {
                        case SplashScreen.AnimationType.InsideR_1:
                        case SplashScreen.AnimationType.InsideR_2:
                        case SplashScreen.AnimationType.InsideR_3:
                        case SplashScreen.AnimationType.InsideR_5:
                        case SplashScreen.AnimationType.InsideR_6:
                        case SplashScreen.AnimationType.InsideR_7:
                        case SplashScreen.AnimationType.InsideL_1:
                        case SplashScreen.AnimationType.InsideL_2:
                        case SplashScreen.AnimationType.InsideL_3:
                        case SplashScreen.AnimationType.InsideL_5:
                        case SplashScreen.AnimationType.InsideL_6:
                        case SplashScreen.AnimationType.InsideL_7:
                        case SplashScreen.AnimationType.OutsideR_1:
                        case SplashScreen.AnimationType.OutsideR_2:
                        case SplashScreen.AnimationType.OutsideR_3:
                        case SplashScreen.AnimationType.OutsideR_5:
                        case SplashScreen.AnimationType.OutsideR_6:
                        case SplashScreen.AnimationType.OutsideR_7:
                        case SplashScreen.AnimationType.OutsideL_1:
                        case SplashScreen.AnimationType.OutsideL_2:
                        case SplashScreen.AnimationType.OutsideL_3:
                        case SplashScreen.AnimationType.OutsideL_5:
                        case SplashScreen.AnimationType.OutsideL_6:
                        case SplashScreen.AnimationType.OutsideL_7:
                        case SplashScreen.AnimationType.ToeR_1:
                        case SplashScreen.AnimationType.ToeR_2:
                        case SplashScreen.AnimationType.ToeR_3:
                        case SplashScreen.AnimationType.ToeR_5:
                        case SplashScreen.AnimationType.ToeR_6:
                        case SplashScreen.AnimationType.ToeR_7:
                        case SplashScreen.AnimationType.ToeL_1:
                        case SplashScreen.AnimationType.ToeL_2:
                        case SplashScreen.AnimationType.ToeL_3:
                        case SplashScreen.AnimationType.ToeL_5:
                        case SplashScreen.AnimationType.ToeL_6:
                        case SplashScreen.AnimationType.ToeL_7:
                            secondaryVictoryConditionCounter += 1;
                            break;
                        default:
                            break;
                    }
                    // Primary is refreshed from totalHits after the animation switch, so the
                    // hit-count goal and the reaching-kick goal are tested against the latest
                    // values in the same call.
                    primaryVictoryConditionCounter = player.totalHits;

                    if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal && secondaryVictoryConditionCounter >= secondaryVictoryConditionGoal)
                    {
                        // ExtentionsComplete has no case in this switch, so once it is set, this
                        // method no longer moves the mode forward.
                        currentGameMode = GameMode.ExtentionsComplete;
                        SplashScreen.soundBank.PlayCue("Applause_Large");
                        activeScreen = GameScreenState.WinScreen;
                        //because we're changing game modes, lets reset the ball to its default texture
                        ballArray[0].ballGraphicChanged = false;
                    }
                    break;
                
                


                // Crossovers for each kick type
                // Victory Condition: Inside to outside
                case GameMode.Exchange_InsideOutside:
                    // An exchange counts only when two consecutive hits form the pair. Current
                    // ReadyR_OutsideKickR after previous ReadyL_InsideKickR feeds primary, and
                    // current ReadyL_OutsideKickL after ReadyR_InsideKickL feeds secondary.
                    if (player.currentHitAnimation == SplashScreen.AnimationType.ReadyR_OutsideKickR && player.previousHitAnimation == SplashScreen.AnimationType.ReadyL_InsideKickR)
                    {
                        primaryVictoryConditionCounter++;
                    }
                    else if (player.currentHitAnimation == SplashScreen.AnimationType.ReadyL_OutsideKickL && player.previousHitAnimation == SplashScreen.AnimationType.ReadyR_InsideKickL)
                    {
                        secondaryVictoryConditionCounter++;
                    }
                    // This and the other exchange and crossover transitions show the win screen
                    // without playing an applause cue.
                    if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal && secondaryVictoryConditionCounter >= secondaryVictoryConditionGoal)
                    {
                        currentGameMode = GameMode.Exchange_ToeInside;
                        activeScreen = GameScreenState.WinScreen;
                    }
                    break;
                
                // Victory Condition: Toe to inside
                case GameMode.Exchange_ToeInside:
                    // Toe-then-inside pairs: ReadyL_InsideKickR following ReadyR_ToeR feeds
                    // primary, and ReadyR_InsideKickL following ReadyL_ToeL feeds secondary. A hit
                    // that forms neither pair leaves both counters as they were.
                    if (player.currentHitAnimation == SplashScreen.AnimationType.ReadyL_InsideKickR && player.previousHitAnimation == SplashScreen.AnimationType.ReadyR_ToeR)
                    {
                        primaryVictoryConditionCounter++;
                    }
                    else if (player.currentHitAnimation == SplashScreen.AnimationType.ReadyR_InsideKickL && player.previousHitAnimation == SplashScreen.AnimationType.ReadyL_ToeL)
                    {
                        secondaryVictoryConditionCounter++;
                    }
                    if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal && secondaryVictoryConditionCounter >= secondaryVictoryConditionGoal)
                    {
                        currentGameMode = GameMode.Exchange_ToeOutside;
                        activeScreen = GameScreenState.WinScreen;
                    }
                    break;

                
                // Victory Condition: Toe to outside
                case GameMode.Exchange_ToeOutside:
                    // Toe-then-outside pairs: ReadyR_ToeR then ReadyR_OutsideKickR feeds primary,
                    // and ReadyL_ToeL then ReadyL_OutsideKickL feeds secondary. Meeting both goals
                    // moves to Exchange_Any.
                    if (player.currentHitAnimation == SplashScreen.AnimationType.ReadyR_OutsideKickR && player.previousHitAnimation == SplashScreen.AnimationType.ReadyR_ToeR)
                    {
                        primaryVictoryConditionCounter++;
                    }
                    else if (player.currentHitAnimation == SplashScreen.AnimationType.ReadyL_OutsideKickL && player.previousHitAnimation == SplashScreen.AnimationType.ReadyL_ToeL)
                    {
                        secondaryVictoryConditionCounter++;
                    }
                    if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal && secondaryVictoryConditionCounter >= secondaryVictoryConditionGoal)
                    {
                        currentGameMode = GameMode.Exchange_Any;
                        activeScreen = GameScreenState.WinScreen;
                    }
                    break;
                
                // Victory Condition: Keep the ball in the air for 20 hits
                case GameMode.Exchange_Rally:
                    // Rally modes copy totalHits into primary and finish when it reaches the goal.
                    // With a goal of 20, a totalHits of 19 keeps the mode and 20 ends it, moving
                    // here to Crossover_All.
                    primaryVictoryConditionCounter = player.totalHits;
                    if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal)
                    {
                        currentGameMode = GameMode.Crossover_All;
                        activeScreen = GameScreenState.WinScreen;
                    }
                    break;






                // Victory Condition: Do an inside/outside and an inside/toe for this foot without losing the ball
                // This is the victory condition for starting out with an Inside Kick
                case GameMode.Crossover_Inside:
                    // Checking for completion of the Inside to Outside crossover
                    if ((player.currentHitAnimation == SplashScreen.AnimationType.ReadyL_OutsideKickL && player.previousHitAnimation == SplashScreen.AnimationType.ReadyL_InsideKickR)
                    || (player.currentHitAnimation == SplashScreen.AnimationType.ReadyR_OutsideKickR && player.previousHitAnimation == SplashScreen.AnimationType.ReadyR_InsideKickL))
                    {
                        primaryVictoryConditionCounter += 1;
                    }
                    // Checking for completion of the Inside to matching Inside crossover
                    else if ((player.currentHitAnimation == SplashScreen.AnimationType.ReadyR_InsideKickL && player.previousHitAnimation == SplashScreen.AnimationType.ReadyL_InsideKickR)
                    || (player.currentHitAnimation == SplashScreen.AnimationType.ReadyL_InsideKickR && player.previousHitAnimation == SplashScreen.AnimationType.ReadyR_InsideKickL))
                    {
                        secondaryVictoryConditionCounter += 1;
                    }
                    // Checking for completion of the Inside to Toe crossover
                    else if ((player.currentHitAnimation == SplashScreen.AnimationType.ReadyL_ToeL && player.previousHitAnimation == SplashScreen.AnimationType.ReadyL_InsideKickR)
                    || (player.currentHitAnimation == SplashScreen.AnimationType.ReadyR_ToeR && player.previousHitAnimation == SplashScreen.AnimationType.ReadyR_InsideKickL))
                    {
                        tertiaryVictoryConditionCounter += 1;
                    }
                    // The three pair tests above are chained with else-if, so one hit raises at
                    // most one counter. All three goals must be met to move on to
                    // Crossover_Outside.
                    if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal && secondaryVictoryConditionCounter >= secondaryVictoryConditionGoal && tertiaryVictoryConditionCounter >= tertiaryVictoryConditionGoal)
                    {
                        currentGameMode = GameMode.Crossover_Outside;
                        activeScreen = GameScreenState.WinScreen;
                    }
                    break;

                // Victory Condition: Do an outside/inside and an outside/toe for both feet without losing the ball
                // This is the victory condition for starting out with an Outside Kick
                case GameMode.Crossover_Outside:
                    // Checking for completion of the Outside to matching Outside crossover
                    if ((player.currentHitAnimation == SplashScreen.AnimationType.ReadyL_OutsideKickL && player.previousHitAnimation == SplashScreen.AnimationType.ReadyR_OutsideKickR)
                    || (player.currentHitAnimation == SplashScreen.AnimationType.ReadyR_OutsideKickR && player.previousHitAnimation == SplashScreen.AnimationType.ReadyL_OutsideKickL))
                    {
                        primaryVictoryConditionCounter += 1;
                    }
                    // Checking for completion of the Outside to Inside crossover
                    else if ((player.currentHitAnimation == SplashScreen.AnimationType.ReadyR_InsideKickL && player.previousHitAnimation == SplashScreen.AnimationType.ReadyR_OutsideKickR)
                    || (player.currentHitAnimation == SplashScreen.AnimationType.ReadyL_InsideKickR && player.previousHitAnimation == SplashScreen.AnimationType.ReadyL_OutsideKickL))
                    {
                        secondaryVictoryConditionCounter += 1;
                    }
                    // Checking for completion of the Outside to Toe crossover
                    else if ((player.currentHitAnimation == SplashScreen.AnimationType.ReadyL_ToeL && player.previousHitAnimation == SplashScreen.AnimationType.ReadyR_OutsideKickR)
                    || (player.currentHitAnimation == SplashScreen.AnimationType.ReadyR_ToeR && player.previousHitAnimation == SplashScreen.AnimationType.ReadyL_OutsideKickL))
                    {
                        tertiaryVictoryConditionCounter += 1;
                    }
                    // The same three-counter rule applies as in the inside crossover, with pairs
                    // that start from an outside kick. Completing it moves to Crossover_Toe.
                    if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal && secondaryVictoryConditionCounter >= secondaryVictoryConditionGoal && tertiaryVictoryConditionCounter >= tertiaryVictoryConditionGoal)
                    {
                        currentGameMode = GameMode.Crossover_Toe;
                        activeScreen = GameScreenState.WinScreen;
                    }
                    break;

                // Victory Condition: Do a toe/inside etc...
                // This is the victory condition for starting out with a Toe Kick
                case GameMode.Crossover_Toe:

                    // Checking for completion of the Toe to matching Toe crossover
                    if ((player.currentHitAnimation == SplashScreen.AnimationType.ReadyL_ToeL && player.previousHitAnimation == SplashScreen.AnimationType.ReadyR_ToeR)
                    || (player.currentHitAnimation == SplashScreen.AnimationType.ReadyR_ToeR && player.previousHitAnimation == SplashScreen.AnimationType.ReadyL_ToeL))
                    {
                        primaryVictoryConditionCounter += 1;
                    }
                    // Checking for completion of the Toe to Inside crossover
                    else if ((player.currentHitAnimation == SplashScreen.AnimationType.ReadyR_InsideKickL && player.previousHitAnimation == SplashScreen.AnimationType.ReadyR_ToeR)
                    || (player.currentHitAnimation == SplashScreen.AnimationType.ReadyL_InsideKickR && player.previousHitAnimation == SplashScreen.AnimationType.ReadyL_ToeL))
                    {
                        secondaryVictoryConditionCounter += 1;
                    }
                    // Checking for completion of the Toe to Outside crossover
                    else if ((player.currentHitAnimation == SplashScreen.AnimationType.ReadyL_OutsideKickL && player.previousHitAnimation == SplashScreen.AnimationType.ReadyR_ToeR)
                    || (player.currentHitAnimation == SplashScreen.AnimationType.ReadyR_OutsideKickR && player.previousHitAnimation == SplashScreen.AnimationType.ReadyL_ToeL))
                    {
                        tertiaryVictoryConditionCounter += 1;
                    }
                    // The three toe-started pairs are again chained with else-if. Completing all
                    // three goals moves to Crossover_All.
                    if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal && secondaryVictoryConditionCounter >= secondaryVictoryConditionGoal && tertiaryVictoryConditionCounter >= tertiaryVictoryConditionGoal)
                    {
                        currentGameMode = GameMode.Crossover_All;
                        activeScreen = GameScreenState.WinScreen;
                    }
                    break;

                // Victory Condition: Keep the ball in the air for 20 hits
                case GameMode.Crossover_Rally:
                    // This rally copies totalHits like the others. Reaching the goal leads to
                    // Stall_Any, the first stall challenge.
                    primaryVictoryConditionCounter = player.totalHits;
                    if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal)
                    {
                        currentGameMode = GameMode.Stall_Any;
                        activeScreen = GameScreenState.WinScreen;
                    }
                    break;

                // Victory Condition: crossovers to the same kict type
                case GameMode.Crossover_Any:
                    // In C#, && binds tighter than ||, so this reads as six separate
                    // current/previous pairs, and any one of them adds one. Each pair is the same
                    // kick type done from alternating ready sides, such as ReadyL_ToeL followed by
                    // ReadyR_ToeR.
                    if (player.currentHitAnimation == SplashScreen.AnimationType.ReadyR_ToeR && player.previousHitAnimation == SplashScreen.AnimationType.ReadyL_ToeL
                        || player.currentHitAnimation == SplashScreen.AnimationType.ReadyL_InsideKickR && player.previousHitAnimation == SplashScreen.AnimationType.ReadyR_InsideKickL
                        || player.currentHitAnimation == SplashScreen.AnimationType.ReadyR_OutsideKickR && player.previousHitAnimation == SplashScreen.AnimationType.ReadyL_OutsideKickL
                        || player.currentHitAnimation == SplashScreen.AnimationType.ReadyL_ToeL && player.previousHitAnimation == SplashScreen.AnimationType.ReadyR_ToeR
                        || player.currentHitAnimation == SplashScreen.AnimationType.ReadyR_InsideKickL && player.previousHitAnimation == SplashScreen.AnimationType.ReadyL_InsideKickR
                        || player.currentHitAnimation == SplashScreen.AnimationType.ReadyL_OutsideKickL && player.previousHitAnimation == SplashScreen.AnimationType.ReadyR_OutsideKickR)                        
                    {
                        primaryVictoryConditionCounter += 1;
                    }
                    if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal)
                    {
                        currentGameMode = GameMode.Exchange_Any;
                        activeScreen = GameScreenState.WinScreen;
                    }
                    break;

                // Victory Condition: Do one of each crossovers
                case GameMode.Crossover_All:
                    // The three pair tests are separate ifs, not else-if, but each needs a
                    // different current hit type (outside, inside, toe), so at most one matches
                    // per call. With goals of 1, an outside pair, an inside pair and a toe pair,
                    // in any order, raise each counter to 1 and move the mode to Exchange_Any.
                    if (player.currentHitAnimation == SplashScreen.AnimationType.ReadyR_OutsideKickR && player.previousHitAnimation == SplashScreen.AnimationType.ReadyL_OutsideKickL
                        || player.currentHitAnimation == SplashScreen.AnimationType.ReadyL_OutsideKickL && player.previousHitAnimation == SplashScreen.AnimationType.ReadyR_OutsideKickR)
                    {
                        primaryVictoryConditionCounter += 1;
                    }
                    if (player.currentHitAnimation == SplashScreen.AnimationType.ReadyL_InsideKickR && player.previousHitAnimation == SplashScreen.AnimationType.ReadyR_InsideKickL
                        || player.currentHitAnimation == SplashScreen.AnimationType.ReadyR_InsideKickL && player.previousHitAnimation == SplashScreen.AnimationType.ReadyL_InsideKickR)
                    {
                        secondaryVictoryConditionCounter += 1;
                    }
                    if (player.currentHitAnimation == SplashScreen.AnimationType.ReadyR_ToeR && player.previousHitAnimation == SplashScreen.AnimationType.ReadyL_ToeL
                        || player.currentHitAnimation == SplashScreen.AnimationType.ReadyL_ToeL && player.previousHitAnimation == SplashScreen.AnimationType.ReadyR_ToeR)
                    {
                        tertiaryVictoryConditionCounter += 1;
                    }
                    if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal && secondaryVictoryConditionCounter >= secondaryVictoryConditionGoal && tertiaryVictoryConditionCounter >=tertiaryVictoryConditionGoal)
                    {
                        currentGameMode = GameMode.Exchange_Any;
                        activeScreen = GameScreenState.WinScreen;
                    }
                    break;




                // Victory Condition: (First/second victory condition for combos versions of challenge modes)
                case GameMode.Exchange_Any:
                    // A hit identical to the previous one never counts. Inside this test, a hit
                    // counts only if it is one of the six ready/kick types and the previous hit
                    // was not the same type from the opposite side.
                    if (player.currentHitAnimation != player.previousHitAnimation)
                    {
                        // For example, current ReadyR_ToeR after ReadyR_InsideKickL counts,
                        // ReadyR_ToeR after ReadyL_ToeL does not, and a repeated ReadyR_ToeR is
                        // stopped by the outer check. A current hit outside the six listed types
                        // never counts.
                        if (player.currentHitAnimation == SplashScreen.AnimationType.ReadyR_ToeR && player.previousHitAnimation != SplashScreen.AnimationType.ReadyL_ToeL
                            || player.currentHitAnimation == SplashScreen.AnimationType.ReadyL_InsideKickR && player.previousHitAnimation != SplashScreen.AnimationType.ReadyR_InsideKickL
                            || player.currentHitAnimation == SplashScreen.AnimationType.ReadyR_OutsideKickR && player.previousHitAnimation != SplashScreen.AnimationType.ReadyL_OutsideKickL
                            || player.currentHitAnimation == SplashScreen.AnimationType.ReadyL_ToeL && player.previousHitAnimation != SplashScreen.AnimationType.ReadyR_ToeR
                            || player.currentHitAnimation == SplashScreen.AnimationType.ReadyR_InsideKickL && player.previousHitAnimation != SplashScreen.AnimationType.ReadyL_InsideKickR
                            || player.currentHitAnimation == SplashScreen.AnimationType.ReadyL_OutsideKickL && player.previousHitAnimation != SplashScreen.AnimationType.ReadyR_OutsideKickR)
                        {
                            primaryVictoryConditionCounter += 1;
                        }
                    }
                    if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal)
                    {
                        // Exchange_Any advances to Combo_Rally, whose own rally case then leads to
                        // Stall_Any.
                        currentGameMode = GameMode.Combo_Rally;
                        activeScreen = GameScreenState.WinScreen;
                    }
                    break;

                // Victory Condition: Keep the ball in the air for 20 hits
                case GameMode.Combo_Rally:
                    primaryVictoryConditionCounter = player.totalHits;
                    if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal)
                    {
                        currentGameMode = GameMode.Stall_Any;
                        activeScreen = GameScreenState.WinScreen;
                    }
                    break;



                // Victory Condition: Stall 2 kicks in a row
                case GameMode.Stall_Any:
                    // Stall modes key on player.stallInProgress. The counter rises by one for each
                    // call made while that flag is true, and the hint is hidden at the same time.
                    if (player.stallInProgress)
                    {
                        primaryVictoryConditionCounter += 1;
                        displayHintMessage = false;
                        if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal)
                        {
                            currentGameMode = GameMode.Stall_All;
                            SplashScreen.soundBank.PlayCue("Applause_Small");
                            activeScreen = GameScreenState.WinScreen;
                        }
                    }
                    break;

                // Victory Condition: Stall three times in a row with three diff kicks
                case GameMode.Stall_All:
                    if (player.stallInProgress)
                    {
                        // Outside stalls feed primary, inside stalls secondary and toe stalls
                        // tertiary. A stall whose hit type matches none of the three adds nothing,
                        // but the goal test below still runs while stallInProgress holds.
                        if(player.currentHitAnimation == SplashScreen.AnimationType.ReadyR_OutsideKickR || player.currentHitAnimation == SplashScreen.AnimationType.ReadyL_OutsideKickL)
                            primaryVictoryConditionCounter += 1;
                        else if (player.currentHitAnimation == SplashScreen.AnimationType.ReadyR_InsideKickL || player.currentHitAnimation == SplashScreen.AnimationType.ReadyL_InsideKickR)
                            secondaryVictoryConditionCounter += 1;
                        else if (player.currentHitAnimation == SplashScreen.AnimationType.ReadyL_ToeL || player.currentHitAnimation == SplashScreen.AnimationType.ReadyR_ToeR)
                            tertiaryVictoryConditionCounter += 1;

                        if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal && secondaryVictoryConditionCounter >= secondaryVictoryConditionGoal && tertiaryVictoryConditionCounter >= tertiaryVictoryConditionGoal)
                        {
                            currentGameMode = GameMode.Stall_Extension;
                            SplashScreen.soundBank.PlayCue("Applause_Small");
                            activeScreen = GameScreenState.WinScreen;
                        }
                    }
                    break;

                // Victory Condition: Perform an extended stall combo
                case GameMode.Stall_Extension:
                    // This case reads playerArray[0] directly, not the passed player. Clearing
                    // extendedStallLaunch after counting consumes the launch, so a later call adds
                    // again only if the flag has been set true once more.
                    if (playerArray[0].extendedStallLaunch)
                    {
                        primaryVictoryConditionCounter++;
                        playerArray[0].extendedStallLaunch = false;
                    }

                    if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal)
                    {
                        currentGameMode = GameMode.Stall_Combo_1;
                        SplashScreen.soundBank.PlayCue("Applause_Small");
                        activeScreen = GameScreenState.WinScreen;
                    }
                    break;

                // Victory Condition: stall after one kick
                case GameMode.Stall_Combo_1:
                    // kicksSinceLastStall is updated after the switch, so this test sees the value
                    // left by earlier calls. Trace: a call with a stall sets it to 0; the next
                    // call without a stall sees 0 and leaves it at 1; a following call with a
                    // stall sees 1, scores, and then resets it to 0.
                    if (player.stallInProgress && player.kicksSinceLastStall == 1)
                    {
                        primaryVictoryConditionCounter += 1;
                        displayHintMessage = false;
                        if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal)
                        {
                            currentGameMode = GameMode.Stall_Rally_1;
                            SplashScreen.soundBank.PlayCue("Applause_Small");
                            activeScreen = GameScreenState.WinScreen;
                            //because we're changing game modes, lets reset the ball to its default texture
                            ballArray[0].ballGraphicChanged = false;
                        }
                    }
                    break;

                // Victory Condition: stall after two kicks
                case GameMode.Stall_Combo_2:
                    // With the same update order, two non-stall calls must come between stalls.
                    // After a stall resets the count to 0, two non-stall calls raise it to 2, and
                    // a stall on the next call scores.
                    if (player.stallInProgress && player.kicksSinceLastStall == 2)
                    {
                        primaryVictoryConditionCounter += 1;
                    }
                    if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal)
                    {
                        currentGameMode = GameMode.Stall_Rally_1;
                        activeScreen = GameScreenState.WinScreen;
                    }
                    break;

                // Victory Condition: Keep the ball in the air for 30 hits and stall at least once
                case GameMode.Stall_Rally_1:
                    // Hits are copied from totalHits, while each call with a stall in progress
                    // adds one to secondary. Both goals are required; a stall goal of 1 is met by
                    // the first call in which stallInProgress is true.
                    primaryVictoryConditionCounter = player.totalHits;
                    if (player.stallInProgress)
                        secondaryVictoryConditionCounter++;

                    if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal && secondaryVictoryConditionCounter >= secondaryVictoryConditionGoal)
                    {
                        currentGameMode = GameMode.StallsComplete;
                        SplashScreen.soundBank.PlayCue("Applause_Large");
                        activeScreen = GameScreenState.WinScreen;
                        //because we're changing game modes, lets reset the ball to its default texture
                        ballArray[0].ballGraphicChanged = false;
                    }
                    break;

                // Victory Condition: Keep the ball in the air for 30 hits
                case GameMode.Stall_Rally_2:
                    // This second stall rally copies totalHits like the other rallies and, on
                    // reaching its goal, moves to Trick_InsideKick, which has no case in this
                    // switch.
                    primaryVictoryConditionCounter = player.totalHits;
                    if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal)
                    {
                        currentGameMode = GameMode.Trick_InsideKick;
                        activeScreen = GameScreenState.WinScreen;
                    }
                    break;


                // Victory Condition: trick 2 kicks in a row
                case GameMode.Trick_Any:
                    // Trick modes follow the stall-mode pattern, using player.trickInProgress and
                    // the medium applause cue.
                    if (player.trickInProgress)
                    {
                        primaryVictoryConditionCounter += 1;
                        displayHintMessage = false;

                        if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal)
                        {
                            currentGameMode = GameMode.Trick_All;
                            SplashScreen.soundBank.PlayCue("Applause_Medium");
                            activeScreen = GameScreenState.WinScreen;
                        }
                    }
                    break;

                // Victory Condition: Trick three times in a row with three diff kicks
                case GameMode.Trick_All:
                    // Same kick-to-counter mapping as the stall version: outside to primary,
                    // inside to secondary, toe to tertiary. The goal test runs only while a trick
                    // is in progress.
                    if (player.trickInProgress)
                    {
                        if (player.currentHitAnimation == SplashScreen.AnimationType.ReadyR_OutsideKickR || player.currentHitAnimation == SplashScreen.AnimationType.ReadyL_OutsideKickL)
                            primaryVictoryConditionCounter += 1;
                        else if (player.currentHitAnimation == SplashScreen.AnimationType.ReadyR_InsideKickL || player.currentHitAnimation == SplashScreen.AnimationType.ReadyL_InsideKickR)
                            secondaryVictoryConditionCounter += 1;
                        else if (player.currentHitAnimation == SplashScreen.AnimationType.ReadyL_ToeL || player.currentHitAnimation == SplashScreen.AnimationType.ReadyR_ToeR)
                            tertiaryVictoryConditionCounter += 1;

                        if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal && secondaryVictoryConditionCounter >= secondaryVictoryConditionGoal && tertiaryVictoryConditionCounter >= tertiaryVictoryConditionGoal)
                        {
                            currentGameMode = GameMode.Trick_Extension;
                            SplashScreen.soundBank.PlayCue("Applause_Medium");
                            activeScreen = GameScreenState.WinScreen;
                        }
                    }
                    break;

                // Victory Condition: Attempt an extended trickl combo
                case GameMode.Trick_Extension:
                    // The extended-stall flag on player 0 is cleared here without adding to any
                    // counter. This mode counts the listed dexterity animations instead.
                    if (playerArray[0].extendedStallLaunch)
                    {
                        playerArray[0].extendedStallLaunch = false;
                    }

                    if (player.trickInProgress)
                    {
                        // Only the twelve listed Dex animations count while a trick is in
                        // progress, two for each kick-and-side combination. Any other animation
                        // leaves the switch with no effect.
                        switch (player.currentAnimation)
                        {
                            case SplashScreen.AnimationType.ToeR_1_DexLO_ReadyL:
                            case SplashScreen.AnimationType.ToeR_7_DexRO_ReadyR:

                            case SplashScreen.AnimationType.OutsideR_1_DexRI_ReadyL:
                            case SplashScreen.AnimationType.OutsideR_7_DexLO_ReadyR:

                            case SplashScreen.AnimationType.InsideR_7_DexRO_ReadyR:
                            case SplashScreen.AnimationType.InsideR_1_DexLO_ReadyL:

                            case SplashScreen.AnimationType.OutsideL_1_DexLI_ReadyR:
                            case SplashScreen.AnimationType.OutsideL_7_DexRO_ReadyL:

                            case SplashScreen.AnimationType.InsideL_1_DexRO_ReadyR:
                            case SplashScreen.AnimationType.InsideL_7_DexLO_ReadyL:

                            case SplashScreen.AnimationType.ToeL_1_DexRO_ReadyR:
                            case SplashScreen.AnimationType.ToeL_7_DexLO_ReadyL:

                                primaryVictoryConditionCounter += 1;
                                displayHintMessage = false;
                                if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal)
                                {
                                    currentGameMode = GameMode.Trick_Combo_1;
                                    SplashScreen.soundBank.PlayCue("Applause_Medium");
                                    activeScreen = GameScreenState.WinScreen;
                                }
                                break;
                        }
                    }
                    break;

                // Victory Condition: trick after one kick
                case GameMode.Trick_Combo_1:
                    // trickComboCompleted is cleared as soon as it is read true, so one completed
                    // combo adds exactly one to the counter, however many calls follow.
                    if (trickComboCompleted)
                    {
                        displayHintMessage = false;
                        trickComboCompleted = false;

                        primaryVictoryConditionCounter += 1;
                        if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal)
                        {
                            currentGameMode = GameMode.Trick_Rally;
                            SplashScreen.soundBank.PlayCue("Applause_Medium");
                            activeScreen = GameScreenState.WinScreen;
                            //because we're changing game modes, lets reset the ball to its default texture
                            ballArray[0].ballGraphicChanged = false;
                        }
                    }
                    break;

                // Victory Condition: trick after two kicks
                case GameMode.Trick_Combo_2:
                    // This case combines stallInProgress with kicksSinceLastTrick. That count is
                    // read here but is not changed by this method.
                    if (player.stallInProgress && player.kicksSinceLastTrick == 3)
                    {
                        primaryVictoryConditionCounter += 1;
                        if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal)
                        {
                            currentGameMode = GameMode.Trick_Rally;
                            activeScreen = GameScreenState.WinScreen;
                        }
                    }
                    break;

                // Victory Condition: Keep the ball in the air for 40 hits and perform at least one combo battle trick
                case GameMode.Trick_Rally:
                    // On a call where a combo is consumed, primary keeps its previous value. It is
                    // refreshed from totalHits on the next call without one, and the goal test
                    // runs on every call using whatever values are current.
                    if (trickComboCompleted)
                    {
                        trickComboCompleted = false;
                        secondaryVictoryConditionCounter++;
                    }
                    else
                        primaryVictoryConditionCounter = player.totalHits;

                    if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal && secondaryVictoryConditionCounter >= secondaryVictoryConditionGoal)
                    {
                        // ChallengesComplete ends the challenge chain with the large cue and has
                        // no case in this switch.
                        currentGameMode = GameMode.ChallengesComplete;
                        SplashScreen.soundBank.PlayCue("Applause_Large");
                        activeScreen = GameScreenState.WinScreen;
                    }
                    break;




                // Victory Condition: Just rack up as many hoops as you can in 60 seconds
                case GameMode.Hoops:
                    // Hoops finishes only once timeRemaining is exactly 0 and the player either
                    // has a recent collision or a stall-launched ball. The two checks are
                    // independent, and this case never changes currentGameMode.
                    if (timeRemaining == 0)
                    {
                        if (player.recentCollision)
                        {
                            SplashScreen.soundBank.PlayCue("Applause_Medium");
                            activeScreen = GameScreenState.WinScreen;
                        }

                        if (player.stallStatus == Player.StallState.StallBallLaunched)
                        {
                            SplashScreen.soundBank.PlayCue("Applause_Medium");
                            activeScreen = GameScreenState.WinScreen;
                        }
                    }
                    break;

                // Victory Condition: A two player footbag rally.  Whoever stops kicking first, loses.
                case GameMode.Multiplayer_HeadToHead:
                    // Make sure we're always checking the player who had the ball FROM THE NEXT FRAME
                    if (timeRemaining == 0)
                    {
                        // Player 0 is checked first, and player 1 is tested only if player 0 is
                        // already out of play (dead ball, ball in hand or stall-launched). The
                        // match therefore ends only when both are out and time is 0.
                        if (playerArray[0].ball.ballIsDead ||
                            playerArray[0].ballInHand ||
                            playerArray[0].stallStatus == Player.StallState.StallBallLaunched)
                        {
                            if (playerArray[1].ball.ballIsDead ||
                                playerArray[1].ballInHand ||
                                playerArray[1].stallStatus == Player.StallState.StallBallLaunched)
                            {
                                // Two-player endings set a Win_ mode and transitionToVictoryScreen
                                // instead of writing activeScreen directly.
                                currentGameMode = GameMode.Win_HeadToHead;
                                transitionToVictoryScreen = true;
                                SplashScreen.soundBank.PlayCue("Applause_Medium");
                            }
                        }
                    }
                    break;

                // Victory Condition: Whoever scores more points in the time allowed wins.  9 points gets you an automatic win.
                case GameMode.Multiplayer_FootbagNet:
                    // Either player reaching maxNetPoints ends the match at once. This case makes
                    // no time check, and it does not compare the two scores.
                    if (netScorePlayer0 >= maxNetPoints || netScorePlayer1 >= maxNetPoints)
                    {
                        currentGameMode = GameMode.Win_FootbagNet;
                        transitionToVictoryScreen = true;
                        SplashScreen.soundBank.PlayCue("Applause_Large");
                    }
                    break;

                // Victory Condition: Play till you miss...then play again.  See how many tricks you can perform in a row.
                case GameMode.ProFreestyle:
                case GameMode.ExtremeFreestyle:
                    // The completed-combo flag is consumed here as in the trick cases. Primary is
                    // overwritten with player 0's uniqueCalloutsPerformed rather than added to.
                    if (trickComboCompleted)
                    {
                        trickComboCompleted = false;
                        primaryVictoryConditionCounter = playerArray[0].uniqueCalloutsPerformed; // retain the highest score the player has achieved
                    }
                    
                    // The freestyle modes end when time is at zero and player 0 is out of play.
                    if (timeRemaining == 0)
                    {
                        // This uses the same out-of-play test as head-to-head, but only for player
                        // 0. It shows the win screen without a cue or a mode change.
                        if (playerArray[0].ball.ballIsDead ||
                            playerArray[0].ballInHand ||
                            playerArray[0].stallStatus == Player.StallState.StallBallLaunched)
                        {
                            activeScreen = GameScreenState.WinScreen;
                        }
                    }
                    break;

            }

            // Update Player Stall "incubation" number
            if (!player.stallInProgress)
                player.kicksSinceLastStall++;
            else
                player.kicksSinceLastStall = 0;
        }
        #endregion
    }
}
