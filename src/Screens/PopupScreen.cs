/*
 * Base for screens opened over another screen. It remembers the screen it came from and draws that
 * screen first in Draw. Close asks the screen manager to switch back to it, so Init must have set
 * screenMan before Close is called.
 */
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace SurvivalGame.Screens
{
    class PopupScreen : Screen
    {
        private Screen from;

        public PopupScreen(Screen from)
        {
            this.from = from;
        }

        public override void Init(ScreenManager man)
        {
            base.Init(man);
        }


        public override void Update(float seconds)
        {
            base.Update(seconds);
        }


        public override void Draw(SpriteBatch b)
        {
            from.Draw(b);
            base.Draw(b);
        }

        public void Close()
        {
            screenMan.SetScreen(from);
        }

    }
}
