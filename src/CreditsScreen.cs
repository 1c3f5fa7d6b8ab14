/*
 * Shows a two-page credits screen. Draw renders a title, a continue prompt at the lower-right of
 * the title-safe area, a footer at the lower-left, and a column of headings and entries chosen by
 * pageNumber. HandleInput advances that page. The only state the two share is pageNumber, which
 * HandleInput moves from 0 to 1 on the first menu-select press and which Draw reads each frame to
 * pick the page. A second press calls ExitScreen, and the title and column then slide out over the
 * 0.2 second transition-off.
 */
using System;
using System.IO.IsolatedStorage;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace ElneNo
{
	/// <summary>
	/// Derives from GameScreen, which supplies the ScreenManager, TransitionPosition,
	/// TransitionAlpha, ScreenState, ControllingPlayer and ExitScreen members used below.
	/// </summary>
	internal class CreditsScreen : GameScreen
	{
		/// <summary>
		/// Scratch text reused for every string drawn in Draw. It is overwritten before each use,
		/// so its value between frames does not matter.
		/// </summary>
		string message;
		/// <summary>
		/// Top-left point of the continue text, recomputed each Draw so that the text's scaled size
		/// ends exactly at the bottom-right corner of the title-safe area.
		/// </summary>
		Vector2 bottomRightCorner;
		/// <summary>
		/// Current credits page: 0 shows the role list, 1 shows the thanks, sources and legal
		/// lines. No other value is ever set, and any other value would draw only the title, prompt
		/// and footer.
		/// </summary>
		int pageNumber = 0;


		/// <summary>
		/// Raised on every menu-select press, before the page changes, with the index of the player
		/// who pressed, so it fires on both pages and not only when leaving.
		/// </summary>
		public event EventHandler<PlayerIndexEventArgs> Accepted;

		/// <summary>
		/// Scale for the single glyph drawn with the splash screen's button font beside the
		/// continue text.
		/// </summary>
		float buttonScale = 0.4f;
		float buttonTextScale = 0.75f;
		/// <summary>
		/// Label of the bottom-right prompt. Its measured size times buttonTextScale decides where
		/// both the prompt and its glyph are placed.
		/// </summary>
		string backButtonText = "Continue";
		Color continueButtonColor = Color.White;


		public CreditsScreen ()
		{
			// These 0.2 second times set how long the slide offsets in Draw take to run from full
			// to zero and back.
			TransitionOnTime = TimeSpan.FromSeconds (0.2);
			TransitionOffTime = TimeSpan.FromSeconds (0.2);

		}

		public override void LoadContent ()
		{
			ContentManager content = ScreenManager.Game.Content;
		}

		public override void HandleInput (InputState input)
		{
			PlayerIndex playerIndex;

			// Only a menu-select press does anything here, so other input leaves the page
			// unchanged.
			if (input.IsMenuSelect (ControllingPlayer, out playerIndex)) {
				if (Accepted != null) {
					Accepted (this, new PlayerIndexEventArgs (playerIndex));
				}
				// The first press moves to page 1 and the second starts the exit transition. After
				// that, the screen manager passes no more input, because it only hands input to
				// screens that are transitioning on or active.
				if (pageNumber == 0) {
					pageNumber++;
				}
				else {
					this.ExitScreen ();
				}
					

				return;
			}
		}
		public override void Draw (GameTime gameTime)
		{
			SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
			SpriteFont font = ScreenManager.Font;
			SpriteFont titleFont = ScreenManager.TitleFont;


			// Make the menu slide into place during transitions, using a
			// power curve to make things look more interesting (this makes
			// the movement slow down as it nears the end).
			spriteBatch.Begin ();

			message = "Credits";

			// Squaring TransitionPosition makes the offsets shrink fast near the end. For example,
			// a position of 0.5 gives 0.25, which moves the title up 25 pixels and shifts the
			// credit column by 64 or 128 pixels.
			float transitionOffset = (float)Math.Pow (TransitionPosition, 2);
			
			// Draw each menu entry in turn.
				Viewport menuViewport = ScreenManager.GraphicsDevice.Viewport;
				// Draw each menu entry in turn.
				Vector2 position = new Vector2 (menuViewport.Width / 2, (float)(ScreenManager.GraphicsDevice.Viewport.Height / 5));
				// Set up some coordinates for the menu entries.

				// menu text source origin
				Vector2 origin = titleFont.MeasureString (message) / 2;
				// menu text color 
				Color color = Color.White * (TransitionAlpha / 255f);
				//menu text scale
				float scale = 1;

				// Move this selection up a bit.
				position.Y -= transitionOffset * 100;

				// Draw the menu entry.
				spriteBatch.DrawString (titleFont, message, position, color, 0,
						 origin, scale, SpriteEffects.None, 0);

			// Subtracting the scaled text size from the safe area's corner right- and
			// bottom-aligns the prompt. For text measuring 160 by 40 at scale 0.75, it starts 120
			// pixels left of and 30 pixels above the corner.
			bottomRightCorner = new Vector2 (ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Right, ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Bottom) - font.MeasureString (backButtonText) * buttonTextScale;
			

			spriteBatch.DrawString (font, backButtonText, bottomRightCorner, continueButtonColor,
				                       0, Vector2.Zero, buttonTextScale, SpriteEffects.None, 0);

			// The glyph is offset 36 pixels left of and 20 pixels above the prompt's top-left, so
			// it sits just before the label.
			spriteBatch.DrawString (SplashScreen.buttonFont, "'", bottomRightCorner + new Vector2 (-36, -20), Color.White,
										   0, Vector2.Zero, buttonScale, SpriteEffects.None, 0);

			// The footer text is drawn at the left edge of the title-safe area and raised by its
			// own scaled height, so its bottom edge rests on the safe area's bottom.
			string kotk = "zephyrgames.example";
			spriteBatch.DrawString (font, kotk, new Vector2 (ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Left,
				                     ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Bottom - font.MeasureString (kotk).Y * buttonTextScale), Color.White,
				                       0, Vector2.Zero, buttonTextScale, SpriteEffects.None, 0);

				// Draw the menu entry.
			Color ecolor = Color.MediumTurquoise; //Theme is Teal/Blue
			float escale = 0.8f;
			// The column's start point sits at 1/3.5 of the viewport width and 1/3.8 of the height
			// plus 5. For example, a 1280 by 720 viewport gives about (365.7, 194.5).
			Vector2 eposition = new Vector2 (ScreenManager.GraphicsDevice.Viewport.Width / 3.5f, (ScreenManager.GraphicsDevice.Viewport.Height / 3.8f) + 5);

			// animate
			if (this.ScreenState == ScreenState.TransitionOn) {
				eposition.X -= transitionOffset * 256;
			}
			else {
				eposition.X += transitionOffset * 512;
			}
			// Both pages draw headings at scale 0.8 in turquoise and entries at 0.7 in light steel
			// blue. Lines step down 30 pixels, and a new heading adds 47 or 50 pixels.
			switch (pageNumber) {
			case 0: 
				message = "Design, Programming, Animation, Art & Audio";
				// Draw the menu entry.
				spriteBatch.DrawString (font, message, eposition, ecolor, 0, Vector2.Zero, escale, SpriteEffects.None, 0);
				eposition = eposition + new Vector2 (0, 30);
				message = "Alex Marlow";
				escale = 0.7f;
				ecolor = Color.LightSteelBlue;
				
				spriteBatch.DrawString (font, message, eposition, ecolor, 0, Vector2.Zero, escale, SpriteEffects.None, 0);

				eposition = eposition + new Vector2 (0, 47);
				message = "Cover Art";
				escale = 0.8f;
				ecolor = Color.MediumTurquoise;
				// Draw the menu entry.
				spriteBatch.DrawString (font, message, eposition, ecolor, 0, Vector2.Zero, escale, SpriteEffects.None, 0);
				eposition = eposition + new Vector2 (0, 30);
				message = "Sam Porter";
				escale = 0.7f;
				ecolor = Color.LightSteelBlue;
				// Draw the menu entry.
				spriteBatch.DrawString (font, message, eposition, ecolor, 0, Vector2.Zero, escale, SpriteEffects.None, 0);

				eposition = eposition + new Vector2 (0, 50);
				message = "Testing & Feedback";
				escale = 0.8f;
				ecolor = Color.MediumTurquoise;
				// Draw the menu entry.
				spriteBatch.DrawString (font, message, eposition, ecolor, 0, Vector2.Zero, escale, SpriteEffects.None, 0);

				eposition = eposition + new Vector2 (0, 30);
				message = "Nora & Felix Marlow, Owen & Paul Becker, Victor Lane,";
				escale = 0.7f;
				ecolor = Color.LightSteelBlue;
				
				spriteBatch.DrawString (font, message, eposition, ecolor, 0, Vector2.Zero, escale, SpriteEffects.None, 0);

				eposition = eposition + new Vector2 (0, 30);
				message = "Laura Finch, Peter Hale, Marcus Reed, Tina Brooks,";
				escale = 0.7f;
				ecolor = Color.LightSteelBlue;
				
				spriteBatch.DrawString (font, message, eposition, ecolor, 0, Vector2.Zero, escale, SpriteEffects.None, 0);

				eposition = eposition + new Vector2 (0, 30);
				message = "Gavin, Simon & Julia Thorne, Mark Ellis, Owen & Rosa Vance,";
				escale = 0.7f;
				ecolor = Color.LightSteelBlue;
				// Draw the menu entry.
				spriteBatch.DrawString (font, message, eposition, ecolor, 0, Vector2.Zero, escale, SpriteEffects.None, 0);

				eposition = eposition + new Vector2 (0, 30);
				message = "Terrell Ward, Kelsey & Ryan Ortega, Carter & Emma Shaw,";
				escale = 0.7f;
				ecolor = Color.LightSteelBlue;
				// Draw the menu entry.
				spriteBatch.DrawString (font, message, eposition, ecolor, 0, Vector2.Zero, escale, SpriteEffects.None, 0);

				eposition = eposition + new Vector2 (0, 30);
				message = "Ezra Molina Jr, Kevin Harper, Luke & Benny Costa, App Hub";
				escale = 0.7f;
				ecolor = Color.LightSteelBlue;
				// Draw the menu entry.
				spriteBatch.DrawString (font, message, eposition, ecolor, 0, Vector2.Zero, escale, SpriteEffects.None, 0);
				eposition = eposition + new Vector2 (0, 30);
				message = "members: Grumpy Gramps, Wizard42, Stone Circle & QWXZPLM.";

				escale = 0.7f;
				ecolor = Color.LightSteelBlue;
				// Draw the menu entry.
				spriteBatch.DrawString (font, message, eposition, ecolor, 0, Vector2.Zero, escale, SpriteEffects.None, 0);
				break;
			case 1: 
				// Draw the menu entry.
				Viewport eviewport = ScreenManager.GraphicsDevice.Viewport;
				// Page 1 rebuilds its start point from the viewport without the slide offset, 15
				// pixels higher than page 0, so this page does not slide during transitions.
				eposition = new Vector2 (eviewport.Width / 3.5f, (ScreenManager.GraphicsDevice.Viewport.Height / 3.8f) - 10);
				message = "Special Thanks";
				escale = 0.8f;
				ecolor = Color.MediumTurquoise;
				// Draw the menu entry.
				spriteBatch.DrawString (font, message, eposition, ecolor, 0, Vector2.Zero, escale, SpriteEffects.None, 0);
				eposition = eposition + new Vector2 (0, 30);
				message = "To my family Nora, Felix and Maya for their love and support.";
				escale = 0.7f;
				ecolor = Color.LightSteelBlue;
				// Draw the menu entry.
				spriteBatch.DrawString (font, message, eposition, ecolor, 0, Vector2.Zero, escale, SpriteEffects.None, 0);

				eposition = eposition + new Vector2 (0, 30);
				message = "To my longtime friend Victor Lane for his encouragement and advice.";
				escale = 0.7f;
				ecolor = Color.LightSteelBlue;
				// Draw the menu entry.
				spriteBatch.DrawString (font, message, eposition, ecolor, 0, Vector2.Zero, escale, SpriteEffects.None, 0);
				eposition = eposition + new Vector2 (0, 30);
				message = "To Sam Porter for offering his time and talent when I really needed it.";
				escale = 0.7f;
				ecolor = Color.LightSteelBlue;
				// Draw the menu entry.
				spriteBatch.DrawString (font, message, eposition, ecolor, 0, Vector2.Zero, escale, SpriteEffects.None, 0);
				eposition = eposition + new Vector2 (0, 30);
				message = "To the XNA Dev Team and App Hub Community who made this game possible.";
				escale = 0.7f;
				ecolor = Color.LightSteelBlue;
				// Draw the menu entry.
				spriteBatch.DrawString (font, message, eposition, ecolor, 0, Vector2.Zero, escale, SpriteEffects.None, 0);

				eposition = eposition + new Vector2 (0, 50);
				message = "Background Images";
				escale = 0.8f;
				ecolor = Color.MediumTurquoise;
				// Draw the menu entry.
				spriteBatch.DrawString (font, message, eposition, ecolor, 0, Vector2.Zero, escale, SpriteEffects.None, 0);

				// This second heading is drawn 400 pixels to the right on the same row, and
				// eposition only advances after both headings are drawn.
				message = "Fonts & Code Samples";
				escale = 0.8f;
				ecolor = Color.MediumTurquoise;
				// Draw the menu entry.
				spriteBatch.DrawString (font, message, eposition  + new Vector2 (400, 0), ecolor, 0, Vector2.Zero, escale, SpriteEffects.None, 0);
				eposition = eposition + new Vector2 (0, 30);



				message = "Licensed through Shutterstock";
				escale = 0.7f;
				ecolor = Color.LightSteelBlue;
				// Draw the menu entry.
				spriteBatch.DrawString (font, message, eposition, ecolor, 0, Vector2.Zero, escale, SpriteEffects.None, 0);

				// Shares the row with the entry on its left, sitting under the right-hand heading.
				message = "Licensed through Microsoft";
				escale = 0.7f;
				ecolor = Color.LightSteelBlue;
				// Draw the menu entry.
				spriteBatch.DrawString (font, message, eposition + new Vector2 (400, 0), ecolor, 0, Vector2.Zero, escale, SpriteEffects.None, 0);

				eposition = eposition + new Vector2 (0, 50);
				message = "Music & Audio";
				escale = 0.8f;
				ecolor = Color.MediumTurquoise;
				// Draw the menu entry.
				spriteBatch.DrawString (font, message, eposition, ecolor, 0, Vector2.Zero, escale, SpriteEffects.None, 0);
				eposition = eposition + new Vector2 (0, 30);
				message = "Licensed through ShockwaveSound, SoundDog, Sound Ideas & Microsoft";

				escale = 0.7f;
				ecolor = Color.LightSteelBlue;
				// Draw the menu entry.
				spriteBatch.DrawString (font, message, eposition, ecolor, 0, Vector2.Zero, escale, SpriteEffects.None, 0);

				eposition = eposition + new Vector2 (0, 50);
				message = "Legal";
				escale = 0.8f;
				ecolor = Color.MediumTurquoise;
				// Draw the menu entry.
				spriteBatch.DrawString (font, message, eposition, ecolor, 0, Vector2.Zero, escale, SpriteEffects.None, 0);

				eposition = eposition + new Vector2 (0, 30);
				message = "Kick'n It! and Zephyr are trademarks of Alex Marlow";
				escale = 0.7f;
				ecolor = Color.LightSteelBlue;
				// Draw the menu entry.
				spriteBatch.DrawString (font, message, eposition, ecolor, 0, Vector2.Zero, escale, SpriteEffects.None, 0);

				eposition = eposition + new Vector2 (0, 30);
				message = "This work is copyright 2011 by Alex Marlow.  All rights reserved.";
				escale = 0.7f;
				ecolor = Color.LightSteelBlue;
				// Draw the menu entry.
				spriteBatch.DrawString (font, message, eposition, ecolor, 0, Vector2.Zero, escale, SpriteEffects.None, 0);

				break;
			}
			// Closes the single batch begun at the top, inside which every string in this method
			// is drawn.
			spriteBatch.End ();
		}




	}
}
