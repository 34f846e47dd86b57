/*
 * Loads the game's textures through a content manager and keeps them on one shared instance,
 * cutting sprite sheets into equal cells. Init must run first: it stores the content manager in a
 * static field, and every field initializer of the new instance reads that field through
 * LoadAndSplit or Load, so an instance built before Init has no manager to load from.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace SurvivalGame
{
    public class Art
    {
        static ContentManager c;

        /// <summary>
        /// Each sheet is cut into cells of the given width and height, numbered row by row from the
        /// top left; for example, an 8x8 split of a 64x32 sheet gives 32 textures, and the cell in
        /// row 1, column 2 is index 1*8+2 = 10.
        /// </summary>
        public Texture2D[] tiles = LoadAndSplit("Sprites\\\\tiles", 8, 8);
        public Texture2D[] player = LoadAndSplit("Sprites\\\\player", 24, 24);
        public Texture2D[] entities = LoadAndSplit("Sprites\\\\entities", 24, 24);
        public Texture2D[] weapons = LoadAndSplit("Sprites\\\\weapons", 24, 24);
        public Texture2D[] cursors = LoadAndSplit("Sprites\\\\cursors", 16, 16);
        public Texture2D[] items = LoadAndSplit("Sprites\\\\items", 16, 16);
        public Texture2D[] sprites8 = LoadAndSplit("Sprites\\\\sprites8", 8, 8);
        public Texture2D[] sprite16 = LoadAndSplit("Sprites\\\\sprites16", 16, 16);
        public Texture2D[] needbars = LoadAndSplit("Sprites\\\\needbars", 40, 8);
        public Texture2D[] tableicons = LoadAndSplit("Sprites\\\\tableicons", 20, 20);
        public Texture2D[] itemButtons = LoadAndSplit("Sprites\\\\ItemButtons", 24, 24);
        public Texture2D[] needbars2 = LoadAndSplit("Sprites\\\\needUIbars", 32, 32);
        public Texture2D[] needs = LoadAndSplit("Sprites\\\\needbarGUI", 96, 32);
        public Texture2D[] needs2 = LoadAndSplit("Sprites\\\\needbars2", 56, 8);
        public Texture2D square = Load("Sprites\\square");
        public Texture2D needbarback = Load("Sprites\\needbarback");
        public Texture2D controlScreen = Load("Screens\\controlScreen");
        public Texture2D menuScreen = Load("Screens\\mainMenuScreen");
        public Texture2D logotitle = Load("Sprites\\logotitle");
        public Texture2D logotitlealt = Load("Sprites\\logotitlealt1");

        /// <summary>
        /// Shared instance created by Init; it is null until Init runs.
        /// </summary>
        public static Art i;
        public static void Init(ContentManager content)
        {
            c = content;
            i = new Art();
        }

        public static Texture2D[] LoadAndSplit(string name, int w, int h)
        {
            Texture2D t = c.Load<Texture2D>(name);
            Console.WriteLine("Loaded Texture: " + name);

            // Integer division drops any partial cell at the right or bottom edge, so a
            // 70-pixel-wide sheet split at 24 gives 2 columns and ignores the last 22 pixels.
            int xSplits = t.Width / w;
            int ySplits = t.Height / h;

            Texture2D[] textures = new Texture2D[xSplits * ySplits];

            int size = w * h;

            // The sheet's pixels are read once into a row-major array, so pixel (px, py) sits at
            // px + py * t.Width, and each cell copies its block from there into a texture of its
            // own.
            Color[] allPixels = new Color[t.Width * t.Height];

            t.GetData(allPixels);

            int ind = 0;
            for (int y = 0; y < ySplits * h; y += h)
            {
                for (int x = 0; x < xSplits * w; x += w)
                {
                    Texture2D splitTex = new Texture2D(t.GraphicsDevice, w, h);
                    Color[] subPixels = new Color[size];
                    for (int j = 0; j < h; j++)
                    {
                        for (int i = 0; i < w; i++)
                        {
                            int subInd = i + j * w;
                            if (y + j >= t.Height || x + i >= t.Width)
                            {
                                subPixels[subInd] = Color.Transparent;
                                continue;
                            }

                            subPixels[subInd] = allPixels[x + i + (y + j) * t.Width];
                        }
                    }

                    splitTex.SetData(subPixels);
                    textures[ind++] = splitTex;
                }
            }

            return textures;
        }



        public static Texture2D Load(string name) => c.Load<Texture2D>(name);
    }
}
