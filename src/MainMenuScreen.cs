/*
 * Builds the title menu as six top-level entries (indices 0–5, Campaign Mode through Exit)
 * followed by three difficulty entries (6–8) that can only be reached and are only drawn after
 * Campaign Mode is chosen. The singlePlayerSelected flag switches both HandleInput and Draw
 * between those two index ranges, and the inherited selectedEntry is kept inside whichever range
 * is active. Picking a difficulty stores it in the static mode field and pushes a
 * ProfileSignInScreen, whose ProfileSignedIn event copies mode into ScreenManager and starts the
 * campaign story screen. In trial mode, Survival, High Scores and Hard are relabelled and do
 * nothing when chosen, a purchase prompt is drawn, and X opens the marketplace. HandleInput also
 * finishes a pending storage-device selection and loads high scores once a connected device
 * exists.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Net;

namespace TankGameSpace
{
    // The main menu screen is the first thing displayed when the game starts up.
    class MainMenuScreen : MenuScreen
    {
        /// <summary>
        /// Loaded in LoadContent and drawn at (220, 640) only while the game is in trial mode.
        /// </summary>
        Texture2D pressToPurchase;
        /// <summary>
        /// Static, so one value is shared by every MainMenuScreen instance; the difficulty handlers
        /// set it to 0, 1 or 2 (Easy, Medium, Hard) and it is copied to ScreenManager.mode only
        /// after sign-in succeeds.
        /// </summary>
        static int mode = 0;
        private string bgMusic;
        /// <summary>
        /// True while the difficulty submenu is open; it decides which index range the cursor wraps
        /// in and which layout Draw uses.
        /// </summary>
        private bool singlePlayerSelected;
        /// <summary>
        /// Index of the first difficulty entry (Easy), used to place the cursor when the submenu
        /// opens.
        /// </summary>
        private int modeSelect;
        private string[] modeDiff;

        public MainMenuScreen()
            : base("Hangman's Revenge!")
        {
            bgMusic = "introstuff";
            singlePlayerSelected = false;
            modeSelect = 6;
            modeDiff = new string[] { "Easy", "Medium", "Hard" };

            // Create our menu entries.
            MenuEntry SinglePlayerMenuEntry = new MenuEntry("Campaign Mode");
            MenuEntry SurvivalModeMenuEntry = new MenuEntry("Survival Mode");
            MenuEntry HighScoresMenuEntry = new MenuEntry("High Scores");
            MenuEntry HowToPlayMenuEntry = new MenuEntry("How to Play");
            MenuEntry optionsMenuEntry = new MenuEntry("Options");
            MenuEntry exitMenuEntry = new MenuEntry("Exit");
            MenuEntry easyMenuEntry = new MenuEntry("Easy");
            MenuEntry mediumMenuEntry = new MenuEntry("Medium");
            MenuEntry hardMenuEntry = new MenuEntry("Hard");


            // Hook up menu event handlers.

            SinglePlayerMenuEntry.Selected += SinglePlayerMenuEntrySelected;
            SurvivalModeMenuEntry.Selected += SurvivalModeMenuEntrySelected;
            HighScoresMenuEntry.Selected += HighScoresMenuEntrySelected;
            HowToPlayMenuEntry.Selected += HowToPlayMenuEntrySelected;
            optionsMenuEntry.Selected += OptionsMenuEntrySelected;
            exitMenuEntry.Selected += OnCancel;
            easyMenuEntry.Selected += EasyMenuEntrySelected;
            mediumMenuEntry.Selected += MediumMenuEntrySelected;
            hardMenuEntry.Selected += HardMenuEntrySelected;


            // Add entries to the menu.


            MenuEntries.Add(SinglePlayerMenuEntry);
            MenuEntries.Add(SurvivalModeMenuEntry);
            MenuEntries.Add(HighScoresMenuEntry);
            MenuEntries.Add(HowToPlayMenuEntry);
            MenuEntries.Add(optionsMenuEntry);
            MenuEntries.Add(exitMenuEntry);

            // The difficulties sit after Exit so that top-level navigation, which wraps within
            // 0–5, never lands on them.
            MenuEntries.Add(easyMenuEntry);
            MenuEntries.Add(mediumMenuEntry);
            MenuEntries.Add(hardMenuEntry);

            // Labels are changed by index here; HandleInput puts the plain labels back on any
            // frame where trial mode is no longer reported.
            if (Guide.IsTrialMode)
            {
                menuEntries[1].Text = "Survival Mode -Full Version";
                menuEntries[2].Text = "High Scores   -Full Version";
                menuEntries[8].Text = "Hard -Full Version";
            }
        }

        public override void LoadContent()
        {

            ContentManager content = ScreenManager.Game.Content;
            pressToPurchase = content.Load<Texture2D>(@"pressToPurchase");

            // Music is started only if the cue is not already playing, so coming back to this menu
            // does not restart a running track; the volume is looked up in
            // ScreenManager.volumeLevels using the musicVolume setting as the index.
            if (AudioManager.GetMusicCue().IsPlaying)
            {
            }
            else
            {
                AudioManager.PlayMusic(bgMusic);

                AudioManager.GetMusicCue().SetVariable("Volume", ScreenManager.volumeLevels[ScreenManager.musicVolume]);
            }

            // A paused cue is restarted the same way, by calling PlayMusic again and reapplying
            // the volume.
            if (AudioManager.GetMusicCue().IsPaused)
            {
                AudioManager.PlayMusic(bgMusic);

                AudioManager.GetMusicCue().SetVariable("Volume", ScreenManager.volumeLevels[ScreenManager.musicVolume]);
            }
            // Turns off vibration on the active controller whenever this menu loads.
            GamePad.SetVibration(ScreenManager.activeControllerIndex, 0f, 0f);

            // Records whether the game was running as the full version at the moment the menu
            // loaded.
            if (Guide.IsTrialMode)
            {
                ScreenManager.startWithFull = false;
            }
            else
            {
                ScreenManager.startWithFull = true;
            }

            base.LoadContent();
        }



        /// <summary>
        /// Runs cursor movement, then select/cancel, then the trial purchase button, then label
        /// restoration and storage polling, in that order on every call.
        /// </summary>
        public override void HandleInput(InputState input)
        {

            // In the submenu the cursor wraps within 6 to Count-1: pressing up on Easy (6) gives
            // 5, which is below 6, so it jumps to Hard (8); pressing down on Hard gives 9 and
            // wraps back to 6.
            if (singlePlayerSelected)
            {

                if (input.MenuUp)
                {
                    selectedEntry--;
                    AudioManager.PlayCueWithVolume("beep", ScreenManager.effectsVolume);
                    if (selectedEntry < 6)
                        selectedEntry = menuEntries.Count - 1;

                }

                if (input.MenuDown)
                {
                    selectedEntry++;
                    AudioManager.PlayCueWithVolume("beep", ScreenManager.effectsVolume);
                    if (selectedEntry >= menuEntries.Count)
                        selectedEntry = 6;
                }
            }
            else
            {
                // At the top level the cursor wraps within 0–5: pressing down on Exit (5) gives 6,
                // which wraps to 0, so the difficulty entries are skipped.
                if (input.MenuUp)
                {
                    selectedEntry--;
                    AudioManager.PlayCueWithVolume("beep", ScreenManager.effectsVolume);
                    if (selectedEntry < 0)
                        selectedEntry = 5;

                }

                if (input.MenuDown)
                {
                    selectedEntry++;
                    AudioManager.PlayCueWithVolume("beep", ScreenManager.effectsVolume);
                    if (selectedEntry >= 6)
                        selectedEntry = 0;
                }

            }


            if (singlePlayerSelected)
            {
                if (input.MenuSelect)
                {
                    // OnSelectEntry raises the chosen entry's Selected event, reaching one of the
                    // handlers wired up in the constructor.
                    OnSelectEntry(selectedEntry);
                }
                else if (input.MenuCancel)
                {
                    // Cancel inside the submenu closes it and puts the cursor back on Campaign
                    // Mode instead of leaving the screen.
                    singlePlayerSelected = false;
                    selectedEntry = 0;
                    modeSelect = 6;
                }
            }
            else
            {
                if (input.MenuSelect)
                {
                    OnSelectEntry(selectedEntry);
                }
                else if (input.MenuCancel)
                {
                    // Cancel at the top level replaces this menu with the intro screen, stops the
                    // music and clears startCheckingForDisconnect.
                    ExitScreen();
                    AudioManager.GetMusicCue().Stop(AudioStopOptions.AsAuthored);
                    ScreenManager.AddScreen(new IntroScreen(@"Sprites\IntroScreen"));
                    ScreenManager.startCheckingForDisconnect = false;
                }

            }

            // X in trial mode: with a gamer on the active controller who is on Live, the
            // marketplace opens; if that gamer is not on Live, a message box explains why; with
            // nobody signed in, a sign-in screen is shown, and its callback only shows that
            // message when the new profile is not on Live and does not open the marketplace
            // itself.
            if (Guide.IsTrialMode)
            {
                if (input.MenuX)
                {
                    if (Gamer.SignedInGamers[ScreenManager.activeControllerIndex] != null)
                    {
                        if (Gamer.SignedInGamers[ScreenManager.activeControllerIndex].IsSignedInToLive)
                        {
                            Guide.ShowMarketplace(ScreenManager.activeControllerIndex);
                        }
                        else
                        {
                            ScreenManager.AddScreen(new MessageBoxScreen("An Xbox Live enabled Gamertag must be signed in to purchase Full Version." + "\nPress A to Continue", false, false, ScreenManager.Font, Color.White, false));
                        }
                    }
                    else
                    {
                        ProfileSignInScreen profileMessageBox = new ProfileSignInScreen(NetworkSessionType.Local);
                        profileMessageBox.ProfileSignedIn += (sender, e) =>
                        {
                            if (!Gamer.SignedInGamers[ScreenManager.activeControllerIndex].IsSignedInToLive)
                            {
                                ScreenManager.AddScreen(new MessageBoxScreen("An Xbox Live enabled Gamertag must be signed in to purchase Full Version." + "\nPress A to Continue", false, false, ScreenManager.Font, Color.White, false));
                            }
                        };
                        ScreenManager.AddScreen(profileMessageBox);


                    }
                }
            }

            // Runs on every frame outside trial mode, so the entries show their normal names as
            // soon as the full version is detected.
            if(!Guide.IsTrialMode)
            {
                menuEntries[1].Text = "Survival Mode";
                menuEntries[2].Text = "High Scores";                
                menuEntries[8].Text = "Hard";
                
            }

            if (ScreenManager.GameLoadRequested)
            {
                // Polls the asynchronous storage-device selector; the result is ended once and
                // then cleared, and a cancelled choice or a disconnected device drops the load
                // request.
                if (ScreenManager.result != null && ((IAsyncResult)ScreenManager.result).IsCompleted)
                {
                    ScreenManager.StorageDevice = Guide.EndShowStorageDeviceSelector(ScreenManager.result);
                    ScreenManager.result = null;

                    // If the user canceled out of the storage device guide, don't load
                    if ((ScreenManager.StorageDevice == null) || (!ScreenManager.StorageDevice.IsConnected))
                    {
                        ScreenManager.GameLoadRequested = false;
                    }
                }

                // If there is a storage device and loading has previously been requested, now is the time to load the high scores
                if (ScreenManager.StorageDevice != null && ScreenManager.StorageDevice.IsConnected)
                {
                    ScreenManager.LoadHighScores();
                    ScreenManager.GameLoadRequested = false;
                }
            }
        }

        /// <summary>
        /// Opens the difficulty submenu with the cursor on Easy; nothing else starts until a
        /// difficulty is picked.
        /// </summary>
        void SinglePlayerMenuEntrySelected(object sender, EventArgs e)
        {
            modeSelect = 6;
            singlePlayerSelected = true;

            selectedEntry = modeSelect;


        }
        /// <summary>
        /// Only the difficulty is chosen here; the game starts from the sign-in callback in
        /// CheckProfileSignInSinglePlayer.
        /// </summary>
        void EasyMenuEntrySelected(object sender, EventArgs e)
        {
            mode = 0;
            CheckProfileSignInSinglePlayer(NetworkSessionType.Local);

        }

        void MediumMenuEntrySelected(object sender, EventArgs e)
        {
            mode = 1;
            CheckProfileSignInSinglePlayer(NetworkSessionType.Local);

        }
        /// <summary>
        /// In trial mode choosing Hard has no effect, and mode keeps its previous value.
        /// </summary>
        void HardMenuEntrySelected(object sender, EventArgs e)
        {
            if (Guide.IsTrialMode)
            {

            }
            else
            {
                mode = 2;
                CheckProfileSignInSinglePlayer(NetworkSessionType.Local);

            }
        }


        /// <summary>
        /// In trial mode this has no effect; otherwise sign-in leads to the survival vehicle
        /// selection screen.
        /// </summary>
        void SurvivalModeMenuEntrySelected(object sender, EventArgs e)
        {
            if (Guide.IsTrialMode)
            {

            }
            else
            {
                CheckProfileSignInSurvivalMode(NetworkSessionType.Local);
            }
        }

        /// <summary>
        /// Pushes the high scores screen on top of this menu outside trial mode.
        /// </summary>
        void HighScoresMenuEntrySelected(object sender, EventArgs e)
        {
            if (Guide.IsTrialMode)
            { }
            else
            {
                ScreenManager.AddScreen(new HighScoresScreen(@"Sprites\blankpaper_background"));
            }
        }

        void HowToPlayMenuEntrySelected(object sender, EventArgs e)
        {
            ScreenManager.AddScreen(new StoryLineScreen(null, "howToPlay", 0, true, false));
        }

        void OptionsMenuEntrySelected(object sender, EventArgs e)
        {
            ScreenManager.AddScreen(new OptionsMenuScreen());
        }



        /// <summary>
        /// The ProfileSignInScreen raises ProfileSignedIn once a valid profile is found; the
        /// handler reads the static mode at that moment, clears every screen including this menu,
        /// and starts the single-player story screen.
        /// </summary>
        void CheckProfileSignInSinglePlayer(NetworkSessionType sessionType)
        {
            // Check to see whether enough players are signed in.
            ProfileSignInScreen messageBox = new ProfileSignInScreen(sessionType);
            messageBox.ProfileSignedIn += (sender, e) =>
            {
                ScreenManager.mode = mode;
                ScreenManager.RemoveAllScreens();
                ScreenManager.AddScreen(new StoryLineScreen(null, "singleplayer", 1, true, false));

            };

            ScreenManager.AddScreen(messageBox);
        }

        /// <summary>
        /// Unlike the campaign path, this does not remove the existing screens, so the menu stays
        /// underneath the survival selection screen.
        /// </summary>
        void CheckProfileSignInSurvivalMode(NetworkSessionType sessionType)
        {
            // Check to see whether enough players are signed in.
            ProfileSignInScreen messageBox = new ProfileSignInScreen(sessionType);
            messageBox.ProfileSignedIn += (sender, e) =>
            {
                ScreenManager.AddScreen(new SurvivalSelectScreen(@"Sprites\vehicleSelect", null, "survivalmode", 0));

            };

            ScreenManager.AddScreen(messageBox);
        }


        /// <summary>
        /// Reached from the Exit entry; the game closes only when the confirmation box raises
        /// Accepted, through ConfirmExitMessageBoxAccepted.
        /// </summary>
        protected override void OnCancel()
        {
            MessageBoxScreen confirmExitMessageBox = new MessageBoxScreen("Are you sure you want to exit?", false, true, this.ScreenManager.Font, Color.White, false);
            confirmExitMessageBox.Accepted += new EventHandler<EventArgs>(ConfirmExitMessageBoxAccepted);
            this.ScreenManager.AddScreen((GameScreen)confirmExitMessageBox);
        }



        void ConfirmExitMessageBoxAccepted(object sender, EventArgs e)
        {

            this.ScreenManager.Game.Exit();

        }

        /// <summary>
        /// Draws the background, one of two entry layouts, the title, and in trial mode the
        /// purchase prompt, all inside one sprite batch.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.TitleFont;
            Vector2 position = new Vector2(220f, 203);

            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Rectangle fullscreen = new Rectangle(0, 0, viewport.Width, viewport.Height);


            // Scale down and fade the menu while transitioning.
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            // TransitionAlpha is used as a gray level, so the background and prompt darken toward
            // black as the screen fades.
            byte gray = TransitionAlpha;

            // The offset is TransitionPosition squared: at 0.5 it is 0.25, which moves the menu 64
            // px left while turning on or 128 px right while turning off.
            if (ScreenState == ScreenState.TransitionOn)
                position.X -= transitionOffset * 256;
            else
                position.X += transitionOffset * 512;

            // Begin the sprite batch.
            spriteBatch.Begin();

            // The background comes from ScreenManager's texture list at index
            // currentMainMenuBGTexture and is stretched over the whole viewport.
            spriteBatch.Draw(ScreenManager.mainMenuBGTextures[ScreenManager.currentMainMenuBGTexture],
    fullscreen,
    new Color(gray, gray, gray));

            // Submenu layout: Campaign Mode at the top, the three difficulties indented 75 px
            // beneath it, then entries 1–5 back at the original X; only the difficulties can match
            // selectedEntry here.
            if (singlePlayerSelected)
            {
                // Draw the menu entries.

                for (int i = 0; i < 1; i++)
                {
                    MenuEntry menuEntry = menuEntries[i];

                    // Campaign Mode is drawn highlighted regardless of IsActive, marking which
                    // entry opened the submenu.
                    bool isSelected = true;

                    menuEntry.Draw(this, position, isSelected, gameTime);

                    position.Y += menuEntry.GetHeight(this) - 1;
                }

                position.X += 75;

                for (int i = 6; i < menuEntries.Count; i++)
                {
                    MenuEntry menuEntry = menuEntries[i];

                    bool isSelected = IsActive && (i == selectedEntry);

                    menuEntry.Draw(this, position, isSelected, gameTime);

                    position.Y += menuEntry.GetHeight(this);
                }


                position.X -= 75;
                for (int i = 1; i < 6; i++)
                {
                    MenuEntry menuEntry = menuEntries[i];

                    bool isSelected = IsActive && (i == selectedEntry);

                    menuEntry.Draw(this, position, isSelected, gameTime);

                    // The vertical spacing differs by loop: 1 px less than the entry height here
                    // at the top level, the full height for the difficulties, and 2 px less for
                    // the lower entries in the submenu.
                    position.Y += menuEntry.GetHeight(this) - 2;
                }
            }
            else
            {
                // Draw the menu entries.
                for (int i = 0; i < 6; i++)
                {
                    MenuEntry menuEntry = menuEntries[i];

                    bool isSelected = IsActive && (i == selectedEntry);

                    menuEntry.Draw(this, position, isSelected, gameTime);

                    position.Y += menuEntry.GetHeight(this) - 1;
                }
            }




            // Draw the menu title centered on the screen
            Vector2 titlePosition = new Vector2((float)(spriteBatch.GraphicsDevice.Viewport.Width / 2), 80);
            // The origin at half the measured string size centers the title on its position; the
            // title rises by up to 100 px during transitions.
            Vector2 titleOrigin = font.MeasureString(menuTitle) / 2;
            // Black with its alpha set to TransitionAlpha, so the title fades out instead of
            // darkening.
            Color titleColor = new Color(Color.Black.R, Color.Black.G, Color.Black.B, TransitionAlpha);
            float titleScale = 1f;
            titlePosition.Y -= transitionOffset * 100;
            spriteBatch.DrawString(font, menuTitle, titlePosition, titleColor, 0,
                                   titleOrigin, titleScale, SpriteEffects.None, 0);

            if (Guide.IsTrialMode)
            {
                spriteBatch.Draw(pressToPurchase, new Vector2(220,640), new Color(gray, gray, gray));
            }


            spriteBatch.End();
        }
    }
}
