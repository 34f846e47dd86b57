/*
 * Builds layered tile grids for each biome by combining noise bands, random walks, scattered
 * circles, square blocks and randomly placed resources. Every generator works through the shared
 * tiles field: it fills base terrain there and hands that array to the result. It then allocates a
 * fresh array for the top layer and places resources there, checking each candidate cell against
 * the base layer rather than the top layer. GetBiomeMapData picks the builder by biome id, and an
 * unmatched id gets a blank dirt map. Most writes go through SetTile, which drops out-of-range
 * coordinates, so walks and shapes may run past the map edges without failing.
 */
using Microsoft.Xna.Framework;
using SurvivalGame;
using SurvivalGame.TileEngine;
using System;

namespace SurvivalGame.world
{
    /// <summary>
    /// Keeps a fixed map size and one working grid that all helpers read and write. An instance can
    /// be reused, because each generator reallocates the grid before filling it, but two calls
    /// running at once on one instance would write into the same field.
    /// </summary>
    public class MapGen
    {
        /// <summary>
        /// Working grid shared by every helper. After a TileMapData builder returns, this field
        /// points at the top-layer array that was just handed out. After an int[,] generator
        /// returns, it is the array that was returned.
        /// </summary>
        public int[,] tiles;
        int w, h; // longueur et largeur de la map

        /// <summary>
        /// Width and height are fixed here for the life of the instance. Every array built later is
        /// w by h, and every random coordinate is drawn below these bounds.
        /// </summary>
        public MapGen(int w, int h)
        {
            this.w = w; 
            this.h = h;
            this.tiles = new int[w, h];
        }
        //----------------------------
        // Générer le terrain
        //----------------------------

        //-------------------------- CAVE --------------------------

        public int[,] GetCaveTerrain()
        {
            // A new array is allocated so that a grid returned by an earlier call keeps its
            // contents and is not overwritten.
            tiles = new int[w, h];

            // Three independent noise fields are drawn. The first two each carve one band of sand
            // or gravel, and the third sets the water and shore bands at both of its extremes.
            double[,] noise = NoiseMap.GetNoise(w, h);
            double[,] noise2 = NoiseMap.GetNoise(w, h);
            double[,] noise3 = NoiseMap.GetNoise(w, h);

            for (int x = 0; x < w; x++)
            {
                for (int y = 0; y < h; y++)
                {
                    // The cast truncates toward zero, so a noise value of 164.9 becomes 164 and
                    // still passes the test c < 165.
                    int c = (int)noise[x, y];
                    int c2 = (int)noise2[x, y];
                    int c3 = (int)noise3[x, y];
                    // Each cell starts as MOUNTAIN and the later tests overwrite it, so the last
                    // matching test wins. For example, c=150, c2=150 and c3=100 gives GRAVEL,
                    // because the gravel band overrides the sand band. If c3=30 instead, the cell
                    // becomes WATER whatever c and c2 are.
                    SetTile(x, y, Tile.MOUNTAIN);

                    if (c > 145 && c < 165)
                        SetTile(x, y, Tile.SAND);

                    if (c2 > 145 && c2 < 160)
                        SetTile(x, y, Tile.GRAVEL);

                    // These four tests nest. For c3 in 40..54 the cell is SAND and below 40 it is
                    // WATER, while for c3 in 211..225 it is SAND and above 225 it is WATER. That
                    // gives sand rims around water at both ends of the third noise range.
                    if (c3 < 55)
                        SetTile(x, y, Tile.SAND);

                    if (c3 < 40)
                        SetTile(x, y, Tile.WATER);

                    if (c3 > 210)
                        SetTile(x, y, Tile.SAND);

                    if (c3 > 225)
                        SetTile(x, y, Tile.WATER);
                }
            }

            noise = NoiseMap.GetNoise(w, h);

            return this.tiles;
        }

        /// <summary>
        /// Creates a top layer that is all AIR and scatters cave resources on it. Each candidate
        /// cell is accepted by looking up its type in the given TileMap, so tm must already hold
        /// the terrain and cover at least w by h.
        /// </summary>
        public int[,] GetCaveResources(TileMap tm)
        {
            // A fresh grid is allocated before filling, so this resource layer never writes into a
            // terrain array returned earlier.
            tiles = new int[w, h];
            //set all air
            for (int i = 0; i < w; ++i)
            {
                for (int j = 0; j < h; ++j)
                {
                    tiles[i, j] = Tile.AIR;
                }
            }

            // Each amount is a number of placement attempts, not a guaranteed count. For a 200 by
            // 200 map, w * h / 125 gives 320 attempts, and only attempts that land on a listed
            // ground type place a tile. Integer division gives 0 attempts once w * h drops below
            // the divisor.
            AddRandomResource(tm, Tile.FLINT, w * h / 125, new int[4] { Tile.GRASS, Tile.SAND, Tile.DIRT, Tile.GRAVEL });
            AddRandomResource(tm, Tile.ROCK, w * h / 125, new int[4] { Tile.GRASS, Tile.SAND, Tile.DIRT, Tile.GRAVEL });
            AddRandomResource(tm, Tile.STONE, w * h / 250, new int[3] { Tile.GRASS, Tile.DIRT, Tile.GRAVEL });
            AddRandomResource(tm, Tile.IRONVEIN, w * h / 250, new int[4] { Tile.GRASS, Tile.SAND, Tile.DIRT, Tile.GRAVEL });
            AddRandomResource(tm, Tile.COPPERORE, w * h / 250, new int[4] { Tile.GRASS, Tile.SAND, Tile.DIRT, Tile.GRAVEL });
            AddRandomResource(tm, Tile.COALVEIN, w * h / 200, new int[4] { Tile.GRASS, Tile.SAND, Tile.DIRT, Tile.GRAVEL });

            AddRandomResource(tm, Tile.ROOT, w * h / 200, new int[4] { Tile.GRASS, Tile.SAND, Tile.DIRT, Tile.GRAVEL });
            AddRandomResource(tm, Tile.SAPPHIRE, w * h / 500, new int[4] { Tile.GRASS, Tile.SAND, Tile.DIRT, Tile.GRAVEL });

            AddRandomResource(tm, Tile.GLOWBULB, w * h / 250, new int[4] { Tile.GRASS, Tile.SAND, Tile.DIRT, Tile.GRAVEL });

            AddRandomResource(tm, Tile.BONEPILE, w * h / 250, new int[3] { Tile.SAND, Tile.DIRT, Tile.GRAVEL });

            return this.tiles;
        }

        /// <summary>
        /// Same resource table as the TileMap overload, but it reads terrain directly from an
        /// int[,] that must be at least w by h. It returns the new top layer and leaves tm
        /// unchanged.
        /// </summary>
        public int[,] GetCaveResources(int[,] tm)
        {
            tiles = new int[w, h];
            //set all air
            for (int i = 0; i < w; ++i)
            {
                for (int j = 0; j < h; ++j)
                {
                    tiles[i, j] = Tile.AIR;
                }
            }

            AddRandomResource(tm, Tile.FLINT, w * h / 125, new int[4] { Tile.GRASS, Tile.SAND, Tile.DIRT, Tile.GRAVEL });
            AddRandomResource(tm, Tile.ROCK, w * h / 125, new int[4] { Tile.GRASS, Tile.SAND, Tile.DIRT, Tile.GRAVEL });
            AddRandomResource(tm, Tile.STONE, w * h / 250, new int[3] { Tile.GRASS, Tile.DIRT, Tile.GRAVEL });
            AddRandomResource(tm, Tile.IRONVEIN, w * h / 250, new int[4] { Tile.GRASS, Tile.SAND, Tile.DIRT, Tile.GRAVEL });
            AddRandomResource(tm, Tile.COPPERORE, w * h / 250, new int[4] { Tile.GRASS, Tile.SAND, Tile.DIRT, Tile.GRAVEL });
            AddRandomResource(tm, Tile.COALVEIN, w * h / 200, new int[4] { Tile.GRASS, Tile.SAND, Tile.DIRT, Tile.GRAVEL });

            AddRandomResource(tm, Tile.ROOT, w * h / 200, new int[4] { Tile.GRASS, Tile.SAND, Tile.DIRT, Tile.GRAVEL });
            AddRandomResource(tm, Tile.SAPPHIRE, w * h / 500, new int[4] { Tile.GRASS, Tile.SAND, Tile.DIRT, Tile.GRAVEL });

            AddRandomResource(tm, Tile.GLOWBULB, w * h / 250, new int[4] { Tile.GRASS, Tile.SAND, Tile.DIRT, Tile.GRAVEL });

            AddRandomResource(tm, Tile.BONEPILE, w * h / 250, new int[3] { Tile.SAND, Tile.DIRT, Tile.GRAVEL });

            return this.tiles;
        }

        //-------------------------- CAVE 2 --------------------------

