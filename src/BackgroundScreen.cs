/*
 * Draws one texture stretched over the whole viewport as a screen that fades in and out over half
 * a second. The texture comes from a private content manager created on the first load, and
 * UnloadContent releases everything that manager loaded.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
namespace TankGameSpace
{
    class BackgroundScreen : GameScreen
    {
        ContentManager content;

        string backgroundTextureName;
        Texture2D backgroundTexture;
        public BackgroundScreen(string textureName)
        {
            this.backgroundTextureName = textureName;
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);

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
            // Passing false for coveredByOtherScreen means screens drawn on top never make this
            // one transition off, so the background stays visible beneath them.
            base.Update(gameTime, otherScreenHasFocus, false);
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewPort = ScreenManager.GraphicsDevice.Viewport;
            Rectangle fullscreen = new Rectangle(0, 0, viewPort.Width, viewPort.Height);
            byte fadeTextAlpha = TransitionAlpha;

            // SpriteBlendMode.None ignores alpha. Tinting with equal red, green and blue set to
            // TransitionAlpha fades the opaque image to and from black instead.
            spriteBatch.Begin(SpriteBlendMode.None);
            spriteBatch.Draw(backgroundTexture, fullscreen, new Color(fadeTextAlpha, fadeTextAlpha, fadeTextAlpha));
            spriteBatch.End();
        }
    }
}
