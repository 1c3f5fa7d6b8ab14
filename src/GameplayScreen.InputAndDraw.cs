/*
 * Emits particles around balls, opens the pause menu and renders each gameplay frame. Draw sets
 * device state and builds one light direction, which it shares with the shadow pass and with every
 * avatar. It then draws background sprites, ground, net, avatars and balls, then foreground
 * sprites and the fade. The emitter helpers add particles to systems whose camera matrices Draw
 * refreshes each frame. Drawing is not read-only: on victory screens the background pass rewrites
 * player expressions and requested animations, and negative backgrounds can move lightRotation.
 */
#region Using Statements

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using ElneNo;
using Microsoft.Xna.Framework.Audio;
using Particle3DSample;

#endregion

namespace ElneNo {
    partial class GameplayScreen : GameScreen {

        /// <summary>
        /// Adds 20 particles with zero velocity at the ball's exact position on every call, so
        /// calling it once per update adds 20 particles per update.
        /// </summary>
        private void UpdateFire(Ball flamingBall)
        {
            Vector3 ballPosition = new Vector3(flamingBall.ballPositionX, flamingBall.ballPositionY, flamingBall.ballPositionZ);
            for (int i = 0; i < 20; i++)
            {
                fireParticles.AddParticle(ballPosition, Vector3.Zero);
            }
        }

        /// <summary>
        /// Places the emitter slightly off the ball: X is scaled by 0.985, and Y and Z are nudged
        /// up and forward. For example, ballPositionX 2 gives 2 - 0.03 = 1.97. Adds 25 particles
        /// per call.
        /// </summary>
        private void UpdatePlasmaBall(Ball plasmaBall)
        {
            Vector3 ballPosition = new Vector3(plasmaBall.ballPositionX - plasmaBall.ballPositionX*0.015f, plasmaBall.ballPositionY + 0.005f, plasmaBall.ballPositionZ + 0.05f);
            for (int i = 0; i < 25; i++)
            {
                plasmaParticles.AddParticle(ballPosition, Vector3.Zero);
            }
        }

        /// <summary>
        /// Uses the same offset as the plasma emitter but adds only 15 particles, so the glow is
        /// thinner.
        /// </summary>
        private void UpdateGlow(Ball glowingBall)
        {
            Vector3 ballPosition = new Vector3(glowingBall.ballPositionX - glowingBall.ballPositionX * 0.015f, glowingBall.ballPositionY + 0.005f, glowingBall.ballPositionZ + 0.05f);
            for (int i = 0; i < 15; i++)
            {
                glowParticles.AddParticle(ballPosition, Vector3.Zero);
            }
        }

        /// <summary>
        /// Fires on roughly one call in three, because random.Next(3) returns 0, 1 or 2. Visible is
        /// set to true here and never cleared in this method.
        /// </summary>
        private void UpdateRain(Ball plasmaBall)
        {
            int doRain = random.Next(3);
            if (doRain == 0)
            {

                rainParticles.Visible = true;
                Vector3 ballPosition = new Vector3(plasmaBall.ballPositionX - plasmaBall.ballPositionX * 0.015f, plasmaBall.ballPositionY + 0.005f, plasmaBall.ballPositionZ + 0.05f);
                // The loop runs once, so each firing adds a single drop.
                for (int i = 0; i < 1; i++)
                {
                    // Replaces the ball-based X with a random column mapped onto the range -2 to
                    // just under 2. With a 1280-wide viewport, a pick of 640 gives 0.5 * 4 - 2 =
                    // 0. Y is pinned at 2 and the offset Z is kept.
                    ballPosition.X = ((float)random.Next(ScreenManager.GraphicsDevice.Viewport.Width) /
                            (float)ScreenManager.GraphicsDevice.Viewport.Width * 4) - 2;
                    ballPosition.Y = 2;
                    rainParticles.AddParticle(ballPosition, Vector3.Zero);

                }
            }
        }


        /// <summary>
        /// Opens a pause menu on a pause press or when the player's gamepad is unplugged. Throws on
        /// null input and expects a controlling player to be set.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            if (input == null)
                throw new ArgumentNullException("input");

            // look up inputs for the active player profile
            int playerIndex = (int)ControllingPlayer.Value;

            // Both states are indexed by the controlling player, so a disconnect is only detected
            // for that player's pad.
            KeyboardState keyboardState = input.CurrentKeyboardStates[playerIndex];
            GamePadState gamePadState = input.CurrentGamePadStates[playerIndex];

