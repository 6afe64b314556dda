/*
 * Sets up the game with a 1280x720 back buffer and the audio engine, then registers gamer
 * services, the screen manager and a message display as components in that order. It queues a
 * splash screen as the first screen the manager will run. Each frame, Draw clears to black and
 * then lets the components draw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;

namespace TankGameSpace
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class HangmansRevenge : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;

        ScreenManager screenManager;

        /// <summary>
        /// Constructor
        /// </summary>
        public HangmansRevenge()
        {
            Content.RootDirectory = "Content";

            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            
            AudioManager.Initialize(this,
                "Content\\Audio\\TestAudio.xgs",
                "Content\\Audio\\TestWave Bank.xwb",
                "Content\\Audio\\TestSound Bank.xsb");
             
            screenManager = new ScreenManager(this);
            // The Guide and SignedInGamers calls made by screens need this component, so it is
            // registered before the screen manager.
            Components.Add(new GamerServicesComponent(this));
            Components.Add(screenManager);
            Components.Add(new MessageDisplayComponent(this));
            
            screenManager.AddScreen(new SplashScreen("Background Images\\Logo", true));

        }



        protected override void Draw(GameTime gameTime)
        {
            // The clear comes before base.Draw, because the components, screens included, draw
            // during that call.
            graphics.GraphicsDevice.Clear(Color.Black);




            base.Draw(gameTime);
        }
    }
}
