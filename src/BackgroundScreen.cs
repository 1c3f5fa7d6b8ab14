/*
 * A full-screen backdrop that sits behind the menu screens. The texture is taken from SplashScreen
 * when content loads, and each draw clears to black and then stretches that texture over the whole
 * viewport. The texture's brightness follows the screen's transition, so it fades in from black
 * and back out.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace ElneNo
{
    class BackgroundScreen : GameScreen
    {
        #region Fields

        ContentManager content;
        Texture2D backgroundTexture;

        #endregion

        #region Initialization

        public BackgroundScreen()
        {
            // Both fades last half a second, so the tint in Draw ramps between black and full
            // brightness over that span.
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        public override void LoadContent()
        {
            // The manager is created only once, so calling LoadContent again reuses it.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            // The texture is taken from SplashScreen rather than loaded through this manager, so
            // the Unload below does not release it.
            backgroundTexture = SplashScreen.Background_Menu;
            
        }

        public override void UnloadContent()
        {
            content.Unload();
        }

        #endregion

        #region Update and Draw

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Passing false for coveredByOtherScreen keeps the backdrop from transitioning off
            // while menus are stacked on top of it.
            base.Update(gameTime, otherScreenHasFocus, false);
        }

        /// <summary>
        /// Draws the background screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            ScreenManager.GraphicsDevice.Clear(Color.Black);
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Rectangle fullscreen = new Rectangle(0, 0, viewport.Width, viewport.Height);
            byte fade = TransitionAlpha;

            spriteBatch.Begin();

            // TransitionAlpha runs from 0 to 255 and is used for all three color channels. For
            // example, 128 draws the texture at about half brightness over the black clear.
            spriteBatch.Draw(backgroundTexture, fullscreen, new Color((int)fade, (int)fade, (int)fade));

            spriteBatch.End();
        }

        #endregion
    }
}
