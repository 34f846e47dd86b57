using SurvivalGame.Screens;
using Xunit;

namespace SurvivalGame.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstFrameShowsTheMainMenu()
        {
            GameHost.Run(() => Assert.IsType<MainMenuScreen>(GameHost.Screens.active));
        }
    }
}
