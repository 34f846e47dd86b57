/*
 * Popup that draws a full-screen controls image and a back button, which closes back to the screen
 * it was opened from. Draw does not call base.Draw, so the underlying screen is not drawn.
 */
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame;
using SurvivalGame.Screens;

namespace ForsakenIsleAlpha.Screens
{
    class ControlScreen : PopupScreen
    {
        MenuButton back;

        public ControlScreen(Screen from) : base(from)
        {
            // Set before the button is created, because MenuButton takes d as its depth.
            d = 0.91f;

            back = new MenuButton(Close, new Vector2(200, Settings.ScreenHeight - 100), "返回", d);

        }

        public override void Update(float seconds)
        {
            back.Update(seconds);
            base.Update(seconds);
        }

        public override void Draw(SpriteBatch b)
        {
            back.Draw(b);
            b.Draw(Art.i.controlScreen, Settings.GetScreen(), null, Color.White, 0, Vector2.Zero, SpriteEffects.None, d);
        }
    }
}
