/*
 * Checks that the host's first frame leaves the main menu as the active screen.
 */
using SurvivalGame.Screens;
using Xunit;

namespace SurvivalGame.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstFrameShowsTheMainMenu()
        {
            Assert.IsType<MainMenuScreen>(GameHost.FirstScreen);
        }
    }
}
