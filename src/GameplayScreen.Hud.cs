/*
 * Draws the gameplay heads-up display into the shared spriteBatch: hit and best-rally counters,
 * the score with a fading bonus value, call-out graphics placed near the ball, remaining-ball
 * icons, the ball toss prompt, training hint popups and the trick meter. Most methods first point
 * the shared player field at the player being drawn, so whichever method ran last decides what
 * that field holds. Text strings and their measured widths are rebuilt only when a value differs
 * from its matching previous field, and otherwise reused between calls. Blinks, fades and pulses
 * advance by a fixed step on each call, so their speed follows how often these methods are called.
 * In team freestyle, player 1's hits, points and hit popups are folded into player 0, whose
 * numbers are the ones shown.
 */
#region Using Statements
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using Particle3DSample;
#endregion

namespace ElneNo
{
    partial class GameplayScreen : GameScreen
    {
        #region HUD Display Methods

        //Display Hits & Rally Numbers

        private void DisplayHitsAndRally()
        {
            // The shared player field is reassigned here and later by the other HUD methods, so
            // everything below reads and writes the controlling player's counters.
            player = controllingPlayer;

            // In team freestyle, each call that sees player 1's hit total changed adds one to
            // player 0's count and records player 1's total as seen, so the same change is not
            // counted on the next call.
            if ((currentGameMode == GameMode.Multiplayer_TeamFreestyle) &&
                (playerArray[1].totalHits != playerArray[1].previousTotalHits))
            {
                playerArray[0].totalHits++;
                playerArray[1].previousTotalHits = playerArray[1].totalHits;

                // Keeps player 0's best rally in step with the combined count, so the flash test
                // below can trigger for the team.
                if (playerArray[0].totalHits > playerArray[0].bestRally)
                {
                    playerArray[0].bestRally = playerArray[0].totalHits;
                }
            }

            // The hits string is kept in a field and rebuilt only when the count moves, so
            // unchanged frames reuse the old text.
            if (player.totalHits != player.previousTotalHits)
            {
                numHitsText = "HITS:  " + player.totalHits;
                player.previousTotalHits = player.totalHits;
            }

            // Hits sit 40 pixels below the top of the title-safe area, leaving the top line for
            // the best rally text.
            spriteBatch.DrawString(SplashScreen.hudFont, numHitsText, new Vector2(this.ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Left, this.ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 40), hudTextColor);
            

            // The flashing branch runs only while the current rally equals a nonzero best, that is
            // while the player is setting or matching a record, and only when the screen is
            // active. With best 5 and hits 5 it flashes; once hits fall below 5 the else branch
            // draws the best rally steadily.
            if (player.bestRally == player.totalHits && player.bestRally != 0 && IsActive)
            {

                //change avatar expression
                if (player.bestRally > 7)
                {
                    // Past seven hits the expression changes only in modes not listed here; every
                    // listed mode falls through to the empty break and leaves the face alone.
                    switch (currentGameMode)
                    {
                        case GameMode.Freestyle:
                        case GameMode.ProFreestyle:
                        case GameMode.ExtremeFreestyle:
                        case GameMode.ChallengesComplete:
                        case GameMode.Multiplayer_TeamFreestyle:
                        case GameMode.Multiplayer_HeadToHead:
                        case GameMode.Multiplayer_FootbagNet:
                            break;

                        // Every other mode gets a wide smile with angry brows and default eyes,
                        // set on the player's custom expression.
                        default:
                        {
                            player.customExpression.Mouth = AvatarMouth.OpenWideSmile;
                            player.customExpression.RightEyebrow = AvatarEyebrow.Angry;
                            player.customExpression.LeftEyebrow = AvatarEyebrow.Angry;
                            player.customExpression.RightEye = AvatarEye.Default;
                            player.customExpression.LeftEye = AvatarEye.Default;
                        } break;
                    }
                }

                // Like the hits text, the best rally string is rebuilt only when the best value
                // changes.
                if (player.bestRally != player.previousBestRallyHits)
                {
                    bestRallyText = "BEST RALLY:  " + player.bestRally;
                    player.previousBestRallyHits = player.bestRally;
                }

                //Flash Hit & Rally Texts to get player's attention.
                hudRallyFlash++;
                // The counter is incremented before the test, so the text shows while it is below
                // the on delay, stays hidden from the on delay up to on plus off, and wraps once
                // it exceeds that sum. With on 20 and off 10, calls 1 to 19 draw, 20 to 30 draw
                // nothing, and call 31 resets to 0 without drawing.
                if (hudRallyFlash < textBlinkDelayOn)
                {
                    spriteBatch.DrawString(SplashScreen.hudFont, bestRallyText, new Vector2(this.ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Left, this.ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top), Color.Yellow);
                }
                else if (hudRallyFlash > textBlinkDelayOff + textBlinkDelayOn)
                {
                    // After the reset the next call increments to 1, so the visible part of the
                    // cycle starts again.
                    hudRallyFlash = 0;

                }
            }
            else
            {
                // Clearing the counter here means any later flash always begins in its visible
                // phase.
                hudRallyFlash = 0;
                spriteBatch.DrawString(SplashScreen.hudFont, bestRallyText, new Vector2(this.ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Left, this.ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top), hudTextColor);
            }
        }
 
