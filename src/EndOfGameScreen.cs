/*
 * Shows the results of a finished level. The screen draws a title naming the level and difficulty,
 * the player's score and kill totals, and achievement rows that appear one after another as a
 * timer runs. Pressing A either loads the upgrade menu or, on level 10, saves a high score and
 * moves on to a story screen. When no storage device is connected, it first opens the storage
 * selector, and CallBack finishes the same save and move. Draw raises playerSignedOut when the
 * active gamer is gone, and the next HandleInput returns to the main menu with a pop-up.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;
namespace TankGameSpace
{
    class EndOfGameScreen : MenuScreen
    {
        ContentManager content;

        Texture2D backgroundTexture;
        Texture2D pressStartTexture;
        string backgroundTextureName;
        string[] musicCues = new[] { "", "level1", "level1", "level1", "level1", "level1", "level1", "level1", "level1", "level1", "level1" };

        NetworkSession session;
        string gameType;
        int gameLevel;
        /// <summary>
        /// Counts time since construction and is advanced in Update. Draw compares it against
        /// thresholds from 1 to 3 seconds to reveal the achievement rows one at a time.
        /// </summary>
        TimeSpan animationTimer;
        /// <summary>
        /// Every score, achievement amount and game type this screen shows or saves is read from
        /// this instance, which is created in the constructor.
        /// </summary>
        public GameplayScreen gameplay;
        public EndOfGameScreen(string textureName, NetworkSession session, string gameType, int gameLevel)
        {
            this.session = session;
            this.gameType = gameType;
            this.gameLevel = gameLevel;
            gameplay = new GameplayScreen();
            this.backgroundTextureName = textureName;

            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
            this.animationTimer = new TimeSpan();

        }
        public override void LoadContent()
        {
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");
            // Built here because it reads ScreenManager, which the constructor never touches.
            // modeDiff is indexed by the current mode, so level 3 reads "Level 3 - " plus that
            // mode's name plus " Complete!".
            this.menuTitle = "Level " + gameLevel + " - " + ScreenManager.modeDiff[ScreenManager.mode] + " Complete!";
            backgroundTexture = content.Load<Texture2D>(backgroundTextureName);
            pressStartTexture = content.Load<Texture2D>("continue");
        }

        public override void UnloadContent()
        {
            content.Unload();
        }

        public override void HandleInput(InputState input)
        {

            if (input.MenuCancel)
            {
            }

            if (input.MenuA)
            {
                // Only level 10 saves a high score. Every other level loads the upgrade menu and
                // passes gameLevel unchanged.
                if (gameLevel == 10)
                {
                    // Without a connected device, the selector opens asynchronously and nothing
                    // else happens on this press; CallBack completes the save once a device is
                    // chosen.
                    if (ScreenManager.StorageDevice == null || !ScreenManager.StorageDevice.IsConnected)
                    {
                        Guide.BeginShowStorageDeviceSelector(CallBack, null);
                    }
                    else if (ScreenManager.StorageDevice != null && ScreenManager.StorageDevice.IsConnected)
                    {
                        // The four survival game types save under the current survival-mode name,
                        // and single player saves under the difficulty name. Any other type saves
                        // nothing but still advances.
                        if (gameplay.getGametype().Equals("survivalTank") || gameplay.getGametype().Equals("survivalHelicopter") || gameplay.getGametype().Equals("survivalSub") || gameplay.getGametype().Equals("survivalHovercraft"))
                        {
                            // Saves player 0's score under the gamertag of the gamer signed in on
                            // the active controller.
                            ScreenManager.SaveHighScores(gameplay.getPlayer()[0].score, Gamer.SignedInGamers[ScreenManager.activeControllerIndex].Gamertag, this.ScreenManager.modeSurvival[this.ScreenManager.survivalMode]);

                        }
                        else if (gameplay.getGametype().Equals("singleplayer"))
                        {
                            ScreenManager.SaveHighScores(gameplay.getPlayer()[0].score, Gamer.SignedInGamers[ScreenManager.activeControllerIndex].Gamertag, this.ScreenManager.modeDiff[ScreenManager.mode]);
                        } 
                        else{
                        }
                        // Incremented before the story screen is built, so finishing level 10
                        // passes 11 to it.
                        gameLevel++;
                        // The stack is emptied first, so the story screen is added with nothing
                        // beneath it.
                        this.ScreenManager.RemoveAllScreens();
                        this.ScreenManager.AddScreen(new StoryLineScreen(session, gameType, gameLevel, true, false));
                    }
                }
                else
                {
                    LoadingScreen.Load(this.ScreenManager, true, new GameScreen[] { new UpgradeMenuScreen("Sprites\\UpgradeMenuBackground", session, gameType, gameLevel) });
                }
            }
            // Set by Draw when the gamer on the active controller is no longer found among the
            // signed-in gamers.
            if (this.playerSignedOut)
            {
          
                // Even levels are the ones whose results list a boss row, so the boss cue is
                // stopped there. Odd levels stop the regular music cue.
                if (this.gameLevel % 2 == 0)
                {
                    if (AudioManager.GetBossMusicCue().IsPlaying)
                    {
                        AudioManager.GetBossMusicCue().Stop(AudioStopOptions.AsAuthored);
                    }
                    else
                    {
                    }
                    // Content is released by hand before the screen leaves. The sign-out pop-up is
                    // added after the main menu.
                    this.UnloadContent();
                    ScreenManager.RemoveScreen(this);
                    ScreenManager.AddScreen(new MainMenuScreen());
                    ScreenManager.AddScreen(new PopUpScreen("PopUps\\signOutPopUp"));
                }
                else
                {
                    if (AudioManager.GetMusicCue().IsPlaying)
                    {
                        AudioManager.GetMusicCue().Stop(AudioStopOptions.AsAuthored);
                    }
                    else
                    {
                    }
                    this.UnloadContent();
                    ScreenManager.RemoveScreen(this);
                    ScreenManager.AddScreen(new MainMenuScreen());
                    ScreenManager.AddScreen(new PopUpScreen("PopUps\\signOutPopUp"));
                }

            }
        }
        /// <summary>
        /// Completion handler for the selector opened in HandleInput. If a device is connected, it
        /// first loads the stored high scores, then saves and advances just as HandleInput's
        /// connected branch does. If no device was chosen, or the device is disconnected, the
        /// screen stays and A can be pressed again.
        /// </summary>
        public void CallBack(IAsyncResult result)
        {
 
            // A null or unfinished result leaves the earlier device in place, and the checks below
            // then run on that device.
            if (result != null && result.IsCompleted)
            {
                // Set the storage device.
                ScreenManager.StorageDevice = Guide.EndShowStorageDeviceSelector(result);
            }

            if (ScreenManager.StorageDevice != null)
            {
                if (ScreenManager.StorageDevice.IsConnected)
                {
                    ScreenManager.LoadHighScores();
                    if (gameplay.gameType.Equals("survivalTank") || gameplay.gameType.Equals("survivalHelicopter") || gameplay.gameType.Equals("survivalSub") || gameplay.gameType.Equals("survivalHovercraft"))
                    {
                        ScreenManager.SaveHighScores(gameplay.getPlayer()[0].score, Gamer.SignedInGamers[ScreenManager.activeControllerIndex].Gamertag, this.ScreenManager.modeSurvival[this.ScreenManager.survivalMode]);

                    }
                    else if (gameplay.gameType.Equals("singleplayer"))
                    {
                        ScreenManager.SaveHighScores(gameplay.getPlayer()[0].score, Gamer.SignedInGamers[ScreenManager.activeControllerIndex].Gamertag, this.ScreenManager.modeDiff[ScreenManager.mode]);
                    }
                    else
                    {
                    }
                    gameLevel++;
                    this.ScreenManager.RemoveAllScreens();
                    this.ScreenManager.AddScreen(new StoryLineScreen(session, gameType, gameLevel, true, false));
                }
            }
            else
            {
            }

        }
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Passing false keeps this screen from transitioning off when another screen is added
            // over it.
            base.Update(gameTime, otherScreenHasFocus, false);

            // Grows on every update, even while inactive, so the rows keep appearing behind
            // covering screens.
            animationTimer += gameTime.ElapsedGameTime;

            // Music follows focus: it pauses when IsActive is false and resumes once the screen is
            // active again.
            if (IsActive)
            {
                
                if (AudioManager.GetMusicCue().IsPaused)
                {
                    AudioManager.ResumeMusic();
                }
            }
            else
            {
                if (AudioManager.GetMusicCue().IsPlaying)
                {
                    AudioManager.PauseMusic();
                }
            }
        }
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewPort = ScreenManager.GraphicsDevice.Viewport;
            SpriteFont titleFont = ScreenManager.TitleFont;
            SpriteFont font = ScreenManager.Font;

            float lineSpace = font.LineSpacing;

            // Squaring the transition position eases the slide. At position 0.5 the title sits 25
            // pixels above its resting Y of 80.
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            Rectangle fullscreen = new Rectangle(0, 0, viewPort.Width, viewPort.Height);
            byte fadeTextAlpha = TransitionAlpha;


            // Alpha blending is used here, unlike on the plain background screen, so the continue
            // prompt and text blend over the image.
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
            spriteBatch.Draw(backgroundTexture, fullscreen, new Color(fadeTextAlpha, fadeTextAlpha, fadeTextAlpha));

            // Press Start to start
            spriteBatch.Draw(pressStartTexture, new Vector2(viewPort.Width / 2, viewPort.Height - pressStartTexture.Height - 7),
              null, new Color(fadeTextAlpha, (fadeTextAlpha), (fadeTextAlpha)),
              0.0f, new Vector2(pressStartTexture.Width / 2, pressStartTexture.Height / 2), 1.0f, SpriteEffects.None, 0.0f);

            //Player and Score
            String playerName = "";
            // The check uses the active controller's index, but the displayed name uses player 0's
            // index. When the check fails, the name stays empty and playerSignedOut is raised for
            // HandleInput.
            if (Gamer.SignedInGamers.Contains(Gamer.SignedInGamers[ScreenManager.activeControllerIndex]))
            {
                playerName = Gamer.SignedInGamers[gameplay.getPlayer()[0].playerIndex].Gamertag;
            }
            else
            {
                playerSignedOut = true;
            }
            // Each following row sits one font line lower. Stats start at x 250, achievement
            // labels at x 300, and amounts 500 pixels to the right of the labels.
            Vector2 namePosition = new Vector2(200, 180);
            spriteBatch.DrawString(font, playerName, namePosition, Color.Black);

            String score = "Score: " + gameplay.getPlayer()[0].score;
            Vector2 scorePosition = new Vector2(250, namePosition.Y + lineSpace);
            spriteBatch.DrawString(font, score, scorePosition, Color.Black);

            //Total Killed
            String totalEnemiesKilled = "Total Enemies Killed: " + gameplay.getPlayer()[0].totalEnemiesKilled;
            Vector2 totalEnemiesKilledPos = new Vector2(510, scorePosition.Y);
            spriteBatch.DrawString(font, totalEnemiesKilled, totalEnemiesKilledPos, Color.Black);

            String totalAchievementPoints = "Total Achievement Points Earned: " + gameplay.getPlayer()[0].achievementPoints;
            Vector2 totalAchievementPointsPos = new Vector2(250, scorePosition.Y + lineSpace);
            spriteBatch.DrawString(font, totalAchievementPoints, totalAchievementPointsPos, Color.Black);
            //Medals Earned
            Color achievementTextColor = Color.Black;
            Vector2 levelCompletedPos = new Vector2(300, totalAchievementPointsPos.Y + lineSpace);
            // Rows appear half a second apart: level completed at 1 s, kill percentage at 1.5 s,
            // all enemies at 2 s, untouchable at 2.5 s, and the boss row at 3 s.
            if (animationTimer.TotalSeconds >= 1)
            {
                spriteBatch.DrawString(font, "  - Level Completed", levelCompletedPos, achievementTextColor);
                // Level completion is always drawn as earned, as the amount over itself.
                spriteBatch.DrawString(font, gameplay.getPlayer()[0].levelAchievementAmount + "/" + gameplay.getPlayer()[0].levelAchievementAmount, new Vector2(levelCompletedPos.X + 500f, levelCompletedPos.Y), achievementTextColor);
            }

            // Subtracting 2 pixels packs the achievement rows slightly tighter than the font's
            // line spacing.
            Vector2 killPercentPos = new Vector2(300, levelCompletedPos.Y + lineSpace - 2f);
            if (animationTimer.TotalSeconds >= 1.5)
            {
                string percentToEarn ="";
                // Modes 0, 1 and 2 label thresholds of 60, 70 and 80 percent; any other mode
                // leaves the label empty. Whichever label shows, the earned figure below depends
                // on got80Percent.
                if (ScreenManager.mode == 0)
                {
                    percentToEarn = "  - Kill Percentage above 60%";

                }
                if (ScreenManager.mode == 1)
                {
                    percentToEarn = "  - Kill Percentage above 70%";
                }
                if (ScreenManager.mode == 2)
                {
                    percentToEarn = "  - Kill Percentage above 80%";
                }
                spriteBatch.DrawString(font, percentToEarn, killPercentPos, achievementTextColor);
                // Unearned rows show 0 over the amount, and earned rows show the amount over
                // itself.
                if (gameplay.getPlayer()[0].got80Percent == false)
                {
                    spriteBatch.DrawString(font, "0/" + gameplay.getPlayer()[0].percentAchievementAmount, new Vector2(killPercentPos.X + 500f, killPercentPos.Y), achievementTextColor);
                }
                else
                {
                    spriteBatch.DrawString(font, gameplay.getPlayer()[0].percentAchievementAmount + "/" + gameplay.getPlayer()[0].percentAchievementAmount, new Vector2(killPercentPos.X + 500f, killPercentPos.Y), achievementTextColor);
                }
            }

            Vector2 allEnemiesDestroyedPos = new Vector2(300, killPercentPos.Y + lineSpace - 2f);
            if (animationTimer.TotalSeconds >= 2)
            {
                spriteBatch.DrawString(font, "  - All Enemies Destroyed", allEnemiesDestroyedPos , achievementTextColor);
                // Earned only when the gameplay screen reports zero undestroyed enemies.
                if (gameplay.getTotalUndestroyedEnemies() != 0)
                {
                    spriteBatch.DrawString(font, "0/" + gameplay.getPlayer()[0].allEnemiesAchievementAmount, new Vector2(allEnemiesDestroyedPos.X + 500f, allEnemiesDestroyedPos.Y), achievementTextColor);
                }
                else
                {
                    spriteBatch.DrawString(font, gameplay.getPlayer()[0].allEnemiesAchievementAmount + "/" + gameplay.getPlayer()[0].allEnemiesAchievementAmount, new Vector2(allEnemiesDestroyedPos.X + 500f, allEnemiesDestroyedPos.Y), achievementTextColor);
                }
            }
            Vector2 untouchablePos = new Vector2(300, allEnemiesDestroyedPos.Y + lineSpace - 2f);
            if (animationTimer.TotalSeconds >= 2.5)
            {
                spriteBatch.DrawString(font, "  - Untouchable", untouchablePos , achievementTextColor);
                if (gameplay.getPlayer()[0].untouchable == false)
                {
                    spriteBatch.DrawString(font, "0/" + gameplay.getPlayer()[0].untouchableAchievementAmount, new Vector2(untouchablePos.X + 500f, untouchablePos.Y), achievementTextColor);
                }
                else
                {
                    spriteBatch.DrawString(font, gameplay.getPlayer()[0].untouchableAchievementAmount + "/" + gameplay.getPlayer()[0].untouchableAchievementAmount, new Vector2(untouchablePos.X + 500f, untouchablePos.Y), achievementTextColor);
                }
            
            }
            // The boss row needs an even level and at least 3 seconds. It sits one spaced line
            // below Untouchable, with its amount at the same 500-pixel offset.
            if (gameLevel % 2 == 0 && animationTimer.TotalSeconds >= 3)
            {
                spriteBatch.DrawString(font, "  - Boss Destroyed!", new Vector2(300, untouchablePos.Y + lineSpace - 2f), achievementTextColor);
                spriteBatch.DrawString(font, gameplay.getPlayer()[0].bossAchievementAmount + "/" + gameplay.getPlayer()[0].bossAchievementAmount, new Vector2(untouchablePos.X + 500f, untouchablePos.Y + lineSpace - 2f), achievementTextColor);
            
            }
            // Draw the screen manager title



            Vector2 titlePosition = new Vector2(spriteBatch.GraphicsDevice.Viewport.Width / 2, 80);

            // Half the measured size as origin centres the title on x equal to half the viewport
            // width.
            Vector2 titleOrigin = titleFont.MeasureString(menuTitle) / 2;
            // Black whose alpha follows TransitionAlpha, so the title fades in step with the
            // background.
            Color titleColor = new Color(Color.Black.R, Color.Black.G, Color.Black.B, TransitionAlpha);

            float titleScale = 1.0f;

            titlePosition.Y -= transitionOffset * 100;

            spriteBatch.DrawString(titleFont, menuTitle, titlePosition, titleColor, 0, titleOrigin, titleScale, SpriteEffects.None, 0);

            spriteBatch.End();
        }


    }
}
