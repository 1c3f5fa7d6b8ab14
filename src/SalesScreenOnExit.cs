using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.GamerServices;

namespace ElneNo
{
    /// <summary>
    /// The sales screen shown to trial players when they leave the game.
    /// </summary>
    class SalesScreenOnExit : GameScreen
    {
        #region Fields

        VideoPlayer videoPlayer;
        Texture2D videoTexture;
        bool videoPlaying;

        private float buttonScale = 0.4f;
        private float buttonTextScale = 0.75f;
        private string exitButtonText = "Exit";
        private string unlockButtonText = "Unlock Full Game";
        private string thankyouText = "Thanks for Playing!";
        private string message;
        private Color continueButtonColor = Color.White;
        private GamePadState lastGamePadState = new GamePadState();
        private GamePadState currentGamePadState = new GamePadState();
        private Vector2 bottomRightCorner;
        private bool exitingScreen = false;

        #endregion

        #region Events

        /// <summary>
        /// Raised when the user chooses to exit the game.
        /// </summary>
        public event EventHandler<PlayerIndexEventArgs> ExitGame;
        public event EventHandler<PlayerIndexEventArgs> Unlock;

        #endregion

        #region Initialization

        /// <summary>
        /// Constructor.
        /// </summary>
        public SalesScreenOnExit()
        {
            // Both transitions take 0.2 seconds. Draw squares TransitionPosition, so the title and
            // posters ease in and out over that time.
            TransitionOnTime = TimeSpan.FromSeconds(0.2);
            TransitionOffTime = TimeSpan.FromSeconds(0.2);
        }

       
        /// <summary>
        /// Loads graphics content for this screen. This uses the shared ContentManager
        /// provided by the Game class, so the content will remain loaded forever.
        /// </summary>
        public override void LoadContent()
        {
            ContentManager content = ScreenManager.Game.Content;
        }

        #endregion

        #region Handle Input

        /// <summary>
        /// Responds to user input, exiting the game or starting the purchase.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            PlayerIndex playerIndex;

            // ExitGame subscribers run before the game is told to exit, so they act while it is
            // still running.
            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                if (ExitGame != null)
                    ExitGame(this, new PlayerIndexEventArgs(playerIndex));
                GameStateManagementGame.Instance.Exit();
            }

            //if user presses Start button it brings up purchase buy icon
            if (input.IsHelpScreen(ControllingPlayer))
            {
                if (Unlock != null)
                    Unlock(this, new PlayerIndexEventArgs(playerIndex));
                // Only a trial player is sent to the marketplace. A full-game player goes straight
                // back to the main menu.
                if (Guide.IsTrialMode)
                {
                    // The indexer gives null when nobody is signed in on that index, so that test
                    // must come first. ControllingPlayer must be set here, because casting a null
                    // PlayerIndex? throws.
                    if ((Gamer.SignedInGamers[(PlayerIndex)ControllingPlayer] != null)
                        && (Gamer.SignedInGamers[(PlayerIndex)ControllingPlayer].Privileges.AllowPurchaseContent)
                        && (Gamer.SignedInGamers[(PlayerIndex)ControllingPlayer].IsSignedInToLive))
                    {
                        // The main menu is added only if the marketplace opened. Any exception
                        // from it shows the sign-in prompt instead.
                        try
                        {
                            Guide.ShowMarketplace((PlayerIndex)ControllingPlayer);
                            ScreenManager.AddScreen(new MainMenuScreen(), null);
                        }
                        catch (Exception e)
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
                    ScreenManager.AddScreen(new MainMenuScreen(), ControllingPlayer);

                }
            }
        }

        /// <summary>
        /// Shows a message box asking the player to sign in before purchasing.
        /// </summary>
        public void PurchaseFailed()
        {
            // Accepting this box opens the sign-in UI through PurchaseFailedMessageBoxAccepted.
            MessageBoxScreen purchaseFailedMessageBox = new MessageBoxScreen("Please sign into Xbox Live with your Gold or Silver account.", MessageBoxScreen.ButtonType.PurchaseFailed);
            purchaseFailedMessageBox.Accepted += PurchaseFailedMessageBoxAccepted;
            ScreenManager.AddScreen(purchaseFailedMessageBox, ControllingPlayer);
        }

