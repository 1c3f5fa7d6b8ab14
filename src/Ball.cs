/*
 * Holds the state, tuning constants and 3D drawing for the game's ball. Constructing the ball or
 * calling RestoreDefaultValues sets the physics values, and dropNewBasketball puts it at a fixed
 * start point. The shared ballGraphicChanged flag gates the three graphic methods.
 * ChangeBallGraphic maps the ballGraphic value to one of SplashScreen's models and then sets the
 * flag, after which SetBallGraphic and RandomizeBallGraphic do nothing. DrawBall advances the spin
 * angles from velocityX and draws each mesh with the camera from GameplayScreen.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ElneNo
{
    class Ball
    {
        #region ball attributes
        // ball data
        public bool ballGraphicChanged = false;
        /// <summary>
        /// Highest index that RandomizeBallGraphic can draw. Next(13 + 1) gives 0 to 13, which is
        /// one value for each of the 14 BallTexture members.
        /// </summary>
        public int totalBallGraphics = 13;

        public float minDrift = 0.000f;
        public float floorPositionOffset = 0.05f;
        public float maxVelocity = 0.06f;
        public float minVelocity = 0.002f;
        public float groundBounceVelocity = 0.035f;
        public float maxDrift = 0.003f;
        public float gravity = 0.00095f;
        public float hitVelocity = -0.0457f;
        public float stallVelocityModifyer = 0.85f;
        public float toeKickVelocityModifyer = 1.07f;
        /// <summary>
        /// Derived in the constructor and in RestoreDefaultValues from hitVelocity and its
        /// modifier, so changing either one means those two methods must run again.
        /// </summary>
        public float stallVelocity;
        public float toeKickVelocity;

        public float velocityX = 0f;
        public float velocityY = 0f;
        public float ballPositionX = 0f;
        public float ballPositionY = 1f;
        public float ballPositionZ = 0.43f;
        public bool ballInPlay = false;
        public float ballScale = 0.009f;
        public float stallDriftMultiplyer = 1.0f;
        public float stallPositionModifyer = 1.0f;
        public bool bounceBall = false;
        public float minBounceDrift = 0.005f;
        public float ballRotationValueX;
        public float ballRotationValueY;
        /// <summary>
        /// Counter that pairs with ballReplacementDelay, a limit of 90.
        /// </summary>
        public int ballReplacementDelayCounter = 0;
        public int ballReplacementDelay = 90;
        public bool ballKickedOffScreen = false;
        public bool ballIsDead = false;

        /// <summary>
        /// The starting graphic value is Knit, but ballModel below starts as the blue mesh model.
        /// The two only match after ChangeBallGraphic or RandomizeBallGraphic runs.
        /// </summary>
        public BallTexture ballGraphic = BallTexture.Knit;
        /// <summary>
        /// Sphere centered at z = 0.3 with radius 0.04, reset to these same numbers by
        /// RestoreDefaultValues.
        /// </summary>
        public BoundingSphere ballBoundingSphere = new BoundingSphere(new Vector3(0, 0, 0.3f), 0.04f);
        public Model ballModel = SplashScreen.ball_Blue_Mesh;
        #endregion

        /// <summary>
        /// The derived velocities are computed here because C# field initializers cannot read other
        /// instance fields. With the defaults, stallVelocity = -0.0457 × 0.85 = -0.038845 and
        /// toeKickVelocity = -0.0457 × 1.07 = -0.048899.
        /// </summary>
        public Ball()
        {
            stallVelocity = hitVelocity * stallVelocityModifyer;
            toeKickVelocity = hitVelocity * toeKickVelocityModifyer;
        }

        /// <summary>
        /// Puts the physics, position, velocity, rotation and delay fields back to their initial
        /// values. It leaves ballGraphic, ballModel and ballGraphicChanged as they are, so the
        /// chosen look survives a reset. stallVelocityModifyer and toeKickVelocityModifyer are not
        /// reset, and they are read as they stand to rebuild the derived velocities.
        /// </summary>
        public void RestoreDefaultValues()
        {

            ballBoundingSphere = new BoundingSphere(new Vector3(0, 0, 0.3f), 0.04f);

            floorPositionOffset = 0.05f;
            maxVelocity = 0.06f;
            minVelocity = 0.002f;
            groundBounceVelocity = 0.035f;
            maxDrift = 0.003f;
            minDrift = 0.000f;
            gravity =  0.00095f;
            hitVelocity = -0.0457f;

            // This must come after hitVelocity is reset, or the derived velocities would be built
            // from the old hit value.
            stallVelocity = hitVelocity * stallVelocityModifyer;
            toeKickVelocity = hitVelocity * toeKickVelocityModifyer;

            velocityX = 0f;
            velocityY = 0f;
            ballPositionX = 0f;
            ballPositionY = 1f;
            ballPositionZ = 0.43f;
            ballInPlay = false;
            ballScale = 0.009f;
            stallDriftMultiplyer = 1.0f;
            stallPositionModifyer = 1.0f;
            bounceBall = false;
            minBounceDrift = 0.005f;
            ballRotationValueX = 0f;
            ballRotationValueY = 0f;
            ballReplacementDelayCounter = 0;
            ballReplacementDelay = 90;
            ballIsDead = false;
            ballKickedOffScreen = false;
        }

        internal void Update(GameTime gameTime)
        {
        }

        /// <summary>
        /// Moves the ball to x = -0.25, y = 3.2 with no velocity. Z, rotation and the in-play flags
        /// are left unchanged.
        /// </summary>
        public void dropNewBasketball()
        {
            ballPositionX = -0.25f;
            ballPositionY = 3.2f;
            velocityX = 0;
            velocityY = 0;
        }

        #region ball graphic code

        /// <summary>
        /// The declaration order here is not the order used by RandomizeBallGraphic's numbers. For
        /// example, case 4 there is HappyFace and case 13 is EyeBall.
        /// </summary>
        public enum BallTexture
        {
            Beachball,
            BlueMesh,
            BritishFlag,
            EightBall,
            EyeBall,
            HappyFace,
            Knit,
            MexicoFlag,
            Paw,
            PoolBall,
            Rainbow,
            RebelFlag,
            SoccerBall,
            USFlag
        }

        /// <summary>
        /// Loads the model that matches ballGraphic. Any value outside the listed cases falls back
        /// to the soccer ball model.
        /// </summary>
        public void ChangeBallGraphic()
        {
            switch (ballGraphic)
            {
                case BallTexture.Beachball:
                    {
                        ballModel = SplashScreen.ball_BeachBall;
                    }; break;
                case BallTexture.BlueMesh:
                    {
                        ballModel = SplashScreen.ball_Blue_Mesh;


                    }; break;
                case BallTexture.BritishFlag:
                    {
                        ballModel = SplashScreen.ball_British_Flag;
                    }; break;
                case BallTexture.EightBall:
                    {
                        ballModel = SplashScreen.ball_Eight_Ball;
                    }; break;
                case BallTexture.EyeBall:
                    {
                        ballModel = SplashScreen.ball_Eye;
                    }; break;
                case BallTexture.HappyFace:
                    {
                        ballModel = SplashScreen.ball_Happy_Face;
                    }; break;
                case BallTexture.Knit:
                    {
                        ballModel = SplashScreen.ball_Knit;
                    }; break;
                case BallTexture.MexicoFlag:
                    {
                        ballModel = SplashScreen.ball_Mexico_Flag;
                    }; break;
                case BallTexture.Paw:
                    {
                        ballModel = SplashScreen.ball_Paw;
                    }; break;
                case BallTexture.PoolBall:
                    {
                        ballModel = SplashScreen.ball_Pool_Ball;
                    }; break;
                case BallTexture.Rainbow:
                    {
                        ballModel = SplashScreen.ball_Rainbow;
                    }; break;
                case BallTexture.RebelFlag:
                    {
                        ballModel = SplashScreen.ball_Rebel_Flag;
                    }; break;
                case BallTexture.USFlag:
                    {
                        ballModel = SplashScreen.ball_US_Flag;
                    }; break;
                case BallTexture.SoccerBall:
                    {
                        ballModel = SplashScreen.ball_SoccerBall;
                    }; break;
                default:
                    {
                        ballModel = SplashScreen.ball_SoccerBall;
                    }; break;
            }
            // Once this flag is set, SetBallGraphic and RandomizeBallGraphic both return without
            // changing anything until some other code clears it.
            ballGraphicChanged = true;
        }

        /// <summary>
        /// Takes effect only while no graphic change has been recorded, so the first call wins and
        /// later calls are ignored.
        /// </summary>
        public void SetBallGraphic(BallTexture ballSelection)
        {
            if (!ballGraphicChanged)
            {
                ballGraphic = ballSelection;
                ChangeBallGraphic();
            }
        }

        /// <summary>
        /// Picks one of 14 looks and sets both the model and ballGraphic so they agree. Unlike
        /// ChangeBallGraphic, it does not set ballGraphicChanged, so it can run again and re-pick.
        /// </summary>
        public void RandomizeBallGraphic()
        {
            if (!ballGraphicChanged)
            {
                // The upper bound of Next is exclusive, so Next(14) returns 0 through 13, and
                // every result hits a case below.
                int ballSelection = GameplayScreen.random.Next(totalBallGraphics + 1);
                switch (ballSelection)
                {                   
                    case (0):
                        {
                            ballModel = SplashScreen.ball_BeachBall;
                            ballGraphic = BallTexture.Beachball;
                        }; break;
                    case (1):
                        {
                            ballModel = SplashScreen.ball_Blue_Mesh;
                            ballGraphic = BallTexture.BlueMesh;
                        }; break;
                    case (2):
                        {
                            ballModel = SplashScreen.ball_British_Flag;
                            ballGraphic = BallTexture.BritishFlag;
                        }; break;
                    case (3):
                        {
                            ballModel = SplashScreen.ball_Eight_Ball;
                            ballGraphic = BallTexture.EightBall;
                        }; break;
                    case (4):
                        {
                            ballModel = SplashScreen.ball_Happy_Face;
                            ballGraphic = BallTexture.HappyFace;
                        }; break;
                    case (5):
                        {
                            ballModel = SplashScreen.ball_Knit;
                            ballGraphic = BallTexture.Knit;
                        }; break;
                    case (6):
                        {
                            ballModel = SplashScreen.ball_Mexico_Flag;
                            ballGraphic = BallTexture.MexicoFlag;
                        }; break;
                    case (7):
                        {
                            ballModel = SplashScreen.ball_Paw;
                            ballGraphic = BallTexture.Paw;
                        }; break;
                    case (8):
                        {
                            ballModel = SplashScreen.ball_Rainbow;
                            ballGraphic = BallTexture.Rainbow;
                        }; break;
                    case (9):
                        {
                            ballModel = SplashScreen.ball_Pool_Ball;
                            ballGraphic = BallTexture.PoolBall;
                        }; break;
                    case (10):
                        {
                            ballModel = SplashScreen.ball_Rebel_Flag;
                            ballGraphic = BallTexture.RebelFlag;
                        }; break;
                    case (11):
                        {
                            ballModel = SplashScreen.ball_SoccerBall;
                            ballGraphic = BallTexture.SoccerBall;
                        }; break;
                    case (12):
                        {
                            ballModel = SplashScreen.ball_US_Flag;
                            ballGraphic = BallTexture.USFlag;
                        }; break;
                    case (13):
                        {
                            ballModel = SplashScreen.ball_Eye;
                            ballGraphic = BallTexture.EyeBall;
                        }; break;
                    default: break;
                }
            }
        }
        #endregion        

        #region drawing the ball

        /// <summary>
        /// Draws nothing while the victory screen is showing or in the Win_HotPotato mode. The
        /// rotate argument decides whether the spin angles advance during this draw.
        /// </summary>
        public void DrawBall(bool rotate)
        {
            if (!GameplayScreen.displayVictoryScreen && GameplayScreen.currentGameMode != GameplayScreen.GameMode.Win_HotPotato)
            {
                // Draw the model. A model can have multiple meshes, so loop.

                foreach (ModelMesh ballMesh in ballModel.Meshes)
                {
                    // This is where the mesh orientation is set, as well 
                    // as our camera and projection.

                    foreach (BasicEffect effect in ballMesh.Effects)
                    {       
                        effect.EnableDefaultLighting();
                        
                        // RotateBall is called inside the effect loop, so the angles advance once
                        // for every effect of every mesh. The spin per frame therefore grows with
                        // the model's effect count.
                        RotateBall(rotate);

                        // The matrices are multiplied left to right: scale first, then spin about
                        // X, then spin about Z, then the move to the ball's position. The rotation
                        // happens about the ball's own center before it is placed.
                        effect.World = Matrix.CreateScale(ballScale);
                        effect.World *= Matrix.CreateRotationX(MathHelper.ToRadians(ballRotationValueY));
                        effect.World *= Matrix.CreateRotationZ(MathHelper.ToRadians(ballRotationValueX));
                        effect.World *= Matrix.CreateTranslation(new Vector3(ballPositionX, ballPositionY, ballPositionZ));
         
                        effect.View = GameplayScreen.camera.View;
                        effect.Projection = GameplayScreen.camera.Projection;

                    }
                    // Draw the mesh, using the effects set above.
                    ballMesh.Draw();
                }
            }
        }

        /// <summary>
        /// Both angles are in degrees. X advances by velocityX × 1500, so a velocityX of 0.003 adds
        /// 4.5 degrees. Y adds a fixed 0.6 degrees, but only while velocityX is nonzero.
        /// </summary>
        private void RotateBall(bool rotate)
        {
            if (rotate)
            {
                ballRotationValueX += velocityX * 1500;
                // A single ±360 wrap keeps the angle in 0 to 360 only when one step moves it by
                // less than a full turn.
                if (ballRotationValueX > 360) ballRotationValueX -= 360;
                if (ballRotationValueX < 0) ballRotationValueX += 360;

                if (velocityX != 0)
                {
                    ballRotationValueY += 0.6f;
                    if (ballRotationValueY > 360) ballRotationValueY -= 360;
                    if (ballRotationValueY < 0) ballRotationValueY += 360;
                }
            }
        }
        #endregion

    }
}
