/*
 * Runs one frame of gameplay from inside HandleInput. It first checks the level-ending conditions,
 * the survival stage advance and game over. It then either opens the pause menu, or advances the
 * gamespan clock and updates scrolling, boss entry, the terrain transition, vehicles, enemies, the
 * boss, pickups, the nuke, the airstrike, bullet holes, vehicle switching and one-time popups.
 * Nearly every timed rule compares gamespan with levelEndTimes, bossTime or transitionTime, so
 * holding gamespan still while paused freezes them all. Frame time comes from the gameTime member
 * rather than a parameter, so that member must hold the current frame's time before this runs.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
#endregion
using Microsoft.Xna.Framework.Net;

namespace TankGameSpace
{
    partial class GameplayScreen : GameScreen
    {
        #region Update and Draw
        /// <summary>
        /// Apart from the pause request, input is only null-checked. Gamepads are read directly
        /// through GamePad.GetState further down, and most of the body is per-frame game logic
        /// rather than input handling.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            #region Initializations
            // A null InputState is rejected before any game state changes, so none of the
            // level-end or timer logic runs on such a call.
            if (input == null)
                throw new ArgumentNullException("input");
            #endregion

            // Starts the boss track once on even levels, 18 seconds after that level's end time.
            // For example, with levelEndTimes[2] at 100 it fires when gamespan first reaches 118.
            // The playBossMusic flag stops the cue restarting every frame and is not cleared in
            // this method. On level 0, gamespan is reset to zero by the survival stage step below
            // as soon as it reaches levelEndTimes[0], so this threshold is not reached there.
            if (gamespan.TotalSeconds >= (levelEndTimes[level]+18) && level%2 == 0 && !playBossMusic)
            {
                AudioManager.PlayBossMusic("boss");
                playBossMusic = true;
            }
            // Odd levels 1, 3, 5, 7 and 9 end on time alone. Once gamespan reaches the level's
            // entry in levelEndTimes, the looping vehicle, airstrike and nuke cues are cut,
            // achievements are counted, rumble is stopped, content is unloaded and this screen is
            // swapped for an EndOfGameScreen behind a loading screen.
            if (gamespan.TotalSeconds >= levelEndTimes[level] && level == 1)
            {
                // Each looping cue is stopped only if it is currently playing, and with Immediate
                // so it ends at once instead of playing out its authored release.
                if (AudioManager.GetVehicleCue().IsPlaying)
                {
                    AudioManager.GetVehicleCue().Stop(AudioStopOptions.Immediate);
                }
                if (AudioManager.GetAirStrikeCue().IsPlaying)
                {
                    AudioManager.GetAirStrikeCue().Stop(AudioStopOptions.Immediate);
                }
                if (AudioManager.GetNukeCue().IsPlaying)
                {
                    AudioManager.GetNukeCue().Stop(AudioStopOptions.Immediate);
                }
                // Achievements are tallied before UnloadContent runs and before this screen leaves
                // the ScreenManager.
                countAchievements();
                // Rumble is zeroed and the timer cleared, so the vibration step later in this same
                // call sees a zero timer and keeps the motors off.
                GamePad.SetVibration(Players[0].playerIndex, 0, 0);
                Players[0].vibrationTimer = TimeSpan.Zero;
                UnloadContent();
                ScreenManager.RemoveScreen(this);
                // The end screen is handed the network session, the game type and the level that
                // just finished.
                LoadingScreen.Load(ScreenManager, true, new GameScreen[]{ new EndOfGameScreen("Sprites\\blankpaper_background", networkSession, gameType, level)});
                // Subtracting gamespan from itself zeroes the clock. The method does not return
                // after leaving the screen, so the rest of this call still runs with gamespan at
                // zero.
                gamespan -= gamespan;
            }
            // Even levels 2 to 10 end when the boss dies, after a delay. EndOfGameBuffer drops by
            // one on each call while the boss is dead, and the exit runs once it is zero or less.
            // For example, a buffer of 90 gives about 90 frames, roughly 1.5 s at 60 frames a
            // second, before the end screen loads.
            if (level == 2 && !Boss.alive)
            {
                // The same EndOfGameBuffer field serves every boss level and is not refilled in
                // this method.
                EndOfGameBuffer--;
                if (!(EndOfGameBuffer > 0))
                {
                    if (AudioManager.GetVehicleCue().IsPlaying)
                    {
                        AudioManager.GetVehicleCue().Stop(AudioStopOptions.Immediate);
                    }
                    if (AudioManager.GetAirStrikeCue().IsPlaying)
                    {
                        AudioManager.GetAirStrikeCue().Stop(AudioStopOptions.Immediate);
                    }
                    if (AudioManager.GetNukeCue().IsPlaying)
                    {
                        AudioManager.GetNukeCue().Stop(AudioStopOptions.Immediate);
                    }
                    countAchievements();
                    GamePad.SetVibration(Players[0].playerIndex, 0, 0);
                    Players[0].vibrationTimer = TimeSpan.Zero;
                    UnloadContent();
                    ScreenManager.RemoveScreen(this);
                    LoadingScreen.Load(ScreenManager, true, new GameScreen[]{ new EndOfGameScreen("Sprites\\blankpaper_background", networkSession, gameType, level)});
                    gamespan -= gamespan;
                }
            }
            // Same timed exit as level 1, applied to level 3.
            if (gamespan.TotalSeconds >= levelEndTimes[level] && level == 3)
            {
                if (AudioManager.GetVehicleCue().IsPlaying)
                {
                    AudioManager.GetVehicleCue().Stop(AudioStopOptions.Immediate);
                }
                if (AudioManager.GetAirStrikeCue().IsPlaying)
                {
                    AudioManager.GetAirStrikeCue().Stop(AudioStopOptions.Immediate);
                }
                if (AudioManager.GetNukeCue().IsPlaying)
                {
                    AudioManager.GetNukeCue().Stop(AudioStopOptions.Immediate);
                }
                countAchievements();
                GamePad.SetVibration(Players[0].playerIndex, 0, 0);
                Players[0].vibrationTimer = TimeSpan.Zero;
                UnloadContent();
                ScreenManager.RemoveScreen(this);
                LoadingScreen.Load(ScreenManager, true, new GameScreen[]{ new EndOfGameScreen("Sprites\\blankpaper_background", networkSession, gameType, level)});
                gamespan -= gamespan;
            }
            // Same boss-death exit as level 2, applied to level 4.
            if (level == 4 && !Boss.alive)
            {
                EndOfGameBuffer--;
                if (!(EndOfGameBuffer > 0))
                {
                    if (AudioManager.GetVehicleCue().IsPlaying)
                    {
                        AudioManager.GetVehicleCue().Stop(AudioStopOptions.Immediate);
                    }
                    if (AudioManager.GetAirStrikeCue().IsPlaying)
                    {
                        AudioManager.GetAirStrikeCue().Stop(AudioStopOptions.Immediate);
                    }
                    if (AudioManager.GetNukeCue().IsPlaying)
                    {
                        AudioManager.GetNukeCue().Stop(AudioStopOptions.Immediate);
                    }
                    countAchievements();
                    GamePad.SetVibration(Players[0].playerIndex, 0, 0);
                    Players[0].vibrationTimer = TimeSpan.Zero;
                    UnloadContent();
                    ScreenManager.RemoveScreen(this);
                    LoadingScreen.Load(ScreenManager, true, new GameScreen[]{ new EndOfGameScreen("Sprites\\blankpaper_background", networkSession, gameType, level)});
                    gamespan -= gamespan;
                }
            }
            // Same timed exit, applied to level 5.
            if (gamespan.TotalSeconds >= levelEndTimes[level] && level == 5)
            {
                if (AudioManager.GetVehicleCue().IsPlaying)
                {
                    AudioManager.GetVehicleCue().Stop(AudioStopOptions.Immediate);
                }
                if (AudioManager.GetAirStrikeCue().IsPlaying)
                {
                    AudioManager.GetAirStrikeCue().Stop(AudioStopOptions.Immediate);
                }
                if (AudioManager.GetNukeCue().IsPlaying)
                {
                    AudioManager.GetNukeCue().Stop(AudioStopOptions.Immediate);
                }
                countAchievements();
                GamePad.SetVibration(Players[0].playerIndex, 0, 0);
                Players[0].vibrationTimer = TimeSpan.Zero;
                UnloadContent();
                ScreenManager.RemoveScreen(this);
                LoadingScreen.Load(ScreenManager, true, new GameScreen[]{ new EndOfGameScreen("Sprites\\blankpaper_background", networkSession, gameType, level)});
                gamespan -= gamespan;
            }
            // Same boss-death exit, applied to level 6, with one extra step before unloading.
            if (level == 6 && !Boss.alive)
            {
                EndOfGameBuffer--;
                if (!(EndOfGameBuffer > 0))
                {
                    if (AudioManager.GetVehicleCue().IsPlaying)
                    {
                        AudioManager.GetVehicleCue().Stop(AudioStopOptions.Immediate);
                    }
                    if (AudioManager.GetAirStrikeCue().IsPlaying)
                    {
                        AudioManager.GetAirStrikeCue().Stop(AudioStopOptions.Immediate);
                    }
                    if (AudioManager.GetNukeCue().IsPlaying)
                    {
                        AudioManager.GetNukeCue().Stop(AudioStopOptions.Immediate);
                    }
                    countAchievements();
                    GamePad.SetVibration(Players[0].playerIndex, 0, 0);
                    Players[0].vibrationTimer = TimeSpan.Zero;
                    // Unlike levels 2, 4 and 10, this exit sets Players[0].activateVehicles[2]
                    // before the screen is torn down. The exits for levels 8 and 9 do the same.
                    Players[0].activateVehicles[2] = true;
                    UnloadContent();
                    ScreenManager.RemoveScreen(this);
                    LoadingScreen.Load(ScreenManager, true, new GameScreen[]{ new EndOfGameScreen("Sprites\\blankpaper_background", networkSession, gameType, level)});
                    gamespan -= gamespan;
                }
            }
            // Same timed exit, applied to level 7.
            if (gamespan.TotalSeconds >= levelEndTimes[level] && level == 7)
            {
                if (AudioManager.GetVehicleCue().IsPlaying)
                {
                    AudioManager.GetVehicleCue().Stop(AudioStopOptions.Immediate);
                }
                if (AudioManager.GetAirStrikeCue().IsPlaying)
                {
                    AudioManager.GetAirStrikeCue().Stop(AudioStopOptions.Immediate);
                }
                if (AudioManager.GetNukeCue().IsPlaying)
                {
                    AudioManager.GetNukeCue().Stop(AudioStopOptions.Immediate);
                }
                countAchievements();
                GamePad.SetVibration(Players[0].playerIndex, 0, 0);
                Players[0].vibrationTimer = TimeSpan.Zero;
                UnloadContent();
                ScreenManager.RemoveScreen(this);
                LoadingScreen.Load(ScreenManager, true, new GameScreen[]{ new EndOfGameScreen("Sprites\\blankpaper_background", networkSession, gameType, level)});
                gamespan -= gamespan;
            }
            // Same boss-death exit, applied to level 8, also setting activateVehicles[2].
            if (level == 8 && !Boss.alive)
            {
                EndOfGameBuffer--;
                if (!(EndOfGameBuffer > 0))
                {
                    if (AudioManager.GetVehicleCue().IsPlaying)
                    {
                        AudioManager.GetVehicleCue().Stop(AudioStopOptions.Immediate);
                    }
                    if (AudioManager.GetAirStrikeCue().IsPlaying)
                    {
                        AudioManager.GetAirStrikeCue().Stop(AudioStopOptions.Immediate);
                    }
                    if (AudioManager.GetNukeCue().IsPlaying)
                    {
                        AudioManager.GetNukeCue().Stop(AudioStopOptions.Immediate);
                    }
                    countAchievements();
                    GamePad.SetVibration(Players[0].playerIndex, 0, 0);
                    Players[0].vibrationTimer = TimeSpan.Zero;
                    Players[0].activateVehicles[2] = true;
                    UnloadContent();
                    ScreenManager.RemoveScreen(this);
                    LoadingScreen.Load(ScreenManager, true, new GameScreen[]{ new EndOfGameScreen("Sprites\\blankpaper_background", networkSession, gameType, level)});
                    gamespan -= gamespan;
                }
            }
            // Timed exit for level 9, which also sets activateVehicles[2] like levels 6 and 8.
            if (gamespan.TotalSeconds >= levelEndTimes[level] && level == 9)
            {
                if (AudioManager.GetVehicleCue().IsPlaying)
                {
                    AudioManager.GetVehicleCue().Stop(AudioStopOptions.Immediate);
                }
                if (AudioManager.GetAirStrikeCue().IsPlaying)
                {
                    AudioManager.GetAirStrikeCue().Stop(AudioStopOptions.Immediate);
                }
                if (AudioManager.GetNukeCue().IsPlaying)
                {
                    AudioManager.GetNukeCue().Stop(AudioStopOptions.Immediate);
                }
                countAchievements();
                GamePad.SetVibration(Players[0].playerIndex, 0, 0);
                Players[0].vibrationTimer = TimeSpan.Zero;
                Players[0].activateVehicles[2] = true;
                UnloadContent();
                ScreenManager.RemoveScreen(this);
                LoadingScreen.Load(ScreenManager, true, new GameScreen[]{ new EndOfGameScreen("Sprites\\blankpaper_background", networkSession, gameType, level)});
                gamespan -= gamespan;
            }
            // Boss-death exit for level 10, without the activateVehicles[2] step.
            if (level == 10 && !Boss.alive)
            {
                EndOfGameBuffer--;
                if (!(EndOfGameBuffer > 0))
                {
                    if (AudioManager.GetVehicleCue().IsPlaying)
                    {
                        AudioManager.GetVehicleCue().Stop(AudioStopOptions.Immediate);
                    }
                    if (AudioManager.GetAirStrikeCue().IsPlaying)
                    {
                        AudioManager.GetAirStrikeCue().Stop(AudioStopOptions.Immediate);
                    }
                    if (AudioManager.GetNukeCue().IsPlaying)
                    {
                        AudioManager.GetNukeCue().Stop(AudioStopOptions.Immediate);
                    }
                    countAchievements();
                    GamePad.SetVibration(Players[0].playerIndex, 0, 0);
                    Players[0].vibrationTimer = TimeSpan.Zero;
                    UnloadContent();
                    ScreenManager.RemoveScreen(this);
                    LoadingScreen.Load(ScreenManager, true, new GameScreen[]{ new EndOfGameScreen("Sprites\\blankpaper_background", networkSession, gameType, level)});
                    gamespan -= gamespan;
                }
            }
            // Survival (level 0): once per stage, 65 seconds in, the vehicle upgrade menu opens
            // over this screen for stages up to 20, and one achievement point is granted. Clearing
            // getUpgrade stops the menu being added again every frame; the stage-end step below
            // re-arms it. A stage shorter than 65 seconds never reaches this point, because
            // gamespan is reset at levelEndTimes[0].
            if (gamespan.TotalSeconds >= 65 && getUpgrade == true && level == 0 && stage <= 20)
            {
                getUpgrade = false;
                GamePad.SetVibration(Players[0].playerIndex, 0, 0);
                Players[0].vibrationTimer = TimeSpan.Zero;
                Players[0].achievementPoints++;
                // The menu receives this screen and the Vehicle object in Players[0]'s current
                // slot.
                ScreenManager.AddScreen(new SurvivalVehicleUpgradeMenuScreen("upgradeTextBox_black", this, Players[0].Vehicles[Players[0].currentVehicle]));
            }
            // Survival stage end: when gamespan reaches levelEndTimes[0], the stage counter
            // advances and is mirrored on ScreenManager.stage. IntitializeStage then rebuilds the
            // stage, and the clock restarts at zero, so each stage is timed from its own start.
            // Because this comes after the 65-second check, a stage ending exactly at 65 s still
            // offers the upgrade first.
            if (gamespan.TotalSeconds >= levelEndTimes[level] && level == 0)
            {
                getUpgrade = true;
                stage++;
                ScreenManager.stage = stage;
                IntitializeStage();
                gamespan -= gamespan;
            }
            // Game over: if any player's current vehicle is dead, sound and rumble are stopped,
            // the airstrike and nuke timers are cleared and a GameOverMenuScreen is pushed on top
            // of this screen. The early return skips everything below, including the gamespan
            // increment, so nothing moves this frame.
            foreach (Player player in Players)
            {
                if (!player.Vehicles[player.currentVehicle].alive)
                {
                    // The vehicle cue is stopped unconditionally, while the airstrike and nuke
                    // cues are stopped only when they are in a paused state.
                    AudioManager.GetVehicleCue().Stop(AudioStopOptions.Immediate);
                    
                    if (AudioManager.GetAirStrikeCue().IsPaused)
                    {
                        AudioManager.GetAirStrikeCue().Stop(AudioStopOptions.Immediate);
                    }
                    if (AudioManager.GetNukeCue().IsPaused)
                    {
                        AudioManager.GetNukeCue().Stop(AudioStopOptions.Immediate);
                    }
                    // Zeroing these spans puts the airstrike and nuke sections below into their
                    // idle branches should this screen update again.
                    player.airStrikeDoneSpan = TimeSpan.Zero;
                    player.airStrikeTimeSpan = TimeSpan.Zero;
                    player.nukeSpan = TimeSpan.Zero;
                    // Rumble is stopped on Players[0]'s pad whichever player's vehicle died.
                    GamePad.SetVibration(Players[0].playerIndex, 0, 0);
                    Players[0].vibrationTimer = TimeSpan.Zero;
                    ScreenManager.AddScreen(new GameOverMenuScreen("GAME OVER!"));
                    return;
                }
            }
            //Update vibration state
            if (Players[0].vibrationTimer.TotalSeconds > 0)
            {
                // While vibrationTimer is positive, both motors run at vibrationIntensity and the
                // timer drains by the frame time. For example, the 1.5 s airstrike rumble lasts
                // about 90 frames at 60 frames a second. This runs before the pause test, so the
                // timer also drains on a call that then pauses.
                GamePad.SetVibration(Players[0].playerIndex, Players[0].vibrationIntensity, Players[0].vibrationIntensity);
                Players[0].vibrationTimer -= gameTime.ElapsedGameTime;
            }
            else
            {
                // Once the timer is used up, the motors are switched off every frame, so each
                // rumble ends by letting its timer run out.
                GamePad.SetVibration(Players[0].playerIndex, 0, 0);
            }
            // A pause request stops rumble and pushes the pause menu. Everything in the else
            // branch is skipped for this call, so gamespan does not advance and every timed rule
            // holds still.
            if (input.PauseGame)
            {
                GamePad.SetVibration(Players[0].playerIndex, 0, 0);
                ScreenManager.AddScreen(new PauseMenuScreen(networkSession));
            }

            else
            {
                // gamespan advances only on unpaused calls. Level end, boss arrival, transition
                // start and the enemy spawn windows all read it.
                gamespan += gameTime.ElapsedGameTime;
                // If the music cue is found paused, it is resumed as soon as an unpaused call
                // arrives.
                if (AudioManager.GetMusicCue().IsPaused){
                    AudioManager.ResumeMusic();
                }
                // On sign-out, the screen is replaced by the main menu with a sign-out popup on
                // top. The rest of this call still runs after the removal.
                if (playerSignedOut)
                {
                    AudioManager.GetVehicleCue().Stop(AudioStopOptions.Immediate);
                    AudioManager.GetMusicCue().Stop(AudioStopOptions.Immediate);

                    UnloadContent();
                    ScreenManager.RemoveScreen(this);
                    ScreenManager.AddScreen(new MainMenuScreen());
                    ScreenManager.AddScreen(new PopUpScreen("PopUps\\signOutPopUp"));
                }

                #region Boss moving/terrain moving update
                // Boss entry: from bossTime on, the normal looping scroll stops and the terrain
                // moves one pixel per frame until the boss panel's X reaches 0, at which point the
                // boss spawns.
                if (gamespan.TotalSeconds >= bossTime)
                {
                    // With the boss panel at X 0, the background panels are no longer moved.
                    if (bossviewportRect.X == 0)
                    {
                        // Level 10 also raises the boss panel one pixel a frame until its Y is
                        // -200, decrementing seaLevel in step, so starting from Y 0 this takes 200
                        // frames. Meanwhile groundLevel is set 50 pixels past viewportRect1's
                        // height, any transition is ended and vehicle slot 2 is enabled.
                        if (level == 10)
                        {
                            if (bossviewportRect.Y > -200)
                            {
                                bossviewportRect.Y -= 1;
                                seaLevel--;
                                groundLevel = viewportRect1.Height + 50;
                                transition = false;
                                Players[0].activateVehicles[2] = true;
                            }
                            // The boss spawns only when Y is exactly -200, which the one-pixel
                            // steps above reach from any integer start above it.
                            if (bossviewportRect.Y == -200)
                            {       
                                Boss.spawn = true;
                            }
                        }
                        else
                        {
                            // Every other level spawns the boss as soon as the panel reaches X 0.
                            Boss.spawn = true;
                        }
                    }

                    else
                    {
                        // On the frame the second background panel reaches X 0, the boss panel is
                        // placed at the viewport's right edge, so it enters right behind panel 2.
                        // With a 1280-wide viewport, it then takes about 1280 frames for the boss
                        // panel to slide to X 0.
                        if (viewportRect2.X == 0)
                        {
                            bossviewportRect.X = ScreenManager.GraphicsDevice.Viewport.Width;
                        }

                        // Until that hand-off, both background panels scroll together one pixel
                        // per frame.
                        if (viewportRect2.X > 0)
                        {
                            viewportRect1.X -= 1;
                            viewportRect2.X -= 1;
                        }

                        // Once panel 2 is at or left of 0, it moves together with the boss panel,
                        // and panel 1 is no longer moved.
                        if (viewportRect2.X <= 0)
                        {
                            // On level 8, this phase sets lvl8BossStartMoveGoodNowPlayBall every
                            // frame, and bossBarrier shrinks one pixel a frame while the boss
                            // position lies inside gamePlayArea. bossBarrier is what MoveVehicle
                            // receives in place of gamePlayArea.Width after bossTime, so shrinking
                            // it changes the limit passed for the player's vehicle.
                            if (level == 8)
                            {
                                lvl8BossStartMoveGoodNowPlayBall = true;
                                if (gamePlayArea.Contains((int)Boss.position.X, (int)Boss.position.Y))
                                    Boss.bossBarrier -= 1;
                            }
                                
                            viewportRect2.X -= 1;
                            bossviewportRect.X -= 1;
                            // On level 4, bossBarrier starts shrinking once the boss panel has
                            // reached or passed Boss.bossBarrierStart, and then keeps pace with
                            // the scroll at one pixel per frame.
                            if (level == 4)
                            {
                                if (!(bossviewportRect.X > Boss.bossBarrierStart))
                                {
                                    Boss.bossBarrier -= 1;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Terrain transition: after transitionTime, while transition is set, the
                    // transition panel is fed in behind panel 2 and slides down as it crosses the
                    // screen. The backgrounds swap when it reaches X 0, and the transition ends
                    // when it has moved its full width off the left edge.
                    if (transition && gamespan.TotalSeconds >= transitionTime)
                    {
                        // Same hand-off as the boss entry: the transition panel starts at the
                        // viewport's right edge on the frame panel 2 reaches 0.
                        if (viewportRect2.X == 0)
                        {
                            transitionRect.X = ScreenManager.GraphicsDevice.Viewport.Width;

                        }

                        // The transitionRect.X <= 0 test matters after the background swap below.
                        // Panel 2 is then reset far to the right, so this branch runs again and
                        // must keep carrying the transition panel leftward; before the hand-off,
                        // the panel is left where it is.
                        if (viewportRect2.X > 0)
                        {
                            viewportRect1.X -= 1;
                            viewportRect2.X -= 1;
                            if (transitionRect.X <= 0)
                            {
                                transitionRect.X -= 1;
                            }
                        }
                        // After the hand-off, panel 2 and the transition panel scroll together.
                        if (viewportRect2.X <= 0)
                        {
                            viewportRect2.X -= 1;
                            transitionRect.X -= 1;
                            // Once the transition panel's X is at or below half its width, panel 2
                            // and the transition panel also move down one pixel a frame, clamped
                            // to Y 0..285 and -360..-5. For a 1280-wide panel the descent starts
                            // at X 640, and from Y -360 the panel needs 355 frames to reach -5.
                            if (transitionRect.X <= transitionRect.Width / 2)
                            {
                                viewportRect2.Y = (int)MathHelper.Clamp(viewportRect2.Y + 1, 0, 285);
                                transitionRect.Y = (int)MathHelper.Clamp(transitionRect.Y + 1, -360, -5);
                            }
                            // At X 0 the new background textures are swapped in, and panel 1 and
                            // panel 2 are reset to one and two panel widths respectively, so the
                            // new scenery follows the transition panel in. Ground and sea levels
                            // are both set 100 pixels above the bottom of gamePlayArea.
                            if (transitionRect.X == 0)
                            {
                                backgroundTexture1 = afterTransitionBG1;
                                viewportRect1.X = viewportRect1.Width;
                                backgroundTexture2 = afterTransitionBG2;
                                viewportRect2.X = viewportRect2.Width * 2;
                                viewportRect2.Y = 0;
                                groundLevel = gamePlayArea.Height - 100;
                                seaLevel = groundLevel;

                            }
                        }

                        // The transition finishes when the panel sits a whole width left of 0;
                        // with a 1280 width, that is 1280 one-pixel frames after the swap.
                        if (transitionRect.X == -transitionRect.Width)
                        {
                            transition = false;
                        }
                        // A quarter width past 0 (-320 for a 1280 width), control returns:
                        // canFireDuringTransition lifts the lock used below, and vehicle slot 2 is
                        // switched off.
                        if (transitionRect.X == -transitionRect.Width/4)
                        {
                            Players[0].activateVehicles[2] = false;
                            canFireDuringTransition = true;
                        }
                        // While the transition panel rests at its lowest Y of -5, groundLevel
                        // decreases one per frame, which moves it up the screen. It is kept
                        // between defaultGroundLevel and seaGroundLevel.
                        if (transitionRect.Y == -5)
                        {
                            groundLevel = (int)MathHelper.Clamp(groundLevel - 1, defaultGroundLevel, seaGroundLevel);
                        }
                    }
                    else
                    {
                        // Normal looping scroll: both panels move left one pixel a frame. When
                        // panel 1 has gone a full width off screen, it is put back at 0 and panel
                        // 2 at the viewport's right edge. With 1280-wide panels the loop repeats
                        // every 1280 frames.
                        viewportRect1.X -= 1;
                        viewportRect2.X -= 1;

                        if (viewportRect1.X == -viewportRect1.Width)
                        {
                            viewportRect1.X = 0;
                            viewportRect2.X = ScreenManager.GraphicsDevice.Viewport.Width;
                        }
                    }
                }
                #endregion

                //Deny control during transition
                if (!canFireDuringTransition && (gamespan.TotalSeconds >= transitionTime) && transition)
                {
                    //Heli back to default location
                    if (Players[0].currentVehicle == 1)
                    {
                        // While the transition lock holds, the pad is not read and the current
                        // vehicle is steered automatically. This slot eases toward the horizontal
                        // centre and a third of the way down gamePlayArea, with both weapons
                        // following and their rotation reset to 0.
                        Players[0].currentVehicle = 1;
                        // The horizontal target is the X that centres the sprite, approached one
                        // pixel per frame. For example, an 800-wide area and a 100-wide sprite
                        // give a target of 350.
                        if ((int)Players[0].Vehicles[1].position.X < (gamePlayArea.Width / 2 - Players[0].Vehicles[1].sprite.Width / 2))
                        {
                            Players[0].Vehicles[1].position.X += 1;
                            Players[0].Vehicles[1].primaryWeapon.position.X += 1;
                            Players[0].Vehicles[1].secondaryWeapon.position.X += 1;
                            Players[0].Vehicles[1].secondaryWeapon.rotation = 0;
                            Players[0].Vehicles[1].primaryWeapon.rotation = 0;
                        }
                        else if ((int)Players[0].Vehicles[1].position.X > (gamePlayArea.Width / 2 - Players[0].Vehicles[1].sprite.Width / 2))
                        {
                            Players[0].Vehicles[1].position.X -= 1;
                            Players[0].Vehicles[1].primaryWeapon.position.X -= 1;
                            Players[0].Vehicles[1].secondaryWeapon.position.X -= 1;
                            Players[0].Vehicles[1].secondaryWeapon.rotation = 0;
                            Players[0].Vehicles[1].primaryWeapon.rotation = 0;
                        }
                        // Vertically it moves down 3 pixels or up 2 per frame toward Height/3
                        // minus half the sprite height. Position is truncated to int for the
                        // comparison, so a step can pass the target and then come back.
                        if ((int)Players[0].Vehicles[1].position.Y < (gamePlayArea.Height / 3 - Players[0].Vehicles[1].sprite.Height / 2))
                        {
                            Players[0].Vehicles[1].position.Y += 3;
                            Players[0].Vehicles[1].primaryWeapon.position.Y += 3;
                            Players[0].Vehicles[1].secondaryWeapon.position.Y += 3;
                            Players[0].Vehicles[1].secondaryWeapon.rotation = 0;
                            Players[0].Vehicles[1].primaryWeapon.rotation = 0;
                        }
                        else if ((int)Players[0].Vehicles[1].position.Y > (gamePlayArea.Height / 3 - Players[0].Vehicles[1].sprite.Height / 2))
                        {
                            Players[0].Vehicles[1].position.Y -= 2;
                            Players[0].Vehicles[1].primaryWeapon.position.Y -= 2;
                            Players[0].Vehicles[1].secondaryWeapon.position.Y -= 2;
                            Players[0].Vehicles[1].secondaryWeapon.rotation = 0;
                            Players[0].Vehicles[1].primaryWeapon.rotation = 0;
                        }
                    }

                    else if (Players[0].currentVehicle == 0 && level != 10)
                    {
                        // Slot 0 outside level 10: while the transition panel is near the middle
                        // and still sliding (Y above -5), the vehicle tilts 0.02 rad a frame down
                        // to -π/4. Its weapons tilt toward -3π/4 and slide toward clamped mount
                        // points. From 0, the full -π/4 tilt takes about 40 frames.
                        if (transitionRect.X <= (gamePlayArea.Width / 2 + Players[0].Vehicles[0].sprite.Width / 2) && transitionRect.Y < -5)
                        {
                            Players[0].Vehicles[0].rotation = MathHelper.Clamp((Players[0].Vehicles[0].rotation) - .02f, -MathHelper.PiOver4, 0);
                            Players[0].Vehicles[0].primaryWeapon.rotation = MathHelper.Clamp((Players[0].Vehicles[0].primaryWeapon.rotation) - .02f, -MathHelper.Pi + MathHelper.PiOver4, 0);
                            Players[0].Vehicles[0].secondaryWeapon.rotation = MathHelper.Clamp((Players[0].Vehicles[0].secondaryWeapon.rotation) - .02f, -MathHelper.Pi + MathHelper.PiOver4, 0);
                            Players[0].Vehicles[0].primaryWeapon.position.Y = MathHelper.Clamp(Players[0].Vehicles[0].primaryWeapon.position.Y - 1, Players[0].Vehicles[0].position.Y - Players[0].Vehicles[0].sprite.Width / 4 - 6, gamePlayArea.Height);
                            Players[0].Vehicles[0].primaryWeapon.position.X = MathHelper.Clamp(Players[0].Vehicles[0].primaryWeapon.position.X - 0.3f, Players[0].Vehicles[0].position.X + Players[0].Vehicles[0].sprite.Width / 2 - 4, (gamePlayArea.Width + Players[0].Vehicles[0].primaryWeapon.sprite.Width / 2));
                            Players[0].Vehicles[0].secondaryWeapon.position.Y = MathHelper.Clamp(Players[0].Vehicles[0].secondaryWeapon.position.Y - 1, Players[0].Vehicles[0].position.Y - Players[0].Vehicles[0].sprite.Width / 4 - 13, gamePlayArea.Height);
                            Players[0].Vehicles[0].secondaryWeapon.position.X = MathHelper.Clamp(Players[0].Vehicles[0].secondaryWeapon.position.X - 0.3f, Players[0].Vehicles[0].position.X + Players[0].Vehicles[0].sprite.Width / 2 + 10, (gamePlayArea.Width + 20));
                        }

                        // It also drops 3 pixels a frame until its bottom reaches groundLevel,
                        // with both weapons pointed at -π/2.
                        if ((int)Players[0].Vehicles[0].position.Y < (groundLevel - Players[0].Vehicles[0].sprite.Height))
                        {
                            Players[0].Vehicles[0].position.Y += 3;
                            Players[0].Vehicles[0].primaryWeapon.position.Y += 3;
                            Players[0].Vehicles[0].secondaryWeapon.position.Y += 3;
                            Players[0].Vehicles[0].secondaryWeapon.rotation = -MathHelper.PiOver2;
                            Players[0].Vehicles[0].primaryWeapon.rotation = -MathHelper.PiOver2;
                        }

                        // It centres on gamePlayArea.Width/2 minus half its sprite width plus 25,
                        // one pixel per frame.
                        if ((int)Players[0].Vehicles[0].position.X < (gamePlayArea.Width / 2 - Players[0].Vehicles[0].sprite.Width / 2 + 25))
                        {
                            Players[0].Vehicles[0].position.X += 1;
                            Players[0].Vehicles[0].primaryWeapon.position.X += 1;
                            Players[0].Vehicles[0].secondaryWeapon.position.X += 1;
                            Players[0].Vehicles[0].secondaryWeapon.rotation = -MathHelper.PiOver2;
                            Players[0].Vehicles[0].primaryWeapon.rotation = -MathHelper.PiOver2;
                        }

                        else if ((int)Players[0].Vehicles[0].position.X > (gamePlayArea.Width / 2 - Players[0].Vehicles[0].sprite.Width / 2 + 25))
                        {
                            Players[0].Vehicles[0].position.X -= 1;
                            Players[0].Vehicles[0].primaryWeapon.position.X -= 1;
                            Players[0].Vehicles[0].secondaryWeapon.position.X -= 1;
                            Players[0].Vehicles[0].secondaryWeapon.rotation = -MathHelper.PiOver2;
                            Players[0].Vehicles[0].primaryWeapon.rotation = -MathHelper.PiOver2;
                        }
                        // While groundLevel lies strictly between the two bounds used by the
                        // rising-ground step above, the tilt is undone at 0.015 rad a frame and
                        // the weapons swing back toward -π/2 with clamped mount positions.
                        if (groundLevel < seaGroundLevel && groundLevel > defaultGroundLevel)
                        {
                            Players[0].Vehicles[0].rotation = MathHelper.Clamp((Players[0].Vehicles[0].rotation) + .015f, -MathHelper.PiOver4, 0);
                            Players[0].Vehicles[0].primaryWeapon.rotation = MathHelper.Clamp((Players[0].Vehicles[0].primaryWeapon.rotation) + .02f, -MathHelper.Pi + MathHelper.PiOver4, 0 - MathHelper.PiOver2);
                            Players[0].Vehicles[0].secondaryWeapon.rotation = MathHelper.Clamp((Players[0].Vehicles[0].secondaryWeapon.rotation) + .02f, -MathHelper.Pi + MathHelper.PiOver4, 0 - MathHelper.PiOver2);  
                            Players[0].Vehicles[0].primaryWeapon.position.Y = MathHelper.Clamp(Players[0].Vehicles[0].primaryWeapon.position.Y + 3, Players[0].Vehicles[0].sprite.Width/4, Players[0].Vehicles[0].position.Y + 3);
                            Players[0].Vehicles[0].primaryWeapon.position.X = MathHelper.Clamp(Players[0].Vehicles[0].primaryWeapon.position.X + 3, Players[0].Vehicles[0].sprite.Width / 4, Players[0].Vehicles[0].position.X + Players[0].Vehicles[0].sprite.Width / 2 + 4);
                            Players[0].Vehicles[0].secondaryWeapon.position.Y = MathHelper.Clamp(Players[0].Vehicles[0].secondaryWeapon.position.Y + 3, Players[0].Vehicles[0].sprite.Height/4, Players[0].Vehicles[0].position.Y + 18);
                            Players[0].Vehicles[0].secondaryWeapon.position.X = MathHelper.Clamp(Players[0].Vehicles[0].secondaryWeapon.position.X + 3, Players[0].Vehicles[0].sprite.Width / 4, Players[0].Vehicles[0].position.X + Players[0].Vehicles[0].sprite.Width / 2 + 17);
                            // If the vehicle's bottom is below defaultGroundLevel, it is lifted 2
                            // pixels a frame, with the weapons lifted slightly more, so it rides
                            // up with the ground.
                            if (Players[0].Vehicles[0].position.Y + Players[0].Vehicles[0].sprite.Height > defaultGroundLevel)
                            {
                                    Players[0].Vehicles[0].position.Y -= 2;
                                    Players[0].Vehicles[0].primaryWeapon.position.Y -= 2.2f;
                                    Players[0].Vehicles[0].secondaryWeapon.position.Y -= 2.2f;
                               
                                Players[0].Vehicles[0].primaryWeapon.position.X -= 1;
                                Players[0].Vehicles[0].secondaryWeapon.position.X -= 1;
                            }

                        }
                    }
                    else if (Players[0].currentVehicle == 0)
                    {
                        // On level 10, slot 0 only parks at twice its sprite width from the left
                        // and drops to groundLevel; it is not tilted.
                        Players[0].currentVehicle = 0;
                        if ((int)Players[0].Vehicles[0].position.X < (Players[0].Vehicles[0].sprite.Width * 2))
                        {
                            Players[0].Vehicles[0].position.X += 1;
                            Players[0].Vehicles[0].primaryWeapon.position.X += 1;
                            Players[0].Vehicles[0].secondaryWeapon.position.X += 1;
                            Players[0].Vehicles[0].secondaryWeapon.rotation = -MathHelper.PiOver2;
                            Players[0].Vehicles[0].primaryWeapon.rotation = -MathHelper.PiOver2;
                        }

                        else if ((int)Players[0].Vehicles[0].position.X > (Players[0].Vehicles[0].sprite.Width * 2))
                        {
                            Players[0].Vehicles[0].position.X -= 1;
                            Players[0].Vehicles[0].primaryWeapon.position.X -= 1;
                            Players[0].Vehicles[0].secondaryWeapon.position.X -= 1;
                            Players[0].Vehicles[0].secondaryWeapon.rotation = -MathHelper.PiOver2;
                            Players[0].Vehicles[0].primaryWeapon.rotation = -MathHelper.PiOver2;
                        }

                        if ((int)Players[0].Vehicles[0].position.Y < (groundLevel - Players[0].Vehicles[0].sprite.Height))
                        {
                            Players[0].Vehicles[0].position.Y += 3;
                            Players[0].Vehicles[0].primaryWeapon.position.Y += 3;
                            Players[0].Vehicles[0].secondaryWeapon.position.Y += 3;
                            Players[0].Vehicles[0].secondaryWeapon.rotation = -MathHelper.PiOver2;
                            Players[0].Vehicles[0].primaryWeapon.rotation = -MathHelper.PiOver2;
                        }
                    }
                    else if (Players[0].currentVehicle == 3)
                    {
                        Players[0].currentVehicle = 3;
                        // Slot 3: while the transition panel is sliding (Y strictly between -290
                        // and -5), it sinks one pixel a frame with the panel.
                        if (transitionRect.Y > -290 && transitionRect.Y < -5)
                        {
                            Players[0].Vehicles[3].position.Y += 1;
                            Players[0].Vehicles[3].secondaryWeapon.position.Y += 1;
                            Players[0].Vehicles[3].primaryWeapon.position.Y += 1;
                        }
                        // Near the middle of the screen (panel X from Width/5 up to Width/2 plus
                        // half the sprite width) and with panel Y at most -5, it rises one pixel a
                        // frame and boostTimer gains half the frame time. When both this test and
                        // the one above pass, the two one-pixel moves cancel and it holds its
                        // height.
                        if (transitionRect.X <= (gamePlayArea.Width / 2 + Players[0].Vehicles[3].sprite.Width / 2) && transitionRect.Y <= -5 && transitionRect.X >= (gamePlayArea.Width/5))
                        { 
                                Players[0].Vehicles[3].position.Y -= 1;
                                Players[0].Vehicles[3].primaryWeapon.position.Y -= 1;
                                Players[0].Vehicles[3].secondaryWeapon.position.Y -= 1;
                                Players[0].Vehicles[3].secondaryWeapon.rotation = 0;
                                Players[0].Vehicles[3].primaryWeapon.rotation = 0;
                                Players[0].Vehicles[3].boostTimer += TimeSpan.FromSeconds(gameTime.ElapsedGameTime.TotalSeconds / 2);
                        }
                        else
                        {
                            // Otherwise it centres horizontally and falls 3 pixels a frame: to
                            // groundLevel once the panel is within the left quarter, otherwise to
                            // seaLevel. boostTimer drains here, so time added above runs back
                            // down.
                            if ((int)Players[0].Vehicles[3].position.X < (gamePlayArea.Width / 2 - Players[0].Vehicles[3].sprite.Width / 2))
                            {
                                Players[0].Vehicles[3].position.X += 1;
                                Players[0].Vehicles[3].primaryWeapon.position.X += 1;
                                Players[0].Vehicles[3].secondaryWeapon.position.X += 1;
                                Players[0].Vehicles[3].secondaryWeapon.rotation = 0;
                                Players[0].Vehicles[3].primaryWeapon.rotation = 0;
                            }
                            else if ((int)Players[0].Vehicles[3].position.X > (gamePlayArea.Width / 2 - Players[0].Vehicles[3].sprite.Width / 2))
                            {
                                Players[0].Vehicles[3].position.X -= 1;
                                Players[0].Vehicles[3].primaryWeapon.position.X -= 1;
                                Players[0].Vehicles[3].secondaryWeapon.position.X -= 1;
                                Players[0].Vehicles[3].secondaryWeapon.rotation = 0;
                                Players[0].Vehicles[3].primaryWeapon.rotation = 0;
                            }
                            if (transitionRect.X <= (gamePlayArea.Width / 4) && (int)Players[0].Vehicles[3].position.Y < (groundLevel - Players[0].Vehicles[3].sprite.Height))
                            {
                                Players[0].Vehicles[3].position.Y += 3;
                                Players[0].Vehicles[3].primaryWeapon.position.Y += 3;
                                Players[0].Vehicles[3].secondaryWeapon.position.Y += 3;
                                Players[0].Vehicles[3].secondaryWeapon.rotation = 0;
                                Players[0].Vehicles[3].primaryWeapon.rotation = 0;
                            }
                            else if ((int)Players[0].Vehicles[3].position.Y < (seaLevel - Players[0].Vehicles[3].sprite.Height))
                            {
                                Players[0].Vehicles[3].position.Y += 3;
                                Players[0].Vehicles[3].primaryWeapon.position.Y += 3;
                                Players[0].Vehicles[3].secondaryWeapon.position.Y += 3;
                                Players[0].Vehicles[3].secondaryWeapon.rotation = 0;
                                Players[0].Vehicles[3].primaryWeapon.rotation = 0;
                            }
                            if (Players[0].Vehicles[3].boostTimer.TotalSeconds > 0)
                            {
                                Players[0].Vehicles[3].boostTimer -= gameTime.ElapsedGameTime;
                            }
                        }
                    }

                    else if (Players[0].currentVehicle == 2)
                    {
                        // Slot 2 centres horizontally, moving only its secondary weapon with it.
                        // It rises toward half a sprite above seaLevel while the panel is high (Y
                        // at most -290), and sinks one pixel a frame while the panel slides.
                        Players[0].currentVehicle = 2;
                        if (Players[0].Vehicles[2].position.X < (gamePlayArea.Width / 2 - Players[0].Vehicles[2].sprite.Width / 2))
                        {
                            Players[0].Vehicles[2].position.X += 1;
                            Players[0].Vehicles[2].secondaryWeapon.position.X += 1;
                            Players[0].Vehicles[2].secondaryWeapon.rotation = 0;
                        }
                        else if (Players[0].Vehicles[2].position.X > (gamePlayArea.Width / 2 - Players[0].Vehicles[2].sprite.Width / 2))
                        {
                            Players[0].Vehicles[2].position.X -= 1;
                            Players[0].Vehicles[2].secondaryWeapon.position.X -= 1;
                            Players[0].Vehicles[2].secondaryWeapon.rotation = 0;
                        }
                        if (Players[0].Vehicles[2].position.Y > (seaLevel - Players[0].Vehicles[2].sprite.Height / 2) && transitionRect.Y <= -290)
                        {
                            Players[0].Vehicles[2].position.Y -= 1;
                            Players[0].Vehicles[2].secondaryWeapon.position.Y -= 1;
                        } 
                        if (transitionRect.Y > -290 && transitionRect.Y < -5)
                        {
                            Players[0].Vehicles[2].position.Y += 1;
                            Players[0].Vehicles[2].secondaryWeapon.position.Y += 1;
                        }
                        // When the transition panel nears the middle at its lowest Y, slot 2 is
                        // replaced: by slot 0 if that is alive, else by slot 1 if alive, else by
                        // slot 0 revived with health 10. The test uses slot 0's sprite width.
                        // Because currentVehicle changes, this branch does not run again.
                        if (transitionRect.X <= (gamePlayArea.Width / 2 + Players[0].Vehicles[0].sprite.Width / 2) && transitionRect.Y == -5)
                        {
                            if (Players[0].Vehicles[0].alive)
                            {
                                // Slot 0 arrives already tilted to -π/4 with weapons at -3π/4,
                                // matching the tilt the slot 0 branch applies. It is placed at
                                // player.position, with weapon mounts offset from its rect.
                                Players[0].Vehicles[0].rotation = -MathHelper.PiOver4;
                                Players[0].Vehicles[0].primaryWeapon.rotation = -MathHelper.Pi + MathHelper.PiOver4;
                                Players[0].Vehicles[0].secondaryWeapon.rotation = -MathHelper.Pi + MathHelper.PiOver4;

                                Players[0].Vehicles[Players[0].currentVehicle].isCurrentVehicle = false;
                                Players[0].Vehicles[0].isCurrentVehicle = true;

                                Players[0].Vehicles[0].position = Players[0].position;
                                Players[0].Vehicles[0].rect.X = (int)Players[0].position.X;
                                Players[0].Vehicles[0].rect.Y = (int)Players[0].position.Y;
                                AudioManager.PlayCue("explosion");
                                Players[0].Vehicles[0].primaryWeapon.position = new Vector2(Players[0].Vehicles[0].rect.X + Players[0].Vehicles[0].sprite.Width / 2 + 8, Players[0].Vehicles[0].rect.Y + 9);
                                Players[0].Vehicles[0].secondaryWeapon.position = new Vector2(Players[0].Vehicles[0].rect.X + Players[0].Vehicles[0].sprite.Width / 2 + 25, Players[0].Vehicles[0].rect.Y + 23);
                                Players[0].previousVehicle = Players[0].currentVehicle;
                                Players[0].currentVehicle = 0;
                                
                            }
                            else if (Players[0].Vehicles[1].alive)
                            {
                                // Slot 1 is placed the same way, but positions its weapons through
                                // MovePrimaryWeapon and MoveSecondaryWeapon instead of fixed
                                // offsets.
                                Players[0].Vehicles[Players[0].currentVehicle].isCurrentVehicle = false;
                                Players[0].Vehicles[1].isCurrentVehicle = true;

                                Players[0].Vehicles[1].position = Players[0].position;
                                Players[0].Vehicles[1].rect.X = (int)Players[0].position.X;
                                Players[0].Vehicles[1].rect.Y = (int)Players[0].position.Y;
                                AudioManager.PlayCue("explosion");
                                Players[0].Vehicles[1].MovePrimaryWeapon(Players[0].position);
                                Players[0].Vehicles[1].MoveSecondaryWeapon(Players[0].position);
                                Players[0].previousVehicle = Players[0].currentVehicle;
                                Players[0].currentVehicle = 1;
                            }
                            else
                            {
                                // With both slot 0 and slot 1 dead, slot 0 is marked alive with
                                // health 10 before the same tilted placement.
                                Players[0].Vehicles[0].rotation = -MathHelper.PiOver4;
                                Players[0].Vehicles[0].primaryWeapon.rotation = -MathHelper.Pi + MathHelper.PiOver4;
                                Players[0].Vehicles[0].secondaryWeapon.rotation = -MathHelper.Pi + MathHelper.PiOver4;
                                Players[0].Vehicles[0].alive = true;
                                Players[0].Vehicles[0].health = 10;
                                Players[0].Vehicles[Players[0].currentVehicle].isCurrentVehicle = false;
                                Players[0].Vehicles[0].isCurrentVehicle = true;

                                Players[0].Vehicles[0].position = Players[0].position;
                                Players[0].Vehicles[0].rect.X = (int)Players[0].position.X;
                                Players[0].Vehicles[0].rect.Y = (int)Players[0].position.Y;
                                AudioManager.PlayCue("explosion");
                                Players[0].Vehicles[0].primaryWeapon.position = new Vector2(Players[0].Vehicles[0].rect.X + Players[0].Vehicles[0].sprite.Width / 2 + 8, Players[0].Vehicles[0].rect.Y + 9);
                                Players[0].Vehicles[0].secondaryWeapon.position = new Vector2(Players[0].Vehicles[0].rect.X + Players[0].Vehicles[0].sprite.Width / 2 + 25, Players[0].Vehicles[0].rect.Y + 23);
                                Players[0].previousVehicle = Players[0].currentVehicle;
                                Players[0].currentVehicle = 0;
                            }
                        }
                    }
                }

                //Allow control during transition

                else if (canFireDuringTransition)
                {
                    // Each pad read copies the current state into previousgamePadState first; the
                    // edge tests below (pressed now, released before) depend on that order.
                    foreach (Player player in Players)
                    {
                        player.previousgamePadState = player.gamePadState;
                        player.gamePadState = GamePad.GetState(player.playerIndex);
                    }
                }

                //Full control
                else
                {
                    // Normal play reads every pad the same way. The locked branch above is the
                    // only path that skips the read, so button edges during the lock compare
                    // states from the last frame the pad was read.
                    foreach (Player player in Players)
                    {
                        player.previousgamePadState = player.gamePadState;
                        player.gamePadState = GamePad.GetState(player.playerIndex);
                    }
                    
                }


                #region Vehicle/Weapon update
                // Only a vehicle flagged isCurrentVehicle moves and runs its abilities, but every
                // vehicle's weapons keep timing and their projectiles keep updating. Shots already
                // fired by a vehicle that was switched away from therefore keep travelling.
                foreach (Player player in Players)
                {
                    foreach (Vehicle vehicle in player.Vehicles)
                    {
                        if (vehicle.isCurrentVehicle)
                        {
                            // This test is the exact negation of the lock used above: it passes
                            // outside a transition, before transitionTime, or once firing is
                            // re-enabled.
                            if (!(transition) || !(gamespan.TotalSeconds >= transitionTime) || canFireDuringTransition)
                            {
                                vehicle.RotatePrimaryWeapon(player.gamePadState);
                                vehicle.RotateSecondaryWeapon(player.gamePadState);
                                // After bossTime, Boss.bossBarrier replaces gamePlayArea.Width as
                                // MoveVehicle's second argument.
                                if (gamespan.TotalSeconds > bossTime)
                                {
                                    if (Boss.spawn)
                                    {
                                        // On level 10, vehicle id 0 gets special limits. Below
                                        // seaLevel on screen (larger Y) it moves normally.
                                        // Otherwise it may only move when X is under 340, or
                                        // between 620 minus its width and 810, since && binds
                                        // tighter than || here; in that case it is given seaLevel
                                        // for both level arguments.
                                        if (vehicle.id == 0 && level == 10)
                                        {
                                            if (vehicle.position.Y > seaLevel)
                                            {
                                                vehicle.MoveVehicle(player.gamePadState, Boss.bossBarrier, seaLevel, groundLevel);
                                            }
                                            else
                                            {
                                                if(vehicle.position.X < 340 ||  vehicle.position.X > (620 - vehicle.sprite.Width) && vehicle.position.X < 810)
                                                vehicle.MoveVehicle(player.gamePadState, Boss.bossBarrier, seaLevel, seaLevel);
                                            }
                                        }
                                        else
                                        {
                                            vehicle.MoveVehicle(player.gamePadState, Boss.bossBarrier, seaLevel, groundLevel);
                                        }
                                    }
                                    else
                                    {
                                        // Before the boss spawns on level 10, vehicle id 0 is
                                        // given seaLevel for both level arguments.
                                        if (vehicle.id == 0 && level == 10)
                                        {
                                            vehicle.MoveVehicle(player.gamePadState, Boss.bossBarrier, seaLevel, seaLevel);
                                        }
                                        else
                                        {
                                            vehicle.MoveVehicle(player.gamePadState, Boss.bossBarrier, seaLevel, groundLevel);
                                        }
                                    }
                                }
                                else
                                {
                                    vehicle.MoveVehicle(player.gamePadState, gamePlayArea.Width, seaLevel, groundLevel);
                                }
                                // Weapons are re-anchored to the vehicle after it moves.
                                vehicle.MovePrimaryWeapon(vehicle.position);
                                vehicle.MoveSecondaryWeapon(vehicle.position);
                            }

                            // The collision rect, player.position and the bubble follow the
                            // current vehicle every frame, even while movement is locked. The
                            // vehicle-switching code later places a newly chosen vehicle at
                            // player.position.
                            vehicle.rect = new Rectangle((int)vehicle.position.X,
                                (int)vehicle.position.Y, vehicle.sprite.Width, vehicle.sprite.Height);
                            player.position = vehicle.position;
                            player.bubble.position = player.position + vehicle.center;
                            player.bubble.rect = new Rectangle((int)player.bubble.position.X - (int)player.bubble.center.X, 
                                (int)player.bubble.position.Y - (int)player.bubble.center.Y, player.bubble.sprite.Width, player.bubble.sprite.Height);

                            // Abilities are chosen by the vehicle's name string, and each cast
                            // assumes that name matches the object's runtime type. Dead vehicles
                            // get no ability update.
                            if (!(transition) || !(gamespan.TotalSeconds >= transitionTime) || canFireDuringTransition)
                            {
                                if (vehicle.name.Equals("Tank") && vehicle.alive)
                                {
                                    UpdateTankAbilities(player.gamePadState, (Tank)vehicle);
                                }

                                if (vehicle.name.Equals("Helicopter") && vehicle.alive)
                                {
                                    UpdateHelicopterAbilities(player.gamePadState, (Helicopter)vehicle);
                                }

                                if (vehicle.name.Equals("Hovercraft") && vehicle.alive)
                                {
                                    UpdateHovercraftAbilities(player.gamePadState, (Hovercraft)vehicle);
                                }

                                if (vehicle.name.Equals("Sub") && vehicle.alive)
                                {
                                    UpdateSubAbilities(player.gamePadState, (Sub)vehicle);
                                }
                            }
                        }

                        foreach (Weapon weapon in vehicle.Weapons)
                        {
                            weapon.timeToFire += gameTime.ElapsedGameTime;
                            UpdateProjectile(player, weapon);
                        }
                    }
                    // The nuke weapon belongs to the player rather than to a vehicle, so it is
                    // updated once per player.
                    UpdateProjectile(player, player.nukeWeapon);
                }
                // Each enemy group has its own spawn timer in timespaners. The timers advance only
                // while Players[0].nukeSpan is under 25 seconds, so a longer nuke span freezes
                // spawning until it drains below 25.
                for (int i = 0; i < timespaners.Length; i++)
                {
                    if(Players[0].nukeSpan.TotalSeconds < TimeSpan.FromSeconds(25).TotalSeconds)
                    timespaners[i] += gameTime.ElapsedGameTime;
                }

                // For each enemy, a living one runs its abilities. A dead one may respawn when
                // gamespan is inside either of its two spawn windows and its group's timer has
                // reached deployRate.
                for (int i = 0; i < enemies.Length; i++)
                {
                    foreach (Enemy enemy in enemies[i])
                    {
                        if (enemy.alive)
                        {
                            UpdateEnemyAbilities(enemy);
                        }
                        if ((gamespan.TotalSeconds >= enemy.startSpawnTime && gamespan.TotalSeconds <= enemy.endSpawnTime) ||
                            (gamespan.TotalSeconds >= enemy.startSpawnTime2 && gamespan.TotalSeconds <= enemy.endSpawnTime2))
                        {
                            // The group timer is reset only when an enemy actually comes alive, so
                            // at most one enemy per group spawns per deployRate seconds. For
                            // example, with deployRate 2, a group with three dead enemies brings
                            // them back one every 2 s.
                            if (timespaners[i].TotalSeconds >= enemy.deployRate)
                            {
                                if (!enemy.alive)
                                {
                                    // Flippable enemies take a coin toss. A flipped one starts a
                                    // sprite width left of the screen, and a flipped
                                    // stickBattleShip moves its weapon to its top centre. An
                                    // unflipped one keeps the position it already holds.
                                    if (enemy.canFlip)
                                    {
                                        double flip = random.NextDouble();
                                        if (flip < .5)
                                        {
                                            enemy.flip = true;

                                            enemy.position.X = -enemy.sprite.Width;
                                            if (enemy.primaryWeapon.hasWeaponSprite)
                                            {
                                                if (enemy.name.Equals("stickBattleShip"))
                                                {
                                                    enemy.primaryWeapon.position = new Vector2(enemy.position.X + enemy.sprite.Width / 2, enemy.position.Y);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            enemy.flip = false;
                                        }
                                    }

                                    // A stickMan spawns only on frames where viewportRect1.X is
                                    // exactly 0. Until then it stays dead, and the unreset timer
                                    // lets it spawn on the next such frame.
                                    if (enemy.name.Equals("stickMan") && viewportRect1.X == 0)
                                    {
                                        enemy.primaryWeapon.position = new Vector2(enemy.position.X + 10, enemy.position.Y + 31);

                                        enemy.alive = true;
                                    }

                                    else if (!enemy.name.Equals("stickMan"))
                                    {
                                        // A stickParatrooper gets a random X between
                                        // enemyLowerBounds and enemyUpperBounds, taken as
                                        // fractions of the play-area width; bounds of 0.2 and 0.8
                                        // on an 800 width give 160 to 640. Its weapon sits 33
                                        // pixels to its right.
                                        if (enemy.name.Equals("stickParatrooper"))
                                        {
                                            enemy.position.X = (int)MathHelper.Lerp(gamePlayArea.Width * enemy.enemyLowerBounds,
                                            gamePlayArea.Width * enemy.enemyUpperBounds, (float)random.NextDouble());
                                            enemy.primaryWeapon.position.X = enemy.position.X + 33;
                                        }

                                        enemy.alive = true;
                                    }
                                    // Air enemies get a random Y the same way, from fractions of
                                    // the play-area height. A stickCopterGunner's weapon is then
                                    // placed at a fixed (70, 35) offset from it.
                                    if (enemy.name.Equals("stickPlane") ||
                                       enemy.name.Equals("stickBomber") || enemy.name.Equals("stickCopter") ||
                                       enemy.name.Equals("stickCopterGunner") || enemy.name.Equals("copterKiller"))
                                    {

                                        enemy.position.Y = MathHelper.Lerp(gamePlayArea.Height * enemy.enemyLowerBounds,
                                        gamePlayArea.Height * enemy.enemyUpperBounds, (float)random.NextDouble());
                                        if (enemy.name.Equals("stickCopterGunner"))
                                        {
                                            enemy.primaryWeapon.position = new Vector2(enemy.position.X + 70, enemy.position.Y + 35);
                                        }
                                    }


                                    // Subtracting the timer from itself zeroes it, which starts
                                    // the wait for this group's next spawn.
                                    if (enemy.alive)
                                        timespaners[i] -= timespaners[i];
                                }
                            }
                        }

                           


                        // Enemy weapon timers and projectiles update whether the enemy is alive or
                        // not, so its shots finish their flight after it dies.
                        foreach (Weapon weapon in enemy.Weapons)
                        {
                            weapon.timeToFire += gameTime.ElapsedGameTime;
                        }
                        UpdateEnemyProjectile(enemy);
                    }
                }
                // The boss runs its abilities only while alive, but from bossTime onward its
                // weapon timers and projectiles update every frame.
                if (gamespan.TotalSeconds >= bossTime)
                {
                    if (Boss.alive)
                    {
                        UpdateEnemyAbilities(Boss);
                    }
                    foreach (Weapon weapon in Boss.Weapons)
                    {
                        weapon.timeToFire += gameTime.ElapsedGameTime;
                    }
                    UpdateEnemyProjectile(Boss);
                }
                #endregion

                #region UpDating bullet and player stuff
                // Pickups: each live upgrade object that has scrolled fully off the left edge is
                // reset. One that overlaps the player's current vehicle, tested pixel by pixel, is
                // applied to that player and then reset.
                foreach (Player player in Players)
                {
                    foreach (UpgradeObject[] upgradeObjectType in upgradeObjects)
                    {
                        foreach (UpgradeObject specialUpgradeObject in upgradeObjectType)
                        {
                            if (specialUpgradeObject.alive)
                            {
                                if (specialUpgradeObject.position.X + specialUpgradeObject.sprite.Width <= 0)
                                {
                                    // Ammo and nuke pickups have their parachute state restored
                                    // before a reset, both here and when collected.
                                    if (specialUpgradeObject.description.Equals("ammoUpgrade") || specialUpgradeObject.description.Equals("nukeUpgrade"))
                                    {
                                        specialUpgradeObject.usingParachute = true;
                                        specialUpgradeObject.groundedBITACH = false;
                                    }
                                    ResetObject(specialUpgradeObject);
                                }
                                if (specialUpgradeObject.description.Equals("ammoUpgrade") || specialUpgradeObject.description.Equals("nukeUpgrade"))
                                {
                                    // Ammo and nuke pickups count as falling while their Y is
                                    // above seaLevel minus the falling texture height plus 15.
                                    // While falling, the falling texture's pixel data is used for
                                    // the overlap test.
                                    if (specialUpgradeObject.position.Y < seaLevel - specialUpgradeObject.fallingTexture.Height + 15)
                                    {
                                        if (IntersectPixels(specialUpgradeObject.rect, specialUpgradeObject.textureDataFalling,
                                                player.Vehicles[player.currentVehicle].rect, player.Vehicles[player.currentVehicle].textureData))
                                        {
                                            // The first nuke pickup stops rumble and shows a
                                            // warning popup. ScreenManager.seenNuke then stays
                                            // set, so later pickups skip the popup.
                                            if (specialUpgradeObject.description.Equals("nukeUpgrade"))
                                            {
                                                if (ScreenManager.seenNuke == false)
                                                {
                                                    Players[0].vibrationTimer = TimeSpan.Zero;
                                                    GamePad.SetVibration(Players[0].playerIndex, 0, 0);
                                                    ScreenManager.AddScreen(new PopUpScreen("PopUps\\getNukeWarning"));
                                                    ScreenManager.seenNuke = true;
                                                }
                                            }
                                            specialUpgradeObject.getUpgrade(player, gameType);
                                            specialUpgradeObject.usingParachute = true;
                                            specialUpgradeObject.groundedBITACH = false;
                                            ResetObject(specialUpgradeObject);
                                        }
                                    }
                                    else
                                    {
                                        // Once landed, the ordinary texture's pixel data is tested
                                        // instead.
                                        if (IntersectPixels(specialUpgradeObject.rect, specialUpgradeObject.textureData,
                                               player.Vehicles[player.currentVehicle].rect, player.Vehicles[player.currentVehicle].textureData))
                                        {
                                            if (specialUpgradeObject.description.Equals("nukeUpgrade"))
                                            {
                                                if (ScreenManager.seenNuke == false)
                                                {
                                                    Players[0].vibrationTimer = TimeSpan.Zero;
                                                    GamePad.SetVibration(Players[0].playerIndex, 0, 0);
                                                    ScreenManager.AddScreen(new PopUpScreen("PopUps\\getNukeWarning"));
                                                    ScreenManager.seenNuke = true;
                                                }
                                            }
                                            specialUpgradeObject.getUpgrade(player, gameType);
                                            specialUpgradeObject.usingParachute = true;
                                            specialUpgradeObject.groundedBITACH = false;
                                            ResetObject(specialUpgradeObject);
                                        }
                                    }
                                }//Code for all upgrades except nuke and ammo
                                else
                                {
                                    // All other pickups use their ordinary texture only. The first
                                    // airstrike pickup shows its own one-time warning, tracked by
                                    // ScreenManager.seenAirStrike.
                                    if (IntersectPixels(specialUpgradeObject.rect, specialUpgradeObject.textureData,
                                               player.Vehicles[player.currentVehicle].rect, player.Vehicles[player.currentVehicle].textureData))
                                    {
                                        if (specialUpgradeObject.description.Equals("airStrikeUpgrade"))
                                        {
                                            if (ScreenManager.seenAirStrike == false)
                                            {
                                                Players[0].vibrationTimer = TimeSpan.Zero;
                                                GamePad.SetVibration(Players[0].playerIndex, 0, 0);
                                                ScreenManager.AddScreen(new PopUpScreen("PopUps\\getAirStrikeWarning"));
                                                ScreenManager.seenAirStrike = true;
                                            }
                                        }
                                        specialUpgradeObject.getUpgrade(player, gameType);
                                        ResetObject(specialUpgradeObject);
                                    }

                                }
                            }
                        }//End upgrade objct foreach 
                    }
                    // Nuke launch: on a fresh Y press, with at least one nuke in stock and the
                    // first nuke projectile not alive, that projectile is started and the stock
                    // drops by one, clamped to 0..3. The clamp also caps the stock, so 5 becomes
                    // 3. Both branches of the level test perform the same two steps.
                    if (player.gamePadState.Buttons.Y == ButtonState.Pressed && player.previousgamePadState.Buttons.Y == ButtonState.Released && !(player.nukeUpgrades <= 0) && !(player.nukeWeapon.projectiles[0].alive))
                    {
                        AudioManager.PlayNuke("nuke");
                        if (level == 6 || (level == 8 && transition))
                        {
                            player.nukeWeapon.projectiles[0].alive = true;
                            player.nukeUpgrades = (int)MathHelper.Clamp(player.nukeUpgrades - 1, 0, 3);
                        }
                        else
                        {
                            player.nukeWeapon.projectiles[0].alive = true;
                            player.nukeUpgrades = (int)MathHelper.Clamp(player.nukeUpgrades - 1, 0, 3);
                        }
                    }

                    // Nuke countdown: before bossTime, the nuke background scrolls with the
                    // terrain one pixel a frame and the span drains at frame rate. The span is cut
                    // to zero once the background has scrolled its full width off screen.
                    if (player.nukeSpan.TotalSeconds > 0)
                    {
                        if (gamespan.TotalSeconds < bossTime)
                        {
                            player.nukeBackground.position.X -= 1;
                            player.nukeSpan -= gameTime.ElapsedGameTime;
                            if (player.nukeBackground.position.X <= -player.nukeBackground.sprite.Width)
                            {
                                player.nukeSpan = TimeSpan.Zero;
                                player.nukeBackground.alive = false;
                            }
                        }
                        else
                        {
                            // After bossTime with the boss spawned, the span drains three
                            // frame-times per frame (two here plus one below) and the background
                            // stays still, so 9 s of span lasts about 3 s. Before the boss spawns,
                            // the background scrolls and the span drains once per frame.
                            if (Boss.spawn)
                            {
                                player.nukeSpan -= gameTime.ElapsedGameTime;
                                player.nukeSpan -= gameTime.ElapsedGameTime;
                                
                            }
                            else
                            {
                                player.nukeBackground.position.X -= 1;
                            }
                            player.nukeSpan -= gameTime.ElapsedGameTime;
                        }
                    }
                    else
                    {
                        // With no span left, the nuke background is hidden.
                        player.nukeBackground.alive = false;
                    }
                    // Airstrike launch: on a fresh X press, with stock left and no strike firing,
                    // a 10 s firing window and a 15 s total active time start. The stock drops by
                    // one, clamped to 0..3.
                    if (player.gamePadState.Buttons.X == ButtonState.Pressed && player.previousgamePadState.Buttons.X == ButtonState.Released && !(player.airStrikeUpgrades <= 0) && player.airStrikeTimeSpan.TotalSeconds <= 0)
                    {
                        player.airStrikeTimeSpan = TimeSpan.FromSeconds(10);
                        player.airStrikeDoneSpan = TimeSpan.FromSeconds(15);
                        player.airStrikeUpgrades = (int)MathHelper.Clamp(player.airStrikeUpgrades - 1, 0, 3);
                    }
                    #region Airstrike code
                    // While the strike is active, every airstrike weapon updates its projectiles,
                    // but it fires only during the first 10 s. The remaining 5 s only move shots
                    // already fired.
                    if (player.airStrikeDoneSpan.TotalSeconds > 0)
                    {
                        foreach (Weapon weapon in player.AirStrikeWeapons)
                        {
                            if (player.airStrikeTimeSpan.TotalSeconds > 0)
                            {
                                weapon.timeToFire += gameTime.ElapsedGameTime;
                                FireProjectile(weapon);
                            }
                            UpdateProjectile(player, weapon);

                        }
                        player.airStrikeTimeSpan -= gameTime.ElapsedGameTime;
                        player.airStrikeDoneSpan -= gameTime.ElapsedGameTime;
                        // The airstrike sound and a 1.5 s rumble at 0.75 trigger once per even
                        // whole-seconds value of the firing span. isPlayingAirstrike is cleared
                        // after playing and re-armed during an odd second. Starting from 10 s,
                        // this plays at 8.x, 6.x, 4.x, 2.x and 0.x seconds left, five times in
                        // all.
                        if (player.airStrikeTimeSpan.Seconds % 2 == 0 && player.isPlayingAirstrike && player.airStrikeTimeSpan.TotalSeconds > 0)
                        {
                            AudioManager.PlayAirStrike("airstrike");
                            
                            Players[0].vibrationIntensity = .75f;
                            Players[0].vibrationTimer = TimeSpan.FromSeconds(1.5); 
                            
                            player.isPlayingAirstrike = false;
                        }
                        else if (player.airStrikeTimeSpan.Seconds % 2 != 0)
                        {
                            player.isPlayingAirstrike = true;
                        }
                    }
                    else
                    {
                        // Outside a strike, both spans are held at zero and the sound flag is
                        // armed for the next strike.
                        player.airStrikeTimeSpan = TimeSpan.Zero;
                        player.airStrikeDoneSpan = TimeSpan.Zero;
                        player.isPlayingAirstrike = true;
                    }
                    #endregion
                }

                // Called once per frame, after every player's pickup, nuke and airstrike handling.
                UpdateUpgrades();

                // Bullet holes scroll with the terrain one pixel a frame while displayTimeAmount
                // is positive, except after bossTime once the boss has spawned, when the terrain
                // is still. Expired holes are parked at (-500, -500), off screen. Their display
                // time is not reduced in this loop.
                BulletHoleDisplay[] holes = bulletHoles;
                foreach (BulletHoleDisplay bulletHole in holes)
                {
                    if (bulletHole.displayTimeAmount.TotalSeconds > 0)
                    {
                        if (gamespan.TotalSeconds > bossTime)
                        {
                            if (Boss.spawn)
                            {
                                //Do nothing
                            }
                            else
                            {
                                bulletHole.displayPosition.X -= 1;
                            }
                        }
                        else
                        {
                            bulletHole.displayPosition.X -= 1;
                        }
                    }
                    else
                    {
                        bulletHole.displayPosition = new Vector2(-500, -500);
                    }
                }
                #endregion

                #region Vehicle Switching
                // D-pad switching: Up, Left, Right and Down select slots 0 to 3 on a fresh press,
                // if that slot is not already current, is alive and is enabled in
                // activateVehicles. The else-if chain allows at most one D-pad switch per frame,
                // and unlike the shoulder buttons it sits outside the transition-lock test.
                foreach (Player player in Players)
                {
                    if (player.gamePadState.DPad.Up == ButtonState.Pressed && player.previousgamePadState.DPad.Up == ButtonState.Released && !(player.Vehicles[0] == player.Vehicles[player.currentVehicle]) && player.Vehicles[0].alive && player.activateVehicles[0])
                    {

                        // The new vehicle takes over at player.position with its rect synced to
                        // match, its weapons are re-anchored and the engine cue changes to its
                        // audioCue.
                        player.Vehicles[player.currentVehicle].isCurrentVehicle = false;
                        player.Vehicles[0].isCurrentVehicle = true;

                        player.Vehicles[0].position = player.position;
                        player.Vehicles[0].rect.X = (int)player.position.X;
                        player.Vehicles[0].rect.Y = (int)player.position.Y;
                        AudioManager.PlayCue("explosion");
                        player.Vehicles[0].MovePrimaryWeapon(player.position);
                        player.Vehicles[0].MoveSecondaryWeapon(player.position);
                        player.previousVehicle = player.currentVehicle;
                        player.currentVehicle = 0;
                        AudioManager.PlayVehicleCue(player.Vehicles[player.currentVehicle].audioCue);
                    }
                    else if (player.gamePadState.DPad.Left == ButtonState.Pressed && player.previousgamePadState.DPad.Left == ButtonState.Released && !(player.Vehicles[1] == player.Vehicles[player.currentVehicle]) && player.Vehicles[1].alive && player.activateVehicles[1])
                    {
                        player.Vehicles[player.currentVehicle].isCurrentVehicle = false;
                        player.Vehicles[1].isCurrentVehicle = true;

                        player.Vehicles[1].position = player.position;
                        player.Vehicles[1].rect.X = (int)player.position.X;
                        player.Vehicles[1].rect.Y = (int)player.position.Y;
                        AudioManager.PlayCue("explosion");
                        player.Vehicles[1].MovePrimaryWeapon(player.position);
                        player.Vehicles[1].MoveSecondaryWeapon(player.position);
                        player.previousVehicle = player.currentVehicle;
                        player.currentVehicle = 1;
                        AudioManager.PlayVehicleCue(player.Vehicles[player.currentVehicle].audioCue);
                    }
                    else if (player.gamePadState.DPad.Right == ButtonState.Pressed && player.previousgamePadState.DPad.Right == ButtonState.Released && !(player.Vehicles[2] == player.Vehicles[player.currentVehicle]) && player.Vehicles[2].alive && player.activateVehicles[2])
                    {
                        player.Vehicles[player.currentVehicle].isCurrentVehicle = false;
                        player.Vehicles[2].isCurrentVehicle = true;

                        player.Vehicles[2].position = player.position;
                        player.Vehicles[2].rect.X = (int)player.position.X;
                        player.Vehicles[2].rect.Y = (int)player.position.Y;
                        AudioManager.PlayCue("explosion");
                        player.Vehicles[2].MovePrimaryWeapon(player.position);
                        player.Vehicles[2].MoveSecondaryWeapon(player.position);
                        player.previousVehicle = player.currentVehicle;
                        player.currentVehicle = 2;
                        AudioManager.PlayVehicleCue(player.Vehicles[player.currentVehicle].audioCue);
                    }
                    else if (player.gamePadState.DPad.Down == ButtonState.Pressed && player.previousgamePadState.DPad.Down == ButtonState.Released && !(player.Vehicles[3] == player.Vehicles[player.currentVehicle]) && player.Vehicles[3].alive && player.activateVehicles[3])
                    {
                        player.Vehicles[player.currentVehicle].isCurrentVehicle = false;
                        player.Vehicles[3].isCurrentVehicle = true;

                        player.Vehicles[3].position = player.position;
                        player.Vehicles[3].rect.X = (int)player.position.X;
                        player.Vehicles[3].rect.Y = (int)player.position.Y;
                        AudioManager.PlayCue("explosion");
                        player.Vehicles[3].MovePrimaryWeapon(player.position);
                        player.Vehicles[3].MoveSecondaryWeapon(player.position);
                        player.previousVehicle = player.currentVehicle;
                        player.currentVehicle = 3;
                        AudioManager.PlayVehicleCue(player.Vehicles[player.currentVehicle].audioCue);
                    }
                    // The shoulder buttons are ignored while the transition lock holds.
                    if (!canFireDuringTransition && (gamespan.TotalSeconds >= transitionTime) && transition)
                    {
                        //Don't allow next/previous vehicle input during transition
                    }

                    else
                    {
                        // Right shoulder steps forward through slots 0 to 3, wrapping from 3 to 0
                        // and skipping slots that are dead or not activated. For example, from
                        // slot 1 with slot 2 inactive and slot 3 dead, it lands on 0.
                        if (player.gamePadState.Buttons.RightShoulder == ButtonState.Pressed && player.previousgamePadState.Buttons.RightShoulder == ButtonState.Released)
                        {
                            int next;
                            if (player.currentVehicle == 3)
                            {
                                next = 0;
                            }
                            else
                            {
                                next = player.currentVehicle + 1;
                            }
                            // The search needs at least one slot that is alive and activated. When
                            // only the current slot qualifies, the search comes back to it and the
                            // test below makes no switch.
                            while(!(player.Vehicles[next].alive) || !(player.activateVehicles[next]))
                            {
                                if (next == 3)
                                {
                                    next = 0;
                                }
                                else
                                {
                                    next++;
                                }
                            }
                            // Here currentVehicle changes before the isCurrentVehicle flags are
                            // updated, so the old slot is cleared through previousVehicle.
                            if (player.Vehicles[next].alive && !(player.Vehicles[next] == player.Vehicles[player.currentVehicle]) && player.activateVehicles[next])
                            {
                                player.previousVehicle = player.currentVehicle;
                                player.currentVehicle = next;
                                AudioManager.PlayVehicleCue(player.Vehicles[player.currentVehicle].audioCue);

                                player.Vehicles[player.previousVehicle].isCurrentVehicle = false;
                                player.Vehicles[player.currentVehicle].isCurrentVehicle = true;
                                
                                player.Vehicles[player.currentVehicle].position = player.position;
                                player.Vehicles[player.currentVehicle].rect.X = (int)player.position.X;
                                player.Vehicles[player.currentVehicle].rect.Y = (int)player.position.Y;
                                AudioManager.PlayCue("explosion");
                                player.Vehicles[player.currentVehicle].MovePrimaryWeapon(player.position);
                                player.Vehicles[player.currentVehicle].MoveSecondaryWeapon(player.position);
                            }
                        }
                        // Left shoulder mirrors this search backwards, wrapping from 0 to 3.
                        if (player.gamePadState.Buttons.LeftShoulder == ButtonState.Pressed && player.previousgamePadState.Buttons.LeftShoulder == ButtonState.Released)
                        {
                            int next;
                            if (player.currentVehicle == 0)
                            {
                                next = 3;
                            }
                            else
                            {
                                next = player.currentVehicle - 1;
                            }
                            while (!(player.Vehicles[next].alive) || !(player.activateVehicles[next]))
                            {
                                if (next == 0)
                                {
                                    next = 3;
                                }
                                else
                                {
                                    next--;
                                }
                            }
                            if (player.Vehicles[next].alive && !(player.Vehicles[next] == player.Vehicles[player.currentVehicle]) && player.activateVehicles[next])
                            {
                                player.previousVehicle = player.currentVehicle;
                                player.currentVehicle = next;
                                AudioManager.PlayVehicleCue(player.Vehicles[player.currentVehicle].audioCue);

                                player.Vehicles[player.previousVehicle].isCurrentVehicle = false;
                                player.Vehicles[player.currentVehicle].isCurrentVehicle = true;

                                player.Vehicles[player.currentVehicle].position = player.position;
                                player.Vehicles[player.currentVehicle].rect.X = (int)player.position.X;
                                player.Vehicles[player.currentVehicle].rect.Y = (int)player.position.Y;
                                AudioManager.PlayCue("explosion");
                                player.Vehicles[player.currentVehicle].MovePrimaryWeapon(player.position);
                                player.Vehicles[player.currentVehicle].MoveSecondaryWeapon(player.position);
                            }
                        }
                    }
                    // When the current vehicle's health reaches 0, it is marked dead and the loop
                    // switches to each slot that is alive and activated in turn. It does not stop
                    // at the first, so the highest such slot ends up current: with slots 1 and 3
                    // available it switches to 1 and then to 3, playing the explosion cue twice.
                    // With none available, the dead vehicle stays current and the game-over check
                    // fires on the next call.
                    if (player.Vehicles[player.currentVehicle].health <= 0)
                    {
                        player.Vehicles[player.currentVehicle].alive = false;
                        for (int i = 0; i < 4; i++)
                        {
                            if (player.activateVehicles[i] && player.Vehicles[i].alive)
                            {
                                player.Vehicles[player.currentVehicle].isCurrentVehicle = false;
                                player.Vehicles[i].isCurrentVehicle = true;

                                player.Vehicles[i].position = player.position;
                                player.Vehicles[i].rect.X = (int)player.position.X;
                                player.Vehicles[i].rect.Y = (int)player.position.Y;
                                AudioManager.PlayCue("explosion");
                                player.Vehicles[i].MovePrimaryWeapon(player.position);
                                player.Vehicles[i].MoveSecondaryWeapon(player.position);
                                player.previousVehicle = player.currentVehicle;
                                player.currentVehicle = i;
                                AudioManager.PlayVehicleCue(player.Vehicles[player.currentVehicle].audioCue);
                            }
                        }
                    }
                }
                // Low-health pulse: at or below 10% of maxHealth (5 for a maxHealth of 50), a 0.1
                // s rumble at 0.4 is renewed every frame during even whole seconds of gamespan.
                // The pad therefore rumbles for one second and rests the next.
                if (Players[0].Vehicles[Players[0].currentVehicle].health <= (Players[0].Vehicles[Players[0].currentVehicle].maxHealth * .10))
                {
                    if ((int)gamespan.TotalSeconds % 2 == 0)
                    {
                        Players[0].vibrationIntensity = .4f;
                        Players[0].vibrationTimer = TimeSpan.FromSeconds(.1);
                    }
                }
                #endregion

                // Levels 3, 5 and 7 each show a one-time warning popup 2 seconds in, with rumble
                // stopped first. The seen flags on ScreenManager keep each popup from showing
                // again.
                if (level == 3 && gamespan.TotalSeconds > 2 && ScreenManager.seenHeli == false)
                {
                    Players[0].vibrationTimer = TimeSpan.Zero;
                    GamePad.SetVibration(Players[0].playerIndex, 0, 0);
                    ScreenManager.AddScreen(new PopUpScreen("PopUps\\getHeliWarning"));
                    ScreenManager.seenHeli = true;
                }
                if (level == 5 && gamespan.TotalSeconds > 2 && ScreenManager.seenSub == false)
                {
                    Players[0].vibrationTimer = TimeSpan.Zero;
                    GamePad.SetVibration(Players[0].playerIndex, 0, 0);
                    ScreenManager.AddScreen(new PopUpScreen("PopUps\\getSubWarning"));
                    ScreenManager.seenSub = true;
                }
                if (level == 7 && gamespan.TotalSeconds > 2 && ScreenManager.seenHover == false)
                {
                    Players[0].vibrationTimer = TimeSpan.Zero;
                    GamePad.SetVibration(Players[0].playerIndex, 0, 0);
                    ScreenManager.AddScreen(new PopUpScreen("PopUps\\getHoverWarning"));
                    ScreenManager.seenHover = true;
                }
            }
        } //End function
        #endregion
    }
}
