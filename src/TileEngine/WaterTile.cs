/*
 * Defines a passable base-layer water tile that draws four transition quarters from its data
 * sprite. It treats ocean tiles, as well as its own type, as connected.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.Items;
using SurvivalGame.Entities;
using SurvivalGame.world;
namespace SurvivalGame.TileEngine
{
    public class WaterTile : Tile
    {
        public WaterTile(int x, int y, int type, int hp, bool updates) 
            : base(x, y, type, hp, updates, 0, 6)
        {
            w = 1;
            h = 1;
        }
        public override void Draw(SpriteBatch b, TileLayer tm)
        {
            DrawTransition(b, x, y, 0, GetDataSprite() + GetMod(x, y, 0, tm));
            DrawTransition(b, x, y, 1, GetDataSprite() + 3 + GetMod(x, y, 1, tm));
            DrawTransition(b, x, y, 2, GetDataSprite() + 60 + GetMod(x, y, 2, tm));
            DrawTransition(b, x, y, 3, GetDataSprite() + 63 + GetMod(x, y, 3, tm));
            base.Draw(b, tm);
        }
        public override bool ConnectsTo(Tile t)
        {
            // Returning true for ocean as well makes water and ocean cells count as neighbours of
            // the same kind.
            return (t.type == type || t.type == Tile.OCEAN);
        }
        public override bool CanPass(Entity e)
        {
            return true;
        }
    }
}
