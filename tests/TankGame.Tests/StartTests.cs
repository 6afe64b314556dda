using System.Linq;
using Xunit;

namespace TankGameSpace.Tests
{
    [Collection("Game")]
    public class StartTests
    {
        readonly GameFixture fixture;

        public StartTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void GameStartsOnTheSplashScreen()
        {
            Assert.Equal(1280, fixture.Game.GraphicsDevice.PresentationParameters.BackBufferWidth);
            Assert.Equal(720, fixture.Game.GraphicsDevice.PresentationParameters.BackBufferHeight);
            Assert.IsType<SplashScreen>(fixture.StartScreens.Single());
        }
    }
}
