/*
 * Holds the gameplay screen's shared static state and the drawing helpers that read it each frame.
 * That state covers the mode, scores, victory counters, timer, and pause and training flags. The
 * HUD routines draw boxed counters with a SpriteBatch that the caller must already have begun, and
 * the net-score and objective routines reuse cached strings until the value behind them changes.
 * The 3D helpers render avatar, ball and net shadows into shadowTarget, which DrawGround then
 * samples, so DrawAvatarShadows must run first for the ground to show the current frame's shadows.
 * ResetGraphicsDeviceFor3D restores opaque 3D device state after sprite drawing, and
 * UpdateSmokePlume paces particle bursts by a countdown.
 */
#region Using_Statements
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input.Touch;
#endregion

namespace ElneNo
{
    partial class GameplayScreen : GameScreen
    {
        #region Emuns


        /// <summary>
        /// Members take implicit integer values in declaration order, so inserting a mode anywhere
        /// but the end renumbers every mode after it. Methods below branch on these values: the
        /// Multiplayer_ modes choose a player by ball side, the FootbagNet modes add a net shadow,
        /// and ProFreestyle and ExtremeFreestyle move the timer box.
        /// </summary>
        public enum GameMode 
        { 
            SinglePlayer, Basic_InsideKick_1, Basic_InsideKick_2, Basic_OutsideKick_1, Basic_OutsideKick_2, Basic_ToeKick_1, Basic_ToeKick_2, Basic_Rally, 
            Reach_Any, Reach_All, Reach_Rally, Stall_Any, Stall_All, Stall_Extension, Stall_Combo_1, Stall_Rally_1, 
            Trick_Any, Trick_All, Trick_Extension, Trick_Combo_1, Trick_Rally, Freestyle, ProFreestyle, ExtremeFreestyle, 
            BasicKicksComplete, ExtentionsComplete, StallsComplete, ChallengesComplete, 
            Hoops, 
            Reach_InsideKick, Reach_OutsideKick, Reach_ToeKick, 
            Crossover_Any, Crossover_All, Exchange_Any, 
            Combo_Rally, Stall_Combo_2, Trick_Combo_2, 
            Exchange_InsideOutside, Exchange_ToeInside, Exchange_ToeOutside, Exchange_Rally,
            Crossover_Inside, Crossover_Outside, Crossover_Toe, Crossover_Rally, 
            Accuracy_Rally,
            Stall_Combo_3, Stall_Rally_2,
            Trick_InsideKick, ProLevel,
            Multiplayer_TeamFreestyle, Multiplayer_HeadToHead, Multiplayer_HotPotato, Multiplayer_FootbagNet,
            Win_FootbagNet, Win_HotPotato, Win_HeadToHead
        };

        /// <summary>
        /// Only TropicalBeach is singled out in this file: in the net modes it selects the beach
        /// net shadow, and every other value falls back to the park net shadow.
        /// </summary>
        public enum Background { AfricaMountain, GoldenGate, GreatWall, MayanTemple, Park, Park_BlackAndWhite, Pier, Russia, School, Taj, TropicalBeach, Tunnel, MayanTemple_Negative, Russia_Negative, Fireworks };

        public enum ExpressionEvent
        {
            BallDrop,
            Fail,
            BestRally,
            TrickMeterFilled,
            BallNotInPlay
        }

        public enum ExtendedTrickTrainingEvent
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
        #endregion

        #region Environment

        #region Variables

        /// <summary>
        /// Static and created once at type initialization, so every GameplayScreen shares this
        /// camera; the ball shadows and debug spheres below draw with its View and Projection.
        /// </summary>
        public static Camera camera = new Camera();

        #endregion

        #endregion

        #region Players
        /// <summary>
        /// Sized once, when the class is first initialized, from the number of signed-in gamers at
        /// that moment; later sign-ins do not resize it. Code below reads playerArray[0] and, in
        /// the multiplayer and head-to-head modes, playerArray[1], so those slots must be filled
        /// before drawing.
        /// </summary>
        public static Player[] playerArray = new Player[Gamer.SignedInGamers.Count];

        #endregion

        #region Ball

        public static Ball ball = new Ball();

