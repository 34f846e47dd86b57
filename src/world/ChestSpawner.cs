/*
 * Places loot chests across a level. The map is split into square cells, and one random dry,
 * passable tile is sought in each cell. Each tile found becomes a container tile holding loot from
 * the table that matches that tile's biome. The public Random here is shared, and it also drives
 * every loot roll in ChestTable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SurvivalGame.Items;
using Microsoft.Xna.Framework;
using SurvivalGame.TileEngine;

namespace SurvivalGame.world
{
    public class ChestSpawner
    {
        public static Random r = new Random();

        private Level l;

        private int chestGrid = 80;
        private int gridBorder = 20;

        public ChestSpawner(Level l)
        {
            this.l = l;
        }

        public void AddChests()
        {
            List<Point> spawns = GetSpawns();
            
            // Each spawn gets its own table lookup and fresh rolls, so two chests in the same
            // biome usually hold different loot.
            for (int i = 0; i < spawns.Count(); i++)
            {
                ChestTable t = GetBiomeTable(l.GetBiome(spawns[i]));
                List<Resource> lootList = t.GetLoot();
                // The inventory is sized to exactly the number of rolled resources, one slot per
                // entry in the loot list.
                Inventory chestInv = new Inventory(lootList.Count());

                foreach (Resource res in lootList)
                    chestInv.AddItem(Item.GetItem(res, -1));

                int x = spawns[i].X;
                int y = spawns[i].Y;
                l.tilemap.SetContainerTile(x, y, chestInv, t.chestType);
            }

        }

        /// <summary>
        /// Tables are checked in the order they were registered, and the first one whose biome
        /// matches wins. A biome with no table falls back to cave1.
        /// </summary>
        public ChestTable GetBiomeTable(byte biome)
        {
            foreach (ChestTable t in ChestTable.chests)
            {
                if (biome == t.biome)
                    return t;
            }

            return ChestTable.cave1;
        }

        private List<Point> GetSpawns()
        {
            List<Point> toReturn = new List<Point>();
            int attempts = 150;

            for (int i = 0; i < l.w; i += chestGrid)
            {
                for (int j = 0; j < l.h; j += chestGrid)
                {
                    // At most one chest is placed per cell. If all 150 tries land on blocked or
                    // water tiles, that cell gets no chest.
                    for (int k = 0; k < attempts; k++)
                    {
                        // The offset is drawn from 0 to chestGrid - 2 * gridBorder - 1, which is
                        // 0..39 here. For the cell at i = 80, x falls in 80..119.
                        int x = r.Next(chestGrid - gridBorder * 2) + i; //Check's random tile in grid, add grid's position
                        int y = r.Next(chestGrid - gridBorder * 2) + j;
                        if (l.GetTile(x, y).IsPassable() && l.GetTile(x, y).type != Tile.WATER)
                        {
                            toReturn.Add(new Point(x, y));
                            break;
                        }
                    }
                }
            }
            return toReturn;
        }

    }
}
