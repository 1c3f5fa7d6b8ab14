/*
 * Runs the lobby where controllers join one or two login boxes, either as signed-in gamers or as
 * guests, before a match. HandleInput adds each joining controller to signedInPlayers and puts it
 * on the left or right side by the animation set it gets. A second A press marks that side ready
 * and copies the player into the static SplashScreen.signedInPlayer1 or signedInPlayer2 slot. Once
 * the needed sides are ready, the screen adds OnePlayerScreen or TwoPlayerScreen and exits. Draw
 * paints the boxes and prompts with SpriteBatch, then renders the avatars through the shared
 * GameplayScreen.camera that LoadContent sets up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace ElneNo
{
    class SignInScreen : GameScreen
    {
        /// <summary>
        /// Both boxes start as Blank, because fields default to the first enum member.
        /// </summary>
        LoginBoxState LoginBoxLeft;
        LoginBoxState LoginBoxRight;
        /// <summary>
        /// A box goes from Blank to LoggedIn when a player joins that side, and to Ready when that
        /// player presses A again.
        /// </summary>
        enum LoginBoxState
        {
            Blank,
            LoggedIn,
            Ready
        }
        public ContentManager content;
        public SpriteBatch spriteBatch;
        /// <summary>
        /// Players appear in the order they joined. Which box a player belongs to is decided by its
        /// customAnimations value, not by its position in this list.
        /// </summary>
        public List<Player> signedInPlayers;

        // Event raised when the menu select button is pressed.
        public event EventHandler<PlayerIndexEventArgs> Accepted;

        float buttonScale = 0.4f;
        float buttonTextScale = .75f;

        // Text strings to use
        string backButtonText = "Back";
        string joinButtonText = "Join";
        string guestButtonText = "Play as Guest";
        string startButtonText = "Start";
        string randomizeButtonText = "Randomize Avatar";
        string readyText = "READY";

        Color continueButtonColor = Color.White;

        /// <summary>
        /// A scratch reference, reassigned for each player in the avatar loop in Draw.
        /// </summary>
        Player selectedPlayer;

        /// <summary>
        /// Counts the players added by A or X presses and is held below numberofPlayers. It is only
        /// ever incremented in this class.
        /// </summary>
        int numPlayersSignedIn;
        string message;
        Vector2 bottomRightCorner;
        Vector2 windowPositionLeft;
        Vector2 windowPositionRight;
        int numberofPlayers;
        bool drawSiluetteLeft = true;
        bool drawSiluetteRight = true;
        public SignInScreen(int numPlayers)
            : base()
        {
            // Set the transition times for this screen.
            TransitionOnTime = TimeSpan.FromSeconds(.2);
            TransitionOffTime = TimeSpan.FromSeconds(.2);
            signedInPlayers = new List<Player>();
            // Clears the static GameplayScreen.readyForInput flag as soon as the lobby is
            // constructed.
            GameplayScreen.readyForInput = false;
            numberofPlayers = numPlayers;
        }

        /// <summary>
        /// Load any graphics content needed for this screen.
        /// </summary>
        public override void LoadContent()
        {
            // A content manager is created only when none was assigned beforehand. It is the one
            // UnloadContent releases.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");
            // Sets up the shared camera with a 45 degree field of view and clip planes at 0.01 and
            // 200. It is placed at (0, 1.15, 4.5), looking at (0, 0.8, 0). Draw later copies this
            // camera's View into each avatar renderer.
            GameplayScreen.camera.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45),
          ScreenManager.GraphicsDevice.Viewport.AspectRatio, .01f, 200.0f);
            GameplayScreen.camera.Position = new Vector3(0f, 1.15f, 4.5f);
            GameplayScreen.camera.Target = new Vector3(0f, .8f, 0);
            GameplayScreen.camera.Up = Vector3.Up;
        }

        public override void HandleInput(InputState input)
        {
            PlayerIndex AcceptIndex;
            // One variable is reused by the A, B and X checks. Passing null as the controlling
            // player lets a press from any controller count.
            PlayerIndex playerIndex;

            // Handle the on screen back and continue buttons
            if (input.IsMenuSelect(ControllingPlayer, out AcceptIndex))
            {
                // Raise the accepted event
                if (Accepted != null)
                    Accepted(this, new PlayerIndexEventArgs(AcceptIndex));
            }

            // buttons were pressed on the A button
            if (input.IsNewButtonPress(Buttons.A, null, out playerIndex))
            {
                // Request to sign someone in if its not to many people and they haven't joined
                // as a guest
                if (SignedInGamer.SignedInGamers[playerIndex] == null && numPlayersSignedIn < numberofPlayers
                    && !signedInPlayers.Any(joined => joined.playerControllerID == playerIndex))
                {
                    // bring up the signin menu for that controller
                    int numGamers = numberofPlayers;
                    // This block runs only when the pressing controller has no signed-in gamer,
                    // fewer than numberofPlayers have joined, and that controller has not joined
                    // as a guest. The sign-in guide asks for 4 panes once more than one gamer is
                    // signed in, and numberofPlayers panes otherwise.
                    if (SignedInGamer.SignedInGamers.Count > 1)
                    {
                        numGamers = 4;
                    }
                    // Any exception thrown while opening the guide is discarded, so the press then
                    // has no effect.
                    try
                    {
                        Guide.ShowSignIn(numGamers, false);
                    }
                    catch (Exception)
                    {
                    }
                }
                // Otherwise mark them ready or add them as a player
                else
                {
                    // This branch covers a signed-in controller, a guest that already joined, or a
                    // full lobby. In a full lobby where the controller has not joined, both checks
                    // below fail and nothing happens.
                    bool already_Player = false;
                    // check to make sure they aren't already in game
                    if (signedInPlayers != null)
                    {
                        for (int counter = 0; counter < signedInPlayers.Count; counter++)
                        {
                            if (playerIndex == signedInPlayers.ElementAt(counter).playerControllerID)
                            {
                                already_Player = true;
                                // they're now ready to go, so mark their box ready and save their avatar
                                if (signedInPlayers.ElementAt(counter).customAnimations == SplashScreen.customAnimations)
                                {
                                    // A player holding the primary animation set owns the left
                                    // box, so the left box is marked ready and the player fills
                                    // slot 1.
                                    LoginBoxLeft = LoginBoxState.Ready;
                                    SplashScreen.soundBank.PlayCue("ButtonSelection");
                                    // Stores the player's current avatarDescription as
                                    // primarySavedDescription at the moment they confirm.
                                    signedInPlayers.ElementAt(counter).primarySavedDescription = signedInPlayers.ElementAt(counter).avatarDescription;
                                    SplashScreen.signedInPlayer1 = signedInPlayers.ElementAt(counter);
                                }
                                else
                                {
                                    // Any other player owns the right box and fills slot 2.
                                    LoginBoxRight = LoginBoxState.Ready;
                                    SplashScreen.soundBank.PlayCue("ButtonSelection");
                                    signedInPlayers.ElementAt(counter).primarySavedDescription = signedInPlayers.ElementAt(counter).avatarDescription;
                                    SplashScreen.signedInPlayer2 = signedInPlayers.ElementAt(counter);
                                }

                                // In one-player mode the only joiner always lands on the left,
                                // because the list is empty when they join, so left ready is
                                // enough. Two-player mode needs both boxes ready.
                                if (numberofPlayers == 1 && LoginBoxLeft == LoginBoxState.Ready)
                                {
                                    // go to loading for one player if only 1 player has alreayd been set
                                    ScreenManager.AddScreen(new OnePlayerScreen(), SplashScreen.signedInPlayer1.playerControllerID);
                                    this.ExitScreen();

                                }
                                else if (LoginBoxRight == LoginBoxState.Ready && LoginBoxLeft == LoginBoxState.Ready)
                                {
                                    // go to loading for two player
                                    ScreenManager.AddScreen(new TwoPlayerScreen(), null);
                                    // No controlling player is passed to TwoPlayerScreen.
                                    this.ExitScreen();
                                }
                            }
                        }
                    }
                    // If this is reached with a new player, the first test of the A branch must
                    // have failed, because the other two held. So the controller has a signed-in
                    // gamer, and the lookups below index a gamer that is not null.
                    if (!already_Player && numPlayersSignedIn < numberofPlayers)
                    {
                        Player newPlayer = new Player();
                        newPlayer.playerControllerID = playerIndex;
                        newPlayer.gamerTag = SignedInGamer.SignedInGamers[playerIndex].ToString();
                        newPlayer.signedInGamer = SignedInGamer.SignedInGamers[playerIndex];
                        newPlayer.LoadAvatar(SignedInGamer.SignedInGamers[playerIndex]);
                        // New players default to the left box: the primary animation set and an X
                        // start of -1.15.
                        newPlayer.startPosition = -1.15f;
                        newPlayer.customAnimations = SplashScreen.customAnimations;


                        // check each player
                         if (signedInPlayers != null)
                        {
                            // If anyone already holds the primary set, the newcomer takes the
                            // secondary set and the right side at 1.15. For example, the first
                            // joiner is placed at -1.15 on the left, and the second at 1.15 on the
                            // right.
                            for (int counter = 0; counter < signedInPlayers.Count; counter++)
                            {
                                if (signedInPlayers.ElementAt(counter).customAnimations == SplashScreen.customAnimations)
                                {
                                    newPlayer.customAnimations = SplashScreen.customAnimations2;
                                    newPlayer.startPosition = 1.15f;
                                }
                            }
                        }
                        // get it so that they are ready for player2
                        if (newPlayer.customAnimations == SplashScreen.customAnimations)
                        {
                            // Joining moves only the matching box to LoggedIn. Readiness needs
                            // another A press.
                            LoginBoxLeft = LoginBoxState.LoggedIn;
                        }
                        else
                        {
                            LoginBoxRight = LoginBoxState.LoggedIn;
                        }

                        // add player
                        signedInPlayers.Add(newPlayer);
                        numPlayersSignedIn++;
                    }
                }
            }
            // back out
            if (input.IsNewButtonPress(Buttons.B, null, out playerIndex))
            {
                // Plays the selection cue and pushes the main menu. This screen is not exited
                // here.
                SplashScreen.soundBank.PlayCue("ButtonSelection");
                ScreenManager.AddScreen(new MainMenuScreen(), null);
            }

            // Play as a guest
            if (input.IsNewButtonPress(Buttons.X, null, out playerIndex))
            {
                // X either reloads the avatar of a controller that already joined, or adds that
                // controller as a guest.
                bool already_Player = false;
                // check to make sure they aren't already in game
                if (signedInPlayers != null)
                {

                    for (int counter = 0; counter < signedInPlayers.Count; counter++)
                    {
                        if (playerIndex == signedInPlayers.ElementAt(counter).playerControllerID)
                        {
                            already_Player = true;
                            // An existing player's avatar is reloaded with LoadAvatar(null), the
                            // same call used to give a new guest an avatar.
                            signedInPlayers.ElementAt(counter).LoadAvatar(null);
                        }
                    }
                }
                // Sign-in state is not checked here, so a signed-in controller that presses X
                // before A joins as a guest.
                if (!already_Player && numPlayersSignedIn < numberofPlayers)
                {

                    Player newPlayer = new Player();
                    newPlayer.playerControllerID = playerIndex;
                    newPlayer.gamerTag = "Guest";
                    // A null signedInGamer and the gamer tag "Guest" are what tell a guest apart
                    // from a signed-in player.
                    newPlayer.signedInGamer = null;
                    newPlayer.LoadAvatar(null);
                    newPlayer.startPosition = -1.15f;
                    newPlayer.customAnimations = SplashScreen.customAnimations;
                    // check each player
                    if(signedInPlayers != null)
                    {
                    for (int counter = 0; counter < signedInPlayers.Count; counter++)
                    {
                        // Uses the same side assignment as signed-in joiners: the first player
                        // goes left, and a later one goes right with the secondary animation set.
                        if (signedInPlayers.ElementAt(counter).customAnimations == SplashScreen.customAnimations)
                        {
                            newPlayer.customAnimations = SplashScreen.customAnimations2;
                            newPlayer.startPosition = 1.15f;
                        }
                    }
                    }
                    // get it so that they are ready for player2
                    if (newPlayer.customAnimations == SplashScreen.customAnimations)
                    {
                        LoginBoxLeft = LoginBoxState.LoggedIn;
                    }
                    else
                    {
                        LoginBoxRight = LoginBoxState.LoggedIn;
                    }

                    // add player
                    signedInPlayers.Add(newPlayer);
                    numPlayersSignedIn++;
                }
            }
        }

        /// <summary>
        /// Unload graphics content used by the game.
        /// </summary>
        public override void UnloadContent()
        {
            content.Unload();
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                           bool coveredByOtherScreen)
        {
            // The shared camera advances before the base transition update. Players animate only
            // while this screen is active.
            GameplayScreen.camera.Update(gameTime);
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            if (IsActive && signedInPlayers != null)
            {
                for(int loopCounter = 0; loopCounter < signedInPlayers.Count; loopCounter++)
                {
                    signedInPlayers.ElementAt(loopCounter).Update(gameTime);
                }
            }
        }

        public override void Draw(GameTime gameTime)
        {
            ScreenManager.GraphicsDevice.Clear(Color.Black);
   

            spriteBatch = ScreenManager.SpriteBatch;
             SpriteFont font = ScreenManager.Font;

            Vector2 messagePosition;
            Vector2 stringSize;
                float promptButtonScale = .35f;
                 float promptTextScale = .7f;
            // Squaring TransitionPosition eases the slide-in. At a position of 0.5 the offset is
            // 0.25, so during transition-on the boxes sit 64 pixels (0.25 × 256) to the left of
            // their resting place.
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);
            float windowOffset = 0f;

            // slide the login boxes in while the screen transitions on
            if (this.ScreenState == ScreenState.TransitionOn)
            {
                windowOffset -= transitionOffset * 256;
            }

            // fade the login boxes with the transition
            Color titleColor = Color.White * (TransitionAlpha / 255f);

            spriteBatch.Begin();

            spriteBatch.Draw(SplashScreen.Background_Blank, new Rectangle(0, 0, ScreenManager.GraphicsDevice.Viewport.Width,
                ScreenManager.GraphicsDevice.Viewport.Height), Color.White);
            // The right box starts 100 pixels right of centre, and the left box ends 100 pixels
            // left of centre. Both are centred vertically. For example, with a 1280×720 viewport
            // and a 400×300 box, the right box is at X 740, the left box at X 140, and both at Y
            // 210.
            windowPositionRight = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2 + 100 + windowOffset, (ScreenManager.GraphicsDevice.Viewport.Height - SplashScreen.loginBoxTexture.Height) / 2);
            windowPositionLeft = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2 - SplashScreen.loginBoxTexture.Width - 100 + windowOffset, (ScreenManager.GraphicsDevice.Viewport.Height - SplashScreen.loginBoxTexture.Height) / 2);
            // Both box frames are drawn even in one-player mode. Only their contents depend on
            // state.
            spriteBatch.Draw(SplashScreen.loginBoxTexture, windowPositionLeft, titleColor);
            spriteBatch.Draw(SplashScreen.loginBoxTexture, windowPositionRight, titleColor);

            switch (LoginBoxLeft)
            {
                case LoginBoxState.Blank:
                    // A Blank box shows the silhouette centred in the box, with the join and guest
                    // prompts over it.
                    messagePosition = new Vector2(windowPositionLeft.X + SplashScreen.loginBoxTexture.Width / 2 - SplashScreen.avatarSiluette.Width / 2, windowPositionLeft.Y + SplashScreen.loginBoxTexture.Height / 2 - SplashScreen.avatarSiluette.Height / 2);
                    spriteBatch.Draw(SplashScreen.avatarSiluette, messagePosition, Color.White);

                    messagePosition = new Vector2(windowPositionLeft.X + SplashScreen.loginBoxTexture.Width / 2f, windowPositionLeft.Y + SplashScreen.loginBoxTexture.Height / 2 - 40);
                    spriteBatch.DrawString(font, joinButtonText, messagePosition, Color.White, 0, Vector2.Zero, promptTextScale, SpriteEffects.None, 0);
                    // Each button glyph comes from buttonFont and sits 34 pixels left of and 16
                    // pixels above its label.
                    spriteBatch.DrawString(SplashScreen.buttonFont, "'", messagePosition + new Vector2(-34, -16), Color.White, 0, Vector2.Zero, promptButtonScale, SpriteEffects.None, 0);

                    messagePosition = new Vector2(windowPositionLeft.X + SplashScreen.loginBoxTexture.Width / 3.5f, windowPositionLeft.Y + SplashScreen.loginBoxTexture.Height / 2 - 40);
                    // The guest prompt sits 40 pixels below the join prompt, and its X is a
                    // smaller fraction of the box width than the centre.
                    messagePosition.Y += 40;
                    spriteBatch.DrawString(font, guestButtonText, messagePosition, Color.White, 0, Vector2.Zero, promptTextScale, SpriteEffects.None, 0);
                    spriteBatch.DrawString(SplashScreen.buttonFont, "&", messagePosition + new Vector2(-34, -16), Color.White, 0, Vector2.Zero, promptButtonScale, SpriteEffects.None, 0);
                    break;
                case LoginBoxState.LoggedIn:
                    messagePosition = new Vector2(windowPositionLeft.X + SplashScreen.loginBoxTexture.Width / 2f, windowPositionLeft.Y + SplashScreen.loginBoxTexture.Height - 70);
                    spriteBatch.DrawString(font, startButtonText, messagePosition, Color.White, 0, Vector2.Zero, promptTextScale, SpriteEffects.None, 0);
                    spriteBatch.DrawString(SplashScreen.buttonFont, "'", messagePosition + new Vector2(-34, -16), Color.White, 0, Vector2.Zero, promptButtonScale, SpriteEffects.None, 0);

                    messagePosition = new Vector2(windowPositionLeft.X + SplashScreen.loginBoxTexture.Width / 4.25f, windowPositionLeft.Y + SplashScreen.loginBoxTexture.Height - 70);
                    messagePosition.Y += 30;
                    spriteBatch.DrawString(font, randomizeButtonText, messagePosition, Color.White, 0, Vector2.Zero, promptTextScale, SpriteEffects.None, 0);
                    spriteBatch.DrawString(SplashScreen.buttonFont, "&", messagePosition + new Vector2(-34, -16), Color.White, 0, Vector2.Zero, promptButtonScale, SpriteEffects.None, 0);
                    break;
                case LoginBoxState.Ready:
                    // READY is centred horizontally by measuring it at scale 1, which is also the
                    // scale it is drawn with.
                    messagePosition = new Vector2(windowPositionLeft.X + SplashScreen.loginBoxTexture.Width / 2 - font.MeasureString(readyText).X / 2, windowPositionLeft.Y + SplashScreen.loginBoxTexture.Height - 60);
                    spriteBatch.DrawString(font, readyText, messagePosition, Color.LightGreen, 0, Vector2.Zero, 1f, SpriteEffects.None, 0);
                    break;
                default:
                    break;
            }

            // The right box's contents are drawn only when more than one player is allowed.
            if (numberofPlayers > 1)
            {

                switch (LoginBoxRight)
                {
                    case LoginBoxState.Blank:
                        messagePosition = new Vector2(windowPositionRight.X + SplashScreen.loginBoxTexture.Width / 2 - SplashScreen.avatarSiluette.Width / 2, windowPositionRight.Y + SplashScreen.loginBoxTexture.Height / 2 - SplashScreen.avatarSiluette.Height / 2);
                        spriteBatch.Draw(SplashScreen.avatarSiluette, messagePosition, Color.White);

                        messagePosition = new Vector2(windowPositionRight.X + SplashScreen.loginBoxTexture.Width / 2f, windowPositionRight.Y + SplashScreen.loginBoxTexture.Height / 2 - 40);
                        spriteBatch.DrawString(font, joinButtonText, messagePosition, Color.White, 0, Vector2.Zero, promptTextScale, SpriteEffects.None, 0);
                        spriteBatch.DrawString(SplashScreen.buttonFont, "'", messagePosition + new Vector2(-34, -16), Color.White, 0, Vector2.Zero, promptButtonScale, SpriteEffects.None, 0);

                        messagePosition = new Vector2(windowPositionRight.X + SplashScreen.loginBoxTexture.Width / 3.5f, windowPositionRight.Y + SplashScreen.loginBoxTexture.Height / 2 - 40);
                        messagePosition.Y += 40;
                        spriteBatch.DrawString(font, guestButtonText, messagePosition, Color.White, 0, Vector2.Zero, promptTextScale, SpriteEffects.None, 0);
                        spriteBatch.DrawString(SplashScreen.buttonFont, "&", messagePosition + new Vector2(-34, -16), Color.White, 0, Vector2.Zero, promptButtonScale, SpriteEffects.None, 0);
                        break;
                    case LoginBoxState.LoggedIn:
                        messagePosition = new Vector2(windowPositionRight.X + SplashScreen.loginBoxTexture.Width / 2f, windowPositionRight.Y + SplashScreen.loginBoxTexture.Height - 70);
                        spriteBatch.DrawString(font, startButtonText, messagePosition, Color.White, 0, Vector2.Zero, promptTextScale, SpriteEffects.None, 0);
                        spriteBatch.DrawString(SplashScreen.buttonFont, "'", messagePosition + new Vector2(-34, -16), Color.White, 0, Vector2.Zero, promptButtonScale, SpriteEffects.None, 0);

                        messagePosition = new Vector2(windowPositionRight.X + SplashScreen.loginBoxTexture.Width / 4.25f, windowPositionRight.Y + SplashScreen.loginBoxTexture.Height - 70);
                        messagePosition.Y += 30;
                        spriteBatch.DrawString(font, randomizeButtonText, messagePosition, Color.White, 0, Vector2.Zero, promptTextScale, SpriteEffects.None, 0);
                        spriteBatch.DrawString(SplashScreen.buttonFont, "&", messagePosition + new Vector2(-34, -16), Color.White, 0, Vector2.Zero, promptButtonScale, SpriteEffects.None, 0);
                        break;
                    case LoginBoxState.Ready:
                        messagePosition = new Vector2(windowPositionRight.X + SplashScreen.loginBoxTexture.Width / 2 - font.MeasureString(readyText).X / 2, windowPositionLeft.Y + SplashScreen.loginBoxTexture.Height - 60);
                        spriteBatch.DrawString(font, readyText, messagePosition, Color.LightGreen, 0, Vector2.Zero, 1f, SpriteEffects.None, 0);
                        break;
                    default:
                        break;

                }
            }
            // display their names
            float nameTextSize = 0.75f;
 
                if (signedInPlayers != null)
                {
                    // Each gamer tag is centred in its box 30 pixels below the top. It is measured
                    // at the same 0.75 scale it is drawn with: a tag 200 pixels wide at full size
                    // is 150 wide, so it starts 75 pixels left of the box centre.
                    for (int counter = 0; counter < signedInPlayers.Count; counter++) 
                    {
                        if (signedInPlayers.ElementAt(counter).customAnimations == SplashScreen.customAnimations)
                        {
                            message = signedInPlayers.ElementAt(counter).gamerTag;
                            stringSize = font.MeasureString(message) * nameTextSize;
                            messagePosition = new Vector2(windowPositionLeft.X + SplashScreen.loginBoxTexture.Width / 2 - stringSize.X / 2, windowPositionLeft.Y + 30);
                            spriteBatch.DrawString(font, message, messagePosition, Color.White, 0, Vector2.Zero, nameTextSize, SpriteEffects.None, 0);
                        }
                        else
                        {
                            message = signedInPlayers.ElementAt(counter).gamerTag;
                            stringSize = font.MeasureString(message) * nameTextSize;
                            messagePosition = new Vector2(windowPositionRight.X + SplashScreen.loginBoxTexture.Width / 2 - stringSize.X / 2, windowPositionRight.Y + 30);
                            spriteBatch.DrawString(font, message, messagePosition, Color.White, 0, Vector2.Zero, nameTextSize, SpriteEffects.None, 0);
                        }
                    }
                }

            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Rectangle titleSafeArea = viewport.TitleSafeArea;

            // The back prompt is anchored to the bottom-left of the title-safe area. It is raised
            // by the label's height at buttonTextScale.
            Vector2 backButtonPosition = new Vector2(titleSafeArea.Left, ScreenManager.GraphicsDevice.Viewport.TitleSafeArea.Bottom - ScreenManager.Font.MeasureString(backButtonText).Y * buttonTextScale);
            spriteBatch.DrawString(SplashScreen.buttonFont, ")", backButtonPosition + new Vector2(0f, -20), Color.White, 0, Vector2.Zero, buttonScale, SpriteEffects.None, 0); // move back up because fonts are broken
            // The label sits 36 pixels right of the glyph so the two do not overlap.
            spriteBatch.DrawString(ScreenManager.Font, backButtonText, backButtonPosition + new Vector2(36f, 0f), Color.White, 0, Vector2.Zero, buttonTextScale, SpriteEffects.None, 0);


            spriteBatch.End();

            // reset the device states changed by the sprite batch before rendering the avatars
            ScreenManager.GraphicsDevice.BlendState = BlendState.Opaque;
            ScreenManager.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            ScreenManager.GraphicsDevice.SamplerStates[0] = SamplerState.LinearWrap;
            // Clearing the render target sends the avatar draws to the back buffer.
            ScreenManager.GraphicsDevice.SetRenderTarget(null);
            if (signedInPlayers != null)
            {
                for (int counter = 0; counter < signedInPlayers.Count; counter++)
                {
                    // some bugs arise between player join screen and the main game, so resetting these values every draw helps
                    selectedPlayer = signedInPlayers.ElementAt(counter);
                    // Each frame forces every player to the standing animation while on this
                    // screen.
                    selectedPlayer.requestedAnimation = SplashScreen.AnimationType.Stand;
                    // A non-zero startPosition works as a one-time flag. The world matrix is built
                    // once and then startPosition is zeroed. The avatar is turned 180 degrees plus
                    // avatarPosition times the negated movementRotationModifyer, then moved along
                    // X. At -1.15 that comes to 180 + 1.15 × movementRotationModifyer degrees.
                    if (selectedPlayer.avatarRenderer != null && selectedPlayer.startPosition != 0)
                    {
                        selectedPlayer.avatarPosition = selectedPlayer.startPosition;
                        selectedPlayer.avatarRenderer.World = Matrix.CreateRotationY(MathHelper.ToRadians(180 + selectedPlayer.avatarPosition * -selectedPlayer.movementRotationModifyer));
                        selectedPlayer.avatarRenderer.World *= Matrix.CreateTranslation(new Vector3(selectedPlayer.avatarPosition, 0, 0));
                        selectedPlayer.startPosition = 0;
                    }
                    if (selectedPlayer.avatarRenderer != null)
                    {
                        // The view matrix is refreshed every frame from the shared camera, so
                        // camera movement shows on the avatars.
                        selectedPlayer.avatarRenderer.View = GameplayScreen.camera.View;
                    }
                    // An avatar is drawn only once its renderer and bone transforms both exist.
                    // Players whose avatars are still loading are skipped.
                    if (selectedPlayer.avatarRenderer != null && selectedPlayer.currentBoneTransforms != null)
                        selectedPlayer.avatarRenderer.Draw(selectedPlayer.currentBoneTransforms, selectedPlayer.customExpression);
                }
            }
        }
    }
}
