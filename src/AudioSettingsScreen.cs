/*
 * Lets the player adjust music volume, sound-effect volume and vibration with the left thumbstick,
 * hear each change at once, and then accept or restore defaults. All settings live in static
 * fields on SplashScreen, which this screen reads and writes directly. The constructor raises
 * music to its full chosen level. HandleInput runs each update and handles the accept button (save
 * if changed, lower the music, exit) and the X button (restore defaults). It then calls
 * ManageStickInput for selection and value changes, and plays sample cues while Sound is selected.
 * Draw renders the title, button hints, labels and volume bars from the same shared values every
 * frame.
 */
#region Using Statements

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Globalization;
using Highscores2;

#endregion

namespace ElneNo {
    /// <summary>
    /// Keeps no copy of the volumes, so every edit changes the game-wide SplashScreen state
    /// immediately; only the saved* fields on SplashScreen hold the last persisted values.
    /// </summary>
    class AudioSettingsScreen : GameScreen {
        /// <summary>
        /// Declaration order is on-screen order: stick-up decrements the value and the clamp uses
        /// 0..lastMenuOption, so Music (0) is the top entry and Vibration (2) the bottom.
        /// </summary>
        private enum MenuOption {
            Music,
            Audio,
            Vibration
        }

        #region Fields

        private MenuOption selectedEntry = MenuOption.Music;
        /// <summary>
        /// Must match the highest MenuOption value; a new enum entry above 2 would be unreachable
        /// by the stick until this is raised.
        /// </summary>
        private int lastMenuOption = 2;

        /// <summary>
        /// Counts updates while Sound is selected. Starting at 35 with a limit of 75, the first cue
        /// plays 40 updates after Sound is first selected, then one every 75. The count is kept
        /// when the selection moves away.
        /// </summary>
        private int soundDelayCounter = 35;
        private int maxSoundDelay = 75;

        /// <summary>
        /// buttonScale sizes the controller glyphs drawn with SplashScreen.buttonFont;
        /// buttonTextScale sizes the button label text.
        /// </summary>
        private float buttonScale = .4f;
        private float buttonTextScale = .75f;

        /// <summary>
        /// Holds the record built on the most recent save; it is only assigned in HandleInput.
        /// </summary>
        private Highscore currentSave = null;

        private string resetButtonText = "Restore Defaults";
        private string continueButtonText = "Accept";
        private string message;

        private Vector2 bottomRightCorner;
        private Color continueButtonColor = Color.White;

        /// <summary>
        /// Text shown beside the Vibration label, kept in step with SplashScreen.vibrationActive by
        /// the constructor, the reset handler and the stick handler.
        /// </summary>
        private string vibrationState = "On";

        /// <summary>
        /// Previous and current pad states are compared so stick moves act only on the update where
        /// the stick crosses the threshold.
        /// </summary>
        GamePadState lastGamePadState = new GamePadState();
        GamePadState currentGamePadState = new GamePadState();

        #endregion

        #region Initialize
        /// <summary>
        /// Sets music to the full chosen level instead of the lowered menu level, so changes are
        /// heard as they will sound in play; the accept path in HandleInput lowers it again.
        /// </summary>
        public AudioSettingsScreen() {
            TransitionOnTime = TimeSpan.FromSeconds(.2);
            TransitionOffTime = TimeSpan.FromSeconds(.2);

            SplashScreen.lowMusicVolume = SplashScreen.maxMusicVolume;
            SplashScreen.musicVolume = SplashScreen.maxMusicVolume;
            SplashScreen.musicCategory.SetVolume(SplashScreen.maxMusicVolume);
            SplashScreen.fxCategory.SetVolume(SplashScreen.maxFxVolume);
            SplashScreen.applauseCategory.SetVolume(SplashScreen.maxFxVolume);
            SplashScreen.fxVolume = SplashScreen.maxFxVolume;
            SplashScreen.applauseVolume = SplashScreen.maxFxVolume;

            // vibrationState starts as "On", so only the off case needs setting here.
            if(SplashScreen.vibrationActive == false)
                vibrationState = "Off";
        }
        #endregion

        #region Events

        /// <summary>
        /// Each event is raised before this screen applies its own handling, and is null-checked so
        /// the screen works with no subscribers.
        /// </summary>
        public event EventHandler<PlayerIndexEventArgs> Accepted;
        public event EventHandler<PlayerIndexEventArgs> Reset;
        public event EventHandler<PlayerIndexEventArgs> MenuDown;
        public event EventHandler<PlayerIndexEventArgs> MenuUp;
        public event EventHandler<PlayerIndexEventArgs> MenuRight;
        public event EventHandler<PlayerIndexEventArgs> MenuLeft;

