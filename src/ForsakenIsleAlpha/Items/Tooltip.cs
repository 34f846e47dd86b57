/*
 * Builds and draws a framed tooltip: a title, a type line under it, a separator, and body lines.
 * Each body line is drawn in the colour that was current when AddLine was called. The frame is
 * measured in 8-pixel tiles scaled by Settings.scale: its width comes from the longest of the
 * title and the lines, and its height is 3 plus the line count. Draw pulls the box back from the
 * right and bottom screen edges before drawing anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.world;

namespace ForsakenIsleAlpha.Items {
    public class Tooltip
    {
        private string title;
        private string type;

        private List<string> lines;
        /// <summary>
        /// Runs parallel to lines: AddLine appends to both, so index i gives line i's colour.
        /// </summary>
        private List<Color> lineCol;
        private int lineSpacing = 20;
        /// <summary>
        /// The current colour stays in effect until the next SetColor and applies only to lines
        /// added after it.
        /// </summary>
        private Color col = Color.White;
        private static float ALPHA = 0.8f;

        public Tooltip(string title, string type)
        {
            this.title = title;
            this.type = type;
            this.lines = new List<string>();
            this.lineCol = new List<Color>();
        }

        public void SetColor(Color col)
        {
            this.col = col;
        }

        public void AddLine(string line)
        {
            lines.Add(line);
            lineCol.Add(col);
        }

        public void Draw(SpriteBatch b, Vector2 p, float d)
        {
            p = this.ClampToScreen(p);
            // The frame sits just behind the text depth, so the text draws over it.
            DrawFrame(b, p, GetFrameWidth(), GetFrameHeight(), d - 0.00001f);
            SurvivalGame.Font.Write(b, p + new Vector2(6, 0), title, 2, d);
            SurvivalGame.Font.Write(b, p + new Vector2(6, 20), type, 3, d, Color.Moccasin);

            #region sep line
            if (lines.Count > 0)
            {
                // Spans the frame width minus two tiles, starting 21 pixels in from the box's
                // left.
                b.Draw(SurvivalGame.Art.i.square, new Rectangle((int)p.X + 21, (int)p.Y + 55, (GetFrameWidth() - 2) * 8 * (int)SurvivalGame.Settings.scale, 3), null, new Color(170, 150, 125), 0, Vector2.Zero, SpriteEffects.None, d);
            }
            #endregion

            for (int i = 0; i < lines.Count; i++)
            {
                // Body lines start 50 pixels below the box top and are 20 pixels apart.
                SurvivalGame.Font.Write(b, p + new Vector2(6, 50 + (i * lineSpacing)), lines[i], 3, d, GetLineColor(i));
            }
        }

        /// <summary>
        /// Keeps the box inside the screen by pulling it back from the right and bottom edges; left
        /// and top are not clamped.
        /// </summary>
        private Vector2 ClampToScreen(Vector2 p)
        {
            float y = p.Y;
            float x = p.X;
            // Measures the frame at 24 pixels per tile. For example, with a height of 5 tiles (120
            // pixels) on a 720-pixel-high screen, y = 650 becomes 600.
            if(y + GetFrameHeight() * 24 > SurvivalGame.Settings.ScreenHeight)
            {
                y = SurvivalGame.Settings.ScreenHeight - GetFrameHeight() * 24;
            }
            if(x + GetFrameWidth() * 24 > SurvivalGame.Settings.ScreenWidth)
            {
                x = SurvivalGame.Settings.ScreenWidth - GetFrameWidth() * 24;
            }
            return new Vector2(x, y);
        }

        private Color GetLineColor(int line)
        {
            // Draw asks only for indexes below lines.Count, which equals lineCol.Count, so it
            // always gets a stored colour.
            if (line > lineCol.Count())
            {
                return Color.White;
            }
            else
            {
                return lineCol[line];
            }
        }

        /// <summary>
        /// The width in tiles is the longer of the title and the longest line, halved, plus 6. For
        /// example, a 10-character title and a 14-character line give 14 / 2 + 6 = 13 tiles.
        /// </summary>
        public int GetFrameWidth()
        {
            int longest = 0;
            for (int i = 0; i < lines.Count; i++)
            {
                if (lines[i].Length > longest)
                {
                    longest = lines[i].Length;
                }
            }
            return ((title.Length > longest ? title.Length : longest) / 2) + 6;
        }

        public int GetFrameHeight()
        {
            return 3 + lines.Count;
        }

        protected void DrawFrame(SpriteBatch b, Vector2 p, int w, int h, float d)
        {
            Vector2 pos = p;
            for (int lx = 0; lx < w; lx++)
            {
                for (int ly = 0; ly < h; ly++)
                {
                    // Base tile 21 is the centre. The top row subtracts 10 and the bottom adds 10,
                    // while the left column subtracts 1 and the right adds 1. The corners are
                    // therefore 10, 12, 30 and 32, and the edges are 11, 31, 20 and 22. Height is
                    // at least 3, so the top and bottom rows never coincide.
                    int sprite = 21
                            + (ly == 0 ? -10 : 0)
                            + (ly == h - 1 ? 10 : 0)
                            + (lx == 0 ? -1 : 0)
                            + (lx == w - 1 ? 1 : 0);
                    pos = new Vector2(p.X + lx * 8 * SurvivalGame.Settings.scale, p.Y + ly * 8 * SurvivalGame.Settings.scale);
                    b.Draw(SurvivalGame.Art.i.sprites8[sprite], pos, null, Color.White * ALPHA, 0, Vector2.Zero, SurvivalGame.Settings.scale, SpriteEffects.None, d);
                }
            }
        }

    }
}