        /// <summary>
        /// Holds exactly one slot, which starts null; the shadow and device-reset loops index it up
        /// to ballArray.Length, so the slot must be assigned before they run.
        /// </summary>
        public static Ball[] ballArray = new Ball[1];

        #endregion

        /// <summary>
        /// One shared generator, so every RandomBetween call draws from a single sequence.
        /// </summary>
        public static Random random = new Random();

        #region HUD

        #region Variables

        /// <summary>
        /// HUD palette: DrawObjectiveCounters reuses crossoverColor for a met goal and
        /// exchangeColor for partial progress, while hudTextColor marks a counter still at zero.
        /// </summary>
        public static Color basicHitColor = Color.LightSteelBlue;
        public static Color crossoverColor = Color.MediumTurquoise;
        public static Color exchangeColor = Color.Aqua;
        public static Color stallBonusColor = Color.Yellow;
        public static Color trickBonusColor = Color.HotPink;
        public static Color callOutColor = Color.NavajoWhite;
        public static Color hudTextColor = Color.LightSteelBlue;

        /// <summary>
        /// Every field from here on is static, so values outlive a single screen instance and stay
        /// as they are until some code resets them.
        /// </summary>
        public static bool lockBallGraphic = false;
        public static bool ballWentUnderNet = false;
        public static int maxConsecutiveHits = 3;

        public static bool resetLevel = false;
        public static bool readyForInput = false;
        public static bool hoopGameBeginning = false;
        public static bool displayHintMessage = false;

        public static int totalCumulativeScore = 0;
        public static int rallyBonusValue = 125;

        public static int hoopScore = 0;

        /// <summary>
        /// Shown by DisplayNetScore, player 0 in the left box and player 1 in the right.
        /// </summary>
        public static int netScorePlayer0 = 0;
        public static int netScorePlayer1 = 0;

        public static bool displayVictoryScreen = false;

        /// <summary>
        /// A goal of zero hides its meter only when no higher tier is set: DrawObjectiveCounters
        /// shows as many rows as the highest tier whose goal is positive.
        /// </summary>
        public static int primaryVictoryConditionGoal = 0;
        public static int primaryVictoryConditionCounter = 0;

        public static int secondaryVictoryConditionGoal = 0;
        public static int secondaryVictoryConditionCounter = 0;

        public static int tertiaryVictoryConditionGoal = 0;
        public static int tertiaryVictoryConditionCounter = 0;

        public static int consecutiveHits = 0;

        /// <summary>
        /// Shown by DisplayTimer with one decimal place, e.g. 12.345 becomes "12.3".
        /// </summary>
        public static float timeRemaining = 0;
        public static bool startTimer = false;

        public static float freezeTime = 0;

        static bool transitionToVictoryScreen = false;

        public static bool useTimer = false;

        public static bool closeGame = false;

        public static bool changeMusic = true;
        public static bool updateTrack = false;
        public static bool fadeOutApplause = false;
        #endregion

        #endregion

        #region Pause
        public static bool gamePaused = false;
        public static bool pauseScreenActive = false;

        public static bool trickComboCompleted = false;
        public static bool trainingModuleActive = false;
        public static bool stallTrainingModuleActive = false;
        public static bool extendedTrickTrainingModuleActive = false;
        public static bool comboTrickTrainingModuleActive = false;

        public static float savedGravity = 0.0008f;

        public static float savedVelocityY = 0;
        public static float savedVelocityX = 0;
        #endregion

