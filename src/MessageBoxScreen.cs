using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace ElneNo
{
    /// <summary>
    /// A popup message box screen, used to display "are you sure?"
    /// confirmation messages.
    /// </summary>
    class MessageBoxScreen : GameScreen
    {
        #region Methods
        #region Constructors
        /// <summary>
        /// Use this constructor to create a MessageBoxScreen object that uses the
        /// default configuration of two buttons  - OK and Cancel.  To tailor the
        /// buttons, use an alternate constructor that takes on ButtonType parameter.
        /// </summary>
        /// <remarks>
        /// This constructor simply calls another constructor, passing in the message
        /// text and the default button configuration.
        /// </remarks>
        /// <param name="message">The message to display</param>
        public MessageBoxScreen(string message):
            this(message, ButtonType.Default)
        { }
        /// <summary>
        /// Instantiates a new MessageBoxScreen object and initializes class variables.
        /// The message displayed and button configuration is set from the parameters.
        /// The TransitionOn and TransitionOff variables are set to smoothly transition
        /// the popup window.
        /// <param name="message">The message to display in the box</param>
        /// <param name="messageType">The button configuration</param>
        /// </summary>
        public MessageBoxScreen(string message, ButtonType messageType)
        {
            buttonConfiguration = messageType;

            // Every configuration except None appends two blank lines so the measured text height
            // leaves room for the buttons drawn below it.
            if (messageType != ButtonType.None)
            {
                this.message = message + "\n\n";
            }
            else
            {
                this.message = message;
            }

            // A popup: Draw darkens the screens underneath instead of replacing them.
            IsPopup = true;

            TransitionOnTime = TimeSpan.FromSeconds(0.2);
            TransitionOffTime = TimeSpan.FromSeconds(0.2);
        }
        #endregion
        #region EventHandlers
        /// <summary>
        /// Configures which options appear in the MessageBoxScreen window.  There are
        /// four different buttons available.  ButtonType.None means there are no buttons
        /// available.  ButtonType.Default means the OK and Cancel buttons are shown.
        /// ButtonType.ExitGame shows the Quit Game and Cancel buttons because it is used
        /// when the player attempts to quit the game.  Finally, ButtonType.PurchaseFailed
        /// shows only the Continue button because it is used when a purchase fails or
        /// is not allowed.
        /// 
        /// Finally, this method raises events Accepted and Cancelled.
        /// </summary>
        /// <param name="input"></param>
        #endregion
        #region HandleInput
        public override void HandleInput(InputState input)
        {
            PlayerIndex playerIndex;

            // Select is tested first. In PurchaseFailed mode cancel is ignored, so Continue is the
            // only way out; in None mode both select and cancel still close the box although no
            // buttons are drawn.
            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                // Raise the accepted event, then exit the message box.
                if (Accepted != null)
                    Accepted(this, new PlayerIndexEventArgs(playerIndex));

                // Accepted handlers run before the screen starts to exit.
                ExitScreen();
            }
                        
            else if (input.IsMenuCancel(ControllingPlayer, out playerIndex) &&
                buttonConfiguration != ButtonType.PurchaseFailed)
            {
                // Raise the cancelled event, then exit the message box.
                if (Cancelled != null)
                    Cancelled(this, new PlayerIndexEventArgs(playerIndex));

                // The cancel branch is skipped for PurchaseFailed, so Cancelled is never raised in
                // that mode.
                ExitScreen();
            }

        }
        #endregion HandleInput
        #region Draw
        /// <summary>
        /// Draws the message box.  There are different buttons for each of the four
        /// button configurations.
        /// </summary>
        /// <param name="gameTime">The clock that ticks at a constant rate</param>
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
            // With a 1280x720 viewport and a 600x120 message, textPosition is (340, 300).
            Vector2 textPosition = (viewportSize - textSize) / 2;

            // The background includes a border somewhat larger than the text itself.
            const int hPad = 32;
            const int vPad = 16;

            // For that example the background is at (308, 284), 664 wide and 152 high.
            Rectangle backgroundRectangle = new Rectangle((int)textPosition.X - hPad,
                                                          (int)textPosition.Y - vPad,
                                                          (int)textSize.X + hPad * 2,
                                                          (int)textSize.Y + vPad * 2);

            // Fade the popup alpha during transitions.
            Color color = Color.White * (TransitionAlpha / 255f);

            // Draw the background rectangle.
            spriteBatch.Begin();
            // The background is drawn first so the message and buttons appear on top of it.
            spriteBatch.Draw(gradientTexture, backgroundRectangle, color);
            spriteBatch.DrawString(font, message, textPosition, color);

            // Draw the buttons depending upon which option was selected when the
            // MessageBoxScreen was instantiated.  Also draws the message.
            switch (buttonConfiguration)
            {
                // Draws the two buttons - OK and Cancel
                case ButtonType.Default:
                    // Default puts the select glyph on the right at +450 and the cancel glyph on
                    // the left at +20, the mirror of the ExitGame layout.
                    spriteBatch.DrawString(SplashScreen.buttonFont, "'", textPosition + new Vector2(450f, 50f), color, 0, Vector2.Zero, 0.5f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(font, "OK", textPosition + new Vector2(510f, 80f), color, 0, Vector2.Zero, 0.75f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(SplashScreen.buttonFont, ")", textPosition + new Vector2(20f, 50f), color, 0, Vector2.Zero, 0.5f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(font, "Cancel", textPosition + new Vector2(80f, 80f), color, 0, Vector2.Zero, 0.75f, SpriteEffects.None, 0);
                    break;
                // Draws the Continue button
                case ButtonType.PurchaseFailed:
                    // Centered on the message width less 75 pixels: a 600-wide message puts the
                    // glyph 225 pixels right of textPosition and 60 below it.
                    Vector2 outerOKBox = new Vector2(textPosition.X + (textSize.X / 2.0f) - 75f, textPosition.Y + 60f);
                    spriteBatch.DrawString(SplashScreen.buttonFont, "'", outerOKBox, color, 0, Vector2.Zero, 0.4f, SpriteEffects.None, 0);
                    // The label sits 45 pixels right of and 20 pixels below the glyph.
                    spriteBatch.DrawString(font, "Continue", new Vector2(outerOKBox.X + 45, outerOKBox.Y + 20), color, 0, Vector2.Zero, 0.75f, SpriteEffects.None, 0);
                    break;
                // Draws the Quit Game and Cancel buttons
                case ButtonType.ExitGame:
                    spriteBatch.DrawString(SplashScreen.buttonFont, "'", textPosition + new Vector2(20f, 50f), color, 0, Vector2.Zero, 0.5f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(font, "Quit Game", textPosition + new Vector2(80f, 80f), color, 0, Vector2.Zero, 0.75f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(SplashScreen.buttonFont, ")", textPosition + new Vector2(450f, 50f), color, 0, Vector2.Zero, 0.5f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(font, "Cancel", textPosition + new Vector2(510f, 80f), color, 0, Vector2.Zero, 0.75f, SpriteEffects.None, 0);
                    break;
                //Draws the message without buttons.
                case ButtonType.None:
                    // Only the message is drawn, yet HandleInput still accepts select and cancel.
                    break;
            }

            spriteBatch.End();
        }
        #endregion Draw
        #endregion
        #region Implementation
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
        #region Fields
        // Distinguishes which button configuration the message box will use
        ButtonType buttonConfiguration;
        // The message to draw in the position center of the message box
        string message;

        /// <summary>
        /// Loaded in LoadContent through the shared game ContentManager.
        /// </summary>
        Texture2D gradientTexture;
        #endregion
        #region Initialization

        /// <summary>
        /// Possible message box configurations
        /// </summary>
        public enum ButtonType
        {
            /// <summary>
            /// No buttons
            /// </summary>
            None,
            /// <summary>
            /// OK and Cancel
            /// </summary>
            Default,
            /// <summary>
            /// Quit Game and Cancel
            /// </summary>
            ExitGame,
            /// <summary>
            /// Continue
            /// </summary>
            PurchaseFailed
        };

        
        /// <summary>
        /// Loads the gradient fill background texture needed for the message box.
        /// </summary>
        public override void LoadContent()
        {
            ContentManager content = ScreenManager.Game.Content;

            gradientTexture = content.Load<Texture2D>("gradient");
        }
        #endregion
        #endregion
    }
}
