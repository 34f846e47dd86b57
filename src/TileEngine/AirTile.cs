/*
 * An empty one-by-one tile. The constructor fixes the sprite argument at 0 and the size at 1x1,
 * and the base Tile does all of the drawing.
 */
using Microsoft.Xna.Framework.Graphics;

using SurvivalGame.Entities;
using SurvivalGame.Items;
using SurvivalGame.world;

namespace SurvivalGame.TileEngine
{
    public class AirTile : Tile
    {
        public AirTile(int x, int y, int type, int hp, bool updates)
            : base(x, y, type, hp, updates, 1, 0) 
        {
            w = 1;
            h = 1;
        }

        public override void Draw(SpriteBatch b, TileLayer tm)
        {
            base.Draw(b, tm);
        }
    }
}
