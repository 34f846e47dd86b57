/*
 * Plain data records for saving a map, its entities and chests, the player and inventories.
 * MapSaveData holds a map's base and top tile layers, biome grid and per-tile data values as flat
 * arrays, plus lists of entities and chests. Chests nest an InventorySaveData, which keeps items
 * and values as parallel int arrays.
 */
using System.Collections.Generic; //for list!
using Microsoft.Xna.Framework;
using ForsakenIsleAlpha;

namespace SurvivalGame.SaveLoad
{
    public struct MapSaveData
    {
        public int[] tilesBase, tilesTop;
        public byte[] biomeGrid;
        public byte[] dataValuesBase, dataValuesTop;
        public List<EntitySaveData> entities;
        public List<TileChestData> chests;
    }

    public struct TileChestData
    {
        public InventorySaveData inven;
        /// <summary>
        /// Tile coordinates of the chest on the map.
        /// </summary>
        public int xp, yp;
    }

    public struct EntitySaveData
    {
        public Vector2 pos;
        public int life;
        public byte type;
    }

    public struct PlayerSaveData
    {
        public Vector2 pos;

        public int spawnX, spawnY;
        public int life;
        public int thirst, hunger, heat;

        public int levelSpawn;
        public byte levelOn;

        /// <summary>
        /// Recipe data stored as raw bytes.
        /// </summary>
        public byte[] recipes;
    }

    public struct InventorySaveData
    {
        public int[] items;
        public int[] values;
    }
}
