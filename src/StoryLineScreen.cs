/*
 * Shows a level's story pages or the how-to-play pages, then hands control to the next screen.
 * LoadContent uses the level index to choose a row of background paths, plays cutscene music and
 * builds the mission text. Update runs a countdown that reveals the text row by row. HandleInput
 * advances storyScreenCounter and leaves once it reaches the page count. Draw shows the page at
 * that counter, so LoadContent must run before Update, HandleInput or Draw. Levels 0 and 12 are
 * how-to-play pages with no timer; odd levels 1 to 11 get timed mission text.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Net;

namespace TankGameSpace
{
    class StoryLineScreen : GameScreen
    {
        ContentManager content;
        /// <summary>
        /// Indexed by level, so only levels 0 to 12 are valid; any other level throws in
        /// LoadContent when the row is read.
        /// </summary>
        string[][] textureLocations = new string[13][];
        Texture2D[] backgroundTextures;
        int level;
        Texture2D nextButtonTexure;
        Texture2D pictureTexture;
        /// <summary>
        /// Index of the background page being shown. HandleInput increments it, and the screen
        /// removes itself when it equals backgroundTextures.Length.
        /// </summary>
        int storyScreenCounter;
        /// <summary>
        /// Update latches these flags to true as the timer crosses each threshold, and nothing
        /// resets them, so a row stays drawn once it has appeared.
        /// </summary>
        bool printRow0 = false, printRow1 = false, printRow2 = false, printRow3 = false,
             printRow4 = false, printRow5 = false;

        // constructor
        public StoryLineScreen(NetworkSession session, string gameType, int level, bool fullScreen, bool isPopUp)
        {
            this.level = level;
            this.session = session;
            this.gameType = gameType;
            this.fullScreen = fullScreen;
            IsPopup = isPopUp;
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
            storyScreenCounter = 0;
            // Field initializers run before the constructor body, so the per-level arrays declared
            // below are already filled when they are stored here.
            textureLocations[0] = lvl0StoryLine; //how to play text
            textureLocations[1] = lvl1StoryLine;
            textureLocations[2] = lvl2StoryLine;
            textureLocations[3] = lvl3StoryLine;
            textureLocations[4] = lvl4StoryLine;
            textureLocations[5] = lvl5StoryLine;
            textureLocations[6] = lvl6StoryLine;
            textureLocations[7] = lvl7StoryLine;
            textureLocations[8] = lvl8StoryLine;
            textureLocations[9] = lvl9StoryLine;
            textureLocations[10] = lvl10StoryLine;
            textureLocations[11] = lvl11StoryLine;
            textureLocations[12] = pauseMenuHowToPlay; //how to play on pause menu
        }

        string[] lvl0StoryLine = new string[] 
        { 
            "StoryLines\\HowToPlay\\HTP_0", 
            "StoryLines\\HowToPlay\\HTP_1"
        };

        string[] lvl1StoryLine = new string[] 
        { 
            "Sprites\\blankpaper_background",
            "StoryLines\\lvl1\\lvl1_3"
        };

        string[] lvl2StoryLine = new string[]
        {
            "StoryLines\\lvl2\\lvl2_3"
        };

        string[] lvl3StoryLine = new string[]
        {
            "Sprites\\blankpaper_background",
            "StoryLines\\lvl3\\lvl3_3"
        };

        string[] lvl4StoryLine = new string[]
        {
            "StoryLines\\lvl4\\lvl4_3"
        };

        string[] lvl5StoryLine = new string[]
        {
            "Sprites\\blankpaper_background",
            "StoryLines\\lvl5\\lvl5_3"           
        };

        string[] lvl6StoryLine = new string[]
        {
            "StoryLines\\lvl6\\lvl6_3"
        };

        string[] lvl7StoryLine = new string[]
        {
            "Sprites\\blankpaper_background",
            "StoryLines\\lvl7\\lvl7_3"
        };

        string[] lvl8StoryLine = new string[]
        {
            "StoryLines\\lvl8\\lvl8_3"
        };

        string[] lvl9StoryLine = new string[]
        {
            "Sprites\\blankpaper_background",
            "StoryLines\\lvl9\\lvl9_3"
        };

        string[] lvl10StoryLine = new string[]
        {
            "StoryLines\\lvl10\\lvl10_3"
        };

        string[] lvl11StoryLine = new string[]
        {
            "Sprites\\blankpaper_background",
            "StoryLines\\lvl11\\lvl11_3"
        };

        string[] pauseMenuHowToPlay = new string[]
        {
            "StoryLines\\HowToPlay\\HTP_2", 
            "StoryLines\\HowToPlay\\HTP_3"
        };

        /// <summary>
        /// Indexed by level, but read only for the odd levels 1 to 11, so entry 0 is never played
        /// and level 12 needs no entry.
        /// </summary>
        string[] storyMusicCues = new string[]
        {
            "", "cutscene1b", "level1", "cutscene3", "level1", "cutscene5", "level1", "cutscene7", "level1", "cutscene9", "level1", "cutscene11"
        };

        //will determine how long text is on the screen: minimum time
        private TimeSpan storyTimer;

        /// <summary>
        /// Filled in LoadContent rather than here because some lines embed gamerTag, which is known
        /// only then. Draw reads entries 0 to 5 of an odd level, so each of those arrays needs at
        /// least six lines.
        /// </summary>
        string[][] storyText = new string[12][];

        /// <summary>
        /// Loaded for every level, including 0 and 12, so each name here must be a loadable asset
        /// even though Draw shows the picture only on odd levels.
        /// </summary>
        private string[] pictureTextureNames = new string[] 
        {
            "blank", 
            "Enemies\\Boss\\lvl10Boss\\lorddoublehockeysticks_small",
            "blank",
            "Vehicles\\Heli\\heli_color",
            "blank",
            "Vehicles\\Sub\\sub_color",
            "blank",
            "Vehicles\\Hovercraft\\hover_color",
            "blank",
            "blank",
            "blank",
            "Enemies\\Boss\\lvl10Boss\\lorddoublehockeysticksDEAD",
            "blank"
        };

        protected Vector2 textPosition;

        /// <summary>
        /// These are the centre points of the pictures, because Draw uses half the texture size as
        /// the origin; the scales below follow the same level index.
        /// </summary>
        private Vector2[] picturePositions = new Vector2[]
        {
            new Vector2(0, 0), new Vector2(1075, 420), 
            new Vector2(0, 0), new Vector2(1000, 495),
            new Vector2(0, 0), new Vector2(1085, 520),
            new Vector2(0, 0), new Vector2(850, 500),
            new Vector2(0, 0), 
            new Vector2(0, 0), 
            new Vector2(0, 0),
            new Vector2(800, 475), new Vector2(0, 0)
        };

        private float[] pictureScales = new float[]
        {
            1f, 1f, 1f, 1.3f, 1f, 1.3f, 1f, 1.4f, 1f, 1f, 1f, 0.8f, 1f
        };

        /// <summary>
        /// Stays null unless a signed-in gamer is found; concatenating null into the story text
        /// adds nothing.
        /// </summary>
        public string gamerTag;

        private bool fullScreen;
        private SpriteFont textFont;

        public override void LoadContent()
        {
            // Creates the content manager only once, so a second LoadContent call reuses it and
            // UnloadContent releases everything loaded through it.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            // Top-left corner of the first text row; Draw places the other rows relative to it.
            textPosition = new Vector2(175, 185);

            // One texture per path for this level, and this length is the number of pages MenuA
            // steps through; for example, level 3 has two pages.
            backgroundTextures = new Texture2D[textureLocations[level].Length];

            for (int i = 0; i < backgroundTextures.Length; i++)
            {
                backgroundTextures[i] = content.Load<Texture2D>(textureLocations[level][i]);
            }

            pictureTexture = content.Load<Texture2D>(pictureTextureNames[level]);
            nextButtonTexure = content.Load<Texture2D>("continue");

            textFont = ScreenManager.Font;

            // For story levels, the music that is already playing is lowered to -6 through its
            // "Volume" cue variable so the cutscene stands out. The boss cue on level 11 is
            // changed without checking that it is playing.
            if (level != 0 && level != 12)
            {
                if (AudioManager.GetMusicCue().IsPlaying)
                {
                    AudioManager.GetMusicCue().SetVariable("Volume", -6f);
                }

                if (AudioManager.GetUpgradeMusicCue() != null)
                {
                    if (AudioManager.GetUpgradeMusicCue().IsPlaying)
                    {
                        AudioManager.GetUpgradeMusicCue().SetVariable("Volume", -6f);
                    }
                }

                if (level == 11)
                {
                    AudioManager.GetBossMusicCue().SetVariable("Volume", -6f);
                }

                // Only odd levels start a cutscene cue, at the volume chosen by the menu's music
                // volume index.
                if (level == 1 || level == 3 || level == 5 || level == 7 || level == 9 || level == 11)
                {
                    AudioManager.PlayCutSceneCue(storyMusicCues[level], ScreenManager.volumeLevels[ScreenManager.musicVolume]);
                }
            }

            storyTimer = new TimeSpan();

            // Odd levels get 3.5 seconds before input is accepted, and the rows are revealed
            // during that time. Other levels start at zero, so input and the continue button work
            // at once.
            if (level == 1 || level == 3 || level == 5 || level == 7 || level == 9 || level == 11)
            {
                storyTimer = TimeSpan.FromSeconds(3.5);
            }
            else
            {
                storyTimer = TimeSpan.FromSeconds(0);
            }

            // Reads the gamertag only when the active controller's gamer is in the signed-in
            // collection; otherwise gamerTag keeps its earlier value.
            if (Gamer.SignedInGamers.Contains(Gamer.SignedInGamers[ScreenManager.activeControllerIndex]))
            {
                gamerTag = Gamer.SignedInGamers[ScreenManager.activeControllerIndex].Gamertag;
            }

            // Entries for even levels are blank, and only odd levels draw their text, so these
            // rows are never shown.
            storyText[0] = new string[]
            {
                ""
            };

            storyText[1] = new string[]
            {
                "The World is under attack! Stick Figures are revolting due to their",
                "commrades being killed during the game known as 'Hangman'.",
                "It is up to you " + gamerTag + " to find and defeat the",
                "stick figure's leader Lord Double Hockey Sticks!!!",
                "Your first mission is to locate Area 51 and acquire your first upgrade!",
                "Good Luck!"
            };

            storyText[2] = new string[]
            {
                "",
                "",
                "",
                "",
                "",
                ""
            };

            storyText[3] = new string[]
            {
                "Congratulations!  Helicopter upgrade acquired!",
                "The first of Lord Double Hockey Sticks' minions is defeated!",
                "Your next mission is to acquire your next upgrade in New Orleans.",
                "Hurry! The Stick Figure Army is increasing!",
                "They MUST BE STOPPED!",
                ""

            };

            storyText[4] = new string[]
            {
                "",
                "",
                "",
                "",
                "",
                ""
            };

            storyText[5] = new string[]
            {
                "Congratulations! Sub upgrade acquired!",
                "The Stick Figures are beginning to show weakness.",
                "Your next mission is to locate the final upgrade in the swamps of ",
                "Florida. Be Careful, intelligence reports that the Stick Figures",
                "have begun to tame wild beasts to aid their cause.",
                "Good Luck!"
            };

            storyText[6] = new string[]
            {
                "",
                "",
                "",
                "",
                "",
                ""
            };

            storyText[7] = new string[]
            {
                "Congratulations! Hovercraft upgrade acquired!",
                "Lord Double Hockey Sticks is getting desperate!",
                "You must hurry to Washington D.C., the President has",
                "been taken CAPTIVE!!!",
                "Good Luck " + gamerTag + " !",
                ""
            };

            storyText[8] = new string[]
            {
                "",
                "",
                "",
                "",
                "",
                ""
            };

            storyText[9] = new string[]
            {
                "Congratulations!  The President is safe once again and the",
                "United States is in your debt.  Intelligence has determined the ",
                "location of Lord Double Hockey Sticks' hideout to be Niagra Falls. You",
                "must fight your way to his fortress and destroy him once and for all!",
                "Good Luck!",
                ""

            };

            storyText[10] = new string[]
            {
                "",
                "",
                "",
                "",
                "",
                ""
            };

            storyText[11] = new string[]
            {
                "Congratulations! The world is safe once again!",
                "Without their leader, the Stick Figures will be easily defeated.",
                "Good Work " + gamerTag + "!",
                "",
                "",
                ""
            };

          }

        public override void UnloadContent()
        {
            // Releases every asset this screen loaded through its own content manager.
            content.Unload();
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                           bool coveredByOtherScreen)
        {
            // Counts down by the frame time and keeps going below zero; the checks below only
            // compare TotalSeconds.
            storyTimer -= gameTime.ElapsedGameTime;

            // The rows appear 0.5 seconds apart. Starting from 3.5, row 0 appears after 0.5
            // seconds and row 5 after 3 seconds. On levels whose timer starts at 0, every flag
            // becomes true on the first frame.
            if (storyTimer.TotalSeconds < 3)
            {
                printRow0 = true;
            }

            if (storyTimer.TotalSeconds < 2.5)
            {
                printRow1 = true;
            }

            if (storyTimer.TotalSeconds < 2)
            {
                printRow2 = true;
            }

            if (storyTimer.TotalSeconds < 1.5)
            {
                printRow3 = true;
            }

            if (storyTimer.TotalSeconds < 1)
            {
                printRow4 = true;
            }

            if (storyTimer.TotalSeconds < .5)
            {
                printRow5 = true;
            }

            // The covered flag is always passed as false, so the base update never treats this
            // screen as covered by another screen.
            base.Update(gameTime, otherScreenHasFocus, false);
            
        }

        public override void HandleInput(InputState input)
        {
            // Story levels accept MenuA only after the countdown reaches zero, the same moment
            // Draw shows the continue button; how-to-play levels accept it at any time.
            if (input.MenuA && storyTimer.TotalSeconds <= 0 && level > 0 && level != 12)
            {
                storyScreenCounter++;
            }

            if (input.MenuA && (level == 0 || level == 12))
            {
                storyScreenCounter++;
            }

            // On level 1, MenuB skips the story. It stops the cutscene, restores the music volume
            // from the settings table and goes back to the main menu.
            if (level == 1)
            {
                if (input.MenuB)
                {
                    if (AudioManager.GetCutSceneCue().IsPlaying)
                    {
                        AudioManager.GetCutSceneCue().Stop(AudioStopOptions.AsAuthored);
                    }

                    AudioManager.GetMusicCue().SetVariable("Volume", ScreenManager.volumeLevels[ScreenManager.musicVolume]);
                    ScreenManager.RemoveScreen(this);
                    ScreenManager.AddScreen(new MainMenuScreen());
                }
            }

            if (level == 0 && input.MenuB)
            {
                ScreenManager.RemoveScreen(this);
            }

            // In survival mode the how-to-play pages lead straight into gameplay; the next check
            // also matches level 0 and removes the screen a second time.
            if (level == 0 && storyScreenCounter == backgroundTextures.Length &&
                gameType.Equals("survivalmode"))
            {
                ScreenManager.RemoveScreen(this);
                LoadingScreen.Load(ScreenManager, true, new GameScreen[] { new GameplayScreen(session, gameType, level) });
            }

            // After the last page, how-to-play screens just close and reveal whatever is beneath
            // them. After its last page, level 11 goes to the credits, and every other story level
            // loads gameplay for the same level.
            if ((level == 0 || level == 12) && storyScreenCounter == backgroundTextures.Length)
            {
                ScreenManager.RemoveScreen(this);
            }
            else
            {
                if (storyScreenCounter == backgroundTextures.Length)
                {
                    if (level == 11)
                    {
                        ScreenManager.RemoveScreen(this);
                        ScreenManager.AddScreen(new CreditsScreen("Sprites\\CreditsScreen"));
                    }
                    else
                    {
                        ScreenManager.RemoveScreen(this);
                        LoadingScreen.Load(ScreenManager, true, new GameScreen[] { new GameplayScreen(session, gameType, level) });

                    }
                }
            }

            // Leaving the first page ends the cutscene music, because the text and picture are
            // drawn only on page 0.
            if (storyScreenCounter > 0 && (level == 1 || level == 3 || level == 5 || level == 7 || level == 9 || level == 11))
            {
                if (AudioManager.GetCutSceneCue().IsPlaying)
                {
                    AudioManager.GetCutSceneCue().Stop(AudioStopOptions.AsAuthored);
                }
            }

            // Sign-out check: this does nothing while the active controller's gamer is still
            // signed in, and otherwise sets playerSignedOut.
            if (Gamer.SignedInGamers.Contains(Gamer.SignedInGamers[ScreenManager.activeControllerIndex]))
            {
            }
            else
            {
                playerSignedOut = true;

            }

            // On a story level, a sign-out stops both cues, unloads this screen's content, returns
            // to the main menu and shows the sign-out popup on top of it.
            if (playerSignedOut && level != 0)
            {
                AudioManager.GetCutSceneCue().Stop(AudioStopOptions.AsAuthored);
                AudioManager.GetMusicCue().Stop(AudioStopOptions.AsAuthored);
                this.UnloadContent();
                ScreenManager.RemoveScreen(this);
                ScreenManager.AddScreen(new MainMenuScreen());
                ScreenManager.AddScreen(new PopUpScreen("PopUps\\signOutPopUp"));
            }
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Rectangle viewportSize = new Rectangle(0, 0, viewport.Width, viewport.Height);
            // TransitionAlpha is used as a grey level, so the background fades in from black as
            // the screen transitions on.
            byte fade = TransitionAlpha;
            
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

            if (!fullScreen)
            {
                // In windowed mode the page is drawn in a fixed 960x540 rectangle at (144,125); in
                // full screen it is stretched over the whole viewport.
                Rectangle bgBorders = new Rectangle(144, 125, 960, 540);
                spriteBatch.Draw(backgroundTextures[storyScreenCounter], bgBorders, new Color(fade, fade, fade));
            }
            else
            {
                spriteBatch.Draw(backgroundTextures[storyScreenCounter], viewportSize, new Color(fade, fade, fade));
            }
            
            if (level != 0 && level != 12 && storyTimer.TotalSeconds <= 0)
            {
                // The button is centred at three quarters of the width minus 100, and half its
                // height below the bottom edge minus its height. For a 1280x720 viewport and a
                // 64-pixel button, that is (860, 688).
                spriteBatch.Draw(nextButtonTexure, new Vector2((viewport.Width/4) * 3 - 100, viewport.Height  - nextButtonTexure.Height + 32),
                                null, new Color(fade, fade, fade), 0f, new Vector2(nextButtonTexure.Width / 2, 
                                    nextButtonTexure.Height / 2), 1f, 
                                    SpriteEffects.None, 0f);
            }

            // Text, title and picture appear only on the first page of the odd levels, which is
            // the page the timer was counting for.
            if (storyScreenCounter == 0 && (level == 1 || level == 3 || level == 5 || level == 7 || level == 9 || level == 11))
            {

                if (printRow0)
                {
                    spriteBatch.DrawString(textFont, storyText[level][0], textPosition, Color.Black);
                }
                if (printRow1)
                {
                    // Row n sits at 2n line spacings down minus 5n pixels. With a LineSpacing of
                    // 20, row 1 is at Y = 185 + 40 - 5 = 220.
                    spriteBatch.DrawString(textFont, storyText[level][1], 
                                           new Vector2(textPosition.X, 
                                           textPosition.Y + textFont.LineSpacing * 2 - 5), Color.Black);
                }
                if (printRow2)
                {
                    spriteBatch.DrawString(textFont, storyText[level][2],
                                           new Vector2(textPosition.X,
                                           textPosition.Y + textFont.LineSpacing * 4 - 10), Color.Black);
                }

                if (printRow3)
                {
                    spriteBatch.DrawString(textFont, storyText[level][3],
                                           new Vector2(textPosition.X,
                                           textPosition.Y + textFont.LineSpacing * 6 - 15), Color.Black);
                }

                if (printRow4)
                {
                    spriteBatch.DrawString(textFont, storyText[level][4],
                                           new Vector2(textPosition.X,
                                           textPosition.Y + textFont.LineSpacing * 8 - 20), Color.Black);
                }

                if (printRow5)
                {
                    spriteBatch.DrawString(textFont, storyText[level][5],
                                           new Vector2(textPosition.X,
                                           textPosition.Y + (textFont.LineSpacing * 10) - 25), Color.Black);
                }


                // Squaring TransitionPosition eases the slide. The title moves up by 100 times
                // that square, so at a transition position of 0.5 it sits 25 pixels above its
                // resting height of 80.
                float x = (float)Math.Pow(TransitionPosition, 2);
                string title = "Your Mission";
                Vector2 titlePosition = new Vector2(spriteBatch.GraphicsDevice.Viewport.Width / 2, 80);
                Vector2 titleOrigin = ScreenManager.TitleFont.MeasureString(title) / 2;
                // Only the title's alpha follows the transition; its colour stays black.
                Color titleColor = new Color(Color.Black.R, Color.Black.G, Color.Black.B, TransitionAlpha);
                float titleScale = 1f;

                titlePosition.Y -= x * 100;

                spriteBatch.DrawString(ScreenManager.TitleFont, title, titlePosition, titleColor, 0,
                                     titleOrigin, titleScale, SpriteEffects.None, 0);

                // The picture appears at 1.5 seconds left, which is together with row 3, and is
                // drawn centred on its position at the level's scale.
                if (storyTimer.TotalSeconds <= 1.5)
                {
                    spriteBatch.Draw(pictureTexture, picturePositions[level], null, Color.White, 0f,
                                 new Vector2(pictureTexture.Width / 2, pictureTexture.Height / 2), pictureScales[level], SpriteEffects.None, 1f);
                }
            }

            spriteBatch.End();
        }

        /// <summary>
        /// Compared with "survivalmode" in HandleInput and passed unchanged to the gameplay screen,
        /// together with the network session.
        /// </summary>
        private string gameType;
        NetworkSession session;
    }
}
