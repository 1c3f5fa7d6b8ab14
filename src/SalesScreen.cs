#region File Description
//-----------------------------------------------------------------------------
// SalesScreen.cs
//
// 
//-----------------------------------------------------------------------------
#endregion

#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
#endregion

namespace ElneNo
{
    /// <summary>
    /// The Sales screen is the gateway into the trial version of the game.
    /// </summary>
    internal class SalesScreen : GameScreen
    {
        #region Fields

        /// <summary>
        /// Scale for the controller-button glyphs drawn with SplashScreen.buttonFont.
        /// buttonTextScale scales the label text and is also used when measuring labels for
        /// alignment, so drawing and measuring must use the same value.
        /// </summary>
        float buttonScale = .4f;
        float buttonTextScale = .75f;
        string backButtonText = "Back";
        string continueButtonText = "Unlock Full Game";
        string playVideoText = "Gameplay Video";

        /// <summary>
        /// Created in LoadContent and disposed in ReturnToMenu, so Draw checks IsDisposed before
        /// reading its state or texture.
        /// </summary>
        VideoPlayer videoPlayer;
        Texture2D videoTexture;

        /// <summary>
        /// Colours the "Unlock Full Game" label in trial mode and the "Back" label otherwise.
        /// </summary>
        Color continueButtonColor = Color.White;

        GamePadState lastGamePadState = new GamePadState();
        GamePadState currentGamePadState = new GamePadState();

        string message;
        /// <summary>
        /// Recomputed on every Draw from the title-safe area and the measured label, so it carries
        /// nothing between frames.
        /// </summary>
        Vector2 bottomRightCorner;

        /// <summary>
        /// Set by ReturnToMenu so that Draw's fallback branch stops writing
        /// SplashScreen.salesVideoPlayed once the screen is leaving.
        /// </summary>
        bool exitingScreen = false;

        #endregion

        #region Events

        /// <summary>
        /// Event raised when the user continues.
        /// </summary>
        public event EventHandler<PlayerIndexEventArgs> Accepted;

        /// <summary>
        /// Event raised when the user cancels.
        /// </summary>
        public event EventHandler<PlayerIndexEventArgs> Reset;

        #endregion

        #region Initialization

        /// <summary>
        /// Constructor for the Sales screen.
        /// </summary>
        public SalesScreen()
        {
            // use the gauss transition when coming in and going offscreen
            this.TransitionOnTime = TimeSpan.FromSeconds(.2);
            this.TransitionOffTime = TimeSpan.FromSeconds(.2);
        }

        /// <summary>
        /// The video plays only while the shared SplashScreen.salesVideoPlayed flag is false.
        /// ReturnToMenu or Draw set it once playback ends, and Draw then shows the postcards
        /// instead. Menu music is cut first so it does not play over the video.
        /// </summary>
        public override void LoadContent()
        {
            ContentManager content = ScreenManager.Game.Content;
            videoPlayer = new VideoPlayer();

            if (!SplashScreen.salesVideoPlayed)
            {
                SplashScreen.musicCategory.Stop(AudioStopOptions.Immediate);
                videoPlayer.Play(SplashScreen.video);
            }
        }

        #endregion

        #region Handle Input

        /// <summary>
        /// Responds to user Input.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            // The select and cancel checks below both run on every call, and each writes this
            // variable for its own event.
            PlayerIndex playerIndex;

            // We cannot ask for which player, so exit is locked to the same player that unlocked the level
            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                // Raise the accepted event, then exit the message box.
                if (Accepted != null)
                {
                    // Accepted is raised before the purchase flow starts, whatever its outcome.
                    Accepted(this, new PlayerIndexEventArgs(playerIndex));
                }