        public int[,] GetCave2Terrain()
        {
            // Applies the same noise bands and override order as GetCaveTerrain, which produces
            // mountain rock with sand and gravel seams and water where the third noise value is
            // extreme.
            tiles = new int[w, h];

            double[,] noise = NoiseMap.GetNoise(w, h);
            double[,] noise2 = NoiseMap.GetNoise(w, h);
            double[,] noise3 = NoiseMap.GetNoise(w, h);

            for (int x = 0; x < w; x++)
            {
                for (int y = 0; y < h; y++)
                {
                    int c = (int)noise[x, y];
                    int c2 = (int)noise2[x, y];
                    int c3 = (int)noise3[x, y];
                    SetTile(x, y, Tile.MOUNTAIN);

                    if (c > 145 && c < 165)
                        SetTile(x, y, Tile.SAND);

                    if (c2 > 145 && c2 < 160)
                        SetTile(x, y, Tile.GRAVEL);

                    if (c3 < 55)
                        SetTile(x, y, Tile.SAND);

                    if (c3 < 40)
                        SetTile(x, y, Tile.WATER);

                    if (c3 > 210)
                        SetTile(x, y, Tile.SAND);

                    if (c3 > 225)
                        SetTile(x, y, Tile.WATER);
                }
            }

            noise = NoiseMap.GetNoise(w, h);

            return this.tiles;
        }
        /// <summary>
        /// Resource layer for the second cave. Compared with the first cave table it uses more
        /// IRONVEIN (w * h / 100) and COALVEIN (w * h / 150), and it has GOLDVEIN in place of
        /// COPPERORE and no GLOWBULB.
        /// </summary>
        public int[,] GetCave2Resources(TileMap tm)
        {
            tiles = new int[w, h];
            //set all air
            for (int i = 0; i < w; ++i)
            {
                for (int j = 0; j < h; ++j)
                {
                    tiles[i, j] = Tile.AIR;
                }
            }

            AddRandomResource(tm, Tile.FLINT, w * h / 125, new int[4] { Tile.GRASS, Tile.SAND, Tile.DIRT, Tile.GRAVEL });
            AddRandomResource(tm, Tile.ROCK, w * h / 125, new int[4] { Tile.GRASS, Tile.SAND, Tile.DIRT, Tile.GRAVEL });
            AddRandomResource(tm, Tile.STONE, w * h / 250, new int[3] { Tile.GRASS, Tile.DIRT, Tile.GRAVEL });
            AddRandomResource(tm, Tile.IRONVEIN, w * h / 100, new int[4] { Tile.GRASS, Tile.SAND, Tile.DIRT, Tile.GRAVEL });
            AddRandomResource(tm, Tile.GOLDVEIN, w * h / 250, new int[4] { Tile.GRASS, Tile.SAND, Tile.DIRT, Tile.GRAVEL });
            AddRandomResource(tm, Tile.COALVEIN, w * h / 150, new int[4] { Tile.GRASS, Tile.SAND, Tile.DIRT, Tile.GRAVEL });

            AddRandomResource(tm, Tile.ROOT, w * h / 200, new int[4] { Tile.GRASS, Tile.SAND, Tile.DIRT, Tile.GRAVEL });
            AddRandomResource(tm, Tile.SAPPHIRE, w * h / 500, new int[4] { Tile.GRASS, Tile.SAND, Tile.DIRT, Tile.GRAVEL });

            AddRandomResource(tm, Tile.BONEPILE, w * h / 250, new int[3] { Tile.SAND, Tile.DIRT, Tile.GRAVEL });

            return this.tiles;
        }

        //-------------------------- ISLAND --------------------------

        public int[,] GetIslandTerrain()
        {
            // Island terrain is built in two passes. The first pass turns island-shaped noise into
            // height bands, and the second uses an independent noise field to add rocky outcrops
            // on sand and small inland ponds.
            tiles = new int[w, h];
            double[,] noise = NoiseMap.GetIsland(w, h);
            // The shape from GetIsland is rescaled before it is banded, and the cutoffs below are
            // applied to the rescaled values.
            double[,] noise2 = NoiseMap.NormTo(noise, 256);
            for (int x = 0; x < w; x++)
            {
                for (int y = 0; y < h; y++)
                {
                    int c = (int)noise2[x, y];
                    // The bands run from low to high. Values below 140 become OCEAN, 140..154
                    // WATER, 155..179 SAND, 180..239 GRASS, and 240 or more MOUNTAIN.
                    if (c < 140)
                        tiles[x, y] = Tile.OCEAN;
                    else if (c < 155)
                        tiles[x, y] = Tile.WATER;
                    else if (c < 180)
                        tiles[x, y] = Tile.SAND;
                    else if (c < 240)
                        tiles[x, y] = Tile.GRASS;
                    else if (c < 226)
                        tiles[x, y] = Tile.DIRT;
                    else
                        tiles[x, y] = Tile.MOUNTAIN;
                }
            }
            // A new noise field is used here, so outcrops and ponds do not follow the height
            // bands.
            double[,] noise3 = NoiseMap.GetNoise(w, h);
            for (int x = 0; x < w; x++)
            {
                for (int y = 0; y < h; y++)
                {
                    int c = (int)noise3[x, y];
                    // SAND is turned to MOUNTAIN before the pond test runs, and the pond test
                    // reads the current tile. So a cell with c=160 stays MOUNTAIN, while a sand or
                    // grass cell with c=120 becomes WATER.
                    if (c > 155 && tiles[x, y] == Tile.SAND)
                        tiles[x, y] = Tile.MOUNTAIN;
                    if (c > 115 && c < 130)
                        if (GetTile(x, y) == Tile.GRASS || GetTile(x, y) == Tile.SAND)
                            SetTile(x, y, Tile.WATER);
                }
            }
            return tiles;
        }

        /// <summary>
        /// Builds the island top layer from a terrain array. Single resources are placed first,
        /// then clusters, then more single resources. Later placements overwrite earlier ones on
        /// the same cell, because only the terrain is checked and not what the top layer already
        /// holds.
        /// </summary>
        public int[,] GetIslandResources(int[,] terrain)
        {
            tiles = new int[w, h];
            //set all air
            for (int i = 0; i < w; ++i)
            {
                for (int j = 0; j < h; ++j)
                {
                    tiles[i, j] = Tile.AIR;
                }
            }

            AddRandomResource(terrain, Tile.FLINT, w * h / 110, new int[4] { Tile.GRASS, Tile.SAND, Tile.DIRT, Tile.GRAVEL });
            AddRandomResource(terrain, Tile.ROCK, w * h / 110, new int[4] { Tile.GRASS, Tile.SAND, Tile.DIRT, Tile.GRAVEL });
            AddRandomResource(terrain, Tile.STICK, w * h / 100, new int[1] { Tile.GRASS });
            AddRandomResource(terrain, Tile.FIBER, w * h / 100, new int[1] { Tile.GRASS });
            AddRandomResource(terrain, Tile.ORANGEBUSH, w * h / 250, new int[1] { Tile.GRASS });
            AddRandomResource(terrain, Tile.FLAX, w * h / 250, new int[1] { Tile.GRASS });

            AddRandomResource(terrain, Tile.STONE, w * h / 250, new int[3] { Tile.GRASS, Tile.DIRT, Tile.GRAVEL });
            AddRandomResource(terrain, Tile.BERRYBUSH, w * h / 250, new int[1] { Tile.GRASS });
            AddRandomResource(terrain, Tile.FLOWER, w * h / 100, new int[1] { Tile.GRASS });

            AddRandomResource(terrain, Tile.PINEAPPLEGROWN, w * h / 250, new int[1] { Tile.GRASS });
            // Argument order is tile, number of clusters, maxSize, attempts per cluster, allowed
            // ground, and block size. Here there are 50 LEAFDIRT clusters, each making 70 attempts
            // within -9..9 of a random centre and painting a 2 by 2 block on each hit.
            AddRandomCluster(terrain, Tile.LEAFDIRT, 50, 20, 70, new int[1] { Tile.GRASS }, 2); // ---- ISLAND ----
            // Trees may be placed on LEAFDIRT in the terrain, but the LEAFDIRT clusters above went
            // into the top layer, so this check only sees LEAFDIRT that already exists in the base
            // terrain.
            AddRandomCluster(terrain, Tile.TREE, 200, 15, 50, new int[3] { Tile.GRASS, Tile.DIRT, Tile.LEAFDIRT }, 1);  //---- ISLAND ----
            AddRandomCluster(terrain, Tile.TESTPLANT, 160, 15, 40, new int[3] { Tile.GRASS, Tile.DIRT, Tile.LEAFDIRT }, 2);
            AddRandomCluster(terrain, Tile.TESTPLANT, 180, 5, 40, new int[3] { Tile.GRASS, Tile.DIRT, Tile.LEAFDIRT }, 1);
            // A maxSize of 15 gives offsets from -6 to 6, formed as the difference of two draws.
            // This concentrates the 12 attempts around each centre.
            AddRandomCluster(terrain, Tile.LONGGRASS, 500, 15, 12, new int[3] { Tile.GRASS, Tile.DIRT, Tile.LEAFDIRT }, 1);

            AddRandomCluster(terrain, Tile.CLAY, 100, 7, 15, new int[1] { Tile.SAND }, 2);

            AddRandomResource(terrain, Tile.MUSHROOMRED, w * h / 350, new int[3] { Tile.GRASS, Tile.DIRT, Tile.LEAFDIRT });
            AddRandomResource(terrain, Tile.SANDGRASS, w * h / 250, new int[1] { Tile.SAND });
            AddRandomResource(terrain, Tile.CONCH, w * h / 200, new int[1] { Tile.SAND });
            AddRandomResource(terrain, Tile.SEAWEED, w * h / 200, new int[1] { Tile.SAND });

            // A maxSize of 6 gives offsets from -2 to 2, so each of the 50 carrot clusters is a
            // tight group of at most 2 single tiles.
            AddRandomCluster(terrain, Tile.CARROT, 50, 6, 2, new int[1] { Tile.GRASS }, 1);
            AddRandomResource(terrain, Tile.SUGARCANE, w * h / 250, new int[1] { Tile.GRASS });

            return this.tiles;
        }

        /// <summary>
        /// TileMap variant of the island resource layer. It looks up ground types through
        /// tm.GetTile. Its table differs from the int[,] version: FIBER uses w * h / 125, and there
        /// is no ORANGEBUSH or FLAX.
        /// </summary>
        public int[,] GetIslandResources(TileMap tm)
        {
            tiles = new int[w, h];
            //set all air
            for (int i = 0; i < w; ++i)
            {
                for (int j = 0; j < h; ++j)
                {
                    tiles[i, j] = Tile.AIR;
                }
            }

            AddRandomResource(tm, Tile.FLINT, w * h / 110, new int[4] { Tile.GRASS, Tile.SAND, Tile.DIRT, Tile.GRAVEL });
            AddRandomResource(tm, Tile.ROCK, w * h / 110, new int[4] { Tile.GRASS, Tile.SAND, Tile.DIRT, Tile.GRAVEL });
            AddRandomResource(tm, Tile.STICK, w * h / 100, new int[1] { Tile.GRASS });
            AddRandomResource(tm, Tile.FIBER, w * h / 125, new int[1] { Tile.GRASS });

            AddRandomResource(tm, Tile.STONE, w * h / 250, new int[3] { Tile.GRASS, Tile.DIRT, Tile.GRAVEL });
            AddRandomResource(tm, Tile.BERRYBUSH, w * h / 250, new int[1] { Tile.GRASS });
            AddRandomResource(tm, Tile.FLOWER, w * h / 100, new int[1] { Tile.GRASS });
            AddRandomResource(tm, Tile.PINEAPPLEGROWN, w * h / 250, new int[1] { Tile.GRASS });

            // Cluster hits are checked with tm.GetTile at unclamped offsets, so this call depends
            // on how TileMap handles coordinates outside the map.
            AddRandomCluster(tm, Tile.LEAFDIRT, 50, 20, 70, new int[1] { Tile.GRASS }, 2); // ---- ISLAND ----
            AddRandomCluster(tm, Tile.TREE, 200, 15, 50, new int[3] { Tile.GRASS, Tile.DIRT, Tile.LEAFDIRT }, 1);  //---- ISLAND ----
            AddRandomCluster(tm, Tile.TESTPLANT, 160, 15, 40, new int[3] { Tile.GRASS, Tile.DIRT, Tile.LEAFDIRT }, 2);
            AddRandomCluster(tm, Tile.TESTPLANT, 180, 5, 40, new int[3] { Tile.GRASS, Tile.DIRT, Tile.LEAFDIRT }, 1);
            AddRandomCluster(tm, Tile.LONGGRASS, 500, 15, 12, new int[3] { Tile.GRASS, Tile.DIRT, Tile.LEAFDIRT }, 1);
            AddRandomCluster(tm, Tile.CLAY, 100, 7, 15, new int[1] { Tile.SAND }, 2);

            AddRandomResource(tm, Tile.MUSHROOMRED, w * h / 350, new int[3] { Tile.GRASS, Tile.DIRT, Tile.LEAFDIRT });
            AddRandomResource(tm, Tile.SANDGRASS, w * h / 250, new int[1] { Tile.SAND });
            AddRandomResource(tm, Tile.CONCH, w * h / 200, new int[1] { Tile.SAND });
            AddRandomResource(tm, Tile.SEAWEED, w * h / 200, new int[1] { Tile.SAND });

            AddRandomCluster(tm, Tile.CARROT, 50, 6, 2, new int[1] { Tile.GRASS }, 1);
            AddRandomResource(tm, Tile.SUGARCANE, w * h / 250, new int[1] { Tile.GRASS });

            return this.tiles;
        }

