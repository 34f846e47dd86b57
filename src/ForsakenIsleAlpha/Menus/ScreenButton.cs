/*
 * Clickable image button. Update shows the highlight texture while the mouse is over it and runs
 * the action on a left click over it. Draw draws the current texture at pos, scaled 3x. The hit
 * box uses pos as its top-left corner and the normal texture's size times the scale.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.Screens;

namespace ForsakenIsleAlpha.Menus
{
    class ScreenButton
    {
        private Action action;
        private Texture2D normal;
        private Texture2D high;
        private Texture2D current;
        private float scale = 3;
        private Vector2 pos;

        public ScreenButton(Texture2D normal, Texture2D high, Vector2 pos, Action action)
        {
            this.normal = normal;
            this.high = high;
            this.pos = pos;
            this.action = action;
            current = normal;
        }

        public void Update(float seconds)
        {
            if (MouseOver())
            {
                current = high;
            }
            else
            {
                current = normal;
            }

            // The action runs inside Update, so anything it changes, such as the active screen,
            // takes effect during this update.
            if (MouseOver() & SurvivalGame.Input.LMBclicked())
            {
                action();
            }

        }

        public void Draw(SpriteBatch b, float depth)
        {
            b.Draw(current, pos, null, Color.White, 0, Vector2.Zero, scale, SpriteEffects.None, depth);
        }

        private Rectangle GetBounds()
        {
            // The float scale is cast to int here, so the hit box matches the drawn size only for
            // whole-number scales such as 3.
            return new Rectangle((int)pos.X, (int)pos.Y, normal.Width * (int)scale, normal.Height * (int)scale);
        }

        private bool MouseOver()
        {
            return GetBounds().Contains(SurvivalGame.Input.MousePos());
        }
    }
}
