// Stand-in for SpriteFontX, an outside class that draws System.Drawing fonts with a SpriteBatch
// and that no registry serves. Each character it is asked for is rasterized once with
// System.Drawing (white on transparent) into a Texture2D and cached. Only the members that
// Font.cs calls are here.
using System.Collections.Generic;
using System.Drawing.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SurvivalGame
{
    public class SpriteFontX
    {
        private readonly System.Drawing.Font font;
        private readonly GraphicsDevice device;
        private readonly TextRenderingHint hint;
        private readonly Dictionary<char, Texture2D> glyphs = new Dictionary<char, Texture2D>();
        private readonly Dictionary<char, float> advances = new Dictionary<char, float>();
        private readonly System.Drawing.StringFormat format;
        private readonly int lineHeight;

        public SpriteFontX(System.Drawing.Font font, GraphicsDevice device, TextRenderingHint hint)
        {
            this.font = font;
            this.device = device;
            this.hint = hint;
            format = new System.Drawing.StringFormat(System.Drawing.StringFormat.GenericTypographic);
            format.FormatFlags |= System.Drawing.StringFormatFlags.MeasureTrailingSpaces;
            lineHeight = (int)System.Math.Ceiling(font.GetHeight());
        }

        public void Draw(SpriteBatch b, char[] text, Vector2 pos, Color color, float depth)
        {
            Vector2 at = pos;
            foreach (char c in text)
            {
                if (c == '\n')
                {
                    at = new Vector2(pos.X, at.Y + lineHeight);
                    continue;
                }
                Texture2D glyph = GetGlyph(c);
                if (glyph != null)
                    b.Draw(glyph, at, null, color, 0, Vector2.Zero, 1f, SpriteEffects.None, depth);
                at.X += advances[c];
            }
        }

        public Vector2 MeasureString(string text)
        {
            float width = 0, line = 0;
            int lines = 1;
            foreach (char c in text)
            {
                if (c == '\n')
                {
                    lines++;
                    line = 0;
                    continue;
                }
                GetGlyph(c);
                line += advances[c];
                width = System.Math.Max(width, line);
            }
            return new Vector2(width, lines * lineHeight);
        }

        private Texture2D GetGlyph(char c)
        {
            if (advances.ContainsKey(c))
                return glyphs[c];

            string s = c.ToString();
            float advance;
            using (System.Drawing.Bitmap probe = new System.Drawing.Bitmap(1, 1))
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(probe))
                advance = g.MeasureString(s, font, System.Drawing.PointF.Empty, format).Width;
            advances[c] = advance;

            int w = (int)System.Math.Ceiling(advance) + 2;
            Texture2D tex = null;
            if (!char.IsWhiteSpace(c) && w > 2)
            {
                using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(w, lineHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
                {
                    using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
                    {
                        g.Clear(System.Drawing.Color.Transparent);
                        g.TextRenderingHint = hint;
                        g.DrawString(s, font, System.Drawing.Brushes.White, 0, 0, format);
                    }
                    Color[] pixels = new Color[w * lineHeight];
                    for (int y = 0; y < lineHeight; y++)
                        for (int x = 0; x < w; x++)
                        {
                            System.Drawing.Color p = bmp.GetPixel(x, y);
                            // Premultiplied, as SpriteBatch's default blend expects.
                            pixels[x + y * w] = new Color(p.A, p.A, p.A, p.A);
                        }
                    tex = new Texture2D(device, w, lineHeight);
                    tex.SetData(pixels);
                }
            }
            glyphs[c] = tex;
            return tex;
        }
    }
}