        #region HUD Display
        /// <summary>
        /// Draws the remaining time in a 90 by 41 pixel box (120 and 55 scaled by 0.75, truncated),
        /// centered horizontally 8 pixels below the title-safe top. It calls Draw directly, so
        /// spriteBatch must already be inside Begin.
        /// </summary>
        private void DisplayTimer()
        {
            float textScale = 0.75f;

            Rectangle r = new Rectangle();
            r.Width = (int)(120 * textScale);
            r.Height = (int)(55 * textScale);
            r.X = ScreenManager.GraphicsDevice.Viewport.Width / 2 - r.Width / 2;
            r.Y = ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 8;

            // The freestyle variants move the box to the title-safe left edge, 100 pixels below
            // the top.
            if (currentGameMode == GameMode.ProFreestyle || currentGameMode == GameMode.ExtremeFreestyle)
            {
                r.X = ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Left;
                r.Y = ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 100;
            }

            // Drawing the silver rectangle inflated by 2 pixels on each side, then the black one
            // over it, leaves a 2-pixel silver frame; in the other order the silver would cover
            // the black entirely.
            int pixel = 2;
            Rectangle borderR = r;
            borderR.Inflate(pixel, pixel);
            spriteBatch.Draw(barTex, borderR, Color.Silver);

            spriteBatch.Draw(barTex, r, Color.Black);


            string s = timeRemaining.ToString("F1");

            // Digits are red normally and NavajoWhite while freezeTime is above zero.
            Color c = Color.Red;
            if (freezeTime > 0)
            {
                c = Color.NavajoWhite;
            }

            // The string is measured at full size, and the half-width is then scaled by textScale
            // so the offset matches the drawn size; e.g. a 60-pixel-wide string is drawn 45 wide
            // and shifted 22.5 pixels left of the box center.
            spriteBatch.DrawString(SplashScreen.digitalFont, s,
                new Vector2(
                r.X + r.Width / 2 - SplashScreen.digitalFont.MeasureString(s).X / 2 * textScale,
                r.Y + r.Height / 2 - SplashScreen.digitalFont.MeasureString(s).Y / 2 * textScale),
                c, 0, Vector2.Zero, textScale, 0, 0);
        }

        /// <summary>
        /// Draws both net scores in 80 by 55 boxes at the left and right edges of the title-safe
        /// area. Each score's text and measured size are rebuilt only when the score differs from
        /// the last value shown, so MeasureString is not called every frame.
        /// </summary>
        private void DisplayNetScore()
        {

            if (netScorePlayer0 != priorNetScorePlayer0)
            {
                totalPoints = "" + netScorePlayer0;
                stringSize = SplashScreen.digitalFont.MeasureString(totalPoints);
                priorNetScorePlayer0 = netScorePlayer0;
            }


            Rectangle r = new Rectangle();
            r.Width = 80;
            r.Height = 55;
            r.X = ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Left;
            r.Y = ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 8;

            int pixel = 2;
            Rectangle borderR = r;
            borderR.Inflate(pixel, pixel);
            spriteBatch.Draw(barTex, borderR, Color.Silver);
            spriteBatch.Draw(barTex, r, Color.Black);

            spriteBatch.DrawString(SplashScreen.digitalFont, totalPoints,
                new Vector2(r.X + r.Width / 2 - stringSize.X / 2,
                r.Y + r.Height / 2 - stringSize.Y / 2),
                Color.Red);

            if (netScorePlayer1 != priorNetScorePlayer1)
            {
                totalPoints2 = "" + netScorePlayer1;
                stringSize2 = SplashScreen.digitalFont.MeasureString(totalPoints2);
                priorNetScorePlayer1 = netScorePlayer1;
            }

            // Keeps r's width, so the second box sits flush against the title-safe right edge;
            // e.g. a right edge of 1216 places it at x 1136.
            r.X = ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Right - r.Width;
            r.Y = ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 8;

            borderR = r;
            borderR.Inflate(pixel, pixel);
            spriteBatch.Draw(barTex, borderR, Color.Silver);
            spriteBatch.Draw(barTex, r, Color.Black);

            spriteBatch.DrawString(SplashScreen.digitalFont, totalPoints2,
                new Vector2(r.X + r.Width / 2 - stringSize2.X / 2,
                r.Y + r.Height / 2 - stringSize2.Y / 2),
                Color.Red);

        }

        /// <summary>
        /// Uses the same boxed layout and position as player 0's net score, but rebuilds and
        /// measures the hoop score string on every call instead of caching it.
        /// </summary>
        private void DisplayHoopScore()
        {
            Rectangle r = new Rectangle();
            r.Width = 80;
            r.Height = 55;
            r.X = ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Left;
            r.Y = ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 8;

            int pixel = 2;
            Rectangle borderR = r;
            borderR.Inflate(pixel, pixel);
            spriteBatch.Draw(barTex, borderR, Color.Silver);
            spriteBatch.Draw(barTex, r, Color.Black);

            string s = "" + hoopScore;
            spriteBatch.DrawString(SplashScreen.digitalFont, s,
                new Vector2(
                r.X + r.Width / 2 - SplashScreen.digitalFont.MeasureString(s).X / 2,
                r.Y + r.Height / 2 - SplashScreen.digitalFont.MeasureString(s).Y / 2),
                Color.Red);
        }

