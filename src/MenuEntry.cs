#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace ElneNo
{
    /// <summary>
    /// A single entry in a MenuScreen. By default it draws its text; the selected entry is
    /// highlighted, shows its help Message and, when DisplayPostCards is set, the menu's post
    /// cards.
    /// </summary>
    class MenuEntry
    {
        #region Fields

        string text;

        /// <summary>
        /// Fades the selection highlight in and out: 1 when selected, 0 when not.
        /// </summary>
        float selectionFade;

        #endregion

        #region Properties

        /// <summary>
        /// A line of help text shown while this entry is selected. Empty shows nothing.
        /// </summary>
        public string Message = "";

        /// <summary>
        /// Post cards shown while this entry is selected: 0 none, 1 the single player cards,
        /// 2 the multiplayer cards.
        /// </summary>
        public int DisplayPostCards = 0;

        #endregion

        #region Events

        /// <summary>
        /// Event raised when the menu entry is selected.
        /// </summary>
        public event EventHandler<PlayerIndexEventArgs> Selected;

        /// <summary>
        /// Method for raising the Selected event.
        /// </summary>
        protected internal virtual void OnSelectEntry(PlayerIndex playerIndex)
        {
            if (Selected != null)
                Selected(this, new PlayerIndexEventArgs(playerIndex));
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Constructs a new menu entry with the specified text.
        /// </summary>
        public MenuEntry(string text)
        {
            this.text = text;
        }

        #endregion

        #region Update and Draw

        /// <summary>
        /// Updates the menu entry.
        /// </summary>
        public virtual void Update(MenuScreen screen, bool isSelected, GameTime gameTime)
        {
            // The highlight takes a quarter of a second to fade in or out.
            float fadeSpeed = (float)gameTime.ElapsedGameTime.TotalSeconds * 4;

            if (isSelected)
                selectionFade = Math.Min(selectionFade + fadeSpeed, 1);
            else
                selectionFade = Math.Max(selectionFade - fadeSpeed, 0);
        }

        /// <summary>
        /// Draws the menu entry inside the menu screen's SpriteBatch Begin/End.
        /// </summary>
        public virtual void Draw(MenuScreen screen, Vector2 position, bool isSelected, GameTime gameTime)
        {
            ScreenManager screenManager = screen.ScreenManager;
            SpriteBatch spriteBatch = screenManager.SpriteBatch;
            SpriteFont font = screenManager.Font;
            Viewport viewport = screenManager.GraphicsDevice.Viewport;
            float alpha = screen.TransitionAlpha / 255f;

            // Draw the selected entry in yellow, otherwise white, and pulsate the selected one.
            Color color = (isSelected ? Color.Yellow : Color.White) * alpha;

            double time = gameTime.TotalGameTime.TotalSeconds;
            float pulsate = (float)Math.Sin(time * 6) + 1;
            float scale = 1 + pulsate * 0.05f * selectionFade;

            Vector2 origin = new Vector2(0, font.LineSpacing / 2);

            spriteBatch.DrawString(font, text, position, color, 0,
                                   origin, scale, SpriteEffects.None, 0);

            if (!isSelected)
                return;

            // The help line sits centred near the bottom of the screen.
            if (!string.IsNullOrEmpty(Message))
            {
                SpriteFont messageFont = screenManager.FontSmall;
                Vector2 messageSize = messageFont.MeasureString(Message);
                Vector2 messagePosition = new Vector2((viewport.Width - messageSize.X) / 2,
                                                      viewport.Height * 0.8f);

                spriteBatch.DrawString(messageFont, Message, messagePosition, Color.White * alpha);
            }

            // The post cards sit on the right half of the screen, centred vertically.
            Texture2D postCards = null;

            if (DisplayPostCards == 1)
                postCards = SplashScreen.MenuPostCardsSP;
            else if (DisplayPostCards == 2)
                postCards = SplashScreen.MenuPostCardsMP;

            if (postCards != null)
            {
                Vector2 postCardsPosition = new Vector2(viewport.Width * 0.75f - postCards.Width / 2,
                                                        (viewport.Height - postCards.Height) / 2);

                spriteBatch.Draw(postCards, postCardsPosition, Color.White * (alpha * selectionFade));
            }
        }

        /// <summary>
        /// Queries how much space this menu entry requires.
        /// </summary>
        public virtual int GetHeight(MenuScreen screen)
        {
            return screen.ScreenManager.Font.LineSpacing;
        }

        #endregion
    }
}