                // In trial mode this path reads ControllingPlayer.Value, so the screen needs a
                // controlling player. Each failed check ends in PurchaseFailed: no signed-in gamer
                // on that pad, no purchase privilege, or not signed in to Live. An exception from
                // the marketplace call does the same.
                if (Guide.IsTrialMode)
                {
                    if (Gamer.SignedInGamers[ControllingPlayer.Value] != null)
                    {
                        if (Gamer.SignedInGamers[ControllingPlayer.Value].Privileges.AllowPurchaseContent)
                        {
                            if (Gamer.SignedInGamers[ControllingPlayer.Value].IsSignedInToLive)
                            {
                                try
                                {
                                    // if the gamer is signed in and a trial user, goto the sales screen
                                    Guide.ShowMarketplace(ControllingPlayer.Value);
                                }
                                catch (Exception)
                                {
                                    PurchaseFailed();
                                }
                            }
                            else
                            {
                                PurchaseFailed();
                            }
                        }
                        else
                        {
                            PurchaseFailed();
                        }
                    }
                    else
                    {
                        PurchaseFailed();
                    }
                }
                else
                {
                    // Outside trial mode there is nothing to buy, so select behaves like cancel.
                    ReturnToMenu();
                }
            }

            // We cannot ask for which player, so exit is locked to the same player that unlocked the level
            if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
            {
                // Raise the reset event, then return to the menu.
                if (Reset != null)
                {
                    Reset(this, new PlayerIndexEventArgs(playerIndex));
                }

                ReturnToMenu();
            }
        }
        /// <summary>
        /// Stacks a message box over this screen with the PurchaseFailed button layout, and this
        /// screen stays underneath it.
        /// </summary>
        private void PurchaseFailed()
        {
            MessageBoxScreen purchaseFailedMessageBox = new MessageBoxScreen(
                "Please sign into Xbox Live with your Gold or Silver account.",
                MessageBoxScreen.ButtonType.PurchaseFailed);
            purchaseFailedMessageBox.Accepted += PurchaseFailedMessageBoxAccepted;
            ScreenManager.AddScreen(purchaseFailedMessageBox, ControllingPlayer);
                
        }
        /// <summary>
        /// Opens the sign-in guide with one pane, allowing local profiles as well as online ones.
        /// Any exception from the guide call is caught and dropped, so the game keeps running.
        /// </summary>
        private void PurchaseFailedMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            try
            {
                Guide.ShowSignIn(1, false);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Leaves the screen and chooses where to go next. It is called from cancel, from select
        /// outside trial mode, and from Update once the game is unlocked.
        /// </summary>
        private void ReturnToMenu()
        {
            // If sales video is still playing, stop it
            if (!videoPlayer.IsDisposed)
            {
                // Stopping and disposing here ends playback early when the player leaves
                // mid-video. The IsDisposed check keeps a second call from disposing twice.
                videoPlayer.Stop();
                videoPlayer.Dispose();
            }

            // Marks the video as seen so later visits skip it. It also raises exitingScreen, so
            // Draw's fallback branch no longer writes the flag.
            SplashScreen.salesVideoPlayed = true;
            exitingScreen = true;


            // Start playing the appropriate opening music, in place of any still playing
            SplashScreen.musicCategory.Stop(AudioStopOptions.Immediate);
            // A fresh cue is fetched from the sound bank. The category volume is reapplied from
            // SplashScreen.musicVolume after the immediate stop, before the cue plays.
            SplashScreen.musicCue = SplashScreen.soundBank.GetCue("MusicMenuLoop");
            SplashScreen.musicCategory.SetVolume(SplashScreen.musicVolume);
            SplashScreen.musicCue.Play();

            // Remove this screen and lock the other player to the game
            switch (GameplayScreen.currentGameMode)
            {
                // Multiplayer and Win_ modes return to TwoPlayerScreen with a null controlling
                // player, so any pad can drive it. Every branch sets GameplayScreen.closeGame
                // before exiting.
                case GameplayScreen.GameMode.Multiplayer_TeamFreestyle:
                case GameplayScreen.GameMode.Multiplayer_HeadToHead:
                case GameplayScreen.GameMode.Multiplayer_HotPotato:
                case GameplayScreen.GameMode.Multiplayer_FootbagNet:
                case GameplayScreen.GameMode.Win_FootbagNet:
                case GameplayScreen.GameMode.Win_HotPotato:
                case GameplayScreen.GameMode.Win_HeadToHead:
                    ScreenManager.AddScreen(new TwoPlayerScreen(), null);
                    GameplayScreen.closeGame = true;
                    ExitScreen();
                    break;
                // Update forces ProLevel once the full game is detected, so an unlock lands on
                // MainMenuScreen.
                case GameplayScreen.GameMode.ProLevel:
                    ScreenManager.AddScreen(new MainMenuScreen(), null);
                    GameplayScreen.closeGame = true;
                    ExitScreen();
                    break;
                // Every other mode returns to OnePlayerScreen and keeps the same controlling
                // player.
                default:
                    ScreenManager.AddScreen(new OnePlayerScreen(), ControllingPlayer);
                    GameplayScreen.closeGame = true;
                    ExitScreen();
                    break;
            }
        }

        #endregion

        #region Update

        /// <summary>
        /// Update Screen animation.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                               bool coveredByOtherScreen)
        {
            // Checked each frame. When trial mode ends, for example after buying from the
            // marketplace opened above, the mode becomes ProLevel and ReturnToMenu sends the
            // player to MainMenuScreen. The ProLevel check stops this from repeating on later
            // frames.
            if (Guide.IsTrialMode == false)
            {
                if (GameplayScreen.currentGameMode != GameplayScreen.GameMode.ProLevel)
                {
                    GameplayScreen.currentGameMode = GameplayScreen.GameMode.ProLevel;

                    ReturnToMenu();
                }
            }

            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        #endregion

        #region Draw

       
        /// <summary>
        /// Draws the Screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;

            spriteBatch.Begin();

            // Slide the popup during transitions.
            // transitionOffset should range from 1 to 0 while in transition
            // The formula below yields a value between 1 and 0 when coming in, 
            // and between 0 and 1 when going out.
            // This is for the Gauss transition
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);
            
            Vector2 titlePos;
            Vector2 salePostPos;

            // Intro Video for Marketing Final
            Rectangle videoSize;
            Rectangle movieRect;

            // The title is centred by integer halving of the spare width. On a 1280x720 viewport
            // with a 600-wide title, X = 340 and Y = 720 / 6.6, about 109. It then rises by
            // transitionOffset * 100, which is 25 pixels at TransitionPosition 0.5.
            titlePos = new Vector2(
                        ((ScreenManager.GraphicsDevice.Viewport.Width - SplashScreen.SaleScreenTitle.Width) / 2),
                                (ScreenManager.GraphicsDevice.Viewport.Height / 6.6f));

            // Transition going off screen
            titlePos.Y -= transitionOffset * 100;

            spriteBatch.Draw(SplashScreen.SaleScreenTitle, new Rectangle((int)titlePos.X, (int)titlePos.Y,
                                                  SplashScreen.SaleScreenTitle.Width, SplashScreen.SaleScreenTitle.Height),
                                                  Color.White);

            // If the video has completed, draw the sales post cards
            if (SplashScreen.salesVideoPlayed)
            {
                // The postcards sit right of centre and a little low. On a 1280x720 viewport with
                // an 800x400 card, X = 480 / 1.6 = 300 and Y = 320 / 1.8, about 177.
                salePostPos = new Vector2(
                    (int)((ScreenManager.GraphicsDevice.Viewport.Width - SplashScreen.SalePostCards.Width) / 1.6f),
                    (int)((ScreenManager.GraphicsDevice.Viewport.Height - SplashScreen.SalePostCards.Height) / 1.8f));
                
                // Transition going off screen
                if (ScreenState == ScreenState.Active)
                {
                    // While the screen is Active the offset moves the cards left by up to 256
                    // pixels. In any other state it moves them right by up to 512.
                    salePostPos.X -= transitionOffset * 256;
                }
                else
                {
                    salePostPos.X += transitionOffset * 512;
                }

                // The rectangle's Y is recomputed from the viewport rather than taken from
                // salePostPos.Y, so the cards only slide sideways.
                spriteBatch.Draw(SplashScreen.SalePostCards, new Rectangle((int)salePostPos.X,
                            (int)((ScreenManager.GraphicsDevice.Viewport.Height - SplashScreen.SalePostCards.Height) / 1.8f),
                                                     SplashScreen.SalePostCards.Width, SplashScreen.SalePostCards.Height),
                                                          Color.White);
            }
            else if (!videoPlayer.IsDisposed && videoPlayer.State != MediaState.Stopped)
            {
                // The frame texture is fetched on every Draw, and the check below skips drawing
                // when none is returned.
                videoTexture = videoPlayer.GetTexture();

                if (videoTexture != null)
                {
                    // The video is shown at two thirds of its size and centred. A 1280x720 video
                    // becomes 853x480 and is placed at (213, 120) on a 1280x720 viewport.
                    videoSize = new Rectangle(0, 0, (int)(videoPlayer.Video.Width / 1.5f), (int)(videoPlayer.Video.Height / 1.5f));

                    movieRect = new Rectangle(
                            ((ScreenManager.GraphicsDevice.Viewport.Width - videoSize.Width) / 2),
                            ((ScreenManager.GraphicsDevice.Viewport.Height - videoSize.Height) / 2),
                            videoSize.Width, videoSize.Height);
                    spriteBatch.Draw(videoTexture, movieRect, Color.White);

                }
            }
            else
                if (!exitingScreen)
                {
                    // Reached when the flag is still false but the player has stopped or was
                    // disposed. Marking the video as played lets the postcards appear from the
                    // next frame.
                    SplashScreen.salesVideoPlayed = true;
                }
            

            // if the game is in trial mode, draw the continue button text
            if (Guide.IsTrialMode)
            {
                Viewport viewport;
                Vector2 backPos;


                // Right-aligns the label to the title-safe bottom-right by subtracting its
                // measured size at the scale it is drawn with. The button glyph goes 36 pixels
                // left of that point and 20 pixels up.
                bottomRightCorner = new Vector2(ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Right,
                                    ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Bottom)
                                      - font.MeasureString(continueButtonText) * buttonTextScale;

                spriteBatch.DrawString(font, continueButtonText, bottomRightCorner, continueButtonColor,
                                           0, Vector2.Zero, buttonTextScale, SpriteEffects.None, 0);

                // Draw the "A" button on the 360

                spriteBatch.DrawString(SplashScreen.buttonFont, "'", bottomRightCorner + new Vector2(-36,-20), Color.White,
                                               0, Vector2.Zero, buttonScale, SpriteEffects.None, 0);

                // draw the back button
                viewport = ScreenManager.GraphicsDevice.Viewport;
                // The back label sits on the title-safe left edge, raised by its scaled height.
                // Its glyph is drawn 20 pixels above that point, and the text 36 pixels to the
                // right of it.
                backPos = new Vector2(viewport.TitleSafeArea.Left,
                                     ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Bottom
                                        - ScreenManager.Font.MeasureString(backButtonText).Y * buttonTextScale);

                spriteBatch.DrawString(SplashScreen.buttonFont, ")", backPos + new Vector2(0, -20),
                                               Color.White, 0, Vector2.Zero, buttonScale, SpriteEffects.None, 0);

                spriteBatch.DrawString(ScreenManager.Font, backButtonText, backPos + new Vector2(36, 0),
                                               Color.White, 0, Vector2.Zero, buttonTextScale, SpriteEffects.None, 0);
            }
            else
            {
                // draw our message
                bottomRightCorner = new Vector2(ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Right,
                                                    ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Bottom)
                                                      - font.MeasureString(backButtonText) * buttonTextScale;

                // Outside trial mode only the back prompt is drawn, moved to the bottom-right
                // corner where the unlock prompt would otherwise be.
                spriteBatch.DrawString(font, backButtonText, bottomRightCorner, continueButtonColor,
                                           0, Vector2.Zero, buttonTextScale, SpriteEffects.None, 0);

                // Draw the "B" button on the 360

                spriteBatch.DrawString(SplashScreen.buttonFont, ")", bottomRightCorner + new Vector2(-36, -20), Color.White,
                                               0, Vector2.Zero, buttonScale, SpriteEffects.None, 0);
            }


            spriteBatch.End();
        }

        #endregion

    }
}