        /// <summary>
        /// Draws up to three "counter / goal" rows, right-aligned to the title-safe edge, starting
        /// 98 pixels down and 35 pixels apart. Each row's goal icons are placed to the left of the
        /// widest text drawn so far.
        /// </summary>
        private void DrawObjectiveCounters()
        {
            // The row count comes from the highest tier with a positive goal, not from how many
            // goals are set; e.g. a tertiary goal of 4 alone still yields three rows.
            int numMeters = 0;
            if (tertiaryVictoryConditionGoal > 0)
            {
                numMeters = 3;
            }
            else if (secondaryVictoryConditionGoal > 0)
            {
                numMeters = 2;
            }
            else if (primaryVictoryConditionGoal > 0)
            {
                numMeters = 1;
            }

            // Goals of one digit get 12 extra pixels of measured width, which pushes their icons
            // further left; a goal above 9 drops the pad. The value is restored to 12 after each
            // row.
            float xAccommodate = 12;
            float xLargest = 0;

            Color goalColor = hudTextColor;

            Rectangle[] icons = primaryGoalIcons;
            int iconSpacing = hudIconInsideR.Width + 3;

            for (int i = 0; i < numMeters; i++)
            {
                switch (i)
                {
                    case 0:
                        if (primaryVictoryConditionGoal > 9)
                        {
                            xAccommodate = 0;
                        }
                        icons = primaryGoalIcons;

                        // Text and width are rebuilt only when the counter differs from the last
                        // value shown; otherwise the cached goalText and goalTextLength entries
                        // for this row are reused.
                        if (primaryVictoryConditionCounter != previousPrimaryVictoryConditionCounter)
                        {
                            goalText[i] = " " + primaryVictoryConditionCounter + " / " + primaryVictoryConditionGoal;
                            goalTextLength[i] = SplashScreen.counterFont.MeasureString(goalText[i]).X + xAccommodate;
                            previousPrimaryVictoryConditionCounter = primaryVictoryConditionCounter;
                        }

                        // For example, 3 / 5 shows exchangeColor, 5 / 5 or 6 / 5 shows
                        // crossoverColor, and 0 / 5 shows hudTextColor; a goal of 0 always counts
                        // as met.
                        if (primaryVictoryConditionCounter >= primaryVictoryConditionGoal)
                        {
                            goalColor = crossoverColor;
                        }
                        else if (primaryVictoryConditionCounter > 0)
                        {
                            goalColor = exchangeColor;
                        }
                        else
                        {
                            goalColor = hudTextColor;
                        }
                        break;


                    case 1:
                        if (secondaryVictoryConditionGoal > 9)
                        {
                            xAccommodate = 0;
                        }
                        icons = secondaryGoalIcons;

                        if (secondaryVictoryConditionCounter != previousSecondaryVictoryConditionCounter)
                        {
                            goalText[i] = " " + secondaryVictoryConditionCounter + " / " + secondaryVictoryConditionGoal;
                            goalTextLength[i] = SplashScreen.counterFont.MeasureString(goalText[i]).X + xAccommodate;
                            previousSecondaryVictoryConditionCounter = secondaryVictoryConditionCounter;
                        }

                        if (secondaryVictoryConditionCounter >= secondaryVictoryConditionGoal)
                        {
                            goalColor = crossoverColor;
                        }
                        else if (secondaryVictoryConditionCounter > 0)
                        {
                            goalColor = exchangeColor;
                        }
                        else
                        {
                            goalColor = hudTextColor;
                        }
                        break;

                    case 2:
                        if (tertiaryVictoryConditionGoal > 9)
                        {
                            xAccommodate = 0;
                        }
                        icons = tertiaryGoalIcons;

                        if (tertiaryVictoryConditionCounter != previousTertiaryVictoryConditionCounter)
                        {
                            goalText[i] = " " + tertiaryVictoryConditionCounter + " / " + tertiaryVictoryConditionGoal;
                            goalTextLength[i] = SplashScreen.counterFont.MeasureString(goalText[i]).X + xAccommodate;
                            previousTertiaryVictoryConditionCounter = tertiaryVictoryConditionCounter;
                        }

                        if (tertiaryVictoryConditionCounter >= tertiaryVictoryConditionGoal)
                        {
                            goalColor = crossoverColor;
                        }
                        else if (tertiaryVictoryConditionCounter > 0)
                        {
                            goalColor = exchangeColor;
                        }
                        else
                        {
                            goalColor = hudTextColor;
                        }
                        break;
                }
                xAccommodate = 12;
                // xLargest only grows from row to row, so a row's icons line up against the widest
                // text among that row and the rows above it.
                if (goalTextLength[i] > xLargest)
                {
                    xLargest = goalTextLength[i];
                }
                spriteBatch.DrawString(SplashScreen.counterFont, goalText[i],
                    new Vector2(ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Right
                    - goalTextLength[i], ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 98 + 35 * i),
                goalColor);

                // Icons fill from right to left: slot k sits (icons.Length - k) spacings left of
                // the text block. With three slots and a spacing of 40, slot 0 is 120 pixels left
                // and the last slot 40. Zero-width rectangles are skipped but still keep their
                // place.
                for (int k = 0; k < icons.Length; k++)
                {
                    if (icons[k].Width > 0)
                    {
                        spriteBatch.Draw(SplashScreen.hudIconSheet, new Rectangle(
                            (ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Right - (iconSpacing * (icons.Length - k))) - (int)xLargest,
                            ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 100 + 35 * i,
                            hudIconInsideR.Width, hudIconInsideR.Height),
                            icons[k], Color.White, 0, Vector2.Zero, SpriteEffects.None, 1);
                    }
                }
            }
        }
        #endregion

