/*
 * Cycles an index from 0 to maxIndex - 1 with left and right arrow buttons placed 150 pixels
 * either side of p. The owner reads index and supplies the label that is drawn in the middle.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SurvivalGame.Screens
{
    class ScrollBox
    {
        public int index;

        int maxIndex;
        Vector2 p;
        float d;

        ScreenButton left;
        ScreenButton right;

        public ScrollBox(Vector2 p, float d, int maxIndex)
        {
            this.p = p;
            this.d = d;
            this.maxIndex = maxIndex;

            left = new ScreenButton(p + new Vector2(-150, 0), 10, 11, 12, IndexDown,d);
            // The right arrow uses sprite 46 for both its normal and pressed states.
            right = new ScreenButton(p + new Vector2(150, 0), 46, 47, 46, IndexUp, d);

        }

        public void Update(float seconds)
        {
            left.Update(seconds);
            right.Update(seconds);
        }

        public void Draw(SpriteBatch b)
        {
            left.Draw(b);
            right.Draw(b);
        }

        public void DrawSelection(SpriteBatch b, string name)
        {
            Font.WriteCenter(b, p, name, 2, d + 0.001f);

        }

        /// <summary>
        /// Wraps around: with maxIndex 8, going down from 0 gives 7, and going up from 7 gives 0.
        /// </summary>
        void IndexDown()
        {
            index--;

            if (index < 0)
                index = maxIndex - 1;
        }

        void IndexUp()
        {
            index++;

            if (index >= maxIndex)
                index = 0;
        }

    }
}
