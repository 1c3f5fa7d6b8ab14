#region File Description
//-----------------------------------------------------------------------------
// SplashScreen.cs
//
// A blank screen that waits for the player to press
// the Start button before continuing.
//-----------------------------------------------------------------------------
#endregion

#region Using Statements
using System;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;
using CustomAvatarAnimation;
using Highscores2;
using System.Globalization;
#endregion

namespace ElneNo
{
    /// <summary>
    /// The splash screen is the first thing displayed when the game
    /// starts up. It simply waits for the user to press the Start button.
    /// </summary>
    internal class SplashScreen : GameScreen
    {
        #region Variables
        #region Animation Declarations
        /// <summary>
        /// Sizes both animation arrays. AnimationType runs from Stand (0) to LosePose (130), so 131
        /// slots give one per pose at indices 0 to 130. AnimationType.None has the value 131 and so
        /// names no slot; indexing either array with it throws IndexOutOfRangeException. A pose
        /// added to the enum without raising this count would make its load step throw during
        /// loading.
        /// </summary>
        private const int totalAnimations = 131;
        // for testing
        public static int debugCounterAnimComplete = 0;
        public static int debugCounterAnimStall = 0;
        public static int debugCounterStallActivate = 0;
        public static int debugCounterNoCollision = 0;
        public static int debugCounterStallLaunch = 0;
        // all the animations
        public static CustomAvatarAnimationPlayer[] customAnimations = new CustomAvatarAnimationPlayer[totalAnimations];
        /// <summary>
        /// Parallel to customAnimations. Each load step builds a second, distinct
        /// CustomAvatarAnimationPlayer from the same loaded data and stores it at the same index.
        /// The two arrays therefore never hold the same player object, and one pose can be driven
        /// through two players at once.
        /// </summary>
        public static CustomAvatarAnimationPlayer[] customAnimations2 = new CustomAvatarAnimationPlayer[totalAnimations];

        #endregion

        #region Data Loading
        public static float loadingBarProgress = 0;
        /// <summary>
        /// Set only by st_UserRefusedStorage. RetrieveAudioSettings checks it on each call while an
        /// attach is pending. Once it is true, RetrieveAudioSettings stops waiting and opens the
        /// menu with whatever audio values the static fields already hold. The field is static, so
        /// a later SplashScreen instance starts with the value left behind.
        /// </summary>
        public static bool highScoreDiskAborted = false;
        public static bool salesVideoPlayed = false;

        #endregion

        #region Audio Variables

        /// <summary>
        /// Reference levels for the volume fields below. The audio fields are static and
        /// initialised in textual order, so an initializer that reads another field sees the value
        /// assigned above it. Moving a declaration above a field it depends on would make it read 0
        /// instead.
        /// </summary>
        public static float defaultMaxMusicVolume = 1.0f;
        public static float defaultMaxFxVolume = 1.0f;

        /// <summary>
        /// Twice the default music level: 1.0 * 2 gives 2.0.
        /// </summary>
        public static float maxPossibleVolume = defaultMaxMusicVolume * 2;
        /// <summary>
        /// Live maximum levels. RetrieveAudioSettings replaces both from the stored settings record
        /// when one exists. LaunchMainMenu applies maxFxVolume to both the effects and the applause
        /// categories.
        /// </summary>
        public static float maxMusicVolume = defaultMaxMusicVolume;
        public static float maxFxVolume = defaultMaxFxVolume;

        /// <summary>
        /// The quiet music level is 40 percent of the maximum: with maxMusicVolume at 1.0 this
        /// gives 0.4. RetrieveAudioSettings recomputes it the same way from the stored maximum, so
        /// a stored 1.5 gives 0.6. LaunchMainMenu sets the music category to lowMusicVolume.
        /// </summary>
        public static float defaultLowMusicVolume = maxMusicVolume * 0.4f;
        public static float lowMusicVolume = defaultLowMusicVolume;
        /// <summary>
        /// Not stored on its own. RetrieveAudioSettings decodes it from the stored effects value,
        /// where a value above 10 means vibration is off.
        /// </summary>
        public static bool vibrationActive = true;

        /// <summary>
        /// Snapshot of the settings as last read from storage. RetrieveAudioSettings writes these
        /// from the same record, at the same moment as the live fields, so the two sets start
        /// equal. Only the live fields are applied to the audio categories here.
        /// </summary>
        public static float savedMaxMusicVolume = defaultMaxMusicVolume;
        public static float savedMaxFxVolume = defaultMaxFxVolume;
        public static bool savedVibrationActive = vibrationActive;
        /// <summary>
        /// Score field of the stored settings record that was read; it stays 0 until a record is
        /// found.
        /// </summary>
        public static int savedAudioSettingsScore = 0;

        /// <summary>
        /// Starts at the quiet level, 0.4 with the defaults. Loading step 1 applies it to the music
        /// category before any music plays. desiredMusicVolume starts equal to it.
        /// </summary>
        public static float musicVolume = lowMusicVolume;
        public static float desiredMusicVolume = musicVolume;

        /// <summary>
        /// Both start at the maximum effects level, 1.0 with the defaults. LaunchMainMenu sets the
        /// effects and applause categories from maxFxVolume, not from these two fields.
        /// </summary>
        public static float fxVolume = maxFxVolume;
        public static float applauseVolume = maxFxVolume;

        #endregion

        #region Content and Content manager

        /// <summary>
        /// Type of animation from the skeleton data.
        /// </summary>
        public enum AnimationType
        {
            #region Main Animations
            /// <summary>
            /// Each member's value is the index of its animation in customAnimations and
            /// customAnimations2. Members are numbered consecutively from 0. The five groups of 21
            /// (main moves, right reads, left reads, right stalls, left stalls) fill 0 to 104. Dex
            /// Specific takes 105 to 113, the wind up 114 and 115, and Missing Moves 116 to 124.
            /// That puts BlownUpR at 125, as its trailing comment says. Inserting a member anywhere
            /// shifts every later value, including those trailing numbers.
            /// </summary>
            Stand = 0,
            Stand_StrafeR,
            Stand_StrafeL,
            Stand_ReadyR,
            ReadyR_Stand,
            Stand_ReadyL,
            ReadyL_Stand,
            ReadyR_ReadyL,
            ReadyL_ReadyR,
            ReadyR_ToeR,
            ToeR_ReadyR,
            ReadyL_ToeL,
            ToeL_ReadyL,
            ReadyR_InsideKickL,
            InsideKickL_ReadyR,
            ReadyL_InsideKickR,
            InsideKickR_ReadyL,
            ReadyR_OutsideKickR,
            OutsideKickR_ReadyR,
            ReadyL_OutsideKickL,
            OutsideKickL_ReadyL,
            #endregion

            #region Right Leg Reading
            /// <summary>
            /// The first right-leg read has value 21, because the main moves occupy 0 to 20. ToeR,
            /// InsideR and OutsideR take seven values each, ending at OutsideR_7 = 41.
            /// </summary>
            ToeR_1,
            ToeR_2,
            ToeR_3,
            ToeR_4,
            ToeR_5,
            ToeR_6,
            ToeR_7,

            InsideR_1,
            InsideR_2,
            InsideR_3,
            InsideR_4,
            InsideR_5,
            InsideR_6,
            InsideR_7,

            OutsideR_1,
            OutsideR_2,
            OutsideR_3,
            OutsideR_4,
            OutsideR_5,
            OutsideR_6,
            OutsideR_7,
            #endregion

            #region Left Leg Reading
            /// <summary>
            /// The left-leg reads mirror the right-leg block, running from 42 to OutsideL_7 = 62.
            /// </summary>
            ToeL_1,
            ToeL_2,
            ToeL_3,
            ToeL_4,
            ToeL_5,
            ToeL_6,
            ToeL_7,

            InsideL_1,
            InsideL_2,
            InsideL_3,
            InsideL_4,
            InsideL_5,
            InsideL_6,
            InsideL_7,

            OutsideL_1,
            OutsideL_2,
            OutsideL_3,
            OutsideL_4,
            OutsideL_5,
            OutsideL_6,
            OutsideL_7,
            #endregion

            #region Stall Reads
            #region Right
            /// <summary>
            /// The right stall reads run from 63 to 83 in the same Toe, Inside, Outside order,
            /// seven each.
            /// </summary>
            ToeStallR_1,
            ToeStallR_2,
            ToeStallR_3,
            ToeStallR_4,
            ToeStallR_5,
            ToeStallR_6,
            ToeStallR_7,

            InsideStallR_1,
            InsideStallR_2,
            InsideStallR_3,
            InsideStallR_4,
            InsideStallR_5,
            InsideStallR_6,
            InsideStallR_7,

            OutsideStallR_1,
            OutsideStallR_2,
            OutsideStallR_3,
            OutsideStallR_4,
            OutsideStallR_5,
            OutsideStallR_6,
            OutsideStallR_7,
            #endregion

            #region Left
            /// <summary>
            /// The left stall reads run from 84 to 104.
            /// </summary>
            ToeStallL_1,
            ToeStallL_2,
            ToeStallL_3,
            ToeStallL_4,
            ToeStallL_5,
            ToeStallL_6,
            ToeStallL_7,

            InsideStallL_1,
            InsideStallL_2,
            InsideStallL_3,
            InsideStallL_4,
            InsideStallL_5,
            InsideStallL_6,
            InsideStallL_7,

            OutsideStallL_1,
            OutsideStallL_2,
            OutsideStallL_3,
            OutsideStallL_4,
            OutsideStallL_5,
            OutsideStallL_6,
            OutsideStallL_7,
            #endregion
            #endregion

            #region Dex Specific
            /// <summary>
            /// Value 105; the nine Dex Specific members occupy 105 to 113. Their asset names in the
            /// loading steps are spelled exactly like the member names.
            /// </summary>
            ToeR_1_DexLO_ReadyL,
            ToeR_7_DexRO_ReadyR,
            ToeR_4_DexRI_ReadyR,
            OutsideR_1_DexRI_ReadyL,
            OutsideR_4_DexLO_ReadyR,
            OutsideR_7_DexLO_ReadyR,
            InsideR_4_DexRI_ReadyR,
            InsideR_7_DexRO_ReadyR,
            InsideR_1_DexLO_ReadyL,
            #endregion

