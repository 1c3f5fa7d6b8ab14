/*
 * Holds the state of one local signed-in player and moves it forward each frame. Its fields cover
 * per-move repeat counters, a short history of hit animations, gamepad state, four collision
 * spheres, scoring and HUD text, and controller vibration. The constructor starts the avatar in
 * the Stand animation and builds the bone list. RestoreDefaultValues puts most fields back to
 * their starting values between games. Update calls input handling, the animation manager, the
 * stall manager and vibration, in that order, once per frame.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;


namespace ElneNo
{
	/// <summary>
	/// This class represents a signed in local player who is playing the game.
	/// </summary>
	partial class Player
	{
		// Constants.
		const int moveRequestDelay = 5;               // Time to wait between processing movement animation requests.
		/// <summary>
		/// The three hit multipliers rise from 1 to 3 to 5, and being const they stay the same
		/// between games.
		/// </summary>
		const int basicHitMultiplyer =  1;
		const int crossoverHitMultiplyer = 3;
		const int exchangeHitMultiplyer = 5;
		// These counters keep track of how many times each move has been performed so we don't repeat ourselves.
		int counterButterfly = 0, counterLegOver = 0, counterPixie = 0, counterFairy = 0, counterParadox = 0, counterIllusion = 0, counterBubba = 0, counterHighRise = 0, counterFlail = 0, 
			counterTornado = 0, counterChopper = 0, counterRewind = 0, counterFlare = 0, counterBlender = 0, counterEclipse = 0, counterMirage = 0, counterFreefall = 0,  
			counterVortex = 0, counterSwitchblade = 0, counterEggbeater = 0, counterDoubleCross = 0, counterSwirl = 0, counterOverpass = 0, counterWhirl = 0,
			counterRebound = 0, counterOsis = 0, counterSlide = 0, counterSpiral = 0, counterInsideOut = 0, counterSweep = 0, counterPsych = 0, counterExchange = 0;
		
		/// <summary>
		/// This second group of move counters is zeroed along with the first group in
		/// RestoreDefaultValues, so any new counter has to be added to that chained assignment too.
		/// </summary>
		int counterCorkscrew = 0, counterCyclone = 0, counterWhirlwind = 0, counterElevator = 0, counterCloud = 0, counterDragon = 0, counterFlapjack = 0,
			counterCrossStitch = 0;

        // Variables that are used to properly manage gameplay elements.
		public AvatarRenderer avatarRenderer;
		public AvatarDescription avatarDescription;
		public AvatarExpression customExpression = new AvatarExpression();
		AvatarBlendedAnimation blendedAnimation;
		public IList<Matrix> currentBoneTransforms;
		public SplashScreen.AnimationType   requestedAnimation;
		public SplashScreen.AnimationType   currentAnimation, priorAnimationrequest;
		/// <summary>
		/// These five fields hold a rolling history of hit animations from oldest to newest, and
		/// RestoreDefaultValues sets all of them to Stand.
		/// </summary>
		public SplashScreen.AnimationType   prior5thHitAnimation, prior4thHitAnimation, prior3rdHitAnimation, previousHitAnimation, currentHitAnimation;
		public SplashScreen.AnimationType   previousCompletedAnimation, lastTrickPerformed;
		SplashScreen.AnimationType deadZoneAnimation;
		public List<Matrix> bonesWorldSpace;
		public Matrix hitSurface, hitSurface2, hitSurface3, hitSurface4;
		SplashScreen.AnimationType currentAnimationRequest;                           // The player's next requested animation.
		/// <summary>
		/// This field is not reset by RestoreDefaultValues, so it keeps the last approved animation
		/// from one game to the next.
		/// </summary>
		SplashScreen.AnimationType previouslyApprovedAnimation = SplashScreen.AnimationType.Stand;      // Remembers previous animation so we can blend animations if needed.

        // Contols for a single player.
		public PlayerIndex         playerControllerID;
		/// <summary>
		/// Both states start as default values, so before any input is read they show no buttons
		/// pressed.
		/// </summary>
		public GamePadState        lastGamePadState = new GamePadState();
		public GamePadState        currentGamePadState = new GamePadState();
		
        // These variables manage all avatar actions in the game.
		public SignedInGamer signedInGamer;
		public Ball ball;
		public AvatarDescription primarySavedDescription;
		public Rectangle callOutGraphic;
		/// <summary>
		/// The left and right borders sit the same distance either side of zero, so the allowed
		/// horizontal range is 3.6 units wide.
		/// </summary>
		public float avatarPosition, avatarPositionY, movementRateModifyer = 0.02f, movementBorderLeft = -1.8f, movementBorderRight = 1.8f, movementRotationModifyer = 10.0f;
		bool canInteruptAnimation = false;
		public bool stallInProgress = false, trickInProgress = false;
		bool stallRecentlyCompleted = false, useAnimationBlending = false, deadZoneSelection = false;
		/// <summary>
		/// kicksSinceLastTrick starts at 99, not 0, and RestoreDefaultValues brings it back to that
		/// same value.
		/// </summary>
		public int startingBalls = 0, ballsRemaining = 0, kicksSinceLastStall = 0, kicksSinceLastTrick = 99;
		public bool	lockOutsideKick = false, lockToeKick = false, lockReaches = false, lockStalls = false, extraWideCollisionDetection = false, disableStrafing = false;
		
        // Collision detection values for each player.
		public BoundingSphere bodyBoundingSphere = new BoundingSphere(new Vector3(0f, 0.45f, 0.3f), 0.04f), bodyBoundingSphere2 = new BoundingSphere(new Vector3(0f, 0.45f, 0.3f), 0.04f), 
            bodyBoundingSphere3 = new BoundingSphere(new Vector3(0f, 0.45f, 0.3f), 0.04f), bodyBoundingSphere4 = new BoundingSphere(new Vector3(0f, 0.45f, 0.3f), 0.04f);
		float controlStickPadding = 0f;
		/// <summary>
		/// The initializer copies a reference to the shared SplashScreen array, not the array
		/// itself, so every Player reads the same animation players. It runs before the constructor
		/// body, which indexes into it.
		/// </summary>
		public CustomAvatarAnimation.CustomAvatarAnimationPlayer[] customAnimations = SplashScreen.customAnimations;
		public bool recentCollision = false;
        /// <summary>
        /// Works together with moveRequestDelay (5) to space out how often movement requests are
        /// handled.
        /// </summary>
        int moveRequestCounter = 0;                   // Timer that makes sure we don't process movement animation requests too often.
        public int audioDelayCounter = 0;
		public int stallBonusHitsRemaining = 0, trickBonusHitsRemaining = 0;
		bool kickSoundPlayed = false;

        // Scoring information for each player.
        public int modifiedHitValue = 0, totalPlayerScore = 0, rallyScore = 0, totalHits = 0, bestRally = 0, bestRallyAllTime = 0, previousTotalHits = 0, previousBestRallyHits = 0, 
			       previousTotalScore = 0, previousModifiedHitValue = 0;
		public float startPosition = 0f;
		public bool ballInHand = false;
		public Color hitScoreColor = Color.White;
		public int baseHitValue = 50;
		int stallBonusMultiplyer = 2, trickBonusMultiplyer = 4, stallBonusDuration = 2, trickBonusDuration = 2;
		/// <summary>
		/// Unlike the other bonus values, this multiplier is not reset in RestoreDefaultValues, so
		/// it keeps any value given to it during play.
		/// </summary>
		float toeKickBonusMultiplyer = 1.5f;
		public float scoreAlpha = 1.0f, callOutAlpha = 0f;
		public bool trickMeterFilled = false;
		public float trickMeterAlpha = 1.0f;
		public bool trickMeterFadeOut = true;
		public StallState stallStatus = StallState.None;
		public bool extendedStallLaunch = false;
        public float scoreLength = 0f, hitValueLength = 0f;
		/// <summary>
		/// String concatenation turns the initial texts into "SCORE:  0" and "+ 0".
		/// RestoreDefaultValues rebuilds them the same way.
		/// </summary>
		public string gamerTag = "", scoreText = "SCORE:  " + 0, modifiedHitValueText = "+ " + 0; 
		string guestText = "Guest";
		public int uniqueCalloutsPerformed = 0;
		public float hitValueTextPositionX = 0f, hitValueTextPositionY = 0f;

		// Controller vibration state.
		float vibrationLeft, vibrationRight;
		bool isVibrating;
		/// <summary>
		/// The remaining and total durations are kept as a pair. Neither they nor the other
		/// vibration fields are reset by RestoreDefaultValues.
		/// </summary>
		float remainingVibrationDuration, totalVibrationDuration;
		VibrationEvent vibrationType;

		// Constructor.
		public Player()
		{
            // Both the current and the requested animation start as Stand, so the first frame has
            // a valid pose to show.
            currentAnimation = SplashScreen.AnimationType.Stand;
            requestedAnimation = SplashScreen.AnimationType.Stand;
            // This needs SplashScreen.customAnimations to be assigned and to hold at least one
            // element before any Player is built. Otherwise the index throws.
            blendedAnimation = new AvatarBlendedAnimation(customAnimations[0]);

            // The capacity is set to the bone count, and the loop fills every slot with identity.
            // This lets code index the list by bone straight away, since an empty list would
            // throw.
            bonesWorldSpace = new List<Matrix>(AvatarRenderer.BoneCount);
            for (int i = 0; i < AvatarRenderer.BoneCount; ++i)
                bonesWorldSpace.Add(Matrix.Identity);
        }

		/// <summary>
		/// Puts scores, movement limits, locks, counters, collision spheres and HUD values back to
		/// their starting values. bestRallyAllTime, gamerTag, avatar data and the current animation
		/// are not touched.
		/// </summary>
		public void RestoreDefaultValues () 
		{
			// Restore the prior animation type values.
			prior5thHitAnimation = prior4thHitAnimation = prior3rdHitAnimation = previousHitAnimation = currentHitAnimation = SplashScreen.AnimationType.Stand;
			
            // Restore collision detection values.
            bodyBoundingSphere = new BoundingSphere(new Vector3(0f, 0.45f, 0.3f), 0.04f);
            // Each sphere gets a new instance with the same centre (0, 0.45, 0.3) and radius 0.04
            // as its field initializer.
            bodyBoundingSphere2 = new BoundingSphere(new Vector3(0f, 0.45f, 0.3f), 0.04f);
            bodyBoundingSphere3 = new BoundingSphere(new Vector3(0f, 0.45f, 0.3f), 0.04f);
            bodyBoundingSphere4 = new BoundingSphere(new Vector3(0f, 0.45f, 0.3f), 0.04f);

			avatarPosition = avatarPositionY = 0f;
			
			movementRateModifyer = 0.02f;
			movementBorderLeft = -1.8f;
			movementBorderRight = 1.8f;
			movementRotationModifyer = 10.0f;
			canInteruptAnimation = false;
			// Clearing the stall and trick flags together means no stall or trick is carried into
			// the next game.
			stallInProgress = stallRecentlyCompleted = trickInProgress = useAnimationBlending = deadZoneSelection = false;

			startingBalls = ballsRemaining = kicksSinceLastStall = 0;
			kicksSinceLastTrick = 99;
			// All move locks and collision or strafing options go back to off.
			lockOutsideKick = lockToeKick = lockReaches = lockStalls = extraWideCollisionDetection = disableStrafing = false;
			controlStickPadding = 0f;
						
			recentCollision = false;
			moveRequestCounter = audioDelayCounter = stallBonusHitsRemaining = trickBonusHitsRemaining = 0;
			kickSoundPlayed = false;
			startPosition = 0f;
			ballInHand = false;
			hitScoreColor = Color.White;
			
            // Reset starting scoring values.
			modifiedHitValue = 0;
			baseHitValue = 50;
			stallBonusMultiplyer = 2;
			trickBonusMultiplyer = 4;
			totalPlayerScore = 0;
			rallyScore = 0;
			stallBonusDuration = 2;
			trickBonusDuration = 2;

			scoreAlpha = 1.0f;
			callOutAlpha = 0f;

			// Clears the running hit, rally and score history along with the "previous" values
			// that are compared against them.
			totalHits = bestRally = previousTotalHits = previousBestRallyHits = previousTotalScore = previousModifiedHitValue = 0;

			trickMeterAlpha = 1.0f;
			trickMeterFadeOut = true;
			trickMeterFilled = false;
			scoreText = "SCORE:  " + 0;
			modifiedHitValueText = "+ " + 0;
			// The widths are measured again after the texts are reset so the HUD layout fits the
			// new strings. This requires SplashScreen.hudFont to be loaded before this method
			// runs.
			scoreLength = SplashScreen.hudFont.MeasureString(scoreText).X;
			hitValueLength = SplashScreen.hudFont.MeasureString(modifiedHitValueText).X;

			// Reset move counter values.
			counterButterfly = counterLegOver = counterPixie = counterFairy = counterParadox = counterIllusion = counterBubba = counterHighRise = counterFlail = 
			counterTornado = counterChopper = counterRewind = counterFlare = counterBlender = counterEclipse = counterMirage = counterFreefall = 
			counterVortex = counterSwitchblade = counterEggbeater = counterDoubleCross = counterSwirl = counterOverpass = counterWhirl =
			counterRebound = counterOsis = counterSlide = counterSpiral = counterInsideOut = counterSweep = counterPsych = counterExchange =
			counterCorkscrew = counterCyclone = counterWhirlwind = counterElevator = counterCloud = counterDragon = counterFlapjack = counterCrossStitch = 0;

			// Resetting this count lets unique callouts start from zero again in the new game.
			uniqueCalloutsPerformed = 0;

			hitValueTextPositionX = hitValueTextPositionY = 0f;

            // Leaving the stall state at None means a new game cannot start partway through a
            // stall.
            stallStatus = StallState.None;
            extendedStallLaunch = false;
		}

        /// <summary>
        /// Updates the player.
        /// </summary>
        internal void Update(GameTime gameTime)
        {
            // Allow the user to move the player via game pad movement requests.
            HandleGamePadInput((float)gameTime.ElapsedGameTime.TotalSeconds);

            // Update the player's current state.
            AnimationManager(gameTime);
            // The calls run in a fixed order each frame: input first, then animation, then stalls,
            // then vibration. Changing that order changes which frame's input the later steps see.
            StallManager();

			// Process vibration events when the controller has rumble effects.
			UpdateControllerVibration(gameTime);
        }
	}
}
