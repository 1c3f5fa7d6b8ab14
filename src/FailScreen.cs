using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace ElneNo
{
    /// <summary>
    /// The pop up screen that indictes to the player that he has lost
    /// the current challenge.
    /// </summary>
    class FailScreen : GameScreen
    {
        #region Fields

        string message;
        Texture2D gradientTexture;

        #endregion

        #region Events

        /// <summary>
        /// Event raised when the user selects ok on the message box.
        /// </summary>
        public event EventHandler<PlayerIndexEventArgs> Accepted;


        /// <summary>
        /// Event raised when the user cancels the message box.
        /// </summary>
        public event EventHandler<PlayerIndexEventArgs> Cancelled;

        #endregion

        #region Initialization

        /// <summary>
        /// Constructor automatically includes the standard "A=ok, B=cancel"
        /// usage text prompt.
        /// </summary>
        public FailScreen(string message) : this(message, true)
        {
        }


        /// <summary>
        /// Constructor lets the caller specify whether to include the standard
        /// "A=ok, B=cancel" usage text prompt.
        /// </summary>
        public FailScreen(string message, bool includeUsageText)
        {
            if (includeUsageText)
            {
                // The two trailing newlines make MeasureString count two extra lines, so the
                // background rectangle grows to cover the button prompts drawn 50 to 80 pixels
                // below textPosition.
                this.message = message + "\n\n";
                displayButtonPrompts = true;
            }
            else
            {
                this.message = message;
            }
            // Marked as a popup because Draw only darkens the screens beneath rather than covering
            // them.
            IsPopup = true;

            TransitionOnTime = TimeSpan.FromSeconds(0.2);
            TransitionOffTime = TimeSpan.FromSeconds(0.2);
        }


        /// <summary>
        /// Loads the gradient fill background texture needed for the message box.
        /// </summary>
        public override void LoadContent()
        {
            ContentManager content = ScreenManager.Game.Content;
            // The shared game ContentManager caches by asset name, so every screen loading
            // "gradient" gets the same texture.
            gradientTexture = content.Load<Texture2D>("gradient");
        }
        #endregion

        #region Handle Input

        /// <summary>
        /// Responds to user input, accepting or cancelling the message box.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            // Select is tested before cancel, so if both are pressed in the same frame only
            // Accepted is raised.
            PlayerIndex playerIndex;

            // We pass in our ControllingPlayer, which may either be null (to
            // accept input from any player) or a specific index. If we pass a null
            // controlling player, the InputState helper returns to us which player
            // actually provided the input. We pass that through to our Accepted and
            // Cancelled events, so they can tell which player triggered them.
            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                // Raise the accepted event, then exit the message box.
                if (Accepted != null)
                    Accepted(this, new PlayerIndexEventArgs(playerIndex));

                // Handlers run before ExitScreen, while this screen is still on the stack.
                ExitScreen();
            }
            else if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
            {
                // Raise the cancelled event, then exit the message box.
                if (Cancelled != null)
                    Cancelled(this, new PlayerIndexEventArgs(playerIndex));

                ExitScreen();
            }
        }


        #endregion

        #region Draw

        /// <summary>
        /// Draws the message box.
        /// </summary>
        
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;

            // Darken down any other screens that were drawn beneath the popup.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);

            // Center the message text in the viewport.
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);
            Vector2 textSize = font.MeasureString(message);
            // With a 1280x720 viewport and a 400x100 message, textPosition is (440, 310).
            Vector2 textPosition = (viewportSize - textSize) / 2;

            // The background includes a border somewhat larger than the text itself.
            const int hPad = 32;
            const int vPad = 16;

            // For that example the background is at (408, 294), 464 wide and 132 high.
            Rectangle backgroundRectangle = new Rectangle((int)textPosition.X - hPad,
                                                          (int)textPosition.Y - vPad,
                                                          (int)textSize.X + hPad * 2,
                                                          (int)textSize.Y + vPad * 2);

            // Fade the popup alpha during transitions.
            Color color = Color.White * (TransitionAlpha / 255f);

            // Draw the background rectangle.
            spriteBatch.Begin();
            // SpriteBatch draws in call order here, so the background must come before the text to
            // sit behind it.
            spriteBatch.Draw(gradientTexture, backgroundRectangle, color);
            spriteBatch.DrawString(font, message, textPosition, color);

            // Draw the buttons
            if (displayButtonPrompts)
            {
                // These offsets are fixed pixels from the text's top-left corner and do not scale
                // with the message width.
                spriteBatch.DrawString(SplashScreen.buttonFont, "'", textPosition + new Vector2(20f, 50f), color, 0, Vector2.Zero, 0.5f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, "Quit Game", textPosition + new Vector2(80f, 80f), color, 0, Vector2.Zero, 0.75f, SpriteEffects.None, 0);
                spriteBatch.DrawString(SplashScreen.buttonFont, ")", textPosition + new Vector2(450f, 50f), color, 0, Vector2.Zero, 0.5f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, "Cancel", textPosition + new Vector2(510f, 80f), color, 0, Vector2.Zero, 0.75f, SpriteEffects.None, 0);
            }

            spriteBatch.End();
        }

        #endregion
        /// <summary>
        /// Stays false unless the constructor is asked for usage text, so the one-argument
        /// constructor always shows the prompts.
        /// </summary>
        bool displayButtonPrompts = false;
    }
}
