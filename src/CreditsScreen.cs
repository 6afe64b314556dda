#region Using Statements

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Content;

#endregion

namespace TankGameSpace
{
    /// <summary>
    /// The credits screen. After a while it returns to the main menu, either
    /// when the A button is pressed or on its own.
    /// </summary>
    class CreditsScreen: GameScreen
    {
        ContentManager content;

        Texture2D backgroundTexture;
        string backgroundTextureName;

        string bgCreditMusic = "introstuff";

        /// <summary>
        /// Counts time spent on this screen and drives both the ten-second input gate and the
        /// twenty-second exit.
        /// </summary>
        TimeSpan timespan;

        Texture2D pressAArrow;


        public CreditsScreen(string textureName)
        {
            backgroundTextureName = textureName;

            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);

            timespan = new TimeSpan();
        }


        /// <summary>
        /// Initialization. 
        /// </summary> 
        public override void LoadContent()
        {
            // The ContentManager is created once and reused if LoadContent runs again;
            // UnloadContent frees everything it loaded.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            backgroundTexture = content.Load<Texture2D>(backgroundTextureName);
            pressAArrow = content.Load<Texture2D>("Sprites\\pressAArrow");

            AudioManager.PlayMusic(bgCreditMusic);
        }

        /// <summary>
        /// unload content.
        /// </summary>
        public override void UnloadContent()
        {
            content.Unload();
        }


        public override void HandleInput(InputState input)
        {
            // A is ignored for the first ten seconds, matching when the press-A arrow first
            // appears in Draw.
            if (input.MenuA && timespan.TotalSeconds >= 10)
            {
                this.ScreenManager.RemoveScreen(this);
                this.ScreenManager.AddScreen(new MainMenuScreen());
            }
        }


        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            timespan += gameTime.ElapsedGameTime;

            // At twenty seconds the screen leaves by itself and also opens the high-scores pop-up,
            // which the A-button path does not.
            if (timespan.TotalSeconds >= 20)
            {
                this.ScreenManager.RemoveScreen(this);
                this.ScreenManager.AddScreen(new MainMenuScreen());
                this.ScreenManager.AddScreen(new PopUpScreen("PopUps\\highScoresPopUp"));
            }

            // false is passed for coveredByOtherScreen, so this screen keeps its transition state
            // even when another screen covers it.
            base.Update(gameTime, otherScreenHasFocus, false);
        }



        /// <summary>
        /// Draws the credits background and the press-A arrow, as well as setting the transition
        /// alpha overlay levels.
        /// </summary>
        /// <param name="gameTime">Snapshot timing values from Xna.Framework.Game.</param>
        public override void Draw(GameTime gameTime)
        {
            // Draw the credits background and the press-A arrow.
            // For any questions on SpriteBatch, see: http://download.microsoft.com/download/E/B/E/EBE40707-E594-46A0-BA95-58B0E24D11F1/XNA_Spritebatch.docx
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Rectangle fullscreen = new Rectangle(0, 0, viewport.Width, viewport.Height);
            // Using the transition alpha as all three color channels darkens the images toward
            // black while the screen fades in or out.
            byte fade = TransitionAlpha;
            
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

            // Background
            spriteBatch.Draw(backgroundTexture, fullscreen, new Color(fade, fade, fade));

            if(timespan.TotalSeconds >= 10)
                spriteBatch.Draw(pressAArrow, new Vector2(1000, 639), new Color(fade, fade, fade));

            spriteBatch.End();
            
        }

    }
}
