/*
 * Cuts textures into equal cells. Each sheet registers itself when constructed, and LoadAll loads
 * every registered texture and precomputes its cell rectangles, which the index-based Draw needs.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace SurvivalGame
{
    class SpriteSheet
    {
        /// <summary>
        /// Declared before tiles so the list exists when the static tiles sheet registers itself
        /// during type initialisation.
        /// </summary>
        public static List<SpriteSheet> toLoad = new List<SpriteSheet>();
        public Texture2D spritesheet;
        public Rectangle[] source;
        /// <summary>
        /// w and h are cell size in pixels; ws and hs are cells across and down.
        /// </summary>
        public int w, h, ws, hs;

        string path;

        public static SpriteSheet tiles = new SpriteSheet("Sprites\\\\tiles", 8, 8);

        public SpriteSheet(string path, int w, int h)
        {
            this.path = path;
            this.w = w;
            this.h = h;
            toLoad.Add(this);
        }

        public static void LoadAll(ContentManager c) { foreach (SpriteSheet s in toLoad) s.Load(c); }
        /// <summary>
        /// Row-major: a 64 by 32 texture with 8 by 8 cells gives ws 8, hs 4 and 32 rects, and index
        /// 10 maps to column 2, row 1, rect (16, 8, 8, 8).
        /// </summary>
        public void SetSourceRects()
        {
            ws = spritesheet.Width / w;
            hs = spritesheet.Height / h;
            source = new Rectangle[ws * hs];
            for (int i = 0; i < source.Length; i++)
            {
                int x = i % (ws);
                int y = i / ws;
                source[i] = GetSourceRect(x, y);
            }
        }

        Rectangle GetSourceRect(int x, int y) => new Rectangle(x * w, y * h, w, h);
        Rectangle GetSourceRect(int sprite)
        {
            int sx = sprite % w;
            int sy = sprite / w;
            return GetSourceRect(sx, sy);
        }

        public void Draw(SpriteBatch b, int sx, int sy, Rectangle dest, float depth) => b.Draw(spritesheet, dest, GetSourceRect(sx, sy), Color.White, 0, Vector2.Zero, SpriteEffects.None, depth);
        public void Draw(SpriteBatch b, int sprite, Rectangle dest, float depth) => b.Draw(spritesheet, dest, source[sprite], Color.White, 0, Vector2.Zero, SpriteEffects.None, depth);


        void Load(ContentManager c)
        {
            if (path != null)
            {
                spritesheet = c.Load<Texture2D>(path);
                SetSourceRects();
            }
        }
    }
}
