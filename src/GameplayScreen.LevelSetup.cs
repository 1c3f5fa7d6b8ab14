/*
 * Sets up one player and the shared level state for whichever game mode is current. The ball step
 * resets the balls and attaches one to the player; with two balls, ball 2 is rerolled until its
 * look differs from ball 1. Player defaults, game defaults, camera and a Park background are then
 * restored. A large switch on currentGameMode applies per-mode overrides on top of that baseline:
 * ball physics, side-of-screen bounds, move locks, goals and HUD icons, background, ball graphic
 * and the first screen to show. The order matters, because the cases only overwrite values and
 * never reset them. Last, the player's remaining balls are seeded from the starting count.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using System.IO.IsolatedStorage;

namespace ElneNo
{
    partial class GameplayScreen : GameScreen
    {
    /// <summary>
    /// Builds the starting state for one player, its ball and the screen-wide level fields. It is
    /// meant to run once per player: the two-ball branch and the multiplayer cases tell the players
    /// apart by comparing them with playerArray[0] or with the controlling controller.
    /// firstTimeInitialize decides whether activeScreen is set to an intro screen and whether ball
    /// 2's graphic is rerolled. A call with false leaves activeScreen unchanged and keeps ball 2's
    /// current graphic.
    /// </summary>
    void initializeLevelVariables(Player player, Boolean firstTimeInitialize)
        {
            SetPresenseMode(player); //set rich presence for networked game

            //initialize ball for certain game modes
            if (ballArray.Length > 1)
            {
                //for splitscreen dual-ball games
                if (player == playerArray[0]) //refresh ball1
                {
                    // The ball is reset before its graphic is randomized and before any mode case
                    // tunes it. Those later steps therefore start from what RestoreDefaultValues
                    // sets, not from the state the previous level left behind.
                    ballArray[0].RestoreDefaultValues();

                    // Ball 1 gets a new random graphic on every call, while ball 2 below is
                    // rerolled only on the first initialization.
                    ballArray[0].RandomizeBallGraphic();

                    player.ball = ballArray[0];
                }
                else //refresh ball2
                {
                    // Ball 2 is reset on every call, even when its graphic is kept.
                    ballArray[1].RestoreDefaultValues();

                    // On calls with false, ball 2 keeps the graphic it already had; only ball 1
                    // was rerolled above.
                    if (firstTimeInitialize)
                    {
                        ballArray[1].RandomizeBallGraphic();

                        // The reroll loop is entered only when at least one of the two balls has
                        // ballGraphicChanged false; when both flags are true, this block is
                        // skipped.
                        if (!ballArray[0].ballGraphicChanged || !ballArray[1].ballGraphicChanged)
                        {
                            // Compares the two model references and keeps drawing for ball 2 until
                            // its model differs from ball 1's. The loop ends only once
                            // RandomizeBallGraphic produces a different model.
                            while (ballArray[1].ballModel == ballArray[0].ballModel)
                            {
                                // Clears ball 2's flag before every redraw, so each pass calls
                                // RandomizeBallGraphic with ballGraphicChanged false.
                                ballArray[1].ballGraphicChanged = false;
                                ballArray[1].RandomizeBallGraphic();
                            }
                        }
                    }

                    // The second player is bound to ball 2 on every call, whether or not its
                    // graphic was rerolled.
                    player.ball = ballArray[1];
                }
            }
            else //default: single ball game modes
            {
                // In single-ball modes the shared ball field and this player both point at
                // ballArray[0]. Any tuning done through player.ball in the cases below therefore
                // changes the one ball the game uses.
                ball = ballArray[0];
                player.ball = ball;

                ballArray[0].RestoreDefaultValues();
                // This random graphic is the fallback. Many single-player cases replace it with
                // SetBallGraphic and set lockBallGraphic, while cases that call neither keep this
                // random pick.
                ballArray[0].RandomizeBallGraphic();
            }

            //restore defaults
            ball = ballArray[0];
            // Player defaults are restored after the ball is attached and before the switch.
            // Per-mode player settings below (locks, bounds, start position, hit value, starting
            // balls) are written on top of whatever RestoreDefaultValues sets, and any a case
            // leaves alone keep that value.
            player.RestoreDefaultValues();
            // The avatar pose is set only when a renderer exists, so a player without one skips
            // this step.
            if (player.avatarRenderer != null)
            {
                // The avatar is first rotated about Y and then moved along X to avatarPosition,
                // because XNA applies matrix products left to right to row vectors. For example,
                // avatarPosition 0 gives a 180 degree turn at the origin. With avatarPosition 1
                // and movementRotationModifyer 10, the angle is 180 - 10 = 170 degrees at x = 1.
                player.avatarRenderer.World = Matrix.CreateRotationY(MathHelper.ToRadians(180f + player.avatarPosition * -player.movementRotationModifyer)) * Matrix.CreateTranslation(new Vector3(player.avatarPosition, 0, 0));
            }
            // Game-wide defaults are restored before the mode switch. The cases that scale
            // pointsToChargeTrickMeter with *= multiply whatever value is in place at that point.
            RestoreGameDefaultValues();

            //restore cameras
            SetBackground(Background.Park);
            // Park was set just above as the baseline background; cases that call SetBackground
            // replace it, and cases that do not keep Park. The camera sits 3.55 forward and 1.15
            // high and aims at a point 1.04 high on the Y axis, so it looks slightly downward.
            camera.Position = new Vector3(0f, 1.15f, 3.55f);
            camera.Target = new Vector3(0f, 1.04f, 0f);
            camera.Up = Vector3.Up;

    // Start gameMode / level configurations

            switch (currentGameMode)
            {
                // Freestyle uses three starting balls, a random background, one trick goal and
                // wide collision detection; on first initialization it shows either the trial help
                // screen or the objective screen.
                case GameMode.Freestyle:
                    player.startingBalls = 3;
                    rallyBonusValue = 250;
                    player.extraWideCollisionDetection = true;
                    // random.Next(6) returns 0 through 5, one value per case below, so each of the
                    // six backgrounds can be chosen.
                    int freestyleBackground = random.Next(6);
                    switch (freestyleBackground)
                    {
                        case 0: SetBackground(Background.Park); break;
                        case 1: SetBackground(Background.School); break;
                        case 2: SetBackground(Background.Tunnel); break;
                        case 3: SetBackground(Background.AfricaMountain); break;
                        case 4: SetBackground(Background.Pier); break;
                        case 5: SetBackground(Background.TropicalBeach); break;
                    }
                    // A single trick goal, shown with the trick icon on the HUD.
                    primaryVictoryConditionGoal = 1;
                    primaryGoalIcons = new Rectangle[] { hudIconTrick };
                    if (firstTimeInitialize)
                    {
                        if (Guide.IsTrialMode)
                        {
                            activeScreen = GameScreenState.HelpScreen; //show alert for trial mode (skip ObjectiveScreen alert to ensure visibility)
                        }
                        else
                        {
                            activeScreen = GameScreenState.ObjectiveScreen; //show alert explaining gameMode objectives
                        }
                    }
                break;

                // ProFreestyle tunes ballArray[0] directly rather than player.ball. That is this
                // player's ball when the single-ball branch above ran.
                case GameMode.ProFreestyle:
                    player.startingBalls = 1;
                    player.baseHitValue = 100;
                    rallyBonusValue = 350;
                    // Doubles the points needed to charge the trick meter relative to the value in
                    // place; for example, 1000 would become 2000.
                    pointsToChargeTrickMeter *= 2;
                    primaryVictoryConditionGoal = 39;
                    primaryGoalIcons = new Rectangle[] { hudIconTrick };

                    ballArray[0].gravity = 0.0013f;
                    ballArray[0].hitVelocity = -0.0525f;
                    // Stall and toe-kick velocities are derived from hitVelocity through the
                    // ball's modifiers, so they must be computed after hitVelocity is assigned.
                    // For example, a stallVelocityModifyer of 0.8 would turn -0.0525 into -0.042.
                    ballArray[0].stallVelocity = ballArray[0].hitVelocity * ballArray[0].stallVelocityModifyer;
                    ballArray[0].toeKickVelocity = ballArray[0].hitVelocity * ballArray[0].toeKickVelocityModifyer;
                    ballArray[0].stallDriftMultiplyer = 1f;
                    // Pro, extreme and head-to-head modes all set timeRemaining to 90 together
                    // with useTimer; the other modes in this method set neither.
                    timeRemaining = 90f;
                    useTimer = true;
                    player.extraWideCollisionDetection = true;
                
                    // random.Next(2) returns 0 or 1, choosing between the two backgrounds below
                    // with equal odds.
                    int proBackground = random.Next(2);
                    switch (proBackground)
                    {
                        case 0: SetBackground(Background.Taj); break;
                        case 1: SetBackground(Background.GoldenGate); break;
                    }
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                break;

                // ExtremeFreestyle follows the ProFreestyle pattern with heavier gravity (0.0022
                // against 0.0013), a stronger hit (-0.065 against -0.0525), higher scoring values
                // and a meter requirement scaled by 4 instead of 2.
                case GameMode.ExtremeFreestyle:
                    player.startingBalls = 1;
                    player.baseHitValue = 200;
                    rallyBonusValue = 500;
                    // For example, a value of 1000 in place would become 4000 here.
                    pointsToChargeTrickMeter *= 4;
                    primaryVictoryConditionGoal = 39;
                    primaryGoalIcons = new Rectangle[] { hudIconTrick };

                    ballArray[0].gravity = 0.0022f;
                    ballArray[0].hitVelocity = -0.065f;
                    // Same derivation order as in ProFreestyle: hitVelocity first, then the two
                    // velocities built from it.
                    ballArray[0].stallVelocity = ballArray[0].hitVelocity * ballArray[0].stallVelocityModifyer;
                    ballArray[0].toeKickVelocity = ballArray[0].hitVelocity * ballArray[0].toeKickVelocityModifyer;
                    ballArray[0].stallDriftMultiplyer = 1f;
                    timeRemaining = 90f;
                    useTimer = true;
                    player.extraWideCollisionDetection = true;
                    // Clears the background field before SetBackground assigns one of the two
                    // picks below.
                    background = null;
                    int extremeBackground = random.Next(2);
                    switch (extremeBackground)
                    {
                        case 0: SetBackground(Background.Russia); break;
                        case 1: SetBackground(Background.MayanTemple); break;
                    }
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                break;

                // The player whose controller matches ControllingPlayer takes the left side (x
                // from -1.8 to -0.5, starting at -1.15) and ball 1. The other player takes the
                // mirrored right side. ControllingPlayer is nullable, and .Value throws if it
                // holds no value.
                case GameMode.Multiplayer_TeamFreestyle:
                    if (player.playerControllerID == ControllingPlayer.Value)
                    {
                        player.movementBorderLeft = -1.8f; //player 1 movement boundries
                        player.movementBorderRight = -0.5f;
                        player.startPosition = -1.15f;
                        // Only the left player is rebound here. The right player keeps the ball
                        // chosen above: ballArray[1] in the two-ball branch, or ballArray[0] when
                        // the array holds one ball.
                        player.ball = ballArray[0];
                    }
                    else
                    {
                        player.movementBorderLeft = 0.5f; //player 2 movement boundries
                        player.movementBorderRight = 1.8f;
                        player.startPosition = 1.15f;
                    }

                    player.startingBalls = 3;
                    rallyBonusValue = 250;
                    // The ball-toss prompt is turned on for all the two-player modes and for the
                    // first inside-kick lesson.
                    displayBallTossPrompt = true;
                    // Lowers the charge requirement to 90 percent; for example, 1000 becomes 900.
                    pointsToChargeTrickMeter *= 0.9f;
                    player.extraWideCollisionDetection = true;
                    int teamBackground = random.Next(2);
                    switch (teamBackground)
                    {
                        case 0: SetBackground(Background.GoldenGate); break;
                        case 1: SetBackground(Background.Pier); break;
                    }
                    // The consecutive-hit limit differs by two-player mode: 3 for team and
                    // head-to-head, 2 for net and 1 for hot potato.
                    maxConsecutiveHits = 3;
                    primaryVictoryConditionGoal = 1;
                    primaryGoalIcons = new Rectangle[] { hudIconTrick };
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                break;

                // HeadToHead gives each player its own ball, placed at that player's start X and
                // tuned with the same physics on both sides. It indexes ballArray[1], so the array
                // must hold at least two balls.
                case GameMode.Multiplayer_HeadToHead:
                    if (player.playerControllerID == ControllingPlayer.Value)
                    {
                        player.movementBorderLeft = -1.8f; //player 1 movement boundries
                        player.movementBorderRight = -0.5f;
                        player.startPosition = -1.15f;
                        player.ball = ballArray[0]; //ball1
                        // Moves ball 1 to the player's start position, x -1.15, so the ball begins
                        // level with the player rather than where it was reset.
                        player.ball.ballPositionX = player.startPosition;

                        // Both sides start with 7 balls.
                        player.startingBalls = 7;
                        player.extraWideCollisionDetection = true;
                        player.baseHitValue = 100;

                        player.ball.gravity = 0.0013f;
                        player.ball.hitVelocity = -0.0525f;
                        // The stall and toe-kick values depend on the hitVelocity just written, so
                        // they follow it.
                        player.ball.stallVelocity = player.ball.hitVelocity * player.ball.stallVelocityModifyer;
                        player.ball.toeKickVelocity = player.ball.hitVelocity * player.ball.toeKickVelocityModifyer;
                        player.ball.stallDriftMultiplyer = 1f;
                    }
                    else
                    {
                        player.movementBorderLeft = 0.5f; //player 2 movement boundries
                        player.movementBorderRight = 1.8f;
                        player.startPosition = 1.15f;
                        // Ball 2 is positioned through ballArray[1] before being attached, so the
                        // order of these two lines does not matter.
                        ballArray[1].ballPositionX = player.startPosition;
                        player.ball = ballArray[1]; //ball2
                        player.startingBalls = 7;

                        player.extraWideCollisionDetection = true;
                        player.baseHitValue = 100;
                        player.ball.gravity = 0.0013f;
                        player.ball.hitVelocity = -0.0525f;
                        player.ball.stallVelocity = player.ball.hitVelocity * player.ball.stallVelocityModifyer;
                        player.ball.toeKickVelocity = player.ball.hitVelocity * player.ball.toeKickVelocityModifyer;
                        player.ball.stallDriftMultiplyer = 1f;
                    }
                    // The timer, rally bonus, prompt, background and goal are shared by both sides
                    // and are simply rewritten by the second player's call.
                    timeRemaining = 90f;
                    useTimer = true;
                    rallyBonusValue = 250;
                    displayBallTossPrompt = true;
                    int headToHeadBackground = random.Next(2);
                    switch (headToHeadBackground)
                    {
                        case 0: SetBackground(Background.Tunnel); break;
                        case 1: SetBackground(Background.School); break;
                    }
                    // Raises the charge requirement by 1.75 times; for example, 1000 becomes 1750.
                    pointsToChargeTrickMeter *= 1.75f;
                    maxConsecutiveHits = 3;
                    primaryVictoryConditionGoal = 1;
                    primaryGoalIcons = new Rectangle[] { hudIconTrick };
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                break;

                case GameMode.Multiplayer_FootbagNet:
                    // Same side split as TeamFreestyle: the left player is bound to ball 1, and
                    // the right player keeps the ball attached earlier in this method.
                    if (player.playerControllerID == ControllingPlayer.Value)
                    {
                        player.movementBorderLeft = -1.8f; //player 1 movement boundries
                        player.movementBorderRight = -0.5f;
                        player.startPosition = -1.15f;
                        player.ball = ballArray[0];
                    }
                    else
                    {
                        player.movementBorderLeft = 0.5f; //player 2 movement boundries
                        player.movementBorderRight = 1.8f;
                        player.startPosition = 1.15f;
                    }
                    // random.Next(2) selects playerArray[0] or playerArray[1]. Because this runs
                    // on every call, a later call for the other player picks again, and the last
                    // call's choice stands.
                    servingPlayer = playerArray[random.Next(2)]; //randomly select server
                    player.startingBalls = 5;
                    rallyBonusValue = 250;
                    displayBallTossPrompt = true;

                    // The same 0-or-1 background pick as in the other modes, switched on directly
                    // without a local variable.
                    switch (random.Next(2))
                    {
                        case 0: SetBackground(Background.Park); break;
                        case 1: SetBackground(Background.TropicalBeach); break;
                    }

                    player.extraWideCollisionDetection = true;
                    // Net and hot-potato play both lock stalls for the player.
                    player.lockStalls = true;
                    maxConsecutiveHits = 2;
                    primaryVictoryConditionGoal = 1;
                    primaryGoalIcons = new Rectangle[] { hudIconTrick };
                    if (firstTimeInitialize)
                    {
                        if (Guide.IsTrialMode)
                        {
                            activeScreen = GameScreenState.HelpScreen; //show alert for trial mode (skip ObjectiveScreen alert to ensure visibility)
                        }
                        else
                        {
                            activeScreen = GameScreenState.ObjectiveScreen; //show alert explaining gameMode objectives
                        }
                    }
                    break;

                case GameMode.Multiplayer_HotPotato:
                    // Same left/right split as the other two-player modes, with only the left
                    // player rebound to ball 1.
                    if (player.playerControllerID == ControllingPlayer.Value)
                    {
                        player.movementBorderLeft = -1.8f; //player 1 movement boundries
                        player.movementBorderRight = -0.5f;
                        player.startPosition = -1.15f;
                        player.ball = ballArray[0];
                    }
                    else
                    {
                        player.movementBorderLeft = 0.5f; //player 2 movement boundries
                        player.movementBorderRight = 1.8f;
                        player.startPosition = 1.15f;
                    }
                    // The bomb model is written straight to ballModel rather than through
                    // SetBallGraphic. lockBallGraphic is then set to keep it.
                    ballArray[0].ballModel = SplashScreen.ball_Bomb; //load bomb ball graphic!
                    lockBallGraphic = true;
                    // Server choice works as in FootbagNet: each call picks again, and the last
                    // pick stands.
                    servingPlayer = playerArray[random.Next(2)]; //randomly select server
                    SetBackground(Background.GreatWall);

                    player.startingBalls = 5;
                    rallyBonusValue = 250;
                    displayBallTossPrompt = true;

                    // Unlike the other modes, all three velocities are set as fixed numbers here
                    // instead of deriving stall and toe-kick from hitVelocity and the modifiers.
                    ballArray[0].gravity = 0.0011f;
                    ballArray[0].stallVelocity = -0.0475f;
                    ballArray[0].hitVelocity = -0.0525f;
                    ballArray[0].toeKickVelocity = -0.055f;
                    ballArray[0].stallDriftMultiplyer = 1f;
                    // The scale and the bounding radius are changed together, so the drawn size
                    // and the collision size both grow for this mode.
                    ballArray[0].ballScale = 0.01575f; //bomb is larger than normal..
                    ballArray[0].ballBoundingSphere.Radius = 0.07f; //.. so is it's collision sphere..kind of

                    player.extraWideCollisionDetection = true;
                    player.lockStalls = true;
                    maxConsecutiveHits = 1;
                    primaryVictoryConditionGoal = 9;
                    primaryGoalIcons = new Rectangle[] { hudIconTrick };
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                break;

                case GameMode.ProLevel:
                    player.startingBalls = 5;
                    SetBackground(Background.GoldenGate);
                    // Fills the trick meter on the controllingPlayer field, not on the player
                    // passed in, so it applies to that player whichever player this call sets up.
                    // ProLevel sets no physics or goals, so those stay at the restored defaults.
                    controllingPlayer.trickMeterFilled = true;
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                break;

                // The basic lessons free moves step by step. InsideKick locks outside, toe,
                // reaches and stalls; OutsideKick frees the outside kick; ToeKick and Rally also
                // free the toe kick and keep only reaches and stalls locked.
                case GameMode.Basic_InsideKick_1:
                    player.startingBalls = 5;
                    player.lockOutsideKick = true;
                    player.lockToeKick = true;
                    player.lockReaches = true;
                    player.lockStalls = true;
                    player.extraWideCollisionDetection = true;

                    // Tuned through player.ball, which in the single-ball branch is ballArray[0];
                    // this holds for every lesson and challenge case below.
                    player.ball.gravity = 0.0008f;
                    // Only this lesson copies the tuned gravity into savedGravity. It is read
                    // after the assignment, so it holds 0.0008.
                    savedGravity = player.ball.gravity;
                    player.ball.hitVelocity = -0.0425f;
                    // Derived from the hitVelocity just set, as in every tuned case.
                    player.ball.stallVelocity = player.ball.hitVelocity * player.ball.stallVelocityModifyer;
                    player.ball.toeKickVelocity = player.ball.hitVelocity * player.ball.toeKickVelocityModifyer;

                    displayBallTossPrompt = true;
                    primaryVictoryConditionGoal = 8;
                    primaryGoalIcons = new Rectangle[] { hudIconInsideR };

                    SetBackground(Background.Park);
                    // Replaces the random graphic chosen above with a fixed one, then locks it.
                    ballArray[0].SetBallGraphic(Ball.BallTexture.Knit); //knit
                    lockBallGraphic = true;
                    // This is the only case that sets trainingModuleActive.
                    trainingModuleActive = true;

                    // The first lesson of each kick opens the help screen, and its _2 follow-up
                    // opens the objective screen.
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.HelpScreen;
                    }
                    break;

                // Same locks and physics as the first inside lesson, but with two goals of 3:
                // primary shows the right-side inside icon and secondary the left-side one. It
                // sets neither savedGravity nor trainingModuleActive.
                case GameMode.Basic_InsideKick_2:
                    player.startingBalls = 5;
                    player.lockOutsideKick = true;
                    player.lockToeKick = true;
                    player.lockReaches = true;
                    player.lockStalls = true;
                    player.extraWideCollisionDetection = true;
                    // Same gravity and hit values as every basic lesson: 0.0008 and -0.0425.
                    player.ball.gravity = 0.0008f;

                    player.ball.hitVelocity = -0.0425f;
                    player.ball.stallVelocity = player.ball.hitVelocity * player.ball.stallVelocityModifyer;
                    player.ball.toeKickVelocity = player.ball.hitVelocity * player.ball.toeKickVelocityModifyer;

                    SetBackground(Background.Park);
                    ballArray[0].SetBallGraphic(Ball.BallTexture.Knit); //knit
                    lockBallGraphic = true;
                    // The hint message is enabled on some levels only, such as this one, the
                    // outside and toe first lessons and several reach, stall and trick levels.
                    displayHintMessage = true;
                    primaryVictoryConditionGoal = 3;
                    secondaryVictoryConditionGoal = 3;
                    primaryGoalIcons = new Rectangle[] { hudIconInsideR };
                    secondaryGoalIcons = new Rectangle[] { hudIconInsideL };
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                break;

                // Compared with the inside lessons, only the outside kick is freed; toe, reaches
                // and stalls stay locked.
                case GameMode.Basic_OutsideKick_1:
                    player.startingBalls = 5;
                    player.lockToeKick = true;
                    player.lockReaches = true;
                    player.lockStalls = true;
                    player.extraWideCollisionDetection = true;
                    player.ball.gravity = 0.0008f;
                    player.ball.hitVelocity = -0.0425f;
                    player.ball.stallVelocity = player.ball.hitVelocity * player.ball.stallVelocityModifyer;
                    player.ball.toeKickVelocity = player.ball.hitVelocity * player.ball.toeKickVelocityModifyer;
                    displayHintMessage = true;

                    SetBackground(Background.School);
                    ballArray[0].SetBallGraphic(Ball.BallTexture.Knit); //knit
                    lockBallGraphic = true;
                    // A single goal of 5 with the right-side outside icon.
                    primaryVictoryConditionGoal = 5;
                    primaryGoalIcons = new Rectangle[] { hudIconOutsideR };
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.HelpScreen;
                    }
                break;

                // Same locks and physics as the first outside lesson, without the hint, and split
                // into right and left goals of 3 each.
                case GameMode.Basic_OutsideKick_2:
                    player.startingBalls = 5;
                    player.lockToeKick = true;
                    player.lockReaches = true;
                    player.lockStalls = true;
                    player.extraWideCollisionDetection = true;
                    player.ball.gravity = 0.0008f;
                    player.ball.hitVelocity = -0.0425f;
                    player.ball.stallVelocity = player.ball.hitVelocity * player.ball.stallVelocityModifyer;
                    player.ball.toeKickVelocity = player.ball.hitVelocity * player.ball.toeKickVelocityModifyer;

                    SetBackground(Background.School);
                    ballArray[0].SetBallGraphic(Ball.BallTexture.Knit); //knit
                    lockBallGraphic = true;
                    // The primary goal pairs with the right-side icon and the secondary with the
                    // left-side icon, the same split used in the inside and toe follow-ups.
                    primaryVictoryConditionGoal = 3;
                    secondaryVictoryConditionGoal = 3;
                    primaryGoalIcons = new Rectangle[] { hudIconOutsideR };
                    secondaryGoalIcons = new Rectangle[] { hudIconOutsideL };
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                break;

                // Frees both outside and toe kicks; only reaches and stalls remain locked.
                case GameMode.Basic_ToeKick_1:
                    player.startingBalls = 5;
                    player.lockReaches = true;
                    player.lockStalls = true;
                    player.extraWideCollisionDetection = true;
                    player.ball.gravity = 0.0008f;

                    player.ball.hitVelocity = -0.0425f;
                    player.ball.stallVelocity = player.ball.hitVelocity * player.ball.stallVelocityModifyer;
                    player.ball.toeKickVelocity = player.ball.hitVelocity * player.ball.toeKickVelocityModifyer;

                    SetBackground(Background.Tunnel);
                    ballArray[0].SetBallGraphic(Ball.BallTexture.Knit); //knit
                    lockBallGraphic = true;
                    displayHintMessage = true;
                    primaryVictoryConditionGoal = 5;
                    primaryGoalIcons = new Rectangle[] { hudIconToeR };

                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.HelpScreen;
                    }
                    break;

                // Same locks and physics as the first toe lesson, without the hint or help screen,
                // and with right and left goals of 3 each.
                case GameMode.Basic_ToeKick_2:
                    player.startingBalls = 5;
                    player.lockReaches = true;
                    player.lockStalls = true;
                    player.extraWideCollisionDetection = true;
                    player.ball.gravity = 0.0008f;
                    player.ball.hitVelocity = -0.0425f;
                    player.ball.stallVelocity = player.ball.hitVelocity * player.ball.stallVelocityModifyer;
                    player.ball.toeKickVelocity = player.ball.hitVelocity * player.ball.toeKickVelocityModifyer;

                    primaryVictoryConditionGoal = 3;
                    secondaryVictoryConditionGoal = 3;

                    SetBackground(Background.Tunnel);
                    ballArray[0].SetBallGraphic(Ball.BallTexture.Knit); //knit
                    lockBallGraphic = true;
                    primaryGoalIcons = new Rectangle[] { hudIconToeR };
                    secondaryGoalIcons = new Rectangle[] { hudIconToeL };

                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                    break;

                // Keeps the toe-lesson locks and physics but uses a rally goal of 6, the Golden
                // Gate background and the eight-ball graphic.
                case GameMode.Basic_Rally:
                    player.startingBalls = 5;
                    player.lockReaches = true;
                    player.lockStalls = true;
                    player.extraWideCollisionDetection = true;
                    player.ball.gravity = 0.0008f;

                    player.ball.hitVelocity = -0.0425f;
                    player.ball.stallVelocity = player.ball.hitVelocity * player.ball.stallVelocityModifyer;
                    player.ball.toeKickVelocity = player.ball.hitVelocity * player.ball.toeKickVelocityModifyer;

                    primaryVictoryConditionGoal = 6;
                    primaryGoalIcons = new Rectangle[] { hudIconRally };

                    SetBackground(Background.GoldenGate);
                    ballArray[0].SetBallGraphic(Ball.BallTexture.EightBall);
                    lockBallGraphic = true;
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                    break;

                // Reach levels free reaches, leaving only stalls locked. They use slightly
                // stronger physics than the basic lessons: gravity 0.00085 against 0.0008, and hit
                // -0.0437 against -0.0425.
                case GameMode.Reach_InsideKick:
                    player.startingBalls = 5;
                    player.lockStalls = true;
                    player.extraWideCollisionDetection = true;
                    player.ball.gravity = 0.00085f;

                    player.ball.hitVelocity = -0.0437f;
                    player.ball.stallVelocity = player.ball.hitVelocity * player.ball.stallVelocityModifyer;
                    player.ball.toeKickVelocity = player.ball.hitVelocity * player.ball.toeKickVelocityModifyer;

                    SetBackground(Background.Pier);
                    ballArray[0].SetBallGraphic(Ball.BallTexture.MexicoFlag);
                    lockBallGraphic = true;
                    displayHintMessage = true;
                    primaryVictoryConditionGoal = 6;
                    // Each goal shows a kick icon followed by the extension modifier icon.
                    primaryGoalIcons = new Rectangle[] { hudIconInsideR, hudIconModifyerExtention };
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.HelpScreen;
                    }
                break;

                // Same locks, physics, Pier background and flag graphic as the inside reach, with
                // the outside kick icon and no hint.
                case GameMode.Reach_OutsideKick:
                    player.startingBalls = 5;
                    player.lockStalls = true;
                    player.extraWideCollisionDetection = true;
                    player.ball.gravity = 0.00085f;

                    player.ball.hitVelocity = -0.0437f;
                    player.ball.stallVelocity = player.ball.hitVelocity * player.ball.stallVelocityModifyer;
                    player.ball.toeKickVelocity = player.ball.hitVelocity * player.ball.toeKickVelocityModifyer;

                    primaryVictoryConditionGoal = 6;
                    SetBackground(Background.Pier);
                    ballArray[0].SetBallGraphic(Ball.BallTexture.MexicoFlag);
                    lockBallGraphic = true;
                    primaryGoalIcons = new Rectangle[] { hudIconOutsideR, hudIconModifyerExtention };
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                break;

                // Same setup as the other reaches, with the toe kick icon.
                case GameMode.Reach_ToeKick:
                    player.startingBalls = 5;
                    player.lockStalls = true;
                    player.extraWideCollisionDetection = true;
                    player.ball.gravity = 0.00085f;

                    player.ball.hitVelocity = -0.0437f;
                    player.ball.stallVelocity = player.ball.hitVelocity * player.ball.stallVelocityModifyer;
                    player.ball.toeKickVelocity = player.ball.hitVelocity * player.ball.toeKickVelocityModifyer;

                    primaryVictoryConditionGoal = 6;
                    SetBackground(Background.Pier);
                    ballArray[0].SetBallGraphic(Ball.BallTexture.MexicoFlag);
                    lockBallGraphic = true;
                    primaryGoalIcons = new Rectangle[] { hudIconToeR, hudIconModifyerExtention };
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                break;

                // Uses the any-kick icon and turns the hint on, unlike the outside and toe
                // reaches.
                case GameMode.Reach_Any:
                    player.startingBalls = 5;
                    player.lockStalls = true;
                    player.extraWideCollisionDetection = true;
                    player.ball.gravity = 0.00085f;

                    player.ball.hitVelocity = -0.0437f;
                    player.ball.stallVelocity = player.ball.hitVelocity * player.ball.stallVelocityModifyer;
                    player.ball.toeKickVelocity = player.ball.hitVelocity * player.ball.toeKickVelocityModifyer;

                    primaryVictoryConditionGoal = 6;
                    displayHintMessage = true;
                    SetBackground(Background.Pier);
                    ballArray[0].SetBallGraphic(Ball.BallTexture.MexicoFlag);
                    lockBallGraphic = true;
                    primaryGoalIcons = new Rectangle[] { hudIconAnyKick, hudIconModifyerExtention };
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                break;

                // Three goals of 2 each, one per kick type (outside, inside, toe), each paired
                // with the extension icon.
                case GameMode.Reach_All:
                    player.startingBalls = 5;
                    player.lockStalls = true;
                    player.extraWideCollisionDetection = true;
                    player.ball.gravity = 0.00085f;

                    player.ball.hitVelocity = -0.0437f;
                    player.ball.stallVelocity = player.ball.hitVelocity * player.ball.stallVelocityModifyer;
                    player.ball.toeKickVelocity = player.ball.hitVelocity * player.ball.toeKickVelocityModifyer;

                    primaryVictoryConditionGoal = 2;
                    secondaryVictoryConditionGoal = 2;
                    tertiaryVictoryConditionGoal = 2;
                    SetBackground(Background.Pier);
                    ballArray[0].SetBallGraphic(Ball.BallTexture.MexicoFlag);
                    lockBallGraphic = true;
                    primaryGoalIcons = new Rectangle[] { hudIconOutsideR, hudIconModifyerExtention };
                    secondaryGoalIcons = new Rectangle[] { hudIconInsideR, hudIconModifyerExtention };
                    tertiaryGoalIcons = new Rectangle[] { hudIconToeR, hudIconModifyerExtention };
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                break;

                // Two goals: a rally of 8 and 3 extended any-kicks.
                case GameMode.Reach_Rally:
                    player.startingBalls = 5;
                    player.lockStalls = true;
                    player.extraWideCollisionDetection = true;
                    player.ball.gravity = 0.00085f;

                    player.ball.hitVelocity = -0.0437f;
                    player.ball.stallVelocity = player.ball.hitVelocity * player.ball.stallVelocityModifyer;
                    player.ball.toeKickVelocity = player.ball.hitVelocity * player.ball.toeKickVelocityModifyer;

                    SetBackground(Background.TropicalBeach);
                    ballArray[0].SetBallGraphic(Ball.BallTexture.Beachball);
                    lockBallGraphic = true;
                    primaryVictoryConditionGoal = 8;
                    secondaryVictoryConditionGoal = 3;
                    // The array has two slots, but only the first is filled. The second stays a
                    // default Rectangle, with zero position and size.
                    primaryGoalIcons = new Rectangle[2];
                    primaryGoalIcons[0] = hudIconRally;
                    secondaryGoalIcons = new Rectangle[] { hudIconAnyKick, hudIconModifyerExtention };
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                break;

        #region Level_Set_05: Exchange

                // The exchange levels set only starting balls, the stall lock, collision width,
                // goals and icons. Physics, the Park background and the random graphic therefore
                // stay as set earlier in this method.
                case GameMode.Exchange_InsideOutside:
                    player.startingBalls = 5;
                    player.lockStalls = true;
                    player.extraWideCollisionDetection = true;
                    primaryVictoryConditionGoal = 4;
                    secondaryVictoryConditionGoal = 4;
                    // Each goal shows two icons in sequence: primary uses right-side icons and
                    // secondary the left-side ones.
                    primaryGoalIcons = new Rectangle[] { hudIconInsideR, hudIconOutsideR };
                    secondaryGoalIcons = new Rectangle[] { hudIconInsideL, hudIconOutsideL };
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                break;

                // Pairs the toe kick with the inside kick, split into right and left goals of 4.
                case GameMode.Exchange_ToeInside:
                    player.startingBalls = 5;
                    player.lockStalls = true;
                    player.extraWideCollisionDetection = true;
                    primaryVictoryConditionGoal = 4;
                    secondaryVictoryConditionGoal = 4;
                    primaryGoalIcons = new Rectangle[] { hudIconToeR, hudIconInsideR };
                    secondaryGoalIcons = new Rectangle[] { hudIconToeL, hudIconInsideL };
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                break;

                // Pairs the toe kick with the outside kick, split the same way.
                case GameMode.Exchange_ToeOutside:
                    player.startingBalls = 5;
                    player.lockStalls = true;
                    player.extraWideCollisionDetection = true;
                    primaryVictoryConditionGoal = 4;
                    secondaryVictoryConditionGoal = 4;
                    primaryGoalIcons = new Rectangle[] { hudIconToeR, hudIconOutsideR };
                    secondaryGoalIcons = new Rectangle[] { hudIconToeL, hudIconOutsideL };
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                break;

                // A single goal of 10 using the any-kick icon with the exchange modifier.
                case GameMode.Exchange_Any:
                    player.startingBalls = 5;
                    player.lockStalls = true;
                    player.extraWideCollisionDetection = true;
                    primaryVictoryConditionGoal = 10;
                    primaryGoalIcons = new Rectangle[] { hudIconAnyKick, hudIconModifyerExchange };
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                break;

                // Only the rally goal of 12 differs from the exchange setup.
                case GameMode.Combo_Rally:
                    player.startingBalls = 5;
                    player.lockStalls = true;
                    player.extraWideCollisionDetection = true;
                    primaryVictoryConditionGoal = 12;
                    primaryGoalIcons = new Rectangle[] { hudIconRally };
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                break;

                // The same setup with a rally goal of 15.
                case GameMode.Exchange_Rally:
                    player.startingBalls = 5;
                    player.lockStalls = true;
                    player.extraWideCollisionDetection = true;
                    primaryVictoryConditionGoal = 15;
                    primaryGoalIcons = new Rectangle[] { hudIconRally };
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                break;

                // Each of the three goals of 3 starts with the right inside kick and ends with a
                // different left kick: outside, inside and toe.
                case GameMode.Crossover_Inside:
                    player.startingBalls = 5;
                    player.lockStalls = true;
                    player.extraWideCollisionDetection = true;
                    primaryVictoryConditionGoal = 3;
                    secondaryVictoryConditionGoal = 3;
                    tertiaryVictoryConditionGoal = 3;
                    primaryGoalIcons = new Rectangle[] { hudIconInsideR, hudIconOutsideL };
                    secondaryGoalIcons = new Rectangle[] { hudIconInsideR, hudIconInsideL };
                    tertiaryGoalIcons = new Rectangle[] { hudIconInsideR, hudIconToeL };
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                break;

                // Starts each sequence with the right outside kick and varies the left kick across
                // the three goals.
                case GameMode.Crossover_Outside:
                    player.startingBalls = 5;
                    player.lockStalls = true;
                    player.extraWideCollisionDetection = true;

                    primaryVictoryConditionGoal = 3;
                    secondaryVictoryConditionGoal = 3;
                    tertiaryVictoryConditionGoal = 3;
                    primaryGoalIcons = new Rectangle[] { hudIconOutsideR, hudIconOutsideL };
                    secondaryGoalIcons = new Rectangle[] { hudIconOutsideR, hudIconInsideL };
                    tertiaryGoalIcons = new Rectangle[] { hudIconOutsideR, hudIconToeL };
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                break;

                // Starts each sequence with the right toe kick and varies the left kick across the
                // three goals.
                case GameMode.Crossover_Toe:
                    player.startingBalls = 5;
                    player.lockStalls = true;
                    player.extraWideCollisionDetection = true;

                    primaryVictoryConditionGoal = 3;
                    secondaryVictoryConditionGoal = 3;
                    tertiaryVictoryConditionGoal = 3;
                    primaryGoalIcons = new Rectangle[] { hudIconToeR, hudIconToeL };
                    secondaryGoalIcons = new Rectangle[] { hudIconToeR, hudIconInsideL };
                    tertiaryGoalIcons = new Rectangle[] { hudIconToeR, hudIconOutsideL };
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                break;

                // A single goal of 10 using the any-kick icon with the crossover modifier.
                case GameMode.Crossover_Any:
                    player.startingBalls = 5;
                    player.lockStalls = true;
                    player.extraWideCollisionDetection = true;
                    primaryVictoryConditionGoal = 10;
                    primaryGoalIcons = new Rectangle[] { hudIconAnyKick, hudIconModifyerCrossover };
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                break;

                // Three goals of 3, each shown as a right kick, the crossover modifier and the
                // matching left kick.
                case GameMode.Crossover_All:
                    player.startingBalls = 5;
                    player.lockStalls = true;
                    player.extraWideCollisionDetection = true;

                    primaryVictoryConditionGoal = 3;
                    secondaryVictoryConditionGoal = 3;
                    tertiaryVictoryConditionGoal = 3;
                    primaryGoalIcons = new Rectangle[] { hudIconOutsideR, hudIconModifyerCrossover, hudIconOutsideL };
                    secondaryGoalIcons = new Rectangle[] { hudIconInsideR, hudIconModifyerCrossover, hudIconInsideL };
                    tertiaryGoalIcons = new Rectangle[] { hudIconToeR, hudIconModifyerCrossover, hudIconToeL };
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                break;

                // A rally goal of 20, with the same locks and collision width as the other
                // crossover levels.
                case GameMode.Crossover_Rally:
                    player.startingBalls = 5;
                    player.lockStalls = true;
                    player.extraWideCollisionDetection = true;

                    primaryVictoryConditionGoal = 20;
                    primaryGoalIcons = new Rectangle[] { hudIconRally };
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                break;

                // Unlike its neighbours, this level does not set extraWideCollisionDetection, so
                // it keeps the value from the player's restored defaults.
                case GameMode.Accuracy_Rally:
                    player.startingBalls = 5;
                    player.lockStalls = true;

                    primaryVictoryConditionGoal = 15;
                    primaryGoalIcons = new Rectangle[] { hudIconRally, hudIconModifyerAccuracy };
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                break;

        #endregion

            #region Level_Set_06: Stall

                // The stall levels leave stalls unlocked and use gravity 0.0009 and hit -0.045,
                // one step above the reach levels.
                case GameMode.Stall_Any:
                    player.startingBalls = 5;
                    player.extraWideCollisionDetection = true;
                    player.ball.gravity = 0.0009f;

                    player.ball.hitVelocity = -0.045f;
                    player.ball.stallVelocity = player.ball.hitVelocity * player.ball.stallVelocityModifyer;
                    player.ball.toeKickVelocity = player.ball.hitVelocity * player.ball.toeKickVelocityModifyer;

                    primaryVictoryConditionGoal = 7;

                    SetBackground(Background.AfricaMountain);
                    ballArray[0].SetBallGraphic(Ball.BallTexture.PoolBall);
                    lockBallGraphic = true;
                    displayHintMessage = true;
                    // A single goal of 7, shown as the any-kick icon with the stall modifier.
                    primaryGoalIcons = new Rectangle[] { hudIconAnyKick, hudIconModifyerStall };
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.HelpScreen;
                    }
                break;

                // Three goals of 3, one per kick type, each paired with the stall modifier icon.
                case GameMode.Stall_All:
                    player.startingBalls = 5;
                    player.extraWideCollisionDetection = true;
                    player.ball.gravity = 0.0009f;

                    player.ball.hitVelocity = -0.045f;
                    player.ball.stallVelocity = player.ball.hitVelocity * player.ball.stallVelocityModifyer;
                    player.ball.toeKickVelocity = player.ball.hitVelocity * player.ball.toeKickVelocityModifyer;

                    primaryVictoryConditionGoal = 3;
                    secondaryVictoryConditionGoal = 3;
                    tertiaryVictoryConditionGoal = 3;
                    SetBackground(Background.AfricaMountain);
                    ballArray[0].SetBallGraphic(Ball.BallTexture.PoolBall);
                    lockBallGraphic = true;
                    primaryGoalIcons = new Rectangle[] { hudIconOutsideR, hudIconModifyerStall };
                    secondaryGoalIcons = new Rectangle[] { hudIconInsideR, hudIconModifyerStall };
                    tertiaryGoalIcons = new Rectangle[] { hudIconToeR, hudIconModifyerStall };
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                break;

                // The hint is turned on before tuning, which has the same effect as setting it
                // later, since nothing between reads it.
                case GameMode.Stall_Extension:
                    player.startingBalls = 5;
                    player.extraWideCollisionDetection = true;
                    displayHintMessage = true;
                    player.ball.gravity = 0.0009f;

                    player.ball.hitVelocity = -0.045f;
                    player.ball.stallVelocity = player.ball.hitVelocity * player.ball.stallVelocityModifyer;
                    player.ball.toeKickVelocity = player.ball.hitVelocity * player.ball.toeKickVelocityModifyer;

                    primaryVictoryConditionGoal = 8;
                    SetBackground(Background.AfricaMountain);
                    ballArray[0].SetBallGraphic(Ball.BallTexture.PoolBall);

                    lockBallGraphic = true;
                    primaryGoalIcons = new Rectangle[] { hudIconStall, hudIconModifyerExtention };
                    // This is the only case that sets stallTrainingModuleActive.
                    stallTrainingModuleActive = true;
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                break;

                case GameMode.Stall_Combo_1:
                    player.startingBalls = 5;
                    player.extraWideCollisionDetection = true;
                    player.ball.gravity = 0.0009f;

                    player.ball.hitVelocity = -0.045f;
                    player.ball.stallVelocity = player.ball.hitVelocity * player.ball.stallVelocityModifyer;
                    player.ball.toeKickVelocity = player.ball.hitVelocity * player.ball.toeKickVelocityModifyer;

                    primaryVictoryConditionGoal = 5;
                    SetBackground(Background.AfricaMountain);
                    ballArray[0].SetBallGraphic(Ball.BallTexture.PoolBall);
                    lockBallGraphic = true;
                    displayHintMessage = true;
                    // The combo icon sequences grow across the set. Combo 1 is stall, any kick,
                    // stall; combos 2 and 3 put two and three any-kicks between the stalls.
                    primaryGoalIcons = new Rectangle[] { hudIconStall, hudIconAnyKick, hudIconStall };
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                break;

                // Sets no physics, background or graphic, so those keep the values set earlier in
                // this method. Stall_Combo_3 and Stall_Rally_2 do the same.
                case GameMode.Stall_Combo_2:
                    player.startingBalls = 5;
                    player.extraWideCollisionDetection = true;

                    primaryVictoryConditionGoal = 5;
                    primaryGoalIcons = new Rectangle[] { hudIconStall, hudIconAnyKick, hudIconAnyKick, hudIconStall };
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                break;

                case GameMode.Stall_Combo_3:
                    player.startingBalls = 5;
                    player.extraWideCollisionDetection = true;

                    primaryVictoryConditionGoal = 5;
                    primaryGoalIcons = new Rectangle[] { hudIconStall, hudIconAnyKick, hudIconAnyKick, hudIconAnyKick, hudIconStall };
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                break;

                // Two goals: a rally of 15 and 7 stalls, with the Russia background and the
                // eyeball graphic.
                case GameMode.Stall_Rally_1:
                    player.startingBalls = 5;
                    player.extraWideCollisionDetection = true;
                    player.ball.gravity = 0.0009f;

                    player.ball.hitVelocity = -0.045f;
                    player.ball.stallVelocity = player.ball.hitVelocity * player.ball.stallVelocityModifyer;
                    player.ball.toeKickVelocity = player.ball.hitVelocity * player.ball.toeKickVelocityModifyer;

                    primaryVictoryConditionGoal = 15;
                    secondaryVictoryConditionGoal = 7;

                    SetBackground(Background.Russia);
                    ballArray[0].SetBallGraphic(Ball.BallTexture.EyeBall);
                    lockBallGraphic = true;
                    primaryGoalIcons = new Rectangle[] { hudIconRally };
                    secondaryGoalIcons = new Rectangle[] { hudIconStall };
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                    break;

                // A rally goal of 30, with no other tuning.
                case GameMode.Stall_Rally_2:
                    player.startingBalls = 5;
                    player.extraWideCollisionDetection = true;

                    primaryVictoryConditionGoal = 30;
                    primaryGoalIcons = new Rectangle[] { hudIconRally };
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                break;

        #endregion

        #region Level_Set_07: Trick

                case GameMode.Trick_InsideKick:
                    // This count is copied into ballsRemaining after the switch. The level sets no
                    // background or graphic, so Park and the random pick stay.
                    player.startingBalls = 5000;
                    player.extraWideCollisionDetection = true;
                    primaryVictoryConditionGoal = 5;
                    primaryGoalIcons = new Rectangle[] { hudIconInsideR, hudIconModifyerTrick };
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.HelpScreen;
                    }
                break;

                case GameMode.Trick_Any:
                    player.startingBalls = 5;
                    // The trick levels scale the meter requirement by 0.6, 0.7, 0.7, 0.8, 0.9 and
                    // 1 in order. For example, 1000 becomes 600 here.
                    pointsToChargeTrickMeter *= 0.6f;
                    player.extraWideCollisionDetection = true;
                    primaryVictoryConditionGoal = 5;
                    SetBackground(Background.MayanTemple);
                    ballArray[0].SetBallGraphic(Ball.BallTexture.BritishFlag);
                    lockBallGraphic = true;
                    displayHintMessage = true;
                    primaryGoalIcons = new Rectangle[] { hudIconTrick };
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.HelpScreen;
                    }
                break;

                // Three goals of 2, one per kick type, each paired with the trick modifier icon.
                case GameMode.Trick_All:
                    player.startingBalls = 5;
                    player.extraWideCollisionDetection = true;
                    pointsToChargeTrickMeter *= 0.7f;
                    primaryVictoryConditionGoal = 2;
                    secondaryVictoryConditionGoal = 2;
                    tertiaryVictoryConditionGoal = 2;

                    SetBackground(Background.MayanTemple);
                    ballArray[0].SetBallGraphic(Ball.BallTexture.BritishFlag);
                    lockBallGraphic = true;
                    primaryGoalIcons = new Rectangle[] { hudIconOutsideR, hudIconModifyerTrick };
                    secondaryGoalIcons = new Rectangle[] { hudIconInsideR, hudIconModifyerTrick };
                    tertiaryGoalIcons = new Rectangle[] { hudIconToeR, hudIconModifyerTrick };
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                break;

                case GameMode.Trick_Extension:
                    player.startingBalls = 5;
                    player.extraWideCollisionDetection = true;
                    pointsToChargeTrickMeter *= 0.7f;
                    primaryVictoryConditionGoal = 6;
                    SetBackground(Background.MayanTemple);
                    ballArray[0].SetBallGraphic(Ball.BallTexture.BritishFlag);

                    lockBallGraphic = true;
                    displayHintMessage = true;
                    primaryGoalIcons = new Rectangle[] { hudIconTrick, hudIconModifyerExtention };
                    // This is the only case that sets extendedTrickTrainingModuleActive.
                    extendedTrickTrainingModuleActive = true;
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                break;

                case GameMode.Trick_Combo_1:
                    player.startingBalls = 5;
                    player.extraWideCollisionDetection = true;
                    pointsToChargeTrickMeter *= 0.8f;
                    primaryVictoryConditionGoal = 5;
                    SetBackground(Background.MayanTemple);
                    ballArray[0].SetBallGraphic(Ball.BallTexture.BritishFlag);
                    lockBallGraphic = true;
                    displayHintMessage = true;
                    primaryGoalIcons = new Rectangle[] { hudIconTrick, hudIconAnyKick };
                    // This is the only case that sets comboTrickTrainingModuleActive.
                    comboTrickTrainingModuleActive = true;
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                break;

                // Sets no background or graphic, so it keeps Park and the random pick.
                case GameMode.Trick_Combo_2:
                    player.startingBalls = 5;
                    player.extraWideCollisionDetection = true;
                    pointsToChargeTrickMeter *= 0.9f;
                    primaryVictoryConditionGoal = 5;

                    primaryGoalIcons = new Rectangle[] { hudIconTrick, hudIconAnyKick, hudIconAnyKick, hudIconStall };
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                break;

                case GameMode.Trick_Rally:
                    player.startingBalls = 5;
                    player.extraWideCollisionDetection = true;
                    // Multiplying by 1 leaves the requirement at the value already in place.
                    pointsToChargeTrickMeter *= 1;
                    primaryVictoryConditionGoal = 20;
                    secondaryVictoryConditionGoal = 4;

                    SetBackground(Background.Taj);
                    ballArray[0].SetBallGraphic(Ball.BallTexture.HappyFace);
                    lockBallGraphic = true;

                    // A rally goal of 20, plus a secondary goal of 4 trick-into-kick sequences.
                    primaryGoalIcons = new Rectangle[] { hudIconRally};
                    secondaryGoalIcons = new Rectangle[] { hudIconTrick, hudIconAnyKick };
                    if (firstTimeInitialize)
                    {
                        activeScreen = GameScreenState.ObjectiveScreen;
                    }
                break;
        #endregion

                // The four completion modes share one setup through case fall-through.
                case GameMode.BasicKicksComplete:
                case GameMode.ExtentionsComplete:
                case GameMode.StallsComplete:
                case GameMode.ChallengesComplete:
                    primaryVictoryConditionGoal = 1;
                    primaryGoalIcons = new Rectangle[] { hudIconRally };
                    if (firstTimeInitialize)
                    {
                        // Unlike the other modes, first initialization goes straight to gameplay
                        // instead of a help or objective screen.
                        activeScreen = GameScreenState.GameplayScreen;
                    }

                    SetBackground(Background.Fireworks);
                    // Input is turned off and the victory screen flag is set. startingBalls is not
                    // written here, so ballsRemaining below takes the player's restored default.
                    readyForInput = false;
                    displayVictoryScreen = true;
                    // Plays the named cue from the shared sound bank as part of this setup.
                    SplashScreen.soundBank.PlayCue("Applause_Large");
                    break;
            }
            // Runs after the switch so each case's starting count is applied; for example,
            // Trick_InsideKick yields 5000 and ProLevel yields 5.
            player.ballsRemaining = player.startingBalls;

            // Forces a full, blocking garbage collection at the end of every call, including calls
            // with firstTimeInitialize false.
            System.GC.Collect();

    // End of gameMode configurations
        }
    }
}
