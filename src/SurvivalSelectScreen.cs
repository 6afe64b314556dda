/*
 * A menu screen that lets the player pick one of four vehicles for survival mode. The selected
 * index does three jobs: it is the value each handler writes to ScreenManager.survivalMode, and it
 * indexes the texture and description arrays in Draw, so all three follow the menu order Tank,
 * Helicopter, Sub, Hovercraft. Picking an entry records the vehicle name and opens a confirmation
 * box. Accepting it clears every screen and starts a GameplayScreen whose mode string is
 * "survival" plus that name.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Media;

namespace TankGameSpace
{
    /// <summary>
    /// Menu screen that lets the user pick a vehicle for survival mode. The user can
    /// move up and down to select an entry, or cancel to back out of the screen.
    /// </summary>
    class SurvivalSelectScreen : MenuScreen
    {
        #region Fields

        /// <summary>
        /// Created on the first LoadContent and emptied in UnloadContent, so every texture this
        /// screen loads shares its lifetime.
        /// </summary>
        ContentManager content;

        Texture2D backgroundTexture;
        string backgroundTextureName;
   
        Texture2D box;
        Texture2D poof;

        private NetworkSession session;
        private string gameType;
        private int gameLevel;
        /// <summary>
        /// Set by SelectVehicle and read when the confirmation is accepted. For example,
        /// "Helicopter" yields the mode string "survivalHelicopter".
        /// </summary>
        private string vehicle = "";

        /// <summary>
        /// This array and vehicleDescriptions are indexed by selectedEntry. Each needs one element
        /// per menu entry, in the same order, or Draw indexes past its end.
        /// </summary>
        private Texture2D[] vehicleTextures;
        private string[] vehicleDescriptions = { "Weapon: High Impact Multi-Fire Rounds\nMax Health: 150\nTerrain Capabilities: Land",
                                                "Weapon: Seeker Missiles\nMax Health: 100\nTerrain Capabilities: Air",
                                                "Weapon: Torpedos & Sea-to-Air Flak Missiles\nMax Health: 125\nTerrain Capabilities: Sea",
                                                "Weapon: High Density, Seeking Flak Missiles\nMax Health: 125\nTerrain Capabilities: All"
                                                };
        
        #endregion

        #region Initialization

        /// <summary>
        /// Constructor.
        /// </summary>
        public SurvivalSelectScreen(string textureName, NetworkSession session, string gameType,int gameLevel)
            : base("Select Your Vehicle")
        {
            this.session = session;
            this.gameType = gameType;
            this.gameLevel = gameLevel;
            this.backgroundTextureName = textureName;

            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);

            // Create our menu entries.
            MenuEntry tankMenuEntry = new MenuEntry("Tank");
            MenuEntry helicopterMenuEntry = new MenuEntry("Helicopter");
            MenuEntry submarineMenuEntry = new MenuEntry("Sub");
            MenuEntry hovercraftMenuEntry = new MenuEntry("Hovercraft");

            // Hook up menu event handlers.
            tankMenuEntry.Selected += TankUpgradeMenuEntrySelected;
            helicopterMenuEntry.Selected += HeliUpgradeMenuEntrySelected;
            submarineMenuEntry.Selected += SubUpgradeMenuEntrySelected;
            hovercraftMenuEntry.Selected += HoverUpgradeMenuEntrySelected;

            // Add entries to the menu.
            MenuEntries.Add(tankMenuEntry);
            MenuEntries.Add(helicopterMenuEntry);
            MenuEntries.Add(submarineMenuEntry);
            MenuEntries.Add(hovercraftMenuEntry);
        }

        public override void LoadContent()
        {          
            // The null check lets LoadContent run again without creating a second manager.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            backgroundTexture = content.Load<Texture2D>(backgroundTextureName);

            // The slot order matches the menu entries and the survivalMode values 0 to 3.
            vehicleTextures = new Texture2D[4];
            vehicleTextures[0] = content.Load<Texture2D>("Vehicles\\Tank\\tank_color");
            vehicleTextures[1] = content.Load<Texture2D>("Vehicles\\Heli\\heli_color");
            vehicleTextures[2] = content.Load<Texture2D>("Vehicles\\Sub\\sub_color");
            vehicleTextures[3] = content.Load<Texture2D>("Vehicles\\Hovercraft\\hover_color");
            box = content.Load<Texture2D>("vehicleDisplayBox_black_small");
            poof = content.Load<Texture2D>("big_poof_small");
        }


        public override void UnloadContent()
        {
            content.Unload();
        }

        #endregion

        #region Handle Input

        public override void HandleInput(InputState input)
        {
            // If the gamer at the active controller index is no longer in the signed-in
            // collection, playerSignedOut is set. Nothing here clears it again.
            if (Gamer.SignedInGamers.Contains(Gamer.SignedInGamers[ScreenManager.activeControllerIndex]))
            {

            }
            else
            {
                playerSignedOut = true;
            }

            // On sign-out the screen frees its textures, removes itself and returns to the main
            // menu with a pop-up. The menu input below is still read in this same call.
            if (playerSignedOut)
            {
                this.UnloadContent();
                this.ScreenManager.RemoveScreen(this);
                this.ScreenManager.AddScreen(new MainMenuScreen());
                this.ScreenManager.AddScreen(new PopUpScreen("PopUps\\signOutPopUp"));
            }

            // Navigation wraps around: Up from entry 0 goes to entry 3, and Down from entry 3 goes
            // back to 0.
            if (input.MenuUp)
            {
                selectedEntry--;

                if (selectedEntry < 0)
                    selectedEntry = menuEntries.Count - 1;
            }

            if (input.MenuDown)
            {
                selectedEntry++;

                if (selectedEntry >= menuEntries.Count)
                    selectedEntry = 0;
            }

            // Select is checked before Cancel, so if both arrive in one frame only the selection
            // happens.
            if (input.MenuSelect)
            {
                OnSelectEntry(selectedEntry);
            }
            else if (input.MenuCancel)
            {
                this.ScreenManager.RemoveScreen(this);
            }
        }

        /// <summary>
        /// The box is pushed on top of this screen. Only its Accepted event leads into gameplay;
        /// dismissing it leaves this menu in place.
        /// </summary>
        public void SelectVehicle(string vehicle)
        {
            MessageBoxScreen messageBox = new MessageBoxScreen("Are you sure you want to select the " + vehicle + "?",false,true,ScreenManager.Font,Color.White,false);
            this.vehicle = vehicle;
            messageBox.Accepted += ConfirmMessageBoxAccepted;
            
            ScreenManager.AddScreen(messageBox);
            
        }

        private void ConfirmMessageBoxAccepted(object sender, EventArgs e)
        {
            // Every screen is removed first, including this menu and the box, so the gameplay
            // screen starts alone.
            ScreenManager.RemoveAllScreens();
            ScreenManager.AddScreen(new GameplayScreen(session, "survival" + vehicle, gameLevel));
        }

        private void TankUpgradeMenuEntrySelected(object sender, EventArgs e)
        {
            // The mode number equals the entry's menu index: 0 Tank, 1 Helicopter, 2 Sub, 3
            // Hovercraft.
            this.ScreenManager.survivalMode = 0;
            SelectVehicle("Tank");
        }

        private void HeliUpgradeMenuEntrySelected(object sender, EventArgs e)
        {
            this.ScreenManager.survivalMode = 1;
            SelectVehicle("Helicopter");
        }

        private void SubUpgradeMenuEntrySelected(object sender, EventArgs e)
        {
            this.ScreenManager.survivalMode = 2;
            SelectVehicle("Sub");
        }

        private void HoverUpgradeMenuEntrySelected(object sender, EventArgs e)
        {
            this.ScreenManager.survivalMode = 3;
            SelectVehicle("Hovercraft");
        }

        #endregion

        #region Update and Draw

        /// <summary>
        /// Updates the menu.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            // False is passed in place of coveredByOtherScreen, so the base update is told this
            // screen is never covered, even while the confirmation box sits on top of it.
            base.Update(gameTime, otherScreenHasFocus, false);
        }


        /// <summary>
        /// Draws the menu.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Rectangle fullscreen = new Rectangle(0, 0, viewport.Width, viewport.Height);
            // Fixed pixel positions: the box's top-left corner is at 550,170, and 760,321 is the
            // point where both the poof and the vehicle are centred.
            Rectangle box_rect = new Rectangle(550, 170, box.Width, box.Height);
            Rectangle poof_rect = new Rectangle(760, 321, poof.Width, poof.Height);
            
            // TransitionAlpha is used as the grey level of the tint, so 255 draws full colour and
            // 0 draws black.
            byte fade = TransitionAlpha;

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

            spriteBatch.Draw(backgroundTexture, fullscreen, new Color(fade, fade, fade));

            // Draw each menu entry in turn.
            SpriteFont font = ScreenManager.Font;
            // The first entry starts one entry height below y = 200.
            Vector2 position = new Vector2(220, 200 + menuEntries[0].GetHeight(this));
           
            // make the menu slide into place during transitions
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            if (ScreenState == ScreenState.TransitionOn)
                position.X -= transitionOffset * 256;
            else
                position.X += transitionOffset * 512;

            for (int i = 0; i < menuEntries.Count; i++)
            {
                MenuEntry menuEntry = menuEntries[i];
                bool isSelected = IsActive && (i == selectedEntry);

                menuEntry.Draw(this, position, isSelected, gameTime);

                position.Y = position.Y + menuEntry.GetHeight(this);
              
            }         

            spriteBatch.Draw(box,box_rect,new Color(fade,fade,fade));
            // With the origin at the texture centre, the rectangle's X and Y become the centre of
            // the drawn poof rather than its corner.
            spriteBatch.Draw(poof, poof_rect, null, new Color(fade, fade, fade), 0, new Vector2(poof.Width / 2, poof.Height / 2), SpriteEffects.None, 1f);

            // The vehicle for the selected entry is drawn at 1.3 times its size, centred on the
            // same point as the poof.
            spriteBatch.Draw(vehicleTextures[selectedEntry], new Vector2(760,321), null, new Color(fade, fade, fade), 0, new Vector2(vehicleTextures[selectedEntry].Width / 2, vehicleTextures[selectedEntry].Height / 2), 1.3f, SpriteEffects.None, 1f);
            // The description uses plain black, so unlike the sprites it does not fade with the
            // transition.
            spriteBatch.DrawString(ScreenManager.MenuFont16, vehicleDescriptions[selectedEntry], new Vector2(575, 445), Color.Black);
            // Draw the menu title.
            Vector2 titlePosition = new Vector2(spriteBatch.GraphicsDevice.Viewport.Width / 2, 80);
            // Half the measured string size is used as the origin, which centres the title on the
            // middle of the viewport.
            Vector2 titleOrigin = font.MeasureString(menuTitle) / 2;
            Color titleColor = new Color(Color.Black.R, Color.Black.G, Color.Black.B,TransitionAlpha);
            float titleScale = 1.25f;

            // The title rises by up to 100 px as transitionOffset approaches 1.
            titlePosition.Y -= transitionOffset * 100;

            spriteBatch.DrawString(font, menuTitle, titlePosition, titleColor, 0,
                                   titleOrigin, titleScale, SpriteEffects.None, 0);

            spriteBatch.End();
        }

        #endregion
        
    }
}
