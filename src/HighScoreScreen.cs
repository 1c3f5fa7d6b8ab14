/*
 * Each frame while it is on, draws one column per table over a dimmed background: the table's
 * name, then its rows as rank, gamertag and score read from Storage, unless SplashScreen flagged
 * the high score disk as aborted. Input only closes it, after a click sound and a 0.2 second fade.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Highscores2;

namespace ElneNo
{
    /// <summary>
    /// Lists the stored top five of each single player freestyle table. Select or cancel
    /// closes it.
    /// </summary>
    class HighScoreScreen : GameScreen
    {
        #region Fields

        /// <summary>
        /// The tables shown, by the game names the results screen saves and reads them under.
        /// </summary>
        static readonly string[] gameRowNames = { "Freestyle", "Pro Freestyle", "Extreme Freestyle" };

        #endregion

        #region Initialization

        public HighScoreScreen()
        {
            // As a popup it leaves the screens beneath on, so they show through the dimming.
            IsPopup = true;

            TransitionOnTime = TimeSpan.FromSeconds(0.2);
            TransitionOffTime = TimeSpan.FromSeconds(0.2);
        }

        #endregion

        #region HandleInput

        public override void HandleInput(InputState input)
        {
            PlayerIndex playerIndex;

            if (input.IsMenuSelect(ControllingPlayer, out playerIndex) ||
                input.IsMenuCancel(ControllingPlayer, out playerIndex))
            {
                SplashScreen.soundBank.PlayCue("ButtonSelection");
                ExitScreen();
            }
        }

        #endregion

        #region Draw

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            // Scales every colour with the transition, from 0 fully off to 1 fully on.
            float alpha = TransitionAlpha / 255f;

            spriteBatch.Begin();

            // Dim the screens underneath.
            spriteBatch.Draw(ScreenManager.blankTexture, new Rectangle(0, 0, viewport.Width, viewport.Height), Color.Black * (0.75f * alpha));

            // One column a table, each headed by its name.
            float columnWidth = viewport.Width / (float)gameRowNames.Length;

            for (int table = 0; table < gameRowNames.Length; table++)
            {
                // With an 1280-wide viewport, columnWidth is about 426.7, so columns start at x
                // 40, 466.7 and 893.3, all one fifth down.
                Vector2 position = new Vector2(columnWidth * table + 40, viewport.Height / 5);

                spriteBatch.DrawString(font, gameRowNames[table], position, Color.Yellow * alpha);

                // If the disk was aborted, only the heading is drawn and storage is not queried.
                if (SplashScreen.highScoreDiskAborted)
                    continue;

                // This query runs on every draw, and may return fewer than five rows.
                Highscore[] scores = Storage.Instance.QueryHighscores(null, gameRowNames[table], null, null, 5);

                for (int index = 0; index < scores.Length; index++)
                {
                    // Rows step by the large font's spacing though drawn in the small font.
                    position.Y += font.LineSpacing;
                    string message = (index + 1) + ". " + scores[index].Gamertag + "  " + scores[index].Score;
                    spriteBatch.DrawString(ScreenManager.FontSmall, message, position, Color.White * alpha);
                }
            }

            spriteBatch.End();
        }

        #endregion
    }
}
