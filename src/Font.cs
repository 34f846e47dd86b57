/*
 * Wraps SpriteFontX for text drawing through six numbered font slots, each paired with a default
 * colour. InitFont must run before any Write, since it builds the single 20-pixel font that all
 * six slots share. Slots 0 to 3 default to white and slots 4 and 5 to black. Splitstring breaks
 * text into lines for wrapping, and every Write variant draws 12 pixels right of and below the
 * given position.
 */
using System.Collections.Generic;
using System.Drawing.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SurvivalGame
{
     public class Font
    {
        private static SpriteFontX[] fonts = new SpriteFontX[6];
        private static Color[] colors = new Color[6];
        public static void InitFont(GraphicsDevice device) {
            fonts[3] = fonts[4] = fonts[5] = fonts[2] = fonts[0] = fonts[1] = new SpriteFontX(new System.Drawing.Font("黑体", 20 ,System.Drawing.GraphicsUnit.Pixel), device, TextRenderingHint.AntiAlias);

            colors[0] = colors[1] = colors[2] = colors[3] = Color.White;
            colors[4] = colors[5] = Color.Black;


        }
        /// <summary>
        /// Returns the length of the next line. That is the whole rest when it is shorter than max;
        /// otherwise the index just past the last space found from max-1 down to index 1; otherwise
        /// max, which makes a hard cut.
        /// </summary>
        private static int FindSplitPoint(char[] cs, int max) {
            if (max > cs.Length) return cs.Length;

            for (int x = max - 1; x > 0; x--)
                if (cs[x] == ' ') {
                    return x + 1;
                }

            return max;
        
        }

        /// <summary>
        /// For "ab cd ef" with max 5 the splits are 3, 3 and 2, giving "ab ", "cd " and "ef", so
        /// spaces stay at the ends of lines.
        /// </summary>
        public static List<string> Splitstring(string s, int max) { 
            List<string> lines = new List<string>();

            char[] cs = s.ToCharArray();
            while (cs.Length > 0) {
                int split = FindSplitPoint(cs, max);
                string line = "";
                for (int x = split; x > 0; x--) {
                    line += cs[0];
                    cs = new string(cs).Remove(0, 1).ToCharArray();
                }
                lines.Add(line);
            }
    
            return lines;
        }

        public static void Write(SpriteBatch b, Vector2 p, string msg, int font, float d) { 
            if (font >= 0 && font < 6)
                Write(b, p, msg, font, d, 1, colors[font]);
        }

        public static void Write(SpriteBatch b, Vector2 p, string msg, int font, float d, Color col) {
            Write(b, p, msg, font, d, 1, col);
        }

        public static void Write(SpriteBatch b, Vector2 p, string msg, int font, float d, float alpha, Color col)
        {
            if (font >= 0 && font < fonts.Length)
            {
                SpriteFontX f = fonts[font];
                f.Draw(b, msg.ToCharArray(), p + new Vector2(12, 12), col * alpha, d);
            }
        }
        public static void WriteCenter(SpriteBatch b, Vector2 p, string msg, int font, float d)
        {
            if (font >= 0 && font < fonts.Length)
            {
                SpriteFontX f = fonts[font];
                // Half the measured size is subtracted so the text's centre lands on p, before
                // Write adds its fixed offset.
                Vector2 offset = f.MeasureString(msg) * 0.5f;

                Write(b, p - offset, msg, font, d, 1,Color.White);
            }
        }
    }
}
