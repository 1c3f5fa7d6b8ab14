#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
#endregion

namespace ElneNo
{
    /// <summary>
    /// Sample showing how to manage different game states, with transitions
    /// between menu screens, a loading screen, the game itself, and a pause
    /// menu. This main game class is extremely simple: all the interesting
    /// stuff happens in the ScreenManager component.
    /// </summary>
    public class GameStateManagementGame : Game
    {
        GraphicsDeviceManager graphics;
        ScreenManager screenManager;
        /// <summary>
        /// Static handle to the single game instance, assigned in the constructor, for code that
        /// holds no reference to the game.
        /// </summary>
        public static Game Instance;
        public GameStateManagementGame()
        {
            Content.RootDirectory = "Content";
            graphics = new GraphicsDeviceManager(this);

            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;

            graphics.PreferMultiSampling = true;
            // MonoGame first asks for 32 samples, which few OpenGL drivers offer; the Xbox 360
            // multisamples at 4x.
            graphics.PreparingDeviceSettings += (sender, e) => e.GraphicsDeviceInformation.PresentationParameters.MultiSampleCount = 4;

            // Create the screen manager component.
            screenManager = new ScreenManager(this);
            
            Components.Add(screenManager);

            Instance = this;

            // SignedInGamer events are only raised while a GamerServicesComponent is registered,
            // so this must be added for the handler below to run.
            Components.Add(new GamerServicesComponent(this));

            SignedInGamer.SignedIn += SignedInGamer_SignedIn;

            // Activate the first screens.
            screenManager.AddScreen(new SplashScreen(), null);

        }

        void SignedInGamer_SignedIn(object sender, SignedInEventArgs e)
        {
            // Every gamer who signs in gets a fresh Player in Tag, which replaces any earlier tag,
            // so per-gamer state can be reached from the SignedInGamer.
            e.Gamer.Tag = new Player();
        }

        protected override void Draw(GameTime gameTime)
        {
            graphics.GraphicsDevice.Clear(Color.Black);

            // The real drawing happens inside the screen manager component.
            base.Draw(gameTime);
        }
    }
}
