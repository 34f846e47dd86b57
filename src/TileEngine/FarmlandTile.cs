/*
 * A passable one-by-one ground tile that links only to tiles of its own type and draws four parts,
 * each shifted by its own GetMod value.
 */
using Microsoft.Xna.Framework.Graphics;

using SurvivalGame.Entities;
using SurvivalGame.Items;
using SurvivalGame.world;

namespace SurvivalGame.TileEngine
{
    public class FarmlandTile : Tile
    {
        public FarmlandTile(int x, int y, int type, int hp, bool updates)
            : base(x, y, type, hp, updates, 0, 92)
        {
            w = 1;
            h = 1;
        }

        public override void Draw(SpriteBatch b, TileLayer tm)
        {
            // Parts start 0, 3, 60 and 63 past GetDataSprite(), and each adds its own GetMod
            // value; a data sprite of 92 with zero mods gives 92, 95, 152 and 155.
            DrawTransition(b, x, y, 0, GetDataSprite() + GetMod(x, y, 0, tm));
            DrawTransition(b, x, y, 1, GetDataSprite() + 3 + GetMod(x, y, 1, tm));
            DrawTransition(b, x, y, 2, GetDataSprite() + 60 + GetMod(x, y, 2, tm));
            DrawTransition(b, x, y, 3, GetDataSprite() + 63 + GetMod(x, y, 3, tm));

            base.Draw(b, tm);
        }
        public override bool ConnectsTo(Tile t)
        {
            return t.type == type;
        }

        public override bool CanPass(Entity e)
        {
            return true;
        }
    }
}
