using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace TankGameSpace
{
    /// <summary>
    /// A simple game which is invoked on crashes so that some debugging information can still be recovered after
    /// the game crashes.
    /// </summary>
    public class CrashDebugGame : Game
    {
        private SpriteBatch spriteBatch;
        private SpriteFont font;
        /// <summary>
        /// The exception is kept for the life of this game and read on every Draw.
        /// </summary>
        private readonly Exception exception;

        private GraphicsDeviceManager graphics;

        public CrashDebugGame(Exception exception)
        {
            this.exception = exception;
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";

            // Make the crash screen the same resolution as the game, if possible.
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
        }

        /// <summary>
        /// Only one font is loaded, so the crash screen depends on nothing else in Content.
        /// </summary>
        protected override void LoadContent()
        {
            
            // Very conservatively just use a font that we know exists.
            font = Content.Load<SpriteFont>(@"Fonts\menufont");
            // Create a SpriteBatch to work with simple textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

        }

        /// <summary>
        /// Pressing B on the first gamepad is the only way this screen exits itself.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            // Only possible interaction is to press B to exit.
            if (GamePad.GetState(PlayerIndex.One).Buttons.B == ButtonState.Pressed)
                Exit();

            // Otherwise, do nothing.

            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            graphics.GraphicsDevice.Clear(Color.Black);

            // Very simply write out the debug information.
            spriteBatch.Begin();

            // The lines are spaced 20 pixels apart. The stack trace starts at Y = 160 and runs
            // down through its own newlines.
            spriteBatch.DrawString(font,"**** CRASH LOG ****",new Vector2(100,100),Color.White);
            spriteBatch.DrawString(font, "Press B to Exit", new Vector2(100, 120), Color.White);
            spriteBatch.DrawString(font, string.Format("Exception: {0}", exception.Message), new Vector2(100, 140), Color.White);
            spriteBatch.DrawString(font, string.Format("Stack Trace:\n{0}", exception.StackTrace), new Vector2(100, 160), Color.White);

            spriteBatch.End();

            base.Draw(gameTime);
        }
    }
}
