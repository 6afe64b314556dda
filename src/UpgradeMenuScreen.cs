/*
 * Runs the between-levels upgrade hub: four vehicle entries are laid out in a diamond, and each
 * one opens a VehicleUpgradeMenuScreen only if player 0 of this screen's own GameplayScreen has
 * that vehicle unlocked. LoadContent loads the textures, starts the level's music unless that cue
 * is already playing, and turns the unlocked entries black. HandleInput maps each direction
 * straight to one entry. The select button asks for confirmation, and accepting may unlock a
 * vehicle before moving to the next level's StoryLineScreen, or to the main menu after level 10. A
 * signed-out controller sends the player back to the main menu at any point.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
namespace TankGameSpace
{
    class UpgradeMenuScreen : MenuScreen
    {
        #region Fields
        /// <summary>
        /// Created lazily in LoadContent and emptied by UnloadContent.
        /// </summary>
        ContentManager content;
        Texture2D backgroundTexture, pressStartTexture;
        string backgroundTextureName;
        /// <summary>
        /// Counts only the time this screen is active; Draw reads it to pulse one entry during the
        /// first six seconds.
        /// </summary>
        TimeSpan timespan = new TimeSpan();
        NetworkSession session;
        /// <summary>
        /// Created fresh in the constructor; player 0 supplies the unlock flags, the vehicles and
        /// the achievement points, and the same instance is handed to every
        /// VehicleUpgradeMenuScreen opened from here.
        /// </summary>
        public GameplayScreen gameplay;
        string gameType;
        int gameLevel;
        /// <summary>
        /// One slot per menu entry, using the same index as activateVehicles; every entry starts
        /// gray and LoadContent only ever turns unlocked ones black.
        /// </summary>
        Color[] vehicleTextColor = new Color[] { Color.Gray, Color.Gray, Color.Gray, Color.Gray };
        
        /// <summary>
        /// Eleven slots, so a gameLevel above 10 or below 0 throws when LoadContent indexes it.
        /// </summary>
        string[] musicCues = new string[]{"",
                                                "introstuff",
                                                "introstuff",
                                                "introstuff",
                                                "introstuff",
                                                "introstuff",
                                                "introstuff",
                                                "introstuff",
                                                "introstuff",
                                                "introstuff",
                                                "introstuff",};


        #endregion

        #region Initialization
        /// <summary>
        /// session, gameType and gameLevel are kept so they can be passed on to the upgrade
        /// sub-screens and to the next StoryLineScreen. The entries are added in the order Tank,
        /// Helicopter, Sub, Hovercraft, giving indices 0 to 3 that HandleInput, Draw,
        /// vehicleTextColor and activateVehicles all rely on.
        /// </summary>
        public UpgradeMenuScreen(string textureName, NetworkSession session, string gameType, int gameLevel)
            : base("Upgrade Menu")
        {
            this.session = session;
            this.gameType = gameType;
            this.gameLevel = gameLevel;
            gameplay = new GameplayScreen();
            backgroundTextureName = textureName;
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);

            // Create our menu entries.
            MenuEntry continueGameMenuEntry = new MenuEntry("Tank");
            MenuEntry vehicleUpgradesMenuEntry = new MenuEntry("Helicopter");
            MenuEntry howToPlayMenuEntry = new MenuEntry("Sub");
            MenuEntry quitGameMenuEntry = new MenuEntry("Hovercraft");

            // Hook up menu event handlers.
            continueGameMenuEntry.Selected += TankUpgradeMenuEntrySelected;
            vehicleUpgradesMenuEntry.Selected += HeliUpgradeMenuEntrySelected;
            howToPlayMenuEntry.Selected += SubUpgradeMenuEntrySelected;
            quitGameMenuEntry.Selected += HoverUpgradeMenuEntrySelected;

            // Add entries to the menu.
            MenuEntries.Add(continueGameMenuEntry);
            MenuEntries.Add(vehicleUpgradesMenuEntry);
            MenuEntries.Add(howToPlayMenuEntry);
            MenuEntries.Add(quitGameMenuEntry);
        }

 
        public override void LoadContent()
        {
            // Reuses the existing manager if LoadContent runs again on this instance.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            backgroundTexture = content.Load<Texture2D>(backgroundTextureName);
            pressStartTexture = content.Load<Texture2D>("continue");

            
            // musicCues is indexed by gameLevel, 0 through 10. Index 0 holds an empty cue name.
            if (AudioManager.GetCue(musicCues[gameLevel]).IsPlaying)
            {
            }
            else
            {
                // Starts the cue only when it is not already playing, so reopening the screen does
                // not restart the track.
                AudioManager.PlayUpgradeMenuMusic(musicCues[gameLevel]);
            }


            // Fixed at four, matching the four entries and the four vehicle slots.
            for (int i = 0; i < 4; i++)
            {
                if (gameplay.getPlayer()[0].activateVehicles[i])
                {
                    vehicleTextColor[i] = Color.Black;
                }
            }
        }

        public override void UnloadContent()
        {
            content.Unload();
        }
        #endregion

        #region Handle Input

        public override void HandleInput(InputState input)
        {
            // seenUpgradeMenu is static, so the warning pop-up appears once per run, not once per
            // visit.
            if (!TankGameSpace.ScreenManager.seenUpgradeMenu)
            {
                this.ScreenManager.AddScreen(new PopUpScreen("PopUps\\upgradeMenuWarning3"));
                TankGameSpace.ScreenManager.seenUpgradeMenu = true;
            }

            // Directions jump to fixed entries instead of stepping through them: up 0, left 1,
            // right 2, down 3. If several are pressed in one frame, each calls OnSelectEntry in
            // turn and the last check wins selectedEntry.
            if (input.MenuUp)
            {
                selectedEntry = 0;
                OnSelectEntry(selectedEntry);
            }

            if (input.MenuLeft)
            {
                selectedEntry = 1;
                OnSelectEntry(selectedEntry);
            }

            if (input.MenuRight)
            {
                selectedEntry = 2;
                OnSelectEntry(selectedEntry);
            }

            if (input.MenuDown)
            {
                selectedEntry = 3;
                OnSelectEntry(selectedEntry);
            }

            // The select button does not open the highlighted entry; it always goes to the
            // finish-upgrading confirmation.
            if (input.MenuSelect)
            {
                UpgradesComplete();
            }

            // The empty branch means no action; only the else sets playerSignedOut.
            if (Gamer.SignedInGamers.Contains(Gamer.SignedInGamers[ScreenManager.activeControllerIndex]))
            {
            }
            else
            {
                playerSignedOut = true;
            }

            // Order matters: the music stops and this screen is removed before the main menu is
            // pushed, and the sign-out pop-up goes on last so it sits on top.
            if (playerSignedOut)
            {
                AudioManager.GetUpgradeMusicCue().Stop(AudioStopOptions.AsAuthored);
                UnloadContent();
                ScreenManager.RemoveScreen(this);
                ScreenManager.AddScreen(new MainMenuScreen());
                ScreenManager.AddScreen(new PopUpScreen("PopUps\\signOutPopUp"));
            }
        }

        #endregion

        #region Handle Input - upgrade complete

        /// <summary>
        /// Only Accepted is handled here, so declining leaves the player on this screen.
        /// </summary>
        public void UpgradesComplete()
        {
            MessageBoxScreen confirmExitMessageBox = new MessageBoxScreen("Are you finished upgrading?", false, true, ScreenManager.Font, Color.White, false);

            confirmExitMessageBox.Accepted += ConfirmExitMessageBoxAccepted;
            ScreenManager.AddScreen(confirmExitMessageBox);
        }


        void ConfirmExitMessageBoxAccepted(object sender, EventArgs e)
        {
            // Levels 0, 2, 4 and 6 unlock vehicle gameLevel / 2, for example level 2 gives index 1
            // (Helicopter) and level 6 gives index 3 (Hovercraft). Odd levels and levels 8 and 10
            // unlock nothing.
            if (gameLevel % 2 == 0 && gameLevel <= 6)
            {
                gameplay.getPlayer()[0].activateVehicles[gameLevel / 2] = true;
                gameplay.getPlayer()[0].Vehicles[gameLevel/2].alive = true;
            }

            // At level 10 the main menu is pushed on top without clearing the stack. Otherwise the
            // level is raised and every screen is removed before the next StoryLineScreen is
            // added.
            if (gameLevel == 10)
            {
                this.ScreenManager.AddScreen(new MainMenuScreen());
            }
            else
            {
                gameLevel++;
                ScreenManager.RemoveAllScreens();
                ScreenManager.AddScreen(new StoryLineScreen(session, gameType, gameLevel, true, false));
            }

        }

        #endregion


        #region Handle Input - tank upgrades

        /// <summary>
        /// The tank maps to vehicle slot 0. Choosing a locked vehicle does nothing, and an unlocked
        /// one opens its upgrade screen for the matching Vehicles entry.
        /// </summary>
        private void TankUpgradeMenuEntrySelected(object sender, EventArgs e)
        {
            if (gameplay.getPlayer()[0].activateVehicles[0])
            {
                ScreenManager.AddScreen(new VehicleUpgradeMenuScreen("Sprites\\blankpaper_background", session, gameType, gameLevel, gameplay, gameplay.getPlayer()[0].Vehicles[0]));
            }
        }
        #endregion

        #region Handle Input - heli upgrades

        /// <summary>
        /// Same pattern as the tank, using vehicle slot 1.
        /// </summary>
        void HeliUpgradeMenuEntrySelected(object sender, EventArgs e)
        {
            if (gameplay.getPlayer()[0].activateVehicles[1])
            {
                ScreenManager.AddScreen(new VehicleUpgradeMenuScreen("Sprites\\blankpaper_background", session, gameType, gameLevel, gameplay, gameplay.getPlayer()[0].Vehicles[1]));
            }
        }
        #endregion

        #region Handle Input - sub upgrades

        /// <summary>
        /// Same pattern as the tank, using vehicle slot 2.
        /// </summary>
        void SubUpgradeMenuEntrySelected(object sender, EventArgs e)
        {
            if (gameplay.getPlayer()[0].activateVehicles[2])
            {
                ScreenManager.AddScreen(new VehicleUpgradeMenuScreen("Sprites\\blankpaper_background", session, gameType, gameLevel, gameplay, gameplay.getPlayer()[0].Vehicles[2]));
            }
        }
        #endregion

        #region Handle Input - hover upgrades

        /// <summary>
        /// Same pattern as the tank, using vehicle slot 3.
        /// </summary>
        void HoverUpgradeMenuEntrySelected(object sender, EventArgs e)
        {
            if (gameplay.getPlayer()[0].activateVehicles[3])
            {
                ScreenManager.AddScreen(new VehicleUpgradeMenuScreen("Sprites\\blankpaper_background", session, gameType, gameLevel, gameplay, gameplay.getPlayer()[0].Vehicles[3]));
            }
        }
        #endregion

        #region Update and Draw

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Time spent under a pop-up or the confirmation box is not counted, so the pulse in
            // Draw waits until this screen is active.
            if (IsActive)
            {
                timespan += gameTime.ElapsedGameTime;
            }

            // Always passes false for coveredByOtherScreen, whatever the caller supplied.
            base.Update(gameTime, otherScreenHasFocus, false);
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Rectangle fullscreen = new Rectangle(0, 0,
                                                 viewport.Width,
                                                 viewport.Height);

            // The transition alpha also serves as a gray level, darkening the background and the
            // continue image while the screen fades.
            byte fade = TransitionAlpha;
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

            spriteBatch.Draw(backgroundTexture, fullscreen, new Color(fade, fade, fade));

            SpriteFont font = ScreenManager.Font;
            Vector2 position = new Vector2(220f, 200f);
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);
            if (ScreenState == ScreenState.TransitionOn)
                position.X -= transitionOffset * 256;
            else
                position.X += transitionOffset * 512;
            

            // Draw each menu entry in turn.
            for (int i = 0; i < menuEntries.Count; i++)
            {
                MenuEntry menuEntry = menuEntries[i];
                Vector2 origin = font.MeasureString(menuEntry.Text) / 2;
                float currentScale = 1;
                // Each entry gets a fixed place in a diamond. On a 1280x720 viewport: Tank at
                // (640, 205), Helicopter at (320, 370), Sub at (960, 370), Hovercraft at (640,
                // 535).
                if (i == 0)
                {
                    position.X = spriteBatch.GraphicsDevice.Viewport.Width / 2;
                    position.Y = spriteBatch.GraphicsDevice.Viewport.Height / 4 + 25;
                    // On the level after a vehicle is unlocked, its entry pulses: level 1 Tank, 3
                    // Helicopter, 5 Sub, 7 Hovercraft. The scale is 1.4 during whole seconds 0, 2
                    // and 4 and 1 during odd seconds, so it blinks three times.
                    if ((timespan.TotalSeconds < 6.0f) && (gameLevel == 1))
                    {
                        if ((int)timespan.TotalSeconds % 2 == 0)
                        {
                            currentScale = 1.4f;
                        }
                    }
                }
                // Helicopter sits a quarter of the width in from the left, just below the vertical
                // center.
                if (i == 1)
                {
                    position.X = spriteBatch.GraphicsDevice.Viewport.Width / 4;
                    position.Y = spriteBatch.GraphicsDevice.Viewport.Height / 2 + 10;
                    if ((timespan.TotalSeconds < 6.0f) && (gameLevel == 3))
                    {
                        if ((int)timespan.TotalSeconds % 2 == 0)
                        {
                            currentScale = 1.4f;
                        }
                    }
                }
                if (i == 2)
                {
                    // Width minus a quarter puts the Sub a quarter in from the right edge,
                    // mirroring the Helicopter.
                    position.X = spriteBatch.GraphicsDevice.Viewport.Width - spriteBatch.GraphicsDevice.Viewport.Width / 4;
                    position.Y = spriteBatch.GraphicsDevice.Viewport.Height / 2 + 10;
                    if ((timespan.TotalSeconds < 6.0f) && (gameLevel == 5))
                    {
                        if ((int)timespan.TotalSeconds % 2 == 0)
                        {
                            currentScale = 1.4f;
                        }
                    }
                }
                if (i == 3)
                {
                    position.X = spriteBatch.GraphicsDevice.Viewport.Width / 2;
                    // Hovercraft sits a quarter of the height up from the bottom, balancing the
                    // Tank at the top.
                    position.Y = spriteBatch.GraphicsDevice.Viewport.Height - spriteBatch.GraphicsDevice.Viewport.Height / 4 - 5;
                    if ((timespan.TotalSeconds < 6.0f) && (gameLevel == 7))
                    {
                        if ((int)timespan.TotalSeconds % 2 == 0)
                        {
                            currentScale = 1.4f;
                        }
                    }
                }

                // Draw text, centered on the middle of each line.


                spriteBatch.DrawString(font, menuEntry.Text, position, vehicleTextColor[i], 0,
                                       origin, currentScale, SpriteEffects.None, 0);
            }

            // The texture is drawn around its center, so its right edge lands 50 pixels from the
            // screen's right edge and its bottom edge sits half its height plus 8 pixels above the
            // bottom.
            spriteBatch.Draw(pressStartTexture, new Vector2(viewport.Width - pressStartTexture.Width / 2-50,
                                      viewport.Height - pressStartTexture.Height-8),
                                      null,
                                       new Color(fade, fade, fade), 
                                       0f,
                                      new Vector2(pressStartTexture.Width / 2, pressStartTexture.Height / 2), 
                                      1, 
                                      SpriteEffects.None, 
                                      0);
            

            // display achievement points
            spriteBatch.DrawString(font, "Achievement Pts: " + gameplay.getPlayer()[0].achievementPoints,
                                        new Vector2(175, viewport.Height - 128),
                                        Color.Black);

            // The title is centered horizontally at y 80 and slides up by the squared transition
            // position times 100; at position 0.5 that is 25 pixels.
            Vector2 menuTitlePosition = new Vector2(spriteBatch.GraphicsDevice.Viewport.Width / 2, 80f);
            Vector2 origin2 = font.MeasureString(menuTitle) / 2;
            // Only the alpha fades here, unlike the background, where the gray level fades.
            Color titleColor = new Color(Color.Black.R, Color.Black.G, Color.Black.B, TransitionAlpha);
            float titleScale = 1.25f;
            menuTitlePosition.Y -= transitionOffset * 100;

            spriteBatch.DrawString(font, menuTitle, menuTitlePosition, titleColor, 0,
                                    origin2, titleScale, SpriteEffects.None, 0);

            spriteBatch.End();
        }
        #endregion
    }
}
