/*
 * A blocking resource that stands two tiles tall. Its top half is drawn on the tile above, and
 * then the base resource drawing covers this tile.
 */
using Microsoft.Xna.Framework.Graphics;

using SurvivalGame.Entities;
using SurvivalGame.Items;
using SurvivalGame.world;

namespace SurvivalGame.TileEngine
{
    public class LargeResourceTile : ResourceTile
    {
        public LargeResourceTile(int x, int y, int type, int hp, int sprite, bool updates)
            : base(x, y, type, hp, sprite, updates)
        {
            w = 1;
            h = 2;
            layer = 1;
        }
        
        public override void Draw(SpriteBatch b, TileLayer tm)
        {
            // The upper half uses indices 40 and 20 below sprite; sprite 200 draws 160, 161, 180
            // and 181 on the tile above.
            DrawTransition(b, x, y - 1, 0, sprite - 40);
            DrawTransition(b, x, y - 1, 1, sprite - 40 + 1);
            DrawTransition(b, x, y - 1, 2, sprite - 20);
            DrawTransition(b, x, y - 1, 3, sprite - 20 + 1);

            base.Draw(b, tm);
        }

        public override bool CanPass(Entity e)
        {
            return false;
        }

        public override void InteractOn(Item i, PlayerEntity p, Level l)
        {
            base.InteractOn(i, p, l);
        }
    }
}
