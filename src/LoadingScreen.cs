using System;
using System.Runtime;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using ElneNo;
using System.ComponentModel.Design;
namespace ElneNo
{
	/// <summary>
	/// Shown alone while the current screens exit, then replaced by screensToLoad.
	/// </summary>
	internal class LoadingScreen : GameScreen
	{
		private string backgroundName = "";
		private bool loadingIsSlow;
		private bool otherScreensAreGone;
		private GameScreen[] screensToLoad;
		private ContentManager content;
		private Texture2D backgroundTexture;
		bool secondThreadActive;

		private LoadingScreen (ScreenManager screenManager, bool loadingIsSlow, GameScreen[] screensToLoad)
		{
			this.loadingIsSlow = loadingIsSlow;
			this.screensToLoad = screensToLoad;

			// A zero transition makes this screen Active at once, so the wait depends only on the
			// other screens exiting.
			TransitionOnTime = TimeSpan.FromSeconds (0.0);
		}


		/// <summary>
		/// The constructor is private: loading screens should
		/// be activated via the static Load method instead.
		/// </summary>
		public static void Load (string background, ScreenManager screenManager, bool loadingIsSlow,
		                         PlayerIndex? controllingPlayer, params GameScreen[] screensToLoad)
		{
			// Tell all the current screens to transition off.
			foreach (GameScreen screen in screenManager.GetScreens())
				screen.ExitScreen ();

			// Create and activate the loading screen.
			LoadingScreen loadingScreen = new LoadingScreen (screenManager, loadingIsSlow, screensToLoad);
			screenManager.AddScreen (loadingScreen, controllingPlayer);
			// The background is set after AddScreen and loaded on the first Update.
			loadingScreen.backgroundName = background;
		}

		public static void Load (ScreenManager screenManager, bool loadingIsSlow,
				PlayerIndex? controllingPlayer, params GameScreen[] screensToLoad)
		{
			// Tell all the current screens to transition off.
			foreach (GameScreen screen in screenManager.GetScreens ())
				screen.ExitScreen ();

			// Create and activate the loading screen.
			LoadingScreen loadingScreen = new LoadingScreen (screenManager, loadingIsSlow, screensToLoad);

			screenManager.AddScreen (loadingScreen, controllingPlayer);
		}


		/// <summary>
		/// Updates the loading screen.
		/// </summary>
		public override void Update (GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
		{
			//set up a content manager for the background so we can load it without issues

			if (content == null) {
				// This is created here rather than in the constructor because ScreenManager is
				// only assigned by AddScreen.
				content = new ContentManager (ScreenManager.Game.Services, "Content");
			}
			// An empty name means no background. Once loaded, the texture is not loaded again.
			if (backgroundName != "" && backgroundTexture == null) {
				backgroundTexture = content.Load<Texture2D> (backgroundName);
			}

			base.Update (gameTime, otherScreenHasFocus, coveredByOtherScreen);

			// If all the previous screens have finished transitioning
			// off, it is time to actually perform the load.
			if (otherScreensAreGone) {

				// Removing itself first means the newly added screens are the only ones left.
				// RemoveScreen also drops it from this frame's pending updates.
				ScreenManager.RemoveScreen (this);

				foreach (GameScreen screen in screensToLoad) {
					// Null entries in screensToLoad are skipped.
					if (screen != null) {
						ScreenManager.AddScreen (screen, ControllingPlayer);
					}
				}

				// Once the load has finished, we use ResetElapsedTime to tell
				// the game loop that any time taken during loading should not
				// be added to the elapsed game time.
				ScreenManager.Game.ResetElapsedTime ();
			}
		}


		/// <summary>
		/// Draws the loading screen.
		/// </summary>
		public override void Draw (GameTime gameTime)
		{
			// If we are the only remaining active screen, that means
			// our previous screen completed its transition and removed
			// itself from the list.
			if (ScreenState == ScreenState.Active &&
					ScreenManager.GetScreens ().Length == 1) {
				// The flag is set here and acted on in the next Update, so at least one frame is
				// drawn with the loading screen alone before the load runs.
				otherScreensAreGone = true;
			}

			// The gameplay screen takes a while to load, so we display a loading
			// message while that is going on, but the menus load very quickly, and
			// it would look silly if we flashed this up for just a fraction of a
			// second while returning from the game to the menus. This parameter
			// tells us how long the loading is going to take, so we know whether
			// to bother drawing the message.
			if (loadingIsSlow) {
				SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
				SpriteFont font = ScreenManager.Font;

				// The progress value is appended with no separator.
				string message = "Loading..." + SplashScreen.loadingBarProgress;

				// Center the text in the viewport.
				Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
				Vector2 viewportSize = new Vector2 (viewport.Width, viewport.Height);
				Vector2 textSize = font.MeasureString (message);
				// For a 1280×720 viewport and 200×40 text, this gives (540, 340).
				Vector2 textPosition = (viewportSize - textSize) / 2;

				// Fade the text to black as it exits.
				Color textColor = Color.White * (TransitionAlpha / 255f);

				Rectangle backgroundCover = new Rectangle (0, 0, viewport.Width, viewport.Height);

				// The byte alpha is used as a gray level, so the background darkens as it fades
				// out. At 255 it is drawn unchanged.
				byte fade = TransitionAlpha;

				spriteBatch.Begin ();
				if (backgroundTexture != null) {
					spriteBatch.Draw (backgroundTexture,
									  backgroundCover,
									  new Color (fade, fade, fade));

				}
				// Draw the text.
				spriteBatch.DrawString (font, message, textPosition, textColor);

				spriteBatch.End ();
			}
		}


	}
}
