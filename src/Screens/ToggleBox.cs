/*
 * A checkbox that flips its public toggle when the mouse is pressed and then released over it,
 * tracked through a string state. Draw shows one of two sprites and writes the label to the right.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ForsakenIsleAlpha.Items;

namespace SurvivalGame.Screens
{
    class ToggleBox
    {
        Vector2 p;
        public bool toggle;
        string name;

        string state = "normal";

        public ToggleBox(Vector2 p, string name)
        {
            this.name = name;
            this.p = p;
        }

        public void Update(float seconds)
        {
            if (!MouseOver())
                state = "normal";

            // Pressing sets "pressed", and the check below flips toggle once the button is no
            // longer down. Leaving the box resets the state to "normal", so a press that is
            // dragged outside is cancelled.
            if (MouseOver() && Input.LMBclicked())
                state = "pressed";

            if (MouseOver() && !Input.LMBdown() && state == "pressed")
            {
                toggle = !toggle;
                state = "normal";
            }
        }

        public void Draw(SpriteBatch b, float d)
        {
            b.Draw(Art.i.sprite16[toggle ? 121 : 120], GetBounds(), null, Color.White, 0, Vector2.Zero, SpriteEffects.None, d + 0.01f);

            Font.Write(b,p + new Vector2(20,0),name,3,d + 0.01f);
        }

        bool MouseOver()
        {
            return GetBounds().Contains(Input.MousePos());
        }

       public Rectangle GetBounds()
        {
            // The box extends downward from p instead of being centered on it vertically.
            return new Rectangle((int)p.X - 24, (int)p.Y, 48, 48);
        }

    }
}