            #region Football Bag Wind Up
            /// <summary>
            /// Values 114 and 115, loaded together in step 40.
            /// </summary>
            Stand_BallToss,
            BallToss_Stand,
            #endregion

            #region Missing Moves
            /// <summary>
            /// Values 116 to 124, loaded across steps 40 to 44 of the loading sequence.
            /// </summary>
            OutsideL_1_DexLI_ReadyR,
            OutsideL_4_DexRO_ReadyL,
            OutsideL_7_DexRO_ReadyL,
            InsideL_1_DexRO_ReadyR,
            InsideL_4_DexLI_ReadyL,
            InsideL_7_DexLO_ReadyL,
            ToeL_1_DexRO_ReadyR,
            ToeL_4_DexLI_ReadyL,
            ToeL_7_DexLO_ReadyL,
            #endregion

            BlownUpR, // 125
            BlownUpL, // 126
            ExplosionReactR, // 127
            ExplosionReactL, // 128
            WinPose, // 129 
            LosePose, // 130
            /// <summary>
            /// Value 131, equal to totalAnimations, so it lies outside both arrays and no loading
            /// step fills it.
            /// </summary>
            None
        }

        // Classwide instance of the content class.
        public static ContentManager Content;
        /// <summary>
        /// Two managers share the Content root. The static one is created once and reused by any
        /// later SplashScreen; this per-instance one is emptied by UnloadContent. The manager an
        /// asset is loaded through therefore decides its lifetime. Assets loaded through content
        /// are released with this screen even while static fields still refer to them: the title
        /// background, start button, loading bar, pop-up and login boxes, ball models, HUD sheet,
        /// menu backgrounds, sales art, post cards and net shadows. Assets loaded through Content
        /// stay.
        /// </summary>
        private ContentManager content;

        //signedIn Gamers
        public static Player signedInPlayer1;
        public static Player signedInPlayer2;

        // sales video
        public static Video video;

        // Font
        public static SpriteFont hudFont;
        /// <summary>
        /// Loaded by loading step 1 through the shared manager; null until that step has run.
        /// </summary>
        public static SpriteFont digitalFont;

        // gaming textures
        public static Texture2D backgroundFireworks;
        /// <summary>
        /// Loaded in step 1 through the shared manager.
        /// </summary>
        public static Texture2D footbagNet;

        // more gaming textures
        public static Texture2D Background_AfricaMountain;
        /// <summary>
        /// The location and menu backgrounds are loaded across steps 4 to 7, four or five per step.
        /// Each stays null until its step has run.
        /// </summary>
        public static Texture2D Background_GoldenGate;
        public static Texture2D Background_GreatWall;
        public static Texture2D Background_MayanTemple;
        public static Texture2D Background_Park;
        public static Texture2D Background_Park_BlkWht;
        public static Texture2D Background_Pier;
        public static Texture2D Background_Russia;
        public static Texture2D Background_School;
        public static Texture2D Background_Taj;
        public static Texture2D Background_TropicalBeach;
        public static Texture2D Background_Tunnel;
        public static Texture2D Background_MayanTemple_Negative;
        public static Texture2D Background_Russia_Negative;
        public static Texture2D Background_Menu;
        public static Texture2D Background_Blank;

        // gaming sales screen
        public static Texture2D SalePostCards;
        /// <summary>
        /// Loaded in step 10 through the per-instance manager, like the post cards and net shadows
        /// below.
        /// </summary>
        public static Texture2D SaleScreenTitle;

        // Menu Post Cards
        public static Texture2D MenuPostCardsSP;
        /// <summary>
        /// Step 10 loads the multiplayer card before the single-player one; neither exists before
        /// that step.
        /// </summary>
        public static Texture2D MenuPostCardsMP;

        // Net Shadows
        public static Texture2D ShadowNetBeach;
        /// <summary>
        /// Also step 10, per-instance manager.
        /// </summary>
        public static Texture2D ShadowNetPark;

        // how to play
        public static Texture2D controllerLayout;
        /// <summary>
        /// The instruction images are split over two loading steps: the first four in step 8, the
        /// other four in step 9.
        /// </summary>
        public static Texture2D controllerLayoutInside;
        public static Texture2D controllerLayoutOutside;
        public static Texture2D controllerLayoutToe;
        public static Texture2D controllerLayoutExtention;
        public static Texture2D controllerLayoutStalls;
        public static Texture2D controllerLayoutTricks;
        public static Texture2D controllerLayoutNoStalls;

        #region Bag textures

        /// <summary>
        /// Step 1 loads these four through the per-instance manager.
        /// </summary>
        public static Texture2D popUpBoxTexture;
        public static Texture2D hintMessageBoxTexture;
        public static Texture2D loginBoxTexture;
        public static Texture2D avatarSiluette;

        // Loading Bar
        public static Texture2D loadingBarTexture;
        /// <summary>
        /// Upper bound on the Update calls that RetrieveAudioSettings waits for storage before
        /// opening the menu anyway. At XNA's default 60 updates per second, 5000 calls are a little
        /// over 83 seconds.
        /// </summary>
        int highScoreAttachTimeOut = 5000;
        #endregion

        #region Effects
        /// <summary>
        /// Loaded in step 1 through the shared manager.
        /// </summary>
        public static Texture2D smokeEffect;
        public static Texture2D explosionEffect;
        public static Texture2D callOutSheet;
        #endregion

        #region Shadows
        /// <summary>
        /// Four ground shadow textures, loaded in step 1 through the shared manager.
        /// </summary>
        public static Texture2D shadowOpacity50;
        public static Texture2D shadowOpacity25;
        public static Texture2D shadowOpacity12;
        public static Texture2D shadowOpacity0;
        #endregion

        /// <summary>
        /// buttonFont is loaded in LoadContent, before the loading sequence starts; counterFont
        /// comes in step 1.
        /// </summary>
        public static SpriteFont buttonFont;
        public static SpriteFont counterFont;
        /// <summary>
        /// Draw rebuilds it on each frame while loading is incomplete and draws it under the
        /// progress bar.
        /// </summary>
        string textMessage = "";

        #endregion

        #region Player Control Variables
        /// <summary>
        /// Receives, from IsNewButtonPress, the index of the pad that pressed Start.
        /// </summary>
        private PlayerIndex playerID;
        #endregion

        #region Graphic Variables
        /// <summary>
        /// Title background shown behind the progress bar and the start button. Its width also
        /// fixes the bar's horizontal position in Draw.
        /// </summary>
        private Texture2D backgroundTexture;

        /// <summary>
        /// One-pixel white texture created in LoadContent. Stretched over a rectangle and tinted,
        /// it draws that rectangle in a solid colour, such as the yellow fill of the progress bar.
        /// </summary>
        public static Texture2D barTex;
        /// <summary>
        /// Draw scale for the loading text and the start button. It stays 0.9 while loading. Once
        /// loading completes, Draw overwrites it every frame with a pulsing value between 1.0 and
        /// 1.1 until Start is pressed; after that it keeps the last value.
        /// </summary>
        private float scale = 0.9f;
        #endregion

        #region Menu Variables
        /// <summary>
        /// Loaded in LoadContent through the per-instance manager and shown only once loading is
        /// complete.
        /// </summary>
        private Texture2D startButtonTexture;

        //save menu location to cut back on loading
        public static MainMenuScreen mainMenu;
        //save menu location to cut back on loading
        public static OnePlayerScreen singlePlayerMenu;
        //save menu location to cut back on loading
        public static TwoPlayerScreen multiplayerMenu;
        #endregion

        #region HighScore (High Five) Variables
        /// <summary>
        /// Set by each of the storage event handlers except the refusal handler.
        /// RetrieveAudioSettings reads the settings only after it becomes true.
        /// </summary>
        bool highScoreReady = false;
        /// <summary>
        /// True from an accepted Start press until the menu is launched. While it is true, each
        /// Update calls RetrieveAudioSettings.
        /// </summary>
        bool highScoreAttachInProgress = false;
        /// <summary>
        /// Counts the Update calls spent waiting for storage. It is compared against
        /// highScoreAttachTimeOut and is never reset here.
        /// </summary>
        int highScoreAttachCounter = 0;
        #endregion

        #region Input Variables
        /// <summary>
        /// Set on the first accepted Start press. Once it is true, Draw stops changing the button
        /// scale.
        /// </summary>
        private bool startButtonPressed = false;
        #endregion

        #region Data Loading Counter
        /// <summary>
        /// Index of the next loading step. Update runs the step for the current value and then
        /// advances it, stopping at 50, where the default branch marks loading complete. Draw turns
        /// the value into the percentage shown.
        /// </summary>
        int dataLoadStatus = 0;
        /// <summary>
        /// Set by the default branch of the loading switch after the numbered steps 1 to 49 have
        /// run. It gates HandleInput and switches Draw from the progress bar to the start button.
        /// </summary>
        bool dataLoadComplete = false;
        /// <summary>
        /// Handshake between Draw and Update. Draw sets it on each frame and Update clears it after
        /// running one loading step. So at most one step runs per drawn frame, and the progress bar
        /// is redrawn between steps.
        /// </summary>
        bool readyToLoad = false;
        /// <summary>
        /// The number of steps progress is measured against, and also the dataLoadStatus value at
        /// which advancing stops. With dataLoadStatus at 20, for example, the bar shows 20 / 50 =
        /// 40%.
        /// </summary>
        private float totalDownloadChunks = 50f;
        #endregion

        #region Data Loading
        /// <summary>
        /// Scratch holder reused by each animation load step. A step overwrites it before building
        /// its two players, so after a step it holds only the last animation that step loaded.
        /// </summary>
        CustomAvatarAnimationData animationData;
        #endregion

