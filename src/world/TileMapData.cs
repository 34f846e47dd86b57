/*
 * Holds one generated tile map: a base and a top layer of tile ids indexed [x, y], the biome it
 * was generated for and, once MapGenerator fills it, the per-tile biome grid.
 */
using SurvivalGame.TileEngine;

namespace SurvivalGame.world
{
    public class TileMapData
    {
        public byte biomeType;

        public int w;
        public int h;
        public int[,] baseLayer;
        public int[,] topLayer;
        public byte[,] biomeGrid;

        public TileMapData(int w, int h)
        {
            this.w = w;
            this.h = h;
            SetSize(w, h);
        }

        /// <summary>
        /// Reallocates both layers, so any tiles already set are lost; the biome grid is left as it
        /// was.
        /// </summary>
        public void SetSize(int w, int h)
        {
            this.w = w;
            this.h = h;
            baseLayer = new int[w, h];
            topLayer = new int[w, h];
        }

        public void SetAll(int tile)
        {
            for (int x = 0; x < w; x++)
            {
                for (int y = 0; y < h; y++)
                {
                    baseLayer[x, y] = tile;
                    topLayer[x, y] = Tile.AIR;
                }
            }
        }

    }
}
