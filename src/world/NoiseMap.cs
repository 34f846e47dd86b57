/*
 * Generates random height fields and turns one into the overworld tile grid. The constructor fills
 * a width by height array with midpoint-displacement noise. GetIsland divides that noise by its
 * maximum and subtracts a cone that grows with distance from the centre, so high ground gathers in
 * the middle. GetIslandTiles rescales the result to 0 to 256, bands it into terrain tiles, then
 * scatters patches, resources, trees and mountains at random over it. All randomness comes from
 * one shared static Random.
 */
using System;
using SurvivalGame.TileEngine;

namespace SurvivalGame.world
{
    public class NoiseMap
    {
        public int width;
        public int height;
        public double[,] data;

        public NoiseMap (int w, int h)
        {
            width = w;
            height = h;
            data = new double[w, h];
            DoNoise();
        }

        public double GetData (int x, int y)
        {
            // Reads outside the array return 0 instead of throwing, which lets the noise pass read
            // corners past the right and bottom edges.
            if (x < 0 || x > width - 1 || y < 0 || y > height - 1) return 0;
            return data[x, y];
        }

        public void SetData (int x, int y, double d)
        {
            if (x < 0 || x > width - 1 || y < 0 || y > height - 1) return;
            data[x, y] = d;
        }

        public int[,] GetNumbers()
        {
            int[,] arr = new int[width, height];
            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    // Scales each value by 20 and adds 100, truncating toward zero; 0.5 gives 110
                    // and -0.57 gives 89.
                    arr[x, y] = (int)(GetData(x, y) * 20) + 100;
                }
            }

