#region Using Statements
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Net;
#endregion

namespace TankGameSpace
{
    /// <summary>
    /// A popup shown when a game ends. Its single "Main Menu" entry saves the score to the
    /// high-score table on a storage device, then returns to the main menu.
    /// </summary>
    class GameOverMenuScreen : MenuScreen
    {
        GameplayScreen gameplay;
        bool save = false;

        public GameOverMenuScreen(string text)
            : base(text)
        {
            // Game type and score are read through this new instance, both for saving and for the
            // score line in Draw.
            gameplay = new GameplayScreen();
            IsPopup = true;

            MenuEntry quitGameMenuEntry = new MenuEntry("Main Menu");
            


            quitGameMenuEntry.Selected += QuitGameMenuEntrySelected;

            //When a player has completed a game, be it lost or won,
            //the option to go back to the Main Menu has to be provided
            MenuEntries.Add(quitGameMenuEntry);
        }


        /// <summary>
        /// Responds to user input, changing the selected entry and accepting
        /// or cancelling the menu.
        /// </summary>
        public override void HandleInput(InputState input)
        {

            // If no gamer is signed in on the active controller, the lookup yields null, Contains
            // fails, and the sign-out path below runs.
            if (!Gamer.SignedInGamers.Contains(Gamer.SignedInGamers[ScreenManager.activeControllerIndex]))
            {
                playerSignedOut = true;
            }

            //If the player has signed out during the game, it should go to the SignOutScreen
            if (playerSignedOut == true)
            {
                if (AudioManager.GetMusicCue().IsPlaying == true)
                {
                    AudioManager.GetMusicCue().Stop(AudioStopOptions.AsAuthored);
                }

                // The order matters. This screen is removed first, then the main menu is added,
                // then the sign-out popup, so the popup sits on top.
                UnloadContent();
                ScreenManager.RemoveScreen(this);
                ScreenManager.AddScreen(new MainMenuScreen());
                ScreenManager.AddScreen(new PopUpScreen("PopUps\\signOutPopUp"));
                return;
            }

            if (input.MenuSelect)//For when the X button/Enter key has been pressed
            {
                OnSelectEntry(selectedEntry);
            }

            if (ScreenManager.StorageDevice != null)
            {
                if (ScreenManager.StorageDevice.IsConnected == true && save == true)
                {

                    AudioManager.GetMusicCue().Stop(AudioStopOptions.AsAuthored);
                    LoadingScreen.Load(ScreenManager, false, new GameScreen[] { new MainMenuScreen() });

                }
            }

        }


        /// <summary>
        /// Event handler for when the Quit Game menu entry is selected.
        /// </summary>
        void QuitGameMenuEntrySelected(object sender, EventArgs e)
        {      
            // With no connected device, the player is asked to pick one, and saving continues in
            // CallBack. The Guide check is needed because the selector cannot be opened while the
            // Guide is already showing.
            if ((ScreenManager.StorageDevice == null || !ScreenManager.StorageDevice.IsConnected) && !Guide.IsVisible)
            {
                Guide.BeginShowStorageDeviceSelector(CallBack, null);
            }
            else if (ScreenManager.StorageDevice != null && ScreenManager.StorageDevice.IsConnected == true)
            {

                // Survival scores are filed under the stage plus the survival mode name, for
                // example "stage - mode". Single-player scores are filed under the difficulty
                // name. Any other game type saves nothing but still returns to the menu.
                if (gameplay.getGametype().Equals("survivalTank") || gameplay.getGametype().Equals("survivalHelicopter") || gameplay.getGametype().Equals("survivalSub") || gameplay.getGametype().Equals("survivalHovercraft"))
                {
                    ScreenManager.SaveHighScores(gameplay.getPlayer()[0].score, Gamer.SignedInGamers[ScreenManager.activeControllerIndex].Gamertag, ScreenManager.stage + " - " + ScreenManager.modeSurvival[(int)ScreenManager.survivalMode]);
                }
                else if (gameplay.getGametype().Equals("singleplayer"))
                {
                    ScreenManager.SaveHighScores(gameplay.getPlayer()[0].score, Gamer.SignedInGamers[ScreenManager.activeControllerIndex].Gamertag, ScreenManager.modeDiff[ScreenManager.mode]);
                }

                AudioManager.GetMusicCue().Stop(AudioStopOptions.AsAuthored);
                // The game-over and gameplay screens are removed; the high-score popup is added
                // after the main menu so it shows above it.
                ScreenManager.RemoveAllScreens();
                ScreenManager.AddScreen(new MainMenuScreen());
                ScreenManager.AddScreen(new PopUpScreen("PopUps\\highScoresPopUp"));

            }
         
        }

