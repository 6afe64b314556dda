/*
 * Shows two high-score tables and lets the player page through them with the A button. LoadContent
 * gives the screen its own ContentManager, loads the background and arrow textures, and asks
 * ScreenManager to load the high scores. Draw then reads the ScreenManager score arrays for the
 * page chosen by screenCounter. Campaign scores show first; the first A press switches to survival
 * and the second removes the screen, while B removes it at any time.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
namespace TankGameSpace
{
    class HighScoresScreen : MenuScreen
    {
        #region Fields

        /// <summary>
        /// Owned by this screen, so UnloadContent can release everything loaded through it.
        /// </summary>
        private ContentManager content;
        private Texture2D backgroundTexture;
        private string backgroundTextureName;
        private Texture2D arrowTexture;
        /// <summary>
        /// Page index: 0 draws the campaign table and 1 the survival table. Draw has no branch for
        /// other values, and HandleInput removes the screen once it reaches 2.
        /// </summary>
        private int screenCounter = 0;
        #endregion

        #region Initialization
        /// <summary>
        /// textureName is the content asset name for the full-screen background, loaded later in
        /// LoadContent.
        /// </summary>
        public HighScoresScreen(string textureName)
            : base("High Scores")
        {
            backgroundTextureName = textureName;
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);

        }
        public override void LoadContent()
        {
            // Created only on the first load, so a second LoadContent reuses the same manager.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            backgroundTexture = content.Load<Texture2D>(backgroundTextureName);
            arrowTexture = content.Load<Texture2D>("Sprites\\pressAArrow");
            // Must run before Draw, which indexes each score array from 0 to 9, so every array
            // needs at least ten entries.
            ScreenManager.LoadHighScores();
        }
        public override void UnloadContent()
        {
            content.Unload();
        }
        #endregion

        #region Update and Draw
        public override void HandleInput(InputState input)
        {
            // Up and down wrap selectedEntry around menuEntries; with three entries, up from 0
            // gives 2 and down from 2 gives 0.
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

            // Each A press moves to the next page: 0 to 1 shows survival, and 1 to 2 closes the
            // screen.
            if (input.MenuA)
            {
                screenCounter++;

                if (screenCounter >= 2)
                {
                    ScreenManager.RemoveScreen(this);
                }
            }
            // B closes the screen from either page without stepping through the tables.
            if (input.MenuB)
            {
                ScreenManager.RemoveScreen(this);
            }
        }
        void ConfirmMessageBoxAccepted(object sender, EventArgs e)
        {
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Always passes false as coveredByOtherScreen, so the base update never sees this
            // screen as covered.
            base.Update(gameTime, otherScreenHasFocus, false);
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Rectangle fullscreen = new Rectangle(0, 0, viewport.Width, viewport.Height);

            // Used as the grey level of the tint, so the background and arrow darken as the
            // transition alpha drops.
            byte fade = TransitionAlpha;

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

            spriteBatch.Draw(backgroundTexture, fullscreen, new Color(fade, fade, fade));

            SpriteFont titleFont = ScreenManager.TitleFont;
            // Squaring eases the title's slide; at TransitionPosition 0.5 the offset is 0.25,
            // lifting the title 25 pixels, and at 1 it lifts 100.
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);
            Vector2 titlePosition = new Vector2(spriteBatch.GraphicsDevice.Viewport.Width / 2, 80);
            // Half the measured text size, so the title is centred on the viewport's horizontal
            // middle at y 80.
            Vector2 titleOrigin = titleFont.MeasureString(menuTitle) / 2;
            Color titleColor = new Color(Color.Black.R, Color.Black.G, Color.Black.B, TransitionAlpha);
            float titleScale = 1;

            titlePosition.Y -= transitionOffset * 100;

            spriteBatch.DrawString(titleFont, menuTitle, titlePosition, titleColor, 0,
                titleOrigin, titleScale, SpriteEffects.None, 0);

            // Drawn at a fixed pixel position that does not follow the viewport size.
            spriteBatch.Draw(arrowTexture, new Vector2(983, 639), new Color(fade, fade, fade));

            if (screenCounter == 0)//single player high scores
            {
                spriteBatch.DrawString(ScreenManager.MenuFont22, "Campaign Mode", new Vector2(200, 180), titleColor);
                // Rows start two font line spacings below 178, one line under the column headers
                // at 180 plus LineSpacing. Each row steps LineSpacing minus 2, so with a
                // LineSpacing of 20 rows begin at 218 and the tenth sits at 380.
                int textHeight = 178 + ScreenManager.Font.LineSpacing * 2;
                Vector2 printPosition = new Vector2(200, textHeight);

                for (int i = 1; i < 11; ++i)
                {
                    spriteBatch.DrawString(ScreenManager.Font, i + ")", printPosition, titleColor);
                    printPosition.Y += ScreenManager.Font.LineSpacing - 2;
                }

                // Columns sit at x 200 for rank, 250 for gamertag, 550 for score and 750 for the
                // last column, each restarting at textHeight.
                printPosition.X += 50;
                printPosition.Y = textHeight;
                spriteBatch.DrawString(ScreenManager.MenuFont22, "Gamertag", new Vector2(printPosition.X, 180 + ScreenManager.Font.LineSpacing), titleColor);
                for (int i = 0; i < 10; i++)
                {
                    spriteBatch.DrawString(ScreenManager.Font, ScreenManager.highScoreGamertagsSinglePlayer[i], printPosition, titleColor);
                    printPosition.Y += ScreenManager.Font.LineSpacing - 2;
                }

                printPosition.X += 300;
                printPosition.Y = textHeight;
                spriteBatch.DrawString(ScreenManager.MenuFont22, "Score", new Vector2(printPosition.X, 180 + ScreenManager.Font.LineSpacing), titleColor);
                for (int i = 0; i < 10; i++)
                {
                    // Scores use plain black rather than titleColor, so they do not fade with the
                    // transition.
                    spriteBatch.DrawString(ScreenManager.Font, ScreenManager.highScoresSinglePlayer[i].ToString(), printPosition, Color.Black);
                    printPosition.Y += ScreenManager.Font.LineSpacing - 2;
                }

                printPosition.X += 200;
                printPosition.Y = textHeight;
                spriteBatch.DrawString(ScreenManager.MenuFont22, "Difficulty", new Vector2(printPosition.X, 180 + ScreenManager.Font.LineSpacing), titleColor);
                for (int i = 0; i < 10; i++)
                {
                    spriteBatch.DrawString(ScreenManager.Font, ScreenManager.highScoreDifficultySinglePlayer[i].ToString(), printPosition, Color.Black);
                    printPosition.Y += ScreenManager.Font.LineSpacing - 2;
                }
            }
            else if (screenCounter == 1)//survival mode high scores
            {
                // Same layout as the campaign table, but the rank and gamertag columns are also
                // drawn in plain black.
                spriteBatch.DrawString(ScreenManager.MenuFont22, "Survival Mode", new Vector2(200, 180), titleColor);
                int textHeight = 178 + ScreenManager.Font.LineSpacing * 2;
                Vector2 printPosition = new Vector2(200, textHeight);

                for (int i = 1; i < 11; ++i)
                {
                    spriteBatch.DrawString(ScreenManager.Font, i + ")", printPosition, Color.Black);
                    printPosition.Y += ScreenManager.Font.LineSpacing - 2;
                }

                printPosition.X += 50;
                printPosition.Y = textHeight;
                spriteBatch.DrawString(ScreenManager.MenuFont22, "Gamertag", new Vector2(printPosition.X, 180 + ScreenManager.Font.LineSpacing), titleColor);
                for (int i = 0; i < 10; i++)
                {
                    spriteBatch.DrawString(ScreenManager.Font, ScreenManager.highScoreGamertagsSurvival[i], printPosition, Color.Black);
                    printPosition.Y += ScreenManager.Font.LineSpacing - 2;
                }

                printPosition.X += 300;
                printPosition.Y = textHeight;
                spriteBatch.DrawString(ScreenManager.MenuFont22, "Score", new Vector2(printPosition.X, 180 + ScreenManager.Font.LineSpacing), titleColor);
                for (int i = 0; i < 10; i++)
                {
                    spriteBatch.DrawString(ScreenManager.Font, ScreenManager.highScoresSurvival[i].ToString(), printPosition, Color.Black);
                    printPosition.Y += ScreenManager.Font.LineSpacing - 2;
                }

                printPosition.X += 200;
                printPosition.Y = textHeight;
                spriteBatch.DrawString(ScreenManager.MenuFont22, "Stage/Mode", new Vector2(printPosition.X, 180 + ScreenManager.Font.LineSpacing), titleColor);
                for (int i = 0; i < 10; i++)
                {
                    // The last column shows highScoreModeSurvival entries under the Stage/Mode
                    // header.
                    spriteBatch.DrawString(ScreenManager.Font, ScreenManager.highScoreModeSurvival[i].ToString(), printPosition, Color.Black);
                    printPosition.Y += ScreenManager.Font.LineSpacing - 2;
                }
            }
            // For any screenCounter other than 0 or 1, only the background, title and arrow were
            // drawn before this call.
            spriteBatch.End();
        }


        #endregion

    }
}
