/*
 * Screen that runs the main game. It registers itself with the game when constructed, passes each
 * update and draw to the game before the base screen, and can swap in a pause screen or trigger a
 * save.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using ForsakenIsleAlpha;
using ForsakenIsleAlpha.Screens;
namespace SurvivalGame.Screens
{
    /// <summary>
    /// 游戏界面
    /// </summary>
    public class GameplayScreen : Screen
    {
        public IslandGame game;

        public GameplayScreen(IslandGame g)
        {
            this.game = g;
            g.SetScreenRef(this);
        }

        public override void Init(ScreenManager man)
        {
            base.Init(man);
        }

        public override void Update(float seconds)
        {

            game.Update(seconds);
            base.Update(seconds);
        }

        public override void Draw(SpriteBatch b)
        {
            game.Draw(b);
            base.Draw(b);
        }

        public void Pause()
        {
            // Replaces the current screen with a pause screen that is given both this screen and
            // the game.
            screenMan.SetScreen(new ForsakenIsleAlpha.Screens.PauseScreen(this, game));
        }

        public void Save()
        {
            game.Save();
        }

    }
}
