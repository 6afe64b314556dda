/*
 * Shows an options menu whose entries cycle a mood, adjust music and effects volume, reset the
 * storage device, open the credits or go back. The mood is kept in a static field and mapped to a
 * background index that is written into ScreenManager's shared `currentMainMenuBGTexture`, so the
 * chosen background outlives this screen. The two volume levels also live on ScreenManager as
 * integers from 0 to 10. HandleInput changes them with left and right while the matching entry is
 * highlighted and passes each new level straight to AudioManager. Draw reads the same values every
 * frame to size the two meters beside the menu.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Graphics;
namespace TankGameSpace
{
    class OptionsMenuScreen : MenuScreen
    {
        //Textures
        Texture2D bar, sidebar, topbottombar;

        /// <summary>
        /// Second set of frame and fill pieces; both volume meters in Draw are built only from
        /// these, tinted black with the fade value as alpha.
        /// </summary>
        Texture2D bar2, sidebar2, topbottombar2;

        /// <summary>
        /// Full-screen backdrop, taken from ScreenManager's background list at the current index
        /// and replaced whenever the mood changes.
        /// </summary>
        Texture2D backgroundTexture;

        /// <summary>
        /// Drawn at both ends of each meter: flipped horizontally on the left end so it points
        /// outward, unflipped on the right end.
        /// </summary>
        Texture2D arrow;

        //Mood Enumerator
        enum Mood{Dead, Happy, Sad, ANGRY};
        /// <summary>
        /// Static, so the mood survives closing and reopening the options screen, and a new
        /// instance labels its entry with the last mood chosen.
        /// </summary>
        static Mood currentMood = Mood.Dead;

        //menu entry variables
        MenuEntry moodMenuEntry;
        MenuEntry musicVolumeMenuEntry;
        MenuEntry effectsVolumeMenuEntry;
        MenuEntry changeStorageMenuEntry;
        MenuEntry creditsMenuEntry;

        //constructor
        public OptionsMenuScreen()
            : base("Options")
        {
            //create the options menu entries
            moodMenuEntry = new MenuEntry(string.Empty);
            musicVolumeMenuEntry = new MenuEntry("Music Volume");
            effectsVolumeMenuEntry = new MenuEntry("Effects Volume");
            changeStorageMenuEntry = new MenuEntry("Change Storage Device");
            creditsMenuEntry = new MenuEntry("Credits");
            // Fills the mood label and background before the screen is shown; the other entries
            // keep fixed text.
            SetMenuEntryText();

            //Create the back button
            MenuEntry back = new MenuEntry("Back");

            //hook up menu event handlers
            moodMenuEntry.Selected += moodMenuEntrySelected;
            musicVolumeMenuEntry.Selected += musicVolumeMenuEntrySelected;
            effectsVolumeMenuEntry.Selected += effectsVolumeMenuEntrySelected;
            changeStorageMenuEntry.Selected += changeStorageMenuEntrySelected;
            creditsMenuEntry.Selected += creditsMenuEntrySelected;
            back.Selected += backMenuEntrySelected;

            // add entries to the menu
            MenuEntries.Add(moodMenuEntry);
            MenuEntries.Add(musicVolumeMenuEntry);
            MenuEntries.Add(effectsVolumeMenuEntry);
            MenuEntries.Add(changeStorageMenuEntry);
            MenuEntries.Add(creditsMenuEntry);
            MenuEntries.Add(back);
        }

        /// <summary>
        /// Writes the enum name into the label, for example "Current Mood: Sad". It maps the mood
        /// to a background slot (Dead 0, Happy 1, Sad 2, ANGRY 3) and stores that slot on
        /// ScreenManager, so other screens that read the index get the same backdrop.
        /// </summary>
        private void SetMenuEntryText()
        {
            moodMenuEntry.Text = "Current Mood: " + currentMood;

            #region Background Image Choice
            if (currentMood == Mood.Dead)
            {
                ScreenManager.currentMainMenuBGTexture = 0;
                backgroundTexture = ScreenManager.mainMenuBGTextures[ScreenManager.currentMainMenuBGTexture];
            }
            if (currentMood == Mood.Happy)
            {
                ScreenManager.currentMainMenuBGTexture = 1;
                backgroundTexture = ScreenManager.mainMenuBGTextures[ScreenManager.currentMainMenuBGTexture];
            }
            if (currentMood == Mood.Sad)
            {
                ScreenManager.currentMainMenuBGTexture = 2;
                backgroundTexture = ScreenManager.mainMenuBGTextures[ScreenManager.currentMainMenuBGTexture];
            }
            if (currentMood == Mood.ANGRY)
            {
                ScreenManager.currentMainMenuBGTexture = 3;
                backgroundTexture = ScreenManager.mainMenuBGTextures[ScreenManager.currentMainMenuBGTexture];
            }
            #endregion
        }

        /// <summary>
        /// Loads the sprites through the game's shared ContentManager. The background is read again
        /// from the stored index, so the texture matches whatever mood was last set.
        /// </summary>
        public override void LoadContent()
        {
            ContentManager content = ScreenManager.Game.Content;

            bar = content.Load<Texture2D>("Sprites\\bar");
            sidebar = content.Load<Texture2D>("Sprites\\sidesbar");
            topbottombar = content.Load<Texture2D>("Sprites\\topbottombar");

            bar2 = content.Load<Texture2D>("Sprites\\bar2");
            sidebar2 = content.Load<Texture2D>("Sprites\\sidesbar2");
            topbottombar2 = content.Load<Texture2D>("Sprites\\topbottombar2");

            backgroundTexture = ScreenManager.mainMenuBGTextures[(ScreenManager.currentMainMenuBGTexture)];

            arrow = content.Load<Texture2D>("Sprites\\arrow");

            base.LoadContent();
        }

        #region HandleInput
        /// <summary>
        /// Handles its own menu navigation with wrap-around: up from entry 0 goes to entry 5, and
        /// down from 5 goes to 0. Each step beeps at the current effects volume. Left and right are
        /// checked after the move, so they act on the newly highlighted entry.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            if (input.MenuUp)
            {
                selectedEntry--;

                AudioManager.PlayCueWithVolume("beep", ScreenManager.effectsVolume);

                if (selectedEntry < 0)
                    selectedEntry = menuEntries.Count - 1;
            }

            if (input.MenuDown)
            {
                selectedEntry++;

                AudioManager.PlayCueWithVolume("beep", ScreenManager.effectsVolume);

                if (selectedEntry >= menuEntries.Count)
                    selectedEntry = 0;
            }

            if(selectedEntry == 1)
            {
                if(input.MenuRight)
                {
                        // The level steps by one and is clamped to 0..10: at 10, pressing right
                        // gives 11, which clamps back to 10. The integer level is what
                        // AudioManager receives.
                        ScreenManager.musicVolume = (int)MathHelper.Clamp((ScreenManager.musicVolume + 1), 0, 10);
                        AudioManager.SetMusicVolume(ScreenManager.musicVolume );
                    
                }
                if (input.MenuLeft)
                {
                        ScreenManager.musicVolume = (int)MathHelper.Clamp((ScreenManager.musicVolume - 1), 0, 10);
                        AudioManager.SetMusicVolume(ScreenManager.musicVolume );
                    
                }
            }

            if (selectedEntry == 2)
            {
                if (input.MenuRight)
                {
                        ScreenManager.effectsVolume = (int)MathHelper.Clamp((ScreenManager.effectsVolume + 1), 0, 10);
                        AudioManager.SetEffectsVolume(ScreenManager.effectsVolume );
                        // Plays a sample at the new effects level so the player hears the change
                        // right away.
                        AudioManager.PlayCue("explosion");
                  
                }
                if (input.MenuLeft)
                {
                        ScreenManager.effectsVolume = (int)MathHelper.Clamp((ScreenManager.effectsVolume - 1), 0, 10);
                        AudioManager.SetEffectsVolume(ScreenManager.effectsVolume );
                        AudioManager.PlayCue("explosion");
                    
                }
            }

            // Select raises the highlighted entry's Selected handler. Cancel pops the screen in
            // the same way the Back entry does.
            if (input.MenuSelect)
            {
                OnSelectEntry(selectedEntry);
            }
            else if (input.MenuCancel)
            {
                ScreenManager.RemoveScreen(this);
            }
        }
        #endregion

        #region Menu Entry Handlers
        /// <summary>
        /// Steps through the enum and wraps. From ANGRY (3), adding one gives 4, which is past
        /// ANGRY, so the mood goes back to Dead. The label and background are then refreshed.
        /// </summary>
        void moodMenuEntrySelected(object sender, EventArgs e)
        {
            currentMood += 1;
            if (currentMood > Mood.ANGRY)
                currentMood = Mood.Dead;
            SetMenuEntryText();
        }

        void backMenuEntrySelected(object sender, EventArgs e)
        {
            ScreenManager.RemoveScreen(this);
        }

        /// <summary>
        /// Selecting a volume entry only refreshes the text; the level itself changes through left
        /// and right in HandleInput.
        /// </summary>
        void musicVolumeMenuEntrySelected(object sender, EventArgs e)
        {
           
            SetMenuEntryText();
           
        }

        void effectsVolumeMenuEntrySelected(object sender, EventArgs e)
        {

            SetMenuEntryText();
            
        }

        /// <summary>
        /// Both the device and the result are cleared before LoadHighScores runs, so that load
        /// starts with no device chosen. The pop-up is pushed last, so it ends up on top.
        /// </summary>
        void changeStorageMenuEntrySelected(object sender, EventArgs e)
        {
            ScreenManager.StorageDevice = null;
            //blank out the storage device result (will cause it to request a new one)
            ScreenManager.result = null;
            ScreenManager.LoadHighScores();
            //pop up a message telling them they should select a new device
            ScreenManager.AddScreen(new PopUpScreen("PopUps\\deviceChangedPopUp"));
        }

        void creditsMenuEntrySelected(object sender, EventArgs e)
        {
            // Pushes the credits image as a new screen on top of this one; this screen stays
            // underneath.
            ScreenManager.AddScreen(new SplashScreen("Sprites\\CreditsScreen", false));
        }
        #endregion

        #region Draw
        /// <summary>
        /// Draw our menu to the screen
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Entries rest at (220, 201) and slide by the square of the transition position.
            // Halfway through opening, 0.5 squared is 0.25, so they sit 64 pixels left of their
            // rest spot. While closing they move right by up to 512, and the title rises by up to
            // 100.
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.TitleFont;

            //get nice looking positions for our menu controls
            #region Menu Position
            Vector2 position = new Vector2(220, 201);
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            // Covers the whole viewport, so the background stretches to fill the screen.
            Rectangle titleSafeArea = new Rectangle(0, 0, viewport.Width, viewport.Height);
            #endregion

            //grab our current fade value
            byte fade = TransitionAlpha;

            //interpolate the fading of the menu using a power function for extra smoothness
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            //animate based on the screen state (on or off) and also use difference X factors for different screens
            if (ScreenState == ScreenState.TransitionOn)
                position.X -= transitionOffset * 256;
            else
                position.X += transitionOffset * 512;

            //start an arbitrary batch to draw textures and menu text
            spriteBatch.Begin();

            //draw the background
            spriteBatch.Draw(backgroundTexture, titleSafeArea, new Color(fade, fade, fade));
            //draw each of our menu entries in our menuEntries collection
            for (int i = 0; i < menuEntries.Count; i++)
            {
                // Only one entry can appear selected, and only while this screen is active. Each
                // entry's own height moves the next one down.
                MenuEntry menuEntry = menuEntries[i];

                //determine if they are active (selected)
                bool isSelected = IsActive && (i == selectedEntry);

                //draw each menu entry, using the position, ifSelected, and gameTime
                //GameTime was passed in so the menu entry can animate its menu text
                menuEntry.Draw(this, position, isSelected, gameTime);

                //adjust the position based on the height of the menu entry
                //they will be the same but index off of it (not optimal but functional)
                position.Y += menuEntry.GetHeight(this);
            }

            #region Music Volume Bar
            // Top-left corner of the music meter's frame; the effects meter is drawn 40 pixels
            // lower.
            int playerStatsX = 520;
            int playerStatsY = 235;

            // The origin is set at the arrow's center, so the arrow is centered half its width
            // left of the frame and half its height below the frame's top.
            spriteBatch.Draw(arrow, new Vector2(playerStatsX - arrow.Width / 2, playerStatsY + arrow.Height / 2), null, new Color(fade, fade, fade), 0, new Vector2(arrow.Width / 2, arrow.Height / 2), 1, SpriteEffects.FlipHorizontally, 0);

            Vector2 sidebar2Position = new Vector2(playerStatsX, playerStatsY);

            spriteBatch.Draw(sidebar2, sidebar2Position, new Color(Color.Black.R, Color.Black.G, Color.Black.B, fade));
            // The frame is built as a sidebar at x 520, then twenty top/bottom pieces at 522, 527
            // and so on up to 617, then a closing sidebar at 622.
            sidebar2Position.X += 2;
            for (int i = 1; i <= 20; i++)
            {
                spriteBatch.Draw(topbottombar2, sidebar2Position, new Color(Color.Black.R, Color.Black.G, Color.Black.B, fade));
                sidebar2Position.X += 5;
            }
            spriteBatch.Draw(sidebar2, sidebar2Position, new Color(Color.Black.R, Color.Black.G, Color.Black.B, fade));

            Vector2 barPosition = new Vector2(playerStatsX + 2, playerStatsY + 2);

            // Draws one bar2 per pixel column, ten columns per volume step, starting at x 522.
            // Level 10 fills columns 522 to 621, right up to the closing sidebar, and level 0
            // draws nothing.
            for (int i = 1; i <= ScreenManager.musicVolume*10; i++)
            {
                spriteBatch.Draw(bar2, barPosition, new Color(Color.Black.R, Color.Black.G, Color.Black.B, fade));
                barPosition.X += 1;
            }
           
            #endregion
            #region Effects Volume Bar
           

            // Right-hand arrow of the music meter, still on the first row, 104 pixels from the
            // frame's left edge and unflipped.
            spriteBatch.Draw(arrow, new Vector2(playerStatsX + 104  + arrow.Width / 2, playerStatsY + arrow.Height / 2), null, new Color(fade, fade, fade), 0, new Vector2(arrow.Width / 2, arrow.Height / 2), 1, SpriteEffects.None, 0);

            //position for sidebar 2
             playerStatsY = playerStatsY + 40;
             // On the row 40 pixels lower, the same left arrow, frame, fill and right arrow are
             // repeated for the effects volume.
             spriteBatch.Draw(arrow, new Vector2(playerStatsX - arrow.Width / 2, playerStatsY + arrow.Height / 2), null, new Color(fade, fade, fade), 0, new Vector2(arrow.Width / 2, arrow.Height / 2), 1, SpriteEffects.FlipHorizontally, 0);
            sidebar2Position = new Vector2(playerStatsX, playerStatsY);

            //draw sidebars and top and bottom bars
            spriteBatch.Draw(sidebar2, sidebar2Position, new Color(Color.Black.R, Color.Black.G, Color.Black.B, fade));
            sidebar2Position.X += 2;
            for (int i = 1; i <= 20; i++)
            {
                spriteBatch.Draw(topbottombar2, sidebar2Position, new Color(Color.Black.R, Color.Black.G, Color.Black.B, fade));
                sidebar2Position.X += 5;
            }
            spriteBatch.Draw(sidebar2, sidebar2Position, new Color(Color.Black.R, Color.Black.G, Color.Black.B, fade));

            barPosition = new Vector2(playerStatsX + 2, playerStatsY + 2);

            // Same ten-columns-per-step fill as the music meter, driven by the effects level.
            for (int i = 1; i <= (ScreenManager.effectsVolume *10); i++)
            {
                spriteBatch.Draw(bar2, barPosition, new Color(Color.Black.R, Color.Black.G, Color.Black.B, fade));
                barPosition.X += 1;
            }
            // Right-hand arrow for the effects row, placed at the same 104-pixel offset as the
            // music row's arrow.
            spriteBatch.Draw(arrow, new Vector2(playerStatsX + 104 + arrow.Width / 2, playerStatsY + arrow.Height / 2), null, new Color(fade, fade, fade), 0, new Vector2(arrow.Width / 2, arrow.Height / 2), 1, SpriteEffects.None, 0);
            #endregion

            //make the menu title text, give it a position that considers the menu's animation position
            Vector2 titlePosition = new Vector2(spriteBatch.GraphicsDevice.Viewport.Width / 2, 80);
            //custom text position for the title
            Vector2 titleTextPosition = font.MeasureString(menuTitle) / 2;
            // Black text that fades with the screen. The origin is half the measured string size,
            // so the title is centered on the viewport's horizontal middle at y 80.
            Color titleColor = new Color(Color.Black.R, Color.Black.G, Color.Black.B, TransitionAlpha);
            float titleScale = 1f;

            //animate the position based on the current screen state
            //compensates for the existing animations
            titlePosition.Y -= transitionOffset * 100;

            //draw black title text
            spriteBatch.DrawString(font, menuTitle, titlePosition, titleColor, 0, titleTextPosition, titleScale, SpriteEffects.None, 0);

            //stop drawing
            spriteBatch.End();
        }
        #endregion


    }
}