        #endregion

        #region Load Graphics Content

        public override void LoadContent() {
            ContentManager content = ScreenManager.Game.Content;
        }

        #endregion

        #region Handle Input
        /// <summary>
        /// Responds to user input, changing the selected entry and accepting
        /// or cancelling the message box.
        /// </summary>
        public override void HandleInput(InputState input) {
            PlayerIndex playerIndex;
            // We pass in our ControllingPlayer, which will either be null (to
            // accept input from any player) or a valid index. If we pass in a
            // valid index, only that player can move the menu.
            
            if (input.IsMenuSelect(ControllingPlayer, out playerIndex)) {
                // Subscribers run before the save below, so they still see the old saved* values
                // on SplashScreen.
                if (Accepted != null)
                    Accepted(this, new PlayerIndexEventArgs(playerIndex));

                // Writes only when a live value differs from its saved copy, so accepting
                // unchanged settings causes no storage work.
                if ((SplashScreen.maxMusicVolume != SplashScreen.savedMaxMusicVolume) ||
                    (SplashScreen.maxFxVolume != SplashScreen.savedMaxFxVolume) ||
                    (SplashScreen.vibrationActive != SplashScreen.savedVibrationActive)) {
                    // Save the new audio settings
                    if (!SplashScreen.highScoreDiskAborted) {
                        // Vibration is packed into the fx-volume text by adding 100 when it is
                        // off. With maxFxVolume 0.6 and vibration off, the value is 100.6 and is
                        // written as "100.6"; the invariant culture keeps the dot separator
                        // whatever the locale.
                        int vibrationOffset = 0;
                        if (!SplashScreen.vibrationActive) {
                            vibrationOffset = 100;
                        }
                        // Incremented before every save and passed as the record's score, so each
                        // new settings record carries a higher value than the last.
                        SplashScreen.savedAudioSettingsScore++;
                        // Music volume is stored as an int of ten times its value, with the cast
                        // truncating toward zero: 1.0 is stored as 10.
                        currentSave = new Highscore(new DateTime(Timing.NowTicks),
                                                     "Game Settings", "Audio Settings",
                                                     SplashScreen.savedAudioSettingsScore,
                                                     (int)(SplashScreen.maxMusicVolume * 10),
                                                     (SplashScreen.maxFxVolume + vibrationOffset).ToString(CultureInfo.InvariantCulture));
                        Storage.Instance.AddHighscore(currentSave, false);

                        // When StartSaving returns false, ReselectStorage is called to pick
                        // storage again.
                        if (!Storage.Instance.StartSaving())
                            Storage.Instance.ReselectStorage();
                    }
                    // The low music level is 40 percent of the chosen maximum: a maximum of 1.0
                    // gives 0.4.
                    SplashScreen.defaultLowMusicVolume = SplashScreen.maxMusicVolume * 0.4f;
                    SplashScreen.lowMusicVolume = SplashScreen.defaultLowMusicVolume;
                    // The saved copies are updated even when the disk write was skipped, so the
                    // next accept compares against what the player just confirmed.
                    SplashScreen.savedMaxMusicVolume = SplashScreen.maxMusicVolume;
                    SplashScreen.savedMaxFxVolume = SplashScreen.maxFxVolume;
                    SplashScreen.savedVibrationActive = SplashScreen.vibrationActive;
                }

                // Make sure audio will now pay attention to the settings
                SplashScreen.lowMusicVolume = SplashScreen.defaultLowMusicVolume;
                SplashScreen.musicVolume = SplashScreen.lowMusicVolume;
                SplashScreen.musicCategory.SetVolume(SplashScreen.lowMusicVolume);

                // Called last, after all shared state has been updated.
                ExitScreen();
            }

            // Restores defaults only in the live values and leaves the saved* copies alone. The
            // defaults are persisted on a later accept only if they differ from what was saved.
            if (input.IsXButton(ControllingPlayer, out playerIndex)) {
                if (Reset != null)
                    Reset(this, new PlayerIndexEventArgs(playerIndex));

                SplashScreen.maxMusicVolume = SplashScreen.defaultMaxMusicVolume;
                SplashScreen.lowMusicVolume = SplashScreen.maxMusicVolume;
                SplashScreen.musicVolume = SplashScreen.maxMusicVolume;
                SplashScreen.musicCategory.SetVolume(SplashScreen.maxMusicVolume);
                SplashScreen.maxFxVolume = SplashScreen.defaultMaxFxVolume;
                SplashScreen.fxVolume = SplashScreen.maxFxVolume;
                SplashScreen.applauseVolume = SplashScreen.maxFxVolume;
                SplashScreen.fxCategory.SetVolume(SplashScreen.maxFxVolume);
                SplashScreen.applauseCategory.SetVolume(SplashScreen.maxFxVolume);
                SplashScreen.vibrationActive = true;
                vibrationState = "On";
            }

            // Stick handling runs on every update, after both button checks.
            ManageStickInput();

            // Entertain this users with the amazing sounds of our game!
            if (selectedEntry == MenuOption.Audio) {
                soundDelayCounter++;
                if (soundDelayCounter == maxSoundDelay) {
                    soundDelayCounter = 0;
                    // Next(3) returns 0, 1 or 2, so one of the three cues always plays.
                    switch (GameplayScreen.random.Next(3)) {
                        case 0:
                               SplashScreen.soundBank.PlayCue("Kick"); break;
                        case 1:
                               SplashScreen.soundBank.PlayCue("Hit"); break;
                        case 2:
                               SplashScreen.soundBank.PlayCue("Trick"); break;
                    }
                }
            }

        }