        #region New Audio Engine
        //XACT
        public static AudioEngine audioEngine;
        /// <summary>
        /// Created in LoadContent in dependency order: the engine first, then the wave banks and
        /// the sound bank that are bound to it. Cues and categories are looked up from these later.
        /// </summary>
        public static WaveBank waveBank_FX;
        public static WaveBank waveBank_Music;
        public static SoundBank soundBank;
        /// <summary>
        /// Volume groups from the XACT project: music, the default effects group and applause.
        /// Setting a category's volume affects every cue in it, which is how LaunchMainMenu applies
        /// the stored settings.
        /// </summary>
        public static AudioCategory musicCategory;
        public static AudioCategory fxCategory;
        public static AudioCategory applauseCategory;
        /// <summary>
        /// Menu music cue. Loading step 1 fetches it from the sound bank, but it is not played
        /// until LaunchMainMenu. HandleInput accepts Start only after loading is complete, so the
        /// cue is set by the time it is played.
        /// </summary>
        public static Cue musicCue;
        #endregion

        #region Ball Models
        /// <summary>
        /// The sixteen ball models are loaded in step 2 through the per-instance manager.
        /// </summary>
        public static Model ball_Ember;
        public static Model ball_BeachBall;
        public static Model ball_Blue_Mesh;
        public static Model ball_Bomb;
        public static Model ball_British_Flag;
        public static Model ball_Eight_Ball;
        public static Model ball_Happy_Face;
        public static Model ball_Knit;
        public static Model ball_Mexico_Flag;
        public static Model ball_Paw;
        public static Model ball_Pool_Ball;
        public static Model ball_Rainbow;
        public static Model ball_Rebel_Flag;
        public static Model ball_SoccerBall;
        public static Model ball_US_Flag;
        public static Model ball_Eye;

        //Hoop & Body Balls
        public static Model basketball;
        /// <summary>
        /// Step 2 points all nine hoop and body ball fields at the same Paw model object, so they
        /// are aliases rather than separate models.
        /// </summary>
        public static Model tempHoopBall1;
        public static Model tempHoopBall2;
        public static Model tempHoopBall3;
        public static Model tempHoopBall4;
        public static Model tempHoopBall5;
        public static Model tempBodyBall;
        public static Model tempBodyBall2;
        public static Model tempBodyBall3;
        public static Model tempBodyBall4;

        #endregion

        #region Ground Model
        public static Model groundModel;
        #endregion

        #region Hud
        // custom hud
        public static Texture2D hudIconSheet;
        #endregion

        /// <summary>
        /// Fixed source rectangles (X, Y, width, height) in pixels on one sprite sheet. Within a
        /// column, each rectangle starts where the previous one ends. Butterfly covers Y 0 to 57,
        /// so LegOver starts at 57, and 57 + 55 gives Pixie's 112. Changing one height means moving
        /// every rectangle below it in that column.
        /// </summary>
        public static Rectangle Butterfly = new Rectangle(0, 0, 185, 57);
        public static Rectangle LegOver = new Rectangle(0, 57, 177, 55);
        public static Rectangle Pixie = new Rectangle(0, 112, 107, 51);
        public static Rectangle Fairy = new Rectangle(0, 163, 105, 55);
        public static Rectangle Paradox = new Rectangle(0, 218, 174, 52);
        public static Rectangle Illusion = new Rectangle(0, 270, 165, 55);
        public static Rectangle Bubba = new Rectangle(0, 325, 139, 54);
        public static Rectangle HighRise = new Rectangle(0, 379, 198, 58);
        public static Rectangle Flail = new Rectangle(0, 437, 97, 54);
        public static Rectangle Tornado = new Rectangle(0, 491, 177, 55);
        public static Rectangle Chopper = new Rectangle(0, 546, 185, 60);
        public static Rectangle Rewind = new Rectangle(0, 606, 159, 55);
        public static Rectangle Flare = new Rectangle(0, 661, 111, 56);
        public static Rectangle Blender = new Rectangle(0, 717, 171, 56);
        public static Rectangle Eclipse = new Rectangle(0, 773, 157, 62);
        public static Rectangle Mirage = new Rectangle(0, 835, 153, 63);
        public static Rectangle Freefall = new Rectangle(0, 898, 164, 58);
        public static Rectangle Vortex = new Rectangle(0, 956, 145, 57);

        /// <summary>
        /// The second column starts at X 200 and follows the same stacking rule: 0 + 57 gives
        /// Eggbeater's 57, and 57 + 60 gives DoubleCross's 117. Elevator sits at X 501 and heads
        /// the next column.
        /// </summary>
        public static Rectangle Switchblade = new Rectangle(200, 0, 260, 57);
        public static Rectangle Eggbeater = new Rectangle(200, 57, 217, 60);
        public static Rectangle DoubleCross = new Rectangle(200, 117, 276, 59);
        public static Rectangle Swirl = new Rectangle(200, 176, 113, 54);
        public static Rectangle Overpass = new Rectangle(200, 230, 198, 60);
        public static Rectangle Whirl = new Rectangle(200, 290, 123, 58);
        public static Rectangle Rebound = new Rectangle(200, 348, 188, 55);
        public static Rectangle Osis = new Rectangle(200, 403, 96, 54);
        public static Rectangle Slide = new Rectangle(200, 457, 116, 61);
        public static Rectangle Spiral = new Rectangle(200, 518, 135, 60);
        public static Rectangle InsideOut = new Rectangle(200, 578, 214, 56);
        public static Rectangle Sweep = new Rectangle(200, 634, 146, 58);
        public static Rectangle Psych = new Rectangle(200, 692, 134, 60);
        public static Rectangle Exchange = new Rectangle(200, 752, 204, 62);
        public static Rectangle Corkscrew = new Rectangle(200, 814, 228, 55);
        public static Rectangle Cyclone = new Rectangle(200, 869, 174, 63);
        public static Rectangle Whirlwind = new Rectangle(200, 932, 225, 62);
        public static Rectangle Elevator = new Rectangle(501, 0, 179, 59);

        /// <summary>
        /// The third column at X 501 continues below Elevator: 0 + 59 gives Cloud's 59, and 59 + 59
        /// gives Dragon's 118. Dragonfly is offset one pixel, to X 502.
        /// </summary>
        public static Rectangle Cloud = new Rectangle(501, 59, 130, 59);
        public static Rectangle Dragon = new Rectangle(501, 118, 159, 58);
        public static Rectangle Flapjack = new Rectangle(501, 176, 184, 61);
        public static Rectangle CrossStitch = new Rectangle(501, 237, 253, 56);
        public static Rectangle Encore = new Rectangle(501, 293, 146, 53);
        public static Rectangle Catapult = new Rectangle(501, 346, 187, 59);
        public static Rectangle CornerPocket = new Rectangle(501, 405, 299, 58);
        public static Rectangle Downpour = new Rectangle(501, 463, 217, 59);
        public static Rectangle Phantom = new Rectangle(501, 522, 191, 54);
        public static Rectangle Sundown = new Rectangle(501, 576, 200, 56);
        public static Rectangle DrumRoll = new Rectangle(501, 632, 204, 54);
        public static Rectangle DoubleTime = new Rectangle(501, 686, 257, 54);
        public static Rectangle Recoil = new Rectangle(501, 740, 138, 53);
        public static Rectangle Slingshot = new Rectangle(501, 793, 204, 59);
        public static Rectangle Thunderbolt = new Rectangle(501, 852, 256, 54);
        public static Rectangle SaltShaker = new Rectangle(501, 906, 242, 58);
        public static Rectangle Dragonfly = new Rectangle(502, 964, 210, 60);

        /// <summary>
        /// The fourth column sits near X 754 and starts at Y 1: 1 + 60 gives BackDraft's 61, and 61
        /// + 53 gives Revolution's 114. BackDraft sits one pixel further left, at X 753.
        /// </summary>
        public static Rectangle HangTime = new Rectangle(754, 1, 218, 60);
        public static Rectangle BackDraft = new Rectangle(753, 61, 217, 53);
        public static Rectangle Revolution = new Rectangle(754, 114, 227, 57);
        public static Rectangle Whirlpool = new Rectangle(754, 171, 212, 62);

        #endregion

        #region Initialization
        /// <summary>
        /// Constructor.
        /// </summary>
        public SplashScreen()
        {
            // Half a second to fade in and one and a half seconds to fade out. Draw applies the
            // fade through TransitionAlpha and FadeBackBufferToBlack.
            TransitionOnTime = TimeSpan.FromSeconds(.5);
            TransitionOffTime = TimeSpan.FromSeconds(1.5);
        }


        /// <summary>
        /// Load graphics content for the game.
        /// </summary>
        public override void LoadContent()
        {
            // XACT audio init
            audioEngine = new AudioEngine(@"Content\GameAudio.xgs");
            // The XACT objects are created first because Update calls audioEngine.Update on every
            // call. The loading steps and the menu launch also rely on the sound bank and the
            // categories.
            waveBank_FX = new WaveBank(audioEngine, @"Content\Wave Bank Fx.xwb");
            // The music bank is held in memory like the effects bank: MonoGame cannot play
            // streaming wave banks.
            waveBank_Music = new WaveBank(audioEngine, @"Content\Wave Bank Music.xwb");


            // The sound bank resolves cue names such as MusicMenuLoop and ButtonSelection against
            // the wave banks loaded above.
            soundBank = new SoundBank(audioEngine, @"Content\Sound Bank.xsb");

            // The category names must match the XACT project. GetCategory is called once here, and
            // the handles are kept in static fields for later use.
            musicCategory = audioEngine.GetCategory("Music");
            fxCategory = audioEngine.GetCategory("Default");
            applauseCategory = audioEngine.GetCategory("Applause");

            #region Content Manager (force of habit)

            // The shared manager is created only if no earlier instance created it, so every
            // SplashScreen uses the same one.
            if (Content == null)
                Content = new ContentManager(ScreenManager.Game.Services, "Content");

            // The per-instance manager is created only when null, so a second LoadContent call on
            // the same screen reuses it.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            #endregion

            #region Load graphics
            // The title background is loaded through the per-instance manager and is released by
            // UnloadContent.
            backgroundTexture = content.Load<Texture2D>("Backgrounds/Background_TitleScreen");
            // A 1x1 texture whose only pixel is 0xFFFFFFFF, every channel at its maximum, which
            // makes it opaque white. Drawing it stretched over a rectangle with a tint paints that
            // rectangle in the tint colour.
            barTex = new Texture2D(ScreenManager.GraphicsDevice, 1, 1);
            uint[] data;
            data = new uint[1];
            data[0] = 0xFFFFFFFF;
            barTex.SetData<uint>(data);

            // buttonFont goes through the shared manager, so it survives UnloadContent, unlike the
            // textures loaded around it.
            buttonFont = Content.Load<SpriteFont>("xboxControllerSpriteFont");
            startButtonTexture = content.Load<Texture2D>("StartButton");
            // Drawn in black behind the progress fill as the bar's outline.
            loadingBarTexture = content.Load<Texture2D>("loadingBar");
            #endregion
        }

