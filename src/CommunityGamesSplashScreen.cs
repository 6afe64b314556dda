/*
 * Shows a full-screen texture for six seconds, then replaces itself with the logo SplashScreen.
 * The texture name is passed to the constructor and loaded through a ContentManager this screen
 * owns, so UnloadContent frees it again. Update counts elapsed time and triggers the hand-over,
 * and Draw fades the image in step with the screen transition.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using TankGameSpace.Particles;

namespace TankGameSpace
{
    /// <summary>
    /// Used for the Community games splash screen. Code based off of
    /// SplashScreen.cs
    /// </summary>
    class CommunityGamesSplashScreen : GameScreen
    {
        ContentManager content;
        Texture2D backgroundTexture;
        String backgroundTextureName;
        /// <summary>
        /// Game time accumulated by Update since the screen was created; starts at zero.
        /// </summary>
        TimeSpan timespan;
      
        public CommunityGamesSplashScreen(String textureName)
        {
            this.backgroundTextureName = textureName;
            // Half-second fades on entry and exit.
            this.TransitionOnTime = TimeSpan.FromSeconds(.5);
            this.TransitionOffTime = TimeSpan.FromSeconds(.5);
            this.timespan = new TimeSpan();
        }
        public override void LoadContent()
        {
            // The manager is created only once and then kept, so a second LoadContent reuses it.
            if (this.content == null) this.content = new ContentManager(ScreenManager.Game.Services, "Content");
            this.backgroundTexture = this.content.Load<Texture2D>(this.backgroundTextureName);
        }
        public override void UnloadContent()
        {
            this.content.Unload();
        }
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            this.timespan += gameTime.ElapsedGameTime;
            // After six seconds, for example 360 frames at 60 per second, the screen removes
            // itself and adds the logo splash.
            if (this.timespan.TotalSeconds >= 6)
            {
                this.ScreenManager.RemoveScreen(this);
                this.ScreenManager.AddScreen(new SplashScreen("Background Images\\Logo", true));
            }
            // Passes false for coveredByOtherScreen, so the base transition logic never treats
            // this screen as covered.
            base.Update(gameTime, otherScreenHasFocus, false);
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Rectangle fullscreen = new Rectangle(0, 0, viewport.Width, viewport.Height);
            // TransitionAlpha is used as the grey level of the tint, so the image fades to and
            // from black; blending is off, so a plain alpha value would have no visible effect.
            byte alpha = this.TransitionAlpha;
            spriteBatch.Begin(SpriteBlendMode.None);
            spriteBatch.Draw(this.backgroundTexture, fullscreen, new Color(alpha, alpha, alpha));
            spriteBatch.End();
        }
    }
}
