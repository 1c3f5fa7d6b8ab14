#region File Description
//-----------------------------------------------------------------------------
// GameplayScreen.cs
//
//-----------------------------------------------------------------------------
#endregion

#region Using Statements
using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Particle3DSample;
#endregion

namespace ElneNo
{
    /// <summary>
    /// This screen implements the actual game logic.
    /// </summary>
    partial class GameplayScreen : GameScreen
    {
        #region Draw Foreground Elements

        /// <summary>
        /// Draws the HUD and end-of-stage screens over the 3D scene for the current game mode. The
        /// `player` argument is used only by the victory screens of the completion modes; the
        /// regular HUD calls use `controllingPlayer`, or loop over `playerArray` in multiplayer
        /// modes. Several win modes also advance the countdown into the victory screen here, so
        /// that countdown is counted in draw calls rather than update ticks.
        /// </summary>
        private void DrawForegroundElements(Player player)
        {
            // Caches the first ball in the `ball` field, and Win_HotPotato reads its X position
            // further down. `ballArray` must hold at least one element when this runs, or the
            // indexer throws.
            ball = ballArray[0];

            // Each game mode picks its own set of HUD widgets. Modes that have a win state use
            // `displayVictoryScreen` to choose between the in-play HUD and a full results screen
            // drawn in this method.
            switch (currentGameMode)
            {
                // Basic kick, reach, stall, crossover, exchange and accuracy challenges, plus
                // Trick_InsideKick, share one HUD. It includes the ball toss prompt but no trick
                // meter.
                case GameMode.Basic_InsideKick_1:
                case GameMode.Basic_InsideKick_2:
                case GameMode.Basic_OutsideKick_1:
                case GameMode.Basic_OutsideKick_2:
                case GameMode.Basic_ToeKick_1:
                case GameMode.Basic_ToeKick_2:
                case GameMode.Basic_Rally:
                case GameMode.Reach_Any:
                case GameMode.Reach_All:
                case GameMode.Reach_Rally:
                case GameMode.Stall_Any:
                case GameMode.Stall_All:
                case GameMode.Stall_Extension:
                case GameMode.Stall_Combo_1:
                case GameMode.Stall_Rally_1:
                case GameMode.Reach_InsideKick:
                case GameMode.Reach_OutsideKick:
                case GameMode.Reach_ToeKick:
                case GameMode.Crossover_Any:
                case GameMode.Crossover_All:
                case GameMode.Exchange_Any:
                case GameMode.Combo_Rally:
                case GameMode.Stall_Combo_2:
                case GameMode.Exchange_InsideOutside:
                case GameMode.Exchange_ToeInside:
                case GameMode.Exchange_ToeOutside:
                case GameMode.Exchange_Rally:
                case GameMode.Crossover_Inside:
                case GameMode.Crossover_Outside:
                case GameMode.Crossover_Toe:
                case GameMode.Crossover_Rally:
                case GameMode.Accuracy_Rally:
                case GameMode.Stall_Combo_3:
                case GameMode.Stall_Rally_2:
                case GameMode.Trick_InsideKick:
                    // These modes have no else branch, so once `displayVictoryScreen` is set
                    // nothing at all is drawn here for them.
                    if (!displayVictoryScreen)
                    {
                        DrawObjectiveCounters();
                        DisplayHitsAndRally();
                        DisplayScore();
                        DisplayCallOuts(controllingPlayer);
                        DisplayballsRemaining(controllingPlayer);
                        DisplayBallTossPrompt();
                        DisplayHintMessage();
                    }
                    break;
                // The other trick challenges replace the ball toss prompt with the trick meter and
                // keep the rest of the challenge HUD.
                case GameMode.Trick_Any:
                case GameMode.Trick_All:
                case GameMode.Trick_Extension:
                case GameMode.Trick_Combo_1:
                case GameMode.Trick_Rally:
                case GameMode.Trick_Combo_2:
                    if (!displayVictoryScreen)
                    {
                        DrawObjectiveCounters();
                        DisplayHitsAndRally();
                        DisplayScore();
                        DisplayCallOuts(controllingPlayer);
                        DisplayballsRemaining(controllingPlayer);
                        // The trick meter takes the slot the ball toss prompt has in the group
                        // above, so these modes never show that prompt from this method.
                        DisplayTrickMeter();
                        DisplayHintMessage();
                    }
                    break;
                // The four completion modes show the ordinary challenge HUD until
                // `displayVictoryScreen` is set. After that they show a congratulations page with
                // stats, a rank title, what was unlocked, and a Continue prompt.
                case GameMode.BasicKicksComplete:
                case GameMode.ExtentionsComplete:
                case GameMode.StallsComplete:
                case GameMode.ChallengesComplete:
                    if (!displayVictoryScreen)
                    {
                        DrawObjectiveCounters();
                        DisplayHitsAndRally();
                        DisplayScore();
                        DisplayCallOuts(controllingPlayer);
                        DisplayballsRemaining(controllingPlayer);
                        // ChallengesComplete is the one completion mode that adds the trick meter
                        // to its HUD.
                        if (currentGameMode == GameMode.ChallengesComplete) DisplayTrickMeter();
                    }
                    else
                    {
                        // The avatar has been pushed backwards so squat the over and look forward
                        if (player.avatarRenderer != null)
                        {
                            // The avatar is pinned to X = -1.2 on every frame the page is shown,
                            // so any movement elsewhere is overwritten. Yaw is 185 + 1.2 ×
                            // `movementRotationModifyer` degrees; for example, a modifier of 15
                            // gives 203 degrees. The translation lifts the avatar to Y = 0.28.
                            player.avatarPosition = -1.2f;
                            player.avatarRenderer.World = Matrix.CreateRotationY(MathHelper.ToRadians(185 + player.avatarPosition * -player.movementRotationModifyer));
                            player.avatarRenderer.World *= Matrix.CreateTranslation(new Vector3(player.avatarPosition, 0.28f, 0f));
                        }


                        string text = "CONGRATULATIONS";
                        // The heading is centred on the viewport and then shifted 150 px right,
                        // leaving the left side for the avatar. With a 1280-wide viewport and a
                        // 400 px heading, X = (1280 − 400) / 2 + 150 = 590.
                        spriteBatch.DrawString(ScreenManager.HeadingFont, text, new Vector2((ScreenManager.GraphicsDevice.Viewport.Width - ScreenManager.HeadingFont.MeasureString(text).X * 1.0f) / 2 + 150f, ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 70), Color.White,
                            0, Vector2.Zero, 1f, SpriteEffects.None, 0);

                        // Replaces the heading text with a subtitle for the stage that was
                        // finished. The outer case limits `currentGameMode` to these four values,
                        // so `text` is always reassigned.
                        switch (currentGameMode)
                        {
                            case GameMode.BasicKicksComplete:
                                text = "Basic Kicks Complete!";
                                break;
                            case GameMode.ExtentionsComplete:
                                text = "Extended Kicks Complete!";
                                break;
                            case GameMode.StallsComplete:
                                text = "Stalls Complete!";
                                break;
                            case GameMode.ChallengesComplete:
                                text = "All Challenges Complete!";
                                break;
                        }
                        // The subtitle is drawn at scale 1.2, so its measured width is multiplied
                        // by the same 1.2 before centring. That keeps it centred with the same 150
                        // px right shift as the heading.
                        spriteBatch.DrawString(ScreenManager.Font, text, new Vector2((ScreenManager.GraphicsDevice.Viewport.Width - ScreenManager.Font.MeasureString(text).X * 1.2f) / 2 + 150f, ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 140),
                                               Color.LightSteelBlue, 0, Vector2.Zero, 1.2f, SpriteEffects.None, 0);

                        // `bestRallyAllTime` comes from the `player` argument, not from
                        // `controllingPlayer`.
                        text = "Best Rally: " + player.bestRallyAllTime;

                        // Best rally and total score share one left edge, 40 px right of the
                        // viewport centre, so they line up as a column instead of each being
                        // centred.
                        float x = ScreenManager.GraphicsDevice.Viewport.Width / 2f + 40f;
                        spriteBatch.DrawString(ScreenManager.Font, text, new Vector2(x, ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 250), Color.Yellow,
                                                                                         0, Vector2.Zero, 1f, SpriteEffects.None, 0);

                        // The "#,#" format adds group separators to the cumulative score, for
                        // example 12345 becomes "12,345" in an en-US culture.
                        text = "Total Score: " + totalCumulativeScore.ToString("#,#");
                        spriteBatch.DrawString(ScreenManager.Font, text, new Vector2(x, ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 320), Color.Yellow,
                                                                                         0, Vector2.Zero, 1f, SpriteEffects.None, 0);

                        // Picks a rank title for the finished stage; the title is drawn near the
                        // bottom-left, under the avatar area.
                        switch (currentGameMode)
                        {
                            case GameMode.BasicKicksComplete:
                                text = "Guiltless Hacker";
                                break;
                            case GameMode.ExtentionsComplete:
                                text = "Fearless Shredder";
                                break;
                            case GameMode.StallsComplete:
                                text = "Footbag Beast";
                                break;
                            case GameMode.ChallengesComplete:
                                text = "Grand Master";
                                break;
                        }
                        // The title is centred and then shifted 290 px left, and its baseline sits
                        // 100 px above the bottom of the title-safe area.
                        spriteBatch.DrawString(ScreenManager.Font, text, new Vector2((ScreenManager.GraphicsDevice.Viewport.Width - ScreenManager.Font.MeasureString(text).X * 1.1f) / 2 - 290f, ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Bottom - 100),
                                               Color.White, 0, Vector2.Zero, 1.1f, SpriteEffects.None, 0);

                        // Names the stage that finishing this one unlocks. ChallengesComplete has
                        // nothing further to unlock, so it gets an empty string, which draws
                        // nothing.
                        switch (currentGameMode)
                        {
                            case GameMode.BasicKicksComplete:
                                text = "Extended Kicks Unlocked";
                                break;
                            case GameMode.ExtentionsComplete:
                                text = "Stalls Unlocked";
                                break;
                            case GameMode.StallsComplete:
                                text = "Tricks Unlocked";
                                break;
                            case GameMode.ChallengesComplete:
                                text = "";
                                break;
                        }
                        // The unscaled line height plus 14 px is subtracted from the title-safe
                        // bottom, so this small 0.7-scale line sits just below the rank title in
                        // the same 290 px-left column.
                        spriteBatch.DrawString(ScreenManager.Font, text, new Vector2((ScreenManager.GraphicsDevice.Viewport.Width - ScreenManager.Font.MeasureString(text).X * 0.7f) / 2 - 290f, ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Bottom - ScreenManager.Font.MeasureString(text).Y - 14),
                                               Color.Yellow, 0, Vector2.Zero, 0.7f, SpriteEffects.None, 0);


                        text = "Continue";
                        // The measured size, scaled by the same 0.75 used to draw, is subtracted
                        // from the bottom-right corner of the title-safe area. The label's
                        // bottom-right corner therefore lands exactly on that corner, whatever the
                        // font size.
                        Vector2 continueButtonPosition = new Vector2(ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Right,
                                                                     ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Bottom) - ScreenManager.Font.MeasureString(text) * 0.75f;
                        // `continueButtonColor` is a field rather than a constant, so whatever
                        // code sets it controls how the label looks.
                        spriteBatch.DrawString(ScreenManager.Font, text, continueButtonPosition, continueButtonColor,
                            0, Vector2.Zero, 0.75f, SpriteEffects.None, 0);
                        // A single glyph from the button font is drawn 36 px left of and 20 px
                        // above the Continue label, so the button icon sits in front of the text.
                        spriteBatch.DrawString(SplashScreen.buttonFont, "'", continueButtonPosition + new Vector2(-36f, -20f), Color.White,
                                                          0, Vector2.Zero, 0.4f, SpriteEffects.None, 0);

                        // A "Replay Challenges" prompt is added at the bottom-left of the
                        // title-safe area once every challenge is complete.
                        if(currentGameMode == GameMode.ChallengesComplete)
                        {
                            text = "Replay Challenges";
                            // The Y position subtracts the scaled line height from the safe-area
                            // bottom, which bottom-aligns this prompt with the Continue label on
                            // the right.
                            Vector2 replayButtonPosition = new Vector2(ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Left,
                                                                       ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Bottom - ScreenManager.Font.MeasureString(text).Y * 0.75f);
                            // Here the button glyph sits at the left edge and the text is pushed
                            // 36 px right of it. This is the mirror image of the Continue layout.
                            spriteBatch.DrawString(SplashScreen.buttonFont, "&", replayButtonPosition + new Vector2(0f, -20f), Color.White,
                                                                              0, Vector2.Zero, 0.4f, SpriteEffects.None, 0);
                            spriteBatch.DrawString(ScreenManager.Font, text, replayButtonPosition + new Vector2(36f, 0), Color.White,
                                0, Vector2.Zero, 0.75f, SpriteEffects.None, 0);
                        }
                    }
                    break;
                // Freestyle has no victory state, so its HUD is drawn on every frame with no
                // `displayVictoryScreen` check.
                case GameMode.Freestyle:
                    DisplayHitsAndRally();
                    DisplayScore();
                    DisplayCallOuts(controllingPlayer);
                    DisplayballsRemaining(controllingPlayer);
                    DisplayTrickMeter();
                    break;
                // The timed freestyle modes show a countdown instead of the balls-remaining
                // counter.
                case GameMode.ProFreestyle:
                case GameMode.ExtremeFreestyle:
                    DisplayHitsAndRally();
                    DisplayScore();
                    DisplayCallOuts(controllingPlayer);
                    DisplayTrickMeter();
                    DisplayTimer();
                    break;
                // Team freestyle draws the shared score, ball and meter widgets once, then
                // call-outs for each player in `playerArray`.
                case GameMode.Multiplayer_TeamFreestyle:
                    DisplayHitsAndRally();
                    DisplayScore();
                    DisplayballsRemaining(controllingPlayer);
                    DisplayTrickMeter();
                    DisplayBallTossPrompt();
                    for (int i = 0; i < playerArray.Length; i++)
                    {
                        DisplayCallOuts(playerArray[i]);
                    }
                    break;
                // Head-to-head gives each player their own score, trick meter and call-outs. The
                // toss prompt and timer are shared and drawn once after the loop.
                case GameMode.Multiplayer_HeadToHead:
                    for (int i = 0; i < playerArray.Length; i++)
                    {
                        DisplayScore(playerArray[i]);
                        DisplayTrickMeter(playerArray[i]);
                        DisplayCallOuts(playerArray[i]);
                    }
                    DisplayBallTossPrompt();
                    DisplayTimer();
                    break;
                // Head-to-head results: the normal two-player HUD is drawn until the victory
                // countdown runs out, and then a final-score box replaces it.
                case GameMode.Win_HeadToHead:
                    if (!displayVictoryScreen)
                    {
                        for (int i = 0; i < playerArray.Length; i++)
                        {
                            DisplayScore(playerArray[i]);
                            DisplayTrickMeter(playerArray[i]);
                            DisplayCallOuts(playerArray[i]);
                        }
                        DisplayTimer();

                        // Once other code sets `transitionToVictoryScreen`, each draw call adds
                        // one to the counter. The victory screen appears on the first draw where
                        // the counter exceeds `victoryScreenDelay`; with a delay of 60 that is the
                        // 61st draw.
                        if (transitionToVictoryScreen)
                        {
                            victoryScreenDelayCounter++;
                            if (victoryScreenDelayCounter > victoryScreenDelay)
                            {
                                // Switching to the victory screen also clears the transition flag
                                // and the counter, so the countdown does not run again. It sets
                                // the fireworks background and clears `readyForInput`.
                                displayVictoryScreen = true;
                                transitionToVictoryScreen = false;
                                victoryScreenDelayCounter = 0;
                                SetBackground(Background.Fireworks);
                                readyForInput = false;
                            }
                        }
                    }
                    else
                    {
                        winner = 0;
                        loser = 0;

                        // Higher total score wins. A tie falls to the else branch, so player 1
                        // becomes `winner`, and the headline below replaces the name with the tie
                        // message.
                        if (playerArray[0].totalPlayerScore > playerArray[1].totalPlayerScore)
                        {
                            winner = 0;
                            loser = 1;
                        }
                        else
                        {
                            winner = 1;
                            loser = 0;
                        }

                        // The avatars have been pushed backwards so squat the over and look forward
                        if (playerArray[0].avatarRenderer != null)
                        {
                            // Player 0 is pinned to X = -1.6 with yaw 185 + 1.6 × 15 = 209
                            // degrees. Player 1 is pinned to X = 1.6 with yaw 185 − 1.6 × 20 = 153
                            // degrees. Both are set on every frame, so the two avatars stand on
                            // opposite sides, angled toward the centre.
                            playerArray[0].avatarPosition = -1.6f;
                            playerArray[0].avatarRenderer.World = Matrix.CreateRotationY(MathHelper.ToRadians(185 + playerArray[0].avatarPosition * -15));
                            playerArray[0].avatarRenderer.World *= Matrix.CreateTranslation(new Vector3(playerArray[0].avatarPosition, 0.1f, 0f));
                        }
                        if (playerArray[1].avatarRenderer != null)
                        {
                            playerArray[1].avatarPosition = 1.6f;
                            playerArray[1].avatarRenderer.World = Matrix.CreateRotationY(MathHelper.ToRadians(185 + playerArray[1].avatarPosition * -20));
                            playerArray[1].avatarRenderer.World *= Matrix.CreateTranslation(new Vector3(playerArray[1].avatarPosition, 0.1f, 0f));
                        }

                        // The avatar placement above runs even when the screen is inactive, but
                        // the results text is drawn only while `IsActive` is true.
                        if (IsActive)
                        {
                            // The headline is built from the winner's gamer tag and is swapped for
                            // the tie message when the scores are equal.
                            string text = playerArray[winner].gamerTag + " Wins!";
                            if(playerArray[0].totalPlayerScore == playerArray[1].totalPlayerScore)
                            {
                                text = "It's a Tie!" ;
                            }
                            spriteBatch.DrawString(ScreenManager.Font, text, new Vector2((ScreenManager.GraphicsDevice.Viewport.Width - ScreenManager.Font.MeasureString(text).X * 1.7f) / 2, ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 130),
                                                  Color.Yellow, 0, Vector2.Zero, 1.7f, SpriteEffects.None, 0);

                            // `nameLength` is the wider of the two gamer tags at the 1.2 draw
                            // scale. Both score columns start after this shared width, so the rows
                            // line up.
                            float nameLength = ScreenManager.Font.MeasureString(playerArray[winner].gamerTag).X * 1.2f;
                            if (nameLength < ScreenManager.Font.MeasureString(playerArray[loser].gamerTag).X * 1.2f) nameLength = ScreenManager.Font.MeasureString(playerArray[loser].gamerTag).X * 1.2f;

                            // The column width is measured from the winner's score only, and the
                            // loser's score is right-aligned against that width further down.
                            float scoreLength = ScreenManager.Font.MeasureString(playerArray[winner].totalPlayerScore.ToString("#,0")).X * 1.2f;

                            // The box width is 50 px of padding on each side, the name column, a
                            // 50 px gap and the score column. For example, a 200 px name and a 120
                            // px score give 100 + 200 + 50 + 120 = 470 px.
                            int scoreBoxWidth = (int)(100f + nameLength + 50f + scoreLength);

                            // The box is centred horizontally, at a fixed Y of 290 with a height
                            // of 200. A 470 px box in a 1280 px viewport starts at X = (1280 −
                            // 470) / 2 = 405.
                            Rectangle scoreBoxRectangle = new Rectangle((ScreenManager.GraphicsDevice.Viewport.Width - scoreBoxWidth) / 2, 290, scoreBoxWidth, 200);

                            spriteBatch.Draw(SplashScreen.popUpBoxTexture, scoreBoxRectangle, Color.White);

                            text = "FINAL SCORE:";
                            spriteBatch.DrawString(ScreenManager.Font, text, new Vector2(scoreBoxRectangle.X + 25, ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 240),
                                                  Color.White, 0, Vector2.Zero, 0.8f, SpriteEffects.None, 0);

                            text = playerArray[winner].gamerTag;
                            float nameX = scoreBoxRectangle.X + 50;
                            spriteBatch.DrawString(ScreenManager.Font, text, new Vector2(nameX, ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 280),
                                                  Color.LightSteelBlue, 0, Vector2.Zero, 1.2f, SpriteEffects.None, 0);

                            // The "#,#" format renders zero as an empty string, so zero and
                            // negative scores are formatted with plain concatenation instead.
                            // Those values are shown without group separators.
                            if (playerArray[winner].totalPlayerScore > 0)
                            {
                                text = playerArray[winner].totalPlayerScore.ToString("#,#");
                            }
                            else
                            {
                                text = "" + playerArray[winner].totalPlayerScore;
                            }
                            // The winner's score starts 50 px after the widest name. With the
                            // example box at 405, `nameX` is 455, so `scoreX` = 455 + 200 + 50 =
                            // 705.
                            float scoreX = nameX + nameLength + 50;
                            spriteBatch.DrawString(ScreenManager.Font, text, new Vector2(scoreX, ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 280),
                                                  Color.LightSteelBlue, 0, Vector2.Zero, 1.2f, SpriteEffects.None, 0);


                            text = playerArray[loser].gamerTag;
                            nameX = scoreBoxRectangle.X + 50;
                            spriteBatch.DrawString(ScreenManager.Font, text, new Vector2(nameX, ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 340),
                                                  Color.LightSteelBlue, 0, Vector2.Zero, 1.2f, SpriteEffects.None, 0);

                            if (playerArray[loser].totalPlayerScore > 0)
                            {
                                text = playerArray[loser].totalPlayerScore.ToString("#,#");
                            }
                            else
                            {
                                text = "" + playerArray[loser].totalPlayerScore;
                            }
                            // The loser's score is right-aligned to the end of the winner's score
                            // column. Continuing the example, with a 120 px column and a 60 px
                            // loser score, `scoreX` = 705 + 120 − 60 = 765, so both numbers end at
                            // 825.
                            scoreX = nameX + nameLength + 50 + scoreLength - ScreenManager.Font.MeasureString(text).X * 1.2f;
                            spriteBatch.DrawString(ScreenManager.Font, text, new Vector2(scoreX, ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 340),
                                                  Color.LightSteelBlue, 0, Vector2.Zero, 1.2f, SpriteEffects.None, 0);

                            text = "Continue";
                            // This is the same Continue label layout as on the completion page:
                            // bottom-right of the title-safe area, with the button glyph to its
                            // left.
                            Vector2 continueButtonPosition = new Vector2(ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Right,
                                                                         ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Bottom) - ScreenManager.Font.MeasureString(text) * 0.75f;
                            spriteBatch.DrawString(ScreenManager.Font, text, continueButtonPosition, continueButtonColor,
                                0, Vector2.Zero, 0.75f, SpriteEffects.None, 0);
                            spriteBatch.DrawString(SplashScreen.buttonFont, "'", continueButtonPosition + new Vector2(-36f, -20f), Color.White,
                                                              0, Vector2.Zero, 0.4f, SpriteEffects.None, 0);
                        }
                    }
                    break;
                // Footbag net mode shows the toss prompt, the net score and a net sprite cut from
                // a 34 px wide strip of its texture, starting at X = 27.
                case GameMode.Multiplayer_FootbagNet:
                    DisplayBallTossPrompt();
                    DisplayNetScore();
                    Rectangle footbagNetSourceRectangle = new Rectangle(27, 0, 34, SplashScreen.footbagNet.Height);
                    float footbagNetScale = 1f;
                    // The destination X works out to half the viewport width plus half the texture
                    // width minus 34, so the net sits just right of centre. With a 1280 viewport
                    // and an 88 px texture, that is 640 − 44 + 88 − 34 = 650. The sprite rests 50
                    // px above the bottom of the viewport.
                    Rectangle footbagNetRectangle = new Rectangle((int)((ScreenManager.GraphicsDevice.Viewport.Width / 2) - (SplashScreen.footbagNet.Width * footbagNetScale) / 2) + SplashScreen.footbagNet.Width - footbagNetSourceRectangle.Width, (int)(ScreenManager.GraphicsDevice.Viewport.Height - SplashScreen.footbagNet.Height * footbagNetScale - 50f),
                                                                  (int)(footbagNetSourceRectangle.Width * footbagNetScale), (int)(SplashScreen.footbagNet.Height * footbagNetScale));
                    // The source-rectangle overload draws only the cropped strip, stretched to
                    // `footbagNetRectangle`, and that rectangle has the same size because the
                    // scale is 1.
                    spriteBatch.Draw(SplashScreen.footbagNet, footbagNetRectangle, footbagNetSourceRectangle, Color.White);
            
                    break;
                // Footbag net results: the net and net score stay on screen during the countdown,
                // then the same two-player results layout used by head-to-head is drawn from
                // `netScorePlayer0` and `netScorePlayer1`.
                case GameMode.Win_FootbagNet:
                    if (!displayVictoryScreen)
                    {
                        DisplayNetScore();

                        // These names were declared in the Multiplayer_FootbagNet section. In C#,
                        // all switch sections share one scope, so they are assigned again here
                        // rather than declared again.
                        footbagNetSourceRectangle = new Rectangle(27, 0, 34, SplashScreen.footbagNet.Height);
                        footbagNetScale = 1f;
                        footbagNetRectangle = new Rectangle((int)((ScreenManager.GraphicsDevice.Viewport.Width / 2) - (SplashScreen.footbagNet.Width * footbagNetScale) / 2) + SplashScreen.footbagNet.Width - footbagNetSourceRectangle.Width, (int)(ScreenManager.GraphicsDevice.Viewport.Height - SplashScreen.footbagNet.Height * footbagNetScale - 50f),
                                                                  (int)(footbagNetSourceRectangle.Width * footbagNetScale), (int)(SplashScreen.footbagNet.Height * footbagNetScale));
                        spriteBatch.Draw(SplashScreen.footbagNet, footbagNetRectangle, footbagNetSourceRectangle, Color.White);

                        // This uses the same draw-counted delay and state switch as the
                        // head-to-head results.
                        if (transitionToVictoryScreen)
                        {
                            victoryScreenDelayCounter++;
                            if (victoryScreenDelayCounter > victoryScreenDelay)
                            {
                                displayVictoryScreen = true;
                                transitionToVictoryScreen = false;
                                victoryScreenDelayCounter = 0;
                                SetBackground(Background.Fireworks);
                                readyForInput = false;
                            }
                        }
                    }
                    else
                    {
                        winner = 0;
                        loser = 0;

                        // A tied net score makes player 1 the winner here, and this mode has no
                        // tie headline.
                        if (netScorePlayer0 > netScorePlayer1)
                        {
                            winner = 0;
                            loser = 1;
                        }
                        else
                        {
                            winner = 1;
                            loser = 0;
                        }

                        // The avatars have been pushed backwards so squat the over and look forward
                        if (playerArray[0].avatarRenderer != null)
                        {
                            playerArray[0].avatarPosition = -1.6f;
                            playerArray[0].avatarRenderer.World = Matrix.CreateRotationY(MathHelper.ToRadians(185 + playerArray[0].avatarPosition * -15));
                            playerArray[0].avatarRenderer.World *= Matrix.CreateTranslation(new Vector3(playerArray[0].avatarPosition, 0.1f, 0f));
                        }
                        if (playerArray[1].avatarRenderer != null)
                        {
                            playerArray[1].avatarPosition = 1.6f;
                            playerArray[1].avatarRenderer.World = Matrix.CreateRotationY(MathHelper.ToRadians(185 + playerArray[1].avatarPosition * -20));
                            playerArray[1].avatarRenderer.World *= Matrix.CreateTranslation(new Vector3(playerArray[1].avatarPosition, 0.1f, 0f));
                        }

                        if (IsActive)
                        {
                            string text = playerArray[winner].gamerTag + " Wins!";
                            spriteBatch.DrawString(ScreenManager.Font, text, new Vector2((ScreenManager.GraphicsDevice.Viewport.Width - ScreenManager.Font.MeasureString(text).X * 1.7f) / 2, ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 130),
                                                  Color.Yellow, 0, Vector2.Zero, 1.7f, SpriteEffects.None, 0);

                            float nameLength = ScreenManager.Font.MeasureString(playerArray[winner].gamerTag).X * 1.2f;
                            if (nameLength < ScreenManager.Font.MeasureString(playerArray[loser].gamerTag).X * 1.2f) nameLength = ScreenManager.Font.MeasureString(playerArray[loser].gamerTag).X * 1.2f;

                            float scoreLength;
                            // The score column width comes from the winner's net score. Net scores
                            // are always drawn with plain concatenation, so they never have group
                            // separators.
                            if (winner == 0) scoreLength = ScreenManager.Font.MeasureString("" + netScorePlayer0).X * 1.2f;
                            else scoreLength = ScreenManager.Font.MeasureString("" + netScorePlayer1).X * 1.2f;

                            int scoreBoxWidth = (int)(100f + nameLength + 50f + scoreLength);

                            Rectangle scoreBoxRectangle = new Rectangle((ScreenManager.GraphicsDevice.Viewport.Width - scoreBoxWidth) / 2, 290, scoreBoxWidth, 200);

                            spriteBatch.Draw(SplashScreen.popUpBoxTexture, scoreBoxRectangle, Color.White);

                            text = "FINAL SCORE:";
                            spriteBatch.DrawString(ScreenManager.Font, text, new Vector2(scoreBoxRectangle.X + 25, ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 240),
                                                  Color.White, 0, Vector2.Zero, 0.8f, SpriteEffects.None, 0);

                            text = playerArray[winner].gamerTag;
                            float nameX = scoreBoxRectangle.X + 50;
                            spriteBatch.DrawString(ScreenManager.Font, text, new Vector2(nameX, ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 280),
                                                  Color.LightSteelBlue, 0, Vector2.Zero, 1.2f, SpriteEffects.None, 0);

                            // The winner's net score is chosen by index, because the two scores
                            // are separate fields rather than per-player values.
                            if (winner == 0)
                            {
                                text = "" + netScorePlayer0;
                            }
                            else
                            {
                                text = "" + netScorePlayer1;
                            }
                            float scoreX = nameX + nameLength + 50;
                            spriteBatch.DrawString(ScreenManager.Font, text, new Vector2(scoreX, ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 280),
                                                  Color.LightSteelBlue, 0, Vector2.Zero, 1.2f, SpriteEffects.None, 0);


                            text = playerArray[loser].gamerTag;
                            nameX = scoreBoxRectangle.X + 50;
                            spriteBatch.DrawString(ScreenManager.Font, text, new Vector2(nameX, ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 340),
                                                  Color.LightSteelBlue, 0, Vector2.Zero, 1.2f, SpriteEffects.None, 0);

                            if (loser == 0)
                            {
                                text = "" + netScorePlayer0;
                            }
                            else
                            {
                                text = "" + netScorePlayer1;
                            }
                            // The loser's net score is right-aligned to the winner's score column
                            // in the same way as in the head-to-head box.
                            scoreX = nameX + nameLength + 50 + scoreLength - ScreenManager.Font.MeasureString(text).X * 1.2f;
                            spriteBatch.DrawString(ScreenManager.Font, text, new Vector2(scoreX, ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 340),
                                                  Color.LightSteelBlue, 0, Vector2.Zero, 1.2f, SpriteEffects.None, 0);

                            text = "Continue";
                            Vector2 continueButtonPosition = new Vector2(ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Right,
                                                                         ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Bottom) - ScreenManager.Font.MeasureString(text) * 0.75f;
                            spriteBatch.DrawString(ScreenManager.Font, text, continueButtonPosition, continueButtonColor,
                                0, Vector2.Zero, 0.75f, SpriteEffects.None, 0);
                            spriteBatch.DrawString(SplashScreen.buttonFont, "'", continueButtonPosition + new Vector2(-36f, -20f), Color.White,
                                                              0, Vector2.Zero, 0.4f, SpriteEffects.None, 0);
                        }
                    }
                    break;
                // Hot potato shows only the toss prompt while play is running.
                case GameMode.Multiplayer_HotPotato:
                    DisplayBallTossPrompt();
                    break;
                // Hot potato results: during the countdown the loser is blown away from the ball
                // each frame and the winner reacts. After it, a box ranks both players by total
                // wins.
                case GameMode.Win_HotPotato:
                    if (!displayVictoryScreen)
                    {
                        // The sign of the ball's X position decides the round: a negative X makes
                        // player 1 the winner, and zero or positive makes player 0 the winner.
                        if (ball.ballPositionX < 0)    // Opponent threw to the player throw
                        {
                            loser = 0;
                            winner = 1;
                            // The win is written as the prior total plus one, not incremented in
                            // place. Running this on every frame therefore still counts the round
                            // only once.
                            bombScorePlayer1 = priorBombScorePlayer1 + 1;
                        }
                        else // Player threw to the Opponent
                        {
                            loser = 1;
                            winner = 0;
                            bombScorePlayer0 = priorBombScorePlayer0 + 1;
                        }
                        // Stores the round winner's index in `servedLastTurn`.
                        servedLastTurn = winner;

                        if (explosionStrength == 0)
                        {
                            // The strength is computed only while it is zero, so later frames
                            // reuse the first value. It scales with the ball's distance from the
                            // loser and is clamped between the min and max. For example, a
                            // distance of 0.5 with a max of 0.2 gives 0.1, which is raised to the
                            // min if the min is larger.
                            explosionStrength = Math.Abs(ball.ballPositionX - playerArray[loser].avatarPosition) * maxExplosionStrength;
                            if (explosionStrength < minExplosionStrength) explosionStrength = minExplosionStrength;
                            if (explosionStrength > maxExplosionStrength) explosionStrength = maxExplosionStrength;
                        }

                        // The loser is pushed away from the side the ball is on. A ball to their
                        // right gives the left-facing blown-up animation and moves them left by
                        // the strength, and the reverse for a ball on their left. This repeats on
                        // every frame of the countdown.
                        if (ball.ballPositionX > playerArray[loser].avatarPosition)
                        {
                            playerArray[loser].requestedAnimation = SplashScreen.AnimationType.BlownUpL;
                            playerArray[loser].avatarPosition -= explosionStrength;
                        }
                        else
                        {
                            playerArray[loser].requestedAnimation = SplashScreen.AnimationType.BlownUpR;
                            playerArray[loser].avatarPosition += explosionStrength;
                        }

                        // The loser also rises by the full max strength on every frame, whatever
                        // the horizontal push.
                        playerArray[loser].avatarPositionY += maxExplosionStrength;

                        if (playerArray[loser].avatarRenderer != null)
                        {
                            // The loser's world matrix is rebuilt from the updated X and Y. The
                            // base yaw here is 180, while the victory poses use 185.
                            playerArray[loser].avatarRenderer.World = Matrix.CreateRotationY(MathHelper.ToRadians(180 + playerArray[loser].avatarPosition * -playerArray[loser].movementRotationModifyer));
                            playerArray[loser].avatarRenderer.World *= Matrix.CreateTranslation(new Vector3(playerArray[loser].avatarPosition, playerArray[loser].avatarPositionY, 0f));
                        }

                        // The winner's reaction animation is chosen by which side of them the ball
                        // is on, mirroring the loser's choice.
                        if (ball.ballPositionX > playerArray[winner].avatarPosition)
                        {
                            playerArray[winner].requestedAnimation = SplashScreen.AnimationType.ExplosionReactL;
                        }
                        else
                        {
                            playerArray[winner].requestedAnimation = SplashScreen.AnimationType.ExplosionReactR;
                        }

                        if (transitionToVictoryScreen)
                        {
                            victoryScreenDelayCounter++;
                            if (victoryScreenDelayCounter > victoryScreenDelay)
                            {
                                displayVictoryScreen = true;
                                transitionToVictoryScreen = false;
                                victoryScreenDelayCounter = 0;
                                SetBackground(Background.Fireworks);
                                readyForInput = false;
                            }
                        }
                    }
                    else
                    {
                        // On the results page only the round winner is repositioned, to X = ±1.5,
                        // using the same yaw formula as the other victory screens. The loser's
                        // matrix is not touched here, so the loser is left where the explosion put
                        // them.
                        if (loser == 0)
                        {
                            // The avatars have been pushed backwards so squat the over and look forward
                            if (playerArray[1].avatarRenderer != null)
                            {
                                playerArray[1].avatarPosition = 1.5f;
                                playerArray[1].avatarRenderer.World = Matrix.CreateRotationY(MathHelper.ToRadians(185 + playerArray[1].avatarPosition * -20));
                                playerArray[1].avatarRenderer.World *= Matrix.CreateTranslation(new Vector3(playerArray[1].avatarPosition, 0.1f, 0f));
                            }
                        }
                        else
                        {
                            // The avatars have been pushed backwards so squat the over and look forward
                            if (playerArray[0].avatarRenderer != null)
                            {
                                playerArray[0].avatarPosition = -1.5f;
                                playerArray[0].avatarRenderer.World = Matrix.CreateRotationY(MathHelper.ToRadians(185 + playerArray[0].avatarPosition * -15));
                                playerArray[0].avatarRenderer.World *= Matrix.CreateTranslation(new Vector3(playerArray[0].avatarPosition, 0.1f, 0f));
                            }
                        }


                        // The win and lose poses are requested again on every frame, replacing the
                        // explosion animations chosen during the countdown.
                        playerArray[winner].requestedAnimation = SplashScreen.AnimationType.WinPose;
                        playerArray[loser].requestedAnimation = SplashScreen.AnimationType.LosePose;

                        // The headline names this round's winner, while the rows below rank
                        // players by total wins, so the top row can show the other player.
                        string text = playerArray[winner].gamerTag + " Wins!";
                        spriteBatch.DrawString(ScreenManager.Font, text, new Vector2((ScreenManager.GraphicsDevice.Viewport.Width - ScreenManager.Font.MeasureString(text).X * 1.7f) / 2, ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 130),
                                              Color.Yellow, 0, Vector2.Zero, 1.7f, SpriteEffects.None, 0);

                        float nameLength = ScreenManager.Font.MeasureString(playerArray[winner].gamerTag).X * 1.2f;
                        if (nameLength < ScreenManager.Font.MeasureString(playerArray[loser].gamerTag).X * 1.2f) nameLength = ScreenManager.Font.MeasureString(playerArray[loser].gamerTag).X * 1.2f;

                        float scoreLength;
                        // The score column width comes from the round winner's total, which may
                        // not be the larger total shown in the top row.
                        if (winner == 0) scoreLength = ScreenManager.Font.MeasureString("" + bombScorePlayer0).X * 1.2f;
                        else scoreLength = ScreenManager.Font.MeasureString("" + bombScorePlayer1).X * 1.2f;

                        int scoreBoxWidth = (int)(100f + nameLength + 50f + scoreLength);

                        Rectangle scoreBoxRectangle = new Rectangle((ScreenManager.GraphicsDevice.Viewport.Width - scoreBoxWidth) / 2, 290, scoreBoxWidth, 200);

                        spriteBatch.Draw(SplashScreen.popUpBoxTexture, scoreBoxRectangle, Color.White);

                        text = "TOTAL WINS:";
                        spriteBatch.DrawString(ScreenManager.Font, text, new Vector2(scoreBoxRectangle.X + 25, ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 240),
                                              Color.White, 0, Vector2.Zero, 0.8f, SpriteEffects.None, 0);

                        // The top row shows the player with more total wins; on a tie it shows
                        // this round's winner.
                        if (bombScorePlayer0 > bombScorePlayer1)
                        {
                            text = playerArray[0].gamerTag;
                        }
                        else if (bombScorePlayer0 < bombScorePlayer1)
                        {
                            text = playerArray[1].gamerTag;
                        }
                        else
                        {
                            text = playerArray[winner].gamerTag;
                        }
                        float nameX = scoreBoxRectangle.X + 50;
                        spriteBatch.DrawString(ScreenManager.Font, text, new Vector2(nameX, ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 280),
                                              Color.LightSteelBlue, 0, Vector2.Zero, 1.2f, SpriteEffects.None, 0);

                        // With equal totals the else branch shows player 1's count. The two counts
                        // are equal then, so the number still matches whichever name is on that
                        // row.
                        if (bombScorePlayer0 > bombScorePlayer1)
                        {
                            text = "" + bombScorePlayer0;
                        }
                        else
                        {
                            text = "" + bombScorePlayer1;
                        }
                        float scoreX = nameX + nameLength + 50;
                        spriteBatch.DrawString(ScreenManager.Font, text, new Vector2(scoreX, ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 280),
                                              Color.LightSteelBlue, 0, Vector2.Zero, 1.2f, SpriteEffects.None, 0);


                        // The bottom row shows the player with fewer total wins; on a tie it shows
                        // this round's loser. This keeps the names in the opposite order to the
                        // top row.
                        if (bombScorePlayer0 > bombScorePlayer1)
                        {
                            text = playerArray[1].gamerTag;
                        }
                        else if (bombScorePlayer0 < bombScorePlayer1)
                        {
                            text = playerArray[0].gamerTag;
                        }
                        else
                        {
                            text = playerArray[loser].gamerTag;
                        }
                        nameX = scoreBoxRectangle.X + 50;
                        spriteBatch.DrawString(ScreenManager.Font, text, new Vector2(nameX, ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 340),
                                              Color.LightSteelBlue, 0, Vector2.Zero, 1.2f, SpriteEffects.None, 0);

                        // The bottom score is the other total. It is right-aligned against
                        // `scoreLength` like the loser score in the other result boxes.
                        if (bombScorePlayer0 > bombScorePlayer1)
                        {
                            text = "" + bombScorePlayer1;
                        }
                        else
                        {
                            text = "" + bombScorePlayer0;
                        }
                        scoreX = nameX + nameLength + 50 + scoreLength - ScreenManager.Font.MeasureString(text).X * 1.2f;
                        spriteBatch.DrawString(ScreenManager.Font, text, new Vector2(scoreX, ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 340),
                                              Color.LightSteelBlue, 0, Vector2.Zero, 1.2f, SpriteEffects.None, 0);

                        // This is the same bottom-right Continue label and button glyph as the
                        // other result screens. In this mode it is drawn without an `IsActive`
                        // check.
                        text = "Continue";
                        Vector2 continueButtonPosition = new Vector2(ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Right,
                                                                     ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Bottom) - ScreenManager.Font.MeasureString(text) * 0.75f;
                        spriteBatch.DrawString(ScreenManager.Font, text, continueButtonPosition, continueButtonColor,
                            0, Vector2.Zero, 0.75f, SpriteEffects.None, 0);
                        spriteBatch.DrawString(SplashScreen.buttonFont, "'", continueButtonPosition + new Vector2(-36f, -20f), Color.White,
                                                          0, Vector2.Zero, 0.4f, SpriteEffects.None, 0);
                    }
                    break;
                // Hoops and ProLevel draw no foreground elements from this method.
                case GameMode.Hoops:
                    break;
                case GameMode.ProLevel:
                    break;
            }
        }
        #endregion
    }
}
