/*
 * Shows a full-screen overlay with a controller layout image over a darkened backdrop, plus a
 * "Continue" prompt at the bottom-right of the title-safe area. When the controlling player
 * presses menu select, HandleInput raises Accepted with that player's index and then exits the
 * screen. Draw slides the layout image left while transitioning on and right while transitioning
 * off, using the square of TransitionPosition as the offset factor. Drawing needs the static font
 * and textures on SplashScreen to be loaded first.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace ElneNo
{
    class ControlScreen : GameScreen
    {
        #region Fields

        string message;
        /// <summary>
        /// Recomputed on every Draw, so the prompt follows the current viewport's title-safe area.
        /// </summary>
        Vector2 bottomRightCorner;

        /// <summary>
        /// Handlers run before ExitScreen, so they see this screen still on the stack.
        /// </summary>
        public event EventHandler<PlayerIndexEventArgs> Accepted;
        float buttonScale = 0.4f;
        float buttonTextScale = 0.75f;
        string continueButtonText = "Continue";
        Color continueButtonColor = Color.White;
        #endregion

        #region Initialization - Constructors, LoadContent
        /// <summary>
        /// Instantiates a new control screen object and initializes the class variables.
        /// </summary>
        public ControlScreen()
        {
            // These durations set how fast TransitionPosition moves, which drives the slide offset
            // in Draw.
            TransitionOnTime = TimeSpan.FromSeconds(0.2);
            TransitionOffTime = TimeSpan.FromSeconds(0.2);
        }
        /// <summary>
        /// Gets the content manager; this screen loads no content of its own.
        /// </summary>
        public override void LoadContent()
        {
            ContentManager content = ScreenManager.Game.Content;
        }
        #endregion Initialization
        #region HandleInput
        public override void HandleInput(InputState input)
        {
            PlayerIndex playerIndex;

            // The out parameter reports which pad actually pressed select, and that index is
            // passed on to Accepted.
            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                // Raise the accepted event, then exit the message box.
                if (Accepted != null)
                    Accepted(this, new PlayerIndexEventArgs(playerIndex));

                ExitScreen();
            }
        }


        #endregion HandleInput

        #region Draw

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;

            spriteBatch.Begin();
            spriteBatch.Draw(ScreenManager.blankTexture, new Rectangle(0, 0, ScreenManager.GraphicsDevice.Viewport.Width, ScreenManager.GraphicsDevice.Viewport.Height), Color.Black * 0.65f);
            // Squaring eases the slide, for example TransitionPosition 0.5 gives a progress of
            // 0.25.
            float progress = (float)Math.Pow(TransitionPosition, 2);
            // The scaled text size is subtracted so the text's bottom-right corner meets the
            // safe-area corner, for example text measuring 160x40 at scale 0.75 starts 120x30 back
            // from it.
            bottomRightCorner = new Vector2(ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Right, 
                ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Bottom) - (font.MeasureString(continueButtonText) * buttonTextScale);
            spriteBatch.DrawString(font, continueButtonText, bottomRightCorner, continueButtonColor, 0, Vector2.Zero, buttonTextScale, SpriteEffects.None, 0);
            // The button glyph sits 36 pixels left of and 20 pixels above the text's top-left
            // corner.
            spriteBatch.DrawString(SplashScreen.buttonFont, "'", bottomRightCorner + new Vector2(-36f, -20f), Color.White, 0, Vector2.Zero, buttonScale, SpriteEffects.None, 0);
            Vector2 centeringXY;
            {
                Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
                // Y divides by 2.2 rather than 2 to lift the image above center, for example (720
                // - 500) / 2.2 gives 100 instead of 110.
                centeringXY = new Vector2(
                    ((viewport.Width - SplashScreen.controllerLayout.Width) / 2),
                    (int)((ScreenManager.GraphicsDevice.Viewport.Height - SplashScreen.controllerLayout.Height) / 2.2f));
                // Slides left by up to 256 pixels when transitioning on, and right by up to 512 in
                // any other state.
                if(ScreenState == ScreenState.TransitionOn)
                    centeringXY.X -= (progress * 256);
                else
                    centeringXY.X += (progress * 512);
                spriteBatch.Draw(SplashScreen.controllerLayout, new Rectangle((int)centeringXY.X, (int)centeringXY.Y, SplashScreen.controllerLayout.Width, SplashScreen.controllerLayout.Height), Color.White);
                // Closes the batch opened at the start of Draw.
                spriteBatch.End();
            }
        }
        #endregion Draw
    }
}