        //-------------------------- SPIDER --------------------------

        public int[,] GetSpiderCaveTerrain()
        {
            // Builds a MOUNTAIN field with dirt tunnels. A cell becomes DIRT where either of the
            // first two noise values falls in 141..164, and the dirt patches added afterwards
            // connect open areas.
            tiles = new int[w, h];

            double[,] noise = NoiseMap.GetNoise(w, h);
            double[,] noise2 = NoiseMap.GetNoise(w, h);
            double[,] noise3 = NoiseMap.GetNoise(w, h);

            for (int x = 0; x < w; x++)
            {
                for (int y = 0; y < h; y++)
                {
                    int c = (int)noise[x, y];
                    int c2 = (int)noise2[x, y];
                    SetTile(x, y, Tile.MOUNTAIN);

                    if (c > 140 && c < 165)
                        SetTile(x, y, Tile.DIRT);

                    if (c2 > 140 && c2 < 165)
                        SetTile(x, y, Tile.DIRT);
                }
            }
            // Twenty dirt patches, each made of overlapping circles around a random point,
            // whatever the map size. On large maps they are spread thinly.
            for (int i = 0; i < 20; ++i)
            {
                SetPatch(r.Next(w), r.Next(h), 10, Tile.DIRT);
            }
            noise = NoiseMap.GetNoise(w, h);

            return this.tiles;
        }

        /// <summary>
        /// Resource layer for the spider cave. It is checked against tm, so only cells whose
        /// TileMap type is GRASS, SAND, DIRT or GRAVEL can receive resources.
        /// </summary>
        public int[,] GetSpiderResources(TileMap tm)
        {
            tiles = new int[w, h];
            //set all air
            for (int i = 0; i < w; ++i)
            {
                for (int j = 0; j < h; ++j)
                {
                    tiles[i, j] = Tile.AIR;
                }
            }

            AddRandomResource(tm, Tile.FLINT, w * h / 125, new int[4] { Tile.GRASS, Tile.SAND, Tile.DIRT, Tile.GRAVEL });
            AddRandomResource(tm, Tile.ROCK, w * h / 125, new int[4] { Tile.GRASS, Tile.SAND, Tile.DIRT, Tile.GRAVEL });
            AddRandomResource(tm, Tile.STONE, w * h / 250, new int[3] { Tile.GRASS, Tile.DIRT, Tile.GRAVEL });
            AddRandomResource(tm, Tile.GOLDVEIN, w * h / 100, new int[4] { Tile.GRASS, Tile.SAND, Tile.DIRT, Tile.GRAVEL });
            AddRandomResource(tm, Tile.AZURITEVEIN, w * h / 250, new int[4] { Tile.GRASS, Tile.SAND, Tile.DIRT, Tile.GRAVEL });
            AddRandomResource(tm, Tile.COALVEIN, w * h / 150, new int[4] { Tile.GRASS, Tile.SAND, Tile.DIRT, Tile.GRAVEL });

            AddRandomResource(tm, Tile.ROOT, w * h / 200, new int[4] { Tile.GRASS, Tile.SAND, Tile.DIRT, Tile.GRAVEL });
            AddRandomResource(tm, Tile.SAPPHIRE, w * h / 500, new int[4] { Tile.GRASS, Tile.SAND, Tile.DIRT, Tile.GRAVEL });

            AddRandomResource(tm, Tile.MUSHROOMRED, w * h / 300, new int[4] { Tile.GRASS, Tile.SAND, Tile.DIRT, Tile.GRAVEL });

            return this.tiles;
        }

        //-------------------------- WORLDS --------------------------

        #region island

        public TileMapData GetIsland2()
        {
            // The order matters. GetIslandTerrain leaves its array in tiles and returns it as the
            // base layer, and GetIslandResources then allocates a new tiles array before writing,
            // so the base layer is not touched.
            TileMapData map = new TileMapData(w, h);
            map.baseLayer = GetIslandTerrain();
            map.topLayer = GetIslandResources(map.baseLayer);
            map.biomeType = Biome.grasslands.id;
            return map;
        }
        #endregion

        #region swamp
        /// <summary>
        /// Builds a swamp: a SWAMPWATER sheet with gray-grass islands and leaf-dirt spots.
        /// Vegetation and logs are then scattered by checking the base layer.
        /// </summary>
        public TileMapData GetSwamp()
        {
            TileMapData map = new TileMapData(w, h);

            //terrain
            tiles = new int[w, h];
            SetAll(Tile.SWAMPWATER);
            // The walk counts are fixed at 1000 and 500 rather than scaled by map size. The
            // LEAFDIRT walks run after the gray-grass walks, so they overwrite them where they
            // cross.
            for (int i = 0; i < 1000; ++i)
            {
                int x = r.Next(w), y = r.Next(h);
                RandomWalk(x, y, 45, Tile.GRASSGRAY);
            }
            for (int i = 0; i < 500; ++i)
            {
                int x = r.Next(w), y = r.Next(h);
                RandomWalk(x, y, 20, Tile.LEAFDIRT);
            }

            // The base layer takes the current array by reference, and SetAllNew replaces tiles
            // with a new array. Skipping SetAllNew would make the resources below write into the
            // base layer.
            map.baseLayer = tiles;
            SetAllNew(Tile.AIR);

            // Each call writes only to the top layer and checks only the base layer, so a later
            // resource can replace an earlier one on the same cell. The order of these calls
            // therefore decides which resource wins.
            AddRandomResource(map.baseLayer, Tile.SWAMPGRASS, w * h / 15, new int[2] { Tile.SWAMPWATER, Tile.GRASSGRAY });
            AddRandomResource(map.baseLayer, Tile.SWAMPLILY, w * h / 60, new int[1] { Tile.SWAMPWATER });
            AddRandomResource(map.baseLayer, Tile.SWAMPROOT, w * h / 75, new int[1] { Tile.SWAMPWATER });
            AddRandomResource(map.baseLayer, Tile.LONGGRASS, w * h / 15, new int[3] { Tile.GRASS, Tile.DIRT, Tile.GRASSGRAY });
            AddRandomResource(map.baseLayer, Tile.MUSHROOMBROWN, w * h / 50, new int[4] { Tile.GRASS, Tile.DIRT, Tile.LEAFDIRT, Tile.GRASSGRAY });
            AddRandomResource(map.baseLayer, Tile.MUSHROOMRED, w * h / 50, new int[4] { Tile.GRASS, Tile.DIRT, Tile.LEAFDIRT, Tile.GRASSGRAY });
            AddRandomResource(map.baseLayer, Tile.FIBER, w * h / 50, new int[4] { Tile.GRASS, Tile.DIRT, Tile.LEAFDIRT, Tile.GRASSGRAY });
            AddRandomResource(map.baseLayer, Tile.SUGARCANE, w * h / 55, new int[4] { Tile.GRASS, Tile.DIRT, Tile.SWAMPWATER, Tile.GRASSGRAY });
            AddRandomResource(map.baseLayer, Tile.SWAMPLOG, w * h / 55, new int[3] { Tile.GRASS, Tile.DIRT, Tile.GRASSGRAY });
            AddRandomResource(map.baseLayer, Tile.SWAMPREEDS, w * h / 20, new int[4] { Tile.GRASS, Tile.DIRT, Tile.SWAMPWATER, Tile.GRASSGRAY });

            map.topLayer = tiles;

            map.biomeType = Biome.swamp.id;
            return map;
        }
        #endregion

        #region ruins

