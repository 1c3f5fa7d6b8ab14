/*
 * Turns one controller's state into avatar strafing, kick, stall and trick animation requests,
 * plus ball-toss, avatar and ball-graphic commands. HandleGamePadInput keeps the previous and
 * current GamePadState so presses can be edge-triggered, then runs fixed stages: strafing and
 * ready-stance selection (only when no stall is under way or the stalled ball has launched), a
 * switch that turns any kick request into a reach position from the left stick, shoulder and D-pad
 * commands, and stall, launch and trick remapping. The stages share Player fields, chiefly
 * requestedAnimation, currentAnimation, stallStatus, controlStickPadding and deadZoneSelection,
 * and later stages overwrite earlier choices, so their order decides the result.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;



namespace ElneNo
{
    partial class Player
    {
         /// <summary>
         /// Polls the pad at playerControllerID and records every decision in Player, Ball and
         /// GameplayScreen fields rather than returning anything. Requests leave either through
         /// MoveRequest or by writing requestedAnimation directly, and several later stages rewrite
         /// requestedAnimation after earlier ones in the same call. It is meant to be called once
         /// per update with the stages kept in this order, because the edge checks depend on
         /// exactly one poll per call.
         /// </summary>
         public void HandleGamePadInput(float elapsed)
        {
            // The previous snapshot must be saved before polling: every edge test below (face
            // buttons, shoulders, D-pad) compares currentGamePadState against lastGamePadState,
            // and if these two lines were swapped both fields would hold the same reading, so no
            // press would ever count as new.
            lastGamePadState = currentGamePadState;
            // A controller that is not plugged in yields a state whose IsConnected is false, which
            // the next test uses to skip all handling for this call.
            currentGamePadState = GamePad.GetState(playerControllerID);

            // Nothing is handled without a connected pad and GameplayScreen.readyForInput.
            // lastGamePadState has already been refreshed above, so on the first call after input
            // is enabled a button that was already held counts as held, not as newly pressed.
            if ((currentGamePadState.IsConnected) && (GameplayScreen.readyForInput))
            {
                // Stick and face-button ready-stance selection runs only when stallStatus is None
                // or StallBallLaunched. In any other stall state, such as StallAnimFinished, this
                // block is skipped so no new stance can be started, while the reach switch,
                // shoulder, D-pad and stall stages below still run on every connected, ready call.
                if ((stallStatus == StallState.None) || (stallStatus == StallState.StallBallLaunched))
                {
                    #region STRAFING CONTROL
                    // strafe left or right if the appropriate thumbstick is set in that direction
                    if ((System.Math.Abs(currentGamePadState.ThumbSticks.Left.X) > 0.1f) &&
                        (System.Math.Abs(currentGamePadState.ThumbSticks.Right.X) < 0.1f) &&
                        (System.Math.Abs(currentGamePadState.ThumbSticks.Right.Y) < 0.1f) && (!disableStrafing) &&
                        (currentGamePadState.Buttons.Y == ButtonState.Released) && (currentGamePadState.Buttons.X == ButtonState.Released) &&
                        (currentGamePadState.Buttons.B == ButtonState.Released) && (currentGamePadState.Buttons.A == ButtonState.Released))
                    {
                        // Stepping applies only while a strafe animation is already current. On
                        // the first call the stick is pushed from Stand, only the neutral branch
                        // further down requests Stand_StrafeR or Stand_StrafeL, so the avatar
                        // starts to slide on a later call, once currentAnimation has become one of
                        // them.
                        if ((currentAnimation == SplashScreen.AnimationType.Stand_StrafeR) || (currentAnimation == SplashScreen.AnimationType.Stand_StrafeL))
                        {
                            // The step is the stick deflection times movementRateModifyer for each
                            // call; for example a stick X of -0.5 with a modifier of 0.2 moves the
                            // avatar 0.1 units to the left, and full deflection gives the largest
                            // step.
                            avatarPosition += (currentGamePadState.ThumbSticks.Left.X * movementRateModifyer);

                            // Clamping happens before World is rebuilt, so both the drawn position
                            // and the yaw offset derived from avatarPosition stay within
                            // movementBorderLeft and movementBorderRight. A large step past a
                            // border lands exactly on it.
                            if (avatarPosition > movementBorderRight)
                            {
                                avatarPosition = movementBorderRight;
                            }
                            if (avatarPosition < movementBorderLeft)
                            {
                                avatarPosition = movementBorderLeft;
                            }

                            // World is rebuilt by assignment, discarding the previous transform.
                            // The 180 degrees turns the model around, and the yaw is offset by
                            // position times -movementRotationModifyer so the avatar angles as it
                            // moves off center: position 2 with a modifier of 5 gives 180 - 10 =
                            // 170 degrees, position -2 gives 190.
                            avatarRenderer.World = Matrix.CreateRotationY(MathHelper.ToRadians(180 + (avatarPosition * -movementRotationModifyer)));
                            // XNA matrices use row vectors, so multiplying the translation on the
                            // right applies it after the rotation: the model turns about its own
                            // origin and is then moved along X to avatarPosition. Reversing the
                            // product would swing it around the world origin instead.
                            avatarRenderer.World *= Matrix.CreateTranslation(new Vector3(avatarPosition, 0, 0));
                        }
                    }
                    #endregion

                    #region KICK READY STANCE CONTROL
                    // ready stance kicks go here.

                    // new method of capturing a stall easily on the reaches.  Pressing right stick into a deadzone near the extremes will stall the rights.
                    if (currentGamePadState.ThumbSticks.Right.X > 0.2f)
                    {
                        // Any sideways push past 0.2 clears the dead-zone latch, so when the stick
                        // later returns to the central column the side is chosen afresh from the
                        // ball position.
                        deadZoneSelection = false;

                        // outside kick right
                        if ((currentGamePadState.ThumbSticks.Right.Y > 0f + controlStickPadding) && (!lockOutsideKick))
                        {
                            // Up on the right stick wins over down and over the far-right inside
                            // kick, but only once Y is past controlStickPadding; with
                            // lockOutsideKick set this test is skipped and the next ones are
                            // tried. Choosing it resets padding to 0 so the stick can move
                            // straight to the toe kick.
                            MoveRequest(SplashScreen.AnimationType.ReadyR_OutsideKickR);
                            controlStickPadding = 0f;
                        }

                        // toe kick right
                        else if ((currentGamePadState.ThumbSticks.Right.Y < 0f - controlStickPadding) && (!lockToeKick))
                        {
                            // With padding 0 any negative Y qualifies, so the inside kick below is
                            // reached only when Y lies within plus or minus the padding, or when
                            // the kick that Y points at is locked.
                            MoveRequest(SplashScreen.AnimationType.ReadyR_ToeR);
                            controlStickPadding = 0f;
                        }


                        else if (currentGamePadState.ThumbSticks.Right.X > 0.7f)
                        {
                            // Far right, X above 0.7, with no qualifying Y selects
                            // ReadyL_InsideKickR. X between 0.2 and 0.7 with Y inside the padding
                            // requests nothing from this branch, leaving the earlier request in
                            // place.
                            MoveRequest(SplashScreen.AnimationType.ReadyL_InsideKickR);
                            // The 0.3 padding gives the inside kick hysteresis. Trace: X 0.8, Y 0
                            // selects the inside kick and sets 0.3; next call Y 0.2 fails both the
                            // above-0.3 and below-minus-0.3 tests, so the inside kick is kept; Y
                            // 0.35 then selects the outside kick and resets padding to 0. Small
                            // vertical drift no longer flips the stance.
                            controlStickPadding = 0.3f;
                        }

                    }


                    else if (currentGamePadState.ThumbSticks.Right.X < -0.2f)
                    {
                        // Mirror of the right-hand branch: left-foot outside and toe stances for
                        // up and down, ReadyR_InsideKickL when X is below -0.7, and the same
                        // padding rules. It also clears the dead-zone latch.
                        deadZoneSelection = false;

                        // outside kick left
                        if ((currentGamePadState.ThumbSticks.Right.Y > 0f + controlStickPadding) && (!lockOutsideKick))
                        {
                            // Up past the padding picks ReadyL_OutsideKickL unless outside kicks
                            // are locked; padding resets so a move to the toe kick needs only a
                            // negative Y.
                            MoveRequest(SplashScreen.AnimationType.ReadyL_OutsideKickL);
                            controlStickPadding = 0f;
                        }

                        // toe kick left
                        else if ((currentGamePadState.ThumbSticks.Right.Y < 0f - controlStickPadding) && (!lockToeKick))
                        {
                            // Down past the negative padding picks ReadyL_ToeL unless toe kicks
                            // are locked.
                            MoveRequest(SplashScreen.AnimationType.ReadyL_ToeL);
                            controlStickPadding = 0f;
                        }
                         

                        else if (currentGamePadState.ThumbSticks.Right.X < -0.7f)
                        {
                            // Far-left inside kick arms the same 0.3 padding as on the right, so
                            // the stance holds until Y clearly leaves the band.
                            MoveRequest(SplashScreen.AnimationType.ReadyR_InsideKickL);
                            controlStickPadding = 0.3f;
                        }
                    }

                    // if the user is playing the deadzone
                    else
                    {
                        // Central column, where X is between -0.2 and 0.2: here Y must pass a
                        // fixed 0.3 regardless of controlStickPadding, and lockOutsideKick sends
                        // control to the toe and neutral tests.
                        if ((currentGamePadState.ThumbSticks.Right.Y > 0.3f) && (!lockOutsideKick))
                        {
                            // Padding is reset so that a later sideways push is judged with no
                            // hysteresis left over from an inside kick.
                            controlStickPadding = 0f;

                            // use the last selection made on these animations to reduce confusion
                            if ((deadZoneSelection) && (deadZoneAnimation == SplashScreen.AnimationType.ReadyR_OutsideKickR
                                || deadZoneAnimation == SplashScreen.AnimationType.ReadyL_OutsideKickL))
                            {
                                // The latch keeps the side chosen on entry: once deadZoneSelection
                                // is set with an outside kick, later calls repeat that stance even
                                // if the projected ball X crosses the threshold, so the leg does
                                // not switch while the stick is held up. The latch applies only to
                                // the matching kick type, so moving straight from up to down
                                // chooses a side again.
                                MoveRequest(deadZoneAnimation);
                            }
                            else if (ProjectedBallPositionX() > avatarPosition * 0.85f)
                            {
                                // Side test: projected ball X against 85 percent of
                                // avatarPosition. Avatar at 10 gives a threshold of 8.5, so a ball
                                // projected at 9 picks the right-foot stance; avatar at -10 gives
                                // -8.5, and a ball at -9 picks the left.
                                deadZoneAnimation = SplashScreen.AnimationType.ReadyR_OutsideKickR;
                                MoveRequest(deadZoneAnimation);
                                // Set after the request so the following call takes the latched
                                // branch and repeats this stance.
                                deadZoneSelection = true;
                            }
                            else
                            {
                                // Ball at or left of the threshold, including exactly equal, gets
                                // the left-foot outside stance, which is then latched the same
                                // way.
                                deadZoneAnimation = SplashScreen.AnimationType.ReadyL_OutsideKickL;
                                MoveRequest(deadZoneAnimation);
                                deadZoneSelection = true;
                            }
                        }

                        else if ((currentGamePadState.ThumbSticks.Right.Y < -0.3f) && (!lockToeKick))
                        {
                            // Down in the central column follows the same scheme for toe kicks,
                            // with its own latch test on the two toe stances.
                            controlStickPadding = 0f;

                            // use the last selection made on these animations to reduce confusion
                            if ((deadZoneSelection) && (deadZoneAnimation == SplashScreen.AnimationType.ReadyR_ToeR
                                || deadZoneAnimation == SplashScreen.AnimationType.ReadyL_ToeL))
                            {
                                // Repeats the latched toe stance while the stick stays down,
                                // independent of where the ball is now projected.
                                MoveRequest(deadZoneAnimation);
                            }
                            else if (ProjectedBallPositionX() > avatarPosition * 0.85f)
                            {
                                // Same 0.85 side test as the outside kick; a ball projected right
                                // of the threshold gets the right-foot toe stance.
                                deadZoneAnimation = SplashScreen.AnimationType.ReadyR_ToeR;
                                MoveRequest(deadZoneAnimation);
                                deadZoneSelection = true;
                            }
                            else
                            {
                                // Left side or exactly on the threshold takes the left-foot toe
                                // stance and latches it.
                                deadZoneAnimation = SplashScreen.AnimationType.ReadyL_ToeL;
                                MoveRequest(deadZoneAnimation);
                                deadZoneSelection = true;
                            }
                        }

                        else if ((currentGamePadState.Buttons.Y == ButtonState.Released) && (currentGamePadState.Buttons.X == ButtonState.Released)
                            && (currentGamePadState.Buttons.B == ButtonState.Released) && (currentGamePadState.Buttons.A == ButtonState.Released))
                        {
                            // Reached only when the right stick has no strong Y in the central
                            // column, or the kick it points at is locked, and no face button is
                            // pressed; a held face button skips this reset and leaves the request
                            // to the button block below. Centering clears both the padding
                            // hysteresis and the dead-zone latch.
                            controlStickPadding = 0f;
                            deadZoneSelection = false;
                            // if the anim dictated or we're already in the stand
                            if ((currentAnimation == SplashScreen.AnimationType.Stand_StrafeR) || (currentAnimation == SplashScreen.AnimationType.Stand_StrafeL) || (currentAnimation == SplashScreen.AnimationType.Stand))
                            {
                                // Standing or strafing: only the left stick decides between Stand
                                // and a strafe, and these values go straight into
                                // requestedAnimation instead of through MoveRequest. The 0.1 band
                                // matches the strafing block above, so movement and strafe
                                // animation start at the same deflection.
                                if (currentGamePadState.ThumbSticks.Left.X > 0.1f)
                                {
                                    // With disableStrafing set, a push still requests plain Stand,
                                    // matching the strafing block, which refuses to move the
                                    // avatar in that case.
                                    requestedAnimation = SplashScreen.AnimationType.Stand_StrafeR;

                                    // if strafing is disabled for this level
                                    if (disableStrafing)
                                    { requestedAnimation = SplashScreen.AnimationType.Stand; }
                                }

                                else if (currentGamePadState.ThumbSticks.Left.X < -0.1f)
                                {
                                    // Leftward push beyond 0.1 requests the left strafe, again
                                    // replaced by Stand when strafing is disabled for the level.
                                    requestedAnimation = SplashScreen.AnimationType.Stand_StrafeL;
                                    // if strafing is disabled for this level
                                    if (disableStrafing)
                                    { requestedAnimation = SplashScreen.AnimationType.Stand; }
                                }

                                // return to the standard standing posture
                                else if (System.Math.Abs(currentGamePadState.ThumbSticks.Left.X) <= 0.1f)
                                {
                                    // Covers every stick X from -0.1 to 0.1, which is all the two
                                    // tests above let through, so a standing avatar always
                                    // receives a request on this path.
                                    requestedAnimation = SplashScreen.AnimationType.Stand;
                                }
                            }

                            // if you're in a free kick pose, the ready positions have no effect except to return to the stand above (Stand_StrafeR/L)
                            // if you're otherwise not yet in a free kick pose, the ready positions will take their appropriate animation for a starting free kick
                            else
                            {
                                // Otherwise the avatar is in a kick, ready or other pose, and
                                // releasing everything sends it back toward Stand by one of three
                                // routes depending on currentAnimation.
                                switch (currentAnimation)
                                {
                                    // Outer reach positions, 1 to 3 and 5 to 7, of all six kick
                                    // families return with a plain MoveRequest(Stand).
                                    case SplashScreen.AnimationType.ToeR_1:
                                    case SplashScreen.AnimationType.ToeR_2:
                                    case SplashScreen.AnimationType.ToeR_3:
                                    case SplashScreen.AnimationType.ToeR_5:
                                    case SplashScreen.AnimationType.ToeR_6:
                                    case SplashScreen.AnimationType.ToeR_7:
                                    case SplashScreen.AnimationType.InsideR_1:
                                    case SplashScreen.AnimationType.InsideR_2:
                                    case SplashScreen.AnimationType.InsideR_3:
                                    case SplashScreen.AnimationType.InsideR_5:
                                    case SplashScreen.AnimationType.InsideR_6:
                                    case SplashScreen.AnimationType.InsideR_7:
                                    case SplashScreen.AnimationType.OutsideR_1:
                                    case SplashScreen.AnimationType.OutsideR_2:
                                    case SplashScreen.AnimationType.OutsideR_3:
                                    case SplashScreen.AnimationType.OutsideR_5:
                                    case SplashScreen.AnimationType.OutsideR_6:
                                    case SplashScreen.AnimationType.OutsideR_7:
                                    case SplashScreen.AnimationType.ToeL_1:
                                    case SplashScreen.AnimationType.ToeL_2:
                                    case SplashScreen.AnimationType.ToeL_3:
                                    case SplashScreen.AnimationType.ToeL_5:
                                    case SplashScreen.AnimationType.ToeL_6:
                                    case SplashScreen.AnimationType.ToeL_7:
                                    case SplashScreen.AnimationType.InsideL_1:
                                    case SplashScreen.AnimationType.InsideL_2:
                                    case SplashScreen.AnimationType.InsideL_3:
                                    case SplashScreen.AnimationType.InsideL_5:
                                    case SplashScreen.AnimationType.InsideL_6:
                                    case SplashScreen.AnimationType.InsideL_7:
                                    case SplashScreen.AnimationType.OutsideL_1:
                                    case SplashScreen.AnimationType.OutsideL_2:
                                    case SplashScreen.AnimationType.OutsideL_3:
                                    case SplashScreen.AnimationType.OutsideL_5:
                                    case SplashScreen.AnimationType.OutsideL_6:
                                    case SplashScreen.AnimationType.OutsideL_7:
                                        MoveRequest(SplashScreen.AnimationType.Stand);
                                        break;

                                    // Ready stances and the centered position 4 of each family use
                                    // MoveRequest(Stand, 1), the only call in this method that
                                    // passes a second argument.
                                    case SplashScreen.AnimationType.ReadyR_InsideKickL: //used for single frame strafe pose transitioning to kicking
                                    case SplashScreen.AnimationType.ReadyL_InsideKickR: //used for single frame strafe pose transitioning to kicking
                                    case SplashScreen.AnimationType.ReadyR_OutsideKickR:
                                    case SplashScreen.AnimationType.ReadyL_OutsideKickL:
                                    case SplashScreen.AnimationType.ReadyR_ToeR:
                                    case SplashScreen.AnimationType.ReadyL_ToeL:
                                    case SplashScreen.AnimationType.ToeR_4:
                                    case SplashScreen.AnimationType.InsideR_4:
                                    case SplashScreen.AnimationType.OutsideR_4:
                                    case SplashScreen.AnimationType.ToeL_4:
                                    case SplashScreen.AnimationType.InsideL_4:
                                    case SplashScreen.AnimationType.OutsideL_4:
                                        MoveRequest(SplashScreen.AnimationType.Stand, 1);
                                        break; 

                                    // Every other current pose, such as stall, trick or ball-toss
                                    // animations, writes Stand straight into requestedAnimation
                                    // without calling MoveRequest.
                                    default:
                                        requestedAnimation = SplashScreen.AnimationType.Stand;
                                        break;
                                }
                            }
                        }
                    }
                    #endregion

                    // new methodology of 4 buttons for 4 readies
                    {
                        // readyR outside kick
                        if ((currentGamePadState.Buttons.Y == ButtonState.Pressed) && (!lockOutsideKick))
                        {
                            // A fresh press, or the first pass after a completed stall even if Y
                            // was held through it, chooses the side from the ball. Otherwise the
                            // held button repeats priorAnimationrequest, so the side picked at the
                            // press is kept for as long as Y stays down.
                            if ((lastGamePadState.Buttons.Y != ButtonState.Pressed) || (stallRecentlyCompleted))
                            {
                                // ball is on the right side of the screen
                                if (ProjectedBallPositionX() > avatarPosition * 0.85f)
                                {                             
                                    // Ball projected right of 85 percent of avatarPosition picks
                                    // the right-foot outside stance, the same test as the stick's
                                    // dead-zone branch.
                                    MoveRequest(SplashScreen.AnimationType.ReadyR_OutsideKickR);
                                    // Remembered for the held-button branch. The four buttons
                                    // share this field; only one of them acts per call because the
                                    // tests form an else-if chain in Y, X, B, A order, so a held Y
                                    // hides X, B and A.
                                    priorAnimationrequest = SplashScreen.AnimationType.ReadyR_OutsideKickR;
                                }

                                // ball is on the left side of the screen
                                else
                                {                              
                                    // Left side, or exactly on the threshold, gives the left-foot
                                    // outside stance, stored the same way.
                                    MoveRequest(SplashScreen.AnimationType.ReadyL_OutsideKickL);
                                    priorAnimationrequest = SplashScreen.AnimationType.ReadyL_OutsideKickL;
                                }
                            }
                            else
                            {
                                // While Y stays held the same stance is re-requested each call,
                                // later in the call than any stick request above.
                                MoveRequest(priorAnimationrequest);
                            }
                        }


                        // readyR inside kick
                        else if (currentGamePadState.Buttons.X == ButtonState.Pressed)
                        {
                            // X uses a 0.9 factor instead of 0.85, moving the boundary a little
                            // further out: with avatarPosition 10 and a ball projected at 8.8, Y
                            // picks the right-foot outside stance (8.8 > 8.5) but X picks
                            // ReadyR_InsideKickL (8.8 is not above 9.0).
                            if ((lastGamePadState.Buttons.X != ButtonState.Pressed) || (stallRecentlyCompleted))
                            {
                                // ball is on the right side of the screen
                                if (ProjectedBallPositionX() > avatarPosition * 0.9f)
                                {
                                    // A ball projected to the right gives ReadyL_InsideKickR, the
                                    // same stance the stick selects at far right.
                                    MoveRequest(SplashScreen.AnimationType.ReadyL_InsideKickR);
                                    priorAnimationrequest = SplashScreen.AnimationType.ReadyL_InsideKickR;
                                }

                                // ball is on the left side of the screen
                                else
                                {
                                    // Ball on the left, or exactly on the boundary, gives
                                    // ReadyR_InsideKickL.
                                    MoveRequest(SplashScreen.AnimationType.ReadyR_InsideKickL);
                                    priorAnimationrequest = SplashScreen.AnimationType.ReadyR_InsideKickL;
                                }
                            }
                            else
                            {
                                // Held X repeats the stance chosen at the press, so the ball
                                // moving across the boundary does not change it.
                                MoveRequest(priorAnimationrequest);
                            }
                        }


                        // readyR inside kick
                        else if (currentGamePadState.Buttons.B == ButtonState.Pressed)
                        {
                            // B repeats X's logic exactly, including the 0.9 factor and the same
                            // pair of inside-kick stances, so either button starts an inside kick;
                            // X is tested first when both are held.
                            if ((lastGamePadState.Buttons.B != ButtonState.Pressed) || stallRecentlyCompleted)
                            {
                                // ball is on the right side of the screen
                                if (ProjectedBallPositionX() > avatarPosition * 0.9f)
                                {
                                    // Same right-side choice as the X button, sharing
                                    // priorAnimationrequest.
                                    MoveRequest(SplashScreen.AnimationType.ReadyL_InsideKickR);
                                    priorAnimationrequest = SplashScreen.AnimationType.ReadyL_InsideKickR;
                                }

                                // ball is on the left side of the screen
                                else
                                {
                                    MoveRequest(SplashScreen.AnimationType.ReadyR_InsideKickL);
                                    priorAnimationrequest = SplashScreen.AnimationType.ReadyR_InsideKickL;
                                }
                            }
                            else
                            {
                                // Held B repeats the stored stance, as for the other buttons.
                                MoveRequest(priorAnimationrequest);
                            }
                        }


                        // readyR toe kick
                        else if ((currentGamePadState.Buttons.A == ButtonState.Pressed) && (!lockToeKick))
                        {
                            // Toe kick on A, skipped entirely when lockToeKick is set; it is last
                            // in the chain, so any of Y, X or B held at the same time takes
                            // precedence.
                            if ((lastGamePadState.Buttons.A != ButtonState.Pressed) || (stallRecentlyCompleted))
                            {
                                // ball is on the right side of the screen
                                if (ProjectedBallPositionX() > avatarPosition * 0.85f)
                                {
                                    // Right of the 0.85 threshold takes the right-foot toe stance
                                    // and stores it for the held-button path.
                                    MoveRequest(SplashScreen.AnimationType.ReadyR_ToeR);
                                    priorAnimationrequest = SplashScreen.AnimationType.ReadyR_ToeR;
                                }

                                // ball is on the left side of the screen
                                else
                                {
                                    // Left or on the threshold gives the left-foot toe stance.
                                    MoveRequest(SplashScreen.AnimationType.ReadyL_ToeL);
                                    priorAnimationrequest = SplashScreen.AnimationType.ReadyL_ToeL;
                                }
                            }

                            // if the button is held down, return to the prior animation
                            else
                            {
                                MoveRequest(priorAnimationrequest);
                            }
                        }

                        // In this method the flag is cleared only here, on each pass through the
                        // ready-stance block, so it forces at most one fresh side choice after a
                        // stall. While the block is skipped during a stall the flag keeps its
                        // value.
                        stallRecentlyCompleted = false;
                    }
                }
                #region ANIMATIONS REQUESTED
                // here, we sort out which animation should be playing 
                switch (requestedAnimation)
                {
                    #region Toe Kick R
                    // This switch runs in every stall state and acts on requestedAnimation as the
                    // stages above left it. Any request in the right-foot toe family (ready
                    // stance, positions 1 to 7 or stall poses) is re-derived from the left stick
                    // each call, so the kick slides across seven reach positions; values outside
                    // the six families, such as Stand or Stand_BallToss, pass through unchanged.
                    case SplashScreen.AnimationType.ReadyR_ToeR:
                    case SplashScreen.AnimationType.ToeR_1:
                    case SplashScreen.AnimationType.ToeR_2:
                    case SplashScreen.AnimationType.ToeR_3:
                    case SplashScreen.AnimationType.ToeR_4:
                    case SplashScreen.AnimationType.ToeR_5:
                    case SplashScreen.AnimationType.ToeR_6:
                    case SplashScreen.AnimationType.ToeR_7:
                    case SplashScreen.AnimationType.ToeStallR_1:
                    case SplashScreen.AnimationType.ToeStallR_2:
                    case SplashScreen.AnimationType.ToeStallR_3:
                    case SplashScreen.AnimationType.ToeStallR_4:
                    case SplashScreen.AnimationType.ToeStallR_5:
                    case SplashScreen.AnimationType.ToeStallR_6:
                    case SplashScreen.AnimationType.ToeStallR_7:
                        // Right-foot bands: above 0.7 gives 7, above 0.4 gives 6, above 0.1 gives
                        // 5, below -0.7 gives 1, below -0.4 gives 2, below -0.1 gives 3, and
                        // anything from -0.1 to 0.1 gives 4. For example X 0.5 gives ToeR_6 and X
                        // -0.8 gives ToeR_1.
                        if (currentGamePadState.ThumbSticks.Left.X > 0.7f)
                        {
                            requestedAnimation = SplashScreen.AnimationType.ToeR_7;
                        }
                        else if (currentGamePadState.ThumbSticks.Left.X > 0.4f)
                        {
                            requestedAnimation = SplashScreen.AnimationType.ToeR_6;
                        }
                        else if (currentGamePadState.ThumbSticks.Left.X > 0.1f)
                        {
                            requestedAnimation = SplashScreen.AnimationType.ToeR_5;
                        }
                        else if (currentGamePadState.ThumbSticks.Left.X < -0.7f)
                        {
                            requestedAnimation = SplashScreen.AnimationType.ToeR_1;
                        }
                        else if (currentGamePadState.ThumbSticks.Left.X < -0.4f)
                        {
                            requestedAnimation = SplashScreen.AnimationType.ToeR_2;
                        }
                        else if (currentGamePadState.ThumbSticks.Left.X < -0.1f)
                        {
                            requestedAnimation = SplashScreen.AnimationType.ToeR_3;
                        }
                        else
                        {
                            // Stall poses become plain kick poses in this switch; the stall stage
                            // further down turns them back into stall poses while a stall is in
                            // progress.
                            requestedAnimation = SplashScreen.AnimationType.ToeR_4;
                        }
                        // lockReaches overrides the band choice after it is made, pinning the kick
                        // to position 4 whatever the stick says.
                        if (lockReaches)
                        {
                            requestedAnimation = SplashScreen.AnimationType.ToeR_4;
                        }
                        break;
                    #endregion

                    #region Toe Kick L
                    // Left-foot toe family, including its ready stance and stall poses, re-derived
                    // from the left stick like the right foot but with the bands reversed.
                    case SplashScreen.AnimationType.ReadyL_ToeL:
                    case SplashScreen.AnimationType.ToeL_1:
                    case SplashScreen.AnimationType.ToeL_2:
                    case SplashScreen.AnimationType.ToeL_3:
                    case SplashScreen.AnimationType.ToeL_4:
                    case SplashScreen.AnimationType.ToeL_5:
                    case SplashScreen.AnimationType.ToeL_6:
                    case SplashScreen.AnimationType.ToeL_7:
                    case SplashScreen.AnimationType.ToeStallL_1:
                    case SplashScreen.AnimationType.ToeStallL_2:
                    case SplashScreen.AnimationType.ToeStallL_3:
                    case SplashScreen.AnimationType.ToeStallL_4:
                    case SplashScreen.AnimationType.ToeStallL_5:
                    case SplashScreen.AnimationType.ToeStallL_6:
                    case SplashScreen.AnimationType.ToeStallL_7:
                        // Left-foot bands run the other way: X 0.5 gives ToeL_2 and X -0.8 gives
                        // ToeL_7, so position 7 is the far-left reach for left-foot kicks but the
                        // far-right reach for right-foot kicks.
                        if (currentGamePadState.ThumbSticks.Left.X > 0.7f)
                        {
                            requestedAnimation = SplashScreen.AnimationType.ToeL_1;
                        }
                        else if (currentGamePadState.ThumbSticks.Left.X > 0.4f)
                        {
                            requestedAnimation = SplashScreen.AnimationType.ToeL_2;
                        }
                        else if (currentGamePadState.ThumbSticks.Left.X > 0.1f)
                        {
                            requestedAnimation = SplashScreen.AnimationType.ToeL_3;
                        }
                        else if (currentGamePadState.ThumbSticks.Left.X < -0.7f)
                        {
                            requestedAnimation = SplashScreen.AnimationType.ToeL_7;
                        }
                        else if (currentGamePadState.ThumbSticks.Left.X < -0.4f)
                        {
                            requestedAnimation = SplashScreen.AnimationType.ToeL_6;
                        }
                        else if (currentGamePadState.ThumbSticks.Left.X < -0.1f)
                        {
                            requestedAnimation = SplashScreen.AnimationType.ToeL_5;
                        }
                        else
                        {
                            // Stick within 0.1 of center keeps the left-foot kick at position 4,
                            // the same middle position the lock below forces.
                            requestedAnimation = SplashScreen.AnimationType.ToeL_4;
                        }
                        if (lockReaches)
                        {
                            requestedAnimation = SplashScreen.AnimationType.ToeL_4;
                        }
                        break;
                    #endregion

                    #region OutsideKick R
                    // Right-foot outside kicks use the same banding as the right-foot toe kicks:
                    // stick right gives higher numbers.
                    case SplashScreen.AnimationType.ReadyR_OutsideKickR:
                    case SplashScreen.AnimationType.OutsideR_1:
                    case SplashScreen.AnimationType.OutsideR_2:
                    case SplashScreen.AnimationType.OutsideR_3:
                    case SplashScreen.AnimationType.OutsideR_4:
                    case SplashScreen.AnimationType.OutsideR_5:
                    case SplashScreen.AnimationType.OutsideR_6:
                    case SplashScreen.AnimationType.OutsideR_7:
                    case SplashScreen.AnimationType.OutsideStallR_1:
                    case SplashScreen.AnimationType.OutsideStallR_2:
                    case SplashScreen.AnimationType.OutsideStallR_3:
                    case SplashScreen.AnimationType.OutsideStallR_4:
                    case SplashScreen.AnimationType.OutsideStallR_5:
                    case SplashScreen.AnimationType.OutsideStallR_6:
                    case SplashScreen.AnimationType.OutsideStallR_7:
                        // X 0.2 falls in the above-0.1 band and gives OutsideR_5; X -0.45 falls in
                        // the below-0.4 band and gives OutsideR_2.
                        if (currentGamePadState.ThumbSticks.Left.X > 0.7f)
                        {
                            requestedAnimation = SplashScreen.AnimationType.OutsideR_7;
                        }
                        else if (currentGamePadState.ThumbSticks.Left.X > 0.4f)
                        {
                            requestedAnimation = SplashScreen.AnimationType.OutsideR_6;
                        }
                        else if (currentGamePadState.ThumbSticks.Left.X > 0.1f)
                        {
                            requestedAnimation = SplashScreen.AnimationType.OutsideR_5;
                        }
                        else if (currentGamePadState.ThumbSticks.Left.X < -0.7f)
                        {
                            requestedAnimation = SplashScreen.AnimationType.OutsideR_1;
                        }
                        else if (currentGamePadState.ThumbSticks.Left.X < -0.4f)
                        {
                            requestedAnimation = SplashScreen.AnimationType.OutsideR_2;
                        }
                        else if (currentGamePadState.ThumbSticks.Left.X < -0.1f)
                        {
                            requestedAnimation = SplashScreen.AnimationType.OutsideR_3;
                        }
                        else
                        {
                            requestedAnimation = SplashScreen.AnimationType.OutsideR_4;
                        }
                        if (lockReaches)
                        {
                            requestedAnimation = SplashScreen.AnimationType.OutsideR_4;
                        }
                        break;
                    #endregion

                    #region OutsideKick L
                    // Left-foot outside kicks use the reversed banding, stick right giving lower
                    // numbers.
                    case SplashScreen.AnimationType.ReadyL_OutsideKickL:
                    case SplashScreen.AnimationType.OutsideL_1:
                    case SplashScreen.AnimationType.OutsideL_2:
                    case SplashScreen.AnimationType.OutsideL_3:
                    case SplashScreen.AnimationType.OutsideL_4:
                    case SplashScreen.AnimationType.OutsideL_5:
                    case SplashScreen.AnimationType.OutsideL_6:
                    case SplashScreen.AnimationType.OutsideL_7:
                    case SplashScreen.AnimationType.OutsideStallL_1:
                    case SplashScreen.AnimationType.OutsideStallL_2:
                    case SplashScreen.AnimationType.OutsideStallL_3:
                    case SplashScreen.AnimationType.OutsideStallL_4:
                    case SplashScreen.AnimationType.OutsideStallL_5:
                    case SplashScreen.AnimationType.OutsideStallL_6:
                    case SplashScreen.AnimationType.OutsideStallL_7:
                        // X 0.8 gives OutsideL_1 and X -0.2 gives OutsideL_5.
                        if (currentGamePadState.ThumbSticks.Left.X > 0.7f)
                        {
                            requestedAnimation = SplashScreen.AnimationType.OutsideL_1;
                        }
                        else if (currentGamePadState.ThumbSticks.Left.X > 0.4f)
                        {
                            requestedAnimation = SplashScreen.AnimationType.OutsideL_2;
                        }
                        else if (currentGamePadState.ThumbSticks.Left.X > 0.1f)
                        {
                            requestedAnimation = SplashScreen.AnimationType.OutsideL_3;
                        }
                        else if (currentGamePadState.ThumbSticks.Left.X < -0.7f)
                        {
                            requestedAnimation = SplashScreen.AnimationType.OutsideL_7;
                        }
                        else if (currentGamePadState.ThumbSticks.Left.X < -0.4f)
                        {
                            requestedAnimation = SplashScreen.AnimationType.OutsideL_6;
                        }
                        else if (currentGamePadState.ThumbSticks.Left.X < -0.1f)
                        {
                            requestedAnimation = SplashScreen.AnimationType.OutsideL_5;
                        }
                        else
                        {
                            requestedAnimation = SplashScreen.AnimationType.OutsideL_4;
                        }
                        if (lockReaches)
                        {
                            requestedAnimation = SplashScreen.AnimationType.OutsideL_4;
                        }
                        break;
                    #endregion

                    #region InsideKick R
                    // The inside-kick family whose ready stance is ReadyL_InsideKickR uses
                    // right-foot banding, stick right giving higher numbers.
                    case SplashScreen.AnimationType.ReadyL_InsideKickR:
                    case SplashScreen.AnimationType.InsideR_1:
                    case SplashScreen.AnimationType.InsideR_2:
                    case SplashScreen.AnimationType.InsideR_3:
                    case SplashScreen.AnimationType.InsideR_4:
                    case SplashScreen.AnimationType.InsideR_5:
                    case SplashScreen.AnimationType.InsideR_6:
                    case SplashScreen.AnimationType.InsideR_7:
                    case SplashScreen.AnimationType.InsideStallR_1:
                    case SplashScreen.AnimationType.InsideStallR_2:
                    case SplashScreen.AnimationType.InsideStallR_3:
                    case SplashScreen.AnimationType.InsideStallR_4:
                    case SplashScreen.AnimationType.InsideStallR_5:
                    case SplashScreen.AnimationType.InsideStallR_6:
                    case SplashScreen.AnimationType.InsideStallR_7:
                        if (currentGamePadState.ThumbSticks.Left.X > 0.7f)
                        {
                            requestedAnimation = SplashScreen.AnimationType.InsideR_7;
                        }
                        else if (currentGamePadState.ThumbSticks.Left.X > 0.4f)
                        {
                            requestedAnimation = SplashScreen.AnimationType.InsideR_6;
                        }
                        else if (currentGamePadState.ThumbSticks.Left.X > 0.1f)
                        {
                            requestedAnimation = SplashScreen.AnimationType.InsideR_5;
                        }
                        else if (currentGamePadState.ThumbSticks.Left.X < -0.7f)
                        {
                            requestedAnimation = SplashScreen.AnimationType.InsideR_1;
                        }
                        else if (currentGamePadState.ThumbSticks.Left.X < -0.4f)
                        {
                            requestedAnimation = SplashScreen.AnimationType.InsideR_2;
                        }
                        else if (currentGamePadState.ThumbSticks.Left.X < -0.1f)
                        {
                            requestedAnimation = SplashScreen.AnimationType.InsideR_3;
                        }
                        else
                        {
                            requestedAnimation = SplashScreen.AnimationType.InsideR_4;
                        }
                        if (lockReaches)
                        {
                            requestedAnimation = SplashScreen.AnimationType.InsideR_4;
                        }
                        break;
                    #endregion

                    #region InsideKick L
                    // The inside-kick family entered from ReadyR_InsideKickL uses left-foot
                    // banding, stick right giving lower numbers.
                    case SplashScreen.AnimationType.ReadyR_InsideKickL:
                    case SplashScreen.AnimationType.InsideL_1:
                    case SplashScreen.AnimationType.InsideL_2:
                    case SplashScreen.AnimationType.InsideL_3:
                    case SplashScreen.AnimationType.InsideL_4:
                    case SplashScreen.AnimationType.InsideL_5:
                    case SplashScreen.AnimationType.InsideL_6:
                    case SplashScreen.AnimationType.InsideL_7:
                    case SplashScreen.AnimationType.InsideStallL_1:
                    case SplashScreen.AnimationType.InsideStallL_2:
                    case SplashScreen.AnimationType.InsideStallL_3:
                    case SplashScreen.AnimationType.InsideStallL_4:
                    case SplashScreen.AnimationType.InsideStallL_5:
                    case SplashScreen.AnimationType.InsideStallL_6:
                    case SplashScreen.AnimationType.InsideStallL_7:
                        if (currentGamePadState.ThumbSticks.Left.X > 0.7f)
                        {
                            requestedAnimation = SplashScreen.AnimationType.InsideL_1;
                        }
                        else if (currentGamePadState.ThumbSticks.Left.X > 0.4f)
                        {
                            requestedAnimation = SplashScreen.AnimationType.InsideL_2;
                        }
                        else if (currentGamePadState.ThumbSticks.Left.X > 0.1f)
                        {
                            requestedAnimation = SplashScreen.AnimationType.InsideL_3;
                        }
                        else if (currentGamePadState.ThumbSticks.Left.X < -0.7f)
                        {
                            requestedAnimation = SplashScreen.AnimationType.InsideL_7;
                        }
                        else if (currentGamePadState.ThumbSticks.Left.X < -0.4f)
                        {
                            requestedAnimation = SplashScreen.AnimationType.InsideL_6;
                        }
                        else if (currentGamePadState.ThumbSticks.Left.X < -0.1f)
                        {
                            requestedAnimation = SplashScreen.AnimationType.InsideL_5;
                        }
                        else
                        {
                            requestedAnimation = SplashScreen.AnimationType.InsideL_4;
                        }
                        // As in every family, lockReaches is applied last so it wins over any
                        // stick position.
                        if (lockReaches)
                        {
                            requestedAnimation = SplashScreen.AnimationType.InsideL_4;
                        }
                        break;
                    #endregion
                }

                #endregion

                #region ADVANCING TO THE NEXT POSITION WHEN TRIGGER IS PRESSED
                // if the ball is not in play and a shoulder button is pressed, toss a new ball into the scene
                if (((currentGamePadState.Buttons.RightShoulder == ButtonState.Pressed) && (lastGamePadState.Buttons.RightShoulder != ButtonState.Pressed))
                    || ((currentGamePadState.Buttons.LeftShoulder == ButtonState.Pressed) && (lastGamePadState.Buttons.LeftShoulder != ButtonState.Pressed))
                    || ((currentGamePadState.Buttons.RightStick == ButtonState.Pressed)))
                   
                {
                    // The toss needs the ball out of play, in hand, and the replacement delay
                    // counter at exactly 0. The shoulders are edge-triggered, but clicking the
                    // right stick counts on every call while held, so holding it retries the toss
                    // until these conditions allow it.
                    if (!ball.ballInPlay && (ballInHand) && (ball.ballReplacementDelayCounter == 0))
                    {
                        // The right stick must be centered within 0.1 on both axes. Stand_BallToss
                        // is written after the reach switch, so it replaces any kick chosen
                        // earlier in this call, and the stall stage below has no case for it.
                        if ((System.Math.Abs(currentGamePadState.ThumbSticks.Right.X) < 0.1f)
                            && (System.Math.Abs(currentGamePadState.ThumbSticks.Right.Y) < 0.1f))
                        {
                            // if there is a ball in hand, activate the ball toss animation to jumpstart the new kickoff
                            requestedAnimation = SplashScreen.AnimationType.Stand_BallToss;

                            // The timer flag is consumed on the first toss: startTimer is raised
                            // and useTimer cleared, so later tosses do not restart it.
                            if (GameplayScreen.useTimer)
                            {
                                GameplayScreen.startTimer = true;
                                GameplayScreen.useTimer = false;
                            }
                        }
                    }
                }


                // Same press test as above, evaluated separately, so one press can both toss a
                // ball and, when the hoop game is beginning, drop a basketball.
                if (((currentGamePadState.Buttons.RightShoulder == ButtonState.Pressed) && (lastGamePadState.Buttons.RightShoulder != ButtonState.Pressed))
                    || ((currentGamePadState.Buttons.LeftShoulder == ButtonState.Pressed) && (lastGamePadState.Buttons.LeftShoulder != ButtonState.Pressed))
                    || ((currentGamePadState.Buttons.RightStick == ButtonState.Pressed)))
                { // if the hoop game is beginning and a shoulder button is pressed, drop a new ball into the scene
                    // hoopGameBeginning is cleared after the drop, so this fires once per game
                    // start; unlike the toss path, startTimer is set here without checking
                    // useTimer.
                    if (GameplayScreen.hoopGameBeginning)
                    {
                        ball.dropNewBasketball();
                        GameplayScreen.startTimer = true;
                        GameplayScreen.hoopGameBeginning = false;
                    }
                }
                #endregion

                #region AVATAR CYCLE
                // reload the player's own avatar
                if (currentGamePadState.DPad.Up == ButtonState.Pressed)
                {
                    // Up acts only on the press edge and only while the ball is out of play, so
                    // the avatar cannot change during a rally.
                    if ((lastGamePadState.DPad.Up == ButtonState.Released) && (!ball.ballInPlay))
                    {
                        // if you're not logged in as a guest and have a valid avatar
                        if ((Gamer.SignedInGamers[playerControllerID] != null) && (gamerTag != guestText))
                        {
                            // Gamer.SignedInGamers, indexed by the controller's PlayerIndex, is
                            // null when no profile is signed in on that pad; a signed-in gamer
                            // whose tag differs from guestText gets their own avatar.
                            LoadAvatar(Gamer.SignedInGamers[playerControllerID]);
                        }
                        else
                        {
                            // Guests, whose gamerTag equals guestText, get LoadPrimaryRandomAvatar
                            // whether or not a profile is present; a pad with no signed-in gamer
                            // and a non-guest tag gets LoadRandomAvatar.
                            if (gamerTag == guestText)
                            { LoadPrimaryRandomAvatar(); }
                            else
                            { LoadRandomAvatar(); }                          
                        }
                    }
                }

                // load a random avatar
                if (currentGamePadState.DPad.Down == ButtonState.Pressed)
                {
                    // Down loads a random avatar on the press edge, with the same ball-out-of-play
                    // rule and no sign-in check.
                    if ((lastGamePadState.DPad.Down == ButtonState.Released) && (!ball.ballInPlay))
                    {
                        LoadRandomAvatar();
                    }
                }
                #endregion

                #region CYCLING BALL
                // if the ball graphic is not locked for this level
                if ((currentGamePadState.DPad.Right == ButtonState.Pressed))
                {
                    // The press edge and lockBallGraphic are both required; on a locked level the
                    // press is ignored entirely.
                    if ((lastGamePadState.DPad.Right == ButtonState.Released) && (!GameplayScreen.lockBallGraphic))
                    {
                        // The enum is stepped as an integer and totalBallGraphics is the highest
                        // value allowed, inclusive: with a total of 5 and a current value of 5,
                        // the step gives 6, which is greater than 5, so it wraps to Beachball.
                        ball.ballGraphic += 1;
                        if ((int)ball.ballGraphic > ball.totalBallGraphics)
                        { ball.ballGraphic = Ball.BallTexture.Beachball; }
                        // Called after the wrap check so it receives the corrected value.
                        ball.ChangeBallGraphic();
                    }
                } // if the ball graphic is not locked for this level
                if ((currentGamePadState.DPad.Left == ButtonState.Pressed))
                {
                    if ((lastGamePadState.DPad.Left == ButtonState.Released) && (!GameplayScreen.lockBallGraphic))
                    {
                        // Stepping below zero wraps to totalBallGraphics: from 0 the step gives
                        // -1, and the graphic becomes the highest index.
                        ball.ballGraphic -= 1;
                        if (ball.ballGraphic < 0)
                        { ball.ballGraphic = (Ball.BallTexture)ball.totalBallGraphics; }
                        ball.ChangeBallGraphic();
                    }
                }
                #endregion

                #region STALLING ANIMATION SELECT
                // if we're stalling, set the animations we'll actually want to use
                if ((stallStatus == StallState.StallRequested) || (stallStatus == StallState.StallAnimBegun) || (stallStatus == StallState.StallAnimFinished))
                {
                    // While stalling (requested, begun or finished), every kick request, including
                    // one the reach switch just derived from the stick, is replaced by the stall
                    // pose of the same family and position. Because the reach switch turns stall
                    // poses back into kick poses on each call, this pair lets the left stick move
                    // a stall between positions: ToeStallR_2 with stick X 0.5 becomes ToeR_6 above
                    // and ToeStallR_6 here.
                    switch (requestedAnimation)
                    {
                        // Each case pair accepts both the kick pose and its stall pose, so a stall
                        // request already in place maps to itself.
                        case SplashScreen.AnimationType.ToeR_1:
                        case SplashScreen.AnimationType.ToeStallR_1:
                            requestedAnimation = SplashScreen.AnimationType.ToeStallR_1;
                            break;
                        case SplashScreen.AnimationType.ToeR_2:
                        case SplashScreen.AnimationType.ToeStallR_2:
                            requestedAnimation = SplashScreen.AnimationType.ToeStallR_2;
                            break;
                        case SplashScreen.AnimationType.ToeR_3:
                        case SplashScreen.AnimationType.ToeStallR_3:
                            requestedAnimation = SplashScreen.AnimationType.ToeStallR_3;
                            break;
                        case SplashScreen.AnimationType.ReadyR_ToeR:
                        case SplashScreen.AnimationType.ToeR_4:
                        case SplashScreen.AnimationType.ToeStallR_4:
                            requestedAnimation = SplashScreen.AnimationType.ToeStallR_4;
                            break;
                        case SplashScreen.AnimationType.ToeR_5:
                        case SplashScreen.AnimationType.ToeStallR_5:
                            requestedAnimation = SplashScreen.AnimationType.ToeStallR_5;
                            break;
                        case SplashScreen.AnimationType.ToeR_6:
                        case SplashScreen.AnimationType.ToeStallR_6:
                            requestedAnimation = SplashScreen.AnimationType.ToeStallR_6;
                            break;
                        case SplashScreen.AnimationType.ToeR_7:
                        case SplashScreen.AnimationType.ToeStallR_7:
                            requestedAnimation = SplashScreen.AnimationType.ToeStallR_7;
                            break;

                        // Left-foot toe kicks map to the left-foot toe stall poses position for
                        // position.
                        case SplashScreen.AnimationType.ToeL_1:
                        case SplashScreen.AnimationType.ToeStallL_1:
                            requestedAnimation = SplashScreen.AnimationType.ToeStallL_1;
                            break;
                        case SplashScreen.AnimationType.ToeL_2:
                        case SplashScreen.AnimationType.ToeStallL_2:
                            requestedAnimation = SplashScreen.AnimationType.ToeStallL_2;
                            break;
                        case SplashScreen.AnimationType.ToeL_3:
                        case SplashScreen.AnimationType.ToeStallL_3:
                            requestedAnimation = SplashScreen.AnimationType.ToeStallL_3;
                            break;
                        case SplashScreen.AnimationType.ReadyL_ToeL:
                        case SplashScreen.AnimationType.ToeL_4:
                        case SplashScreen.AnimationType.ToeStallL_4:
                            requestedAnimation = SplashScreen.AnimationType.ToeStallL_4;
                            break;
                        case SplashScreen.AnimationType.ToeL_5:
                        case SplashScreen.AnimationType.ToeStallL_5:
                            requestedAnimation = SplashScreen.AnimationType.ToeStallL_5;
                            break;
                        case SplashScreen.AnimationType.ToeL_6:
                        case SplashScreen.AnimationType.ToeStallL_6:
                            requestedAnimation = SplashScreen.AnimationType.ToeStallL_6;
                            break;
                        case SplashScreen.AnimationType.ToeL_7:
                        case SplashScreen.AnimationType.ToeStallL_7:
                            requestedAnimation = SplashScreen.AnimationType.ToeStallL_7;
                            break;

                        // Inside kicks of the right-foot family map to InsideStallR poses with the
                        // same number.
                        case SplashScreen.AnimationType.InsideR_1:
                        case SplashScreen.AnimationType.InsideStallR_1:
                            requestedAnimation = SplashScreen.AnimationType.InsideStallR_1;
                            break;
                        case SplashScreen.AnimationType.InsideR_2:
                        case SplashScreen.AnimationType.InsideStallR_2:
                            requestedAnimation = SplashScreen.AnimationType.InsideStallR_2;
                            break;
                        case SplashScreen.AnimationType.InsideR_3:
                        case SplashScreen.AnimationType.InsideStallR_3:
                            requestedAnimation = SplashScreen.AnimationType.InsideStallR_3;
                            break;
                        case SplashScreen.AnimationType.ReadyL_InsideKickR:
                        case SplashScreen.AnimationType.InsideR_4:
                        case SplashScreen.AnimationType.InsideStallR_4:
                            requestedAnimation = SplashScreen.AnimationType.InsideStallR_4;
                            break;
                        case SplashScreen.AnimationType.InsideR_5:
                        case SplashScreen.AnimationType.InsideStallR_5:
                            requestedAnimation = SplashScreen.AnimationType.InsideStallR_5;
                            break;
                        case SplashScreen.AnimationType.InsideR_6:
                        case SplashScreen.AnimationType.InsideStallR_6:
                            requestedAnimation = SplashScreen.AnimationType.InsideStallR_6;
                            break;
                        case SplashScreen.AnimationType.InsideR_7:
                        case SplashScreen.AnimationType.InsideStallR_7:
                            requestedAnimation = SplashScreen.AnimationType.InsideStallR_7;
                            break;

                        // Inside kicks of the left-foot family map to InsideStallL poses with the
                        // same number.
                        case SplashScreen.AnimationType.InsideL_1:
                        case SplashScreen.AnimationType.InsideStallL_1:
                            requestedAnimation = SplashScreen.AnimationType.InsideStallL_1;
                            break;
                        case SplashScreen.AnimationType.InsideL_2:
                        case SplashScreen.AnimationType.InsideStallL_2:
                            requestedAnimation = SplashScreen.AnimationType.InsideStallL_2;
                            break;
                        case SplashScreen.AnimationType.InsideL_3:
                        case SplashScreen.AnimationType.InsideStallL_3:
                            requestedAnimation = SplashScreen.AnimationType.InsideStallL_3;
                            break;
                        case SplashScreen.AnimationType.ReadyR_InsideKickL:
                        case SplashScreen.AnimationType.InsideL_4:
                        case SplashScreen.AnimationType.InsideStallL_4:
                            requestedAnimation = SplashScreen.AnimationType.InsideStallL_4;
                            break;
                        case SplashScreen.AnimationType.InsideL_5:
                        case SplashScreen.AnimationType.InsideStallL_5:
                            requestedAnimation = SplashScreen.AnimationType.InsideStallL_5;
                            break;
                        case SplashScreen.AnimationType.InsideL_6:
                        case SplashScreen.AnimationType.InsideStallL_6:
                            requestedAnimation = SplashScreen.AnimationType.InsideStallL_6;
                            break;
                        case SplashScreen.AnimationType.InsideL_7:
                        case SplashScreen.AnimationType.InsideStallL_7:
                            requestedAnimation = SplashScreen.AnimationType.InsideStallL_7;
                            break;

                        // Right-foot outside kicks map to OutsideStallR poses with the same
                        // number.
                        case SplashScreen.AnimationType.OutsideR_1:
                        case SplashScreen.AnimationType.OutsideStallR_1:
                            requestedAnimation = SplashScreen.AnimationType.OutsideStallR_1;
                            break;
                        case SplashScreen.AnimationType.OutsideR_2:
                        case SplashScreen.AnimationType.OutsideStallR_2:
                            requestedAnimation = SplashScreen.AnimationType.OutsideStallR_2;
                            break;
                        case SplashScreen.AnimationType.OutsideR_3:
                        case SplashScreen.AnimationType.OutsideStallR_3:
                            requestedAnimation = SplashScreen.AnimationType.OutsideStallR_3;
                            break;
                        case SplashScreen.AnimationType.ReadyR_OutsideKickR:
                        case SplashScreen.AnimationType.OutsideR_4:
                        case SplashScreen.AnimationType.OutsideStallR_4:
                            requestedAnimation = SplashScreen.AnimationType.OutsideStallR_4;
                            break;
                        case SplashScreen.AnimationType.OutsideR_5:
                        case SplashScreen.AnimationType.OutsideStallR_5:
                            requestedAnimation = SplashScreen.AnimationType.OutsideStallR_5;
                            break;
                        case SplashScreen.AnimationType.OutsideR_6:
                        case SplashScreen.AnimationType.OutsideStallR_6:
                            requestedAnimation = SplashScreen.AnimationType.OutsideStallR_6;
                            break;
                        case SplashScreen.AnimationType.OutsideR_7:
                        case SplashScreen.AnimationType.OutsideStallR_7:
                            requestedAnimation = SplashScreen.AnimationType.OutsideStallR_7;
                            break;

                        // Left-foot outside kicks map to OutsideStallL poses; any request with no
                        // case here, such as Stand, is left as it is.
                        case SplashScreen.AnimationType.OutsideL_1:
                        case SplashScreen.AnimationType.OutsideStallL_1:
                            requestedAnimation = SplashScreen.AnimationType.OutsideStallL_1;
                            break;
                        case SplashScreen.AnimationType.OutsideL_2:
                        case SplashScreen.AnimationType.OutsideStallL_2:
                            requestedAnimation = SplashScreen.AnimationType.OutsideStallL_2;
                            break;
                        case SplashScreen.AnimationType.OutsideL_3:
                        case SplashScreen.AnimationType.OutsideStallL_3:
                            requestedAnimation = SplashScreen.AnimationType.OutsideStallL_3;
                            break;
                        case SplashScreen.AnimationType.ReadyL_OutsideKickL:
                        case SplashScreen.AnimationType.OutsideL_4:
                        case SplashScreen.AnimationType.OutsideStallL_4:
                            requestedAnimation = SplashScreen.AnimationType.OutsideStallL_4;
                            break;
                        case SplashScreen.AnimationType.OutsideL_5:
                        case SplashScreen.AnimationType.OutsideStallL_5:
                            requestedAnimation = SplashScreen.AnimationType.OutsideStallL_5;
                            break;
                        case SplashScreen.AnimationType.OutsideL_6:
                        case SplashScreen.AnimationType.OutsideStallL_6:
                            requestedAnimation = SplashScreen.AnimationType.OutsideStallL_6;
                            break;
                        case SplashScreen.AnimationType.OutsideL_7:
                        case SplashScreen.AnimationType.OutsideStallL_7:
                            requestedAnimation = SplashScreen.AnimationType.OutsideStallL_7;
                            break;
                    }
                }


                // if the right trigger returns to neutral and you've already completed a stall animation, launch the ball
                if (((System.Math.Abs(currentGamePadState.Triggers.Right) < 0.1f) && (stallStatus == StallState.StallAnimFinished)))
                {
                    // Releasing the right trigger to within 0.1 of rest after the stall animation
                    // has finished starts the launch. Moving to StallLaunchRequested takes the
                    // status out of the set the stall stage checks, so neither that remap nor this
                    // branch fires again on later calls.
                    stallStatus = StallState.StallLaunchRequested;

                    // A full trick meter at the moment of release arms trickInProgress; the trick
                    // stage below waits for the launch animation to finish or the ball to be
                    // launched before acting on it.
                    if (trickMeterFilled)
                    {
                        trickInProgress = true;
                    }

                    // Uses currentAnimation, not requestedAnimation: whichever stall pose is
                    // actually playing is swapped for its kick pose, replacing the stall pose the
                    // stall stage wrote earlier in this call. If the current pose is not a stall
                    // pose, that remapped request stands.
                    switch (currentAnimation)
                    {
                        // Positions carry over one to one, for example ToeStallR_3 playing gives
                        // ToeR_3.
                        case SplashScreen.AnimationType.ToeStallR_1:
                            requestedAnimation = SplashScreen.AnimationType.ToeR_1;
                            break;
                        case SplashScreen.AnimationType.ToeStallR_2:
                            requestedAnimation = SplashScreen.AnimationType.ToeR_2;
                            break;
                        case SplashScreen.AnimationType.ToeStallR_3:
                            requestedAnimation = SplashScreen.AnimationType.ToeR_3;
                            break;
                        case SplashScreen.AnimationType.ToeStallR_4:
                            requestedAnimation = SplashScreen.AnimationType.ToeR_4;
                            break;
                        case SplashScreen.AnimationType.ToeStallR_5:
                            requestedAnimation = SplashScreen.AnimationType.ToeR_5;
                            break;
                        case SplashScreen.AnimationType.ToeStallR_6:
                            requestedAnimation = SplashScreen.AnimationType.ToeR_6;
                            break;
                        case SplashScreen.AnimationType.ToeStallR_7:
                            requestedAnimation = SplashScreen.AnimationType.ToeR_7;
                            break;

                        // Left-foot toe stalls release into the left-foot toe kick of the same
                        // position.
                        case SplashScreen.AnimationType.ToeStallL_1:
                            requestedAnimation = SplashScreen.AnimationType.ToeL_1;
                            break;
                        case SplashScreen.AnimationType.ToeStallL_2:
                            requestedAnimation = SplashScreen.AnimationType.ToeL_2;
                            break;
                        case SplashScreen.AnimationType.ToeStallL_3:
                            requestedAnimation = SplashScreen.AnimationType.ToeL_3;
                            break;
                        case SplashScreen.AnimationType.ToeStallL_4:
                            requestedAnimation = SplashScreen.AnimationType.ToeL_4;
                            break;
                        case SplashScreen.AnimationType.ToeStallL_5:
                            requestedAnimation = SplashScreen.AnimationType.ToeL_5;
                            break;
                        case SplashScreen.AnimationType.ToeStallL_6:
                            requestedAnimation = SplashScreen.AnimationType.ToeL_6;
                            break;
                        case SplashScreen.AnimationType.ToeStallL_7:
                            requestedAnimation = SplashScreen.AnimationType.ToeL_7;
                            break;

                        // Right-foot inside stalls release into InsideR poses of the same number.
                        case SplashScreen.AnimationType.InsideStallR_1:
                            requestedAnimation = SplashScreen.AnimationType.InsideR_1;
                            break;
                        case SplashScreen.AnimationType.InsideStallR_2:
                            requestedAnimation = SplashScreen.AnimationType.InsideR_2;
                            break;
                        case SplashScreen.AnimationType.InsideStallR_3:
                            requestedAnimation = SplashScreen.AnimationType.InsideR_3;
                            break;
                        case SplashScreen.AnimationType.InsideStallR_4:
                            requestedAnimation = SplashScreen.AnimationType.InsideR_4;
                            break;
                        case SplashScreen.AnimationType.InsideStallR_5:
                            requestedAnimation = SplashScreen.AnimationType.InsideR_5;
                            break;
                        case SplashScreen.AnimationType.InsideStallR_6:
                            requestedAnimation = SplashScreen.AnimationType.InsideR_6;
                            break;
                        case SplashScreen.AnimationType.InsideStallR_7:
                            requestedAnimation = SplashScreen.AnimationType.InsideR_7;
                            break;

                        // Left-foot inside stalls release into InsideL poses of the same number.
                        case SplashScreen.AnimationType.InsideStallL_1:
                            requestedAnimation = SplashScreen.AnimationType.InsideL_1;
                            break;
                        case SplashScreen.AnimationType.InsideStallL_2:
                            requestedAnimation = SplashScreen.AnimationType.InsideL_2;
                            break;
                        case SplashScreen.AnimationType.InsideStallL_3:
                            requestedAnimation = SplashScreen.AnimationType.InsideL_3;
                            break;
                        case SplashScreen.AnimationType.InsideStallL_4:
                            requestedAnimation = SplashScreen.AnimationType.InsideL_4;
                            break;
                        case SplashScreen.AnimationType.InsideStallL_5:
                            requestedAnimation = SplashScreen.AnimationType.InsideL_5;
                            break;
                        case SplashScreen.AnimationType.InsideStallL_6:
                            requestedAnimation = SplashScreen.AnimationType.InsideL_6;
                            break;
                        case SplashScreen.AnimationType.InsideStallL_7:
                            requestedAnimation = SplashScreen.AnimationType.InsideL_7;
                            break;

                        // Right-foot outside stalls release into OutsideR poses of the same
                        // number.
                        case SplashScreen.AnimationType.OutsideStallR_1:
                            requestedAnimation = SplashScreen.AnimationType.OutsideR_1;
                            break;
                        case SplashScreen.AnimationType.OutsideStallR_2:
                            requestedAnimation = SplashScreen.AnimationType.OutsideR_2;
                            break;
                        case SplashScreen.AnimationType.OutsideStallR_3:
                            requestedAnimation = SplashScreen.AnimationType.OutsideR_3;
                            break;
                        case SplashScreen.AnimationType.OutsideStallR_4:
                            requestedAnimation = SplashScreen.AnimationType.OutsideR_4;
                            break;
                        case SplashScreen.AnimationType.OutsideStallR_5:
                            requestedAnimation = SplashScreen.AnimationType.OutsideR_5;
                            break;
                        case SplashScreen.AnimationType.OutsideStallR_6:
                            requestedAnimation = SplashScreen.AnimationType.OutsideR_6;
                            break;
                        case SplashScreen.AnimationType.OutsideStallR_7:
                            requestedAnimation = SplashScreen.AnimationType.OutsideR_7;
                            break;

                        // Left-foot outside stalls release into OutsideL poses of the same number.
                        case SplashScreen.AnimationType.OutsideStallL_1:
                            requestedAnimation = SplashScreen.AnimationType.OutsideL_1;
                            break;
                        case SplashScreen.AnimationType.OutsideStallL_2:
                            requestedAnimation = SplashScreen.AnimationType.OutsideL_2;
                            break;
                        case SplashScreen.AnimationType.OutsideStallL_3:
                            requestedAnimation = SplashScreen.AnimationType.OutsideL_3;
                            break;
                        case SplashScreen.AnimationType.OutsideStallL_4:
                            requestedAnimation = SplashScreen.AnimationType.OutsideL_4;
                            break;
                        case SplashScreen.AnimationType.OutsideStallL_5:
                            requestedAnimation = SplashScreen.AnimationType.OutsideL_5;
                            break;
                        case SplashScreen.AnimationType.OutsideStallL_6:
                            requestedAnimation = SplashScreen.AnimationType.OutsideL_6;
                            break;
                        case SplashScreen.AnimationType.OutsideStallL_7:
                            requestedAnimation = SplashScreen.AnimationType.OutsideL_7;
                            break;
                    }
                }

                // On the call that requests the launch, stallStatus is StallLaunchRequested, so
                // the trick cannot fire in that same call.
                if (trickInProgress)
                {
                    // Fires once status is StallLaunchAnimFinished or StallBallLaunched. Nothing
                    // in this method clears trickInProgress or moves stallStatus out of these two
                    // states, so the cue and the mapping repeat on each call while both hold.
                    if ((stallStatus == StallState.StallLaunchAnimFinished) || (stallStatus == StallState.StallBallLaunched))
                    {
                        // The cue is played before the switch, so it sounds even when the current
                        // pose has no trick mapping.
                        SplashScreen.soundBank.PlayCue("Trick");
                        // Maps the kick pose playing after the launch to a trick by reach group:
                        // within each family, positions 1 to 3 share one trick, position 4 has its
                        // own, and 5 to 7 share a third. Poses outside the six kick families leave
                        // requestedAnimation as the earlier stages set it.
                        switch (currentAnimation)
                        {
                            // For example ToeR_2 playing gives ToeR_1_DexLO_ReadyL, while ToeR_6
                            // gives ToeR_7_DexRO_ReadyR.
                            case SplashScreen.AnimationType.ToeR_1:
                            case SplashScreen.AnimationType.ToeR_2:
                            case SplashScreen.AnimationType.ToeR_3:
                                requestedAnimation = SplashScreen.AnimationType.ToeR_1_DexLO_ReadyL;
                                break;
                            case SplashScreen.AnimationType.ToeR_4:
                                requestedAnimation = SplashScreen.AnimationType.ToeR_4_DexRI_ReadyR;
                                break;
                            case SplashScreen.AnimationType.ToeR_5:
                            case SplashScreen.AnimationType.ToeR_6:
                            case SplashScreen.AnimationType.ToeR_7:
                                requestedAnimation = SplashScreen.AnimationType.ToeR_7_DexRO_ReadyR;
                                break;

                            // Left-foot toe kicks use the same three groups, so ToeL_3 and ToeL_1
                            // both lead to ToeL_1_DexRO_ReadyR.
                            case SplashScreen.AnimationType.ToeL_1:
                            case SplashScreen.AnimationType.ToeL_2:
                            case SplashScreen.AnimationType.ToeL_3:
                                requestedAnimation = SplashScreen.AnimationType.ToeL_1_DexRO_ReadyR;
                                break;
                            case SplashScreen.AnimationType.ToeL_4:
                                requestedAnimation = SplashScreen.AnimationType.ToeL_4_DexLI_ReadyL;
                                break;
                            case SplashScreen.AnimationType.ToeL_5:
                            case SplashScreen.AnimationType.ToeL_6:
                            case SplashScreen.AnimationType.ToeL_7:
                                requestedAnimation = SplashScreen.AnimationType.ToeL_7_DexLO_ReadyL;
                                break;

                            // Right-foot outside kicks: positions 1 to 3 give
                            // OutsideR_1_DexRI_ReadyL and 5 to 7 give OutsideR_7_DexLO_ReadyR.
                            case SplashScreen.AnimationType.OutsideR_1:
                            case SplashScreen.AnimationType.OutsideR_2:
                            case SplashScreen.AnimationType.OutsideR_3:
                                requestedAnimation = SplashScreen.AnimationType.OutsideR_1_DexRI_ReadyL;
                                break;
                            case SplashScreen.AnimationType.OutsideR_4:
                                requestedAnimation = SplashScreen.AnimationType.OutsideR_4_DexLO_ReadyR;
                                break;
                            case SplashScreen.AnimationType.OutsideR_5:
                            case SplashScreen.AnimationType.OutsideR_6:
                            case SplashScreen.AnimationType.OutsideR_7:
                                requestedAnimation = SplashScreen.AnimationType.OutsideR_7_DexLO_ReadyR;
                                break;

                            // Left-foot outside kicks follow the same grouping into their three
                            // trick poses.
                            case SplashScreen.AnimationType.OutsideL_1:
                            case SplashScreen.AnimationType.OutsideL_2:
                            case SplashScreen.AnimationType.OutsideL_3:
                                requestedAnimation = SplashScreen.AnimationType.OutsideL_1_DexLI_ReadyR;
                                break;
                            case SplashScreen.AnimationType.OutsideL_4:
                                requestedAnimation = SplashScreen.AnimationType.OutsideL_4_DexRO_ReadyL;
                                break;
                            case SplashScreen.AnimationType.OutsideL_5:
                            case SplashScreen.AnimationType.OutsideL_6:
                            case SplashScreen.AnimationType.OutsideL_7:
                                requestedAnimation = SplashScreen.AnimationType.OutsideL_7_DexRO_ReadyL;
                                break;

                            // Right-foot inside kicks: positions 1 to 3 share
                            // InsideR_1_DexLO_ReadyL and 5 to 7 share InsideR_7_DexRO_ReadyR.
                            case SplashScreen.AnimationType.InsideR_1:
                            case SplashScreen.AnimationType.InsideR_2:
                            case SplashScreen.AnimationType.InsideR_3:
                                requestedAnimation = SplashScreen.AnimationType.InsideR_1_DexLO_ReadyL;
                                break;
                            case SplashScreen.AnimationType.InsideR_4:
                                requestedAnimation = SplashScreen.AnimationType.InsideR_4_DexRI_ReadyR;
                                break;
                            case SplashScreen.AnimationType.InsideR_5:
                            case SplashScreen.AnimationType.InsideR_6:
                            case SplashScreen.AnimationType.InsideR_7:
                                requestedAnimation = SplashScreen.AnimationType.InsideR_7_DexRO_ReadyR;
                                break;

                            // Left-foot inside kicks finish the table with the same three-way
                            // grouping.
                            case SplashScreen.AnimationType.InsideL_1:
                            case SplashScreen.AnimationType.InsideL_2:
                            case SplashScreen.AnimationType.InsideL_3:
                                requestedAnimation = SplashScreen.AnimationType.InsideL_1_DexRO_ReadyR;
                                break;
                            case SplashScreen.AnimationType.InsideL_4:
                                requestedAnimation = SplashScreen.AnimationType.InsideL_4_DexLI_ReadyL;
                                break;
                            case SplashScreen.AnimationType.InsideL_5:
                            case SplashScreen.AnimationType.InsideL_6:
                            case SplashScreen.AnimationType.InsideL_7:
                                requestedAnimation = SplashScreen.AnimationType.InsideL_7_DexLO_ReadyL;
                                break;
                        }
                    }
                }
                #endregion
            }
        }
    }
}