        public void CallBack(IAsyncResult result)
        {
            if (result != null)
            {
                if (result.IsCompleted == true)
                {
                    ScreenManager.StorageDevice = Guide.EndShowStorageDeviceSelector(result);
                }
            }

            if (ScreenManager.StorageDevice != null)
            {
                if (ScreenManager.StorageDevice.IsConnected == true)
                {
                    // The table is loaded from the newly chosen device before saving. The
                    // menu-entry path skips this load because a device was already set.
                    ScreenManager.LoadHighScores();
                    if (gameplay.getGametype().Equals("survivalTank") || gameplay.getGametype().Equals("survivalHelicopter") || gameplay.getGametype().Equals("survivalSub") || gameplay.getGametype().Equals("survivalHovercraft"))
                    {
                        ScreenManager.SaveHighScores(gameplay.getPlayer()[0].score, Gamer.SignedInGamers[ScreenManager.activeControllerIndex].Gamertag, ScreenManager.stage + " - " + ScreenManager.modeSurvival[(int)ScreenManager.survivalMode]);
                    }
                    else if (gameplay.getGametype().Equals("singleplayer"))
                    {
                        ScreenManager.SaveHighScores(gameplay.getPlayer()[0].score, Gamer.SignedInGamers[ScreenManager.activeControllerIndex].Gamertag, ScreenManager.modeDiff[ScreenManager.mode]);
                    }

                    AudioManager.GetMusicCue().Stop(AudioStopOptions.AsAuthored);
                    ScreenManager.RemoveAllScreens();
                    ScreenManager.AddScreen(new MainMenuScreen());
                    ScreenManager.AddScreen(new PopUpScreen("PopUps\\highScoresPopUp"));
                }
            }
        }


        #region Draw

        /// <summary>
        /// Draws the game over menu screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Make the menu slide into place during transitions, using a
            // power curve to make things look more interesting (this makes
            // the movement slow down as it nears the end).
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;
            SpriteFont font1 = ScreenManager.TitleFont;
            // Menu entries start at Y = 450, centered horizontally.
            Vector2 menuVector = new Vector2((float)(ScreenManager.GraphicsDevice.Viewport.Width / 2), 450);

            String gamertag = "";
            // Every entry is drawn with the origin of the first entry's text, which centers the
            // single entry this menu has.
            Vector2 score1Origin = font.MeasureString(menuEntries[0].Text) / 2;

            // Squaring slows the slide near its end. At position 0.5 the offset is 0.25: 64 px
            // left while transitioning on, 128 px right while transitioning off.
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            if (ScreenState == ScreenState.TransitionOn)
                menuVector.X -= transitionOffset * 256;
            else
                menuVector.X += transitionOffset * 512;

            // Draw each menu entry in turn.
            spriteBatch.Begin();

            for (int i = 0; i < menuEntries.Count; i++)
            {
                MenuEntry menuEntry = menuEntries[i];

                // Each entry is to be centered horizontally.
                // Highlight the entry we're currently picking.
                Color color = IsActive && (i == selectedEntry) ? new Color(175, 8, 26) : Color.White;

                spriteBatch.DrawString(font, menuEntry.Text, menuVector, color, 0,
                    score1Origin, 1f, SpriteEffects.None, 0);

                menuVector.Y += menuEntry.GetHeight(this);
            }


            // The gamertag stays blank once the player has signed out, or when no gamer is on the
            // active controller.
            if (playerSignedOut == false && Gamer.SignedInGamers[ScreenManager.activeControllerIndex] != null)
            {
                gamertag = Gamer.SignedInGamers[ScreenManager.activeControllerIndex].Gamertag;
            }
            else
            {
                gamertag = "";
            }
            Vector2 score1GamertagOrigin = font.MeasureString(gamertag) / 2;
            Vector2 gamertagVec = new Vector2((float)(ScreenManager.GraphicsDevice.Viewport.Width / 2), 300);
            spriteBatch.DrawString(font, gamertag, gamertagVec, Color.White, 0,
                                score1GamertagOrigin, 1f, SpriteEffects.None, 0);

            string title = "Score: " + gameplay.getPlayer()[0].score;
            Vector2 score1ScoreOrigin = font.MeasureString(title) / 2;
            // The score sits one font line below the gamertag line at Y = 300.
            Vector2 scoreVec = new Vector2((float)(ScreenManager.GraphicsDevice.Viewport.Width / 2), gamertagVec.Y + font.LineSpacing);
            spriteBatch.DrawString(font, title, scoreVec, Color.White, 0,
                                score1ScoreOrigin, 1f, SpriteEffects.None, 0);

            Vector2 titleVec = new Vector2((float)(ScreenManager.GraphicsDevice.Viewport.Width / 2), 120);
            Vector2 titleOrigin = font1.MeasureString(menuTitle) / 2;

            Color transparency = new Color(Color.White.R, Color.White.G, Color.White.B, TransitionAlpha);

            float titleScale = 1f;
            // The title moves up by as much as 100 px as the transition position rises.
            titleVec.Y -= transitionOffset * 100;
            spriteBatch.DrawString(font1, menuTitle, titleVec, transparency, 0,
            titleOrigin, titleScale, SpriteEffects.None, 0);


            spriteBatch.End();
        }
        #endregion




    }
}