        /// <summary>
        /// Handles the UserRefusedStorage event. Recording the refusal lets RetrieveAudioSettings
        /// stop waiting and open the menu with the audio values already held.
        /// </summary>
        void st_UserRefusedStorage(object sender, EventArgs e)
        {
            highScoreDiskAborted = true;
        }
        /// <summary>
        /// SaveComplete, NewHighscoreFound, LoadComplete and HighscoresChanged all mark storage as
        /// ready. Whichever fires first lets RetrieveAudioSettings query the settings record on its
        /// next call.
        /// </summary>
        private void st_SaveComplete(object sender, EventArgs e)
        {
            highScoreReady = true;
        }

        /// <summary>
        /// The event arguments are not read; only the fact that the event fired matters.
        /// </summary>
        private void st_NewHighscoreFound(object sender, HighscoreEventArgs e)
        {
            highScoreReady = true;
        }

        private void st_LoadComplete(object sender, EventArgs e)
        {
            highScoreReady = true;
        }

        /// <summary>
        /// Public, unlike the other handlers, but it only sets the same readiness flag.
        /// </summary>
        public void HighscoresChanged(object sender, EventArgs e)
        {
            highScoreReady = true;

        }

        /// <summary>
        /// Unload unneeded graphics to make space, since we won't need the splash screen for a while.
        /// </summary>
        public override void UnloadContent()
        {
            // Unloads only the per-instance manager. Each asset it loaded is released, including
            // those that static fields such as the ball models and menu backgrounds still point
            // at. Assets loaded through the shared Content manager remain.
            content.Unload();
        }

        #endregion

        #region Update and Draw

        /// <summary>
        /// Each call pumps XACT and lets the base screen run its transition. It then polls storage
        /// if an attach is pending, and runs at most one loading step when Draw has signalled a new
        /// frame.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            //XACT
            audioEngine.Update();

            // Runs the base screen's transition logic before the loading gate reads IsActive.
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);



            // Polls storage once per Update, from the Start press until RetrieveAudioSettings
            // clears the flag and launches the menu.
            if (highScoreAttachInProgress)
                RetrieveAudioSettings();

            #region Load Content

