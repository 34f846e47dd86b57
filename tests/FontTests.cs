/*
 * Reads the first SpriteFontX from Font's private static fonts array and checks its measured
 * width. The width must grow with the string, stay above zero for two characters and be zero for
 * an empty string.
 */
using System.Reflection;
using Xunit;

namespace SurvivalGame.Tests
{
    public class FontTests
    {
        [Fact]
        public void ALongerStringMeasuresWiderAndAnEmptyOneHasNoWidth()
        {
            GameHost.Run(() =>
            {
                SpriteFontX font = ((SpriteFontX[])typeof(Font).GetField("fonts", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))[0];
                Assert.True(font.MeasureString("新的游戏").X > font.MeasureString("新的").X);
                Assert.True(font.MeasureString("新的").X > 0);
                Assert.Equal(0, font.MeasureString("").X);
            });
        }
    }
}
