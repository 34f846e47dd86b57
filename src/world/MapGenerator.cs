/*
 * Builds a complete two-layer tile map for a level from a grid of biome ids. GetMap picks the
 * biome grid generator for the level id and falls back to the island grid for unknown ids.
 * GetMapFromGrid then asks the tile generator for one full-size map per distinct biome present.
 * Cell by cell, it copies the base and top tiles from the map whose biome matches that cell. The
 * result also carries the biome grid, so later lookups can read each tile's biome.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using SurvivalGame.TileEngine;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;

namespace SurvivalGame.world
{
    public class MapGenerator
    {
        private int w;
        private int h;
        private MapGen mapGen;
        private BiomeGenerator biomeGen;

        public MapGenerator(int w, int h)
        {
            SetSize(w, h);
            mapGen = new MapGen(w, h);
            biomeGen = new BiomeGenerator(w, h);
        }

        /// <summary>
        /// Only changes the size used for new TileMapData objects; the MapGen and BiomeGenerator
        /// keep the size passed to the constructor.
        /// </summary>
        public void SetSize(int w, int h)
        {
            this.w = w;
            this.h = h;
        }

        public TileMapData GetMap(byte id)
        {
            if (id == IslandGame.overworldInfo.id)
                return GetMapFromGrid(biomeGen.GetIsland());
            else if (id == IslandGame.cave1Info.id)
                return GetMapFromGrid(biomeGen.GetCave1());
            else if (id == IslandGame.cave2Info.id)
                return GetMapFromGrid(biomeGen.GetCave2());
            else if (id == IslandGame.cave3Info.id)
                return GetMapFromGrid(biomeGen.GetCave3());
            else if (id == IslandGame.underworldInfo.id)
                return GetMapFromGrid(biomeGen.GetUnderworld());
            else return GetMapFromGrid(biomeGen.GetIsland());
        }

        public TileMapData GetMapFromGrid(byte[,] biomeGrid)
        {
            TileMapData map = new TileMapData(w, h);
            // Every distinct biome in the grid costs one whole w by h map from MapGen, even if
            // that biome covers a single cell.
            List<TileMapData> biomes = GetBiomeDataList(GetBiomeCount(biomeGrid));
            OceanBiomeOverride(biomeGrid, FindBiomeMap(Biome.grasslands.id, biomes));

            for (int x = 0; x < w; x++)
            {
                for (int y = 0; y < h; y++)
                {
                    byte biome = biomeGrid[x, y];
                    // A cell whose biome has no matching map keeps the new map's default of 0 in
                    // both layers.
                    for (int i = 0; i < biomes.Count; i++)
                    {
                        if (biomes[i].biomeType == biome)
                        {
                            map.baseLayer[x, y] = biomes[i].baseLayer[x, y];
                            map.topLayer[x, y] = biomes[i].topLayer[x, y];
                        }
                    }
                }
            }

            // The grid array is stored by reference, not copied.
            map.biomeGrid = biomeGrid;
            return map;
        }

        void OceanBiomeOverride(byte[,] biomeGrid, TileMapData map)
        {
        }

        /// <summary>
        /// Returns the first map whose biome matches, or the first map in the list when none does.
        /// </summary>
        TileMapData FindBiomeMap(byte biome, List<TileMapData> biomeList)
        {
            for (int i = 0; i < biomeList.Count(); i++)
            {
                if (biomeList[i].biomeType == biome)
                {
                    return biomeList[i];
                }
            }

            return biomeList[0];
        }

        TileMapData FindDataMatch(List<TileMapData> biomes, byte toMatch)
        {
            var map = new TileMapData(w, h);
            for (int i = 0; i < biomes.Count; i++)
            {
                if (biomes[i].biomeType == toMatch)
                {
                    return biomes[i];
                }
            }
            return map;
        }

        void SetTileData(int x, int y, TileMapData toSet, TileMapData data)
        {
            toSet.baseLayer[x, y] = data.baseLayer[x, y];
            toSet.topLayer[x, y] = data.topLayer[x, y];
        }

        /// <summary>
        /// Despite its name, this collects the distinct biome ids in the order first met while
        /// scanning column by column; a grid holding 3, 3, 1, 3 yields [3, 1].
        /// </summary>
        List<byte> GetBiomeCount(byte[,] grid)
        {
            List<byte> biomes = new List<byte>();
            for (int x = 0; x < grid.GetLength(0); x++)
            {
                for (int y = 0; y < grid.GetLength(1); y++)
                {
                    byte b = grid[x, y];
                    if (biomes.Contains(b)) continue;
                    biomes.Add(b);
                }
            }

            return biomes;
        }

        List<TileMapData> GetBiomeDataList(List<byte> biomes)
        {
            List<TileMapData> datas = new List<TileMapData>();
            for (int i = 0; i < biomes.Count; i++)
            {
                datas.Add(mapGen.GetBiomeMapData(biomes[i]));
            }

            return datas;
        }

        static Random r = new Random();
    }
}
