/*
 * Draws a 130 by 6 pixel bar with a dark border. An orange fill shows partial over max, and a
 * green fill shows full over max on top of it, each tipped with a 3-pixel marker. Call SetValues
 * first, because max is the denominator for both fills. For example, max 40, partial 10 and full 4
 * give an orange fill 32 pixels wide and a green fill 13 pixels wide.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SurvivalGame.Crafting.ItemWiki
{
    class WikiProgressBar
    {
        public Vector2 position;

        Color halfBar = new Color(210, 160, 60);
        Color fullBar = new Color(50, 165, 55);

        int max;
        int partial;
        int full;

        int barX;
        int barY;
        public WikiProgressBar (Vector2 position)
        {
            this.position = position;

            barX = 130;
            barY = 6;
        }

        public void SetValues(int max, int partial, int full)
        {
            this.max = max;
            this.partial = partial;
            this.full = full;
        }

        public void Draw(SpriteBatch b, float d)
        {
            // The border extends 3 pixels past the bar on every side.
            b.Draw(Art.i.square, new Rectangle((int)position.X - 3, (int)position.Y - 3, barX + 6, barY + 6), null, Color.Black * 0.75f, 0, Vector2.Zero, SpriteEffects.None, d);
            b.Draw(Art.i.square, new Rectangle((int)position.X, (int)position.Y, (int)(barX * GetPercent(partial)), barY), null, halfBar, 0, Vector2.Zero, SpriteEffects.None, d + 0.01f);
            // The green fill is drawn at a higher depth, so it covers the orange fill where they
            // overlap. Because CraftWiki's partial count includes fully discovered entries, full
            // does not exceed partial, and orange shows only the difference.
            b.Draw(Art.i.square, new Rectangle((int)position.X, (int)position.Y, (int)(barX * GetPercent(full)), barY), null, fullBar, 0, Vector2.Zero, SpriteEffects.None, d + 0.02f);

            if (partial > 0)
                b.Draw(Art.i.square, new Rectangle((int)(position.X + (barX * GetPercent(partial))), (int)position.Y, 3, barY), null, Color.Gold, 0, Vector2.Zero, SpriteEffects.None, d + 0.03f);
            if (full > 0)
                b.Draw(Art.i.square, new Rectangle((int)(position.X + (barX * GetPercent(full))), (int)position.Y, 3, barY), null, Color.GreenYellow, 0, Vector2.Zero, SpriteEffects.None, d + 0.04f);
        }

        private float GetPercent(int value)
        {
            return (float)value / max;
        }
    }
}
