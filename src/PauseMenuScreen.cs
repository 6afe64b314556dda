/*
 * Shows a pop-up pause menu over the running game, with entries to resume, change music and
 * effects volume, read how to play, and quit. The constructor builds the entries and wires their
 * Selected events. HandleInput moves the highlight with wrap-around, changes the volumes with left
 * and right on the two volume rows, and passes select or cancel to the base menu. Draw darkens the
 * screens beneath, then draws the entries, two ten-step volume bars and the title, all sliding
 * with the transition; it also records when the active controller's gamer is no longer signed in.
 * Update reacts to that flag by stopping audio and returning to the main menu with a sign-out
 * pop-up.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;


namespace TankGameSpace {
      /// <summary>
      /// The pause menu comes up over the top of the game,
      /// giving the player options to resume or quit.
      /// </summary>
      class PauseMenuScreen : MenuScreen {
            /// <summary>
            /// Passed in by the caller; in this class it is read only by
            /// ReturnToLobbyMenuEntrySelected.
            /// </summary>
            NetworkSession networkSession;
            /// <summary>
            /// Volume-bar textures; Draw builds each frame from sidebar2 and topbottombar2, fills
            /// it with bar2 and marks both ends with arrow.
            /// </summary>
            Texture2D bar;
            Texture2D sidebar;
            Texture2D topbottombar;
            Texture2D bar2;
            Texture2D sidebar2;
            Texture2D topbottombar2;
            Texture2D arrow;
            /// <summary>
            /// HandleInput finds the volume rows by position, not through these fields, so they
            /// must stay the second and third entries added.
            /// </summary>
            MenuEntry musicVolumeMenuEntry;
            MenuEntry effectsVolumeMenuEntry;

            public PauseMenuScreen(NetworkSession networkSession) : base(Resources.Paused) {
                  this.networkSession = networkSession;
                  // Cleared here; Draw sets it and Update acts on it.
                  playerSignedOut = false;      

                  // Flag that there is no need for the game to transition
                  // off when the pause menu is on top of it.
                  IsPopup = true;
                  

                  // Create our menu entries.
                  MenuEntry resumeGameMenuEntry = new MenuEntry(Resources.ResumeGame);
                  musicVolumeMenuEntry = new MenuEntry("Music Volume");
                  effectsVolumeMenuEntry = new MenuEntry("Effects Volume");
                  MenuEntry howToPlayMenuEntry = new MenuEntry("How To Play");
                  MenuEntry quitGameMenuEntry = new MenuEntry(Resources.QuitGame);

                  // Hook up menu event handlers.
                  resumeGameMenuEntry.Selected += OnCancel;
                  musicVolumeMenuEntry.Selected += musicVolumeMenuEntrySelected;
                  effectsVolumeMenuEntry.Selected += effectsVolumeMenuEntrySelected;
                  howToPlayMenuEntry.Selected += howToPlayMenuEntrySelected;
                  quitGameMenuEntry.Selected += QuitGameMenuEntrySelected;

                  // Add entries to the menu.
                  MenuEntries.Add(resumeGameMenuEntry);
                  MenuEntries.Add(musicVolumeMenuEntry);
                  MenuEntries.Add(effectsVolumeMenuEntry);
                  MenuEntries.Add(howToPlayMenuEntry);
                  MenuEntries.Add(quitGameMenuEntry);
            }

            void musicVolumeMenuEntrySelected(object sender, EventArgs e) {
            }

            void effectsVolumeMenuEntrySelected(object sender, EventArgs e) {
            }

            public override void LoadContent() {
                // Loads through the game's shared ContentManager rather than a ContentManager
                // owned by this screen.
                ContentManager content = ScreenManager.Game.Content;
                bar = content.Load<Texture2D>("Sprites\\bar");
                sidebar = content.Load<Texture2D>("Sprites\\sidesbar");
                topbottombar = content.Load<Texture2D>("Sprites\\topbottombar");
                bar2 = content.Load<Texture2D>("Sprites\\bar2");
                sidebar2 = content.Load<Texture2D>("Sprites\\sidesbar2");
                topbottombar2 = content.Load<Texture2D>("Sprites\\topbottombar2");
                arrow = content.Load<Texture2D>("Sprites\\arrow");

                
                base.LoadContent();
            }
            public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen) {

                base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
                // While active, each entry is updated with whether it is the highlighted one.
                if (IsActive) {
                    for (int i = 0; i < menuEntries.Count; i++) {
                        bool isSelected = IsActive && (i == selectedEntry);
                        menuEntries[i].Update(this, isSelected, gameTime);
                    }
                }
                else {
                    // The sign-out flag is acted on only in this inactive branch: audio is
                    // stopped, and the menu goes back to the main menu.
                    if (playerSignedOut) {
                      //Remove current sound cues when player signed out
                      if (AudioManager.GetMusicCue() != null) {
                        AudioManager.GetMusicCue().Stop(AudioStopOptions.AsAuthored);
                      }
                      
                      if (AudioManager.GetVehicleCue() != null) {
                          AudioManager.GetVehicleCue().Stop(AudioStopOptions.AsAuthored);
                      }
                      
                      // Content is unloaded before the screen removes itself; the main menu is
                      // then added, followed by the sign-out pop-up.
                      UnloadContent();
                      ScreenManager.RemoveScreen(this);
                      ScreenManager.AddScreen(new MainMenuScreen());
                      ScreenManager.AddScreen(new PopUpScreen("PopUps\\signOutPopUp"));                      
                  }
                }


            }
            public override void HandleInput(InputState input) {
                if (input.MenuUp) {
                    // Up wraps from the first entry to the last (0 to 4 with five entries), and
                    // down wraps from 4 back to 0; each move beeps at the current effects volume.
                    selectedEntry--;
                    AudioManager.PlayCueWithVolume("beep", ScreenManager.effectsVolume);
                    if (selectedEntry < 0)
                        selectedEntry = menuEntries.Count - 1;

                }

                if (input.MenuDown) {
                    selectedEntry++;
                    AudioManager.PlayCueWithVolume("beep", ScreenManager.effectsVolume);
                    if (selectedEntry >= menuEntries.Count)
                        selectedEntry = 0;
                }
                // Left and right change the music volume only while entry 1 is highlighted; the
                // value is clamped to 0–10, so a right press at 10 leaves it at 10, and the level
                // is sent to AudioManager after every press.
                if (selectedEntry == 1) {
                    if (input.MenuRight) {
                        ScreenManager.musicVolume = (int)MathHelper.Clamp(ScreenManager.musicVolume + 1, 0, 10);
                        AudioManager.SetMusicVolume(ScreenManager.musicVolume);
                    }
                    if (input.MenuLeft) {
                        ScreenManager.musicVolume = (int)MathHelper.Clamp(ScreenManager.musicVolume - 1, 0, 10);
                        AudioManager.SetMusicVolume(ScreenManager.musicVolume);
                    }
                }
                if (selectedEntry == 2) {
                    if (input.MenuRight) {
                        ScreenManager.effectsVolume = (int)MathHelper.Clamp(ScreenManager.effectsVolume + 1, 0, 10);
                        AudioManager.SetEffectsVolume(ScreenManager.effectsVolume);
                        // An explosion cue plays after each change, so the new effects level can
                        // be heard at once.
                        AudioManager.PlayCue("explosion");
                    }
                    if (input.MenuLeft) {
                        ScreenManager.effectsVolume = (int)MathHelper.Clamp(ScreenManager.effectsVolume - 1, 0, 10);
                        AudioManager.SetEffectsVolume(ScreenManager.effectsVolume);
                        AudioManager.PlayCue("explosion");
                    }
                }
                // Select takes precedence; cancel is checked only when select was not pressed in
                // the same frame.
                if (input.MenuSelect) {
                    OnSelectEntry(selectedEntry);
                }
                else if (input.MenuCancel) {
                    OnCancel();
                }
            }

           /// <summary>
            /// Event handler for when the Quit Game menu entry is selected.
            /// </summary>
            void QuitGameMenuEntrySelected(object sender, EventArgs e) {

                  // The quit itself happens only in ConfirmQuitMessageBoxAccepted, once this box
                  // is accepted.
                  MessageBoxScreen confirmQuitMessageBox = new MessageBoxScreen("Are you sure you want to exit? High Scores will not be saved.", false, true, ScreenManager.Font, Color.White, false);

                  confirmQuitMessageBox.Accepted += ConfirmQuitMessageBoxAccepted;

                  ScreenManager.AddScreen(confirmQuitMessageBox);
            }

          void howToPlayMenuEntrySelected(object sender, EventArgs e) {
            // Pushes the how-to-play screen over the pause menu.
            ScreenManager.AddScreen(new StoryLineScreen(null, "howToPlay", 12, false, true));
          }

            /// <summary>
            /// Event handler for when the user selects ok on the "are you sure
            /// you want to quit" message box. This uses the loading screen to
            /// transition from the game back to the main menu screen.
            /// </summary>
            void ConfirmQuitMessageBoxAccepted(object sender, EventArgs e) {
                // Both cues are stopped before the loading screen replaces everything with
                // MainMenuScreen.
                AudioManager.GetMusicCue().Stop(AudioStopOptions.AsAuthored);
                AudioManager.GetVehicleCue().Stop(AudioStopOptions.AsAuthored);
                LoadingScreen.Load(ScreenManager, false, new GameScreen[] { new MainMenuScreen() });
            }

            /// <summary>
            /// Event handler for when the user selects ok on the "are you sure
            /// you want to leave the network session?" messagebox.
            /// Ends the game and returns to the lobby.
            /// </summary>
            void ReturnToLobbyMenuEntrySelected(object sender, EventArgs e) {

                // EndGame is called only while the session is still in the Playing state.
                if (networkSession.SessionState == NetworkSessionState.Playing) {
                    networkSession.EndGame();
                }
            }

      /// <summary>
      /// Leave the current networked game.
      /// </summary>
      void LeaveSessionMenuEntrySelected(object sender, EventArgs e) {

        NetworkSessionComponent.LeaveSession(ScreenManager);
      }
            /// <summary>
            /// Draws the pause menu screen. This darkens down the gameplay
            /// underneath, then draws the menu entries, volume bars and title.
            /// </summary>
            public override void Draw(GameTime gameTime) {
                // Darken down any other screens that were drawn beneath the popup.
                ScreenManager.FadeBackBufferToBlack(TransitionAlpha / 3);

                SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
                SpriteFont spriteFont = ScreenManager.Font;
                SpriteFont titleFont = ScreenManager.TitleFont;
                byte alpha = TransitionAlpha;


                // Position of the first entry; each later entry is placed lower by that entry's
                // height.
                Vector2 position = new Vector2(295, 250);
                // A vertical origin of half the line spacing centres each line of text on its y
                // position.
                Vector2 selectedOrigin = new Vector2(0, (spriteFont.LineSpacing / 2));

                // If the gamer at the active controller index is not among the signed-in gamers,
                // only the flag is set here; Update does the teardown.
                if (Gamer.SignedInGamers.Contains(Gamer.SignedInGamers[ScreenManager.activeControllerIndex])) {

                }
                else {
                    playerSignedOut = true;
                }

                // Squaring eases the slide: a TransitionPosition of 0.5 gives 0.25, which shifts
                // the text 64 pixels left while transitioning on or 128 pixels right while
                // transitioning off; at 0 nothing moves.
                float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

                // Make the text oscillate through the menu in
                if (ScreenState == ScreenState.TransitionOn)
                    position.X -= transitionOffset * 256;
                else
                    position.X += transitionOffset * 512;

                // Draw text
                spriteBatch.Begin();
                for (int i = 0; i < menuEntries.Count; i++) {
                    MenuEntry menuEntry = menuEntries[i];
                    bool isSelected = IsActive && (i == selectedEntry);
                    // The highlighted entry is drawn in white and the others in black.
                    Color calc = isSelected ? Color.White : Color.Black;
                    float scale = 1.0f;
                    // Each frame, entries whose text matches one of these exact strings are
                    // rewritten to an underscored form; any other text, such as differently worded
                    // resource text, passes through unchanged.
                    if (menuEntry.Text.Equals("Quit Game")) {
                        menuEntry.Text = "Qui_ G_me";
                    }
                    if (menuEntry.Text.Equals("Resume Game")) {
                        menuEntry.Text = "Re_ume G_me";
                    }
                    if (menuEntry.Text.Equals("Music Volume")) {
                        menuEntry.Text = "Mu_ic V_lume";
                    }
                    if (menuEntry.Text.Equals("Effects Volume")) {
                        menuEntry.Text = "Effec__ V_lume";
                    }
                    if (menuEntry.Text.Equals("How To Play")) {
                        menuEntry.Text = "How _o Pl_y";
                    }
                    // The highlighted entry's underscored text is turned back into full text, so
                    // only that entry reads in full; when the highlight moves, the old entry is
                    // underscored again on the next draw.
                    if (isSelected) {
                        if (menuEntry.Text.Equals("Qui_ G_me")) {
                            menuEntry.Text = "Quit Game";
                        }
                        if (menuEntry.Text.Equals("Mu_ic V_lume")) {
                            menuEntry.Text = "Music Volume";
                        }
                        if (menuEntry.Text.Equals("Effec__ V_lume")) {
                            menuEntry.Text = "Effects Volume";
                        }
                        if (menuEntry.Text.Equals("Re_ume G_me")) {
                            menuEntry.Text = "Resume Game";
                        }
                        if (menuEntry.Text.Equals("How _o Pl_y")) {
                            menuEntry.Text = "How To Play";
                        }
                    }
                    // Modify the alpha to fade text out during transitions.
                    calc = new Color(calc.R, calc.G, calc.B, TransitionAlpha);
                    spriteBatch.DrawString(spriteFont, menuEntry.Text, position, calc,
                                          0, selectedOrigin, scale, SpriteEffects.None, 0);
                    // Moves down by the entry's own height before drawing the next one.
                    position.Y += menuEntry.GetHeight(this);
                }
                // Fixed pixel layout: both bar frames start at x 585, with the music row at y 287
                // and the effects row at y 330.
                int barX = 585;
                int musicBarY = 287;
                int effectsBarY = 330;
                
                // music vol stuff

                //Arrow
                spriteBatch.Draw(arrow, new Vector2((float)(barX - arrow.Width / 2), (float)(musicBarY + arrow.Height / 2)), null, new Color(Color.White.R, Color.White.G, Color.White.B, alpha), 0f, new Vector2((float)(arrow.Width / 2), (float)(arrow.Height / 2)), 1.0f, SpriteEffects.FlipHorizontally, 0f);

                //Select Bar
                Vector2 temp = new Vector2((float)barX, (float)musicBarY);
                // The music frame rises during transitions. Because temp.Y is reduced again on
                // every loop pass, the offset builds up, and the closing sidebar ends 21 × offset
                // × 100 above its resting place, e.g. 525 pixels at an offset of 0.25.
                temp.Y -= transitionOffset * 100;
                spriteBatch.Draw(sidebar2, temp, new Color(Color.White.R, Color.White.G, Color.White.B, alpha));
                temp.X += 2;
                // Twenty top-and-bottom pieces placed 5 pixels apart span 100 pixels between the
                // sidebars, starting 2 pixels in from the left one.
                for (int j = 1; j <= 20; j++) {
                    temp.Y -= transitionOffset * 100;
                    spriteBatch.Draw(topbottombar2, temp, new Color(Color.White.R, Color.White.G, Color.White.B, alpha));
                    temp.X += 5;
                }
                spriteBatch.Draw(sidebar2, temp, new Color(Color.White.R, Color.White.G, Color.White.B, alpha));

                temp = new Vector2((float)(barX + 2), (float)musicBarY + 2);
                // Draws musicVolume × 10 fill slices, 1 pixel apart, starting 2 pixels inside the
                // frame: volume 7 gives 70 slices, and volume 10 fills all 100 pixels. During a
                // transition each slice also moves a further offset × 100 to the left, so the fill
                // spreads out leftwards.
                for (int i = 1; i <= ScreenManager.musicVolume * 10; i++) {
                    temp.X -= transitionOffset * 100;
                    spriteBatch.Draw(bar2, temp, new Color(Color.White.R, Color.White.G, Color.White.B, alpha));
                    temp.X += 1;

                }

                //Arrow
                spriteBatch.Draw(arrow, new Vector2((float)(barX + 104 + arrow.Width / 2), (float)(musicBarY + arrow.Height / 2)), null, new Color(Color.White.R, Color.White.G, Color.White.B, alpha), 0f, new Vector2((float)(arrow.Width / 2), (float)(arrow.Height / 2)), 1.0f, SpriteEffects.None, 0f);






                // effects vol stuff

                //Arrow
                spriteBatch.Draw(arrow, new Vector2((float)(barX - arrow.Width / 2), (float)(effectsBarY + arrow.Height / 2)), null, new Color(Color.White.R, Color.White.G, Color.White.B, alpha), 0f, new Vector2((float)(arrow.Width / 2), (float)(arrow.Height / 2)), 1.0f, SpriteEffects.FlipHorizontally, 0f);

                //Select Bar
                temp = new Vector2((float)barX, (float)effectsBarY);
                // Subtracting a negative offset moves the effects frame down, mirroring the music
                // bar; with the extra step before the closing sidebar, that sidebar ends 22 ×
                // offset × 100 below rest.
                temp.Y -= transitionOffset * -100;
                spriteBatch.Draw(sidebar2, temp, new Color(Color.White.R, Color.White.G, Color.White.B, alpha));
                temp.X += 2;
                for (int j = 1; j <= 20; j++) {
                    temp.Y -= transitionOffset * -100;
                    spriteBatch.Draw(topbottombar2, temp, new Color(Color.White.R, Color.White.G, Color.White.B, alpha));
                    temp.X += 5;
                }
                temp.Y -= transitionOffset * -100;
                spriteBatch.Draw(sidebar2, temp, new Color(Color.White.R, Color.White.G, Color.White.B, alpha));


                
                temp = new Vector2((float)(barX + 2), (float)effectsBarY + 2);
                // Same fill as the music bar but driven by effectsVolume, and it spreads
                // rightwards during transitions.
                for (int i = 1; i <= ScreenManager.effectsVolume * 10; i++) {
                    temp.X -= transitionOffset * -100;
                    spriteBatch.Draw(bar2, temp, new Color(Color.White.R, Color.White.G, Color.White.B, alpha));
                    temp.X += 1;

                }

                //Arrow
                spriteBatch.Draw(arrow, new Vector2((float)(barX + 104 + arrow.Width / 2), (float)(effectsBarY + arrow.Height / 2)), null, new Color(Color.White.R, Color.White.G, Color.White.B, alpha), 0f, new Vector2((float)(arrow.Width / 2), (float)(arrow.Height / 2)), 1.0f, SpriteEffects.None, 0f);

                // The title is centred horizontally at y 150, using half its measured size as the
                // origin, and rises by offset × 100 during transitions.
                Vector2 titlePosition = new Vector2(spriteBatch.GraphicsDevice.Viewport.Width / 2, 150);
                Vector2 titleOrigin = titleFont.MeasureString(menuTitle) / 2;
                Color titleColor = new Color(Color.White.R, Color.White.G, Color.White.B, TransitionAlpha);
                float titleScale = 1;


                //Make Title Move
                titlePosition.Y -= transitionOffset * 100;
                spriteBatch.DrawString(titleFont, menuTitle, titlePosition, titleColor, 0, titleOrigin, titleScale, SpriteEffects.None, 0);



                spriteBatch.End();
            }
      }
}