        //This version is for settings game if playerID is not set.
        private void DisplayScore()
        {
            
            // Draws the score of the controlling player, as the other HUD methods do by default.
            DisplayScore(controllingPlayer);
        }

        private void DisplayScore(Player playerID)
        {
            // The argument only sets the starting player; team freestyle replaces it with player 0
            // just below, so in that mode one combined score is shown whatever is passed.
            player = playerID;
            //Update Score Test if New Score
            if (currentGameMode == GameMode.Multiplayer_TeamFreestyle)
            {
                player = playerArray[0];

                //if Player 1 has new score, add difference to Player 0's score.
                if (playerArray[1].totalPlayerScore != playerArray[1].previousTotalScore)
                {
                    // Only the difference since the last call is added, so player 0's total
                    // becomes both players' points while player 1 keeps its own. With player 1
                    // going from 100 to 250, player 0 gains 150.
                    playerArray[0].totalPlayerScore += (playerArray[1].totalPlayerScore - playerArray[1].previousTotalScore);
                    playerArray[1].previousTotalScore = playerArray[1].totalPlayerScore;
                }

                //Display Hit Worth if it's to be.
                if (playerArray[1].modifiedHitValue > 0)
                {
                    // Moves a pending hit-value popup from player 1 to player 0 at full opacity
                    // and in player 1's colour, then clears player 1's value so the same popup is
                    // not moved twice.
                    playerArray[0].modifiedHitValue = playerArray[1].modifiedHitValue;
                    playerArray[0].scoreAlpha = 1.0f;
                    playerArray[0].hitScoreColor = playerArray[1].hitScoreColor;

                    playerArray[1].modifiedHitValue = 0;
                } 
            }

            // The "#,#" format groups thousands, so 12345 becomes "12,345"; with this custom
            // format a score of zero produces no digits.
            if (player.totalPlayerScore != player.previousTotalScore)
            {
                player.scoreText = "SCORE:  " + player.totalPlayerScore.ToString("#,#");
                player.previousTotalScore = player.totalPlayerScore;

                // The measured width is cached so the right-aligned positions below can subtract
                // it without measuring each call.
                player.scoreLength = SplashScreen.hudFont.MeasureString(player.scoreText).X;
            }
                        
            //Determine screen placement for text.
            Vector2 scorePos;
            Vector2 hitPos;

            // Head to head splits the display: player 0 at the left edge and any other player
            // right-aligned, both 34 and 74 pixels down to clear the trick meter at the top. Other
            // modes right-align the score at the top with the hit value 40 pixels below it.
            switch (currentGameMode)
            {
                case GameMode.Multiplayer_HeadToHead:
                case GameMode.Win_HeadToHead:
                {
                    if (player == playerArray[0])
                    {
                        scorePos = new Vector2(this.ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Left, this.ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 34);
                        hitPos = new Vector2(this.ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Left, this.ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 74);
                    }
                    else
                    {
                        scorePos = new Vector2(this.ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Right - player.scoreLength, this.ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 34);
                        hitPos = new Vector2(this.ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Right - player.hitValueLength, this.ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 74);
                    }
                 } break;

               default:
                {
                    scorePos = new Vector2(this.ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Right - player.scoreLength, this.ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top);
                    hitPos = new Vector2(this.ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Right - player.hitValueLength, this.ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 40);
                } break;
            }

            //score display base value
            spriteBatch.DrawString(SplashScreen.hudFont, player.scoreText, scorePos, hudTextColor);

            // The bonus value stays on screen only while it is positive; the fade below sets it to
            // zero to remove it.
            if (player.modifiedHitValue > 0)
            {
                // Text and width are rebuilt only for a new value, and the cached width is what
                // the right-aligned hit position uses.
                if (player.modifiedHitValue != player.previousModifiedHitValue)
                {
                    player.modifiedHitValueText = "+ " + player.modifiedHitValue.ToString("#,#");
                    player.previousModifiedHitValue = player.modifiedHitValue;

                    player.hitValueLength = SplashScreen.hudFont.MeasureString(player.modifiedHitValueText).X;
                }

                // Multiplying the colour by alpha scales every channel, which fades the text
                // toward transparent.
                Color hitScoreColor = player.hitScoreColor * player.scoreAlpha;
                spriteBatch.DrawString(SplashScreen.hudFont, player.modifiedHitValueText, hitPos, hitScoreColor);
                //fade out bonus hit value text

                if (player.scoreAlpha > 0.0f)
                {
                    // At 0.012 per call, a popup starting at 1.0 goes below zero on about the 84th
                    // call; it is then clamped and its value cleared, so it stops drawing on the
                    // next call.
                    player.scoreAlpha -= 0.012f;
                    if (player.scoreAlpha < 0.0f)
                    {
                        player.scoreAlpha = 0.0f;
                        player.modifiedHitValue = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Draws a player's call-out graphic near the ball and fades it out. Placement is worked
        /// out only on the call where alpha is exactly 1.0; after the first decrement the position
        /// stays fixed for the rest of the fade.
        /// </summary>
        public void DisplayCallOuts(Player playerID)
        {
            player = playerID;

            if (player.callOutAlpha > 0.0f)
            {
                //only recalculate positions when call out first displayed
                if (player.callOutAlpha == 1.0f)
                {
                    //horizontal field of play goes from -2.05f to 2.05f.

                    int levelXDivisionCompensation = 100 + (int)(100f * Math.Abs(player.avatarPosition / 2.05f));

                    // Both branches give a shift of 0.075 times the avatar's distance from centre
                    // toward the negative side: an avatar at 2.0 or at -2.0 gives -0.15. The shift
                    // is added to the ball's x below.
                    float extraOffset = 0f;
                    if (player.avatarPosition > 0f)
                    {
                        extraOffset = player.avatarPosition * -0.075f;
                    }
                    else
                    {
                        extraOffset = player.avatarPosition * 0.075f;
                    }

                    // Maps the field's -2.05 to 2.05 onto the full viewport width. With a 1280
                    // wide viewport, a shifted ball x of 1.025 gives 640 + 640 × 0.5 = 960.
                    player.hitValueTextPositionX = this.ScreenManager.GraphicsDevice.Viewport.Width / 2 + ((this.ScreenManager.GraphicsDevice.Viewport.Width / 2) * ((ball.ballPositionX + extraOffset) / 2.05f));
                    // Maps ball height over 2.30 upward from the viewport bottom, then subtracts
                    // the graphic's height so its bottom edge sits at the ball. With height 720
                    // and ball y 1.15, that is 720 − 360 − graphic height.
                    player.hitValueTextPositionY = this.ScreenManager.GraphicsDevice.Viewport.Height - this.ScreenManager.GraphicsDevice.Viewport.Height * ((ball.ballPositionY) / 2.30f) - player.callOutGraphic.Height;

                    //call outs pushed off to the side when near the player's center, moved back over when reaching screen limits.
                    float levelXDivideCenter;

                    // The avatar's screen x uses the same mapping, so the call-out can be kept
                    // clear of the player. The compensation distance is 100 pixels at centre,
                    // rising to 200 at the field edge; an avatar at 1.025 gives 150.
                    levelXDivideCenter = this.ScreenManager.GraphicsDevice.Viewport.Width / 2 + ((this.ScreenManager.GraphicsDevice.Viewport.Width / 2) * (player.avatarPosition / 2.05f));

                    // A call-out left of the avatar that lands within the compensation distance is
                    // pushed out to exactly that distance. Its x is then moved left by the graphic
                    // width so its right edge ends there. With centre 640, compensation 100, ball
                    // at 600 and a 128 wide graphic, x becomes 540 and then 412.
                    if (player.hitValueTextPositionX < levelXDivideCenter)
                    {
                        if (Math.Abs(player.hitValueTextPositionX - (levelXDivideCenter)) < levelXDivisionCompensation)
                        {
                            player.hitValueTextPositionX = (levelXDivideCenter) - levelXDivisionCompensation;
                        }

                        player.hitValueTextPositionX -= playerID.callOutGraphic.Width;

                        //if Hit Value Text is crashing into left side of field of play, move back over the center line.
                        if (player.hitValueTextPositionX < this.ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Left)
                        {
                            // If the left placement crosses the title-safe left edge, the call-out
                            // is moved to the right of the avatar by the same distance.
                            player.hitValueTextPositionX = (levelXDivideCenter) + levelXDivisionCompensation;
                        }
                    }
                    else
                    {
                        // On the right side the x is the graphic's left edge, so no width is
                        // subtracted. Only the push away from the avatar and the test against the
                        // title-safe right edge apply.
                        if (Math.Abs(player.hitValueTextPositionX - (levelXDivideCenter)) < levelXDivisionCompensation)
                        {
                            player.hitValueTextPositionX = (levelXDivideCenter) + levelXDivisionCompensation;
                        }

                        //if Hit Value Text is crashing into right side of field of play, move back over the center line.
                        if (player.hitValueTextPositionX + playerID.callOutGraphic.Width > this.ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Right)
                        {
                            // Flipping to the left side subtracts the width too, so the graphic's
                            // right edge sits at the compensation distance left of the avatar.
                            player.hitValueTextPositionX = (levelXDivideCenter) - levelXDivisionCompensation - player.callOutGraphic.Width;
                        }
                    }
                }

                // The fade follows the placement, so the placement call still saw exactly 1.0. At
                // 0.012 per call the fade takes about 84 calls. After the clamp to zero, the outer
                // test skips the method entirely on later calls.
                player.callOutAlpha -= 0.012f;
                if (player.callOutAlpha < 0.0f)
                {
                    player.callOutAlpha = 0.0f;
                }

                // The source rectangle from the sheet is drawn at its own size with a white tint
                // scaled by alpha, so the final clamped call draws it fully transparent.
                spriteBatch.Draw(SplashScreen.callOutSheet, new Rectangle((int)player.hitValueTextPositionX, (int)player.hitValueTextPositionY, player.callOutGraphic.Width, player.callOutGraphic.Height), player.callOutGraphic, Color.White * player.callOutAlpha);
            }

        
        }


        //Display Balls Remaining
        private void DisplayballsRemaining(Player player)
        {
           
            // One icon per remaining ball, spaced 20 pixels apart in a row 100 pixels below the
            // title-safe top.
            if (player.ballsRemaining > 0)
            {
                for (int i = 0; i < player.ballsRemaining; i++)
                {
                    spriteBatch.Draw(SplashScreen.hudIconSheet, new Vector2(this.ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Left + 20 * i, this.ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 100), ballIcon, Color.White);
                }
            }
        }


        //Ball Toss Prompt
        private void DisplayBallTossPrompt()
        {
            // Each ball is checked separately: a prompt is drawn for each ball not in play, or for
            // every ball while hoopGameBeginning is set. In the multiplayer modes below each ball
            // gets its own side of the screen; elsewhere the prompts share one centred spot.
            for (int i = 0; i < ballArray.Length; i++)
            {
                if (!ballArray[i].ballInPlay || hoopGameBeginning)
                {
                    if (displayBallTossPrompt && IsActive)
                    {
                        Viewport viewport = this.ScreenManager.GraphicsDevice.Viewport;
                        Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);
                        float normalFontScale = 0.75f;
                        float buttonFontScale = 0.25f;

                        // The runs of spaces leave gaps where the two button glyphs are drawn at
                        // fixed pixel offsets. Those offsets assume the HUD font at the 0.75
                        // scale.
                        string popupString = "Push       or          to begin";
                        Vector2 popupSize = SplashScreen.hudFont.MeasureString(popupString) * normalFontScale;

                        // Centred horizontally on the full viewport, with its bottom resting on
                        // the title-safe bottom.
                        Vector2 popupPosition = new Vector2((viewportSize.X - popupSize.X) / 2, this.ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Bottom - popupSize.Y);


                        switch (currentGameMode)
                        {
                            case GameMode.Multiplayer_TeamFreestyle:
                            case GameMode.Multiplayer_HeadToHead:
                            case GameMode.Multiplayer_HotPotato:
                            case GameMode.Multiplayer_FootbagNet:
                                {
                                    // A ball on the positive side moves the prompt to the right,
                                    // the rest to the left. With a 1280 wide viewport and a 400
                                    // wide prompt, the free 880 pixels give x ≈ 662 (÷1.33) or 220
                                    // (÷4).
                                    if (ballArray[i].ballPositionX > 0.0f)
                                    {
                                        popupPosition.X = (viewportSize.X - popupSize.X) / 1.33f;
                                    }
                                    else
                                    {
                                        popupPosition.X = (viewportSize.X - popupSize.X) / 4f;
                                    }
                                }
                                break;
                        }

                        // The box extends 32 pixels past the text on the left and right and 16 on
                        // the top and bottom, so it is 64 wider and 32 taller.
                        Rectangle backgroundRectangle = new Rectangle((int)popupPosition.X - 32, (int)popupPosition.Y - 16, (int)popupSize.X + 64, (int)popupSize.Y + 32);

                        spriteBatch.Draw(SplashScreen.hintMessageBoxTexture, backgroundRectangle, Color.White);

                        spriteBatch.DrawString(SplashScreen.hudFont, popupString, popupPosition, Color.LightSteelBlue, 0f, Vector2.Zero, normalFontScale, SpriteEffects.None, 0);

                        //AButton 
                        spriteBatch.DrawString(SplashScreen.buttonFont, "\"", popupPosition + new Vector2(52, -10), Color.White, 0f, Vector2.Zero, buttonFontScale, SpriteEffects.None, 0);

                        //Start Button
                        spriteBatch.DrawString(SplashScreen.buttonFont, "*", popupPosition + new Vector2(134, -8), Color.White, 0f, Vector2.Zero, buttonFontScale, SpriteEffects.None, 0);
                    }
                }
            }
        }


        //Display Hint Messages

        private void DisplayHintMessage()
        {
            //If we are in a demo mode and were supposed to display a Hint Message
            if (displayHintMessage && IsActive)
            {
                //Set popups position and size
                Viewport viewport = this.ScreenManager.GraphicsDevice.Viewport;
                // A scale of 0.75 is used both to draw the hint and to measure text for the popup
                // size and button offsets, so all three stay aligned.
                Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);
                float normalFontScale = 0.75f;

                // An empty hintText means the popup must be rebuilt; once a case sets text, the
                // switch and layout are skipped until hintText is emptied again. Modes and events
                // with no case leave it empty, so nothing draws and the lookup runs again on the
                // next call. Cases that don't assign the button fields keep the values those
                // fields last held.
                if (hintText == "")
                {
                    switch (currentGameMode)
                    {
                        case GameMode.Basic_InsideKick_1:
                            {
                                switch (currentTrainingEvent)
                                {

                                    case TrainingEvent.BallFalling:
                                        hintText = "KICK EARLY:  Push and Hold       or move       to the right and left.";

                                        buttonString_1 = ")";
                                        buttonScale_1 = 0.4f;
                                        // The glyph's x is the width of the text before the gap at
                                        // drawing scale, plus 2 pixels. The -25 lifts the larger
                                        // 0.4 glyph so it lines up with the 0.25 glyph, which is
                                        // lifted 12.
                                        buttonOffset_1 = new Vector2(2 + SplashScreen.hudFont.MeasureString("KICK EARLY:  Push and Hold ").X * normalFontScale, -25);

                                        buttonString_2 = "\"";
                                        buttonScale_2 = 0.25f;
                                        buttonOffset_2 = new Vector2(SplashScreen.hudFont.MeasureString("KICK EARLY:  Push and Hold       or move ").X * normalFontScale, -12);
                                        break;

                                    case TrainingEvent.KickMade:
                                        hintText = "HOLD KICK:  Hold kick in place until the sack hits your foot.";

                                        buttonString_1 = "";
                                        buttonString_2 = "";
                                        break;

                                    case TrainingEvent.BallFall2:
                                        hintText = "KICK & HOLD:  Hold new kick in place until the sack hits your foot.";

                                        buttonString_1 = "";
                                        buttonString_2 = "";

                                        break;

                                    case TrainingEvent.BallHit2:
                                        // This event has no hint; clearing the flag stops drawing
                                        // through the outer test until something sets it again.
                                        displayHintMessage = false;

                                        break;

                                    case TrainingEvent.BallFall3:
                                        hintText = "MOVE:  Use the Left Stick to move when the sack is out of reach.";

                                        buttonString_1 = "";
                                        buttonString_2 = "";

                                        break;

                                    case TrainingEvent.StrafeComplete:
                                        hintText = "KICK & HOLD:  Once in position, Hold Kick in place until the sack hits your foot.";

                                        buttonString_1 = "";
                                        buttonString_2 = "";
                                        break;

                                    case TrainingEvent.BallFall4:
                                        hintText = "MOVE, KICK & HOLD:  Move if needed, Kick Early and Hold Kick in place.";

                                        buttonString_1 = "";
                                        buttonString_2 = "";
                                        break;

                                    case TrainingEvent.BallFall5:
                                        // The newline and leading spaces put a second, indented
                                        // line in the popup, and MeasureString includes both
                                        // lines, so the box grows taller to fit.
                                        hintText = "FULL SPEED:  Let's try the rest of your kicks at full speed.\n                      Kick and Hold to continue.";

                                        buttonString_1 = "";
                                        buttonString_2 = "";
                                        break;

                                    // Any other training event also turns the hint off and leaves
                                    // hintText empty.
                                    default: displayHintMessage = false;
                                        break;
                                }
                            }
                            break;

                        case GameMode.Basic_InsideKick_2:
                            hintText = "Kick the footbag 3 times on each side of your body.";
                            break;

                        case GameMode.Basic_OutsideKick_1:
                            hintText = "OUTSIDE KICK:  Push       or move       to the upper right and left.";

                            buttonString_1 = "(";
                            buttonScale_1 = 0.4f;
                            buttonOffset_1 = new Vector2(2 + SplashScreen.hudFont.MeasureString("OUTSIDE KICK:  Push ").X * normalFontScale, -25);

                            buttonString_2 = "\"";
                            buttonScale_2 = 0.25f;
                            buttonOffset_2 = new Vector2(SplashScreen.hudFont.MeasureString("OUTSIDE KICK:  Push       or move ").X * normalFontScale, -12);

                            break;

                        case GameMode.Basic_ToeKick_1:
                            hintText = "TOE KICK:  Push       or move       to the lower right and left.";

                            buttonString_1 = "'";
                            buttonScale_1 = 0.4f;
                            buttonOffset_1 = new Vector2(2 + SplashScreen.hudFont.MeasureString("TOE KICK:  Push ").X * normalFontScale, -25);

                            buttonString_2 = "\"";
                            buttonScale_2 = 0.25f;
                            buttonOffset_2 = new Vector2(SplashScreen.hudFont.MeasureString("TOE KICK:  Push       or move ").X * normalFontScale, -12);

                            break;

                        case GameMode.Reach_Any:
                            hintText = "EXTENDED KICK:  Move the Left Stick while holding a kick in place.";
                            break;

                        case GameMode.Stall_Any:
                            hintText = "STALL:  Hold Right Trigger while making a kick.";
                            break;

                        case GameMode.Stall_Extension:
                            switch (currentStallTrainingEvent)
                            {
                                case StallTrainingEvent.ChallengeStart:
                                    hintText = "Extend Stalls before release to pass the sack from one kick to another.";

                                    buttonString_1 = "";
                                    buttonString_2 = "";
                                    break;

                                case StallTrainingEvent.Begin:
                                    hintText = "STALL & HOLD:  Stall footbag and Hold it on your foot.";

                                    buttonString_1 = "";
                                    buttonString_2 = "";
                                    break;

                                case StallTrainingEvent.BallStalled:
                                    hintText = "EXTEND STALL:  Extend your leg (Left Stick) while keeping the footbag Stalled on your foot.";

                                    buttonString_1 = "";
                                    buttonString_2 = "";
                                    break;

                                case StallTrainingEvent.StallExtended:
                                    hintText = "LAUNCH STALL:  Hold Left Stick in place, but Release Right Trigger.";

                                    buttonString_1 = "";
                                    buttonString_2 = "";
                                    break;
                            }
                            break;

                        case GameMode.Stall_Combo_1:
                            hintText = "STALL COMBO:  A Stall followed by a Kick, ending in another Stall.";
                            break;

                        case GameMode.Trick_Any:
                            hintText = "TRICK:  Stall the ball once trick meter is filled.";
                            break;

                        case GameMode.Trick_Extension:
                            switch (currentExtendedTrickEvent)
                            {
                                case ExtendedTrickTrainingEvent.ChallengeStart:
                                    hintText = "EXTENDED TRICK:  Extend stalls while trick meter is filled.";

                                    buttonString_1 = "";
                                    buttonString_2 = "";
                                    break;

                                case ExtendedTrickTrainingEvent.BallStalled:
                                    hintText = "EXTEND STALL:  Extend your leg (Left Stick) while keeping the footbag Stalled on your foot.";

                                    buttonString_1 = "";
                                    buttonString_2 = "";
                                    break;

                                case ExtendedTrickTrainingEvent.StallExtended:
                                    hintText = "LAUNCH TRICK:  Hold Left Stick in place, but Release Right Trigger.";

                                    buttonString_1 = "";
                                    buttonString_2 = "";
                                    break;
                            }
                            break;

                        case GameMode.Trick_Combo_1:
                            switch (currentTrickComboEvent)
                            {
                                case TrickComboTrainingEvent.ChallengeStart:
                                    hintText = "TRICK COMBO:  A Trick followed immediately by a new stall or kick.";

                                    buttonString_1 = "";
                                    buttonString_2 = "";
                                    break;

                                case TrickComboTrainingEvent.BallStalled:
                                    hintText = "SELECT NEW KICK:  Move Right Stick or press new Face Button while keeping Right Trigger depressed.";

                                    buttonString_1 = "";
                                    buttonString_2 = "";
                                    break;

                                case TrickComboTrainingEvent.KickChanged:
                                    {
                                        hintText = "LAUNCH TRICK:  Hold new kick in place, but Release Right Trigger.";
                                        buttonString_1 = "";
                                        buttonString_2 = "";
                                    }
                                    break;
                            }
                            break;
                    }

                    
                    //Calculate popup background size
                    hintPopupSize = SplashScreen.hudFont.MeasureString(hintText) * normalFontScale;
                    // Position and background rectangle are stored in fields because they are
                    // computed only when the text is rebuilt and are reused on every later call.
                    hintPopupPosition = new Vector2((viewportSize.X - hintPopupSize.X) / 2, this.ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Bottom - hintPopupSize.Y);
                    hintBackgroundRectangle = new Rectangle((int)hintPopupPosition.X - 32, (int)hintPopupPosition.Y - 16, (int)hintPopupSize.X + 64, (int)hintPopupSize.Y + 32);
                }

                

                //Render the popup with the current hint text and its button glyphs.

                if (hintText != "")
                {
                    // Reached only with text present, so disabled or unmatched events draw
                    // nothing.
                    spriteBatch.Draw(SplashScreen.hintMessageBoxTexture, hintBackgroundRectangle, Color.White);

                    spriteBatch.DrawString(SplashScreen.hudFont, hintText, hintPopupPosition, Color.LightSteelBlue, 0f, Vector2.Zero, normalFontScale, SpriteEffects.None, 0);

                    if (buttonString_1 != "")
                    {
                        // An empty button string suppresses its glyph; offsets are relative to the
                        // popup's text origin.
                        spriteBatch.DrawString(SplashScreen.buttonFont, buttonString_1, hintPopupPosition + buttonOffset_1, Color.White, 0f, Vector2.Zero, buttonScale_1, SpriteEffects.None, 0);
                    }

                    if (buttonString_2 != "")
                    {
                        spriteBatch.DrawString(SplashScreen.buttonFont, buttonString_2, hintPopupPosition + buttonOffset_2, Color.White, 0f, Vector2.Zero, buttonScale_2, SpriteEffects.None, 0);
                    }
                }
            }
        }
        

        //Display Trick Meter
        private void DisplayTrickMeter()
        {
            // Draws the meter for the controlling player, like the other default overloads.
            this.DisplayTrickMeter(controllingPlayer);
        }
        /// <summary>
        /// Draws a 300 by 22 charge bar whose fill shows rally points against the charge target. At
        /// full charge it plays a cue once, sets the filled flag, asks for an avatar expression and
        /// pulses the bar.
        /// </summary>
        private void DisplayTrickMeter(Player playerID)
        {
            player = playerID;

            Rectangle outlineRectangle = new Rectangle(); 

            int border = 2;

            switch (currentGameMode)
            {
                case GameMode.Multiplayer_HeadToHead:
                case GameMode.Win_HeadToHead:

                    // In head to head, player 0's bar sits at the title-safe left and any other
                    // player's at the title-safe right, each inset by the 2 pixel border.
                    outlineRectangle.Width = 300;
                    outlineRectangle.Height = 22;

                    if (player == playerArray[0])
                    {
                        outlineRectangle.X = this.ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Left + border;
                        outlineRectangle.Y = this.ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 8; 
                    }
                    else
                    {
                        outlineRectangle.X = (this.ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Right - (outlineRectangle.Width + border));
                        outlineRectangle.Y = this.ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 8;
                    }

                    break;

                default:
                    outlineRectangle.Width = 300;
                    outlineRectangle.Height = 22;

                    // Other modes centre the bar on the full viewport width, not the title-safe
                    // area.
                    outlineRectangle.X = this.ScreenManager.GraphicsDevice.Viewport.Width / 2 - outlineRectangle.Width / 2;
                    outlineRectangle.Y = this.ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 8;

                    break;
            }

            Rectangle borderRectangle = outlineRectangle;
            // Inflating by 2 on each side gives a 304 by 26 black frame behind the 300 by 22 bar.
            borderRectangle.Inflate(border, border);

            Rectangle fillRectangle = outlineRectangle;

            // The fill fraction is rally score over the charge target; with a fraction of 0.5 the
            // fill is 150 pixels wide.
            float barFillPercentage = (player.rallyScore / pointsToChargeTrickMeter);

            if (currentGameMode == GameMode.Multiplayer_TeamFreestyle)
            {
                // Team freestyle charges one shared meter from both players' rally scores.
                barFillPercentage = (playerArray[0].rallyScore + playerArray[1].rallyScore) / pointsToChargeTrickMeter;
            }

            if (!IsActive)
            {
                // While the screen is inactive the meter reads empty, which also clears the filled
                // flags below.
                barFillPercentage = 0f;
            }
            fillRectangle.Width = (int)(outlineRectangle.Width * barFillPercentage);

            //Draw Outline, Fill in Bar
            spriteBatch.Draw(SplashScreen.loadingBarTexture, borderRectangle, Color.Black);

            //reset the filled state while the meter is not full
            if (barFillPercentage < 1.0f)
            {
                // Clearing the flag whenever the meter is below full lets the charged cue play
                // again the next time it fills.
                player.trickMeterFilled = false;
            }

            if (currentGameMode == GameMode.Multiplayer_TeamFreestyle && barFillPercentage < 1.0f)
            {
                // In team freestyle every player's flag is cleared together, matching the shared
                // meter.
                for (int i = 0; i < playerArray.Length; i++)
                {
                    playerArray[i].trickMeterFilled = false;
                }
            }

            //Basic Trickable values fill up.

            if (barFillPercentage < 0.33f)
            {
                // Fill colour bands: below 0.33, below 0.66, below 1.0, then the pulsing full
                // state.
                spriteBatch.Draw(barTex, fillRectangle, basicHitColor);
            }
            else if (barFillPercentage < 0.66f)
            {
                spriteBatch.Draw(barTex, fillRectangle, crossoverColor);
            }
            else if (barFillPercentage < 1.00f)
            {
                spriteBatch.Draw(barTex, fillRectangle, stallBonusColor);
            }
            else //Trick Meter FULL!

            {
                // The flag turns the cue into a one-time event: it plays only on the first full
                // call after the meter was below full.
                if (!player.trickMeterFilled)
                {
                    SplashScreen.soundBank.PlayCue("TrickMeterCharged");
                }
                // Every player is marked filled in team freestyle, so either can use the shared
                // full meter.
                player.trickMeterFilled = true;

                if (currentGameMode == GameMode.Multiplayer_TeamFreestyle)
                {
                    for (int i = 0; i < playerArray.Length; i++)
                    {
                        playerArray[i].trickMeterFilled = true;
                    }
                } 

                // The expression request is made on every full call; player 0 is paired with ball
                // 0 and any other player with ball 1.
                if (player == playerArray[0])
                {
                    ChangeAvatarExpression(ExpressionEvent.TrickMeterFilled, ballArray[0]);
                }
                else
                {
                    ChangeAvatarExpression(ExpressionEvent.TrickMeterFilled, ballArray[1]);
                }

                Color trickableFillColorAlpha = stallBonusColor * player.trickMeterAlpha;
                // The fill is set to the bar's width here, so a fraction above 1.0 cannot draw
                // past the outline.
                fillRectangle.Width = outlineRectangle.Width;

                spriteBatch.Draw(barTex, fillRectangle, trickableFillColorAlpha);

                if (player.trickMeterFadeOut)
                {
                    // The pulse falls 0.015 per call until below 0.30, about 47 calls from 1.0. It
                    // then rises 0.020 per call until above 1.0, about 36 calls, and is clamped
                    // there before the fall starts again.
                    player.trickMeterAlpha -= 0.015f;
                    if (player.trickMeterAlpha < 0.30f)
                    {
                        player.trickMeterFadeOut = false;
                    }
                }
                else
                {
                    player.trickMeterAlpha += 0.020f;
                    if (player.trickMeterAlpha > 1.00f)
                    {
                        player.trickMeterAlpha = 1.00f;
                        player.trickMeterFadeOut = true;
                    }
                }
                
            }
        }
        #endregion
        
    } //end of class
} //end of namespace
