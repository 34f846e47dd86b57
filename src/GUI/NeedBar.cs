using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SurvivalGame.GUI
{
    /// <summary>
    /// Draws one need as an icon at pos with a fill bar to its right: pct scales a source region up
    /// to 56 px wide, and both pieces are drawn at scale 3.
    /// </summary>
    public class NeedBar
    {
        private static float DEPTH = 0.79f;
        private int sprite;
        private int bar;
        public NeedBar(int sprite, int bar)
        {
            this.bar = bar;
            this.sprite = sprite;
        }

        public void Draw(SpriteBatch b, Vector2 pos, float pct)
        {
            b.Draw(Art.i.needs[sprite], pos, null, Color.White, 0, new Vector2(16,16), 3, SpriteEffects.None, DEPTH);
            // Example: pct 0.5 takes a 28 px wide slice of the bar, which covers 84 px on screen.
            float width = 56 * pct;
            Rectangle brect = new Rectangle(0, 0, (int)width, 8);
            b.Draw(Art.i.needs2[bar], pos+new Vector2(48,0), brect, Color.White, 0, new Vector2(0,4), 3, SpriteEffects.None, DEPTH+0.00001f);
        }
    }
}
