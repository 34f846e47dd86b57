/*
 * Pause popup. Draw puts resume, save and main-menu buttons over a half-transparent black layer,
 * then base.Draw draws the paused screen beneath. Escape and the resume button both close back to
 * that screen. Save calls game.Save. The main-menu button goes through SetMainAndSave to
 * SetMainMenu, which replaces the screen with a new MainMenuScreen.
 */
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame;
using SurvivalGame.Screens;

namespace ForsakenIsleAlpha.Screens
{
    class PauseScreen : PopupScreen
    {
        MenuButton resume;
        MenuButton save;

        MenuButton savequit;
        private IslandGame game;

        public PauseScreen(Screen from, IslandGame game) : base(from)
        {
            this.game = game;

            // Buttons sit at y 200 (save), 290 (main menu) and 440 (resume). They take the default
            // depth of 0.9, since d is not changed here.
            int menuBase = 200;

            resume = new MenuButton(Close, new Vector2(Settings.ScreenWidth / 2, menuBase + (90 * 2) + 60), "继续游戏", d);
            save = new MenuButton(game.Save, new Vector2(Settings.ScreenWidth / 2, menuBase), "保存", d);
            savequit = new MenuButton(SetMainAndSave, new Vector2(Settings.ScreenWidth / 2, menuBase + 90), "回主菜单", d);
        }

        public override void Update(float seconds)
        {
            // Close runs before the button updates, so the buttons are still updated in the frame
            // Escape is pressed.
            if (Input.esc.clicked)
            {
                Close();
            }
            resume.Update(seconds);
            save.Update(seconds);
            savequit.Update(seconds);
            base.Update(seconds);
        }

        public override void Draw(SpriteBatch b)
        {
            resume.Draw(b);
            save.Draw(b);
            savequit.Draw(b);

            // Just behind the buttons, and in front of the paused screen drawn by base.Draw.
            b.Draw(Art.i.square, Settings.GetScreen(), null, Color.Black * 0.5f, 0, Vector2.Zero, SpriteEffects.None, d - 0.01f);

            base.Draw(b);
        }

        public void SetMainMenu()
        {
            screenMan.SetScreen(new MainMenuScreen());
        }

        public void SetMainAndSave()
        {
            SetMainMenu();
        }

        public void SetControlScreen()
        {
            // Passing this makes the controls screen's Close return here.
            screenMan.SetScreen(new ControlScreen(this));
        }

        public void SetSettingsScreen()
        {
            screenMan.SetScreen(new OptionsScreen(this));
        }

    }
}