        #region 3D Draw

        /// <summary>
        /// Renders every shadow for this frame into shadowTarget. A shadow matrix flattens the
        /// avatars and the ball onto the plane y = 0.001, taking the opposite of lightDirection as
        /// the light's direction, and the net modes add a prebaked net-shadow sprite. The target is
        /// unbound at the end so DrawGround can sample it.
        /// </summary>
        private void DrawAvatarShadows(Matrix view, Matrix projection, Vector3 lightDirection)
        {
            // Binding the target before Clear makes the clear apply to the shadow texture, not the
            // back buffer; transparent leaves alpha only where shadows are drawn.
            ScreenManager.GraphicsDevice.SetRenderTarget(shadowTarget);
            ScreenManager.GraphicsDevice.Clear(Color.Transparent);

            Matrix shadowMatrix = Matrix.CreateShadow(-lightDirection,
                                     new Plane(Vector3.Up, -0.001f));

            for (int i = 0; i < playerArray.Length; i++)
            {
                if (playerArray[i].avatarRenderer != null)
                {
                    // A player casts a shadow only when the renderer is Ready and both the bind
                    // pose and the current bone transforms exist; otherwise that player is skipped
                    // this frame.
                    if (playerArray[i].avatarRenderer.State == AvatarRendererState.Ready && playerArray[i].avatarRenderer.BindPose != null
                        && playerArray[i].currentBoneTransforms != null)
                    {
                        // Temporarily modify the World matrix whilst we use it to
                        // draw the shadow, so that it projects onto the ground
                        Matrix oldWorld = playerArray[i].avatarRenderer.World;

                        playerArray[i].avatarRenderer.World *= shadowMatrix;
                        playerArray[i].avatarRenderer.View = view;
                        playerArray[i].avatarRenderer.Projection = projection;
                        playerArray[i].avatarRenderer.Draw(playerArray[i].currentBoneTransforms, playerArray[i].customExpression);

                        // Restoring World keeps the flattening from carrying into later draws with
                        // this renderer.
                        playerArray[i].avatarRenderer.World = oldWorld;
                    }
                }
            }

            // Ball shadows are left out on the victory screen and in Win_HotPotato.
            if (displayVictoryScreen == false &&
                currentGameMode != GameMode.Win_HotPotato)
            {
                #region Ball As Shadow
                for (int i = 0; i < ballArray.Length; i++)
                {
                    foreach (ModelMesh mesh in ballArray[i].ballModel.Meshes)
                    {
                        foreach (BasicEffect be in mesh.Effects)
                        {
                            // The order is scale, then translation to the ball position, then
                            // shadow projection; applying the shadow before the translation would
                            // leave the flattened ball at the ball's height instead of on the
                            // ground plane. These effects take the shared camera's matrices, not
                            // the view and projection arguments.
                            be.World = Matrix.CreateScale(ballArray[i].ballScale);
                            be.World *= Matrix.CreateTranslation(new Vector3(ballArray[i].ballPositionX,
                                ballArray[i].ballPositionY, ballArray[i].ballPositionZ));
                            be.World *= shadowMatrix;
                            be.View = camera.View;
                            be.Projection = camera.Projection;
                        }
                        mesh.Draw();
                    }
                }
                #endregion
            }

            switch (currentGameMode)
            {
                case GameMode.Multiplayer_FootbagNet:
                case GameMode.Win_FootbagNet:
                    #region Advanced Ball Shadow

                    // The net shadow is a 2D texture drawn with its own Begin and End straight
                    // into shadowTarget, so it reaches the ground through the same texture as the
                    // 3D shadows.
                    spriteBatch = ScreenManager.SpriteBatch;
                    spriteBatch.Begin();

                    Texture2D t2d;
                    Rectangle shadowR;
                    // The beach shadow's left edge is the screen center minus its width plus 12,
                    // and its bottom sits 55 pixels above the screen bottom. The park branch uses
                    // +90 and extends 85 pixels past the bottom edge.
                    if (currentBackground == Background.TropicalBeach)
                    {
                        shadowR = new Rectangle(
                            ScreenManager.GraphicsDevice.Viewport.Width / 2
                            - SplashScreen.ShadowNetBeach.Width + 12,
                            ScreenManager.GraphicsDevice.Viewport.Height
                            - SplashScreen.ShadowNetBeach.Height - 55,
                            SplashScreen.ShadowNetBeach.Width, SplashScreen.ShadowNetBeach.Height);
                        t2d = SplashScreen.ShadowNetBeach;
                        spriteBatch.Draw(t2d, shadowR, Color.White);
                    }
                    else // Park
                    {
                        t2d = SplashScreen.ShadowNetPark;
                        shadowR = new Rectangle(
                            ScreenManager.GraphicsDevice.Viewport.Width / 2
                            - t2d.Width + 90,
                            ScreenManager.GraphicsDevice.Viewport.Height
                            - t2d.Height + 85,
                            t2d.Width, t2d.Height);

                        spriteBatch.Draw(t2d, shadowR, Color.White);
                    }

                    spriteBatch.End();

                    #endregion
                    break;

            }
                

            // Unbinding returns drawing to the back buffer, which lets shadowTarget be bound as a
            // texture in DrawGround.
            ScreenManager.GraphicsDevice.SetRenderTarget(null);
        }