        /// <summary>
        /// Acts only on the update where the stick crosses 0.1, so holding the stick moves one
        /// step, not one per frame. One axis must be inside the 0.1 dead zone before the other is
        /// read, so diagonal pushes do nothing.
        /// </summary>
        private void ManageStickInput() {
            // Let the user scroll through menu options
            lastGamePadState = currentGamePadState;
            currentGamePadState = GamePad.GetState(ControllingPlayer.Value);
            if (currentGamePadState.IsConnected) {
                if (Math.Abs(currentGamePadState.ThumbSticks.Left.X) < .1f) {
                    if ((currentGamePadState.ThumbSticks.Left.Y > .1f) &&
                        (lastGamePadState.ThumbSticks.Left.Y < .1f)) {
                        // Up decrements toward Music. At Music, 0 - 1 is -1, and the clamp returns
                        // it to 0.
                        selectedEntry--;
                        // The clamp is done in float and cast back, keeping the selection from
                        // Music (0) to Vibration (2). lastMenuOption is the index of the last
                        // option, not how many options there are.
                        selectedEntry = (MenuOption)MathHelper.Clamp((float)selectedEntry, 0f, (float)lastMenuOption);
                    } else if ((currentGamePadState.ThumbSticks.Left.Y < -.1f) &&
                        (lastGamePadState.ThumbSticks.Left.Y > -.1f)) {
                        // Down increments toward Vibration. At Vibration, 2 + 1 is 3, and the
                        // clamp returns it to 2.
                        selectedEntry++;
                        selectedEntry = (MenuOption)MathHelper.Clamp((float)selectedEntry, 0f, (float)lastMenuOption);
                    }

                // Go left/right through menu options (where applicable)
                } else if (Math.Abs(currentGamePadState.ThumbSticks.Left.Y) < .1f) {
                    if ((currentGamePadState.ThumbSticks.Left.X > .1f) &&
                        (lastGamePadState.ThumbSticks.Left.X < .1f)) {
                        // Right raises a volume by 0.2 or turns vibration on.
                        switch (selectedEntry) {
                            case MenuOption.Music:
                                // Steps of 0.2 are clamped to 0..maxPossibleVolume. If the limit
                                // is 1.0, then 0.8 becomes 1.0, and a further push gives 1.2,
                                // which clamps back to 1.0.
                                SplashScreen.maxMusicVolume += .2f;
                                SplashScreen.maxMusicVolume = MathHelper.Clamp(SplashScreen.maxMusicVolume,
                                                                               0,
                                                                               SplashScreen.maxPossibleVolume);
                                // The current and low levels follow the maximum so the new music
                                // level is heard at once.
                                SplashScreen.lowMusicVolume = SplashScreen.maxMusicVolume;
                                SplashScreen.musicVolume = SplashScreen.maxMusicVolume;
                                SplashScreen.musicCategory.SetVolume(SplashScreen.maxMusicVolume);
                            break;
                            case MenuOption.Audio:
                                SplashScreen.maxFxVolume += .2f;
                                SplashScreen.maxFxVolume = MathHelper.Clamp(SplashScreen.maxFxVolume,
                                                                               0,
                                                                               SplashScreen.maxPossibleVolume);
                                // Effects and applause share the single fx value and are always
                                // set together.
                                SplashScreen.fxCategory.SetVolume(SplashScreen.maxFxVolume);
                                SplashScreen.applauseCategory.SetVolume(SplashScreen.maxFxVolume);
                                SplashScreen.fxVolume = SplashScreen.maxFxVolume;
                                SplashScreen.applauseVolume = SplashScreen.maxFxVolume;
                            break;
                            case MenuOption.Vibration:
                                // Right always sets On and left always sets Off rather than
                                // toggling, so repeated pushes leave the value unchanged.
                                SplashScreen.vibrationActive = true;
                                vibrationState = "On";
                            break;
                        }
                    } else if ((currentGamePadState.ThumbSticks.Left.X < -.1f) &&
                        (lastGamePadState.ThumbSticks.Left.X > -.1f)) {
                        switch (selectedEntry) {
                            case MenuOption.Music:
                                // Clamped at 0: 0.2 becomes 0, and a further push gives -0.2,
                                // which clamps back to 0.
                                SplashScreen.maxMusicVolume -= .2f;
                                SplashScreen.maxMusicVolume = MathHelper.Clamp(SplashScreen.maxMusicVolume,
                                                                               0,
                                                                               SplashScreen.maxPossibleVolume);
                                SplashScreen.lowMusicVolume = SplashScreen.maxMusicVolume;
                                SplashScreen.musicVolume = SplashScreen.maxMusicVolume;
                                SplashScreen.musicCategory.SetVolume(SplashScreen.maxMusicVolume);
                                break;
                            case MenuOption.Audio:
                                SplashScreen.maxFxVolume -= .2f;
                                SplashScreen.maxFxVolume = MathHelper.Clamp(SplashScreen.maxFxVolume,
                                                                               0,
                                                                               SplashScreen.maxPossibleVolume);
                                SplashScreen.fxCategory.SetVolume(SplashScreen.maxFxVolume);
                                SplashScreen.applauseCategory.SetVolume(SplashScreen.maxFxVolume);
                                SplashScreen.fxVolume = SplashScreen.maxFxVolume;
                                SplashScreen.applauseVolume = SplashScreen.maxFxVolume;
                            break;
                            case MenuOption.Vibration:
                                SplashScreen.vibrationActive = false;
                                vibrationState = "Off";
                            break;
                        }
                    }
                }
            }
        }
        #endregion