        /// <summary>
        /// Temple ruins: grass crossed by water channels, leaf-dirt paths and short wall segments.
        /// Scattered debris and torches follow, and tribe spawners are spread on a regular grid.
        /// </summary>
        public TileMapData GetTempleRuins()
        {
            TileMapData map = new TileMapData(w, h);

            //terrain
            tiles = new int[w, h];
            SetAll(Tile.GRASS);
            // These counts scale with width only. A 100-wide map runs 400 water walks of 35 steps
            // each.
            for (int i = 0; i < w*4; ++i)
            {
                int x = r.Next(w), y = r.Next(h);
                RandomWalk(x, y, 35, Tile.TEMPLEWATER);
            }
            for (int i = 0; i < w*3; ++i)
            {
                int x = r.Next(w), y = r.Next(h);
                RandomWalk(x, y, 15, Tile.LEAFDIRT);
            }
            for (int i = 0; i < w*4; ++i)
            {
                int x = r.Next(w), y = r.Next(h);
                // Each wall walk makes 5 straight segments, each 2 cells long and pointing in a
                // random direction, for at most 10 wall cells.
                RandomWalkScale(x, y, 5, Tile.TEMPLEWALL, 2);
            }
            map.baseLayer = tiles;
            SetAllNew(Tile.AIR);

            AddRandomResource(map.baseLayer, Tile.LONGGRASS, w * h / 10, new int[2] { Tile.GRASS, Tile.LEAFDIRT});
            // The number of TESTPLANT clusters scales with area here, unlike the fixed counts used
            // on the island.
            AddRandomCluster(map.baseLayer, Tile.TESTPLANT, w * h / 50, 5, 40, new int[2] { Tile.GRASS, Tile.LEAFDIRT }, 1);
            AddRandomResource(map.baseLayer, Tile.TEMPLEWALL, w * h / 50, new int[3] { Tile.GRASS, Tile.LEAFDIRT, Tile.WATER });
            AddRandomResource(map.baseLayer, Tile.FIBER, w * h / 75, new int[2] { Tile.GRASS, Tile.LEAFDIRT });
            AddRandomResource(map.baseLayer, Tile.FLINT, w * h / 75, new int[2] { Tile.GRASS, Tile.LEAFDIRT });
            AddRandomResource(map.baseLayer, Tile.TEMPLERUBBLE, w * h / 50, new int[2] { Tile.GRASS, Tile.LEAFDIRT });
            AddRandomResource(map.baseLayer, Tile.STONE, w * h / 150, new int[2] { Tile.GRASS, Tile.LEAFDIRT });
            AddRandomResource(map.baseLayer, Tile.TORCH, w * h / 75, new int[2] { Tile.GRASS, Tile.LEAFDIRT });

            //Spawners
            for (int x = 0; x < w; x += 20)
            {
                for (int y = 0; y < h; y += 20)
                {
                    // One spawner is placed in each 20 by 20 cell, at an offset of 5..14 on both
                    // axes. Spawners are written after the resources, so they replace any resource
                    // on that cell. When w or h is not a multiple of 20, offsets past the edge are
                    // dropped by SetTile. For example, with w=50 the last column draws x1 in
                    // 45..54 and loses values of 50 and above.
                    int x1 = r.Next(10) + x + 5;
                    int y1 = r.Next(10) + y + 5;
                    SetTile(x1, y1, Tile.TRIBESPAWNER);
                }
            }

            map.topLayer = tiles;

            map.biomeType = Biome.ruins.id;
            return map;
        }

        #endregion

        #region hidden

        /// <summary>
        /// underground temple
        /// </summary>
        public TileMapData GetSunkenTemple()
        {
            // Underground temple: solid TEMPLEWALL carved into DARKDIRT halls, square rooms, swamp
            // pools and stray wall specks. Resources are only placed on the floor type.
            TileMapData map = new TileMapData(w, h);

            //terrain
            tiles = new int[w, h];
            int floorType = Tile.DARKDIRT;
            int s = 7;
            SetAll(Tile.TEMPLEWALL);
            // Each start point first runs a drunk walk and then a plain walk from the same point,
            // so every carved area is connected to its own start.
            for (int i = 0; i < w*3; ++i)
            {
                int x = r.Next(w), y = r.Next(h);
                RandomDrunkWalk(x, y, 50, floorType);
                RandomWalk(x, y, 10, floorType);
            }
            // On a 7-cell grid, each cell has a 40% chance of a 7 by 7 floor block, shifted by
            // 0..2 cells so the rooms do not line up.
            for (int i = 0; i < w; i += s)
            {
                for (int j = 0; j < h; j += s)
                {
                    if (r.NextDouble() < 0.4f)
                        AddBlock(i + r.Next(3), j + r.Next(3), floorType, s);
                }
            }
            for (int i = 0; i < w*3; ++i)
            {
                int x = r.Next(w), y = r.Next(h);
                RandomWalk(x, y, 10+r.Next(10), Tile.SWAMPWATER);
            }
            // Five-step drunk walks painting TEMPLEWALL put small wall specks back into the floor.
            // A step whose chosen neighbour is already wall keeps the walk in place.
            for (int i = 0; i < w*2; ++i)
            {
                int x = r.Next(w), y = r.Next(h);
                RandomDrunkWalk(x, y, 5, Tile.TEMPLEWALL);
            }

            map.baseLayer = tiles;
            SetAllNew(Tile.AIR);

            AddRandomResource(map.baseLayer, Tile.FIBER, w * h / 75, new int[1] { floorType });
            AddRandomResource(map.baseLayer, Tile.ROOT, w * h / 45, new int[1] { floorType });
            AddRandomResource(map.baseLayer, Tile.ROCK, w * h / 50, new int[1] { floorType });
            AddRandomResource(map.baseLayer, Tile.TORCH, w * h / 110, new int[1] { floorType });
            // maxSize is s=7, so offsets run from -2 to 2. Each of the w * h / 100 clusters makes
            // 60 attempts and paints single ROCKFLOOR tiles onto the top layer.
            AddRandomCluster(map.baseLayer, Tile.ROCKFLOOR, w * h / 100, s, 60, new int[1] { floorType }, 1);

            map.topLayer = tiles;

            map.biomeType = Biome.undergroundTemple.id;
            return map;
        }

        #endregion

        #region mine
        /// <summary>
        /// Mine: solid MINEWALL crossed by long corridors aligned to a 3-cell lattice, plus shorter
        /// free-form tunnels. Debris, ore and webs are then scattered on the floor.
        /// </summary>
        public TileMapData GetMine()
        {
            TileMapData map = new TileMapData(w, h);

            tiles = new int[w, h];
            int floorType = Tile.ROCKFLOOR;
            SetAll(Tile.MINEWALL);

            // With bSize 3 and size 24, one corridor walk starts in each 24 by 24 cell.
            byte bSize = 3;
            int size = bSize*8;
            for (int i = 0; i < w; i += size)
            {
                for (int j = 0; j < h; j += size) 
                {
                    // Start offsets are multiples of 3 (0..21), and each segment moves exactly 3
                    // cells. So every segment start stays on the 3-cell lattice and corridors from
                    // different cells meet along shared lines. Each walk makes 300 segments, for
                    // up to 900 painted steps.
                    int x = r.Next(size/bSize)*bSize;
                    int y = r.Next(size / bSize) * bSize;
                    RandomWalkScale(x+i, y+j,300, floorType, bSize);
                }
            }
            // These single-step walks do not follow the lattice, so they break up the grid look
            // and connect stray corridors.
            for (int i = 0; i < w*2; ++i)
            {
                int x = r.Next(w), y = r.Next(h);
                RandomWalk(x, y, 35, floorType);
            }

            map.baseLayer = tiles;
            SetAllNew(Tile.AIR);

            AddRandomResource(map.baseLayer, Tile.PLANKDEBRIS, w * h / 20, new int[3] { Tile.DIRT, Tile.SAND, floorType });
            AddRandomResource(map.baseLayer, Tile.STONE, w * h / 100, new int[3] { Tile.DIRT, Tile.SAND, floorType });
            AddRandomResource(map.baseLayer, Tile.ROCK, w * h / 50, new int[3] { Tile.DIRT, Tile.SAND, floorType });
            AddRandomResource(map.baseLayer, Tile.FLINT, w * h / 100, new int[3] { Tile.DIRT, Tile.SAND, floorType });
            AddRandomResource(map.baseLayer, Tile.COALVEIN, w * h / 250, new int[3] { Tile.DIRT, Tile.SAND, floorType });
            AddRandomResource(map.baseLayer, Tile.IRONVEIN, w * h / 250, new int[3] { Tile.DIRT, Tile.SAND, floorType });
            AddRandomResource(map.baseLayer, Tile.COPPERORE, w * h / 200, new int[3] { Tile.DIRT, Tile.SAND, floorType });
            AddRandomResource(map.baseLayer, Tile.WEB, w * h / 150, new int[3] { Tile.DIRT, Tile.SAND, floorType });
            AddRandomResource(map.baseLayer, Tile.SAPPHIRE, w * h / 300, new int[3] { Tile.DIRT, Tile.SAND, floorType });

            map.topLayer = tiles;

            map.biomeType = Biome.mine.id;
            return map;
        }
        #endregion

        #region swamp2
        /// <summary>
        /// Glowing swamp: sand base, mushroom-wall patches, then many water walks. Mushrooms,
        /// stones and gems are placed on sand in the top layer.
        /// </summary>
        public TileMapData GetGlowSwamp()
        {
            TileMapData map = new TileMapData(w, h);

            //terrain
            SetAllNew(Tile.GSWAMPSAND);
            // Here the patch size is drawn from 6..9 for each patch. The count is w + 100, so even
            // narrow maps get at least 100 wall patches.
            for (int i = 0; i < w+100; ++i) // mushroom wall
            {
                int x = r.Next(w), y = r.Next(h);
                SetPatch(x, y, 6 + r.Next(4), Tile.GMUSHROOMWALL);
            }
            for (int i = 0; i < 1000; ++i)
            {
                int x = r.Next(w), y = r.Next(h);
                // The water walks run after the walls and overwrite them, so channels can cut
                // through mushroom walls.
                RandomWalk(x, y, 40, Tile.GSWAMPWATER);
            }
            map.baseLayer = tiles;
            SetAllNew(Tile.AIR);

            AddRandomResource(map.baseLayer, Tile.GSWAMPSTONE, w * h / 120, new int[1] { Tile.GSWAMPSAND});
            AddRandomResource(map.baseLayer, Tile.GSWAMPMITE, w * h / 100, new int[2] { Tile.GSWAMPSAND , Tile.GSWAMPWATER});
            AddRandomResource(map.baseLayer, Tile.GSWAMPSHROOMLRG, w * h / 100, new int[1] { Tile.GSWAMPSAND});
            AddRandomResource(map.baseLayer, Tile.GSWAMPSHROOMMED, w * h / 45, new int[1] { Tile.GSWAMPSAND });
            AddRandomResource(map.baseLayer, Tile.GSWAMPSHROOMSML, w * h / 15, new int[1] { Tile.GSWAMPSAND});
            AddRandomResource(map.baseLayer, Tile.GLOWBULB, w * h / 50, new int[1] { Tile.GSWAMPSAND});
            AddRandomResource(map.baseLayer, Tile.AZURITEVEIN, w * h / 250, new int[1] { Tile.GSWAMPSAND });
            AddRandomResource(map.baseLayer, Tile.EMERALD, w * h / 400, new int[1] { Tile.GSWAMPSAND });


            map.topLayer = tiles;

            map.biomeType = Biome.glowSwamp.id;
            return map;
        }

        #endregion