        /// <summary>
        /// Draws the ground as a two-triangle strip from groundVertices and hands shadowTarget to
        /// the effect as its shadow texture, so it should follow DrawAvatarShadows in the same
        /// frame. Parameters are set before Apply so the pass picks them up.
        /// </summary>
        private void DrawGround(Matrix view, Matrix projection)
        {
            groundEffect.World = Matrix.Identity;
            groundEffect.View = view;
            groundEffect.Projection = projection;
            groundEffect.Shadow = shadowTarget;

            ScreenManager.GraphicsDevice.SetVertexBuffer(groundVertices);

            groundEffect.BaseEffect.CurrentTechnique.Passes[0].Apply();
            ScreenManager.GraphicsDevice.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 2);
        }

        /// <summary>
        /// Draws the player's four hit surfaces as spheres scaled by 0.009 at hitSurface through
        /// hitSurface4, but only while displayCollisionSphere is set. The flag is cleared inside
        /// the first loop, yet the rest of this call still draws all four spheres; later calls then
        /// draw none.
        /// </summary>
        private void DrawBodyBall(Player player)
        {
            if (displayCollisionSphere == true)
            {
                foreach (ModelMesh mesh in SplashScreen.tempBodyBall.Meshes)
                {
                    foreach (BasicEffect be in mesh.Effects)
                    {
                        be.EnableDefaultLighting();
                        be.World = Matrix.CreateScale(0.009f);
                        be.World *= player.hitSurface;
                        be.View = camera.View;
                        be.Projection = camera.Projection;
                    }
                    mesh.Draw();
                    displayCollisionSphere = false;//Only display the first time
                }

                foreach (ModelMesh mesh in SplashScreen.tempBodyBall2.Meshes)
                {
                    foreach (BasicEffect be in mesh.Effects)
                    {
                        be.EnableDefaultLighting();
                        be.World = Matrix.CreateScale(0.009f);
                        be.World *= player.hitSurface2;
                        be.View = camera.View;
                        be.Projection = camera.Projection;
                    }
                    mesh.Draw();
                }
                foreach (ModelMesh mesh in SplashScreen.tempBodyBall3.Meshes)
                {
                    foreach (BasicEffect be in mesh.Effects)
                    {
                        be.EnableDefaultLighting();
                        be.World = Matrix.CreateScale(0.009f);
                        be.World *= player.hitSurface3;
                        be.View = camera.View;
                        be.Projection = camera.Projection;
                    }
                    mesh.Draw();
                }
                foreach (ModelMesh mesh in SplashScreen.tempBodyBall4.Meshes)
                {
                    foreach (BasicEffect be in mesh.Effects)
                    {
                        be.EnableDefaultLighting();
                        be.World = Matrix.CreateScale(0.009f);
                        be.World *= player.hitSurface4;
                        be.View = camera.View;
                        be.Projection = camera.Projection;
                    }
                    mesh.Draw();
                }
            }
        }