        /// <summary>
        /// Event handler for when the user selects ok on the "purchase failed" message box.
        /// </summary>
        private void PurchaseFailedMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            try
            {
                // Shows one sign-in pane and allows local profiles. Errors are dropped, so
                // accepting the box never throws.
                Guide.ShowSignIn(1, false);
            }
            catch (Exception ex) { }
        }
        #endregion

        #region Update and Draw

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Once the game leaves trial mode, for example after buying, the player returns to the
            // main menu instead of being asked to buy again. The menu is added once, not on each
            // frame of the transition off.
            if (!Guide.IsTrialMode && !IsExiting)
            {
                ScreenManager.AddScreen(new MainMenuScreen(), null);
                GameplayScreen.closeGame = true;
                ExitScreen();
            }
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        /// <summary>
        /// Draws the sales screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

            SpriteFont font = ScreenManager.Font;

            spriteBatch.Begin();

            // Begin Sales Screen UI \\
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            // The title is centred horizontally and placed Height / 6.6 down (720 / 6.6 is about
            // 109 pixels). It slides up by transitionOffset * 100: 100 pixels at the start, 25 at
            // halfway (0.5 squared).
            Vector2 titlePosition = new Vector2((ScreenManager.GraphicsDevice.Viewport.Bounds.Width - SplashScreen.SaleScreenTitle.Width) / 2, ScreenManager.GraphicsDevice.Viewport.Height / 6.6f);
            titlePosition.Y -= transitionOffset * 100;
            spriteBatch.Draw(SplashScreen.SaleScreenTitle, new Rectangle((int)titlePosition.X, (int)titlePosition.Y, SplashScreen.SaleScreenTitle.Width, SplashScreen.SaleScreenTitle.Height), Color.White);

            // The posters sit at 1/1.6 of the free width, right of centre: a 1280-wide viewport
            // with a 600-pixel texture gives 425. They come in from up to 256 pixels to the left
            // and leave up to 512 pixels to the right.
            Vector2 postersPosition = new Vector2((int)((ScreenManager.GraphicsDevice.Viewport.Bounds.Width - SplashScreen.SalePostCards.Width) / 1.6f), (int)((ScreenManager.GraphicsDevice.Viewport.Height - SplashScreen.SalePostCards.Height) / 1.8f));
            if (this.ScreenState == ScreenState.TransitionOn)
            {
                postersPosition.X -= transitionOffset * 256;
            }
            else
            {
                postersPosition.X += transitionOffset * 512;
            }
            // Only X moves. This Y is the same expression as postersPosition.Y.
            spriteBatch.Draw(SplashScreen.SalePostCards, new Rectangle((int)postersPosition.X, (int)((ScreenManager.GraphicsDevice.Viewport.Height - SplashScreen.SalePostCards.Height) / 1.8f), SplashScreen.SalePostCards.Width, SplashScreen.SalePostCards.Height), Color.White);

            Vector2 thankyouTextPosition = new Vector2(ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Left + 60, ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Top + 60);
            // draw the thank-you text
            Vector2 thankyouTextOrigin = font.MeasureString(thankyouText) / 2;
            // TransitionAlpha runs from 0 to 255, and scaling White by it fades every channel. For
            // example, 128 gives about half strength.
            Color c = Color.White * (TransitionAlpha / 255f);
            float scaleValue = 0.75f;
            titlePosition.Y -= transitionOffset * 100;
            // With the origin at the text's centre, the -0.5 radian tilt (about 29 degrees) turns
            // around its middle. The text is placed 60 pixels inside the title-safe top-left.
            spriteBatch.DrawString(font, thankyouText, thankyouTextPosition, c, -0.5f, thankyouTextOrigin, scaleValue, SpriteEffects.None, 0);

            // draw the EXIT button
            bottomRightCorner = new Vector2(ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Right, ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Bottom) - (font.MeasureString(exitButtonText) * buttonTextScale);
            // bottomRightCorner subtracts the scaled label size, so the label's lower-right corner
            // meets the title-safe corner.
            spriteBatch.DrawString(font, exitButtonText, bottomRightCorner, continueButtonColor, 0, Vector2.Zero, buttonTextScale, SpriteEffects.None, 0);
            // The button glyph sits 36 pixels left of the label and 20 pixels above it.
            spriteBatch.DrawString(SplashScreen.buttonFont, "'", bottomRightCorner + new Vector2(-36, -20), Color.White, 0, Vector2.Zero, buttonScale, SpriteEffects.None, 0);

            // draw the control 'Unlock Full Game'
            Vector2 unlockDrawPosition = new Vector2(ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Left, ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Bottom - (this.ScreenManager.Font.MeasureString(unlockButtonText).Y * buttonTextScale));
            // This mirrors the Exit layout: the glyph sits at the title-safe left edge and the
            // label is 36 pixels right of it to clear it.
            spriteBatch.DrawString(SplashScreen.buttonFont, "(", unlockDrawPosition + new Vector2(0, -20), Color.White, 0, Vector2.Zero, buttonScale, SpriteEffects.None, 0);
            spriteBatch.DrawString(this.ScreenManager.Font, unlockButtonText, unlockDrawPosition + new Vector2(36, 00), Color.White, 0, Vector2.Zero, buttonTextScale, SpriteEffects.None, 0);

            spriteBatch.End();
        }
        #endregion
    }
}
