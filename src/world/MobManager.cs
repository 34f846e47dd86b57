/*
 * Spawns creatures into a level, both in bulk when the level is set up and over time around the
 * player. Update feeds elapsed seconds to two timers. When a timer is due and its population is
 * under the cap, a single spawn attempt picks a random tile near the player. It then checks the
 * biome's spawn table, the tile, the distance from the player and, for hostiles, the local density
 * of aggressive creatures and the level's light. Creatures are chosen at random from the biome's
 * table and added to the level's entity list, which the counts read back.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using SurvivalGame.Entities;
using SurvivalGame.TileEngine;

namespace SurvivalGame.world
{
    public class MobManager
    {
        private float hostileTimer;
        private float passiveTimer;
        /// <summary>
        /// Attempt intervals in seconds: a hostile attempt can happen every 0.05 s, up to 20 a
        /// second, and a passive one every 20 s.
        /// </summary>
        private static float HOSTILESPAWNCYCLE = 0.05f;
        private static float PASSIVESPAWNCYCLE = 20;
        /// <summary>
        /// Spawn tiles come from a square about 150 tiles wide centred on the player, and they must
        /// lie more than 15 tiles from the player by PointDistance.
        /// </summary>
        private int playerMaxRadiusSpawn = 150, playerMinRadiusSpawn = 15;
        private int maxHostiles = 60;
        private int maxPassives = 35;
        /// <summary>
        /// A hostile may spawn while at most 4 aggressive creatures are inside a square of
        /// densityGrid pixels around the tile, so with 4 present a fifth can still join.
        /// </summary>
        private int maxMobDensity = 4;
        private int densityGrid = 3000;
        public Level l;

        public MobManager(Level l)
        {
            this.l = l;
        }

        public void Update(float seconds)
        {
            TickCycles(seconds);
        }

        public void PopulateAnimals()
        {
            for (int i = 0; i < 80; i++)
            {
                // Point.Zero counts as no tile found. The inner loop retries up to 50 times until
                // it gets a non-zero point that is not water. If every retry fails, the last point
                // is still used unless it is zero.
                Point p = l.FindRandomPassableTile(80);
                for (int a = 0; a < 50; a++)
                {
                    if (!p.Equals(Point.Zero))
                    {
                        if (l.GetTile(p.X, p.Y).type != Tile.WATER)
                        {
                            break;
                        }
                    }
                    p = l.FindRandomPassableTile(50);
                }
                if (!p.Equals(Point.Zero))
                    AddRandomPassive(p.X, p.Y, l.GetBiome(p));
            }
        }

        public void PopulateMonsters()
        {
            // Try to place twice as many monsters as we want to end up with
            for (int i = 0; i < maxHostiles * 2; i++)
            {
                // Make random X and Y coords
                int x = r.Next(l.w);
                int y = r.Next(l.h);

                // If it isn't inside a collideable - spawn a monster
                if (l.GetTile(x, y).IsPassable() && HostileInTable(GetBiome(x, y)))
                {
                    // One crowded spot ends the whole pass, not just this attempt, and this pass
                    // never checks the maxHostiles cap.
                    if (MobsInArea(x, y, densityGrid) > maxMobDensity)
                        return;
                    l.Add(new Creature(l.GetTileCenter(x, y), GetRandomHostile(GetBiome(x, y))));
                }
            }
        }

        public void AddRandomPassive(int x, int y, byte biome)
        {
            if (PassiveInTable(biome))
                l.Add(new Creature(l.GetTileCenter(x, y), GetRandomPassive(biome)));
        }

        private byte GetBiome(Point pos)
        {
            return l.GetBiome(pos);
        }

        private byte GetBiome(int x, int y)
        {
            return l.GetBiome(x, y);
        }


        public void TickCycles(float seconds)
        {
            hostileTimer += seconds;
            passiveTimer += seconds;

            // The timer is reset only inside an attempt. While the population sits at its cap the
            // timer keeps growing, so the first tick after a creature leaves makes an attempt at
            // once.
            if (hostileTimer >= HOSTILESPAWNCYCLE)
            {
                if (HostileCount() < maxHostiles)
                    AttemptHostileSpawn();
            }

            if (passiveTimer >= PASSIVESPAWNCYCLE)
            {
                if (PassiveCount() < maxPassives)
                    AttemptPassiveSpawn();
            }
        }

        private void AttemptHostileSpawn()
        {
            hostileTimer = 0;
            int px = l.playerPointer.TileX();
            int py = l.playerPointer.TileY();
            // Random.Next excludes its upper bound, so offsets run from -75 to 74; the resulting
            // coordinates are not clamped to the map.
            int x = r.Next(px - playerMaxRadiusSpawn / 2, px + playerMaxRadiusSpawn / 2);
            int y = r.Next(py - playerMaxRadiusSpawn / 2, py + playerMaxRadiusSpawn / 2);

            if (HostileInTable(GetBiome(x, y)))
            {
                float light = l.GetGlobalLight();
                int tileDis = l.PointDistance(new Point(x, y), new Point(px, py));
                // If it isn't inside a collideable - spawn a monster
                if (l.GetTile(x, y).IsPassable() && (tileDis > playerMinRadiusSpawn && MobsInArea(x, y, densityGrid) <= maxMobDensity))
                {
                    CreatureInfo c = GetRandomHostile(GetBiome(x, y));

                    // Creatures flagged to despawn at day spawn only when the level light is 0.2
                    // or lower; all others spawn at any light.
                    if (c.despawnAtDay == false || light <= 0.2f)
                        l.Add(new Creature(l.GetTileCenter(x, y), c));
                }
            }
        }

        private void AttemptPassiveSpawn()
        {
            passiveTimer = 0;
            int px = l.playerPointer.TileX();
            int py = l.playerPointer.TileY();
            int x = r.Next(px - playerMaxRadiusSpawn / 2, px + playerMaxRadiusSpawn / 2);
            int y = r.Next(py - playerMaxRadiusSpawn / 2, py + playerMaxRadiusSpawn / 2);

            if (PassiveInTable(GetBiome(x, y)))
            {
                int t = l.GetTile(x, y).type;
                int tileDis = l.PointDistance(new Point(x, y), new Point(px, py));
                // If it isn't inside a collideable or water - spawn an animal
                if (l.GetTile(x, y).IsPassable() && t != Tile.WATER && (tileDis > playerMinRadiusSpawn))
                    l.Add(new Creature(l.GetTileCenter(x, y), GetRandomPassive(GetBiome(new Point(x, y)))));
            }
        }

        private int HostileCount()
        {
            int cnt = 0;
            for (int i = 0; i < l.entities.Count; i++)
            {
                if (l.entities[i] is Creature)
                {
                    if (((Creature)l.entities[i]).behaviour == Creature.AGGRESIVE)
                        cnt++;
                }
            }

            return cnt;
        }

        /// <summary>
        /// Counts every creature that is not aggressive, so any other behaviour value counts toward
        /// the passive cap.
        /// </summary>
        private int PassiveCount()
        {
            int cnt = 0;
            for (int i = 0; i < l.entities.Count; i++)
            {
                if (l.entities[i] is Creature)
                {
                    if (((Creature)l.entities[i]).behaviour != Creature.AGGRESIVE)
                        cnt++;
                }
            }

            return cnt;
        }

        private bool HostileInTable(byte biome)
        {
            // Biome 255 is treated as having no spawns and is rejected before the table lookup.
            if (biome == 255)
                return false;

            BiomeSpawns table = BiomeSpawns.table[biome];
            return table != null && table.hostileIDs.Length > 0;
        }
        private bool PassiveInTable(byte biome)
        {
            if (biome == 255)
                return false;

            BiomeSpawns table = BiomeSpawns.table[biome];
            return table != null && table.passiveIDs.Length > 0;
        }

        /// <summary>
        /// Expects a table with at least one hostile id, which callers check with HostileInTable
        /// first; each id in the table is equally likely.
        /// </summary>
        private CreatureInfo GetRandomHostile(byte biome)
        {
            BiomeSpawns table = BiomeSpawns.table[biome];
            int random = r.Next(table.hostileIDs.Length);
            return CreatureInfo.creatureTypes[table.hostileIDs[random]];
        }

        private CreatureInfo GetRandomPassive(byte biome)
        {
            BiomeSpawns table = BiomeSpawns.table[biome];
            int random = r.Next(table.passiveIDs.Length);
            return CreatureInfo.creatureTypes[table.passiveIDs[random]];
        }

        int MobsInArea(int x, int y, int size)
        {
            int mobCount = 0;
            // The square is centred on the centre of tile (x,y) in pixels, with side size; for
            // densityGrid 3000 that is 1500 pixels each way.
            Vector2 center = l.GetTileCenter(x, y);
            List<Creature> creats = l.GetCreaturesInRect((int)center.X - size / 2, (int)center.Y - size / 2, size, size);
            foreach (Creature c in creats)
            {
                if (c.behaviour == Creature.AGGRESIVE) mobCount++;
            }

            return mobCount;
        }

        static Random r = new Random();
    }
}
