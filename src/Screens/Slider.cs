/*
 * A horizontal slider whose value runs from 0 to 250 pixels across a track centered on p. Holding
 * the left button inside the 48-pixel-tall bounds moves the knob under the mouse, and the percent
 * is worked out from value whenever it is asked for.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SurvivalGame.Screens
{
    class Slider
    {
        Vector2 p;
        float d;

        /// <summary>
        /// Track length in pixels and also the top of the range for value.
        /// </summary>
        int clamp = 250;
        int value;

        public Slider(Vector2 p, float d)
        {
            this.d = d;
            this.p = p;
        }

        public void Update(float seconds)
        {

            // The bounds span X from p.X - 125 to p.X + 124, so MouseToValue returns 1 to 250
            // while dragging; 0 can be reached only through SetSlider.
            if (GetBounds().Contains(Input.MousePos()) && Input.LMBdown())
                value = MouseToValue();
        }

        public void Draw(SpriteBatch b)
        {
            b.Draw(Art.i.square, new Rectangle((int)p.X - clamp / 2, (int)p.Y, clamp, 3), null, Color.Black, 0, Vector2.Zero, SpriteEffects.None, d + 0.001f);
            b.Draw(Art.i.sprite16[37], GetSliderPos(), null, Color.White, 0, new Vector2(8, 8), 3, SpriteEffects.None, d + 0.002f);

            b.Draw(Art.i.sprite16[56], new Vector2(GetBounds().X, p.Y), null, Color.White, 0, new Vector2(8, 8), 3, SpriteEffects.None, d + 0.0011f);
            b.Draw(Art.i.sprite16[56], new Vector2(GetBounds().Right, p.Y), null, Color.White, 0, new Vector2(8, 8), 3, SpriteEffects.FlipHorizontally, d + 0.0011f);

            Font.WriteCenter(b, p + new Vector2(0,35), GetSliderPercent() + "%",3,d + 0.001f);
        }

        /// <summary>
        /// Truncated: a value of 125 gives 50, and a value of 1 gives 0.
        /// </summary>
        public int GetSliderPercent() { return (int)(((float)value / clamp) * 100); }

        public void SetSlider(float percent)
        {
            // Out-of-range percents are clamped, so 1.2 gives 250 and a negative percent gives 0.
            value = (int)(clamp * percent);
            if (value > clamp)
                value = clamp;
            if (value < 0)
                value = 0;
        }

        int MouseToValue()
        {
            return (int)Input.MouseX() - (GetBounds().X - 1);
        }

        Vector2 GetSliderPos()
        {
            return new Vector2(GetBounds().X + value, p.Y);

        }

        Rectangle GetBounds()
        {
            return new Rectangle((int)p.X - clamp / 2, (int)p.Y - 24, clamp, 48);
        }

    }
}