        #region Draw

        /// <summary>
        /// Builds the whole layout each frame from the shared SplashScreen values, so no layout
        /// state needs refreshing after input.
        /// </summary>
        public override void Draw(GameTime gameTime) {

            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;            
            
            float messageScale = 1.1f;
            spriteBatch.Begin();

            message = "Settings";
            // Squaring eases the slide: at TransitionPosition 0.5 the offset is 0.25, which moves
            // the title up 25 pixels.
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);
            Vector2 messagePosition = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2, ScreenManager.GraphicsDevice.Viewport.Height / 5);
            Vector2 messageOrigin = font.MeasureString(message) / 2;
            // TransitionAlpha divided by 255 gives a 0..1 fade factor, which scales the white.
            Color mesageColor = Color.White * (TransitionAlpha / 255f);
            float messageScaleMod = 1.35f;

            messagePosition.Y -= transitionOffset * 100;
            spriteBatch.DrawString(font, message, messagePosition, mesageColor, 0, messageOrigin, messageScaleMod, SpriteEffects.None, 0);

            // Subtracting the scaled text size from the title-safe bottom-right corner makes the
            // Accept label end exactly at that corner.
            bottomRightCorner = new Vector2(ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Right,
                                            ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Bottom) -
                                            font.MeasureString(continueButtonText) * buttonTextScale;

            spriteBatch.DrawString(font, continueButtonText, bottomRightCorner, continueButtonColor,
                               0, Vector2.Zero, buttonTextScale, SpriteEffects.None, 0);
            // The button glyph sits 36 pixels left of and 20 pixels above the Accept label.
            spriteBatch.DrawString(SplashScreen.buttonFont, "\'", bottomRightCorner - new Vector2(36f, 20f), Color.White,
                               0, Vector2.Zero, buttonScale, SpriteEffects.None, 0);

            // The reset label's Y is raised by its scaled text height so the label rests on the
            // title-safe bottom edge.
            Vector2 resetButtonPosition = new Vector2(ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Left,
                                                      ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Bottom - 
                                                      ScreenManager.Font.MeasureString(resetButtonText).Y * buttonTextScale);
            
            spriteBatch.DrawString(SplashScreen.buttonFont, "&", resetButtonPosition - new Vector2(0f, 20f), Color.White,
                               0, Vector2.Zero, buttonScale, SpriteEffects.None, 0);
            // The label starts 36 pixels right of its glyph, the same gap used for Accept.
            spriteBatch.DrawString(ScreenManager.Font, resetButtonText, resetButtonPosition + new Vector2(36f, 0f), Color.White,
                               0, Vector2.Zero, buttonTextScale, SpriteEffects.None, 0);