            // The game pauses either if the user presses the pause button, or if
            // they unplug the active gamepad. This requires us to keep track of
            // whether a gamepad was ever plugged in, because we don't want to pause
            // on PC if they are playing with a keyboard and have no gamepad at all!
            bool gamePadDisconnected = !gamePadState.IsConnected &&
                                       input.GamePadWasConnected[playerIndex];

            // In these multiplayer and win modes, any player's pause press counts because
            // IsPauseGame receives null. The menu then gets no controlling player, so any pad can
            // drive it. Other modes accept only the controlling player.
            switch (currentGameMode)
            {
                case GameMode.Multiplayer_TeamFreestyle:
                case GameMode.Multiplayer_HeadToHead:
                case GameMode.Multiplayer_HotPotato:
                case GameMode.Multiplayer_FootbagNet:
                case GameMode.Win_FootbagNet:
                case GameMode.Win_HotPotato:
                case GameMode.Win_HeadToHead:
                    if (input.IsPauseGame(null) || gamePadDisconnected)
                    {
                        ScreenManager.AddScreen(new PauseMenuScreen(), null);
                    }
                    break;
                default:
                    if (input.IsPauseGame(ControllingPlayer) || gamePadDisconnected)
                    {
                        ScreenManager.AddScreen(new PauseMenuScreen(), ControllingPlayer);
                    }
                    break;
            }
        }


        /// <summary>
        /// The order of passes matters: background sprites, ground and net, then 3D avatars and
        /// balls, then foreground sprites on top, then the fade.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Sets opaque blending, depth testing and wrapped sampling before the shadow pass.
            // Sprite passes from the previous frame can leave different states behind.
            ScreenManager.GraphicsDevice.BlendState = BlendState.Opaque;
            ScreenManager.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            ScreenManager.GraphicsDevice.SamplerStates[0] = SamplerState.LinearWrap;

            // Builds the light from an angle around Y and a fixed height. For example, rotation 0
            // and elevation 1 give (1, 1, 0), which normalizes to about (0.707, 0.707, 0).
            Vector3 lightDirection = new Vector3((float)Math.Cos(lightRotation), lightElevation,
                                                 (float)Math.Sin(lightRotation));
            lightDirection.Normalize();

            // Shadows use the same light direction that the avatars receive later, so both stay
            // consistent.
            DrawAvatarShadows(camera.View, camera.Projection, lightDirection);

            ScreenManager.GraphicsDevice.Clear(Color.Black);
            spriteBatch = ScreenManager.SpriteBatch;
            spriteBatch.Begin();
            DrawBackgroundElements();
            spriteBatch.End();
            
            DrawGround(camera.View, camera.Projection);

            DrawNetBackground();

            // Called after the sprite and net passes, which change device state that the 3D meshes
            // rely on.
            ResetGraphicsDeviceFor3D();

            // Gives every particle system this frame's view and projection, so particles follow
            // camera shake the same way the avatars do.
            smokeTrailParticles.SetCamera(camera.View, camera.Projection);
            sparkTrailParticles.SetCamera(camera.View, camera.Projection);
            fireParticles.SetCamera(camera.View, camera.Projection);
            plasmaParticles.SetCamera(camera.View, camera.Projection);
            rainParticles.SetCamera(camera.View, camera.Projection);
            glowParticles.SetCamera(camera.View, camera.Projection);
            smokePlumeParticles.SetCamera(camera.View, camera.Projection);