            return arr;
        }

        public static double[,] GetNoise(int w, int h)
        {
            return NormTo(new NoiseMap(w, h).data, 256);
        }

        public static double[,] GetIsland(int w, int h)
        {
            double[,] vals = new double[w, h];
            NoiseMap map = new NoiseMap(w, h);
            // The radial value is the distance from the centre divided by the width, so on a
            // square map it is 0 at the centre, about 0.5 at the middle of each edge and about
            // 0.71 at the corners.
            double[,] radial = map.GetRadial(w, h);
            double[,] norm = Norm(map.data);

            for (int x = 0; x < w; x++)
            {
                for (int y = 0; y < h; y++)
                {
                    // The normalised noise is lifted by 0.5 and the radial value times 5 is
                    // subtracted. For a noise value of 0.2, the centre gives 0.7, while a point a
                    // quarter of the width away gives 0.2 + 0.5 - 1.25 = -0.55.
                    vals[x, y] = (norm[x, y] + 0.5) - radial[x, y] * 5;
                }
            }

            
            return vals;
        }

        public static double[,] NormTo(double[,] vals, int norm)
        {
            // Normalize values first
            double highest = 0;
            // Both extremes start at 0, so lowest is never above 0, and the shift below changes
            // anything only when some value is negative.
            double lowest = 0;
            int ub = vals.GetUpperBound(0);
            int ub2 = vals.GetUpperBound(1);
            for (int i = vals.GetLowerBound(0); i <= ub; i++)
            {
                for (int j = vals.GetLowerBound(1); j <= ub2; j++)
                {
                    double v = vals[i, j];
                    if (v > highest)
                        highest = v;
                    if (v < lowest)
                        lowest = v;
                }
            }

            // Make values >= 0 and get the new highest
            for (int i = 0; i < vals.GetLength(0); i++)
            {
                for (int j = 0; j < vals.GetLength(1); j++)
                {
                    // Adding the magnitude of the lowest value moves the minimum to 0. Norm then
                    // divides by the new maximum and the loop multiplies by norm, so values from
                    // -2 to 6 become 0 to 8, then 0 to 1, then 0 to 256. The input array itself is
                    // changed and returned.
                    vals[i, j] += Math.Abs(lowest);
                    if (vals[i, j] > highest)
                        highest = vals[i, j];
                }
            }

            double[,] normVals = Norm(vals);
            for (int i = 0; i < normVals.GetLength(0); i++)
            {
                for (int j = 0; j < normVals.GetLength(1); j++)
                {
                    normVals[i, j] *= norm;
                }
            }

            return normVals;
        }

        public static int[,] GetIslandTiles(int w, int h)
        {
            int[,] vals = new int[w, h];
            double[,] island = GetIsland(w, h);
            // NormTo rescales the island array in place; the bands below read it on a 0 to 256
            // scale.
            double[,] norm = NormTo(island, 256);

            for (int x = 0; x < w; x++)
            {
                for (int y = 0; y < h; y++)
                {
                    int val = (int)norm[x, y];
                    // Bands on the rescaled height: below 150 is ocean, 150 to 159 water, 160 to
                    // 174 sand, 175 to 219 grass, 220 to 224 dirt, and 225 and up mountain.
                    if (val < 150) vals[x, y] = Tile.OCEAN;
                    else if (val < 160) vals[x, y] = Tile.WATER;
                    else if (val < 175) vals[x, y] = Tile.SAND;
                    else if (val < 220) vals[x, y] = Tile.GRASS;
                    else if (val < 225) vals[x, y] = Tile.DIRT;
                    else vals[x, y] = Tile.MOUNTAIN;
                }
            }

            for (int i = 0; i < 100; i++)
            {
                int x = r.Next(w);
                int y = r.Next(h);

                // About one in five of the 100 random spots whose height is from 161 to 219 gets a
                // 5x5 plant patch, painted over whatever band tile is there.
                if ((int)norm[x, y] > 160 && (int)norm[x, y] < 220 && r.Next(5) == 0)
                {
                    for (int a = 0; a < 5; a++)
                    {
                        for (int b = 0; b < 5; b++)
                        {
                            // The 5x5 patch reaches from x to x+4, cut off at the right and bottom edges.
                            if (x + a < w && y + b < h)
                                vals[x + a, y + b] = Tile.TESTPLANT;
                        }
                    }
                }
            }


            // Generate Resource 1
            for (int i = 0; i < w * h / 125; i++)
            {
                int x = r.Next(w);
                int y = r.Next(h);

                // Each of the first three resource passes makes w*h/125 random tries, 524 on a 256
                // by 256 map. A resource is placed only on tiles that are not water, ocean or
                // mountain, and later passes can overwrite earlier resources.
                if (vals[x, y] != Tile.WATER && vals[x, y] != Tile.MOUNTAIN && vals[x, y] != Tile.OCEAN)
                    vals[x, y] = Tile.FLINT;
            }

            // Generate Resource 2
            for (int i = 0; i < w * h / 125; i++)
            {
                int x = r.Next(w);
                int y = r.Next(h);

                if (vals[x, y] != Tile.WATER && vals[x, y] != Tile.MOUNTAIN && vals[x, y] != Tile.OCEAN)
                    vals[x, y] = Tile.ROCK;
            }

            // Generate Resource 3
            for (int i = 0; i < w * h / 125; i++)
            {
                int x = r.Next(w);
                int y = r.Next(h);

                if (vals[x, y] != Tile.WATER && vals[x, y] != Tile.MOUNTAIN && vals[x, y] != Tile.OCEAN)
                    vals[x, y] = Tile.STICK;
            }

            // Generate Resource 4
            for (int i = 0; i < w * h / 250; i++)
            {
                // Stone gets half as many tries, w*h/250.
                int x = r.Next(w);
                int y = r.Next(h);

                if (vals[x, y] != Tile.WATER && vals[x, y] != Tile.MOUNTAIN && vals[x, y] != Tile.OCEAN)
                    vals[x, y] = Tile.STONE;
            }

            for (int i = 0; i < w * h / 100; i++)
            {
                int x = r.Next(w);
                int y = r.Next(h);
                // Generate "Shurb" of dirt around
                for (int j = 0; j < 5; j++)
                {
                    int x2 = r.Next(5);
                    int y2 = r.Next(5);
                    for (int a = 0; a < 1; a++)
                    {
                        for (int b = 0; b < 1; b++)
                        {
                            // The one-step loops make each try set a single tile at an offset of 0
                            // to 4 from the centre. The tile stays clear of the last five rows and
                            // columns and is never placed on water, mountain, sand or ocean.
                            if ((x + a + x2 < w - 5) && (y + b + y2 < h - 5))
                            {
                                if ((vals[x + a + x2, y2 + y + b] != Tile.WATER && vals[x2 + x + a, y2 + y + b] != Tile.MOUNTAIN
                                   && vals[x2 + x + a, y2 + y + b] != Tile.SAND && vals[x2 + x + a, y2 + y + b] != Tile.OCEAN))
                                    vals[x2 + x + a, y2 + y + b] = Tile.DIRT;
                            }
                        }
                    }
                }
            }

            for (int i = 0; i < w * h / 100; i++)
            {
                int x = r.Next(w);
                int y = r.Next(h);
                // Generate "Shurb" of plants around
                for (int j = 0; j < 5; j++)
                {
                    int x2 = r.Next(5);
                    int y2 = r.Next(5);
                    // Same scheme as the dirt pass, but each of the five offsets paints a 2x2
                    // block of plants.
                    for (int a = 0; a < 2; a++)
                    {
                        for (int b = 0; b < 2; b++)
                        {
                            if ((x + a + x2 < w - 5) && (y + b + y2 < h - 5))
                            {
                                if ((vals[x + a + x2, y2 + y + b] != Tile.WATER && vals[x2 + x + a, y2 + y + b] != Tile.MOUNTAIN
                                   && vals[x2 + x + a, y2 + y + b] != Tile.SAND && vals[x2 + x + a, y2 + y + b] != Tile.OCEAN))
                                    vals[x2 + x + a, y2 + y + b] = Tile.TESTPLANT;
                            }
                        }
                    }
                }
            }



            for (int i = 0; i < w * h / 100; i++)
            {
                int x = r.Next(w);
                int y = r.Next(h);

                // Only centres still on grass grow a clump of 10 trees, each offset -4 to 4 on
                // both axes, and those trees replace any tile they land on.
                if (vals[x, y] == Tile.GRASS)
                {
                    for (int j = 0; j < 10; j++)
                    {
                        // Offsets run from -4 to 4; trees past the map's edge are skipped.
                        int x2 = r.Next(5) - r.Next(5);
                        int y2 = r.Next(5) - r.Next(5);
                        if (x + x2 >= 0 && x + x2 < w && y + y2 >= 0 && y + y2 < h)
                            vals[x + x2, y + y2] = Tile.TREE;
                    }
                }
            }

            // Exactly three mountains are made: i is stepped back whenever the random spot is not
            // sand, so the loop repeats until it has hit three sand tiles.
            for (int i = 0; i < 3; i++)
            {
                int x = r.Next(w);
                int y = r.Next(h);

                // Generate mountain
                if (vals[x, y] == Tile.SAND)
                {
                    for (int j = 0; j < 200; j++)
                    {
                        // Each mountain stamps 200 2x2 blocks at offsets from -9 to 9, overwriting
                        // any tile, water and ocean included.
                        int x2 = r.Next(10) - r.Next(10);
                        int y2 = r.Next(10) - r.Next(10);
                        for (int a = 0; a < 2; a++)
                        {
                            for (int b = 0; b < 2; b++)
                            {
                                if (x + x2 + a >= 0 && x + x2 + a < w && y + y2 + b >= 0 && y + y2 + b < h)
                                    vals[x + x2 + a, y + y2 + b] = Tile.MOUNTAIN;
                            }
                        }
                    }
                }
                else i--;
            }


            return vals;
        }

        /// <summary>
        /// Divides every value by the largest one, changing the array in place and returning it;
        /// the largest value becomes 1.
        /// </summary>
        public static double[,] Norm(double[,] vals)
        {
            double mx = double.MinValue;
            int ub = vals.GetUpperBound(0);
            int ub2 = vals.GetUpperBound(1);

            for (int i = vals.GetLowerBound(0); i <= ub; i++)
            {
                for (int j = vals.GetLowerBound(1); j <= ub2; j++)
                {
                    double v = vals[i, j];
                    if (v > mx)
                        mx = v;
                }
            }

            for (int i = 0; i < vals.GetLength(0); i++)
            {
                for (int j = 0; j < vals.GetLength(1); j++)
                {
                    double v = vals[i, j] / mx;
                    vals[i, j] = v;
                }
            }

            return vals;
        }

        public double[,] GetRadial(int w, int h)
        {
            double[,] vals = new double[w, h];
            int cx = w / 2;
            int cy = h / 2;

            for (int x = 0; x < w; x++)
            {
                for (int y = 0; y < h; y++)
                {
                    float dx = (cx - x) * (cx - x);
                    float dy = (cy - y) * (cy - y);
                    float dist = (float)Math.Sqrt(dx + dy);
                    dist = dist / w;
                    vals[x, y] = dist;
                }
            }

            return vals;
        }

        void DoNoise ()
        {
            // Squares start a quarter of the width wide, and that width-based size is used for
            // both axes.
            int size = width / 4;

            // Only (0,0) is inside the array; SetData drops the other three corner writes, so
            // those corners read as 0.
            SetData(0, 0, -1);
            SetData(width, 0, -1);
            SetData(0, height, -1);
            SetData(width, height, -1);
            do
            {
                int half = size / 2;
                // Each pass visits squares of side size from the top left. It sets the centre to
                // the average of the four corners plus a random offset between -size and size. It
                // then sets each edge midpoint from its two corners and that centre in the same
                // way.
                for (int x = 0; x < width; x += size)
                {
                    for (int y = 0; y < height; y += size)
                    {
                        double a, b, c, d;
                        a = GetData(x, y);
                        b = GetData(x + size, y);
                        c = GetData(x, y + size);
                        d = GetData(x + size, y + size);

                        // Average + random value * size of range
                        double ab = (a + b + c + d) / 4.0 + ((r.NextDouble() * 2.0 - 1.0) * size);

                        //Set that value in the middle
                        SetData(x + half, y + half, ab);

                        // Average + (random value between -1 and 1) * size of range

                        // The lefthand side
                        double z = (a + c + ab) / 3.0 + ((r.NextDouble() * 2 - 1) * size);
                        double z2 = (a + b + ab) / 3.0 + ((r.NextDouble() * 2 - 1) * size);
                        double z3 = (b + d + ab) / 3.0 + ((r.NextDouble() * 2 - 1) * size);
                        double z4 = (d + c + ab) / 3.0 + ((r.NextDouble() * 2 - 1) * size);
                        SetData(x, y + half, z);
                        SetData(x + half, y, z2);
                        SetData(x + size, y + half, z3);
                        SetData(x + half, y + size, z4);
                    }
                }
                // Passes continue while size is above 1, so a width of 256 runs passes at sizes
                // 64, 32, 16, 8, 4 and 2; the random offsets shrink with size, so the coarse
                // passes shape the large features.
                size = size / 2;

            } while (size > 1);
        }

        static Random r = new Random();
    }
}
