/*
 * A deep water tile that blocks movement, links only to its own type and draws four parts, each
 * shifted by its own GetMod value. While drawing, it checks all eight neighbours. It replaces
 * itself with a WATER tile unless every neighbour is OCEAN or WATER.
 */
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.Entities;
using SurvivalGame.world;

namespace SurvivalGame.TileEngine
{
    public class OceanTile : Tile
    {
        public OceanTile(int x, int y, int type, int hp, bool updates)
            : base(x, y, type, hp, updates, 0, 412)
        {
            w = 1;
            h = 1;
        }

        public override void Draw(SpriteBatch b, TileLayer tm)
        {
            // Parts start 0, 3, 60 and 63 past GetDataSprite(), each plus its own GetMod value; a
            // data sprite of 412 with zero mods gives 412, 415, 472 and 475.
            DrawTransition(b, x, y, 0, GetDataSprite() + GetMod(x, y, 0, tm));
            DrawTransition(b, x, y, 1, GetDataSprite() + 3 + GetMod(x, y, 1, tm));
            DrawTransition(b, x, y, 2, GetDataSprite() + 60 + GetMod(x, y, 2, tm));
            DrawTransition(b, x, y, 3, GetDataSprite() + 63 + GetMod(x, y, 3, tm));
            
            // The replacement runs after this tile's parts are drawn, and base.Draw still runs on
            // this instance afterwards.
            if(BecomeShallow(tm))
                tm.SetTile(x, y, WATER);

            base.Draw(b, tm);
        }

        public override bool ConnectsTo(Tile t)
        {
            return t.type == type;
        }

        public override bool CanPass(Entity e)
        {
            return false;
        }

        /// <summary>
        /// Returns false only when all eight surrounding tiles, diagonals included, are OCEAN or
        /// WATER; one neighbour of any other type makes it true.
        /// </summary>
        bool BecomeShallow(TileLayer tm)
        {
            if (tm.GetTile(x + 1, y).type == OCEAN || tm.GetTile(x + 1, y).type == WATER)
                if (tm.GetTile(x - 1, y).type == OCEAN || tm.GetTile(x - 1, y).type == WATER)
                    if (tm.GetTile(x, y + 1).type == OCEAN || tm.GetTile(x, y + 1).type == WATER)
                        if (tm.GetTile(x, y - 1).type == OCEAN || tm.GetTile(x, y - 1).type == WATER)
                            if (tm.GetTile(x - 1, y - 1).type == OCEAN || tm.GetTile(x - 1, y - 1).type == WATER)
                                if (tm.GetTile(x + 1, y - 1).type == OCEAN || tm.GetTile(x + 1, y - 1).type == WATER)
                                    if (tm.GetTile(x + 1, y + 1).type == OCEAN || tm.GetTile(x + 1, y + 1).type == WATER)
                                        if (tm.GetTile(x - 1, y + 1).type == OCEAN || tm.GetTile(x - 1, y + 1).type == WATER)
                                        {
                                            return false;
                                        }

            return true;
        }
    }
}