            // Loading runs only when three conditions hold: the screen reports IsActive, a Draw
            // has set readyToLoad, and the system guide overlay is hidden. If any condition fails,
            // neither dataLoadStatus nor readyToLoad changes, so the same step is tried again on a
            // later call.
            if (IsActive && readyToLoad && !Guide.IsVisible) // Load each data while it's waiting to display
            {
                // Each case is one loading step, which keeps a single frame's work small. After a
                // step runs, dataLoadStatus advances by one, so step n leaves the bar at (n + 1) /
                // 50. After step 24, for example, the bar shows 50%.
                switch (dataLoadStatus)
                {
                    // Step 0 loads nothing. The first eligible frame only moves the bar to 1 / 50
                    // = 2% before any asset is read.
                    case (0):
                        break;
                    #region Load Assets
                    // Step 1 loads the fonts, the HUD boxes and the effect and shadow textures,
                    // and sets up the music. The music category gets musicVolume, and musicCue is
                    // fetched but not played; playback starts in LaunchMainMenu.
                    case (1):
                        hudFont = Content.Load<SpriteFont>("menufontSmall");
                        digitalFont = Content.Load<SpriteFont>("Quartz");
                        counterFont = Content.Load<SpriteFont>("HighScore");
                        musicCategory.SetVolume(musicVolume);
                        musicCue = soundBank.GetCue("MusicMenuLoop");
                        footbagNet = Content.Load<Texture2D>("footbagNet2");
                        popUpBoxTexture = content.Load<Texture2D>("blowUpBox");
                        hintMessageBoxTexture = content.Load<Texture2D>("hintMessageBox");
                        loginBoxTexture = content.Load<Texture2D>("LoginBox");
                        avatarSiluette = content.Load<Texture2D>("avatarSiluette");


                        #region Effects
                        smokeEffect = Content.Load<Texture2D>("smoke");
                        explosionEffect = Content.Load<Texture2D>("explosion");
                        callOutSheet = Content.Load<Texture2D>("CallOutSheet");

                        #endregion

                        #region Shadows
                        shadowOpacity50 = Content.Load<Texture2D>("ground_50");
                        shadowOpacity25 = Content.Load<Texture2D>("ground_25");
                        shadowOpacity12 = Content.Load<Texture2D>("ground_12");
                        shadowOpacity0 = Content.Load<Texture2D>("ground_0");

                        #endregion
                        break;
                    // Step 2 loads sixteen ball models and the HUD icon sheet, all through the
                    // per-instance manager.
                    case (2):
                        #region Balls
                        ball_Ember = content.Load<Model>("Balls/Ember/Ember");
                        ball_BeachBall = content.Load<Model>("Balls/BeachBall/BeachBall");
                        ball_Blue_Mesh = content.Load<Model>("Balls/Blue_Mesh/Blue_Mesh");
                        ball_Bomb = content.Load<Model>("Balls/Bomb/Bomb");
                        ball_British_Flag = content.Load<Model>("Balls/British_Flag/British_Flag");
                        ball_Eight_Ball = content.Load<Model>("Balls/Eight_Ball/Eight_Ball");
                        ball_Happy_Face = content.Load<Model>("Balls/Happy_Face/Happy_Face");
                        ball_Knit = content.Load<Model>("Balls/Knit/Knit");
                        ball_Mexico_Flag = content.Load<Model>("Balls/Mexico_Flag/Mexico_Flag");
                        ball_Paw = content.Load<Model>("Balls/Paw/Paw");
                        ball_Pool_Ball = content.Load<Model>("Balls/Pool_Ball/Pool_Ball");
                        ball_Rainbow = content.Load<Model>("Balls/Rainbow/Rainbow");
                        ball_Rebel_Flag = content.Load<Model>("Balls/Rebel_Flag/Rebel_Flag");
                        ball_SoccerBall = content.Load<Model>("Balls/SoccerBall/SoccerBall");
                        ball_US_Flag = content.Load<Model>("Balls/US_Flag/US_Flag");
                        ball_Eye = content.Load<Model>("Balls/Eye_Ball/Eye_Ball");

                        //Hoop & Body Balls
                        tempBodyBall = ball_Paw;
                        // Each hoop and body ball field refers to the Paw model loaded above; each
                        // assignment copies the reference, not the model.
                        tempBodyBall2 = tempBodyBall;
                        tempBodyBall3 = tempBodyBall;
                        tempBodyBall4 = tempBodyBall;
                        tempHoopBall1 = tempBodyBall;
                        tempHoopBall2 = tempBodyBall;
                        tempHoopBall3 = tempBodyBall;
                        tempHoopBall4 = tempBodyBall;
                        tempHoopBall5 = tempBodyBall;

                        #endregion

                        #region Custom HUD
                        hudIconSheet = content.Load<Texture2D>("hudIconSheet2");
                        #endregion

                        break;
                    // Step 3 loads the sales video on its own.
                    case (3):
                        #region Attract Sales Video
                        video = Content.Load<Video>("SalesMovie");
                        #endregion
                        break;
                    #endregion
                    #region Menu Screens
                    // Steps 4 to 7 load the location and menu backgrounds, four or five at a time.
                    case (4):
                        #region Backgrounds
                        backgroundFireworks = Content.Load<Texture2D>("Background_fireworks");
                        Background_Park = Content.Load<Texture2D>("Backgrounds/Background_Park_Final");
                        Background_Park_BlkWht = Content.Load<Texture2D>("Backgrounds/Background_Park_Final_BW");
                        Background_GoldenGate = Content.Load<Texture2D>("Backgrounds/Background_GoldenGate_Final");
                        Background_Taj = Content.Load<Texture2D>("Backgrounds/Background_Taj_Final");
                        #endregion
                        break;
                    // Step 5 loads four more location backgrounds through the shared manager.
                    case (5):
                        Background_School = Content.Load<Texture2D>("Backgrounds/Background_School_Final");
                        Background_Tunnel = Content.Load<Texture2D>("Backgrounds/Background_Tunnel_Final");
                        Background_Pier = Content.Load<Texture2D>("Backgrounds/Background_Pier_Final");
                        Background_GreatWall = Content.Load<Texture2D>("Backgrounds/Background_GreatWall_Final");
                        break;
                    // Step 6 loads the last four plain location backgrounds.
                    case (6):
                        Background_AfricaMountain = Content.Load<Texture2D>("Backgrounds/Background_AfricaMtn_Final");
                        Background_MayanTemple = Content.Load<Texture2D>("Backgrounds/Background_MayanTemple_Final");
                        Background_TropicalBeach = Content.Load<Texture2D>("Backgrounds/Background_Tropical_Final");
                        Background_Russia = Content.Load<Texture2D>("Backgrounds/Background_Russia_Final");
                        break;
                    // Step 7 loads the two negative variants through the shared manager, and the
                    // menu and blank backgrounds through the per-instance manager.
                    case (7):
                        Background_MayanTemple_Negative = Content.Load<Texture2D>("Backgrounds/Background_Mayan_Negative_Final");
                        Background_Russia_Negative = Content.Load<Texture2D>("Backgrounds/Background_Russia_Negative_Final");
                        Background_Menu = content.Load<Texture2D>("Backgrounds/Background_Menu");
                        Background_Blank = content.Load<Texture2D>("Backgrounds/Background_Menu_Blank");
                        break;
                    // Steps 8 and 9 split the eight how-to-play images, four and four.
                    case (8):
                        #region How To Play!
                        controllerLayout = Content.Load<Texture2D>("controller_layout");
                        controllerLayoutInside = Content.Load<Texture2D>("controller_layout_inside");
                        controllerLayoutOutside = Content.Load<Texture2D>("controller_layout_outside");
                        controllerLayoutToe = Content.Load<Texture2D>("controller_layout_toe");
                        #endregion
                        break;
                    case (9):
                        controllerLayoutExtention = Content.Load<Texture2D>("controller_layout_extention");
                        controllerLayoutStalls = Content.Load<Texture2D>("controller_layout_stalls");
                        controllerLayoutTricks = Content.Load<Texture2D>("controller_layout_tricks");
                        controllerLayoutNoStalls = Content.Load<Texture2D>("controller_layout_no_stalls");


                        break;
                    // Step 10 loads the sales art, the menu post cards and the net shadows, all
                    // through the per-instance manager.
                    case (10):
                        #region Sale Screen Art Work
                        #region Backgrounds
                        SalePostCards = content.Load<Texture2D>("Backgrounds/SalesPostCards");
                        SaleScreenTitle = content.Load<Texture2D>("Backgrounds/SalesTitle");
                        #endregion

                        #region Menu Post Cards
                        MenuPostCardsMP = content.Load<Texture2D>("MenuPostCardsMP");
                        MenuPostCardsSP = content.Load<Texture2D>("MenuPostCardsSP");
                        #endregion

                        #region Misc Art Work
                        ShadowNetBeach = content.Load<Texture2D>("ShadowNetBeach");
                        ShadowNetPark = content.Load<Texture2D>("ShadowNetPark");
                        #endregion
                        #endregion

                        break;
                    #endregion
                    #region Load Animations
                    // Steps 11 to 49 load the avatar animations. Each load follows the same
                    // pattern: read the data into animationData, build two separate players from
                    // its name, length, keyframes and expression keyframes, and store them at the
                    // enum's index in both arrays. After step 11 the bar reads 12 / 50 = 24%.
                    case (11): // Stand
                        animationData = Content.Load<CustomAvatarAnimationData>("Stand");
                        customAnimations[((int)AnimationType.Stand)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.Stand)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);


                        animationData = Content.Load<CustomAvatarAnimationData>("Stand_StrafeR");
                        customAnimations[((int)AnimationType.Stand_StrafeR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.Stand_StrafeR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);


                        animationData = Content.Load<CustomAvatarAnimationData>("Stand_StrafeL");
                        customAnimations[((int)AnimationType.Stand_StrafeL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.Stand_StrafeL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        // Asset names do not always equal the member names; this one is an E_Short
                        // variant. The slot is chosen by the AnimationType in the index, so
                        // renaming an asset only changes this string.
                        animationData = Content.Load<CustomAvatarAnimationData>("Stand_ReadyR - E_Short");
                        customAnimations[((int)AnimationType.Stand_ReadyR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.Stand_ReadyR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        break;
                    // Step 12 loads the remaining stand and ready transitions, including the
                    // switches between the two ready sides.
                    case (12):
                        animationData = Content.Load<CustomAvatarAnimationData>("ReadyR_Stand - E_Short");
                        customAnimations[((int)AnimationType.ReadyR_Stand)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ReadyR_Stand)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        #region 0kL = stand To ToeL
                        animationData = Content.Load<CustomAvatarAnimationData>("Stand_ReadyL - E_Short");
                        customAnimations[((int)AnimationType.Stand_ReadyL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.Stand_ReadyL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        #endregion
                        #region 0kL = ToeL To stand
                        animationData = Content.Load<CustomAvatarAnimationData>("ReadyL_Stand - E_Short");
                        customAnimations[((int)AnimationType.ReadyL_Stand)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ReadyL_Stand)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        #endregion

                        animationData = Content.Load<CustomAvatarAnimationData>("ReadyR_ReadyL - E_Short");
                        customAnimations[((int)AnimationType.ReadyR_ReadyL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ReadyR_ReadyL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("ReadyL_ReadyR - E_Short");
                        customAnimations[((int)AnimationType.ReadyL_ReadyR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ReadyL_ReadyR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        break;
                    // Step 13 loads the toe kicks out of, and back into, each ready side.
                    case (13):
                        #region ToeR
                        animationData = Content.Load<CustomAvatarAnimationData>("ReadyR_ToeR");
                        customAnimations[((int)AnimationType.ReadyR_ToeR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ReadyR_ToeR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("ToeR_ReadyR");
                        customAnimations[((int)AnimationType.ToeR_ReadyR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ToeR_ReadyR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        #endregion
                        #region ToeL
                        animationData = Content.Load<CustomAvatarAnimationData>("ReadyL_ToeL");
                        customAnimations[((int)AnimationType.ReadyL_ToeL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ReadyL_ToeL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("ToeL_ReadyL");
                        customAnimations[((int)AnimationType.ToeL_ReadyL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ToeL_ReadyL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        #endregion
                        break;
                    // Step 14 loads the inside kicks. The right ready side pairs with InsideKickL
                    // and the left with InsideKickR, and each slot is keyed by its matching enum
                    // member.
                    case (14):
                        #region InsideR
                        animationData = Content.Load<CustomAvatarAnimationData>("ReadyR_InsideKickL");
                        customAnimations[((int)AnimationType.ReadyR_InsideKickL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ReadyR_InsideKickL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("InsideKickL_ReadyR");
                        customAnimations[((int)AnimationType.InsideKickL_ReadyR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.InsideKickL_ReadyR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        #endregion
                        #region InsideL
                        animationData = Content.Load<CustomAvatarAnimationData>("ReadyL_InsideKickR");
                        customAnimations[((int)AnimationType.ReadyL_InsideKickR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ReadyL_InsideKickR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("InsideKickR_ReadyL");
                        customAnimations[((int)AnimationType.InsideKickR_ReadyL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.InsideKickR_ReadyL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        #endregion
                        break;
                    // Step 15 loads the outside kicks from the _Short assets. This completes the
                    // 21 main moves at indices 0 to 20.
                    case (15):
                        #region OutsideR
                        animationData = Content.Load<CustomAvatarAnimationData>("ReadyR_OutsideKickR_Short");
                        customAnimations[((int)AnimationType.ReadyR_OutsideKickR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ReadyR_OutsideKickR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("OutsideKickR_ReadyR_Short");
                        customAnimations[((int)AnimationType.OutsideKickR_ReadyR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.OutsideKickR_ReadyR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        #endregion
                        #region OutsideL
                        animationData = Content.Load<CustomAvatarAnimationData>("ReadyL_OutsideKickL_Short");
                        customAnimations[((int)AnimationType.ReadyL_OutsideKickL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ReadyL_OutsideKickL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("OutsideKickL_ReadyL_Short");
                        customAnimations[((int)AnimationType.OutsideKickL_ReadyL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.OutsideKickL_ReadyL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        #endregion
                        break;
                    // Steps 16 to 26 load the 42 reads (values 21 to 62) a few per step, crossing
                    // group boundaries where needed. Step 17, for example, finishes ToeR and
                    // starts ToeL.
                    case (16):
                        animationData = Content.Load<CustomAvatarAnimationData>("ToeR_1");
                        customAnimations[((int)AnimationType.ToeR_1)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ToeR_1)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("ToeR_2");
                        customAnimations[((int)AnimationType.ToeR_2)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ToeR_2)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("ToeR_3");
                        customAnimations[((int)AnimationType.ToeR_3)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ToeR_3)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("ToeR_4");
                        customAnimations[((int)AnimationType.ToeR_4)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ToeR_4)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        break;
                    case (17):
                        animationData = Content.Load<CustomAvatarAnimationData>("ToeR_5");
                        customAnimations[((int)AnimationType.ToeR_5)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ToeR_5)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("ToeR_6");
                        customAnimations[((int)AnimationType.ToeR_6)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ToeR_6)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("ToeR_7");
                        customAnimations[((int)AnimationType.ToeR_7)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ToeR_7)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        #region ToeL

                        animationData = Content.Load<CustomAvatarAnimationData>("ToeL_1");
                        customAnimations[((int)AnimationType.ToeL_1)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ToeL_1)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        #endregion
                        break;
                    case (18):
                        #region ToeL
                        animationData = Content.Load<CustomAvatarAnimationData>("ToeL_2");
                        customAnimations[((int)AnimationType.ToeL_2)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ToeL_2)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("ToeL_3");
                        customAnimations[((int)AnimationType.ToeL_3)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ToeL_3)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("ToeL_4");
                        customAnimations[((int)AnimationType.ToeL_4)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ToeL_4)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("ToeL_5");
                        customAnimations[((int)AnimationType.ToeL_5)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ToeL_5)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        #endregion
                        break;
                    case (19):
                        #region ToeL
                        animationData = Content.Load<CustomAvatarAnimationData>("ToeL_6");
                        customAnimations[((int)AnimationType.ToeL_6)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ToeL_6)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("ToeL_7");
                        customAnimations[((int)AnimationType.ToeL_7)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ToeL_7)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        #endregion
                        #region InsideR
                        animationData = Content.Load<CustomAvatarAnimationData>("InsideR_1");
                        customAnimations[((int)AnimationType.InsideR_1)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.InsideR_1)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("InsideR_2");
                        customAnimations[((int)AnimationType.InsideR_2)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.InsideR_2)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        #endregion
                        break;
                    // Step 20 loads InsideR_3 to InsideR_6; after it the bar reads 21 / 50 = 42%.
                    case (20):
                        animationData = Content.Load<CustomAvatarAnimationData>("InsideR_3");
                        customAnimations[((int)AnimationType.InsideR_3)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.InsideR_3)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("InsideR_4");
                        customAnimations[((int)AnimationType.InsideR_4)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.InsideR_4)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("InsideR_5");
                        customAnimations[((int)AnimationType.InsideR_5)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.InsideR_5)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("InsideR_6");
                        customAnimations[((int)AnimationType.InsideR_6)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.InsideR_6)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        break;
                    case (21):
                        animationData = Content.Load<CustomAvatarAnimationData>("InsideR_7");
                        customAnimations[((int)AnimationType.InsideR_7)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.InsideR_7)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        #region InsideL
                        animationData = Content.Load<CustomAvatarAnimationData>("InsideL_1");
                        customAnimations[((int)AnimationType.InsideL_1)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.InsideL_1)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("InsideL_2");
                        customAnimations[((int)AnimationType.InsideL_2)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.InsideL_2)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("InsideL_3");
                        customAnimations[((int)AnimationType.InsideL_3)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.InsideL_3)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        #endregion
                        break;
                    case (22):
                        animationData = Content.Load<CustomAvatarAnimationData>("InsideL_4");
                        customAnimations[((int)AnimationType.InsideL_4)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.InsideL_4)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("InsideL_5");
                        customAnimations[((int)AnimationType.InsideL_5)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.InsideL_5)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("InsideL_6");
                        customAnimations[((int)AnimationType.InsideL_6)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.InsideL_6)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("InsideL_7");
                        customAnimations[((int)AnimationType.InsideL_7)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.InsideL_7)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        break;
                    case (23):
                        #region OutsideR
                        animationData = Content.Load<CustomAvatarAnimationData>("OutsideR_1");
                        customAnimations[((int)AnimationType.OutsideR_1)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.OutsideR_1)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("OutsideR_2");
                        customAnimations[((int)AnimationType.OutsideR_2)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.OutsideR_2)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("OutsideR_3");
                        customAnimations[((int)AnimationType.OutsideR_3)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.OutsideR_3)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("OutsideR_4");
                        customAnimations[((int)AnimationType.OutsideR_4)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.OutsideR_4)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        #endregion
                        break;
                    case (24):
                        animationData = Content.Load<CustomAvatarAnimationData>("OutsideR_5");
                        customAnimations[((int)AnimationType.OutsideR_5)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.OutsideR_5)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("OutsideR_6");
                        customAnimations[((int)AnimationType.OutsideR_6)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.OutsideR_6)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("OutsideR_7");
                        customAnimations[((int)AnimationType.OutsideR_7)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.OutsideR_7)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        #region OutsideL

                        animationData = Content.Load<CustomAvatarAnimationData>("OutsideL_1");
                        customAnimations[((int)AnimationType.OutsideL_1)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.OutsideL_1)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        #endregion
                        break;
                    case (25):
                        animationData = Content.Load<CustomAvatarAnimationData>("OutsideL_2");
                        customAnimations[((int)AnimationType.OutsideL_2)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.OutsideL_2)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("OutsideL_3");
                        customAnimations[((int)AnimationType.OutsideL_3)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.OutsideL_3)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("OutsideL_4");
                        customAnimations[((int)AnimationType.OutsideL_4)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.OutsideL_4)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("OutsideL_5");
                        customAnimations[((int)AnimationType.OutsideL_5)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.OutsideL_5)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        break;
                    // Step 26 finishes the reads with OutsideL_6 and OutsideL_7, and starts the
                    // stall reads with ToeStallR_1 and ToeStallR_2.
                    case (26):
                        animationData = Content.Load<CustomAvatarAnimationData>("OutsideL_6");
                        customAnimations[((int)AnimationType.OutsideL_6)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.OutsideL_6)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("OutsideL_7");
                        customAnimations[((int)AnimationType.OutsideL_7)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.OutsideL_7)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        #region ToeStall
                        animationData = Content.Load<CustomAvatarAnimationData>("ToeStallR_1");
                        customAnimations[((int)AnimationType.ToeStallR_1)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ToeStallR_1)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("ToeStallR_2");
                        customAnimations[((int)AnimationType.ToeStallR_2)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ToeStallR_2)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        #endregion
                        break;
                    // Steps 27 to 36 load the remaining stall reads, up to OutsideStallL_7 (value
                    // 104).
                    case (27):
                        animationData = Content.Load<CustomAvatarAnimationData>("ToeStallR_3");
                        customAnimations[((int)AnimationType.ToeStallR_3)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ToeStallR_3)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("ToeStallR_4");
                        customAnimations[((int)AnimationType.ToeStallR_4)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ToeStallR_4)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("ToeStallR_5");
                        customAnimations[((int)AnimationType.ToeStallR_5)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ToeStallR_5)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("ToeStallR_6");
                        customAnimations[((int)AnimationType.ToeStallR_6)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ToeStallR_6)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        break;
                    case (28):
                        animationData = Content.Load<CustomAvatarAnimationData>("ToeStallR_7");
                        customAnimations[((int)AnimationType.ToeStallR_7)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ToeStallR_7)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        #region Toe Left
                        animationData = Content.Load<CustomAvatarAnimationData>("ToeStallL_1");
                        customAnimations[((int)AnimationType.ToeStallL_1)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ToeStallL_1)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("ToeStallL_2");
                        customAnimations[((int)AnimationType.ToeStallL_2)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ToeStallL_2)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("ToeStallL_3");
                        customAnimations[((int)AnimationType.ToeStallL_3)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ToeStallL_3)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        #endregion
                        break;
                    case (29):
                        animationData = Content.Load<CustomAvatarAnimationData>("ToeStallL_4");
                        customAnimations[((int)AnimationType.ToeStallL_4)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ToeStallL_4)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("ToeStallL_5");
                        customAnimations[((int)AnimationType.ToeStallL_5)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ToeStallL_5)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("ToeStallL_6");
                        customAnimations[((int)AnimationType.ToeStallL_6)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ToeStallL_6)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("ToeStallL_7");
                        customAnimations[((int)AnimationType.ToeStallL_7)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ToeStallL_7)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        break;
                    case (30):
                        #region InsideStall
                        animationData = Content.Load<CustomAvatarAnimationData>("InsideStallR_1");
                        customAnimations[((int)AnimationType.InsideStallR_1)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.InsideStallR_1)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("InsideStallR_2");
                        customAnimations[((int)AnimationType.InsideStallR_2)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.InsideStallR_2)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("InsideStallR_3");
                        customAnimations[((int)AnimationType.InsideStallR_3)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.InsideStallR_3)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("InsideStallR_4");
                        customAnimations[((int)AnimationType.InsideStallR_4)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.InsideStallR_4)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        #endregion
                        break;
                    case (31):
                        animationData = Content.Load<CustomAvatarAnimationData>("InsideStallR_5");
                        customAnimations[((int)AnimationType.InsideStallR_5)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.InsideStallR_5)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("InsideStallR_6");
                        customAnimations[((int)AnimationType.InsideStallR_6)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.InsideStallR_6)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("InsideStallR_7");
                        customAnimations[((int)AnimationType.InsideStallR_7)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.InsideStallR_7)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("InsideStallL_1");
                        customAnimations[((int)AnimationType.InsideStallL_1)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.InsideStallL_1)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        break;
                    case (32):
                        animationData = Content.Load<CustomAvatarAnimationData>("InsideStallL_2");
                        customAnimations[((int)AnimationType.InsideStallL_2)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.InsideStallL_2)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("InsideStallL_3");
                        customAnimations[((int)AnimationType.InsideStallL_3)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.InsideStallL_3)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("InsideStallL_4");
                        customAnimations[((int)AnimationType.InsideStallL_4)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.InsideStallL_4)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("InsideStallL_5");
                        customAnimations[((int)AnimationType.InsideStallL_5)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.InsideStallL_5)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        break;
                    case (33):
                        animationData = Content.Load<CustomAvatarAnimationData>("InsideStallL_6");
                        customAnimations[((int)AnimationType.InsideStallL_6)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.InsideStallL_6)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("InsideStallL_7");
                        customAnimations[((int)AnimationType.InsideStallL_7)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.InsideStallL_7)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        #region OutsideStall
                        animationData = Content.Load<CustomAvatarAnimationData>("OutsideStallR_1");
                        customAnimations[((int)AnimationType.OutsideStallR_1)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.OutsideStallR_1)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("OutsideStallR_2");
                        customAnimations[((int)AnimationType.OutsideStallR_2)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.OutsideStallR_2)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        #endregion
                        break;
                    case (34):
                        animationData = Content.Load<CustomAvatarAnimationData>("OutsideStallR_3");
                        customAnimations[((int)AnimationType.OutsideStallR_3)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.OutsideStallR_3)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("OutsideStallR_4");
                        customAnimations[((int)AnimationType.OutsideStallR_4)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.OutsideStallR_4)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("OutsideStallR_5");
                        customAnimations[((int)AnimationType.OutsideStallR_5)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.OutsideStallR_5)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("OutsideStallR_6");
                        customAnimations[((int)AnimationType.OutsideStallR_6)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.OutsideStallR_6)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        break;
                    case (35):
                        animationData = Content.Load<CustomAvatarAnimationData>("OutsideStallR_7");
                        customAnimations[((int)AnimationType.OutsideStallR_7)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.OutsideStallR_7)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("OutsideStallL_1");
                        customAnimations[((int)AnimationType.OutsideStallL_1)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.OutsideStallL_1)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("OutsideStallL_2");
                        customAnimations[((int)AnimationType.OutsideStallL_2)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.OutsideStallL_2)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("OutsideStallL_3");
                        customAnimations[((int)AnimationType.OutsideStallL_3)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.OutsideStallL_3)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        break;
                    // Step 36 ends the stall reads; after it the bar reads 37 / 50 = 74%.
                    case (36):
                        animationData = Content.Load<CustomAvatarAnimationData>("OutsideStallL_4");
                        customAnimations[((int)AnimationType.OutsideStallL_4)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.OutsideStallL_4)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("OutsideStallL_5");
                        customAnimations[((int)AnimationType.OutsideStallL_5)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.OutsideStallL_5)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("OutsideStallL_6");
                        customAnimations[((int)AnimationType.OutsideStallL_6)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.OutsideStallL_6)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("OutsideStallL_7");
                        customAnimations[((int)AnimationType.OutsideStallL_7)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.OutsideStallL_7)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        break;
                    #region Dex Specific
                    // Steps 37 to 39 load the nine Dex Specific animations, three per step.
                    case (37):
                        animationData = Content.Load<CustomAvatarAnimationData>("ToeR_1_DexLO_ReadyL");
                        customAnimations[((int)AnimationType.ToeR_1_DexLO_ReadyL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ToeR_1_DexLO_ReadyL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("ToeR_7_DexRO_ReadyR");
                        customAnimations[((int)AnimationType.ToeR_7_DexRO_ReadyR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ToeR_7_DexRO_ReadyR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("ToeR_4_DexRI_ReadyR");
                        customAnimations[((int)AnimationType.ToeR_4_DexRI_ReadyR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ToeR_4_DexRI_ReadyR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        break;
                    case (38):
                        animationData = Content.Load<CustomAvatarAnimationData>("OutsideR_1_DexRI_ReadyL");
                        customAnimations[((int)AnimationType.OutsideR_1_DexRI_ReadyL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.OutsideR_1_DexRI_ReadyL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("OutsideR_4_DexLO_ReadyR");
                        customAnimations[((int)AnimationType.OutsideR_4_DexLO_ReadyR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.OutsideR_4_DexLO_ReadyR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("OutsideR_7_DexLO_ReadyR");
                        customAnimations[((int)AnimationType.OutsideR_7_DexLO_ReadyR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.OutsideR_7_DexLO_ReadyR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        break;
                    case (39):
                        animationData = Content.Load<CustomAvatarAnimationData>("InsideR_4_DexRI_ReadyR");
                        customAnimations[((int)AnimationType.InsideR_4_DexRI_ReadyR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.InsideR_4_DexRI_ReadyR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("InsideR_7_DexRO_ReadyR");
                        customAnimations[((int)AnimationType.InsideR_7_DexRO_ReadyR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.InsideR_7_DexRO_ReadyR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("InsideR_1_DexLO_ReadyL");
                        customAnimations[((int)AnimationType.InsideR_1_DexLO_ReadyL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.InsideR_1_DexLO_ReadyL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        break;
                    // Step 40 loads the two wind-up animations together with the first Missing
                    // Moves entry.
                    case (40):
                        animationData = Content.Load<CustomAvatarAnimationData>("Stand_BallToss");
                        customAnimations[((int)AnimationType.Stand_BallToss)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.Stand_BallToss)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("BallToss_Stand");
                        customAnimations[((int)AnimationType.BallToss_Stand)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.BallToss_Stand)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("OutsideL_1_DexLI_ReadyR");
                        customAnimations[((int)AnimationType.OutsideL_1_DexLI_ReadyR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.OutsideL_1_DexLI_ReadyR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        break;
                    #endregion
                    #region Missing Moves
                    // Steps 41 to 44 load the rest of Missing Moves; step 44 also loads BlownUpR.
                    case (41):
                        animationData = Content.Load<CustomAvatarAnimationData>("OutsideL_4_DexRO_ReadyL");
                        customAnimations[((int)AnimationType.OutsideL_4_DexRO_ReadyL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.OutsideL_4_DexRO_ReadyL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("OutsideL_7_DexRO_ReadyL");
                        customAnimations[((int)AnimationType.OutsideL_7_DexRO_ReadyL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.OutsideL_7_DexRO_ReadyL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("InsideL_1_DexRO_ReadyR");
                        customAnimations[((int)AnimationType.InsideL_1_DexRO_ReadyR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.InsideL_1_DexRO_ReadyR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        break;
                    case (42):
                        animationData = Content.Load<CustomAvatarAnimationData>("ToeL_7_DexLO_ReadyL");
                        customAnimations[((int)AnimationType.ToeL_7_DexLO_ReadyL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ToeL_7_DexLO_ReadyL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("ToeL_4_DexLI_ReadyL");
                        customAnimations[((int)AnimationType.ToeL_4_DexLI_ReadyL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ToeL_4_DexLI_ReadyL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        break;
                    case (43):
                        animationData = Content.Load<CustomAvatarAnimationData>("InsideL_4_DexLI_ReadyL");
                        customAnimations[((int)AnimationType.InsideL_4_DexLI_ReadyL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.InsideL_4_DexLI_ReadyL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        animationData = Content.Load<CustomAvatarAnimationData>("InsideL_7_DexLO_ReadyL");
                        customAnimations[((int)AnimationType.InsideL_7_DexLO_ReadyL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.InsideL_7_DexLO_ReadyL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        break;
                    case (44):
                        animationData = Content.Load<CustomAvatarAnimationData>("ToeL_1_DexRO_ReadyR");
                        customAnimations[((int)AnimationType.ToeL_1_DexRO_ReadyR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ToeL_1_DexRO_ReadyR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        animationData = Content.Load<CustomAvatarAnimationData>("BlownUpR");
                        customAnimations[((int)AnimationType.BlownUpR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.BlownUpR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        break;
                    #endregion
                    // Steps 45 to 49 load the reaction and end poses, one per step. Step 49
                    // (LosePose, value 130) fills the last slot of both arrays.
                    case (45):
                        animationData = Content.Load<CustomAvatarAnimationData>("BlownUpL");
                        customAnimations[((int)AnimationType.BlownUpL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.BlownUpL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        break;
                    case (46):
                        animationData = Content.Load<CustomAvatarAnimationData>("ExplosionReactL");
                        customAnimations[((int)AnimationType.ExplosionReactL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ExplosionReactL)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        break;
                    case (47):
                        animationData = Content.Load<CustomAvatarAnimationData>("ExplosionReactR");
                        customAnimations[((int)AnimationType.ExplosionReactR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.ExplosionReactR)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        break;
                    case (48):
                        animationData = Content.Load<CustomAvatarAnimationData>("WinPose");
                        customAnimations[((int)AnimationType.WinPose)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.WinPose)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);

                        break;
                    case (49):
                        animationData = Content.Load<CustomAvatarAnimationData>("LosePose");
                        customAnimations[((int)AnimationType.LosePose)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        customAnimations2[((int)AnimationType.LosePose)] =
                            new CustomAvatarAnimationPlayer(animationData.Name, animationData.Length,
                                animationData.Keyframes, animationData.ExpressionKeyframes);
                        break;
                    // Reached when dataLoadStatus is 50. It marks loading complete. Because
                    // dataLoadStatus then stays at 50, this branch runs again on each later
                    // eligible frame and only sets the same flag again.
                    default:
                        dataLoadComplete = true;
                        break;
                    #endregion
                }
                // Advances to the next step, but never past 50 (totalDownloadChunks). That keeps
                // the bar at 100% and the switch on its default branch.
                if (dataLoadStatus < totalDownloadChunks) dataLoadStatus++;
                // Clears the handshake so that the next step waits for another Draw.
                readyToLoad = false;

            }
            #endregion


        }



        /// <summary>
        /// Called once per Update while an attach is pending, with three outcomes. If storage is
        /// ready and was not refused, it reads the audio settings record and launches the menu. If
        /// storage was refused, it launches the menu with the current values. Otherwise it counts
        /// the wait and launches anyway after highScoreAttachTimeOut calls. Each launching path
        /// clears highScoreAttachInProgress first, so the menu is launched once per attach.
        /// </summary>
        private void RetrieveAudioSettings()
        {
            // Both conditions are needed: a refusal takes the second branch even if a readiness
            // event has also fired.
            if (highScoreReady && !highScoreDiskAborted)
            {
                #region read Audio Settings
                // Queries the settings, which are stored as a high score entry under Game Settings
                // / Audio Settings, with a last argument of 1. The audio values are packed into
                // the entry's Statistic and Note fields, as decoded below.
                Highscore[] audioSettingsArray = Storage.Instance.QueryHighscores
                ("Game Settings", "Audio Settings", null, null, 1);
                // With no stored entry the loop is skipped. The menu then opens with the values
                // already in the static fields, which are the defaults unless changed elsewhere.
                if (audioSettingsArray.Length > 0)
                {
                    // Each entry overwrites the same fields, so if several entries were returned
                    // the last one would win.
                    for (int i = 0; i < audioSettingsArray.Length; i++)
                    {
                        // The music level is stored as a number ten times larger, so a Statistic
                        // of 15 gives 15 / 10 = 1.5. The cast to float comes before the division,
                        // so the fraction is kept.
                        maxMusicVolume = ((float)audioSettingsArray[i].Statistic) / 10;
                        // The effects level is stored as text in Note and parsed with the
                        // invariant culture, so the decimal point is read the same way in every
                        // locale. A Note that is not a number makes float.Parse throw, and nothing
                        // here catches it.
                        maxFxVolume = float.Parse(audioSettingsArray[i].Note, CultureInfo.InvariantCulture);
                        // Note also carries the vibration setting: 100 is added to the stored
                        // level when vibration is off. So "1.2" decodes to level 1.2 with
                        // vibration on, and "101.2" decodes to 101.2 - 100 = 1.2 with vibration
                        // off. The test uses 10 as the dividing line, so it relies on effect
                        // levels staying at or below 10.
                        if (maxFxVolume > 10f)
                        {
                            maxFxVolume = maxFxVolume - 100;
                            vibrationActive = false;
                        }                            
                        else
                            vibrationActive = true;
                        // Recomputes the quiet music level from the stored maximum at 40 percent,
                        // as the field initializers do: 1.5 gives 0.6.
                        defaultLowMusicVolume = maxMusicVolume * 0.4f;
                        lowMusicVolume = defaultLowMusicVolume;

                        // The saved copies get the same decoded values, so right after a read the
                        // live and saved settings are equal.
                        savedMaxMusicVolume = maxMusicVolume;
                        savedMaxFxVolume = maxFxVolume;
                        savedVibrationActive = vibrationActive;
                        savedAudioSettingsScore = audioSettingsArray[i].Score;
                    }                    
                }
                // Cleared before launching, so the next Update does not call this method again.
                highScoreAttachInProgress = false;
                LaunchMainMenu();

                #endregion
            }
            else if (highScoreDiskAborted)
            {
                // On refusal the menu is launched at once, with the volume values currently held.
                highScoreAttachInProgress = false;
                LaunchMainMenu();
            }
            else
            {
                // Adds one tick per Update spent waiting. With the limit at 5000, the menu opens
                // on the 5001st waiting call even if storage never answers.
                highScoreAttachCounter++;
                if (highScoreAttachCounter > highScoreAttachTimeOut)
                {
                    highScoreAttachInProgress = false;
                    LaunchMainMenu();
                }
            }
        }

        //XACT
        private void LaunchMainMenu()
        {
            // Applies the settings now held in the static fields: music at the quiet level,
            // effects and applause at the effects maximum. A stored record read just before takes
            // effect here. The method then adds the background screen, then the main menu screen,
            // and plays the menu music cue fetched in loading step 1.
            musicCategory.SetVolume(lowMusicVolume);
            fxCategory.SetVolume(maxFxVolume);
            applauseCategory.SetVolume(maxFxVolume);

            // Add the background screen.
            ScreenManager.AddScreen(new BackgroundScreen(), null);
            // Add the main menu screen.
            ScreenManager.AddScreen(new MainMenuScreen(), null);

            //XACT - music should start now.
            musicCue.Play();

        }

        /// <summary>
        /// Responds to user input, starting the high score storage once Start is pressed.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            // A null InputState is rejected with ArgumentNullException before any input is read.
            if (input == null)
                throw new ArgumentNullException("input");

            // We can ignore input until after we have loaded.
            if(dataLoadComplete)
            {
                // Input is ignored until loading is complete. Passing null as the controlling
                // player accepts Start from any pad and reports which pad in playerID. Only a new
                // press counts, not a held button.
                if (input.IsNewButtonPress(Buttons.Start, null, out playerID))
                {
                    // Freezes the pulsing button scale in Draw.
                    startButtonPressed = true;

                    // Load high-score(high-five)
                    #region Initialise High Score
                    Storage st = Storage.Attach(GameStateManagementGame.Instance, false);
                    // The handlers are subscribed right after attaching. Any success event, or the
                    // refusal event, ends the wait in RetrieveAudioSettings. Each Start press that
                    // reaches this point attaches and subscribes again.
                    st.HighscoresChanged += new EventHandler(HighscoresChanged);
                    st.LoadComplete += new EventHandler(st_LoadComplete);
                    st.NewHighscoreFound += new HighscoreEventHandler(st_NewHighscoreFound);
                    st.SaveComplete += new EventHandler(st_SaveComplete);
                    st.UserRefusedStorage += new EventHandler(st_UserRefusedStorage);

                    // If StartLoading returns false, ReselectStorage is called instead. Either
                    // way, the outcome reaches this screen later through the events above, not
                    // through the return value.
                    if (!st.StartLoading())
                        st.ReselectStorage();

                    // From here on, each Update calls RetrieveAudioSettings until it launches the
                    // menu.
                    highScoreAttachInProgress = true;
                    #endregion

                    // Plays the selection sound through the sound bank. XACT cues rely on
                    // audioEngine.Update, which Update calls on every call.
                    soundBank.PlayCue("ButtonSelection"); //XACT
                }
            }
        }


        /// <summary>
        /// Draws the splash screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Signals Update that a frame has been drawn, which allows the next loading step. This
            // paces loading to at most one step per drawn frame.
            readyToLoad = true;
            // The clear colour shows only where the background texture does not reach.
            ScreenManager.GraphicsDevice.Clear(ClearOptions.Target, Color.CornflowerBlue,
                                               0, 0);
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;
            Vector2 textSize;

            // The measured size is either the start button texture or the loading message,
            // multiplied by the current scale.
            if (dataLoadComplete)
            {
                textSize = new Vector2(startButtonTexture.Width, startButtonTexture.Height) * scale;
            }
            else
            {
                // The percentage is the step index over 50, truncated to an integer.
                // dataLoadStatus 33 gives (33 / 50) * 100 = 66, shown as Loading...66%. The
                // division is in floating point because totalDownloadChunks is a float.
                textMessage = "Loading..." + (int)((dataLoadStatus / totalDownloadChunks) * 100) + "%";
                // While loading, scale is still 0.9, so the message is measured and drawn at 90
                // percent of the font size.
                textSize = font.MeasureString(textMessage) * scale;
            }

            // Center the text in the viewport.
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);
            // Centred horizontally. Vertically, the free space is divided by 1.75 rather than 2,
            // which places the text below centre. On a 720-pixel viewport with 30-pixel text, 690
            // / 1.75 gives about 394 instead of 345.
            Vector2 textPosition = new Vector2((viewportSize.X - textSize.X) / 2,
                                               (viewportSize.Y - textSize.Y) / 1.75f);
            // The text colour is scaled by TransitionAlpha / 255, so it fades in and out with the
            // screen transition.
            Color color = Color.SteelBlue * (TransitionAlpha / 255f);

            #region LoadBarGraphics
            // Load Bar Configurations
            Rectangle viewportRectangle = new Rectangle(0, 0, viewport.Width, viewport.Height);

            // Centres the background texture in the viewport. A texture larger than the viewport
            // gets negative coordinates and is cropped equally on both sides.
            Vector2 loadingBackGroundPosition = new Vector2(viewportRectangle.Center.X - backgroundTexture.Width / 2,
            viewportRectangle.Center.Y - backgroundTexture.Height / 2);

            // With Black
            Rectangle outlineLoadingBarRectangle;
            outlineLoadingBarRectangle = new Rectangle();
            // Fixed 350 by 20 pixel progress track.
            outlineLoadingBarRectangle.Width = 350;
            outlineLoadingBarRectangle.Height = 20;
            // X is centred on the background texture's width, not the viewport's, so the bar is
            // centred on screen only when the two widths match. A 1280-wide texture gives 640 -
            // 175 = 465.
            outlineLoadingBarRectangle.X = backgroundTexture.Width / 2 - outlineLoadingBarRectangle.Width / 2;
            // The top of the track sits at the vertical centre of the viewport.
            outlineLoadingBarRectangle.Y = viewport.Height / 2;

            // Yellow
            int outlineWidth = 2;
            Rectangle outlineLoadingSpace = outlineLoadingBarRectangle;
            // Inflate grows the copy by 2 pixels on every side, giving a 354 by 24 black outline
            // behind the 350 by 20 fill area. The fill rectangle is copied from the track before
            // inflation.
            outlineLoadingSpace.Inflate(outlineWidth, outlineWidth);
            Rectangle contentLoadingBarRectangle = outlineLoadingBarRectangle;
            // Fraction of steps done, from 0 to 1, since dataLoadStatus stops at 50.
            float percentLoaded = ((float)dataLoadStatus) / totalDownloadChunks;
            // The fill width is in whole pixels: at dataLoadStatus 20, 350 * 0.4 gives 140.
            contentLoadingBarRectangle.Width = (int)(outlineLoadingBarRectangle.Width * percentLoaded); //fraction of content loaded

            #endregion

            // One batch with default state draws everything below in order, so later draws cover
            // earlier ones.
            spriteBatch.Begin();

            // The background is drawn first, so the bar, text and button all appear on top of it.
            spriteBatch.Draw(backgroundTexture, loadingBackGroundPosition, Color.White);

            // While loading, the outline, fill and percentage text are drawn; after loading, only
            // the start button.
            if (!dataLoadComplete)
            {
                // The outline goes first, then the white pixel texture tinted yellow on top of it
                // for the filled part.
                spriteBatch.Draw(loadingBarTexture, outlineLoadingSpace, Color.Black); // loadingbarTexture
                spriteBatch.Draw(barTex, contentLoadingBarRectangle, Color.Yellow); // loadingBar
                spriteBatch.DrawString(font, textMessage, textPosition, color, 0.0f,
                                       new Vector2(0, 0), scale, SpriteEffects.None, 0);
            }
            else
            {
                // Only while Start has not been pressed; after that the scale keeps its last
                // value.
                if (!startButtonPressed)
                {
                    // Flash the text
                    double time = gameTime.TotalGameTime.TotalSeconds;
                    // sin(6t) + 1 ranges from 0 to 2 and repeats every 2π / 6 seconds, about 1.05
                    // seconds.
                    float pulsate = (float)Math.Sin(time * 6) + 1;
                    // The scale therefore swings between 1.0 and 1.1; a sine of 0 gives 1 + 1 *
                    // 0.05 = 1.05.
                    scale = 1 + pulsate * 0.05f;
                }
                // now we pulsate the start button
                Vector2 buttonPosition = new Vector2((viewport.Width - startButtonTexture.Width * scale) / 2,
                                                     (viewport.Height - startButtonTexture.Height * scale) / 2);
                // The button is centred in the viewport using its scaled size; casting to int
                // truncates each coordinate and size.
                Rectangle scaledButtonPosition = new Rectangle((int)buttonPosition.X,
                                                               (int)buttonPosition.Y,
                                                               (int)(startButtonTexture.Width * scale),
                                                               (int)(startButtonTexture.Height * scale));
                // The source rectangle covers the whole texture, so the scaling comes only from
                // the destination rectangle.
                spriteBatch.Draw(startButtonTexture, scaledButtonPosition,
                                 new Rectangle(0, 0, startButtonTexture.Width, startButtonTexture.Height),
                                 Color.White);
            }


            // The batch must end before FadeBackBufferToBlack draws the transition fade.
            spriteBatch.End();

            // If the screen is in the process of transitioning on or off, fade it.
            if (TransitionPosition > 0)
                ScreenManager.FadeBackBufferToBlack(255 - TransitionAlpha);
        }
        #endregion
        /// <summary>
        /// Reads the colour of the pixel at (0, 0) of a texture, copying it with GetData over a 1
        /// by 1 rectangle at level 0.
        /// </summary>
        private Color topLeftPixelColor(Texture2D tex)
        {
            Color[] col;
            col = new Color[1];
            // The single slot is seeded with magenta before the read; GetData then overwrites it
            // with the pixel's colour.
            col[0] = Color.Magenta;
            tex.GetData<Color>(0, new Rectangle(0, 0, 1, 1), col, 0, 1);
            return col[0];
        }
    }
}
