using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TankGameSpace
{
    /// <summary>
    /// Shows notification messages, such as gamers joining or leaving a session, in the top
    /// right corner for a few seconds each. It registers itself as the IMessageDisplay service.
    /// </summary>
    class MessageDisplayComponent : DrawableGameComponent, IMessageDisplay
    {
        #region Fields

        static readonly TimeSpan showTime = TimeSpan.FromSeconds(4);

        SpriteBatch spriteBatch;
        SpriteFont font;

        /// <summary>
        /// Each message with the time it has been shown so far.
        /// </summary>
        List<KeyValuePair<string, TimeSpan>> messages = new List<KeyValuePair<string, TimeSpan>>();

        #endregion

        #region Initialization

        public MessageDisplayComponent(Game game)
            : base(game)
        {
            game.Services.AddService(typeof(IMessageDisplay), this);
            // Drawn after the screens, so messages stay on top.
            DrawOrder = 100;
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            font = Game.Content.Load<SpriteFont>("Fonts\\menufont");
        }

        #endregion

        #region Update and Draw

        public override void Update(GameTime gameTime)
        {
            for (int i = messages.Count - 1; i >= 0; i--)
            {
                TimeSpan shown = messages[i].Value + gameTime.ElapsedGameTime;

                if (shown > showTime)
                    messages.RemoveAt(i);
                else
                    messages[i] = new KeyValuePair<string, TimeSpan>(messages[i].Key, shown);
            }
        }

        public override void Draw(GameTime gameTime)
        {
            if (messages.Count == 0)
                return;

            Vector2 position = new Vector2(GraphicsDevice.Viewport.Width - 50, 50);

            spriteBatch.Begin();

            foreach (KeyValuePair<string, TimeSpan> message in messages)
            {
                Vector2 size = font.MeasureString(message.Key);
                spriteBatch.DrawString(font, message.Key, position - new Vector2(size.X, 0), Color.White);
                position.Y += size.Y;
            }

            spriteBatch.End();
        }

        #endregion

        #region IMessageDisplay

        public void ShowMessage(string message, params object[] parameters)
        {
            messages.Add(new KeyValuePair<string, TimeSpan>(string.Format(message, parameters), TimeSpan.Zero));
        }

        #endregion
    }
}
