using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace ElneNo
{
    /// <summary>
    /// This screen controls the core physics of the game.
    /// </summary>
    internal partial class GameplayScreen : GameScreen
    {
        /// <summary>
        /// Handle the physics of the footbag.
        /// </summary>
        public void FootbagPhysics(Ball currentBall)
        {
            // Runs once per ball per frame. The shared ball and player fields are rebound on every
            // call, so everything below acts on the ball passed in and on the player chosen here,
            // not on whichever ball was processed last.
            ball = currentBall;

            //established the controlling player
            switch (currentGameMode)
            {
                // In team freestyle the controlling player follows the ball's side of the court. A
                // positive X belongs to the second player, and zero or a negative X belongs to the
                // first.
                case GameMode.Multiplayer_TeamFreestyle:
                    if (ball.ballPositionX > 0)
                        player = playerArray[1];
                    else
                        player = playerArray[0];
                    break;

                // Head to head gives each player a separate ball, so the ball reference alone
                // decides which player owns it.
                case GameMode.Multiplayer_HeadToHead:
                case GameMode.Win_HeadToHead:
                    if (ball == ballArray[0])
                        player = playerArray[0];
                    else
                        player = playerArray[1];
                    break;

                case GameMode.Multiplayer_HotPotato:
                    // A value of 99 in servedLastTurn is checked before 0. When it is 99 the
                    // serving player holds the ball. Otherwise control passes to the player who
                    // did not serve last turn, so 0 hands the ball to the second player.
                    if (servedLastTurn == 99)
                        player = servingPlayer;
                    else if (servedLastTurn == 0)
                        player = playerArray[1];
                    else
                        player = playerArray[0];
                    break;

                case GameMode.Multiplayer_FootbagNet:
                    player = servingPlayer;
                    break;

                // Every mode without its own case, including the single player modes, is
                // controlled by the first player.
                default:
                    player = playerArray[0];
                    break;
            }

            // A ball out of play is pinned to the controlling player's right hand and nothing else
            // is simulated this frame. The early return skips gravity, the floor checks and
            // collisions.
            if (ball.ballInPlay == false)
            {
                //none of the multiplayer games have custom expressions (basic hoops and single player doesn't allow for them either)
                if (currentGameMode == GameMode.Multiplayer_HeadToHead || currentGameMode == GameMode.Win_HeadToHead)
                {
                    // Only the controlling player's face is reset here, because in head to head
                    // each player has a separate ball and a separate hold.
                    player.customExpression.Mouth = AvatarMouth.Default;
                    player.customExpression.RightEyebrow = AvatarEyebrow.Default;
                    player.customExpression.LeftEyebrow = AvatarEyebrow.Default;
                    player.customExpression.RightEye = AvatarEye.Default;
                    player.customExpression.LeftEye = AvatarEye.Default;
                }
                else
                {
                    // In every other mode all players are reset, so neither one keeps an
                    // expression from the last drop while waiting for a serve.
                    for (int i = 0; i < playerArray.Length; i++)
                    {
                        playerArray[i].customExpression.Mouth = AvatarMouth.Default;
                        playerArray[i].customExpression.RightEyebrow = AvatarEyebrow.Default;
                        playerArray[i].customExpression.LeftEyebrow = AvatarEyebrow.Default;
                        playerArray[i].customExpression.RightEye = AvatarEye.Default;
                        playerArray[i].customExpression.LeftEye = AvatarEye.Default;
                    }
                }

                //localize
                Vector3 translation;

                //create the offset matrix that will take us from the right hand to just in front of right hand
                Matrix offset;
                // Hot potato holds the ball lower and slightly forward of the hand, while the
                // other modes use a smaller vertical drop with no depth offset.
                if (currentGameMode == GameMode.Multiplayer_HotPotato)
                    offset = Matrix.CreateTranslation(new Vector3(-0.025f, -0.07f, -0.015f));
                else
                    offset = Matrix.CreateTranslation(new Vector3(-0.025f, -0.05f, 0f));

                //then combine the offset matrix with the transform of the right hand
                Matrix offsetPos = offset * player.bonesWorldSpace[45];

                // This flag is set on the controlling player every frame the ball is held. Nothing
                // in this method clears it.
                player.ballInHand = true;

                Quaternion handRotation;
                Vector3 handScale;
                // Only the translation is used. The scale lands in handScale and the
                // rotation is discarded, and the hand-to-ball offset above is already included in
                // offsetPos.
                offsetPos.Decompose(out handScale, out handRotation, out translation);

                // Both velocities are zeroed so the serve starts from rest wherever the hand is,
                // whatever the ball was doing when it was last live.
                ball.velocityY = 0;
                ball.velocityX = 0;
                ball.ballPositionX = translation.X;
                ball.ballPositionY = translation.Y;
                ball.ballPositionZ = translation.Z;

                //doesn't matter which ball it is, only one ball will ever be updated
                ball.ballReplacementDelayCounter = 0;

                // ballReplacementDelayCounter was reset just above, so the next drop starts the
                // full replacement delay again from zero.
                return;
            }



            //ball physics are affected in the game when the stall animation is going when there are two players, since both players can stalle the ball
            //ball physics are affected in the game when the stall animation is going when there is one player, since the player can stall the ball
            //ball physics are affected in headtohead game
            if ((playerArray.Length == 1 && playerArray[0].stallInProgress == false) ||
                ((playerArray[0].stallInProgress == false && playerArray[1].stallInProgress == false) ||
                (currentGameMode == GameMode.Multiplayer_HeadToHead && player.stallInProgress == false)))
            {

                //apply gravity while in the air
                ball.velocityY += ball.gravity;

                //use a minimum and maximum limit to the velocity of the ball
                if (ball.velocityY > ball.maxVelocity)
                {
                    // Positive velocityY means falling, because it is subtracted from the Y
                    // position. maxVelocity therefore caps the falling speed.
                    ball.velocityY = ball.maxVelocity;
                }
                else if (ball.velocityY < ball.minVelocity && ball.velocityY > -ball.minVelocity)
                {
                    // Only values within the band from -minVelocity to minVelocity are raised.
                    // With minVelocity = 0.01, a velocity of 0.004 becomes 0.01 and -0.004 becomes
                    // 0.01, while -0.02 (rising) is left alone. This keeps the ball from hanging
                    // still at the top of its arc, assuming minVelocity is positive.
                    ball.velocityY = ball.minVelocity;
                }

                //add the current velocity to the position of the ball to simulate flying through the air
                ball.ballPositionY -= ball.velocityY;

                //check for the beginning of the bounce
                if (ball.ballPositionY < ball.floorPositionOffset)
                {
                    {
                        // Any touch of the floor ends the current combo. In head to head only the
                        // owner of this ball loses their chain, and in other modes every player
                        // does.
                        switch (currentGameMode)
                        {
                            case GameMode.Multiplayer_HeadToHead:
                                // The last five hit animations are reset to Stand, so
                                // repeated-trick checks start fresh after a drop.
                                player.previousHitAnimation = SplashScreen.AnimationType.Stand;
                                player.prior3rdHitAnimation = SplashScreen.AnimationType.Stand;
                                player.prior4thHitAnimation = SplashScreen.AnimationType.Stand;
                                player.prior5thHitAnimation = SplashScreen.AnimationType.Stand;
                                player.trickBonusHitsRemaining = 0;
                                player.stallBonusHitsRemaining = 0;
                                break;

                            default:
                                for (int i = 0; i < playerArray.Length; i++)
                                {
                                    playerArray[i].previousHitAnimation = SplashScreen.AnimationType.Stand;
                                    playerArray[i].prior3rdHitAnimation = SplashScreen.AnimationType.Stand;
                                    playerArray[i].prior4thHitAnimation = SplashScreen.AnimationType.Stand;
                                    playerArray[i].prior5thHitAnimation = SplashScreen.AnimationType.Stand;
                                    playerArray[i].trickBonusHitsRemaining = 0;
                                    playerArray[i].stallBonusHitsRemaining = 0;
                                }
                                break;
                        }

                        // Rally counters follow the ball. The first ball clears the first player,
                        // plus the partner in team freestyle because both share that one ball. Any
                        // other ball clears the second player.
                        if (ball == ballArray[0])
                        {
                            playerArray[0].totalHits = 0;
                            playerArray[0].rallyScore = 0;

                            if (currentGameMode == GameMode.Multiplayer_TeamFreestyle)
                            {
                                playerArray[1].totalHits = 0;
                                playerArray[1].rallyScore = 0;
                            }
                        }
                        else
                        {
                            playerArray[1].totalHits = 0;
                            playerArray[1].rallyScore = 0;
                        }

                        // Bouncing balls, as in hoops, reflect off the floor and stay live.
                        // Non-bouncing balls die on the ground and trigger the drop handling
                        // below.
                        if (ball.bounceBall == true)
                        {
                            //don't bounce in hoops at the beginning
                            if (hoopGameBeginning == false)
                            {
                                //bounce
                                ball.ballPositionY += -2.0f * (ball.ballPositionY - ball.floorPositionOffset);
                                // Positive velocityY means falling, so on landing 0.85 times the
                                // velocity is compared with the minimum bounce. Example: with
                                // velocityY = 0.2 and groundBounceVelocity = 0.1, the test 0.17 >
                                // 0.1 gives velocityY = -0.17, an upward bounce. A slower landing
                                // always rebounds at exactly groundBounceVelocity, so the ball
                                // never comes to rest.
                                if (ball.velocityY * 0.85f > ball.groundBounceVelocity)
                                    ball.velocityY *= -0.85f;
                                else
                                    ball.velocityY = -ball.groundBounceVelocity;

                                //drift the ball when it lands
                                ball.velocityX *= 0.75f;

                                // A horizontal drift of zero is pushed to -minBounceDrift, because
                                // the greater-than test fails on zero. A landed ball therefore
                                // always drifts.
                                if (System.Math.Abs(ball.velocityX) < ball.minBounceDrift)
                                {
                                    if (ball.velocityX > 0)
                                        ball.velocityX = ball.minBounceDrift;
                                    else
                                        ball.velocityX = -ball.minBounceDrift;
                                }

                                //at the end of the game time, play the next sequence
                                if (currentGameMode == GameMode.Hoops && timeRemaining == 0)
                                    activeScreen = GameScreenState.WinScreen;
                            }
                        }
                        else
                        {
                            // The ball is parked just below the floor offset, so the floor branch
                            // fires again every frame. Those repeat frames are what advance the
                            // replacement delay counter.
                            ball.ballPositionY = ball.floorPositionOffset - 0.001f;
                            ball.velocityY = 0;
                            ball.velocityX = 0;

                            // The value 99 is written here to the trick counters of both players
                            // whenever the ball is grounded.
                            if (playerArray.Length == 1)
                                playerArray[0].kicksSinceLastTrick = 99;
                            else
                            {
                                playerArray[0].kicksSinceLastTrick = 99;
                                playerArray[1].kicksSinceLastTrick = 99;
                            }

                            // The sounds, expressions and scoring below run only on the first
                            // grounded frame. Later frames only advance the counter.
                            if (ball.ballReplacementDelayCounter == 0)
                            {
                                if (currentGameMode != GameMode.Win_HeadToHead)
                                {
                                    //stop the groove
                                    SplashScreen.fxCategory.Stop(AudioStopOptions.Immediate);
                                    //then play the thud
                                    SplashScreen.soundBank.PlayCue("BallDrop");
                                    // ballsRemaining still holds the value from before this drop.
                                    // Its decrement happens later, when the delay expires, so a
                                    // value of 1 means this was the last ball.
                                    ChangeAvatarExpression(ExpressionEvent.BallDrop, ball);

                                    //if this was the last ball, make the player look unhappy
                                    if (playerArray[0].ballsRemaining == 1)
                                        ChangeAvatarExpression(ExpressionEvent.Fail, ball);
                                }

                                // This switch settles the result of the drop. The switch below
                                // decides whether a new ball is served, once the delay has run
                                // out.
                                switch (currentGameMode)
                                {
                                    //any lost ball is an automatic loss
                                    case GameMode.Basic_Rally:
                                    case GameMode.Reach_Rally:
                                    case GameMode.Stall_Rally_1:
                                    case GameMode.Trick_Rally:
                                    case GameMode.Exchange_Rally:
                                    case GameMode.Crossover_Rally:
                                    case GameMode.Accuracy_Rally:
                                    case GameMode.Stall_Rally_2:
                                        primaryVictoryConditionCounter = 0;
                                        break;
                                    // Net scoring depends on who served, which side the ball
                                    // landed on (X < 0 is the first player's side) and whether it
                                    // passed under the net. Landing on the serving player's own
                                    // side without going under the net changes the serve. Going
                                    // under the net and then landing there scores for the server
                                    // instead.
                                    case GameMode.Multiplayer_FootbagNet:
                                        {
                                            //if player 0 is serving
                                            if (servingPlayer == playerArray[0])
                                            {
                                                //and the ball goes straight onto their side of the net
                                                if (ball.ballPositionX < 0)
                                                {
                                                    // ballWentUnderNet is only ever set in this method,
                                                    // never cleared. It is read here as it stood when
                                                    // the ball landed.
                                                    if (!ballWentUnderNet)
                                                    {
                                                        servingPlayer = playerArray[1];
                                                    }
                                                    else
                                                    {
                                                        netScorePlayer0++;
                                                        //only play applause for the first 8 goals
                                                        //(there is no 9th goal sound - only the game music is played)
                                                        if (netScorePlayer0 < maxNetPoints)
                                                            SplashScreen.soundBank.PlayCue("Applause_Small");
                                                        UpdateVictoryCondition(controllingPlayer);
                                                    }
                                                }
                                                else //if the ball goes onto the opposing players side of the net
                                                {
                                                    //and the ball didn't go underneat the net
                                                    if (!ballWentUnderNet)
                                                    {
                                                        netScorePlayer0++;
                                                        //only play applause for the first 8 goals
                                                        //(there is no 9th goal sound - only the game music is played)
                                                        if (netScorePlayer0 < maxNetPoints)
                                                            SplashScreen.soundBank.PlayCue("Applause_Small");
                                                        UpdateVictoryCondition(controllingPlayer);
                                                    }
                                                    else //or if the ball went under the net
                                                    {
                                                        servingPlayer = playerArray[1];
                                                    }
                                                }
                                            }
                                            else //if player 1 is serving
                                            {
                                                //and the ball goes straight onto the opposing players side of the net
                                                if (ball.ballPositionX < 0)
                                                {
                                                    if (!ballWentUnderNet)
                                                    {
                                                        netScorePlayer1++;
                                                        //only play applause for the first 8 goals
                                                        //(there is no 9th goal sound - only the game music is played)
                                                        if (netScorePlayer1 < maxNetPoints)
                                                            SplashScreen.soundBank.PlayCue("Applause_Small");
                                                        UpdateVictoryCondition(controllingPlayer);
                                                    }
                                                    else
                                                    {
                                                        servingPlayer = playerArray[0];
                                                    }
                                                }
                                                else //and the ball goes onto player 0's side of the net
                                                {
                                                    //and the ball didn't go underneath the net
                                                    if (!ballWentUnderNet)
                                                    {
                                                        servingPlayer = playerArray[0];
                                                    }
                                                    else //or if the ball went under the net
                                                    {
                                                        netScorePlayer1++;
                                                        //only play applause for the first 8 goals
                                                        //(there is no 9th goal sound - only the game music is played)
                                                        if (netScorePlayer1 < maxNetPoints)
                                                            SplashScreen.soundBank.PlayCue("Applause_Small");
                                                        UpdateVictoryCondition(controllingPlayer);
                                                    }
                                                }
                                            }
                                            break;
                                        }
                                    //player that drops the ball in hot potato wins
                                    case GameMode.Multiplayer_HotPotato:
                                        {
                                            // Hot potato changes the game mode itself. When the
                                            // delay expires, the Win_HotPotato case below keeps
                                            // the ball on the ground instead of serving a new one.
                                            currentGameMode = GameMode.Win_HotPotato;

                                            transitionToVictoryScreen = true;

                                            //camera shake and particles
                                            Vector2 explosionPosition = Vector2.Zero;

                                            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;

                                            float screenXStart = viewport.Width / 2;
                                            // The ball's X position is mapped to screen X, taking
                                            // 2.05 world units as half the screen width. On an
                                            // 800-wide viewport, X = 1.025 gives 400 + 400 × 0.5 =
                                            // 600.
                                            float screenXTranslate = ((ScreenManager.GraphicsDevice.Viewport.Width / 2) * (ball.ballPositionX / 2.05f));
                                            explosionPosition.X = screenXStart + screenXTranslate;
                                            explosionPosition.Y = ScreenManager.GraphicsDevice.Viewport.Height - 200;

                                            explosion.AddParticles(explosionPosition);
                                            smoke.AddParticles(explosionPosition);

                                            camera.Shake(0.01f, .5f);

                                            //vibrate controllers
                                            if (ball.ballPositionX < 0)
                                            {
                                                playerArray[0].VibrateController(Player.VibrationEvent.BombExplodesClose);
                                                playerArray[1].VibrateController(Player.VibrationEvent.BombExplodesFar);
                                            }
                                            else
                                            {
                                                playerArray[0].VibrateController(Player.VibrationEvent.BombExplodesFar);
                                                playerArray[1].VibrateController(Player.VibrationEvent.BombExplodesClose);
                                            }

                                            //sound effects
                                            SplashScreen.fxCategory.Stop(AudioStopOptions.Immediate);
                                            SplashScreen.musicCategory.Stop(AudioStopOptions.Immediate);
                                            SplashScreen.soundBank.PlayCue("Explosion");
                                            // Input stays off from here because the game is moving
                                            // to the victory screen.
                                            readyForInput = false;
                                            
                                            break;
                                        }
                                }
                            }

                            // The counter goes up after the first-frame block, so that block sees
                            // 0 only once per drop.
                            ball.ballReplacementDelayCounter++;

                            //a new ball drops for the next move after the old ball drops
                            if (ball.ballReplacementDelayCounter == ball.ballReplacementDelay)
                            {
                                // Clearing ballInPlay makes the next call pin this ball to the
                                // hand again. The cases below set it back to true when the game
                                // has ended, leaving the ball on the floor.
                                ball.ballInPlay = false;

                                switch (currentGameMode)
                                {
                                    //these game modes involve continuous play, so a new ball is always dropped back into play
                                    case GameMode.Multiplayer_HotPotato:
                                    case GameMode.Multiplayer_FootbagNet:
                                        ball.ballInPlay = false;
                                        break;

                                    //head to head mode plays a constant game that lasts a certain amount of time
                                    case GameMode.Multiplayer_HeadToHead:
                                        {
                                            //if there is time remaining
                                            if (timeRemaining != 0)
                                            {
                                                ball.ballInPlay = false;
                                            }
                                            else //transition to the win screen as soon as time is over...
                                            {
                                                //put the ball into play, but leave it dead on the ground
                                                ball.ballInPlay = true;

                                                // A ball that is in play and dead sits on the floor
                                                // and is never served again. This is what ends timed
                                                // modes once the clock reaches 0.
                                                ball.ballIsDead = true;
                                            }
                                            break;
                                        }

                                    //go directly to win screen when the ball is dropped
                                    case GameMode.Win_HotPotato:
                                        ball.ballInPlay = true;
                                        break;

                                    case GameMode.Freestyle:
                                    case GameMode.Multiplayer_TeamFreestyle:
                                    case GameMode.ExtremeFreestyle:
                                    case GameMode.ProFreestyle:
                                        {
                                            // Freestyle and team freestyle use a count of balls.
                                            // Pro and extreme freestyle use the clock.
                                            if (currentGameMode != GameMode.ProFreestyle && currentGameMode != GameMode.ExtremeFreestyle)
                                            {
                                                //all the other game modes involve a set number of balls per game.
                                                playerArray[0].ballsRemaining--;
                                                //once all balls are exhausted, the win screen comes up
                                                if (playerArray[0].ballsRemaining < 1)
                                                {
                                                    ball.ballInPlay = true;
                                                    activeScreen = GameScreenState.WinScreen;
                                                }
                                            }
                                            else
                                            {
                                                //if there is time remaining, keep playing
                                                if (timeRemaining != 0)
                                                {
                                                    ball.ballInPlay = false;
                                                }
                                                else
                                                {
                                                    //put the ball into play, but leave it dead on the ground
                                                    ball.ballInPlay = true;

                                                    ball.ballIsDead = true;
                                                }
                                            }

                                            break;
                                        }

                                    //these game modes are standard cases with 1 loss condition
                                    case GameMode.Stall_Rally_1:
                                    case GameMode.Accuracy_Rally:

                                    case GameMode.Basic_Rally:
                                    case GameMode.Reach_Rally:
                                    case GameMode.Trick_Rally:
                                    case GameMode.Exchange_Rally:
                                    case GameMode.Crossover_Rally:
                                    case GameMode.Stall_Combo_3:
                                    case GameMode.Stall_Rally_2:
                                    default:
                                        //all the other game modes involve a set number of balls per game.
                                        playerArray[0].ballsRemaining--;
                                        //once all balls are exhausted, the fail screen comes up
                                        if (playerArray[0].ballsRemaining < 1)
                                        {
                                            ball.ballInPlay = true;
                                            activeScreen = GameScreenState.FailScreen;
                                        }
                                        break;
                                }
                            }
                        }
                    }
                }


                #region Collision Detection for Individual Game Modes

                // Collision runs after the vertical update and before the horizontal move, so the
                // velocity changes made here take effect in this same frame's X step.
                switch (currentGameMode)
                {
                    //hoops gamemode
                    //has preset hoops collision
                    case GameMode.Hoops:
                        {
                            //set the current balls position values (rough)
                            ball.ballBoundingSphere.Center = new Vector3(ball.ballPositionX, ball.ballPositionY, ball.ballBoundingSphere.Center.Z);

                            //position of the frame around the hoop
                            BoundingSphere hoopRimFront = new BoundingSphere(new Vector3(1.95f, 1.87f, 0.43f), 0.036f);

                            //position of the back of the hoop
                            BoundingSphere hoopRimBack = new BoundingSphere(new Vector3(2.38f, 1.84f, 0.43f), 0.096f);

                            //position of the backboard
                            BoundingSphere hoopBackboard = new BoundingSphere(new Vector3(2.5f, 2.5f, 0.43f), 0.024f);

                            //position of the scoring hoop
                            BoundingSphere hoopScoreHoop = new BoundingSphere(new Vector3(2.125f, 1.75f, 0.43f), maxExplosionStrength);

                            //position of the back of the scoring hoop (to keep the ball from passing through it)
                            BoundingSphere scoreHoopBack = new BoundingSphere(new Vector3(2.125f, 1.80f, 0.43f), 0.036f);

                            //position of the collision box
                            float backboardPosition = 2.3f;
                            // The side of the backboard is a plain X/Y box from 2.3 to 2.5 in X
                            // and 1.9 to 2.5 in Y, tested on position only.
                            float backboardThickness = 0.2f;

                            //reset the ball, starting new on a random side of the hoops
                            if ((ball.ballPositionX > (3.25f) || ball.ballPositionX < -3.25f) && !hoopGameBeginning)
                            {
                                // Leaving the range -3.25 to 3.25 in X throws in a new basketball.
                                // Because of the else-if below, no backboard side bounce is tested
                                // in that frame.
                                ball.dropNewBasketball();
                            }

                            //if the ball hit the backboard side, bounce it off
                            else if (ball.ballPositionX > backboardPosition &&
                                    ball.ballPositionX < backboardPosition + backboardThickness &&
                                    ball.ballPositionY < (2.5f) && ball.ballPositionY > (1.9f))
                            {
                                // Each collision flag latches while the ball stays in contact, so
                                // a ball overlapping for several frames bounces only once. The
                                // side and top backboard flags also block each other, which stops
                                // a corner hit from reversing the ball twice.
                                if (!hoopsBackboardSideCollision && !hoopsBackboardTopCollision)
                                {
                                    ball.velocityX *= -1;
                                    ball.velocityX *= 0.75f;
                                    ball.velocityY *= 0.75f;
                                    SplashScreen.soundBank.PlayCue("WallHit");
                                    hoopsBackboardSideCollision = true;
                                }
                            }
                            else   //reset the counter
                            {
                                hoopsBackboardSideCollision = false;
                            }

                            //if the ball hit the top of the backboard, bounce it off
                            if (ball.ballBoundingSphere.Intersects(hoopBackboard))
                            {
                                // Only a falling ball (velocityY > 0) bounces off the top of the
                                // backboard, so a ball rising through it from below passes.
                                if (!hoopsBackboardTopCollision && !hoopsBackboardSideCollision && ball.velocityY > 0)
                                {
                                    ball.velocityY *= -1;
                                    ball.velocityX *= 0.75f;
                                    ball.velocityY *= 0.75f;

                                    if (System.Math.Abs(ball.velocityX) < ball.minBounceDrift)
                                    {
                                        if (ball.velocityX > 0)
                                            ball.velocityX = ball.minBounceDrift;
                                        else
                                            ball.velocityX = -ball.minBounceDrift;
                                    }

                                    if (System.Math.Abs(ball.velocityY) < ball.minBounceDrift)
                                    {
                                        if (ball.velocityY > 0)
                                            ball.velocityY = ball.minBounceDrift;
                                        else
                                            ball.velocityY = -ball.minBounceDrift;
                                    }

                                    hoopsBackboardTopCollision = true;
                                }
                            }
                            else   //reset the counter
                            {
                                hoopsBackboardTopCollision = false;
                            }

                            //if the ball hit the front of the hoop rim
                            if (ball.ballBoundingSphere.Intersects(hoopRimFront))
                            {
                                if (!hoopsRimFrontCollision)
                                {
                                    //hit the outer corners of the rim
                                    float horizontalDistance = System.Math.Abs(ball.ballBoundingSphere.Center.X - hoopRimFront.Center.X);
                                    float verticalDistance = System.Math.Abs(ball.ballBoundingSphere.Center.Y - hoopRimFront.Center.Y);

                                    //if the ball is moving far enough from the outside to indicate a hit from the side, reverse the x axis
                                    if (horizontalDistance > verticalDistance * 0.6f && System.Math.Abs(ball.ballBoundingSphere.Center.X + ball.velocityX - hoopRimFront.Center.X) > horizontalDistance)
                                        ball.velocityX *= -1;

                                    // The vertical direction is always reversed on a front rim
                                    // hit. After damping, both axes are raised to at least
                                    // minBounceDrift so the ball cannot settle on the rim.
                                    ball.velocityY *= -1;
                                    ball.velocityX *= 0.75f;
                                    ball.velocityY *= 0.75f;
                                    if (System.Math.Abs(ball.velocityX) < ball.minBounceDrift)
                                    {
                                        if (ball.velocityX > 0)
                                            ball.velocityX = ball.minBounceDrift;
                                        else
                                            ball.velocityX = -ball.minBounceDrift;
                                    }

                                    if (System.Math.Abs(ball.velocityY) < ball.minBounceDrift)
                                    {
                                        if (ball.velocityY > 0)
                                            ball.velocityY = ball.minBounceDrift;
                                        else
                                            ball.velocityY = -ball.minBounceDrift;
                                    }

                                    hoopsRimFrontCollision = true;
                                }

                            }
                            else   //reset the counter
                            {
                                hoopsRimFrontCollision = false;
                            }

                            //if the ball hit the back of the hoop rim
                            if (ball.ballBoundingSphere.Intersects(hoopRimBack))
                            {
                                // The back rim always sends the ball outward (+X) and upward
                                // (negative velocityY) on every overlapping frame. Damping is
                                // applied only on the first frame of contact.
                                if (ball.velocityX < 0)
                                    ball.velocityX *= -1;

                                if (ball.velocityY > 0)
                                    ball.velocityY *= -1;

                                if (!hoopsRimBackCollision)
                                {
                                    ball.velocityX *= 0.75f;
                                    ball.velocityY *= 0.75f;
                                    if (System.Math.Abs(ball.velocityX) < ball.minBounceDrift)
                                    {
                                        if (ball.velocityX > 0)
                                            ball.velocityX = ball.minBounceDrift;
                                        else
                                            ball.velocityX = -ball.minBounceDrift;
                                    }

                                    if (System.Math.Abs(ball.velocityY) < ball.minBounceDrift)
                                    {
                                        if (ball.velocityY > 0)
                                            ball.velocityY = ball.minBounceDrift;
                                        else
                                            ball.velocityY = -ball.minBounceDrift;
                                    }

                                    hoopsRimBackCollision = true;
                                }
                            }
                            else   //reset the counter
                            {
                                hoopsRimBackCollision = false;
                            }

                            //if the ball hit the top of the scoring hoop, add to the players score
                            if (ball.ballBoundingSphere.Intersects(hoopScoreHoop))
                            {
                                // A score counts only when the ball is falling through the hoop
                                // sphere. The latch allows one basket per pass, and each basket
                                // adds 2 points.
                                if (!hoopsScoreCollision && ball.velocityY > 0)
                                {
                                    hoopScore += 2;
                                    ball.velocityX *= 0.5f;
                                    if (System.Math.Abs(ball.velocityX) < ball.minBounceDrift)
                                    {
                                        if (ball.velocityX > 0)
                                            ball.velocityX = ball.minBounceDrift;
                                        else
                                            ball.velocityX = -ball.minBounceDrift;
                                    }

                                    hoopsScoreCollision = true;
                                }
                            }
                            else   //reset the counter
                            {
                                hoopsScoreCollision = false;
                            }

                            //if the ball hit the bottom of the scoring hoop, pop it back up
                            if (ball.ballBoundingSphere.Intersects(scoreHoopBack))
                            {
                                // A ball rising into the underside of the hoop is sent back down,
                                // so it cannot score by entering from below.
                                if (!hoopsUnderNetCollision && ball.velocityY < 0)
                                {
                                    ball.velocityY *= -1;
                                    ball.velocityX *= 0.75f;
                                    ball.velocityY *= 0.75f;
                                    if (System.Math.Abs(ball.velocityX) < ball.minBounceDrift)
                                    {
                                        if (ball.velocityX > 0)
                                            ball.velocityX = ball.minBounceDrift;
                                        else
                                            ball.velocityX = -ball.minBounceDrift;
                                    }

                                    if (System.Math.Abs(ball.velocityY) < ball.minBounceDrift)
                                    {
                                        if (ball.velocityY > 0)
                                            ball.velocityY = ball.minBounceDrift;
                                        else
                                            ball.velocityY = -ball.minBounceDrift;
                                    }

                                    hoopsUnderNetCollision = true;
                                }
                            }
                            else   //reset the counter
                            {
                                hoopsUnderNetCollision = false;
                            }

                            break;
                        }

                    //footbag net gamemode (can be modified for one player ball off the wall collision only)
                    //has preset double-sided net collision (ball must be modified to have distinct sides of play is only one person is playing)
                    case GameMode.Multiplayer_FootbagNet:
                        {
                            //net wall collision
                            if (ball.ballPositionX > -0.02f && ball.ballPositionX < 0.03f &&
                                    ball.ballPositionY < (1.1f) && ball.ballPositionY > (0.67f))
                            {
                                // The net face is a thin X band from -0.02 to 0.03 and runs from
                                // 0.67 to 1.1 in Y. A hit reverses X, keeps 35% of the horizontal
                                // speed and halves the vertical speed.
                                if (!netCollision)
                                {
                                    ball.velocityX *= -1;
                                    ball.velocityX *= 0.35f;
                                    ball.velocityY *= 0.50f;
                                    SplashScreen.soundBank.PlayCue("WallHit");
                                    netCollision = true;
                                }
                            }
                            else   //reset the counter
                            {
                                netCollision = false;
                            }

                            //net underside collision
                            if (ball.ballPositionX > -0.02f && ball.ballPositionX < 0.03f &&
                                    ball.ballPositionY < (0.67f))
                            {
                                // Below a height of 0.67 the net is open. Passing through that gap
                                // only sets the flag, which the scoring on landing reads.
                                ballWentUnderNet = true;
                            }

                            break;
                        }

                    //headtohead gamemode (or a small box between the two players who are next to each other)
                    //has preset bilateral collision
                    case GameMode.Multiplayer_HeadToHead:
                        {
                            int WallPositionX = 1800;    //where does the wall reside on the x?

                            // Each ball is confined to its owner's half, the first ball to X ≤ 0
                            // and the second to X ≥ 0. The position is mirrored back across X = 0
                            // and the horizontal direction reversed.
                            if ((ball == ballArray[0] && ball.ballPositionX > 0.0f) || (ball == ballArray[1] && ball.ballPositionX < 0.0f))
                            {
                                //account for the location between the box when the ball isn't perfectly horizontal
                                ball.ballPositionX += -2.0f * (ball.ballPositionX - 0.0f);
                                ball.velocityX *= -1;

                                SplashScreen.soundBank.PlayCue("WallHit");
                            }

                            // 1800 / 1000 gives outer walls at ±1.8, the same bounds as the
                            // default case.
                            if (ball.ballPositionX > (WallPositionX / 1000.0f))
                            {
                                ball.ballPositionX += -2.0f * (ball.ballPositionX - (WallPositionX / 1000.0f));
                                ball.velocityX *= -1;
                                SplashScreen.soundBank.PlayCue("WallHit");
                            }
                            else if (ball.ballPositionX < -(WallPositionX / 1000.0f))
                            {
                                ball.ballPositionX += -2.0f * (ball.ballPositionX - -(WallPositionX / 1000.0f));
                                ball.velocityX *= -1;
                                SplashScreen.soundBank.PlayCue("WallHit");
                            }
                            break;
                        }

                    //hot potato gamemode
                    //has no wall collision
                    case GameMode.Multiplayer_HotPotato:
                        break;

                    default:
                        {
                            float WallPositionX = 1.80f;  //how big is the game area?

                            if (ball.ballPositionX > WallPositionX)
                            {
                                // The overshoot is reflected back inside the wall. Example: X =
                                // 1.9 with the wall at 1.8 gives 1.9 - 0.2 = 1.7.
                                ball.ballPositionX += -2.0f * (ball.ballPositionX - WallPositionX);
                                ball.velocityX *= -1;
                                SplashScreen.soundBank.PlayCue("WallHit");
                            }
                            else if (ball.ballPositionX < -WallPositionX)
                            {
                                ball.ballPositionX += -2.0f * (ball.ballPositionX - -WallPositionX);
                                ball.velocityX *= -1;
                                SplashScreen.soundBank.PlayCue("WallHit");
                            }
                            break;
                        }
                }

                #endregion


                //remove velocity from the position of the ball to simulate horizontal movement
                ball.ballPositionX -= ball.velocityX;
            }
        }
    }
}