        /// <summary>
        /// Draws five spheres at fixed points in the plane z = 0.43, each scaled by 1.35 times its
        /// own factor; e.g. the second sits at (2.38, 1.84, 0.43) with scale 0.0216. The positions
        /// are constants and read no game state.
        /// </summary>
        private void DrawHoopCollisionBalls()
        {
            Matrix hoopBall1 = Matrix.CreateTranslation(new Vector3(1.95f, 1.87f, 0.43f));
            Matrix hoopBall2 = Matrix.CreateTranslation(new Vector3(1 + 1.38f, 1 + 0.84f, 0.43f));
            Matrix hoopBall3 = Matrix.CreateTranslation(new Vector3(1 + 1.5f, 1 + 1.5f, 0.43f));
            Matrix hoopBall4 = Matrix.CreateTranslation(new Vector3(1 + 1.125f, 1 + 0.75f, 0.43f));
            Matrix hoopBall5 = Matrix.CreateTranslation(new Vector3(1 + 1.125f, 1 + 0.8f, 0.43f));


            foreach (ModelMesh mesh in SplashScreen.tempHoopBall1.Meshes)
            {
                foreach (BasicEffect be in mesh.Effects)
                {
                    be.EnableDefaultLighting();
                    be.World = Matrix.CreateScale(1.35f * 0.006f);
                    be.World *= hoopBall1;
                    be.View = camera.View;
                    be.Projection = camera.Projection;
                }
                mesh.Draw();
            }

            foreach (ModelMesh mesh in SplashScreen.tempHoopBall2.Meshes)
            {
                foreach (BasicEffect be in mesh.Effects)
                {
                    be.EnableDefaultLighting();
                    be.World = Matrix.CreateScale(1.35f * 0.016f);
                    be.World *= hoopBall2;
                    be.View = camera.View;
                    be.Projection = camera.Projection;
                }
                mesh.Draw();
            }

            foreach (ModelMesh mesh in SplashScreen.tempHoopBall3.Meshes)
            {
                foreach (BasicEffect be in mesh.Effects)
                {
                    be.EnableDefaultLighting();
                    be.World = Matrix.CreateScale(1.35f * 0.004f);
                    be.World *= hoopBall3;
                    be.View = camera.View;
                    be.Projection = camera.Projection;
                }
                mesh.Draw();
            }

            foreach (ModelMesh mesh in SplashScreen.tempHoopBall4.Meshes)
            {
                foreach (BasicEffect be in mesh.Effects)
                {
                    be.EnableDefaultLighting();
                    be.World = Matrix.CreateScale(1.35f * 0.01f);
                    be.World *= hoopBall4;
                    be.View = camera.View;
                    be.Projection = camera.Projection;
                }
                mesh.Draw();
            }

            foreach (ModelMesh mesh in SplashScreen.tempHoopBall5.Meshes)
            {
                foreach (BasicEffect be in mesh.Effects)
                {
                    be.EnableDefaultLighting();
                    be.World = Matrix.CreateScale(1.35f * 0.006f);
                    be.World *= hoopBall5;
                    be.View = camera.View;
                    be.Projection = camera.Projection;
                }
                mesh.Draw();
            }
        }
        #endregion

