/*
 * Shows one full-screen image for a fixed time, then removes itself. Time counts only while the
 * screen is active. Without the intro flag it stays 10 seconds; with it, it stays 6 seconds and
 * then adds an IntroScreen. Content comes from a private manager created on the first load, and
 * the image fades to and from black with the transition.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
namespace TankGameSpace
{
    class SplashScreen : GameScreen
    {
        ContentManager content;

        string backgroundTextureName;
        Texture2D backgroundTexture;
        TimeSpan timespan;
        bool introYes;
        public SplashScreen(string textureName, bool introYes)
        {
            this.introYes = introYes;
            this.backgroundTextureName = textureName;
            TransitionOnTime = System.TimeSpan.FromSeconds(0.5);
            TransitionOffTime = System.TimeSpan.FromSeconds(0.5);
            timespan = new TimeSpan();
        }

        public override void LoadContent()
        {
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            backgroundTexture = content.Load<Texture2D>(backgroundTextureName);
        }

        public override void UnloadContent()
        {
            content.Unload();
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {

            // Counting only while active means a screen placed on top pauses the countdown until
            // this screen regains focus.
            if (IsActive)
            {
                timespan += gameTime.ElapsedGameTime;
            }

            if (introYes == false)
            {
                if (timespan.TotalSeconds >= 10)
                {
                    ScreenManager.RemoveScreen(this);
                }
            }
            else
            {
                // The screen removes itself first and then adds the intro screen in the same
                // update. base.Update still runs below after the removal.
                if (timespan.TotalSeconds >= 6)
                {
                    ScreenManager.RemoveScreen(this);
                    ScreenManager.AddScreen(new IntroScreen("Sprites\\IntroScreen"));
                }
            }
            // Passing false for coveredByOtherScreen stops covering screens from starting this
            // screen's transition off; only the timer ends it.
            base.Update(gameTime, otherScreenHasFocus, false);
        }


        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewPort = ScreenManager.GraphicsDevice.Viewport;
            Rectangle fullscreen = new Rectangle(0, 0, viewPort.Width, viewPort.Height);
            byte fadeTextAlpha = TransitionAlpha;

            // With blending off, equal red, green and blue tint values set to TransitionAlpha fade
            // the image through black rather than through transparency.
            spriteBatch.Begin(SpriteBlendMode.None);
            spriteBatch.Draw(backgroundTexture, fullscreen, new Color(fadeTextAlpha, fadeTextAlpha, fadeTextAlpha));
            spriteBatch.End();
        }
    }
}