        #region underworld
        /// <summary>
        /// Underworld: a floor with noise-banded lava, where a second noise band clears floor back
        /// through the lava, followed by short lava streaks. The top layer stays entirely AIR.
        /// </summary>
        public TileMapData GetUnderworld()
        {
            TileMapData map = new TileMapData(w, h);

            double[,] noise = NoiseMap.GetNoise(w, h);
            double[,] noise2 = NoiseMap.GetNoise(w, h);
            SetAllNew(Tile.HELLFLOOR);
            for (int x = 0; x < w; x++)
            {
                for (int y = 0; y < h; y++)
                {
                    double c = noise[x, y];
                    double c2 = noise2[x, y];

                    // The order matters. A cell with c=130 and c2=140 first becomes LAVA and then
                    // HELLFLOOR again, because the second band is applied after the first.
                    if(c < 145 && c > 115)
                        SetTile(x, y, Tile.LAVA);

                    if (c2 < 155 && c2 > 130)
                        SetTile(x, y, Tile.HELLFLOOR);
                }
            }
            for (int i = 0;i< w*2; ++i)
            {
                int x = r.Next(w), y = r.Next(h);
                RandomWalk(x, y, 25, Tile.LAVA);
            }
            map.baseLayer = tiles;
            // No resources are placed, so the top layer handed out is an array that is entirely
            // AIR.
            SetAllNew(Tile.AIR);
            map.topLayer = tiles;
            map.biomeType = Biome.underworld.id;
            return map;
        }

        /// <summary>
        /// Dungeon layout built on a 14-cell scale. Long corridors are drawn on a 56-cell grid, and
        /// floor patches on a 14-cell grid give rooms about 85% of the time. Lava pools ringed by
        /// floor are placed on a 42-cell grid.
        /// </summary>
        public TileMapData GetUnderworldDung()
        {
            TileMapData map = new TileMapData(w, h);

            //terrain
            SetAllNew(Tile.HELLDWALL);
            int s = 14;
            float prob = 0.85f;
            for (int i = 0; i < w; i+=s*4)
            {
                for (int j = 0; j < h; j+=s*4)
                {
                    // The corridor start is one of 7, 21, 35 or 49 within each 56-cell block, so
                    // corridors begin at room centres on the 14-cell grid.
                    int xl = r.Next(4) * s + s / 2;
                    int yl = r.Next(4) * s + s / 2;
                    // Two walks start from the same point. The first makes 300 segments of 14
                    // cells and the second 150 segments of 7 cells, which adds shorter side
                    // passages off the same hub.
                    RandomWalkScale(xl+i, yl+j, 300, Tile.HELLDFLOOR, (byte)s);
                    RandomWalkScale(xl+i, yl+j, 150, Tile.HELLDFLOOR, (byte)(s/2));

                }
            }
            for (int i = 0; i < w; i+=s)
            {
                for (int j = 0; j < h; j+=s)
                {
                    // Each room roll makes two 7-dense patches, centred 2 cells before and 2 cells
                    // after the cell centre. With i=0 they are centred at 5 and 9.
                    if (r.NextDouble() <= prob)
                    {
                        SetPatch(i+s/2-2, j+s/2-2, s/2, Tile.HELLDFLOOR);
                        SetPatch(i+s/2+2, j+s/2+2, s/2, Tile.HELLDFLOOR);
                    }
                }
            }
            for (int i = 0; i < w; i+=s*3)
            {
                for (int j = 0; j < h; j+=s*3)
                {
                    int pos = r.Next(s * 3);
                    int pos2 = r.Next(s * 3);
                    // A floor disc of radius 7 is drawn first, and a lava disc of radius 14 - 7 -
                    // 2 = 5 is drawn on the same centre. That leaves a floor rim at least about 2
                    // cells wide around each pool.
                    SetCircle(pos + i, pos2 + j, s / 2, Tile.HELLDFLOOR);
                    SetCircle(pos + i, pos2 + j, s - s / 2 - 2, Tile.HELLDLAVA);
                }
            }

            map.baseLayer = tiles;
            SetAllNew(Tile.AIR);

            map.topLayer = tiles;
            map.biomeType = Biome.underworldDung.id;
            return map;
        }

        #endregion

        /// <summary>
        /// Library: red-carpet floor covered in short bookshelf segments, with occasional tiled
        /// stone rooms. Books, webs, torches and mushrooms are scattered on the floor types.
        /// </summary>
        public TileMapData GetLibrary()
        {
            TileMapData map = new TileMapData(w, h);

            int floorType = Tile.REDCARPET;
            SetAllNew(floorType);
            int s = 3;
            for (int x = 0; x < w; x += s)
            {
                for (int y = 0; y < h; y += s)
                {
                    // With one iteration, RandomWalkScale paints a single 3-cell BOOKWALL segment
                    // from every point of the 3-cell lattice, in a random direction. Many segments
                    // end up touching to form shelves.
                    RandomWalkScale(x, y, 1, Tile.BOOKWALL, (byte)s);
                }
            }
            for (int i = 0; i < w; i+=s*3)
            {
                for (int j = 0; j < h; j+=s*3)
                {
                    // Each 9 by 9 cell has a 10% chance of an 8 by 8 tiled room starting 1 cell
                    // in. The rooms overwrite shelves within that area.
                    if (r.NextDouble() < 0.10f)
                        AddBlock(i+1, j+1, Tile.STONEFLOORTILED, s*3-1);
                }
            }
            map.baseLayer = tiles;
            SetAllNew(Tile.AIR);

            AddRandomResource(map.baseLayer, Tile.BOOKPILE, w * h / 50, new int[4] { floorType, Tile.REDCARPET, Tile.STONEFLOORTILED, Tile.WOODFLOOR });
            AddRandomResource(map.baseLayer, Tile.WEB, w * h / 50, new int[4] { floorType, Tile.REDCARPET, Tile.STONEFLOORTILED, Tile.WOODFLOOR });
            AddRandomResource(map.baseLayer, Tile.TORCH, w * h / 75, new int[4] { floorType, Tile.REDCARPET, Tile.STONEFLOORTILED, Tile.WOODFLOOR });
            AddRandomResource(map.baseLayer, Tile.MUSHROOMBROWN, w * h / 100, new int[4] { floorType, Tile.REDCARPET, Tile.STONEFLOORTILED, Tile.WOODFLOOR });
            AddRandomResource(map.baseLayer, Tile.MUSHROOMRED, w * h / 100, new int[4] { floorType, Tile.REDCARPET, Tile.STONEFLOORTILED, Tile.WOODFLOOR });

            map.topLayer = tiles;
            map.biomeType = Biome.library.id;
            return map;
        }

