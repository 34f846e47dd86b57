/*
 * Pairs a Tile with x, y coordinates. Because this is a struct it is copied on assignment, so
 * SetTile changes only the copy it is called on.
 */
using Microsoft.Xna.Framework.Graphics;

using SurvivalGame.Entities;
using SurvivalGame.Items;
using SurvivalGame.world;

namespace SurvivalGame.TileEngine
{
    public struct TileData
    {
        Tile tile;
        int x, y;

        public TileData(Tile tile, int x, int y)
        {
            this.tile = tile;
            this.x = x;
            this.y = y;
        }

        public void SetTile(Tile t)
        {
            this.tile = t;
        }

        public Tile GetTile()
        {
            return tile;
        }
    }
}