        #region General

        /// <summary>
        /// Restores opaque blending, default depth testing and wrapping linear sampling, which
        /// SpriteBatch changes, unless some ball is above its reference bone. For each ball that
        /// reference is bone 14 of player 0, except in the four Multiplayer_ modes: there player
        /// 0's bone is used when the ball has negative X, and player 1's otherwise.
        /// </summary>
        void ResetGraphicsDeviceFor3D()
        {
            bool resetGraphicsDevice = true;
            for (int i = 0; i < ballArray.Length; i++)
            {
                Vector3 scale;
                Quaternion rotation;
                Vector3 translation;
                Matrix boneTransform;

                switch (currentGameMode)
                {
                    case GameMode.Multiplayer_TeamFreestyle:
                    case GameMode.Multiplayer_HeadToHead:
                    case GameMode.Multiplayer_HotPotato:
                    case GameMode.Multiplayer_FootbagNet:
                        if (ballArray[i].ballPositionX < 0)
                        {
                            boneTransform = playerArray[0].bonesWorldSpace[14];
                        }
                        else
                        {
                            boneTransform = playerArray[1].bonesWorldSpace[14];
                        }
                        break;
                    default:
                        boneTransform = playerArray[0].bonesWorldSpace[14];
                        break;
                }
                boneTransform.Decompose(out scale, out rotation, out translation);
                // Any ball above its bone turns the reset off, e.g. ball Y 1.6 over bone Y 1.4; a
                // ball at or below the bone leaves the flag as it was.
                if (ballArray[i].ballPositionY > translation.Y)
                {
                    resetGraphicsDevice = false;
                }
                
                // In the head-to-head modes, either player holding the ball turns the reset back
                // on, overriding a higher ball checked in the same pass.
                if (currentGameMode == GameMode.Multiplayer_HeadToHead ||
                    currentGameMode == GameMode.Win_HeadToHead)
                {
                    if (playerArray[0].ballInHand == true || playerArray[1].ballInHand == true)
                    {
                        resetGraphicsDevice = true;
                    }
                }
            }

            if (resetGraphicsDevice)
            {
                ScreenManager.GraphicsDevice.BlendState = BlendState.Opaque;
                ScreenManager.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
                ScreenManager.GraphicsDevice.SamplerStates[0] = SamplerState.LinearWrap; 
            }
        }

        /// <summary>
        /// Scales NextDouble, which lies in [0, 1), onto the range, so the result runs from min up
        /// to but not including max; e.g. (2, 5) with a draw of 0.5 returns 3.5. Swapped bounds
        /// give a value in (max, min] instead.
        /// </summary>
        public static float RandomBetween(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
        #endregion

        #region SmokePlume

        /// <summary>
        /// Counts timeTillPuff down by dt and emits one burst once it drops below zero, then
        /// restarts the wait from TimeBetweenSmokePlumePuffs. Any overshoot is discarded, so even a
        /// long frame yields a single burst.
        /// </summary>
        private void UpdateSmokePlume(float dt)
        {
            timeTillPuff -= dt;

            if (timeTillPuff < 0)
            {
                Vector2 pos = Vector2.Zero;
                // Winner 0 puffs at two thirds of the screen width, any other winner at one
                // quarter, in both cases 100 pixels above the bottom; on a 1280-wide screen that
                // is x 853.3 or x 320.
                if (winner == 0)
                {
                    pos.X = ScreenManager.GraphicsDevice.Viewport.Width / 1.5f;
                }
                else
                {
                    pos.X = ScreenManager.GraphicsDevice.Viewport.Width / 4;
                }
                pos.Y = ScreenManager.GraphicsDevice.Viewport.Height - 100;
                smokePlume.AddParticles(pos);

                // Set the time towait before adding more particles.
                timeTillPuff = TimeBetweenSmokePlumePuffs;
            }
        }

        #endregion
    }
}
