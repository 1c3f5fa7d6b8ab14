#region Using Statements
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace ElneNo
{
    /// <summary>
    /// Base class for screens that contain a menu of options. The user can
    /// move up and down to select an entry, or cancel to back out of the screen.
    /// </summary>
    abstract class MenuScreen : GameScreen
    {
        #region Fields

        List<MenuEntry> menuEntries = new List<MenuEntry>();
        /// <summary>
        /// Index into menuEntries. Up and down wrap around at both ends.
        /// </summary>
        int selectedEntry = 0;
        string menuTitle;

        #endregion

        #region Properties


        /// <summary>
        /// Gets the list of menu entries, so derived classes can add
        /// or change the menu contents.
        /// </summary>
        protected IList<MenuEntry> MenuEntries
        {
            get { return menuEntries; }
        }


        #endregion
        
        #region Initialization


        /// <summary>
        /// Constructor.
        /// </summary>
        public MenuScreen(string menuTitle)
        {
            this.menuTitle = menuTitle;

            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        #endregion

        #region Update and Draw


        /// <summary>
        /// Handles input for menu screens that follow the standard input style:
        /// </summary>
        public override void HandleInput(InputState input)
        {
            // Move to the previous menu entry?
            if (input.IsMenuUp(ControllingPlayer))
            {
                SplashScreen.soundBank.PlayCue("ButtonRollover");
                selectedEntry--;

                // Wrap to the last entry: with four entries, moving up from 0 gives 3.
                if (selectedEntry < 0)
                    selectedEntry = menuEntries.Count - 1;
            }

            // Move to the next menu entry?
            if (input.IsMenuDown(ControllingPlayer))
            {
                SplashScreen.soundBank.PlayCue("ButtonRollover");
                selectedEntry++;

                // Wrap back to the top: with four entries, moving down from 3 gives 0.
                if (selectedEntry >= menuEntries.Count)
                    selectedEntry = 0;
            }

            // Receives the pad that actually pressed the button, which matters when
            // ControllingPlayer is null and any pad may drive the menu.
            PlayerIndex playerIndex;

            // Accept or cancel the menu? 
            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                SplashScreen.soundBank.PlayCue("ButtonSelection");
                OnSelectEntry(selectedEntry, playerIndex);
            }
            else if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
            {
                SplashScreen.soundBank.PlayCue("ButtonSelection");
                OnCancel(playerIndex);
            }
        }


        /// <summary>
        /// Handler for when the user has chosen a menu entry.
        /// </summary>
        protected virtual void OnSelectEntry(int entryIndex, PlayerIndex playerIndex)
        {
            menuEntries[selectedEntry].OnSelectEntry(playerIndex);
        }


        /// <summary>
        /// Handler for when the user has cancelled the menu.
        /// </summary>
        protected virtual void OnCancel(PlayerIndex playerIndex)
        {
            // Cancelling any menu clears the pause-help flag that PauseMenuScreen sets before
            // opening the help screen.
            GameplayScreen.pauseScreenActive = false;
            ExitScreen();
        }


        /// <summary>
        /// Helper overload makes it easy to use OnCancel as a MenuEntry event handler.
        /// </summary>
        protected void OnCancel(object sender, PlayerIndexEventArgs e)
        {
            OnCancel(e.PlayerIndex);
        }


        /// <summary>
        /// Updates the menu.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // Update each nested MenuEntry object.
            for (int i = 0; i < menuEntries.Count; i++)
            {
                // Only an active screen shows a highlighted entry, so a covered or transitioning
                // menu shows none.
                bool isSelected = IsActive && (i == selectedEntry);
                menuEntries[i].Update(this, isSelected, gameTime);
            }
        }


        /// <summary>
        /// Draws the menu.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.TitleFont;
            // Entries start a third of the way across and down. With integer division, 1280x720
            // gives (426, 240).
            Vector2 position = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 3, (ScreenManager.GraphicsDevice.Viewport.Height / 3));

            // Squaring eases the slide. At TransitionPosition 0.5 the offset is 0.25, which moves
            // the menu 64 px when coming on and 128 px when going off.
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            // The menu enters from the left and leaves to the right, travelling twice as far when
            // leaving.
            if (ScreenState == ScreenState.TransitionOn)
                position.X -= transitionOffset * 256;
            else
                position.X += transitionOffset * 512;

            // Draw each menu entry in turn.
            spriteBatch.Begin();
            
            for (int i = 0; i < menuEntries.Count; i++)
            {
                MenuEntry menuEntry = menuEntries[i];

                bool isSelected = IsActive && (i == selectedEntry);
                menuEntry.Draw(this, position, isSelected, gameTime);

                // Entries stack by each entry's own height, so they can differ in size.
                position.Y += menuEntry.GetHeight(this);
            }

            // Make the menu slide into place during transitions, using a
            // power curve to make things look more interesting (this makes
            // the movement slow down as it nears the end).

            // Draw the menu title centered on the screen
            Vector2 titlePosition = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2, (ScreenManager.GraphicsDevice.Viewport.Height / 5));
            Vector2 titleOrigin = font.MeasureString(menuTitle) / 2;
            // TransitionAlpha is scaled by 1/255 here, so the title fades together with the
            // screen.
            Color titleColor = new Color(255, 255, 255) * (TransitionAlpha / 255f);
            float titleScale = 1f;

            // The title lifts by up to 100 px during a transition.
            titlePosition.Y -= transitionOffset * 100;

            spriteBatch.DrawString(font, menuTitle, titlePosition, titleColor, 0,
                                   titleOrigin, titleScale, SpriteEffects.None, 0);


            spriteBatch.End();
        }


#endregion
    }
}