        #region caves
        /// <summary>
        /// Cave 1: rock with dirt-wall patches, noise-carved DARKDIRT tunnels, gravel spots, ten
        /// sandy-edged lakes and long water streams. Ore and fungi are then placed on the open
        /// ground types.
        /// </summary>
        public TileMapData GetCave1()
        {
            TileMapData map = new TileMapData(w, h);
            int floorType = Tile.DARKDIRT;
            SetAllNew(Tile.MOUNTAIN);

            //terrain
            for (int i = 0; i < 125; ++i)
            {
                int x = r.Next(w), y = r.Next(h);
                // The DIRTWALL patches come before the tunnel carving, so tunnels cut through them
                // where the noise bands cross.
                SetPatch(x, y, 8, Tile.DIRTWALL);
            }

            double[,] noise = NoiseMap.GetNoise(w, h);
            double[,] noise2 = NoiseMap.GetNoise(w, h);
            for (int x = 0; x < w; x++)
            {
                for (int y = 0; y < h; y++)
                {
                    double c = noise[x, y];
                    double c2 = noise2[x, y];

                    // Either noise field carves floor where its value lies strictly between 130
                    // and 155. Two independent bands give tunnels that cross each other.
                    if (c > 130 && c < 155)
                        SetTile(x, y, floorType);

                    if (c2 > 130 && c2 < 155)
                        SetTile(x, y, floorType);
                }
            }

            for (int i = 0; i < 250; ++i)
            {
                int x = r.Next(w), y = r.Next(h);
                // Two 15-step gravel walks start from the same point, which makes a denser spot
                // than one walk of 30 steps.
                RandomWalk(x, y, 15, Tile.GRAVEL);
                RandomWalk(x, y, 15, Tile.GRAVEL);
            }

            // Each lake is built in order: a sand patch of density 12..15, two 100-step water
            // drunk walks, a water patch of density s-5 (7..10) at the centre, and then a 25-step
            // sand walk from the centre that puts a sand strip back over the water.
            for (int i = 0; i < 10; ++i)
            {
                int s = r.Next(4)+12, x = r.Next(w), y = r.Next(h);
                SetPatch(x, y, s, Tile.SAND);
                RandomDrunkWalk(x, y, 100, Tile.WATER);
                RandomDrunkWalk(x, y, 100, Tile.WATER);
                SetPatch(x, y, s-5, Tile.WATER);
                RandomWalk(x, y, 25, Tile.SAND);
            }

            // Fifty 150-step water walks per map regardless of size. They can cross walls and
            // tunnels alike.
            for (int i = 0; i < 50; ++i)
            {
                int x = r.Next(w), y = r.Next(h);
                RandomWalk(x, y, 150, Tile.WATER);
            }

            map.baseLayer = tiles;
            SetAllNew(Tile.AIR);

            AddRandomResource(map.baseLayer, Tile.FLINT, w * h / 100, new int[4] { Tile.DIRT, Tile.SAND, Tile.DARKDIRT, Tile.GRAVEL });
            AddRandomResource(map.baseLayer, Tile.ROCK, w * h / 200, new int[4] { Tile.DIRT, Tile.SAND, Tile.DARKDIRT, Tile.GRAVEL });
            AddRandomResource(map.baseLayer, Tile.STONE, w * h / 300, new int[4] { Tile.DIRT, Tile.SAND, Tile.DARKDIRT, Tile.GRAVEL });
            AddRandomResource(map.baseLayer, Tile.COALVEIN, w * h / 250, new int[4] { Tile.DIRT, Tile.SAND, Tile.DARKDIRT, Tile.GRAVEL });
            AddRandomResource(map.baseLayer, Tile.COPPERORE, w * h / 350, new int[4] { Tile.DIRT, Tile.SAND, Tile.DARKDIRT, Tile.GRAVEL });
            AddRandomResource(map.baseLayer, Tile.IRONVEIN, w * h / 450, new int[4] { Tile.DIRT, Tile.SAND, Tile.DARKDIRT, Tile.GRAVEL });
            AddRandomResource(map.baseLayer, Tile.ROOT, w * h / 100, new int[4] { Tile.DIRT, Tile.SAND, Tile.DARKDIRT, Tile.GRAVEL });
            AddRandomResource(map.baseLayer, Tile.MUSHROOMRED, w * h / 300, new int[4] { Tile.DIRT, Tile.SAND, Tile.DARKDIRT, Tile.GRAVEL });
            AddRandomResource(map.baseLayer, Tile.MUSHROOMBROWN, w * h / 300, new int[4] { Tile.DIRT, Tile.SAND, Tile.DARKDIRT, Tile.GRAVEL });
            AddRandomResource(map.baseLayer, Tile.SAPPHIRE, w * h / 450, new int[4] { Tile.DIRT, Tile.SAND, Tile.DARKDIRT, Tile.GRAVEL });

            map.topLayer = tiles;

            map.biomeType = Biome.cave.id;
            return map;
        }
        /// <summary>
        /// Cave 2: rock with two noise bands of ROCKFLOOR (136..154 and 131..154), gravel spots,
        /// DARKDIRT patches and water streams. Gold and rubies are added to the resource table.
        /// </summary>
        public TileMapData GetCave2()
        {
            TileMapData map = new TileMapData(w, h);
            int floorType = Tile.ROCKFLOOR;
            SetAllNew(Tile.MOUNTAIN);

            //terrain

            double[,] noise = NoiseMap.GetNoise(w, h);
            double[,] noise2 = NoiseMap.GetNoise(w, h);
            for (int x = 0; x < w; x++)
            {
                for (int y = 0; y < h; y++)
                {
                    double c = noise[x, y];
                    double c2 = noise2[x, y];

                    // The first band is narrower than in Cave 1, which starts at 130, so tunnels
                    // from the first noise field are thinner here.
                    if (c > 135 && c < 155)
                        SetTile(x, y, floorType);

                    if (c2 > 130 && c2 < 155)
                        SetTile(x, y, floorType);
                }
            }

            for (int i = 0; i < 250; ++i)
            {
                int x = r.Next(w), y = r.Next(h);
                RandomWalk(x, y, 15, Tile.GRAVEL);
                RandomWalk(x, y, 15, Tile.GRAVEL);
            }
            // 250 DARKDIRT patches of density 5, whose circles have radius 1..2 at offsets of
            // -2..2. Resources can only land on dark dirt, gravel, sand or dirt, not on the rock
            // floor itself.
            for (int i = 0; i < 250; ++i)
            {
                int xt = r.Next(w), yt = r.Next(h);
                SetPatch(xt, yt, 5, Tile.DARKDIRT);
            }

            for (int i = 0; i < 50; ++i)
            {
                int x = r.Next(w), y = r.Next(h);
                RandomWalk(x, y, 150, Tile.WATER);
            }

            map.baseLayer = tiles;
            SetAllNew(Tile.AIR);

            AddRandomResource(map.baseLayer, Tile.FLINT, w * h / 100, new int[4] { Tile.DIRT, Tile.SAND, Tile.DARKDIRT, Tile.GRAVEL });
            AddRandomResource(map.baseLayer, Tile.ROCK, w * h / 150, new int[4] { Tile.DIRT, Tile.SAND, Tile.DARKDIRT, Tile.GRAVEL });
            AddRandomResource(map.baseLayer, Tile.STONE, w * h / 220, new int[4] { Tile.DIRT, Tile.SAND, Tile.DARKDIRT, Tile.GRAVEL });
            AddRandomResource(map.baseLayer, Tile.COALVEIN, w * h / 300, new int[4] { Tile.DIRT, Tile.SAND, Tile.DARKDIRT, Tile.GRAVEL });
            AddRandomResource(map.baseLayer, Tile.IRONVEIN, w * h / 350, new int[4] { Tile.DIRT, Tile.SAND, Tile.DARKDIRT, Tile.GRAVEL });
            AddRandomResource(map.baseLayer, Tile.GOLDVEIN, w * h / 400, new int[4] { Tile.DIRT, Tile.SAND, Tile.DARKDIRT, Tile.GRAVEL });
            AddRandomResource(map.baseLayer, Tile.ROOT, w * h / 100, new int[4] { Tile.DIRT, Tile.SAND, Tile.DARKDIRT, Tile.GRAVEL });
            AddRandomResource(map.baseLayer, Tile.MUSHROOMRED, w * h / 300, new int[4] { Tile.DIRT, Tile.SAND, Tile.DARKDIRT, Tile.GRAVEL });
            AddRandomResource(map.baseLayer, Tile.MUSHROOMBROWN, w * h / 300, new int[4] { Tile.DIRT, Tile.SAND, Tile.DARKDIRT, Tile.GRAVEL });
            AddRandomResource(map.baseLayer, Tile.SAPPHIRE, w * h / 350, new int[4] { Tile.DIRT, Tile.SAND, Tile.DARKDIRT, Tile.GRAVEL });
            AddRandomResource(map.baseLayer, Tile.RUBY, w * h / 400, new int[4] { Tile.DIRT, Tile.SAND, Tile.DARKDIRT, Tile.GRAVEL });

            map.topLayer = tiles;

            map.biomeType = Biome.cave2.id;
            return map;
        }
        /// <summary>
        /// Cave 3 uses the same terrain steps as Cave 2. Only the resource table differs: it adds
        /// AZURITEVEIN and EMERALD and has no IRONVEIN or SAPPHIRE.
        /// </summary>
        public TileMapData GetCave3()
        {
            TileMapData map = new TileMapData(w, h);
            int floorType = Tile.ROCKFLOOR;
            SetAllNew(Tile.MOUNTAIN);

            //terrain

            double[,] noise = NoiseMap.GetNoise(w, h);
            double[,] noise2 = NoiseMap.GetNoise(w, h);
            for (int x = 0; x < w; x++)
            {
                for (int y = 0; y < h; y++)
                {
                    double c = noise[x, y];
                    double c2 = noise2[x, y];

                    if (c > 135 && c < 155)
                        SetTile(x, y, floorType);

                    if (c2 > 130 && c2 < 155)
                        SetTile(x, y, floorType);
                }
            }

            for (int i = 0; i < 250; ++i)
            {
                int x = r.Next(w), y = r.Next(h);
                RandomWalk(x, y, 15, Tile.GRAVEL);
                RandomWalk(x, y, 15, Tile.GRAVEL);
            }
            for (int i = 0; i < 250; ++i)
            {
                int xt = r.Next(w), yt = r.Next(h);
                SetPatch(xt, yt, 5, Tile.DARKDIRT);
            }

            for (int i = 0; i < 50; ++i)
            {
                int x = r.Next(w), y = r.Next(h);
                RandomWalk(x, y, 150, Tile.WATER);
            }

            map.baseLayer = tiles;
            SetAllNew(Tile.AIR);

            AddRandomResource(map.baseLayer, Tile.FLINT, w * h / 100, new int[4] { Tile.DIRT, Tile.SAND, Tile.DARKDIRT, Tile.GRAVEL });
            AddRandomResource(map.baseLayer, Tile.ROCK, w * h / 150, new int[4] { Tile.DIRT, Tile.SAND, Tile.DARKDIRT, Tile.GRAVEL });
            AddRandomResource(map.baseLayer, Tile.STONE, w * h / 220, new int[4] { Tile.DIRT, Tile.SAND, Tile.DARKDIRT, Tile.GRAVEL });
            AddRandomResource(map.baseLayer, Tile.COALVEIN, w * h / 250, new int[4] { Tile.DIRT, Tile.SAND, Tile.DARKDIRT, Tile.GRAVEL });
            AddRandomResource(map.baseLayer, Tile.GOLDVEIN, w * h / 300, new int[4] { Tile.DIRT, Tile.SAND, Tile.DARKDIRT, Tile.GRAVEL });
            AddRandomResource(map.baseLayer, Tile.AZURITEVEIN, w * h / 350, new int[4] { Tile.DIRT, Tile.SAND, Tile.DARKDIRT, Tile.GRAVEL });
            AddRandomResource(map.baseLayer, Tile.ROOT, w * h / 100, new int[4] { Tile.DIRT, Tile.SAND, Tile.DARKDIRT, Tile.GRAVEL });
            AddRandomResource(map.baseLayer, Tile.MUSHROOMRED, w * h / 300, new int[4] { Tile.DIRT, Tile.SAND, Tile.DARKDIRT, Tile.GRAVEL });
            AddRandomResource(map.baseLayer, Tile.MUSHROOMBROWN, w * h / 300, new int[4] { Tile.DIRT, Tile.SAND, Tile.DARKDIRT, Tile.GRAVEL });
            AddRandomResource(map.baseLayer, Tile.RUBY, w * h / 350, new int[4] { Tile.DIRT, Tile.SAND, Tile.DARKDIRT, Tile.GRAVEL });
            AddRandomResource(map.baseLayer, Tile.EMERALD, w * h / 400, new int[4] { Tile.DIRT, Tile.SAND, Tile.DARKDIRT, Tile.GRAVEL });

            map.topLayer = tiles;

            map.biomeType = Biome.cave3.id;
            return map;
        }

        #endregion
        #region spider cave

