using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace ElneNo
{
	/// <summary>
	/// Keeps a stack of screens in which the last entry is the topmost. Screens are updated from
	/// top to bottom and drawn from bottom to top.
	/// </summary>
	public class ScreenManager : DrawableGameComponent
	{
		private List<GameScreen> screens = new List<GameScreen>();
		private List<GameScreen> screensToUpdate = new List<GameScreen>();
		private InputState input = new InputState();
		private SpriteBatch spriteBatch;
		private SpriteFont font;
		private SpriteFont fontSmall;
		private SpriteFont titleFont;
		private SpriteFont headingFont;
		/// <summary>
		/// This is null until LoadContent runs.
		/// </summary>
		public static Texture2D blankTexture;
		private bool isInitialized;
		private bool traceEnabled;
		public Matrix projection;

		public SpriteBatch SpriteBatch { get { return spriteBatch; } }
		public SpriteFont Font { get { return font; } }
		public SpriteFont FontSmall { get { return fontSmall; } }
		public SpriteFont TitleFont { get { return titleFont; } }
		public SpriteFont HeadingFont { get { return headingFont; } }
		public bool TraceEnabled { get { return traceEnabled; } set { traceEnabled = value; } }


		public ScreenManager (Game game)
			: base(game)
		{
		}


		/// <summary>
		/// Initializes the screen manager component.
		/// </summary>
		public override void Initialize ()
		{
			base.Initialize ();
			// This is set after base.Initialize, which runs LoadContent. Screens already in the
			// list are loaded there, and screens added later are loaded by AddScreen, so each is
			// loaded once.
			isInitialized = true;
		}

		/// <summary>
		/// Load your graphics content.
		/// </summary>
		protected override void LoadContent ()
		{
			// Load content belonging to the screen manager.
			ContentManager content = Game.Content;

			spriteBatch = new SpriteBatch (GraphicsDevice);
			font = content.Load<SpriteFont> ("menufont");
			fontSmall = content.Load<SpriteFont> ("menufontSmall");
			titleFont = content.Load<SpriteFont> ("titleFont");
			headingFont = content.Load<SpriteFont> ("headingFont");
			blankTexture = content.Load<Texture2D> ("blank");

			// Tell each of the screens to load their content.
			foreach (GameScreen screen in screens) {
				screen.LoadContent ();
			}
		}

		/// <summary>
		/// Unload your graphics content.
		/// </summary>
		protected override void UnloadContent ()
		{
			// Tell each of the screens to unload their content.
			foreach (GameScreen screen in screens) {
				screen.UnloadContent ();
			}
		}

		/// <summary>
		/// Allows each screen to run logic.
		/// </summary>
		public override void Update (GameTime gameTime)
		{
			// Read the keyboard and gamepad.
			input.Update ();

			// Make a copy of the master screen list, to avoid confusion if
			// the process of updating one screen adds or removes others.
			screensToUpdate.Clear ();

			foreach (GameScreen screen in screens) {
				screensToUpdate.Add (screen);
			}

			// When the game window is inactive, no screen receives input this frame.
			bool otherScreenHasFocus = !Game.IsActive;
			bool coveredByOtherScreen = false;

			// Loop as long as there are screens waiting to be updated.
			while (screensToUpdate.Count > 0) {
				// Pop the topmost screen off the waiting list.
				GameScreen screen = screensToUpdate [screensToUpdate.Count - 1];

				screensToUpdate.RemoveAt (screensToUpdate.Count - 1);

				// Update the screen.
				screen.Update (gameTime, otherScreenHasFocus, coveredByOtherScreen);

				// Screens that are TransitionOff or Hidden neither take input nor cover the
				// screens below them.
				if (screen.ScreenState == ScreenState.TransitionOn ||
						screen.ScreenState == ScreenState.Active) {
					// If this is the first active screen we came across,
					// give it a chance to handle input.
					if (!otherScreenHasFocus) {
						screen.HandleInput (input);

						// Only the topmost TransitionOn or Active screen gets input, and a popup
						// takes focus like any other screen.
						otherScreenHasFocus = true;
					}

					// If this is an active non-popup, inform any subsequent
					// screens that they are covered by it.
					if (!screen.IsPopup) {
						// Popups never set this flag, so the screen under a popup is still updated
						// as not covered.
						coveredByOtherScreen = true;
					}
				}
			}
			// Print debug trace?
			if (traceEnabled) {
				TraceScreens ();
			}

		}

		/// <summary>
		/// Collects the names of all the screens, for debugging.
		/// </summary>
		private void TraceScreens ()
		{
			List<string> screenNames = new List<string> ();

			foreach (GameScreen screen in screens) {
				screenNames.Add (screen.GetType ().Name);
			}
		}


		/// <summary>
		/// Tells each screen to draw itself.
		/// </summary>
		public override void Draw (GameTime gameTime)
		{
			// List order means later screens paint over earlier ones.
			foreach (GameScreen screen in screens) {
				if (screen.ScreenState == ScreenState.Hidden) {
					continue;
				}

				screen.Draw (gameTime);
			}
		}

		/// <summary>
		/// Adds a new screen to the screen manager.
		/// </summary>
		public void AddScreen (GameScreen screen, PlayerIndex? controllingPlayer)
		{
			screen.ControllingPlayer = controllingPlayer;
			screen.ScreenManager = this;
			screen.IsExiting = false;

			// If we have a graphics device, tell the screen to load content.
			if (isInitialized) {
				screen.LoadContent ();
			}

			// Appending makes this screen the topmost one, so it receives input from the next
			// Update.
			screens.Add (screen);
		}

		/// <summary>
		/// Removes a screen from the screen manager. You should normally
		/// use GameScreen.ExitScreen instead of calling this directly, so
		/// the screen can gradually transition off rather than just being
		/// instantly removed.
		/// </summary>
		public void RemoveScreen (GameScreen screen)
		{
			// If we have a graphics device, tell the screen to unload content.
			if (isInitialized) {
				screen.UnloadContent ();
			}

			screens.Remove (screen);
			// Dropping the screen from the pending list stops a screen removed during this frame's
			// Update loop from being updated after its removal.
			screensToUpdate.Remove (screen);
		}


		/// <summary>
		/// Expose an array holding all the screens. We return a copy rather
		/// than the real master list, because screens should only ever be added
		/// or removed using the AddScreen and RemoveScreen methods.
		/// </summary>
		public GameScreen[] GetScreens ()
		{
			// A copy lets callers exit or remove screens while they iterate, which they could not
			// do while enumerating the live list.
			return screens.ToArray ();
		}

		/// <summary>
		/// Helper draws a translucent black fullscreen sprite, used for fading
		/// screens in and out, and for darkening the background behind popups.
		/// </summary>
		public void FadeBackBufferToBlack (int alpha)
		{
			viewport = GraphicsDevice.Viewport;

			spriteBatch.Begin ();

			spriteBatch.Draw (blankTexture,
				new Rectangle (0, 0, viewport.Width, viewport.Height),
				Color.Black * ((float)alpha / 255));

			spriteBatch.End ();
		}

		public static Viewport viewport;
	}


}
