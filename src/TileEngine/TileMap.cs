/*
 * Holds a two-layer tile grid with a matching biome grid. It keeps a list of cells whose tiles
 * need per-frame updates, and it converts the whole map to and from flat save arrays. SetTile
 * picks the layer from the tile's own layer field and adds updating tiles to toTick, which Update
 * walks each frame before it ticks the layers. GetTile resolves a cell by preferring the top layer
 * unless that layer holds nothing or air. Save and Load share one row-major flattening, and Load
 * places tiles before chests so that container tiles exist when their inventories are restored.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using SurvivalGame.Items;
using SurvivalGame.SaveLoad;
using SurvivalGame.world;

namespace SurvivalGame.TileEngine
{
    public class TileMap
    {
		/// <summary>
		/// Map size in tiles. Every bounds check and flattening loop in this class uses these.
		/// </summary>
		private int w;
		private int h;

		/// <summary>
		/// Index 0 is the base layer and index 1 the top layer. GetTile reads index 1 first.
		/// </summary>
		private TileLayer[] tilelayers;
		public Level level;
        /// <summary>
        /// Indexed [x, y]. It stays null until SetMapFromData or Load assigns it.
        /// </summary>
        public byte[,] biomeGrid;
        /// <summary>
        /// Cells whose tile reported updates when it was set. Update drops an entry once the tile
        /// visible there no longer updates.
        /// </summary>
        private List<TileUpdate> toTick;

        private static Random r = new Random();
        /// <summary>
        /// When true, Draw overlays a coloured map of every tile at two pixels per cell.
        /// </summary>
        public static bool DRAWMAP = false;

        /// <summary>
        /// Every cell is filled with grass through SetTile, so grass lands in whichever layer its
        /// tile declares and is added to toTick if it updates.
        /// </summary>
        public TileMap(int w, int h, Level level)
		{
            this.level = level;
			tilelayers = new TileLayer[2];
            toTick = new List<TileUpdate>();
            this.w = w;
			this.h = h;
			for (int i = 0; i < 2; i++)
				tilelayers[i] = new TileLayer(w, h);
			for (int x = 0; x < w; x++)
			{
				for (int y = 0; y < h; y++)
				{
					SetTile(x, y, Tile.GRASS);
				}
			}
            
		}
        public void Update(float seconds)
        {
            // The index steps back after RemoveAt so the entry shifted into slot i is not skipped.
            // A cell is listed once however often an updating tile is set there.
            for (int i = 0; i < toTick.Count; i++)
            {
                TileUpdate u = toTick[i];
                // This checks the combined tile from GetTile, so an updating base tile hidden
                // under a non-updating, non-air top tile is dropped from the list.
                if (GetTile(u.x, u.y).updates)
                    GetTile(u.x, u.y).Update(this, seconds);
                else
                    toTick.RemoveAt(i--);
            }
            foreach (TileLayer t in tilelayers)
                t.Update(seconds);
        }

		/// <summary>
		/// Counts the cells in the w by h rectangle starting at (x, y) whose visible tile has the
		/// given type. The parameters w and h shadow the map's own size.
		/// </summary>
		public int GetTileCountInRegion(int x, int y, int w, int h, int tile)
		{
			int count = 0;
			for (int xp = x; xp < x + w; xp++)
			{
				for (int yp = y; yp < y + h; yp++)
					if (GetTile(xp, yp).type == tile)
						count++;
			}
			return count;
		}
		public byte GetBiome(int x, int y)
		{
			// Cells outside the map report 255, which is outside the ids Biome registers (0 to
			// 18).
			if (x < 0 || y < 0 || x > w - 1 || y > h - 1)
				return 255;
			return biomeGrid[x, y];
		}
        
		public void SetTiles(int[,] tiles)
		{
			for (int x = 0; x < w; x++)
				for (int y = 0; y < h; y++)
					SetTile(x, y, tiles[x, y]);
		}
		/// <summary>
		/// Both arrays pass through SetTiles, so each tile goes to the layer it declares rather
		/// than the layer its array came from.
		/// </summary>
		public void SetMapFromData(TileMapData data)
		{
			biomeGrid = data.biomeGrid;
			SetTiles(data.baseLayer);
			SetTiles(data.topLayer);
		}

		/// <summary>
		/// Counts the connected cells of the given type reachable from (x, y) through up, right,
		/// down and left steps, stopping at max. Example: a straight run of five matching cells
		/// with max 3 returns 3.
		/// </summary>
		public int FloodCount(int x, int y, int tile, int max)
		{
			// Cells already reached are marked 1, so no cell is counted twice.
			int[,] flood = new int[w, h];
			for (int i = 0; i < w * h; i++)
				flood[i % w, i / w] = 0;
			int count = 0;
			DoFlood(x, y, tile, ref flood, ref count, max);
			return count;
		}
		private void DoFlood(int x, int y, int tile, ref int [,] array, ref int count, int max)
		{
			// Once count reaches max, every further call does nothing and the recursion unwinds
			// without visiting more cells.
			if (x >= 0 && y >= 0 && x < array.GetLength(0) && y < array.GetLength(1) && count < max)
			{
				// This compares the visible tile, so a different top-layer tile over a matching
				// base tile stops the fill.
				int t = GetTile(x, y).type;
				if (t == tile && array[x, y] != 1)
				{
					array[x, y] = 1;
					count++;
					DoFlood(x, y - 1, tile, ref array, ref count, max);
					DoFlood(x + 1, y, tile, ref array, ref count, max);
					DoFlood(x, y + 1, tile, ref array, ref count, max);
					DoFlood(x - 1, y, tile, ref array, ref count, max);
				}
			}
		}
			
		/// <summary>
		/// Writes to the layer the tile instance names. A null tile from Tile.GetTile or an
		/// out-of-range cell leaves the map unchanged.
		/// </summary>
		public void SetTile(int x, int y, int tileID)
		{
			Tile t = Tile.GetTile(tileID, x, y);
			if (x >= 0 && x <= w - 1 && y >= 0 && y <= h - 1 && t != null)
			{
                tilelayers[t.layer].SetTile(x, y, tileID);
                // TileUpdate is a struct, so Contains compares x, y and remove by value. Entries
                // here come from the constructor with remove false, so a repeated position is
                // found.
                if (t.updates && !toTick.Contains(new TileUpdate(x, y)))
                    toTick.Add(new TileUpdate(x, y));
			}
		}
		/// <summary>
		/// Same as the three-argument form, but it writes to the given layer whatever the tile's
		/// own layer is. Load uses this form so saved layers go back where they were.
		/// </summary>
		public void SetTile(int x, int y, int tileID, int layer)
		{
			Tile t = Tile.GetTile(tileID, x, y);
			if (x >= 0 && x <= w - 1 && y >= 0 && y <= h - 1 && t != null)
			{
				tilelayers[layer].SetTile(x, y, tileID);
				if (t.updates && !toTick.Contains(new TileUpdate(x, y)))
					toTick.Add(new TileUpdate(x, y));
			}
		}

		/// <summary>
		/// A null tile or an AirTile on the top layer lets the base layer show through.
		/// </summary>
		public Tile GetTile(int x, int y)
		{
			Tile t = tilelayers[1].GetTile(x, y);
			if (t == null || t is AirTile)
				return tilelayers[0].GetTile(x, y);
			return t;
		}

		public void Draw(SpriteBatch b)
		{
			foreach(TileLayer l in tilelayers)
            l.Draw(b);

			if (DRAWMAP)
			{
				// Each cell becomes a 2 by 2 pixel square tinted by GetTestDraw and drawn at layer
				// depth 1.
				for (int xp = 0; xp < w; xp++)
					for (int yp = 0; yp < h; yp++)
						b.Draw(Art.i.square, new Rectangle(xp * 2, yp * 2, 2, 2), null, GetTestDraw(GetTile(xp, yp).type), 0f, Vector2.Zero, SpriteEffects.None, 1f);
			}
		}

        /// <summary>
        /// Converts a pixel position to a tile index by dividing by the scaled tile size. The int
        /// cast truncates toward zero.
        /// </summary>
        public int tileX(float x)
        {
            return (int)(x / (Tile.tS * Settings.scale));
        }
        public int tileY(float y)
        {
            return (int)(y / (Tile.tS * Settings.scale));
        }

        /// <summary>
        /// Data bytes are stored separately for each layer, so layer must be 0 or 1.
        /// </summary>
        public byte GetData(int x, int y, int layer)
        {
            return tilelayers[layer].GetData(x, y);
        }
        public void SetData(int x, int y, int layer, byte val)
        {
            tilelayers[layer].SetData(x, y, val);
        }

		/// <summary>
		/// Sets the tile, then attaches inv only if the visible tile at that cell is a container.
		/// If the tile id does not produce a container, the inventory is not attached.
		/// </summary>
		public void SetContainerTile(int x, int y, Inventory inv, int tile)
		{
			SetTile(x, y, tile);
			if (GetTile(x, y) is ContainerTile)
			{
				((ContainerTile)GetTile(x, y)).AddInventory(inv);
			}
		}		
		/// <summary>
		/// Tiles, biomes and data bytes are flattened with x = i % w and y = i / w, the same order
		/// Load reads them back.
		/// </summary>
		public MapSaveData Save()
		{
			MapSaveData data = new MapSaveData();
			data.tilesBase = GetTilesToInt(0);
			data.tilesTop = GetTilesToInt(1);

			data.biomeGrid = GetBiomeData();

			data.dataValuesBase = tilelayers[0].GetDataValArray();
			data.dataValuesTop = tilelayers[1].GetDataValArray();

			// Each cell whose visible tile is a container stores its inventory together with its
			// position.
			List<TileChestData> chestData = new List<TileChestData>();
			for (int x = 0; x < w; x++)
			{
				for (int y = 0; y < h; y++)
				{
					if (GetTile(x, y) is ContainerTile)
					{
						InventorySaveData d = ((ContainerTile)GetTile(x, y)).inven.SaveInventory();
						TileChestData chest = new TileChestData();
						chest.xp = x;
						chest.yp = y;
						chest.inven = d;
						chestData.Add(chest);
					}
				}
			}
			
			data.chests = chestData;

			return data;
		}
		/// <summary>
		/// Tiles go in first so that SetChests finds ContainerTile instances at the saved
		/// positions. Data bytes are applied last, after all tile writes.
		/// </summary>
		public void Load(MapSaveData data)
		{
			SetTiles(data.tilesBase, 0);
			SetTiles(data.tilesTop, 1);
			SetBiomeData(data.biomeGrid);
			SetChests(data.chests);
			tilelayers[0].SetTileDataFromArray(data.dataValuesBase);
			tilelayers[1].SetTileDataFromArray(data.dataValuesTop);
		}
		/// <summary>
		/// Entries whose cell does not hold a container are skipped.
		/// </summary>
		private void SetChests(List<TileChestData> chests)
		{
			for (int i = 0; i < chests.Count; i++)
			{
				int x = chests[i].xp;
				int y = chests[i].yp;
				if (GetTile(x, y) is ContainerTile)
				{
					((ContainerTile)GetTile(x, y)).Load(chests[i]);
				}
			}
		}
		/// <summary>
		/// Reads a single layer directly rather than the combined view, so base tiles under top
		/// tiles are saved too.
		/// </summary>
		private int[] GetTilesToInt(int l)
		{
			int[] s = new int[w * h];
			for (int i = 0; i < w * h; i++)
			{
				int x = i % w;
				// GetBiomeData, MultiToSingleArray, SetBiomeData and SetTiles use the same formula.
				int y = i / w;
				s[i] = tilelayers[l].GetTile(x, y).type;
			}
			return s;
		}
		private byte[] GetBiomeData()
		{
			byte[] s = new byte[w * h];
			for (int i = 0; i < w * h; i++)
			{
				int x = i % w;
				int y = i / w;
				s[i] = biomeGrid[x, y];
			}
			return s;
		}
		/// <summary>
		/// Flattens any w by h byte grid in the same row-major order.
		/// </summary>
		private byte[] MultiToSingleArray(byte[,] multi)
		{
			byte[] s = new byte[w * h];
			for (int i = 0; i < w * h; i++)
			{
				int x = i % w;
				int y = i / w;
				s[i] = multi[x, y];
			}
			return s;
		}
		/// <summary>
		/// Allocates a fresh w by h grid. An array shorter than w * h leaves the remaining cells at
		/// 0.
		/// </summary>
		private void SetBiomeData(byte[] biomeData)
		{
			biomeGrid = new byte[w, h];
			for (int i = 0; i < biomeData.Length; i++)
			{
				int x = i % w;
				int y = i / w;
				biomeGrid[x, y] = biomeData[i];
			}
		}
		/// <summary>
		/// Fills every cell with one tile id through SetTile.
		/// </summary>
		private void SetAll(int tile)
		{
			for (int x = 0; x < w; x++)
			{
				for (int y = 0; y < h; y++)
				{
					SetTile(x, y, tile);
				}
			}
		}
		/// <summary>
		/// The loop runs over the array's length. With w = 4, index 6 becomes (2, 1). Entries past
		/// w * h give y &gt;= h, and SetTile's bounds check ignores them.
		/// </summary>
		private void SetTiles(int[] toSet, int layer)
		{
			for (int i = 0; i < toSet.Length; i++)
			{
				int x = i % w;
				int y = i / w;
				SetTile(x, y, toSet[i], layer);
			}
		}

		/// <summary>
		/// Debug colour for each tile id in the DRAWMAP overlay. Ids not listed come back white,
		/// and some ids share a colour.
		/// </summary>
		public Color GetTestDraw(int tile)
		{
			Color c = Color.White;
			if (tile == Tile.WATER)
				c = Color.Cyan;
			else if (tile == Tile.GRASS)
				c = Color.ForestGreen;
			else if (tile == Tile.SAND)
				c = Color.Goldenrod;
			else if (tile == Tile.MOUNTAIN)
				c = Color.SlateGray;
			else if (tile == Tile.TREE)
				c = Color.DarkGreen;
			else if (tile == Tile.TESTPLANT)
				c = Color.YellowGreen;
			else if (tile == Tile.DIRT)
				c = Color.Brown;
			else if (tile == Tile.FLINT)
				c = Color.DarkBlue;
			else if (tile == Tile.ROCK)
				c = Color.DimGray;
			else if (tile == Tile.OCEAN)
				c = Color.Blue;
			else if (tile == Tile.SWAMPWATER)
				c = Color.DarkSeaGreen;
			else if (tile == Tile.GSWAMPWATER)
				c = Color.White;
			else if (tile == Tile.GSWAMPSAND)
				c = Color.Aquamarine;
			else if (tile == Tile.HELLFLOOR)
				c = Color.RosyBrown;
			else if (tile == Tile.LAVA)
				c = Color.Crimson;
			else if (tile == Tile.HELLDFLOOR)
				c = Color.DarkSalmon;
			else if (tile == Tile.HELLDWALL)
				c = Color.DarkMagenta;
			else if (tile == Tile.HELLDLAVA)
				c = Color.Crimson;
			else if (tile == Tile.CAVEFLOOR)
				c = Color.Gainsboro;
			else if (tile == Tile.CAVEWALL)
				c = Color.DarkSlateBlue;
			else if (tile == Tile.CAVEHOLE)
				c = Color.Black;
			else if (tile == Tile.CRYPTWALL)
				c = Color.DarkSlateGray;
			else if (tile == Tile.CRYPTFLOOR)
				c = Color.DarkGray;
			else if (tile == Tile.CRYPTWATER)
				c = Color.MediumSpringGreen;
			else if (tile == Tile.DIRTWALL)
				c = Color.Sienna;
			else if (tile == Tile.DARKDIRT)
				c = Color.RosyBrown;
			else if (tile == Tile.ROCKFLOOR)
				c = Color.DarkGray;
			else if (tile == Tile.MINEWALL)
				c = Color.DarkSlateGray;
			else if (tile == Tile.TEMPLEWALL)
				c = Color.DarkSlateGray;
			else if (tile == Tile.BOOKWALL)
				c = Color.Sienna;
			else if (tile == Tile.PORTALUP || tile == Tile.PORTALDOWN)
				c = Color.Red;

			return c;
		}
		
    }

    /// <summary>
    /// Cell position of an entry in toTick.
    /// </summary>
    public struct TileUpdate
    {
        public int x;
        public int y;
        public bool remove;

        public TileUpdate(int x, int y)
        {
            this.x = x;
            this.y = y;
            remove = false;
        }
    }
}