            for (int i = 0; i < playerArray.Length; i++)
            {
                // The shared player field ends up pointing at the last array entry after the loop.
                player = playerArray[i];

                // Draw the avatar mesh with the latest matrices.
                if (player.avatarRenderer != null && player.startPosition != 0.0f)
                {
                    // A nonzero startPosition is a pending placement. The avatar is turned about
                    // Y, then moved along X. For example, position 1 with modifier 10 gives 180 -
                    // 10 = 170 degrees at X 1. Clearing startPosition makes this run once, and a
                    // start of exactly 0 never triggers it.
                    player.avatarPosition = player.startPosition;
                    player.avatarRenderer.World = Matrix.CreateRotationY(MathHelper.ToRadians(180 + (player.avatarPosition * -player.movementRotationModifyer)));
                    player.avatarRenderer.World *= Matrix.CreateTranslation(new Vector3(player.avatarPosition, 0, 0));
                    player.startPosition = 0.0f;
                }
                if (player.avatarRenderer != null && player.currentBoneTransforms != null)
                {

                    // While the camera shakes, every avatar gets the current view. This runs
                    // inside the per-player loop, so it repeats for each drawn player.
                    if (camera.shaking)
                    {
                        for (int j = 0; j < playerArray.Length; j++)
                        {
                            if (playerArray[j].avatarRenderer != null)
                            {
                                playerArray[j].avatarRenderer.View = camera.View;
                            }
                        }

                    }
                    // On negative backgrounds, a filled trick meter gives an orange light.
                    // Otherwise the light is grey and lightRotation is forced to PiOver2. That
                    // change only affects the next frame, because lightDirection was already
                    // computed above.
                    switch (currentBackground)
                    {
                        case Background.MayanTemple_Negative:
                        case Background.Russia_Negative:
                            if (player.trickMeterFilled == true)
                            {
                                player.avatarRenderer.LightColor = new Vector3(1.0f, 0.45f, 0.2f);
                            }
                            else
                            {
                                player.avatarRenderer.LightColor = new Vector3(0.4f, 0.4f, 0.4f);
                                lightRotation = MathHelper.PiOver2;
                            }
                            break;
                        default:
                            player.avatarRenderer.LightColor = new Vector3(0.4f, 0.4f, 0.4f);
                            break;
                    }

                    player.avatarRenderer.LightDirection = lightDirection;
                    player.avatarRenderer.Draw(player.currentBoneTransforms, player.customExpression);

                }

                // Runs for every player, including those without a renderer or bone transforms.
                DrawBodyBall(player);
            }

            // Draw the ball
            for (int i = 0; i < ballArray.Length; i++ )
                ballArray[i].DrawBall(IsActive);

            spriteBatch.Begin();
            DrawForegroundElements(controllingPlayer);
            spriteBatch.End();
            
