/*
 * Drives the front end through GameHost clicks and key steps at fixed screen points, checking
 * which Screen is active after each. Main-menu points add Row, since a save file moves those
 * buttons down. The options test applies a size, a sound level and an autosave choice. It then
 * makes changes again and leaves by 返回 to show that nothing is applied, restoring the settings
 * afterwards. The exit test starts the built game as its own process and clicks Exit with xdotool,
 * so it needs an X display and xdotool.
 */
using System;
using System.Diagnostics;
using System.IO;
using ForsakenIsleAlpha.Screens;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using SurvivalGame.Screens;
using Xunit;

namespace SurvivalGame.Tests
{
    /// <summary>
    /// The main menu, help, options, exit and pause, clicked as a player clicks them.
    /// </summary>
    public class FrontEndTests
    {

        static Screen Active => GameHost.Screens.active;

        /// <summary>
        /// With a save the main menu's buttons sit one row (90 pixels) lower.
        /// </summary>
        static int Row => File.Exists(SaveTests.SaveFile) ? 90 : 0;

        [Fact]
        public void HelpShowsTheControlsAndBackReturnsToTheMenu()
        {
            GameHost.Run(() =>
            {
                GameHost.Screens.SetScreen(new MainMenuScreen());
                GameHost.Click(640, 400 + Row);
                Assert.IsType<ControlScreen>(Active);
                // The back button's point is taken from ScreenHeight, so the click follows the
                // current resolution.
                GameHost.Click(200, Settings.ScreenHeight - 100);
                Assert.IsType<MainMenuScreen>(Active);
            });
        }

        [Fact]
        public void OptionsApplyTheChosenSizeSoundAndAutosave()
        {
            GameHost.Run(() =>
            {
                bool autosave = Settings._AUTOSAVE;
                GameHost.Screens.SetScreen(new MainMenuScreen());
                GameHost.Click(640, 490 + Row);
                Assert.IsType<OptionsScreen>(Active);
                GameHost.Click(790, 250);
                Assert.Equal(new Point(1280, 1024), ((OptionsScreen)Active).GetResolution());
                GameHost.Click(640 - 125 + 100, 350);
                // This point flips autosave. The second pass clicks it again to show that 返回 drops
                // the flip.
                GameHost.Click(540, 410);
                GameHost.Click(640, 550);
                Assert.IsType<MainMenuScreen>(Active);
                Assert.Equal(1024, GameHost.Game.GraphicsDevice.PresentationParameters.BackBufferHeight);
                // Compared to two decimal places.
                Assert.Equal(0.4f, Settings.Soundfx_Level, 2);
                Assert.Equal(!autosave, Settings._AUTOSAVE);

                // 返回 leaves without applying anything.
                Settings._AUTOSAVE = autosave;
                // The size goes back to 720 high first, so the later check of 720 shows that 返回
                // did not apply the other size.
                GameHost.Game.ChangeResolution(1280, 720);
                GameHost.Screens.SetScreen(new MainMenuScreen());
                GameHost.Click(640, 490 + Row);
                GameHost.Click(490, 250);
                GameHost.Click(540, 410);
                GameHost.Click(640, 650);
                Assert.IsType<MainMenuScreen>(Active);
                Assert.Equal(720, GameHost.Game.GraphicsDevice.PresentationParameters.BackBufferHeight);
                Assert.Equal(autosave, Settings._AUTOSAVE);
                // Sound is reset by hand, since the first pass changed it.
                Settings.Soundfx_Level = 1f;
            });
        }

        [Fact]
        public void EscPausesTheWorldAndResumes()
        {
            World.EnsureGame();
            GameHost.Run(() =>
            {
                Vector2 at = World.P.pos;
                GameHost.Step(1, keys: Keys.Escape);
                Assert.IsType<PauseScreen>(Active);
                GameHost.Step(30, keys: Keys.D);
                // With the pause screen up, 30 steps holding D must leave the player where it was.
                Assert.Equal(at, World.P.pos);
                GameHost.Step(1);
                GameHost.Step(1, keys: Keys.Escape);
                Assert.IsType<GameplayScreen>(Active);

                // The 暂停 button pauses too, and 回主菜单 goes back to the main menu.
                GameHost.Click(Settings.ScreenWidth - 30, Settings.ScreenHeight - 25);
                Assert.IsType<PauseScreen>(Active);
                GameHost.Click(640, 290);
                Assert.IsType<MainMenuScreen>(Active);
            });
        }

        [Fact]
        public void ExitEndsTheProgramWithCodeZero()
        {
            GameHost.Run(() => { });
            using Process game = Process.Start(Path.Combine(AppContext.BaseDirectory, "SurvivalGame"));
            try
            {
                // --sync waits until a window of that class exists, and the first output line is
                // its id.
                string window = Xdotool("search --sync --class SurvivalGame").Split('\n')[0];
                // Waits three seconds for the menu, then presses and releases the left button on
                // Exit, with short pauses between.
                Xdotool($"sleep 3 mousemove --window {window} 640 {580 + Row} sleep 0.5 mousedown 1 sleep 0.3 mouseup 1");
                Assert.True(game.WaitForExit(30000));
                Assert.Equal(0, game.ExitCode);
            }
            finally
            {
                // A game still running after a failed assert is killed.
                if (!game.HasExited) game.Kill();
            }
        }

        static string Xdotool(string args)
        {
            using Process p = Process.Start(new ProcessStartInfo("xdotool", args) { RedirectStandardOutput = true });
            // Output is read before waiting, so a full output pipe cannot stall the child process.
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit(60000);
            return output;
        }
    }
}
