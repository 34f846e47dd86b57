/*
 * Keeps a darkness overlay for the level as a grid of brightness values, two cells per tile on
 * each axis, and draws it over the visible screen. Each frame Update resets on-screen cells to the
 * global light, light sources then add brightness through DoLight (a flood fill stopped by
 * light-blocking tiles) or SetLightRadius (a plain distance falloff), and Draw paints each visible
 * cell with opacity one minus its brightness. Because AddLight accumulates, the reset must come
 * before sources are added each frame.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using SurvivalGame.TileEngine;

namespace SurvivalGame.world
{
    public class LightMap
    {

        /// <summary>
        /// Brightness per cell, indexed [x, y] in cell units; AddLight keeps it between 0 and 1,
        /// SetLight does not clamp.
        /// </summary>
        float[,] light;

        int w, h;
        int cellSize;
        Level l;
        int tilesplit = 2;
        float depth = 0.75f;

        public LightMap(int w, int h, Level l)
        {
            this.l = l;
            // Width and height arrive in tiles and are stored in cells.
            this.w = w*tilesplit;
            this.h = h*tilesplit;
            light = new float[this.w, this.h];
            // Integer division comes first, so Tile.tS is halved before the scale is applied.
            cellSize = Tile.tS / tilesplit * (int)Settings.scale;
        }

        public void Update(float seconds, float globalLight)
        {
            ResetOnScreen(globalLight);
        }

        public void AddLight(float val, int x, int y)
        {
            if (x >= 0 && x <= w - 1 && y >= 0 && y <= h - 1)
            {
                // Negative values add nothing, and the sum is capped at full brightness.
                light[x, y] += val > 0 ? val : 0;
                if (light[x, y] > 1) light[x, y] = 1;
            }
        }

        public void SetLight(float val, int x, int y)
        {
            if (x >= 0 && x <= w - 1 && y >= 0 && y <= h - 1)
            {
                light[x, y] = val;
            }
        }

        public float GetLight(int x, int y)
        {
            if (x >= 0 && x <= w - 1 && y >= 0 && y <= h - 1)
            {
                // Returns darkness rather than brightness; cells outside the grid give 0, so they
                // are drawn fully transparent.
                return 1 - light[x, y];
            }
            return 0;
        }

        /* 
         * x, y: the center
         * light: _the_ strength of the maximum intensity.
         */
        public void DoLight(int x, int y, int light)
        {
            // Runs only for sources whose box reaches the screen.
            if (!OffScreen(x, y, light))
            {
                // Shifts the tile position so that the fill's starting cell (light, light) in the
                // box of light*2 cells lands on the source tile; e.g. light 4 at tile 10 gives x
                // 8, box cells 16 to 23, start cell 20, which is tile 10.
                x -= light / 2;
                y -= light / 2;

                byte[,] toSet = new byte[light*2, light*2];
                Floodfill(x,y,light, light, light, toSet);

                for (int j = 0; j < light*2; j++)
                {
                    for (int i = 0; i < light*2; i++)
                    {
                        // A fill value of 5 or more reaches full brightness after AddLight's cap;
                        // the source cell with light 4 gets 0.8.
                        AddLight(toSet[j, i] /5f, j+x*2, i+y*2);
                    }
                }
            }
        }

        public void Floodfill(int xt, int yt, int x, int y, int light, byte[,] toSet)
        {
            if (light>0)
            {
                // A cell is revisited only when reached with a stronger value, which stops the
                // recursion.
                byte val = toSet[x, y];
                if(val < light)
                {
                    // xt, yt are tile offsets and x, y cell offsets inside the box, so halving
                    // converts cells to tiles.
                    bool blocksLight = TileBlocksLight(xt + x/2, yt + y/2);
                    toSet[x, y] = (byte)( light);
                      light--;
                      if (light>0)
                      {
                          // A blocking tile still lights its own cell but passes only strength 1
                          // to neighbours, which light themselves and stop.
                          if (blocksLight) light = 1;
                          Floodfill(xt, yt, x, y-1, light, toSet);
                          Floodfill(xt, yt, x + 1, y, light, toSet);
                          Floodfill(xt, yt, x, y + 1, light, toSet);
                          Floodfill(xt, yt, x - 1, y, light, toSet);
                          Floodfill(xt, yt, x, y-1, blocksLight ? 0: light - 1, toSet);
                          Floodfill(xt, yt, x + 1, y, blocksLight ? 0 : light - 1, toSet);
                          Floodfill(xt, yt, x, y + 1, blocksLight ? 0 : light - 1, toSet);
                          Floodfill(xt, yt, x - 1, y, blocksLight ? 0 : light - 1, toSet);
                      }
                  }
            }
        }

        bool TileBlocksLight(int x, int y)
        {
            return l.GetTile(x, y).BlocksLight();
        }

        public void SetLightRadius(int x, int y, int rad)
        {
            if (Settings._LIGHTS)
            {
                int d = rad * cellSize;
                Rectangle r = new Rectangle(x * cellSize - d, y * cellSize - d, d * 2, d * 2);

                if (r.Intersects(Camera.ScreenRegion()))
                {
                    for (int i = x - rad; i < x + rad + 1; i++)
                    {
                        for (int j = y - rad; j < y + rad + 1; j++)
                        {
                            int dx = x - i;
                            int dy = y - j;

                            // Distance is truncated to whole cells; with rad 4, distances 0 to 2
                            // give 1 after the doubling and cap, distance 3 gives 0.5, distance 4
                            // gives 0.
                            int a = (int)Math.Sqrt(1.0 * dx * dx + dy * dy);

                            if (a <= rad)
                            {
                                float lit = (float)(rad - a) / rad;
                                AddLight(lit * 2, i, j);
                            }
                        }
                    }
                }
            }
        }

        bool OffScreen(int x, int y, int light)
        {
            int d = light * cellSize;
            Rectangle r = new Rectangle(x * 48 - d, y * 48 - d, d * 2, d * 2);
            return !r.Intersects(Camera.ScreenRegion());
        }

        public void SetLightRadius(Vector2 pos, int rad) 
        {
            // Converts a pixel position to cell coordinates; the cast truncates before the
            // division.
            int x = (int)pos.X / cellSize;
            int y = (int)pos.Y / cellSize;
            SetLightRadius(x, y, rad);
        }

        public void Draw(SpriteBatch b)
        {
            if (Settings._LIGHTS)
            {
                int x = (int)(Camera.p.X / cellSize);
                int y = (int)(Camera.p.Y / cellSize);
                // Two extra cells on each axis cover cells only partly visible at the screen
                // edges.
                int xx = Settings.ScreenWidth / cellSize + 2;
                int yy = Settings.ScreenHeight / cellSize + 2;
                for (int i = x; i < x + xx; i++)
                {
                    for (int j = y; j < y + yy; j++)
                        DrawCell(b, i, j);
                }
            }
        }

        private void DrawCell(SpriteBatch b, int x, int y)
        {
            Rectangle r = new Rectangle(x * cellSize - (int)Camera.p.X, y * cellSize - (int)Camera.p.Y, cellSize, cellSize);
            // The sprite is tinted white scaled by the cell's darkness and drawn at the depth
            // field's layer.
            b.Draw(Art.i.sprites8[0], r, null, Color.White * GetLight(x, y), 0, Vector2.Zero, SpriteEffects.None, depth);
        }


        /// <summary>
        /// Only cells in the camera view are reset; off-screen cells keep their last values.
        /// </summary>
        private void ResetOnScreen(float light)
        {
            int x = (int)(Camera.p.X / cellSize);
            int y = (int)(Camera.p.Y / cellSize);
            int xx = Settings.ScreenWidth / cellSize + 2;
            int yy = Settings.ScreenHeight / cellSize + 2;
            for (int i = x; i < x + xx; i++)
            {
                for (int j = y; j < y + yy; j++)
                    SetLight(light, i, j);
            }
        }
    }
}