        /// <summary>
        /// Spider lair: cave wall carved by many 150-step floor walks and floor patches. Holes
        /// ringed by floor sit on a 40-cell grid, and short hole walks are added. Webs, spawners
        /// and bones are placed on the floor.
        /// </summary>
        public TileMapData GetSpiderLair()
        {
            TileMapData map = new TileMapData(w, h);

            //terrain
            int floorType = Tile.CAVEFLOOR;
            SetAllNew(Tile.CAVEWALL);
            int s = 10;
            for (int i = 0; i < w; i += s)
            {
                for (int j = 0; j < h; j += s)
                {
                    // One walk starts in each 10 by 10 cell, at a random offset of 0..9, so the
                    // tunnels cover the whole map fairly evenly.
                    int x = r.Next(s);
                    int y = r.Next(s);
                    RandomWalk(x + i, y + j, 150, floorType);
                }
            }
            for (int i = 0; i < 200; ++i) //floors
            {
                int x = r.Next(w), y = r.Next(h);
                SetPatch(x, y, 7, floorType);
            }
            s = 40;
            for (int i = 0; i < w; i += s)
            {
                for (int j = 0; j < h; j += s)
                {
                    int x = r.Next(s);
                    int y = r.Next(s);
                    // A floor patch of density 11 is laid first, and then a hole patch of density
                    // 8 at the same point, so each hole tends to sit inside open floor.
                    SetPatch(x + i, y + j, 11, floorType);
                    SetPatch(x + i, y + j, 8, Tile.CAVEHOLE);
                }
            }
            // Each of these hole walks paints up to 15 cells and can open straight through walls.
            for (int i = 0; i < 200; ++i) //holes
            {
                int x = r.Next(w), y = r.Next(h);
                RandomWalk(x, y, 15, Tile.CAVEHOLE);
            }

            map.baseLayer = tiles;
            SetAllNew(Tile.AIR);

            AddRandomResource(map.baseLayer, Tile.GSWAMPMITE, w * h / 50, new int[2] { Tile.DIRT, Tile.CAVEFLOOR });
            AddRandomResource(map.baseLayer, Tile.MUSHROOMBROWN, w * h / 100, new int[2] { Tile.DIRT, Tile.CAVEFLOOR });
            AddRandomResource(map.baseLayer, Tile.WEB, w * h / 15, new int[2] { Tile.DIRT, Tile.CAVEFLOOR });
            AddRandomResource(map.baseLayer, Tile.SPIDERSPAWNER, w * h / 150, new int[2] { Tile.DIRT, Tile.CAVEFLOOR });
            AddRandomResource(map.baseLayer, Tile.BONEPILE, w * h / 75, new int[2] { Tile.DIRT, Tile.CAVEFLOOR });
            AddRandomResource(map.baseLayer, Tile.AZURITEVEIN, w * h / 300, new int[2] { Tile.DIRT, Tile.CAVEFLOOR });
            AddRandomResource(map.baseLayer, Tile.EMERALD, w * h / 350, new int[2] { Tile.DIRT, Tile.CAVEFLOOR });

            map.topLayer = tiles;
            map.biomeType = Biome.spiderLair.id;
            return map;
        }

        #endregion

        /// <summary>
        /// Gem cave: open CAVEFLOOR with one wall patch per 20-cell block. Dark-dirt clusters and a
        /// dense gem and ore scatter go into the top layer.
        /// </summary>
        public TileMapData GetGemCave()
        {
            TileMapData map = new TileMapData(w, h);

            //terrain
            int floorType = Tile.CAVEFLOOR;
            SetAllNew(floorType);
            int s = 20;
            for (int i = 0; i < w; i += s)
            {
                for (int j = 0; j < h; j += s)
                {
                    // Offsets are 0..9, only the first half of each 20-cell block, so the wall
                    // patches stay spaced apart.
                    int x = r.Next(s/2);
                    int y = r.Next(s/2);
                    SetPatch(x + i, y + j, 7, Tile.CAVEWALL);
                }
            }

            map.baseLayer = tiles;
            SetAllNew(Tile.AIR);

            // These DARKDIRT clusters go into the top layer. The resource calls below check
            // map.baseLayer, so they do not see the clusters and can overwrite them.
            AddRandomCluster(map.baseLayer, Tile.DARKDIRT,w*h/100, 8, 100, new int[3] { floorType, Tile.DIRT, Tile.CAVEFLOOR}, 1);
            AddRandomResource(map.baseLayer, Tile.GSWAMPMITE, w * h / 50, new int[3] { floorType, Tile.DARKDIRT, Tile.CAVEFLOOR });
            AddRandomResource(map.baseLayer, Tile.SAPPHIRE, w * h / 25, new int[3] { floorType, Tile.DARKDIRT, Tile.CAVEFLOOR });
            AddRandomResource(map.baseLayer, Tile.RUBY, w * h / 30, new int[3] { floorType, Tile.DARKDIRT, Tile.CAVEFLOOR });
            AddRandomResource(map.baseLayer, Tile.EMERALD, w * h / 40, new int[3] { floorType, Tile.DARKDIRT, Tile.CAVEFLOOR });
            AddRandomResource(map.baseLayer, Tile.AMBER, w * h / 50, new int[3] { floorType, Tile.DARKDIRT, Tile.CAVEFLOOR });
            AddRandomResource(map.baseLayer, Tile.AZURITEVEIN, w * h / 50, new int[3] { floorType, Tile.DARKDIRT, Tile.CAVEFLOOR });
            AddRandomResource(map.baseLayer, Tile.GOLDVEIN, w * h / 50, new int[3] { floorType, Tile.DARKDIRT, Tile.CAVEFLOOR });
            AddRandomResource(map.baseLayer, Tile.GSWAMPSHROOMSML, w * h / 15, new int[3] { floorType, Tile.DARKDIRT, Tile.CAVEFLOOR });

            map.topLayer = tiles;
            map.biomeType = Biome.gemstoneCave.id;
            return map;
        }

        #region crypt
        /// <summary>
        /// Crypt: floor with short wall segments on a 4-cell scale, carved back by floor walks,
        /// plus random 4 by 4 water pools and wall blocks. Candles, braziers and bones are placed
        /// on the floor.
        /// </summary>
        public TileMapData GetCrypt()
        {
            TileMapData map = new TileMapData(w, h);

            //terrain
            int floorType = Tile.CRYPTFLOOR;
            SetAllNew(floorType);
            int s = 4;
            for (int x = 0; x < w; x += s*2)
            {
                for (int y = 0; y < h; y += s*2)
                {
                    // For each 8-cell lattice point, 6 segments of 4 wall cells are drawn first.
                    RandomWalkScale(x, y, 6, Tile.CRYPTWALL, (byte)s);
                    // NextDouble() > 0.7 is about a 30% chance of a 4 by 4 water block offset by
                    // (4,4).
                    if (r.NextDouble() > 0.7f)
                        AddBlock(x+s, y+s, Tile.CRYPTWATER, s);
                    // The floor walk starts at (x+2, y+2) and runs after the walls, so it cuts
                    // passages through them.
                    RandomWalkScale(x+s/2, y+s/2, 10, Tile.CRYPTFLOOR, (byte)s);
                    // This wall block is added after the floor walk, so it can close passages that
                    // were just carved.
                    if (r.NextDouble() > 0.7f)
                        AddBlock(x, y, Tile.CRYPTWALL, s);
                }
            }

            map.baseLayer = tiles;
            SetAllNew(Tile.AIR);

            AddRandomResource(map.baseLayer, Tile.BRAZIER, w * h / 150, new int[1] { floorType });
            AddRandomResource(map.baseLayer, Tile.CANDLE, w * h / 100, new int[1] { floorType });
            AddRandomResource(map.baseLayer, Tile.BONEPILE, w * h / 40, new int[1] { floorType });
            AddRandomResource(map.baseLayer, Tile.WEB, w * h / 50, new int[1] { floorType });
            AddRandomResource(map.baseLayer, Tile.MUSHROOMBROWN, w * h / 75, new int[1] { floorType });
            AddRandomResource(map.baseLayer, Tile.CURSEDVEIN, w * h / 350, new int[1] { floorType });
            AddRandomResource(map.baseLayer, Tile.AMBER, w * h / 350, new int[1] { floorType });
            AddRandomResource(map.baseLayer, Tile.EMERALD, w * h / 350, new int[1] { floorType });

            map.topLayer = tiles;
            map.biomeType = Biome.crypt.id;
            return map;
        }

        #endregion

        #region blank
        /// <summary>
        /// Fills a map with a single tile using TileMapData's own SetAll. The working tiles grid is
        /// not touched, and biomeType is set to 100 rather than to a Biome id.
        /// </summary>
        public TileMapData GetBlank(int tile)
        {
            TileMapData map = new TileMapData(this.w, this.h);
            map.SetAll(tile);
            map.biomeType = 100;
            return map;
        }
        #endregion

        /// <summary>
        /// Chooses a builder by biome id. The tests run in order and the first match wins. An id
        /// that matches none of them gets a blank DIRT map.
        /// </summary>
        public TileMapData GetBiomeMapData(byte biome)
        {
            if (biome == Biome.grasslands.id) return GetIsland2();
            else if (biome == Biome.cave.id) return GetCave1();
            else if (biome == Biome.cave2.id) return GetCave2();
            else if (biome == Biome.cave3.id) return GetCave3();
            else if (biome == Biome.swamp.id) return GetSwamp();
            else if (biome == Biome.mine.id) return GetMine();
            else if (biome == Biome.glowSwamp.id) return GetGlowSwamp();
            else if (biome == Biome.underworld.id) return GetUnderworld();
            else if (biome == Biome.underworldDung.id) return GetUnderworldDung();
            else if (biome == Biome.spiderLair.id) return GetSpiderLair();
            else if (biome == Biome.crypt.id) return GetCrypt();
            else if (biome == Biome.ruins.id) return GetTempleRuins();
            else if (biome == Biome.undergroundTemple.id) return GetSunkenTemple();
            else if (biome == Biome.library.id) return GetLibrary();
            else if (biome == Biome.gemstoneCave.id) return GetGemCave();
            else return GetBlank(Tile.DIRT);
        }
        //---------------------------------------------
        // Generation Outils
        //---------------------------------------------
        #region outils

        public int[,] GetCryptTerrain()
        {
            // Noise-based crypt terrain. Every cell is set to CRYPTWALL and then opened to
            // CRYPTFLOOR where either noise value falls in its band. Forty 10 by 10 water blocks
            // follow at random positions, and blocks partly off the map are clipped by SetTile.
            tiles = new int[w, h];
            SetAll(Tile.DIRT);
            double[,] noise = NoiseMap.GetNoise(w, h);
            double[,] noise2 = NoiseMap.GetNoise(w, h);
            for (int x = 0; x < w; x++)
            {
                for (int y = 0; y < h; y++)
                {
                    int c = (int)noise[x, y];
                    int c2 = (int)noise2[x, y];
                    SetTile(x, y, Tile.CRYPTWALL);

                    // The two bands differ: the first noise field opens floor for values 146..164,
                    // the second for 146..159.
                    if (c > 145 && c < 165)
                        SetTile(x, y, Tile.CRYPTFLOOR);

                    if (c2 > 145 && c2 < 160)
                        SetTile(x, y, Tile.CRYPTFLOOR);
                }
            }
            for (int i = 0; i < 40; ++i)
            {
                AddBlock(r.Next(w), r.Next(h), Tile.CRYPTWATER, 10);
            }
            noise = NoiseMap.GetNoise(w, h);

            return this.tiles;
        }

