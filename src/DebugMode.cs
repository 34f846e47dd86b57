/*
 * Collects debug text lines in the single shared instance i and draws them as a column over a
 * translucent black box. Lines stay until Clear is called, so a caller that adds lines every frame
 * must also clear them every frame.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace SurvivalGame
{
    public class DebugMode
    {
        public static DebugMode i = new DebugMode();

        private List<string> lines = new List<string>();
        private Vector2 pos = new Vector2(POSX,50);

        private const int POSX = 5;
        private const int POSY = 10;
        private const int FONT = 3;
        private const int LINE_SPACING = 20;

        public void AddLine(string line) { 
            lines.Add(line); 
        }

        public void Draw(SpriteBatch b) { 
            for(int x = 0;x<lines.Count;x++){
                Font.Write(b, new Vector2(POSX, x*LINE_SPACING + POSY), lines[x], FONT, 1);
            }
            // The box is the longest line's character count times 16 wide, and its height grows by
            // 20 per line: three lines with the longest at 12 characters give a box 192 by 70.
            b.Draw(Art.i.square, new Rectangle(POSY, LINE_SPACING, GetLongestString() * 16, (lines.Count * LINE_SPACING) + POSY), null, Color.Black * 0.5f, 0f, Vector2.Zero, SpriteEffects.None, 0.9999999f);
        }

        public void Clear() { lines.Clear(); }

        private int GetLongestString() {
            int longest = 0;

            for (int x = 0; x < lines.Count; x++) {
                string line = lines[x];
                if (line.Length > longest)
                    longest = line.Length;
            }

            return longest;
        }
    }
}
