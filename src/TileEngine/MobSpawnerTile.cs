/*
 * A spawner tile that creates creatures of type mobID near itself. Its update counts time only
 * while the player is within range. Once spawnTime has passed, it makes up to ten spawn attempts
 * and stops early if the area or the level is already crowded. A successful spawn adds the
 * creature, emits hit and smoke particles and restarts the timer.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.Entities;
using SurvivalGame.world;
using Microsoft.Xna.Framework;

namespace SurvivalGame.TileEngine
{
    class MobSpawnerTile : ResourceTile
    {
        int spawnTime;
        float spawnTimer;

        int mobID;
        int playerRangeToSpawn = 16;
        int maxNearbyEntites = 5;
        int nearbyEntityCheck = 8;
        int spawnRange = 1;

        public MobSpawnerTile(int x, int y, int type, int sprite, int hp, int mobID, int spawnTime)
            : base(x, y, type, hp, sprite, true)
        {
            this.w = this.h = 1;
            this.layer = 1;
            this.mobID = mobID;
            this.spawnTime = spawnTime;
        }

        public override void Update(TileMap tm, float seconds)
        {
            // Sixteen tiles times 48 gives a range of 768 units from the tile center.
            if (Vector2.Distance(tm.level.playerPointer.pos, GetTileCenter(x, y)) < playerRangeToSpawn * 48)
                AttemptSpawn(tm, seconds);

            base.Update(tm, seconds);
        }

        void AttemptSpawn(TileMap tm, float seconds)
        {
            int attempts = 10;

            if (spawnTimer < spawnTime)
            {
                spawnTimer += seconds;
                return;
            }

            // If all ten attempts land on tiles that are not passable, the timer stays full and
            // the next update tries again.
            for (int i = 0; i < attempts; i++)
            {
                // Spawning is cancelled when either limit is hit: at least 5 creatures in the
                // 16x16 area around the spawner or more than 250 entities in the level.
                if (tm.level.CreatureCountInRect(x - nearbyEntityCheck, y - nearbyEntityCheck, nearbyEntityCheck * 2, nearbyEntityCheck * 2) >= maxNearbyEntites || tm.level.entities.Count() > 250)
                {
                    spawnTimer = 0;
                    return;
                }

                // With spawnRange 1, r.Next(2) - 1 is -1 or 0, so the candidate is this tile or
                // the one to its left, above it, or above and to its left.
                int xSpawn = r.Next(spawnRange * 2) - spawnRange + x;
                int ySpawn = r.Next(spawnRange * 2) - spawnRange + y;

                if (tm.GetTile(xSpawn, ySpawn).IsPassable())
                {
                    tm.level.AddCreature(Tile.GetTileCenter(xSpawn, ySpawn), mobID);

                    for (int j = 0; j < 10; j++)
                        tm.level.Add(Particle.GetParticle(Tile.GetTileCenter(xSpawn, ySpawn), Particle.hit));

                    for (int j = 0; j < 10; j++)
                        tm.level.Add(Particle.GetParticle(Tile.GetTileCenter(x, y), Particle.smoke));

                    spawnTimer = 0;

                    return;
                }
            }
        }
    }
}
