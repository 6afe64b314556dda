using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;


namespace TankGameSpace
{
    /// <summary>
    /// A full-screen image popup. A can dismiss it only after 2 seconds, and it removes itself
    /// after 20 seconds.
    /// </summary>
    class PopUpScreen : GameScreen
    {
        #region Fields

        ContentManager content;
        Texture2D backgroundTexture;
        TimeSpan timespan;
        String backgroundTextureName;

        #endregion

        #region Initialization

        public PopUpScreen()
        {
        }

        public PopUpScreen(String textureName)
        {
            IsPopup = true;

            backgroundTextureName = textureName;

            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);

            timespan = new TimeSpan();
        }


        /// <summary>
        /// Load graphics content for the screen.
        /// </summary>
        public override void LoadContent()
        {
            // Its own ContentManager lets UnloadContent free just this popup's texture, leaving
            // the shared Game.Content untouched.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");
            backgroundTexture = content.Load<Texture2D>(backgroundTextureName);

        }


        public override void UnloadContent()
        {
            content.Unload();
        }

        #endregion

        #region Update and Draw

        /// <summary>
        /// Responds to user input, dismissing the popup.
        /// </summary>
        public override void HandleInput(InputState input)
        {

            // A presses are ignored during the first 2 seconds of accumulated Update time.
            if (timespan.TotalSeconds >= 2)
            {
                if (input.MenuA)
                {
                    ScreenManager.RemoveScreen(this);

                }
            }

        }



        /// <summary>
        /// Updates the background screen. Unlike most screens, this should not
        /// transition off even if it has been covered by another screen: it is
        /// supposed to be covered, after all! This overload forces the
        /// coveredByOtherScreen parameter to false in order to stop the base
        /// Update method wanting to transition off.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, false);

            timespan = timespan + gameTime.ElapsedGameTime;

            // Removed regardless of input once 20 seconds have accumulated.
            if (timespan.TotalSeconds >= 20)
            {
                ScreenManager.RemoveScreen(this);
            }

        }

        /// <summary>
        /// Draws the background screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 3 / 4);

            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Rectangle fullscreen = new Rectangle(0, 0, viewport.Width, viewport.Height);
            // The alpha is used for the RGB channels, so the image darkens toward black during
            // transitions instead of turning transparent.
            byte fade = TransitionAlpha;

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
            spriteBatch.Draw(backgroundTexture, fullscreen,
                             new Color(fade, fade, fade));
            spriteBatch.End();
        }
        #endregion
    }
}
