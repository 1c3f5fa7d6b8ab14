/*
 * Sets up and resets the state of a ball-kicking gameplay screen. The constructor builds the
 * particle systems and adds them to the game's component collection. LoadContent must run before
 * SetBackground, because SetBackground writes the texture of the ground effect that LoadContent
 * creates. LoadContent also sets the camera, the static world matrix, the floor quad, the shadow
 * render target and the HUD sprite-sheet rectangles, and it creates the balls and players for the
 * static currentGameMode. RestoreGameDefaultValues puts the per-round flags, scores, timers and
 * tutorial state back to their starting values. SetBackground picks a backdrop with its light
 * direction and shadow strength, and SetPresenseMode reports the mode to the matching signed-in
 * gamer.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace ElneNo
{
    partial class GameplayScreen : GameScreen
    {
        #region Fields

        //static so it is available to all classes
        public static Matrix world = Matrix.CreateRotationY(MathHelper.ToRadians(180));

        // Background and perspective values
        private Texture2D background;
        /// <summary>
        /// Only the starting values; SetBackground overwrites the background, the rotation and the
        /// elevation together. The rotation is stored in radians, converted from degrees, and every
        /// elevation SetBackground assigns is negative, from -1 down to -3.
        /// </summary>
        private Background currentBackground = Background.Park;
        private float lightRotation = MathHelper.ToRadians(292.5f);
        private float lightElevation = -1.0f;

        // HUD Elements
        private Texture2D barTex;
        /// <summary>
        /// Starts at 99, which is above maxNetPoints (9) and so can't equal a net score held within
        /// that limit.
        /// </summary>
        private int servedLastTurn = 99;
        private String playerName = "";
        private String SaveGameMode = "";
        /// <summary>
        /// Counter lengths for the on and off phases of blinking text. RestoreGameDefaultValues
        /// puts back the same 60 and 30.
        /// </summary>
        private int textBlinkDelayOn = 60;
        private int textBlinkDelayOff = 30;
        /// <summary>
        /// Concatenating the int gives "HITS:  0" with two spaces. RestoreGameDefaultValues
        /// rebuilds both strings the same way.
        /// </summary>
        private string numHitsText = "HITS:  " + 0;
        private string bestRallyText = "BEST RALLY:  " + 0;
        /// <summary>
        /// Source rectangles into a HUD sprite sheet. LoadContent fills them, and they stay empty
        /// until it runs.
        /// </summary>
        private Rectangle hudIconInsideR;
        private Rectangle hudIconInsideL;
        private Rectangle hudIconOutsideR;
        private Rectangle hudIconOutsideL;
        private Rectangle hudIconToeR;
        private Rectangle hudIconToeL;
        private Rectangle hudIconAnyKick;
        private Rectangle hudIconRally;
        private Rectangle hudIconStall;
        private Rectangle hudIconModifyerExtention;
        private Rectangle hudIconModifyerStall;
        private Rectangle hudIconModifyerAccuracy;
        private Rectangle hudIconModifyerExchange;
        private Rectangle hudIconModifyerCrossover;
        private Rectangle hudIconModifyerTrick;
        private Rectangle hudIconTrick;
        private Rectangle hudIconModifyerNoStrafing;
        private Rectangle ballIcon;
        /// <summary>
        /// Static, so these goal-icon rectangles are shared by every instance and by any code that
        /// can reach the class.
        /// </summary>
        public static Rectangle[] primaryGoalIcons;
        public static Rectangle[] secondaryGoalIcons;
        public static Rectangle[] tertiaryGoalIcons;
        /// <summary>
        /// Reset to 99 by RestoreGameDefaultValues as well, while netScorePlayer0 and
        /// netScorePlayer1 go back to 0, so a prior value never equals the current score right
        /// after a reset.
        /// </summary>
        private int priorNetScorePlayer0 = 99;
        private int priorNetScorePlayer1 = 99;

        // Ground and shadow geometry
        private VertexBuffer groundVertices;
        /// <summary>
        /// Created in LoadContent from the "GroundEffect" asset. SetBackground only swaps its
        /// Texture, so calling it before LoadContent would dereference null.
        /// </summary>
        private GroundEffect groundEffect;
        /// <summary>
        /// Sized to the back buffer at load time, with an Alpha8 surface and no depth buffer: only
        /// a coverage value is stored for the shadows drawn onto the floor.
        /// </summary>
        private RenderTarget2D shadowTarget;

        // Player input
        private Player controllingPlayer;
        /// <summary>
        /// LoadContent sets this to controllingPlayer once the player array has been built.
        /// </summary>
        private Player player;
        private Player servingPlayer;
        /// <summary>
        /// Delay length and running count for input. RestoreGameDefaultValues sets the counter to 0
        /// and the delay back to 30.
        /// </summary>
        private int inputDelay = 30;
        private int inputDelayCounter;

        // Particle Effects
        private ExplosionParticleSystem explosion;
        /// <summary>
        /// Built in the constructor with the screen as owner and added to the game's component
        /// collection.
        /// </summary>
        private ExplosionSmokeParticleSystem smoke;
        private SmokePlumeParticleSystem smokePlume;

        /// <summary>
        /// The 3D systems take the game and SplashScreen.Content rather than this screen's content
        /// manager, because they are built in the constructor, before LoadContent creates that
        /// manager.
        /// </summary>
        private Particle3DSample.ParticleSystem sparkTrailParticles;
        private Particle3DSample.ParticleSystem smokeTrailParticles;
        private Particle3DSample.ParticleSystem fireParticles;
        private Particle3DSample.ParticleSystem glowParticles;
        private Particle3DSample.ParticleSystem smokePlumeParticles;
        private Particle3DSample.ParticleSystem plasmaParticles;
        private Particle3DSample.ParticleSystem rainParticles;

        /// <summary>
        /// Combines the smoke-trail and spark-trail systems. LoadContent builds it, so both systems
        /// must already exist from the constructor.
        /// </summary>
        private BombSparkEffect bombTrail;

        /// <summary>
        /// Reset to 0 by RestoreGameDefaultValues. The constants below bound it between 0.02 and
        /// 0.06.
        /// </summary>
        private float explosionStrength;
        /// <summary>
        /// Paired with TimeBetweenSmokePlumePuffs (0.5). RestoreGameDefaultValues resets it to 0.
        /// </summary>
        private float timeTillPuff;
        /// <summary>
        /// Restored to 1000 by RestoreGameDefaultValues.
        /// </summary>
        private float pointsToChargeTrickMeter = 1000;
        private const float maxExplosionStrength = 0.06f;
        private const float minExplosionStrength = 0.02f;
        private const float TimeBetweenSmokePlumePuffs = 0.5f;

        // Loaded content
        public ContentManager content;
        /// <summary>
        /// The content manager is made lazily in LoadContent and kept when it already exists.
        /// </summary>
        public SpriteBatch spriteBatch;

        // Game Mode
        public static GameMode currentGameMode;
        /// <summary>
        /// Static starting state, shared across instances. RestoreGameDefaultValues leaves it
        /// alone.
        /// </summary>
        public static GameScreenState activeScreen = GameScreenState.GameIntro;

        // Music management
        private MusicTrack desiredMusic;
        private MusicTrack currentMusic;

        // Highscore table
        private Highscores2.Highscore [] highScoreList;
        /// <summary>
        /// Static, so the current save record is visible outside this instance.
        /// </summary>
        public static Highscores2.Highscore currentSave;

        // Game state
        private int winner;
        private int loser;

        // Ball
        Ball.BallTexture previousBallTexture;

        // Game Control Flags
        private bool displayHelpScreen = false;
        private bool displayObjectiveScreen = false;

        // Tricks register impact flags
        private bool hoopsBackboardTopCollision = false;
        private bool hoopsBackboardSideCollision = false;        
        private bool hoopsRimFrontCollision = false;
        private bool hoopsRimBackCollision = false;
        private bool hoopsUnderNetCollision = false;
        private bool hoopsScoreCollision = false;
        private bool netCollision = false;

        // Save Game score
        private int saveScore = 0;
        private int saveRally = 0;

        private int hudRallyFlash = 0;
        private bool displayBallTossPrompt = false;
        /// <summary>
        /// Static and left alone by RestoreGameDefaultValues, so its setting carries across rounds
        /// and instances.
        /// </summary>
        public static bool displayCollisionSphere = false;

        // Bragging rights
        private const int maxNetPoints = 9;
        /// <summary>
        /// RestoreGameDefaultValues does not reset these four bomb scores, so their values carry
        /// over a reset.
        /// </summary>
        private int bombScorePlayer0 = 0;
        private int bombScorePlayer1 = 0;
        private int priorBombScorePlayer0 = 0;
        private int priorBombScorePlayer1 = 0;
        /// <summary>
        /// Null until RestoreGameDefaultValues sets both to "0" ("" + 0).
        /// </summary>
        private string totalPoints;
        private string totalPoints2;
        Vector2 stringSize = new Vector2(0, 0);
        Vector2 stringSize2 = new Vector2(0, 0);

        // Victory condition
        private int transitionDelayCounter = 0;
        private int transitionDelay = 30;
        private bool movePlayerLeft = false;
        private int victoryScreenDelayCounter = 0;
        /// <summary>
        /// Compile-time length of 90 for the count that victoryScreenDelayCounter runs against.
        /// </summary>
        private const int victoryScreenDelay = 90;

        // Hint / tutorial messages
        private Vector2 hintPopupSize;
        private Vector2 hintPopupPosition;
        private Rectangle hintBackgroundRectangle;
        private string hintText = "";
        private string buttonString_1 = "";
        private string buttonString_2 = "";
        private float buttonScale_1 = 1f;
        private float buttonScale_2 = 1f;
        private Vector2 buttonOffset_1;
        private Vector2 buttonOffset_2;
        /// <summary>
        /// One slot each for the primary, secondary and tertiary goals. RestoreGameDefaultValues
        /// writes "0 / 0" to every slot and 0 to every length.
        /// </summary>
        private string[] goalText = new string[3];
        private float[] goalTextLength = new float[3];
        /// <summary>
        /// Reset to -1 while the matching counters are reset to 0, so a previous value never equals
        /// its counter right after a reset.
        /// </summary>
        private int previousPrimaryVictoryConditionCounter;
        private int previousSecondaryVictoryConditionCounter;
        private int previousTertiaryVictoryConditionCounter;
        private Color continueButtonColor = Color.White;

        // Training Module Enum
        TrainingEvent currentTrainingEvent;
        StallTrainingEvent currentStallTrainingEvent;
        ExtendedTrickTrainingEvent currentExtendedTrickEvent;
        TrickComboTrainingEvent currentTrickComboEvent;

        // Tutorial Variables
        private float savedMinVelocity;
        private int trainingCounter;
        private int maxTrainingCounter = 75;
        private int maxStallTrainingCounter = 45;
        private bool playerStrafed;

        #endregion Fields

        /// <summary>
        /// Transitions run 1.5 seconds on and 0.5 seconds off. Every particle system is made here
        /// rather than in LoadContent, so each one exists before LoadContent builds bombTrail from
        /// two of them.
        /// </summary>
        public GameplayScreen()
        {
            TransitionOnTime = TimeSpan.FromSeconds(1.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
            // The explosion and its smoke use this screen as owner. The 3D systems below take the
            // game itself.
            explosion = new ExplosionParticleSystem(this, 1);
            GameStateManagementGame.Instance.Components.Add(explosion);
            smoke = new ExplosionSmokeParticleSystem(this, 2);
            GameStateManagementGame.Instance.Components.Add(smoke);
            // The integer is howManyEffects: how many bursts of the effect can be live at once.
            smokePlume = new SmokePlumeParticleSystem(this, 9);
            GameStateManagementGame.Instance.Components.Add(smokePlume);
            // An XNA component with a lower DrawOrder draws earlier. The 3D smoke plume (100)
            // comes first, then the smoke trail (300), then the spark, fire, plasma, rain and glow
            // systems (500).
            smokeTrailParticles = new Particle3DSample.SmokeTrailParticleSystem(
                GameStateManagementGame.Instance, SplashScreen.Content);
            smokeTrailParticles.DrawOrder = 300;
            GameStateManagementGame.Instance.Components.Add(smokeTrailParticles);
            sparkTrailParticles = new Particle3DSample.SparkTrailParticleSystem(
                GameStateManagementGame.Instance, SplashScreen.Content);
            sparkTrailParticles.DrawOrder = 500;
            GameStateManagementGame.Instance.Components.Add(sparkTrailParticles);
            fireParticles = new Particle3DSample.FireParticleSystem(
                GameStateManagementGame.Instance, SplashScreen.Content);
            fireParticles.DrawOrder = 500;
            GameStateManagementGame.Instance.Components.Add(fireParticles);
            plasmaParticles = new Particle3DSample.PlasmaBallParticleSystem(
                GameStateManagementGame.Instance, SplashScreen.Content);
            plasmaParticles.DrawOrder = 500;
            GameStateManagementGame.Instance.Components.Add(plasmaParticles);
            rainParticles = new Particle3DSample.RainParticleSystem(
                GameStateManagementGame.Instance, SplashScreen.Content);
            rainParticles.DrawOrder = 500;
            GameStateManagementGame.Instance.Components.Add(rainParticles);
            glowParticles = new Particle3DSample.GlowParticleSystem(
                GameStateManagementGame.Instance, SplashScreen.Content);
            glowParticles.DrawOrder = 500;
            GameStateManagementGame.Instance.Components.Add(glowParticles);
            smokePlumeParticles = new Particle3DSample.SmokePlumeParticleSystem3D(
                GameStateManagementGame.Instance, SplashScreen.Content);
            smokePlumeParticles.DrawOrder = 100;
            GameStateManagementGame.Instance.Components.Add(smokePlumeParticles);
        }

        /// <summary>
        /// Order matters. The projection and camera come first, then the world matrix, the floor
        /// and shadow resources, the HUD rectangles and the bar texture. The balls are made before
        /// bombTrail, and the players are chosen last from currentGameMode.
        /// </summary>
        public override void LoadContent()
        {
            // Only creates the manager when none exists, so running LoadContent again reuses the
            // one already held.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            // Set up the camera
            camera.Projection = Matrix.CreatePerspectiveFieldOfView(
                MathHelper.ToRadians(45),                                   // FOV
                ScreenManager.GraphicsDevice.Viewport.AspectRatio,          // Aspect Ratio = w/h
                .01f,                                                       // Near Clip
                200f);                                                       // Far Clip

            // Depth Options - better for smaller aspect ratios 720x400, etc
            // these depths have center play field having more vertical clearence
            // it doesn't allow clipping of a high flying ball as easily
            camera.Position = new Vector3(0f, 1.15f, 3.55f);
            // The camera sits 3.55 units back at height 1.15 and aims at height 1.04 on the
            // origin, which tilts the view slightly downward.
            camera.Target = new Vector3(0f, 1.04f, 0f);
            camera.Up = Vector3.Up;

            // World Matrix controls screen center and orientation
            // rotation is in radians 
            world = Matrix.CreateRotationY(MathHelper.ToRadians(180)); // to rotate the world the same direction
            // A zero translation leaves world equal to the 180-degree Y rotation alone.
            world *= Matrix.CreateTranslation(new Vector3(0, 0, 0)); // only centers camera correctly on x axis to the left (view from behind)

            // Four vertices with WriteOnly usage: the data is set once from the CPU below and
            // never read back.
            groundVertices = new VertexBuffer(ScreenManager.GraphicsDevice,
                                              typeof(VertexPositionTexture),
                                              4, BufferUsage.WriteOnly);

            // Set the floor quad vertices
            // assign positons and uvs for the corners
            groundVertices.SetData<VertexPositionTexture>(new VertexPositionTexture[]
            {
                new VertexPositionTexture(
                    new Vector3(-15, 0, -3 ),
                    new Vector2(0, 0)),

                new VertexPositionTexture(
                    new Vector3(15, 0,-3),
                     new Vector2(8, 0)),

                new VertexPositionTexture(
                    new Vector3(-15, 0, 3 ),
                    new Vector2(0, 8)),

                new VertexPositionTexture(
                    new Vector3(15, 0, 3 ),
                      new Vector2(8, 8))
            });

            // sets the shadow image onto groundEffect
            groundEffect = new GroundEffect(content.Load<Effect>("GroundEffect"));
            // Starts at 50% shadow opacity. SetBackground may swap in the 25%, 12% or 0% texture.
            groundEffect.Texture = SplashScreen.shadowOpacity50;

            // The shadow target is a texture which we draw all other geometry on to
            // it represents the floor. Therefore everything that casts a shadow
            // is a child of this class.
            int width = ScreenManager.GraphicsDevice.PresentationParameters.BackBufferWidth;
            // The target takes the back-buffer size read at this moment. A later change of
            // back-buffer size is not reflected here.
            int height = ScreenManager.GraphicsDevice.PresentationParameters.BackBufferHeight;
            shadowTarget = new RenderTarget2D(
               ScreenManager.GraphicsDevice,
               width, height, false,
               SurfaceFormat.Alpha8, DepthFormat.None);


            // Load in the hud icons
            hudIconInsideR = new Rectangle(0, 0, 24, 24);
            // The sheet is a grid of 24-pixel cells, and the rectangle is (column * 24, row * 24,
            // 24, 24). For example, hudIconModifyerCrossover is column 4, row 2, so (96, 48). Rows
            // 0 and 1 hold five icons each, row 2 five, row 3 two.
            hudIconInsideL = new Rectangle(24, 0, 24, 24);
            hudIconOutsideR = new Rectangle(48, 0, 24, 24);
            hudIconOutsideL = new Rectangle(72, 0, 24, 24);
            hudIconStall = new Rectangle(96, 0, 24, 24);

            hudIconToeR = new Rectangle(0, 24, 24, 24);
            hudIconToeL = new Rectangle(24, 24, 24, 24);
            hudIconRally = new Rectangle(48, 24, 24, 24);
            hudIconAnyKick = new Rectangle(72, 24, 24, 24);
            hudIconModifyerStall = new Rectangle(96, 24, 24, 24);

            hudIconTrick = new Rectangle(0, 48, 24, 24);
            hudIconModifyerTrick = new Rectangle(24, 48, 24, 24);
            hudIconModifyerExtention = new Rectangle(48, 48, 24, 24);
            hudIconModifyerExchange = new Rectangle(72, 48, 24, 24);
            hudIconModifyerCrossover = new Rectangle(96, 48, 24, 24);

            hudIconModifyerAccuracy = new Rectangle(0, 72, 24, 24);
            hudIconModifyerNoStrafing = new Rectangle(24, 72, 24, 24);

            // The ball icon breaks the grid pattern: it starts at y 96 and is 17 by 16 pixels.
            ballIcon = new Rectangle(0, 96, 17, 16);

            // Create a HUD element that gets tinted to represent the 
            // trick meter.
            barTex = new Texture2D(ScreenManager.GraphicsDevice, 1, 1);
            uint[] dataForBar = new uint[] { 0xffffffff };
            barTex.SetData(dataForBar);

            // XNA's Game.ResetElapsedTime keeps the time spent loading from being counted as
            // elapsed game time on the next update.
            ScreenManager.Game.ResetElapsedTime();

            // Head-to-head gets two balls and every other mode one. ball always refers to
            // ballArray[0] afterward.
            switch (currentGameMode) 
            {
                case GameMode.Multiplayer_HeadToHead:
                    ballArray = new Ball[2];
                    ballArray[0] = new Ball();
                    ballArray[1] = new Ball();
                    ball = ballArray[0];
                    break;
                default:
                    ballArray = new Ball[1];
                    ballArray[0] = new Ball();
                    ball = ballArray[0];
                    break;
            }

            // create effect system for comet
            bombTrail = new BombSparkEffect(smokeTrailParticles, sparkTrailParticles);

            // The four multiplayer modes build a two-player array. Any other mode, including every
            // single-player mode, falls to the default branch.
            switch (currentGameMode)
            {
                case GameMode.Multiplayer_TeamFreestyle:
                case GameMode.Multiplayer_HeadToHead:
                case GameMode.Multiplayer_HotPotato:
                case GameMode.Multiplayer_FootbagNet:
                    playerArray = new Player[2];

                    // ControllingPlayer.Value throws when ControllingPlayer has no value, so a
                    // multiplayer screen needs a controlling pad. The signed-in player on that pad
                    // goes to slot 0 and becomes controllingPlayer, and the other player takes
                    // slot 1.
                    if (SplashScreen.signedInPlayer1.playerControllerID == ControllingPlayer.Value)
                    {
                        playerArray[0] = SplashScreen.signedInPlayer1;
                        controllingPlayer = playerArray[0];
                        playerArray[1] = SplashScreen.signedInPlayer2;
                    }
                    else
                    {
                        playerArray[0] = SplashScreen.signedInPlayer2;
                        controllingPlayer = playerArray[0];
                        playerArray[1] = SplashScreen.signedInPlayer1;
                    }

                    // Level Variables
                    initializeLevelVariables(playerArray[0], true);
                    initializeLevelVariables(playerArray[1], true);
                    break;

                default:
                    playerArray = new Player[1];
                    // Single-player always uses signedInPlayer1, whatever pad ControllingPlayer
                    // names. The challenge save is loaded before the level variables are
                    // initialized.
                    playerArray[0] = SplashScreen.signedInPlayer1;
                    controllingPlayer = playerArray[0];
                    LoadChallengeSave();

                    // Level Variables
                    initializeLevelVariables(playerArray[0], true);
                    break;
            }

            // set player equal to controlling player unless otherwise specified
            player = controllingPlayer;
        }

        /// <summary>
        /// Most values match the field initializers above, so a reset round starts like a fresh
        /// screen. It does not touch the bomb scores, the current background, the music fields, the
        /// players, the balls or the static fields other than those listed.
        /// </summary>
        void RestoreGameDefaultValues()
        {
            // Default other flags
            lockBallGraphic = false;
            ballWentUnderNet = false;
            winner = 0;
            loser = 0;
            maxConsecutiveHits = 3;
            explosionStrength = 0;
            timeTillPuff = 0;
            displayHelpScreen = false;
            displayObjectiveScreen = false;
            resetLevel = false;
            readyForInput = false;
            hoopsBackboardTopCollision = false;
            hoopsBackboardSideCollision = false;
            hoopsRimFrontCollision = false;
            hoopsRimBackCollision = false;
            hoopsUnderNetCollision = false;
            hoopsScoreCollision = false;
            netCollision = false;
            hudRallyFlash = 0;
            displayBallTossPrompt = false;
            hoopGameBeginning = false;
            displayHintMessage = false;

            // The same blink lengths as the declarations, so blinking restarts with 60 on and 30
            // off.
            textBlinkDelayOn = 60;
            textBlinkDelayOff = 30;
            // Rally bonus returns to 125, and hoop and net scores go to zero.
            rallyBonusValue = 125;
            hoopScore = 0;
            netScorePlayer0 = 0;
            netScorePlayer1 = 0;
            // 99 is above the 9-point net limit, so these never match a reset score of 0.
            priorNetScorePlayer0 = 99;
            priorNetScorePlayer1 = 99;
            inputDelayCounter = 0;
            inputDelay = 30;
            pointsToChargeTrickMeter = 1000;

            // Rebuilt as "HITS:  0" and "BEST RALLY:  0", and totalPoints and totalPoints2 become
            // the string "0".
            numHitsText = "HITS:  " + 0;
            bestRallyText = "BEST RALLY:  " + 0;
            totalPoints = "" + 0;
            totalPoints2 = "" + 0;
            stringSize = new Vector2(0, 0);
            stringSize2 = new Vector2(0, 0);

            displayVictoryScreen = false;
            
            // Every goal and its counter drop to 0. The matching previous counters are set to -1
            // further down.
            primaryVictoryConditionGoal = 0;
            primaryVictoryConditionCounter = 0;
            secondaryVictoryConditionGoal = 0;
            secondaryVictoryConditionCounter = 0;
            tertiaryVictoryConditionGoal = 0;
            tertiaryVictoryConditionCounter = 0;
            
            transitionDelayCounter = 0;
            transitionDelay = 30;
            consecutiveHits = 0;
            movePlayerLeft = false;

            // The timer is stopped, emptied and unfrozen, and the flags for moving to the victory
            // screen and for closing the game are cleared.
            timeRemaining = 0;
            startTimer = false;
            freezeTime = 0f;
            transitionToVictoryScreen = false;
            victoryScreenDelayCounter = 0;
            closeGame = false;
            useTimer = false;

            hintText = "";

            buttonString_1 = "";
            buttonString_2 = "";
            buttonScale_1 = 1f;
            buttonScale_2 = 1f;

            // Each goal label shows "0 / 0" with a measured length of 0 until something recomputes
            // it.
            goalText[0] = "0 / 0";
            goalText[1] = "0 / 0";
            goalText[2] = "0 / 0";

            goalTextLength[0] = 0;
            goalTextLength[1] = 0;
            goalTextLength[2] = 0;

            // -1 is outside the range a counter reset to 0 can hold, so the old and current values
            // differ right after the reset.
            previousPrimaryVictoryConditionCounter = -1;
            previousSecondaryVictoryConditionCounter = -1;
            previousTertiaryVictoryConditionCounter = -1;

            // Set true, not false, so a music change is requested on the next pass.
            changeMusic = true;
            gamePaused = false;
            trickComboCompleted = false;
            continueButtonColor = Color.White;

            // Training Module Flags
            trainingModuleActive = false;
            stallTrainingModuleActive = false;
            extendedTrickTrainingModuleActive = false;
            comboTrickTrainingModuleActive = false;

            // Training Module Enum
            currentTrainingEvent = TrainingEvent.Begin;
            currentStallTrainingEvent = StallTrainingEvent.ChallengeStart;
            currentExtendedTrickEvent = ExtendedTrickTrainingEvent.ChallengeStart;
            currentTrickComboEvent = TrickComboTrainingEvent.ChallengeStart;

            // Tutorial Variables
            savedGravity = 0.0008f;
            savedVelocityY = 0f;
            savedVelocityX = 0f;
            savedMinVelocity = 0f;
            trainingCounter = 0;
            maxTrainingCounter = 75;
            maxStallTrainingCounter = 45;
            playerStrafed = false;
        }

        #region Background and UI Rendering

        /// <summary>
        /// Every shown angle is a multiple of 11.25 degrees, a 32nd of a full turn, for example
        /// Pier at 348.75 = 31 × 11.25. currentBackground is written before the switch, so a value
        /// with no case leaves the old texture, light and shadow in place while still recording the
        /// new value.
        /// </summary>
        void SetBackground(Background desiredBackground)
        {
            currentBackground = desiredBackground;
            switch (desiredBackground)
            {
                // Elevations vary from -1 to -3 and are always negative. AfricaMountain's -3.0 is
                // the lowest.
                case Background.AfricaMountain:
                    background = SplashScreen.Background_AfricaMountain;
                    lightRotation = MathHelper.ToRadians(315);
                    lightElevation = -3.0f;
                    groundEffect.Texture = SplashScreen.shadowOpacity50;
                    break;

                case Background.GoldenGate:
                    background = SplashScreen.Background_GoldenGate;
                    lightRotation = MathHelper.ToRadians(337.5f);
                    lightElevation = -1.0f;
                    groundEffect.Texture = SplashScreen.shadowOpacity50;
                    break;

                case Background.GreatWall:
                    background = SplashScreen.Background_GreatWall;
                    lightRotation = MathHelper.ToRadians(292.5f);
                    lightElevation = -1.0f;
                    groundEffect.Texture = SplashScreen.shadowOpacity50;
                    break;

                case Background.MayanTemple:
                    background = SplashScreen.Background_MayanTemple;
                    lightRotation = MathHelper.ToRadians(315);
                    lightElevation = -1.5f;
                    groundEffect.Texture = SplashScreen.shadowOpacity50;
                    break;

                case Background.Park:
                    background = SplashScreen.Background_Park;
                    lightRotation = MathHelper.ToRadians(67.5f);
                    lightElevation = -1.0f;
                    groundEffect.Texture = SplashScreen.shadowOpacity50;
                    break;

                case Background.Park_BlackAndWhite:
                    background = SplashScreen.Background_Park_BlkWht;
                    lightRotation = MathHelper.ToRadians(67.5f);
                    lightElevation = -1.0f;
                    groundEffect.Texture = SplashScreen.shadowOpacity50;
                    break;

                // Pier and Russia use the 12% shadow, the Taj and Tunnel the 25% one, and the
                // others shown 50%, except the two negative backgrounds and Fireworks.
                case Background.Pier:
                    background = SplashScreen.Background_Pier;
                    lightRotation = MathHelper.ToRadians(348.75f);
                    lightElevation = -1.25f;
                    groundEffect.Texture = SplashScreen.shadowOpacity12;
                    break;

                case Background.Russia:
                    background = SplashScreen.Background_Russia;
                    lightRotation = MathHelper.ToRadians(90);
                    lightElevation = -1.0f;
                    groundEffect.Texture = SplashScreen.shadowOpacity12;
                    break;

                case Background.School:
                    background = SplashScreen.Background_School;
                    lightRotation = MathHelper.ToRadians(303.75f);
                    lightElevation = -1.0f;
                    groundEffect.Texture = SplashScreen.shadowOpacity50;
                    break;

                case Background.Taj:
                    background = SplashScreen.Background_Taj;
                    lightRotation = MathHelper.ToRadians(180);
                    lightElevation = -1.5f;
                    groundEffect.Texture = SplashScreen.shadowOpacity25;
                    break;

                case Background.TropicalBeach:
                    background = SplashScreen.Background_TropicalBeach;
                    lightRotation = MathHelper.ToRadians(202.5f);
                    lightElevation = -2f;
                    groundEffect.Texture = SplashScreen.shadowOpacity50;
                    break;

                case Background.Tunnel:
                    background = SplashScreen.Background_Tunnel;
                    lightRotation = MathHelper.ToRadians(315);
                    lightElevation = -2f;
                    groundEffect.Texture = SplashScreen.shadowOpacity25;
                    break;

                // The negative backgrounds and Fireworks use the 0% opacity shadow texture, all
                // with a 270-degree light.
                case Background.MayanTemple_Negative:
                    background = SplashScreen.Background_MayanTemple_Negative;
                    lightRotation = MathHelper.ToRadians(270);
                    lightElevation = -1.0f;
                    groundEffect.Texture = SplashScreen.shadowOpacity0;
                    break;

                case Background.Russia_Negative:
                    background = SplashScreen.Background_Russia_Negative;
                    lightRotation = MathHelper.ToRadians(270);
                    lightElevation = -1.0f;
                    groundEffect.Texture = SplashScreen.shadowOpacity0;
                    break;

                case Background.Fireworks:
                    background = SplashScreen.backgroundFireworks;
                    lightRotation = MathHelper.ToRadians(270);
                    lightElevation = -1.0f;
                    groundEffect.Texture = SplashScreen.shadowOpacity0;
                    break;
            }
        }

        /// <summary>
        /// Walks every signed-in gamer and changes presence only for the one equal to
        /// player.signedInGamer. If none matches, nothing is set. Freestyle, pro and extreme map to
        /// free play, hard and extreme; the three versus modes map to LocalVersus; team freestyle
        /// maps to LocalCoOp; any other mode reports AtMenu.
        /// </summary>
        void SetPresenseMode(Player player)
        {
            foreach (SignedInGamer gamer in SignedInGamer.SignedInGamers)
            {
                if (gamer == player.signedInGamer)
                {
                    switch (currentGameMode)
                    {
                        case GameMode.Freestyle:
                            gamer.Presence.PresenceMode = GamerPresenceMode.FreePlay;
                            break;
                        case GameMode.ProFreestyle:
                            gamer.Presence.PresenceMode = GamerPresenceMode.DifficultyHard;
                            break;
                        case GameMode.ExtremeFreestyle:
                            gamer.Presence.PresenceMode = GamerPresenceMode.DifficultyExtreme;
                            break;
                        case GameMode.Multiplayer_HeadToHead:
                        case GameMode.Multiplayer_HotPotato:
                        case GameMode.Multiplayer_FootbagNet:
                            gamer.Presence.PresenceMode = GamerPresenceMode.LocalVersus;
                            break;
                        case GameMode.Multiplayer_TeamFreestyle:
                            gamer.Presence.PresenceMode = GamerPresenceMode.LocalCoOp;
                            break;
                        default:
                            gamer.Presence.PresenceMode = GamerPresenceMode.AtMenu;
                            break;
                    }
                }
            }
        }

        #endregion
    }
}
