/*
 * Builds the title menu. Init checks once for a save file and lays out five buttons, moving every
 * button except the continue button down when a save exists. Update and Draw then touch the
 * continue button only in that case. Each button's callback replaces the active screen through the
 * screen manager, either with a new or loaded game wrapped in a gameplay screen, or with a help or
 * options popup that is handed this screen.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.SaveLoad;

namespace SurvivalGame.Screens 
{
    public class MainMenuScreen : Screen
    {

        MenuButton play;
        MenuButton load;
        MenuButton controls;
        MenuButton settings;
        MenuButton exit;

        public static Texture2D back = Art.Load("Screens\\MainBack");

        bool hasSave;

        public override void Init(ScreenManager man)
        {
            hasSave = XmlHelper.SaveGameExists();

            // With a save, alter is 90, so the new game button moves from 310 to 400 and the
            // continue button takes its old 310 slot; without a save, the continue button is never
            // updated or drawn.
            int alter = hasSave ? 90 : 0;

            play = new MenuButton(StartNewGame, new Vector2(Settings.ScreenWidth / 2, 310 + alter), "新的游戏", d);

            load = new MenuButton(LoadGame, new Vector2(Settings.ScreenWidth / 2, 310), "继续游戏", d);

            controls = new MenuButton(ControlScreen, new Vector2(Settings.ScreenWidth / 2, 400 + alter), "帮助", d);

            settings = new MenuButton(SettingsScreen, new Vector2(Settings.ScreenWidth / 2, 490 + alter), "设置", d);

            exit = new MenuButton(ExitGame, new Vector2(Settings.ScreenWidth / 2, 580 + alter), "退出", d);

            base.Init(man);
        }

        public override void Update(float seconds)
        {
            base.Update(seconds);
            play.Update(seconds);
            controls.Update(seconds);
            settings.Update(seconds);
            exit.Update(seconds);

            if (hasSave)
                load.Update(seconds);
        }

        public override void Draw(SpriteBatch b)
        {
            play.Draw(b);
            exit.Draw(b);
            settings.Draw(b);
            controls.Draw(b);

            if(hasSave)
                load.Draw(b);

            b.Draw(Art.i.menuScreen, Settings.GetScreen(), null, Color.White, 0, Vector2.Zero, SpriteEffects.None, d);

            b.Draw(logo, new Vector2(Settings.ScreenWidth / 2, 130),null, Color.White,0, new Vector2(logo.Width / 2, logo.Height / 2), 2f, SpriteEffects.None, d + 0.01f);

            // The status line uses hasSave as it was read in Init, so a save written later shows
            // up only after Init runs again.
            Font.Write(b,new Vector2(20, Settings.ScreenHeight - 60),hasSave ? "发现存档!" : "未发现存档.",3,1f);
            Font.Write(b, new Vector2(20, 10), Settings._VERSION, 3, 1f);

            base.Draw(b);
        }

        void LoadGame()
        {
            // LoadGame and StartNewGame differ only in whether the new IslandGame is filled by
            // LoadGame or by Init before it is handed to the gameplay screen.
            IslandGame game = new IslandGame();
            game.LoadGame();
            screenMan.SetScreen(new GameplayScreen(game));
        }

        void StartNewGame()
        {
            IslandGame game = new IslandGame();
            game.Init();
            screenMan.SetScreen(new GameplayScreen(game));
        }

        void ExitGame()
        {
            // Blocks the thread for 750 ms after MenuButton.Update has started the click sound;
            // nothing updates or draws during that time.
            System.Threading.Thread.Sleep(750);
            screenMan.ExitGame();
        }

        void ControlScreen()
        {
            screenMan.SetScreen(new ForsakenIsleAlpha.Screens.ControlScreen(this));
        }

        void SettingsScreen()
        {
            screenMan.SetScreen(new OptionsScreen(this));
        }

        /// <summary>
        /// Set once during static initialization; later changes to the source field are not seen
        /// here.
        /// </summary>
        public static Texture2D logo = Art.i.logotitlealt;

    }

}
