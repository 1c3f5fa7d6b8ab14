using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using Particle3DSample;

using Highscores2;

namespace ElneNo
{
    /// <summary>
    /// This screen implements the actual game logic.
    /// </summary>
    partial class GameplayScreen : GameScreen
    {
        #region Save/Load
        /// <summary>
        /// Method to save current gameplay as a new high score.
        /// </summary>
        private void SaveGame()
        {
            // When high-score storage was declined at startup, nothing is saved and no storage
            // call is made.
            if (!SplashScreen.highScoreDiskAborted)
            {
                player = this.controllingPlayer;
                switch (currentGameMode)
                {
                    case GameMode.Multiplayer_HeadToHead:
                    case GameMode.Multiplayer_HotPotato:
                    case GameMode.Multiplayer_FootbagNet:
                        //Don't save head-to-head or hot potato.
                        break;
                    default:
                        switch (currentGameMode)
                        {
                            case GameMode.Freestyle:
                                SaveGameMode = "Freestyle";
                                saveScore = player.totalPlayerScore;
                                saveRally = player.bestRally;
                                break;
                            case GameMode.ProFreestyle:
                                SaveGameMode = "Pro Freestyle";
                                saveScore = player.totalPlayerScore;
                                saveRally = player.bestRally;
                                break;
                            case GameMode.ExtremeFreestyle:
                                SaveGameMode = "Extreme Freestyle";
                                saveScore = player.totalPlayerScore;
                                saveRally = player.bestRally;
                                break;
                            case GameMode.Hoops:
                                SaveGameMode = "Hoops";
                                saveScore = GameplayScreen.hoopScore;
                                saveRally = player.bestRally;
                                break;
                            case GameMode.Multiplayer_TeamFreestyle:
                                SaveGameMode = "Team Freestyle";
                                saveScore = player.totalPlayerScore;
                                saveRally = player.bestRally;
                                break;
                            default:
                                // Challenge mode adds this session's score plus a rally bonus to
                                // the cumulative total; for example a score of 500, a best rally
                                // of 12 and a bonus value of 10 add 620. Calling this twice in one
                                // session would count the session twice.
                                GameplayScreen.totalCumulativeScore += this.controllingPlayer.totalPlayerScore;
                                GameplayScreen.totalCumulativeScore += player.bestRally * GameplayScreen.rallyBonusValue;
                                // The all-time rally is raised here before saving, so the saved
                                // note and the value LoadChallengeSave reads back stay in step.
                                if (player.bestRally > player.bestRallyAllTime)
                                {
                                    player.bestRallyAllTime = player.bestRally;
                                }
                                SaveGameMode = "Challenge";
                                saveScore = GameplayScreen.totalCumulativeScore;
                                // The saved rally for Challenge is the all-time best; it is the
                                // note passed to the Highscore below.
                                saveRally = player.bestRallyAllTime;
                                break;
                        }
                        // The name is taken from the controlling player's slot; an empty slot
                        // saves under "Guest", which is also the name LoadChallengeSave queries
                        // with when no gamer is signed in.
                        if (Gamer.SignedInGamers[this.ControllingPlayer.Value] != null)
                        {
                            playerName = Gamer.SignedInGamers[this.ControllingPlayer.Value].ToString();
                            if (currentGameMode == GameMode.Multiplayer_TeamFreestyle)
                            {
                                // Both team members' tags are used, so a guest partner is saved
                                // as "Guest".
                                string[] names = 
                                { 
                                    playerArray[0].gamerTag,
                                    playerArray[1].gamerTag
                                };
                                // Sorting gives the same team name whichever player controls, so
                                // scores for a pair group together.
                                Array.Sort(names);
                                playerName = names[0] + " & " + names[1];
                            }
                        }
                        else
                        {
                            playerName = "Guest";
                        }
                        //Create highscore object
                        currentSave = new Highscore(
                            new DateTime(Timing.NowTicks),
                            playerName,
                            SaveGameMode,
                            saveScore,
                            (int)currentGameMode,
                            saveRally.ToString(System.Globalization.CultureInfo.InvariantCulture)
                            );
                        // Add it to the storage
                        Storage.Instance.AddHighscore(currentSave, false);
                        // Start saving
                        if (!Storage.Instance.StartSaving())
                        {
                            Storage.Instance.ReselectStorage();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Method to load previously saved progress in Kick'n It! Challenge mode.
        /// </summary>
        private void LoadChallengeSave()
        {
            // Progress is only restored when starting at the first challenge, so a later mode is
            // never overwritten.
            if (currentGameMode == GameMode.Basic_InsideKick_1)
            {
                if (!SplashScreen.highScoreDiskAborted)
                {
                    // Determine player controller ID
                    if (Gamer.SignedInGamers[ControllingPlayer.Value] != null)
                    {
                        playerName = Gamer.SignedInGamers[ControllingPlayer.Value].ToString();
                    }
                    else
                    {
                        playerName = "Guest";
                    }
                    // The query asks for one Challenge entry for this name.
                    highScoreList = Storage.Instance.QueryHighscores(playerName, "Challenge", null, null, 1);
                    if (highScoreList.Length == 0)
                    {
                        currentGameMode = GameMode.Basic_InsideKick_1;
                    }
                    else
                    {
                        for (int i = 0; i < highScoreList.Length; i++)
                        {
                            // Only a stored mode later than the current one is taken, so progress
                            // never moves backwards; score and all-time rally come from the same
                            // entry.
                            if (highScoreList[i].Statistic > (int)currentGameMode)
                            {
                                currentGameMode = (GameMode)highScoreList[i].Statistic;
                                totalCumulativeScore = highScoreList[i].Score;
                                // The note holds a rally count written with the invariant culture,
                                // and it is read back the same way; a value that is not a number
                                // or exceeds the Int16 range throws here.
                                controllingPlayer.bestRallyAllTime = Convert.ToInt16(highScoreList[i].Note, System.Globalization.CultureInfo.InvariantCulture);
                            }
                        }
                    }
                }
                else
                {
                    currentGameMode = GameMode.Basic_InsideKick_1;
                }
            }
        }
        #endregion

        #region Graphics Resources Unload
        /// <summary>
        /// Unload content for this screen.
        /// </summary>
        public override void UnloadContent()
        {
            content.Unload();
        }
        #endregion

        #region Update Logic
        /// <summary>
        /// Updates the state of the game. This method checks the GameScreen.IsActive
        /// property, so the game will stop updating when the pause menu is active,
        /// or if you tab away to a different application.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            /// Is the game closing for FootbagNet only?
            if (closeGame)
            {
                // ExitScreen starts the exit, but the rest of this tick still runs.
                ExitScreen();
            }

            /// Check logic to ensure that profile and tags are current with device
            MaintainProfiles();

            /// Check logic to see if music needs new tracks
            MusicManager();

            /// Does the level need to be reset?
            if (resetLevel)
            {
                // Every player is reset in one pass and the flag cleared once, so the reset
                // happens only on a single tick.
                for (int i = 0; i < playerArray.Length; i++)
                {
                    initializeLevelVariables(playerArray[i], false);
                }
                resetLevel = false;
            }

            /// Update interpolations
            camera.Update(gameTime);

            /// Base update call to alert user when game is paused
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            /// Game operations should only occur when the screen is focused
            if (IsActive)
            {
                /// If a screen transition is needed, do this first
                if (activeScreen != GameScreenState.GameplayScreen)
                {
                    // A pending transition is handled before input and the timer so the objectives
                    // screen opens on the same tick.
                    ScreenTransition();
                }

                /// Is it time to start accepting player inputs?
                if (!readyForInput)
                {
                    EnableInput();
                }

                /// Is the timer updating? Which timer type?
                if (startTimer)
                {
                    UpdateTimer(gameTime);
                }

                /// Does the game mode require any update of emitters located on the floor or dependent on time?
                if (currentGameMode == GameMode.Multiplayer_HotPotato)
                {
                    bombTrail.Update(gameTime);
                    // The fuse cue is started on every active tick of Hot Potato.
                    SplashScreen.soundBank.PlayCue("Bomb_Fuse");
                }

                /// Does any ball need to be updated for fire, glow, or plasamball?
                for (int i = 0; i < ballArray.Length; i++)
                {
                    /// Is the ball in fire mode?
                    if (ballArray[i].ballKickedOffScreen)
                    {
                        UpdateFire(ballArray[i]);
                    }
                }

                /// Does any player need to be updated for plasma, rain, or glow?
                for (int i = 0; i < playerArray.Length; i++)
                {
                    /// Is the player's ball in trick mode?
                    if (playerArray[i].trickMeterFilled)
                    {
                        /// Should the plasma and rain of extreme mode activate?
                        if (currentGameMode == GameMode.ExtremeFreestyle)
                        {
                            UpdatePlasmaBall(playerArray[i].ball);
                            UpdateRain(playerArray[i].ball);

                            // Change ball model to draw charred ball model
                            if (playerArray[i].ball.ballModel != SplashScreen.ball_Ember)
                            {
                                // The current graphic is kept so it can be restored when trick
                                // mode ends; the check on the model ensures it is saved only once,
                                // before the Ember model replaces it.
                                previousBallTexture = playerArray[i].ball.ballGraphic;
                                lockBallGraphic = true;
                                playerArray[i].ball.ballModel = SplashScreen.ball_Ember;
                            }

                            // Only these two backgrounds have negative versions; other backgrounds
                            // stay as they are.
                            if (background == SplashScreen.Background_MayanTemple)
                            {
                                SetBackground(Background.MayanTemple_Negative);
                            }
                            else if (background == SplashScreen.Background_Russia)
                            {
                                SetBackground(Background.Russia_Negative);
                            }
                            SplashScreen.soundBank.PlayCue("FlamingBall");
                        }
                        /// Otherwise, just apply the glow mode.
                        else
                        {
                            UpdateGlow(playerArray[i].ball);
                        }
                    }
                    /// If trick mode is not active, ensure that special extreme mode effects are not turned on
                    else if (currentGameMode == GameMode.ExtremeFreestyle)
                    {
                        // Extreme effects are only undone once the ball is out of play, so they
                        // are not removed mid-rally.
                        if (!playerArray[i].ball.ballInPlay)
                        {
                            /// Reverse the background
                            if (background == SplashScreen.Background_MayanTemple_Negative)
                            {
                                SetBackground(Background.MayanTemple);
                            }
                            else if (background == SplashScreen.Background_Russia_Negative)
                            {
                                SetBackground(Background.Russia);
                            }

                            /// Turn off the rain
                            rainParticles.Visible = false;

                            /// Has the ball's graphic changed?
                            if (playerArray[i].ball.ballModel == SplashScreen.ball_Ember)
                            {
                                playerArray[i].ball.ballGraphic = previousBallTexture;
                                lockBallGraphic = false;
                                // The changed flag is cleared again after a forced change, so
                                // restoring the graphic does not count as a player change.
                                if (!playerArray[i].ball.ballGraphicChanged)
                                {
                                    playerArray[i].ball.ChangeBallGraphic();
                                    playerArray[i].ball.ballGraphicChanged = false;
                                }
                                else
                                {
                                    playerArray[i].ball.ChangeBallGraphic();
                                }
                            }
                        }
                    }
                }

                /// Are any of the training modules active?
                TrainingManager();

                /// Update everything affected by a player.
                for (int i = 0; i < playerArray.Length; i++)
                {
                    // Players update before ball physics, so kicks made this tick act on the ball
                    // in the same tick.
                    playerArray[i].Update(gameTime);
                }

                //// Update everything affected by a ball.
                for (int i = 0; i < ballArray.Length; i++)
                {
                    FootbagPhysics(ballArray[i]);
                }

                /// Was a victory condition reached in free gameplay modes, such as freestyle?
                InGameVictoryScreens(gameTime, controllingPlayer);
            }
            else
            {
                for (int i = 0; i < playerArray.Length; i++)
                {
                    /// Game is inactive - Kill vibration
                    GamePad.SetVibration(playerArray[i].playerControllerID, 0.0f, 0.0f);
                }
            }
        }

        /// <summary>
        /// Check to ensure that the player profile and corresponding tag are the same as the current device.
        /// </summary>
        private void MaintainProfiles()
        {
            for (int i = 0; i < playerArray.Length; i++)
            {
                /// Is there a signed in gamer?
                if (playerArray[i].signedInGamer != null)
                {
                    /// The gamer now signed in on this player's controller
                    SignedInGamer gamerOnController = Gamer.SignedInGamers[playerArray[i].playerControllerID];

                    /// Does the controller and avatar need to be updated?
                    if (playerArray[i].signedInGamer != Gamer.SignedInGamers[playerArray[i].playerControllerID])
                    {
                        /// Equip a guest avatar?
                        if (Gamer.SignedInGamers[playerArray[i].playerControllerID] == null ||
                                        Gamer.SignedInGamers[playerArray[i].playerControllerID].IsGuest)
                        {
                            // Change the tag of the player
                            playerArray[i].gamerTag = "Guest";

                            // Change the avatar model of the player
                            playerArray[i].LoadAvatar(null);

                            // Finally invalidate the reference 
                            playerArray[i].signedInGamer = null;
                        }
                        /// Otherwise, equip the player's avatar
                        else
                        {
                            // Change the tag of the player
                            playerArray[i].gamerTag = gamerOnController.ToString();

                            // Change the avatar model of the player
                            playerArray[i].LoadAvatar(gamerOnController);

                            // Finally update the reference 
                            playerArray[i].signedInGamer = gamerOnController;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appropriate background music is played depending on the game type and state.
        /// </summary>
        private void MusicManager()
        {
            //Make sure the audio engine is updated
            SplashScreen.audioEngine.Update();

            ApplauseManager();

            if (IsActive)
            {
                switch (currentGameMode)
                {
                    case GameMode.BasicKicksComplete:
                    case GameMode.ExtentionsComplete:
                    case GameMode.StallsComplete:
                    case GameMode.ChallengesComplete:
                    case GameMode.Win_FootbagNet:
                    case GameMode.Win_HotPotato:
                    case GameMode.Win_HeadToHead:
                        // Victory and completion modes keep the music low so applause can be
                        // heard.
                        SplashScreen.desiredMusicVolume = SplashScreen.lowMusicVolume;
                        break;
                    default:
                        // In other modes the volume is only raised on the gameplay screen itself;
                        // during a transition the previous target is kept.
                        if (activeScreen == GameScreenState.GameplayScreen)
                        {
                            SplashScreen.desiredMusicVolume = SplashScreen.maxMusicVolume;
                        }
                        break;
                }
            }
            else
            {
                SplashScreen.desiredMusicVolume = SplashScreen.lowMusicVolume;
            }

            // The volume steps 0.01 per tick toward the target, so a fade from 0 to 1 takes 100
            // ticks. The step is never clamped to the target, so it can settle within 0.01 of it.
            if(SplashScreen.musicVolume != SplashScreen.desiredMusicVolume)
            {
                SplashScreen.desiredMusicVolume = MathHelper.Clamp(SplashScreen.desiredMusicVolume, 0.0f, SplashScreen.maxMusicVolume);
                if(SplashScreen.desiredMusicVolume > SplashScreen.musicVolume)
                {
                    SplashScreen.musicVolume = MathHelper.Clamp(SplashScreen.musicVolume + 0.01f, 0.0f, SplashScreen.maxMusicVolume);
                }
                else
                {
                    SplashScreen.musicVolume = MathHelper.Clamp(SplashScreen.musicVolume - 0.01f, 0.0f, SplashScreen.maxMusicVolume);
                }

                SplashScreen.musicCategory.SetVolume(SplashScreen.musicVolume);
            }

            if (changeMusic)
            {
                switch (currentGameMode)
                {
                    // Basic Kicks
                    case GameMode.Basic_InsideKick_1:
                    case GameMode.Basic_InsideKick_2:
                    case GameMode.Basic_OutsideKick_1:
                    case GameMode.Basic_OutsideKick_2:
                    case GameMode.Basic_ToeKick_1:
                    case GameMode.Basic_ToeKick_2:
                    case GameMode.Basic_Rally:
                        desiredMusic = GameplayScreen.MusicTrack.MusicChallenge1;
                        if (currentMusic != desiredMusic)
                        {
                            SplashScreen.musicCue = SplashScreen.soundBank.GetCue("MusicChallenge1");
                            currentMusic = desiredMusic;
                        }
                        break;
                    case GameMode.BasicKicksComplete:
                    // Reach Challenges
                    case GameMode.Reach_Any:
                    case GameMode.Reach_All:
                    case GameMode.Reach_Rally:
                    case GameMode.Reach_InsideKick:
                    case GameMode.Reach_OutsideKick:
                    case GameMode.Reach_ToeKick:
                        desiredMusic = GameplayScreen.MusicTrack.MusicChallenge2;
                        if (currentMusic != desiredMusic)
                        {
                            SplashScreen.musicCue = SplashScreen.soundBank.GetCue("MusicChallenge2");
                            currentMusic = desiredMusic;
                        }
                        break;
                    // Stall Challenges
                    case GameMode.Stall_Any:
                    case GameMode.Stall_All:
                    case GameMode.Stall_Extension:
                    case GameMode.Stall_Combo_1:
                    case GameMode.Stall_Rally_1:
                    case GameMode.ExtentionsComplete:
                        desiredMusic = GameplayScreen.MusicTrack.MusicChallenge3;
                        if (currentMusic != desiredMusic)
                        {
                            SplashScreen.musicCue = SplashScreen.soundBank.GetCue("MusicChallenge3");
                            currentMusic = desiredMusic;
                        }
                        break;
                    // Trick Challenges
                    case GameMode.Trick_Any:
                    case GameMode.Trick_All:
                    case GameMode.Trick_Extension:
                    case GameMode.Trick_Combo_1:
                    case GameMode.Trick_Rally:
                    case GameMode.StallsComplete:
                        desiredMusic = GameplayScreen.MusicTrack.MusicChallenge4;
                        if (currentMusic != desiredMusic)
                        {
                            SplashScreen.musicCue = SplashScreen.soundBank.GetCue("MusicChallenge4");
                            currentMusic = desiredMusic;
                        }
                        break;
                    case GameMode.ChallengesComplete:
                        desiredMusic = GameplayScreen.MusicTrack.MusicMenuLoop;
                        if (currentMusic != desiredMusic)
                        {
                            SplashScreen.musicCue = SplashScreen.soundBank.GetCue("MusicMenuLoop");
                            currentMusic = desiredMusic;
                        }
                        break;
                    case GameMode.Freestyle:
                    case GameMode.ProFreestyle:
                    case GameMode.ExtremeFreestyle:
                    case GameMode.Hoops:
                    case GameMode.Multiplayer_TeamFreestyle:
                    case GameMode.Multiplayer_HeadToHead:
                    case GameMode.Multiplayer_HotPotato:
                    case GameMode.Multiplayer_FootbagNet:
                    case GameMode.Win_FootbagNet:
                    case GameMode.Win_HotPotato:
                    case GameMode.Win_HeadToHead:
                        desiredMusic = GameplayScreen.MusicTrack.MusicTracks;
                        if (currentMusic != desiredMusic || updateTrack)
                        {
                            SplashScreen.musicCue = SplashScreen.soundBank.GetCue("MusicTracks");
                            currentMusic = desiredMusic;
                            updateTrack = false;
                        }
                        break;
                    default:
                        // Unlisted modes are marked as MusicChallenge1 but fetch the "MusicTracks"
                        // cue.
                        desiredMusic = GameplayScreen.MusicTrack.MusicChallenge1;
                        if (currentMusic != desiredMusic)
                        {
                            SplashScreen.musicCue = SplashScreen.soundBank.GetCue("MusicTracks");
                            currentMusic = desiredMusic;
                        }
                        break;
                }

                // changeMusic stays set until the cue is playing or has been started, so an
                // unprepared cue is retried on later ticks.
                if (SplashScreen.musicCue.IsPlaying)
                {
                    /// Is the music changing and this is just a repeat?
                    changeMusic = false;
                }
                else if (SplashScreen.musicCue.IsPrepared)
                {
                    SplashScreen.musicCue.Play();
                    changeMusic = false;
                }
            }
        }

        /// <summary>
        /// Since multiple victory gameModes exist (claps, bad applause, max applause), fade applause can be used after each victory.
        /// </summary>
        private void ApplauseManager()
        {
            // Applause fades 0.01 per tick; at maximum volume 1 this takes 100 ticks before it
            // stops.
            if (fadeOutApplause)
            {
                if (SplashScreen.applauseVolume > 0)
                {
                    SplashScreen.applauseVolume = MathHelper.Clamp(SplashScreen.applauseVolume - 0.01f, 0.0f, SplashScreen.maxFxVolume);
                    SplashScreen.applauseCategory.SetVolume(SplashScreen.applauseVolume);
                }
                else
                {
                    // Allow the game to automatically load post-session screens
                    SplashScreen.applauseCategory.Stop(AudioStopOptions.Immediate);

                    // Reset applause volume to normal for next victory
                    SplashScreen.applauseCategory.SetVolume(SplashScreen.maxFxVolume);
                    SplashScreen.applauseVolume = SplashScreen.maxFxVolume;
                    fadeOutApplause = false;

                    // Pre-Victory Screen
                    if(currentGameMode == GameMode.ChallengesComplete)
                    {
                        // After the final challenge the gameplay screen closes once the applause
                        // ends, but only while it is active.
                        if(this.IsActive)
                        {
                            ExitScreen();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Since multiple game mode statuses require a similar progression, it is placed into a tracker routine.
        /// </summary>
        private void ScreenTransition()
        {
            // The counter delays the switch by transitionDelay ticks, so a win screen can show
            // before the objectives screen opens.
            transitionDelayCounter++;
            if (transitionDelayCounter > transitionDelay)
            {
                // Save game to disk first
                if (activeScreen == GameScreenState.WinScreen)
                {
                    // The save happens before activeScreen is reset below, since that reset would
                    // hide the win state.
                    SaveGame();
                }

                // Go to the objectives screen and await answer from player prior to continuation.
                switch (currentGameMode)
                {
                    case GameMode.Multiplayer_TeamFreestyle:
                    case GameMode.Multiplayer_HeadToHead:
                    case GameMode.Multiplayer_HotPotato:
                    case GameMode.Multiplayer_FootbagNet:
                        // Multiplayer objectives get no controlling player, so any controller can
                        // answer them.
                        this.ScreenManager.AddScreen(new ObjectivesScreen(activeScreen), null);
                        break;
                    default:
                        this.ScreenManager.AddScreen(new ObjectivesScreen(activeScreen), ControllingPlayer);
                        break;
                }

                // Prevent other game screens which contain this method from also tracking
                activeScreen = GameScreenState.GameplayScreen;

                // Update player objects to their idle animation
                readyForInput = false;
                for (int i = 0; i < playerArray.Length; i++)
                {
                    playerArray[i].requestedAnimation = SplashScreen.AnimationType.Stand;
                }
                transitionDelayCounter = 0;
            }
        }

        /// <summary>
        /// Turns on player input when other methods have completed their actions.
        /// </summary>
        private void EnableInput()
        {
            switch (currentGameMode)
            {
                case GameMode.BasicKicksComplete:
                case GameMode.ExtentionsComplete:
                case GameMode.StallsComplete:
                case GameMode.ChallengesComplete:
                case GameMode.Win_FootbagNet:
                case GameMode.Win_HotPotato:
                case GameMode.Win_HeadToHead:
                    // Fail path - other methods should update readyForInput
                    break;
                default:
                    inputDelayCounter++;
                    // An equality check is used, so inputDelay must be at least 1; with zero the
                    // counter would pass it and input would never return.
                    if (inputDelayCounter == inputDelay)
                    {
                        readyForInput = true;
                        inputDelayCounter = 0;
                    }
                    break;
            }
        }

        /// <summary>
        /// Updates the amount of time remaining for the player and determines what to do when time runs out.
        /// </summary>
        private void UpdateTimer(GameTime gameTime)
        {
            // While freezeTime is positive the clock does not run; the frozen time is spent first.
            if (freezeTime <= 0)
            {
                timeRemaining -= (float)gameTime.ElapsedGameTime.TotalSeconds;

                // Has the time run out?
                if (timeRemaining <= 0)
                {
                    // The time is clamped to zero and the victory check then runs on every tick
                    // the timer stays started.
                    timeRemaining = 0;
                    UpdateVictoryCondition(controllingPlayer);
                }
            }
            else
            {
                freezeTime -= (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (freezeTime < 0)
                {
                    freezeTime = 0;
                }
            }
        }

        /// <summary>
        /// Calls the appropriate training subroutine if a training module is currently active.
        /// </summary>
        private void TrainingManager()
        {
            /// If a training module is active, then reroute the normal game logic to this one.
            if (trainingModuleActive)
            {
                BasicKickTraining();
            }
            else if (stallTrainingModuleActive)
            {
                StallTraining();
            }
            else if (extendedTrickTrainingModuleActive)
            {
                ExtendedTrickTraining();
            }
            else if (comboTrickTrainingModuleActive)
            {
                TrickComboTraining();
            }
        }

        /// <summary>
        /// The routine which manages the Trick Combo training environment.
        /// </summary>
        private void TrickComboTraining()
        {
            switch (currentTrickComboEvent)
            {
                case TrickComboTrainingEvent.ChallengeStart:
                    // The first toss is only taken while the screen is active, so a paused game
                    // does not move the lesson on.
                    if (ballArray[0].ballInPlay && this.IsActive)
                    {
                        currentTrickComboEvent = TrickComboTrainingEvent.BallTossed;
                        displayHintMessage = false;
                    }
                    break;
                case TrickComboTrainingEvent.BallTossed:
                    displayHintMessage = false;
                    if (playerArray[0].stallInProgress && playerArray[0].trickMeterFilled)
                    {
                        currentTrickComboEvent = TrickComboTrainingEvent.BallStalled;
                        displayHintMessage = true;
                        hintText = "";
                    }
                    else if (ball.ballPositionY <= ball.floorPositionOffset)
                    {
                        currentTrickComboEvent = TrickComboTrainingEvent.BallOnGround;
                        displayHintMessage = false;
                    }
                    break;
                case TrickComboTrainingEvent.Begin:
                    displayHintMessage = false;
                    if (playerArray[0].stallInProgress && playerArray[0].trickMeterFilled)
                    {
                        currentTrickComboEvent = TrickComboTrainingEvent.BallStalled;
                        hintText = "";
                    }
                    break;
                case TrickComboTrainingEvent.BallStalled:
                    displayHintMessage = true;
                    // Losing the stall or the trick meter sends the lesson back to Begin and
                    // clears the hint.
                    if (!playerArray[0].stallInProgress || !playerArray[0].trickMeterFilled)
                    {
                        currentTrickComboEvent = TrickComboTrainingEvent.Begin;
                        hintText = "";
                    }
                    else if (NewKickCheck())
                    {
                        currentTrickComboEvent = TrickComboTrainingEvent.KickChanged;
                        hintText = "";
                    }
                    break;
                case TrickComboTrainingEvent.KickChanged:
                    displayHintMessage = true;
                    if (playerArray[0].stallStatus == Player.StallState.StallLaunchAnimBegun)
                    {
                        displayHintMessage = false;
                        currentTrickComboEvent = TrickComboTrainingEvent.StallReleased;
                    }
                    else if (!playerArray[0].stallInProgress || !playerArray[0].trickMeterFilled)
                    {
                        currentTrickComboEvent = TrickComboTrainingEvent.Begin;
                        hintText = "";
                    }
                    else if (!NewKickCheck())
                    {
                        currentTrickComboEvent = TrickComboTrainingEvent.BallStalled;
                        hintText = "";
                    }
                    break;
                case TrickComboTrainingEvent.StallReleased:
                    if (!player.stallInProgress)
                    {
                        /// End the module once the player has performed enough orbits.
                        /// Otherwise, let them go through it a few more times.
                        if (GameplayScreen.primaryVictoryConditionCounter >= 2)
                        {
                            GameplayScreen.comboTrickTrainingModuleActive = false;
                        }
                        currentTrickComboEvent = TrickComboTrainingEvent.BallTossed;
                        displayHintMessage = false;
                    }
                    else if (ball.ballPositionY <= ball.floorPositionOffset)
                    {
                        currentTrickComboEvent = TrickComboTrainingEvent.BallOnGround;
                        displayHintMessage = false;
                    }
                    break;
                case TrickComboTrainingEvent.BallOnGround:
                    // The lesson restarts only once the ball is out of play and no stall is
                    // running.
                    if (ballArray[0].ballInPlay == false && playerArray[0].stallInProgress == false)
                    {
                        currentTrickComboEvent = TrickComboTrainingEvent.Begin;
                        hintText = "";
                    }
                    break;
            }
        }
        #endregion
    }
}