        /// <summary>
        /// Plain random walk. It paints the current cell and then moves one step along x or y, so
        /// at most size cells are painted. Once it leaves the map, the writes are dropped until it
        /// wanders back in.
        /// </summary>
        private void RandomWalk(int x, int y, int size, int tile)
        {

            for (int i = 0; i < size; ++i)
            {
                SetTile(x, y, tile);
                // r.Next(2) * 2 - 1 yields -1 or +1, so each step moves one cell left, right, up
                // or down with equal chance.
                if (r.NextDouble() > 0.5)
                    x += r.Next(2) * 2 - 1;
                else
                    y += r.Next(2) * 2 - 1;
            }
        }
        /// <summary>
        /// Recursive walk that prefers unpainted cells. When the chosen neighbour already holds the
        /// tile, the walk stays where it is and still uses one iteration. Recursion depth equals
        /// iterations, which is up to 100 in the callers.
        /// </summary>
        private void RandomDrunkWalk(int x, int y, int iterations, int tile)
        {
            if (iterations > 0)
            {
                SetTile(x, y, tile);
                Point dir = GetRandomDirection((byte)r.Next(4));
                // GetTile reports OCEAN outside the map, so a walk painting any other tile treats
                // the outside as unpainted and may step off the map. SetTile then drops its writes
                // until it comes back.
                if (GetTile(x + dir.X, y + dir.Y) != tile)
                    RandomDrunkWalk(x + dir.X, y + dir.Y, --iterations, tile);
                else
                    RandomDrunkWalk(x, y, --iterations, tile);
            }
        }

        private void RandomDrunkWalkScale(int x, int y, int iterations, int tile, byte s)
        {
            if (iterations > 0)
            {
                SetTile(x, y, tile);
                Point dir = GetRandomDirection((byte)r.Next(4));
                if (GetTile(x + dir.X, y + dir.Y) != tile)
                    RandomDrunkWalk(x + dir.X, y + dir.Y, --iterations, tile);
                else
                    RandomDrunkWalk(x, y, --iterations, tile);


            }
        }

        /// <summary>
        /// Draws straight segments. Each iteration picks one of four directions and paints s cells,
        /// ending one cell past the last painted one. For example, with s=3 from (0,0) heading
        /// right it paints (0,0), (1,0) and (2,0), and the next segment starts at (3,0). Recursion
        /// depth equals iterations.
        /// </summary>
        private void RandomWalkScale(int x, int y, int iterations, int tile, byte s)
        {
            if (iterations > 0)
            {
                int dir = r.Next(4);
                Point step = GetRandomDirection((byte)dir);
                for (int i = 0; i < s; ++i)
                {
                    SetTile(x, y, tile);
                    x += step.X;
                    y += step.Y;
                }
                RandomWalkScale(x, y, --iterations, tile, s);
            }
        }


        /// <summary>
        /// Replaces the working grid with a new array before filling it. Builders rely on this so
        /// that an array already handed out as a base layer is never changed.
        /// </summary>
        private void SetAllNew(int tile)
        {
            this.tiles = new int[w, h];
            SetAll(tile);
        }

        /// <summary>
        /// Maps 0, 1, 2 and 3 to one-cell steps (0,-1), (1,0), (0,1) and (-1,0). Any other value
        /// gives Point.Zero, but all callers pass r.Next(4), which is always in 0..3.
        /// </summary>
        private Point GetRandomDirection(byte dir)
        {
            Point step;
            //box dir
            if (dir == 0)
            {
                step = new Point(0, -1);
            }
            else if (dir == 1)
            {
                step = new Point(1, 0);
            }
            else if (dir == 2)
            {
                step = new Point(0, 1);
            }
            else if (dir == 3)
            {
                step = new Point(-1, 0);
            }
            else step = Point.Zero;
            return step;
        }

        /// <summary>
        /// Makes amount single placement tries. Each try picks a random cell and writes the tile
        /// into the working grid only if the terrain at that cell is one of canplace. Terrain must
        /// be at least w by h, because it is indexed directly.
        /// </summary>
        private void AddRandomResource(int[,] terrain, int tile, int amount, int[] canplace)
        {
            for (int i = 0; i < amount; ++i)
            {
                // The inner loop runs once, so each outer iteration is exactly one try. A miss
                // places nothing, and amount is therefore an upper bound on the number placed.
                for (int k = 0; k < 1; ++k)
                {
                    int x = r.Next(w), y = r.Next(h);
                    if (CanPlace(terrain[x, y], canplace))
                    {
                        SetTile(x, y, tile);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// For each of amount random centres, makes density tries at offsets built from two draws.
        /// Each try that hits an allowed ground type paints a block-by-block square whose top-left
        /// corner is at that cell.
        /// </summary>
        private void AddRandomCluster(int[,] terrain, int tile, int amount, int maxSize, int density, int[] canplace, int block)
        {
            for (int i = 0; i < amount; ++i)
            {
                int x, y;
                x = r.Next(w);
                y = r.Next(h);
                for (int j = 0; j < density; j++)
                {
                    // Subtracting two draws from 0..maxSize/2-1 gives a range of -(maxSize/2-1) to
                    // maxSize/2-1, peaked at 0. For maxSize 8 the offsets are -3..3. For maxSize
                    // below 2, r.Next(0) returns 0 and the cluster collapses onto its centre.
                    int xx = r.Next(maxSize / 2) - r.Next(maxSize / 2);
                    int yy = r.Next(maxSize / 2) - r.Next(maxSize / 2);
                    // Only the terrain lookup is clamped to the array bounds, so an off-map try is
                    // judged by the nearest edge cell. The block itself is still written at the
                    // unclamped position and clipped by SetTile.
                    if (CanPlace(terrain[MathHelper.Clamp(x + xx, 0, terrain.GetLength(0) - 1), MathHelper.Clamp(y + yy, 0, terrain.GetLength(1) - 1)], canplace))
                        AddBlock(x + xx, y + yy, tile, block);
                }
            }
        }

        /// <summary>
        /// Same single-try placement as the int[,] overload, but the ground type comes from
        /// tm.GetTile(x, y).type.
        /// </summary>
        private void AddRandomResource(TileMap tm, int tile, int amount, int[] canplace)
        {
            for (int i = 0; i < amount; ++i)
            {
                for (int k = 0; k < 1; ++k)
                {
                    int x = r.Next(w), y = r.Next(h);
                    if (CanPlace(tm.GetTile(x, y).type, canplace))
                    {
                        SetTile(x, y, tile);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Cluster placement that checks ground through tm at unclamped offsets, so off-map tries
        /// depend on how TileMap.GetTile handles such coordinates.
        /// </summary>
        private void AddRandomCluster(TileMap tm, int tile, int amount, int maxSize, int density, int[] canplace, int block)
        {
            for (int i = 0; i < amount; ++i)
            {
                int x, y;
                x = r.Next(w);
                y = r.Next(h);
                for (int j = 0; j < density; j++)
                {
                    int xx = r.Next(maxSize / 2) - r.Next(maxSize / 2);
                    int yy = r.Next(maxSize / 2) - r.Next(maxSize / 2);
                    if (CanPlace(tm.GetTile(x + xx, y + yy).type, canplace))
                        AddBlock(x + xx, y + yy, tile, block);
                }
            }
        }

        /// <summary>
        /// Square shortcut for the rectangle overload below.
        /// </summary>
        private void AddBlock(int x, int y, int tile, int size) { AddBlock(x, y, tile, size, size); }
        /// <summary>
        /// Fills xSize by ySize cells down and to the right of (x, y). Cells past the map edge are
        /// skipped by SetTile, and zero or negative sizes paint nothing.
        /// </summary>
        private void AddBlock(int x, int y, int tile, int xSize, int ySize)
        {
            for (int i = 0; i < xSize; ++i)
            {
                for (int j = 0; j < ySize; ++j)
                    SetTile(x + i, y + j, tile);
            }
        }

        /// <summary>
        /// Linear membership test. An empty tocheck array always rejects, so no resource can be
        /// placed.
        /// </summary>
        private bool CanPlace(int tile, int[] tocheck)
        {
            for (int i = 0; i < tocheck.Length; ++i)
            {
                if (tile == tocheck[i])
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Reads the working grid, treating every coordinate outside the map as OCEAN instead of
        /// throwing.
        /// </summary>
        private int GetTile(int x, int y)
        {
            if (x < 0 || y < 0 || x > w - 1 || y > h - 1)
                return Tile.OCEAN;

            return tiles[x, y];
        }

        /// <summary>
        /// Bounds-checked write, and the reason shapes and walks may run off the map without
        /// failing. Out-of-range writes are simply lost.
        /// </summary>
        private void SetTile(int x, int y, int tile)
        {
            if (x >= 0 && y >= 0 && x <= w - 1 && y <= h - 1)
                tiles[x, y] = tile;
        }

        /// <summary>
        /// Fills the current working array in place. Call SetAllNew instead when an array already
        /// stored elsewhere must be left alone.
        /// </summary>
        private void SetAll(int tile)
        {
            for (int x = 0; x < this.w; x++)//set everything to tile
            {
                for (int y = 0; y < this.h; y++)//set everything to tile
                {
                    SetTile(x, y, tile);
                }
            }
        }
        /// <summary>
        /// The parameter r is an int radius here and hides the static Random field within this
        /// method. The loops cover the square from xp-r to xp+r-1 and keep cells whose squared
        /// distance is below r*r. Radius 0 paints nothing, radius 1 only the centre, and radius 2 a
        /// 3 by 3 square.
        /// </summary>
        private void SetCircle(int xp, int yp, int r, int tile)
        {
            for (int x = xp - r; x < xp + r; x++)//set everything to tile
            {
                for (int y = yp - r; y < yp + r; y++)//set everything to tile
                {
                    if ((x - xp) * (x - xp) + (y - yp) * (y - yp) < r * r)
                        SetTile(x, y, tile);
                }
            }
        }

        /// <summary>
        /// One static Random is shared by all MapGen instances, so each layout depends on every
        /// draw made before it in the process.
        /// </summary>
        private static Random r = new Random();
        /// <summary>
        /// Paints dens overlapping circles around (x, y). Offsets are drawn from -half to
        /// dens-1-half and radii from dens/4 to dens/4+half-1. For dens=8 that gives offsets -4..3
        /// and radii 2..5. With dens 1 every radius is 0 and nothing is painted.
        /// </summary>
        private void SetPatch(int x, int y, int dens, int tile)
        {
            int half = dens / 2;
            for (int i = 0; i < dens; ++i)
            {
                int xx = r.Next(dens) - half;
                int yy = r.Next(dens) - half;
                SetCircle(x + xx, y + yy, r.Next(half) + dens / 4, tile);
            }
        }
        #endregion
    }
}
