/*
 * Base for in-game menus: stores the player, a pause flag and a layout origin, and offers empty
 * Update, Draw and Close hooks plus a tiled frame drawer.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.Entities;
using ForsakenIsleAlpha;

namespace SurvivalGame.Menus
{
    /// <summary>
    /// 菜单基类
    /// </summary>
    public class Menu
    {
        public PlayerEntity p;
        public bool pauseGame;
        public int xa, ya;

        public Menu(PlayerEntity p, bool pauseGame)
        {
            this.pauseGame = pauseGame;
            this.p = p;
        }

        public virtual void Update(float seconds)
        {
        }

        public virtual void Draw(SpriteBatch b)
        {
        }

        public virtual void Close()
        {
        }

        protected void DrawFrame(SpriteBatch b, Vector2 p, int w, int h, float d)
        {
            for (int x = 0; x < w; x++)
            {
                for (int y = 0; y < h; y++)
                {
                    // Picks a nine-slice tile from an 8 px sheet laid out ten per row, with 21 as
                    // the middle piece: the top row subtracts 10, the bottom adds 10, the left
                    // edge subtracts 1 and the right adds 1, so the top-left corner is 10 and the
                    // bottom-right is 32.
                    int sprite = 21;
                    if (y == 0)
                        sprite -= 10;
                    if (y == h - 1)
                        sprite += 10;
                    if (x == 0)
                        sprite -= 1;
                    if (x == w - 1)
                        sprite += 1;

                    Vector2 pos = new Vector2(p.X + x * 8 * Settings.scale, p.Y + y * 8 * Settings.scale);
                    b.Draw(Art.i.sprites8[sprite], pos, null, Color.White, 0, Vector2.Zero, Settings.scale, SpriteEffects.None, d);
                }
            }
        }
    }
}