            // If the game is transitioning on, fade it in
            if (TransitionPosition > 0)
            {
                ScreenManager.FadeBackBufferToBlack(255 - TransitionAlpha);
            }

        }

        /// <summary>
        /// Draws the net only in the footbag-net modes and hides it once the victory screen shows.
        /// It opens its own sprite batch because Draw calls it outside one.
        /// </summary>
        private void DrawNetBackground()
        {
            switch (currentGameMode)
            {
                case GameMode.Win_FootbagNet:
                case GameMode.Multiplayer_FootbagNet:

                    // Draw the footbag net
                    if (!displayVictoryScreen)
                    {
                        spriteBatch.Begin();
                        // Only the leftmost 26 pixel columns of the net texture are drawn. The
                        // destination width uses the same 26 times the scale.
                        Rectangle footbagSourceRectangle = new Rectangle(0, 0, 26, SplashScreen.footbagNet.Height);
                        float footbagScale = 1f;
                        // X is centred using the full texture width. With a 1280 viewport and a
                        // 52-wide texture, X is 640 - 26 = 614. The bottom of the net sits 50
                        // pixels above the viewport bottom.
                        Rectangle footbagRectangle = new Rectangle((int)(ScreenManager.GraphicsDevice.Viewport.Width/2 - (SplashScreen.footbagNet.Width *footbagScale)/2),
                                                               (int)(ScreenManager.GraphicsDevice.Viewport.Height - SplashScreen.footbagNet.Height * footbagScale - 50),
                                                               (int)(footbagSourceRectangle.Width * footbagScale),
                                                               (int)(SplashScreen.footbagNet.Height * footbagScale));
                        spriteBatch.Draw(SplashScreen.footbagNet, footbagRectangle, footbagSourceRectangle, Color.White);
                        spriteBatch.End();
                    }
                    break;
            }

        }

        /// <summary>
        /// Must be called between Begin and End on spriteBatch. It draws the background and then,
        /// on victory screens, updates avatar expressions and poses every frame while that screen
        /// shows.
        /// </summary>
        private void DrawBackgroundElements()
        {
            // Draw background image
            if (background != null)
            {
                // Centres the background and shifts it by the shake offset scaled by 400. For
                // example, a shakeOffset.X of 0.01 moves it 4 pixels.
                spriteBatch.Draw(background, new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2 - background.Width / 2 + camera.shakeOffset.X * 400,
                                         ScreenManager.GraphicsDevice.Viewport.Height / 2 - background.Height / 2 + camera.shakeOffset.Y * 400),
                                         Color.White);
            }
            // Add in game mode specific updates
            switch (currentGameMode)
            {
                // Hot potato victory needs no background-time changes.
                case GameMode.Win_HotPotato:
                    break;
                // Sets the winner's and loser's expressions, and resets all the avatars' expressions on a tie
                case GameMode.Win_HeadToHead:
                    // Compares only players 0 and 1, so at least two players are required. Equal
                    // scores first make player 1 the winner; the tie block below then overrides
                    // that.
                    if (displayVictoryScreen)
                    {
                        winner = 0;
                        loser = 0;
                        if (GameplayScreen.playerArray[0].totalPlayerScore > GameplayScreen.playerArray[1].totalPlayerScore)
                        {
                            winner = 0;
                            loser = 1;
                        }
                        else
                        {
                            winner = 1;
                            loser = 0;
                        }
                        // These expression and animation values are rewritten every frame, so
                        // other code changing them during the victory screen is overwritten.
                        playerArray[winner].customExpression.Mouth = AvatarMouth.Smile;
                        playerArray[winner].customExpression.RightEyebrow = AvatarEyebrow.RaisedOuter;
                        playerArray[winner].customExpression.LeftEyebrow = AvatarEyebrow.RaisedOuter;
                        playerArray[winner].customExpression.RightEye = AvatarEye.Open;
                        playerArray[winner].customExpression.LeftEye = AvatarEye.Open;
                        playerArray[winner].requestedAnimation = SplashScreen.AnimationType.WinPose;

                        playerArray[loser].customExpression.Mouth = AvatarMouth.Frown;
                        playerArray[loser].customExpression.RightEyebrow = AvatarEyebrow.Angry;
                        playerArray[loser].customExpression.LeftEyebrow = AvatarEyebrow.Angry;
                        playerArray[loser].customExpression.RightEye = AvatarEye.Sleepy;
                        playerArray[loser].customExpression.LeftEye = AvatarEye.Sleepy;
                        playerArray[loser].requestedAnimation = SplashScreen.AnimationType.LosePose;
                        
                        // Tie game
                        if (GameplayScreen.playerArray[0].totalPlayerScore == GameplayScreen.playerArray[1].totalPlayerScore)
                        {
                            // On a tie, every player, not just the first two, returns to automatic
                            // expressions and the standing animation.
                            for (int i = 0; i < GameplayScreen.playerArray.Length; i++)
                            {
                                playerArray[i].customExpression.Mouth = AvatarMouth.Auto;
                                playerArray[i].customExpression.RightEyebrow = AvatarEyebrow.Auto;
                                playerArray[i].customExpression.LeftEyebrow = AvatarEyebrow.Auto;
                                playerArray[i].customExpression.RightEye = AvatarEye.Auto;
                                playerArray[i].customExpression.LeftEye = AvatarEye.Auto;
                                playerArray[i].requestedAnimation = SplashScreen.AnimationType.Stand;
                            }
                        }
                    }
                    break;
                // Sets the winner's and loser's expressions and poses
                case GameMode.Multiplayer_FootbagNet:
                case GameMode.Win_FootbagNet:
                    // The winner comes from the net scores instead of total player scores.
                    if (displayVictoryScreen)
                    {
                        winner = 0;
                        loser = 0;
                        // There is no tie handling here: equal net scores make player 1 the
                        // winner.
                        if (GameplayScreen.netScorePlayer0 > GameplayScreen.netScorePlayer1)
                        {
                            winner = 0;
                            loser = 1;
                        }
                        else
                        {
                            winner = 1;
                            loser = 0;
                        }
                        playerArray[winner].customExpression.Mouth = AvatarMouth.Smile;
                        playerArray[winner].customExpression.RightEyebrow = AvatarEyebrow.RaisedOuter;
                        playerArray[winner].customExpression.LeftEyebrow = AvatarEyebrow.RaisedOuter;
                        playerArray[winner].customExpression.RightEye = AvatarEye.Open;
                        playerArray[winner].customExpression.LeftEye = AvatarEye.Open;
                        playerArray[winner].requestedAnimation = SplashScreen.AnimationType.WinPose;

                        playerArray[loser].customExpression.Mouth = AvatarMouth.Frown;
                        playerArray[loser].customExpression.RightEyebrow = AvatarEyebrow.Angry;
                        playerArray[loser].customExpression.LeftEyebrow = AvatarEyebrow.Angry;
                        playerArray[loser].customExpression.RightEye = AvatarEye.Sleepy;
                        playerArray[loser].customExpression.LeftEye = AvatarEye.Sleepy;
                        playerArray[loser].requestedAnimation = SplashScreen.AnimationType.LosePose;
                    }
                    break;
                // All other modes change nothing here.
                default:
                    break;
            }
        }

    }
}