            // Labels start at one third of the viewport's width and height; every option and bar
            // position below is relative to this point.
            Vector2 optionPosition = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 3, ScreenManager.GraphicsDevice.Viewport.Height / 3);            
            
            // Sliding menu         
            if (this.ScreenState == ScreenState.TransitionOn) {
                optionPosition.X -= transitionOffset * 256;
            } else {
                optionPosition.X += transitionOffset * 512;
            }

            // Vibration sits at 2.5 gaps (175 pixels) instead of 2, leaving extra space below the
            // two volume rows.
            float verticalGap = 70;

            Color fontColoring, soundFontColoring, vibrationFontColoring;
            fontColoring = Color.White;
            soundFontColoring = Color.White;
            vibrationFontColoring = Color.White;

            Color musicBarColor = Color.MediumTurquoise;
            Color soundBarColor = Color.MediumTurquoise;
            Color vibrationBarColor = Color.MediumTurquoise;

            // Only the selected row turns yellow, both its label and its bar or state text.
            if (selectedEntry == MenuOption.Music) {
                fontColoring = Color.Yellow;
                musicBarColor = Color.Yellow;
            } else if (selectedEntry == MenuOption.Audio) {
                soundFontColoring = Color.Yellow;
                soundBarColor = Color.Yellow;
            } else if (selectedEntry == MenuOption.Vibration) {
                vibrationFontColoring = Color.Yellow;
                vibrationBarColor = Color.Yellow;
            }

            spriteBatch.DrawString(ScreenManager.Font,
                                    "Music", optionPosition,
                                    fontColoring, 0,
                                    Vector2.Zero,
                                    messageScale,
                                    SpriteEffects.None, 0);   

            spriteBatch.DrawString(ScreenManager.Font,
                         "Sound", optionPosition + new Vector2(0, verticalGap),
                         soundFontColoring, 0,
                         Vector2.Zero,
                         messageScale,
                         SpriteEffects.None, 0);            
            
            spriteBatch.DrawString(ScreenManager.Font,
                                   "Vibration", optionPosition + new Vector2(0, verticalGap * 2.5f),
                                   vibrationFontColoring, 0,
                                   Vector2.Zero,
                                   messageScale,
                                   SpriteEffects.None, 0);

            // The On/Off text is drawn 250 pixels right of the label, in the row's highlight
            // colour.
            spriteBatch.DrawString(ScreenManager.Font,
                                   vibrationState, optionPosition + new Vector2(250, verticalGap * 2.5f),
                                   vibrationBarColor, 0,
                                   Vector2.Zero,
                                   messageScale,
                                   SpriteEffects.None, 0);

            // Each bar is 150 pixels right of its label and 15 pixels lower.
            Rectangle managementBar = new Rectangle();
            int borderSize = 2;
            managementBar.Width = 325;
            managementBar.Height = 22;
            managementBar.X = (int)optionPosition.X + 150;
            managementBar.Y = (int)optionPosition.Y + 15;

            Rectangle managementBarBorder = managementBar;
            // Inflating by 2 on each side gives a 329 by 26 black border drawn behind the 325 by
            // 22 fill.
            managementBarBorder.Inflate(borderSize, borderSize);

            spriteBatch.Draw(SplashScreen.loadingBarTexture, managementBarBorder, Color.Black);
            Rectangle audioBar = managementBar;
            // Fill width is proportional to the volume: a music volume half of maxPossibleVolume
            // gives (int)(325 * 0.5) = 162 pixels.
            audioBar.Width = (int)(managementBar.Width * (SplashScreen.maxMusicVolume / SplashScreen.maxPossibleVolume));
            spriteBatch.Draw(SplashScreen.barTex, audioBar, musicBarColor);

            // The sound bar repeats the music bar's geometry one gap lower; the vibration row has
            // no bar.
            Rectangle soundManagementBarBorder = managementBar;
            soundManagementBarBorder.Y += (int)verticalGap;
            soundManagementBarBorder.Inflate(borderSize, borderSize);
            spriteBatch.Draw(SplashScreen.loadingBarTexture, soundManagementBarBorder, Color.Black);
            Rectangle soundBar = managementBar;
            soundBar.Y += (int)verticalGap;
            soundBar.Width = (int)(managementBar.Width * (SplashScreen.maxFxVolume / SplashScreen.maxPossibleVolume));
            spriteBatch.Draw(SplashScreen.barTex, soundBar, soundBarColor);

            spriteBatch.End();
        }

        #endregion
    }
}
