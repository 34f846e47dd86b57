/*
 * Defines a one-cell tile drawn as four quarters whose sprites shift with GetMod. It connects only
 * to tiles of its own type.
 */
using SurvivalGame.Entities;
using SurvivalGame.Items;
using SurvivalGame.world;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace SurvivalGame.TileEngine
{
    public class TransitionTile : Tile
    {
        public TransitionTile(int x, int y, int type, int hp, int sprite, int layer, bool updates) 
            : base(x, y, type, hp, updates, layer, sprite)
        {
            w = 1;
            h = 1;
        }
        public override void Draw(SpriteBatch b, TileLayer tm)
        {
            // Quarter offsets 0, 3, 60 and 63 pick the four quarter blocks of the transition
            // sheet, and GetMod adds the neighbour-dependent variant for each quarter.
            DrawTransition(b, x, y, 0, sprite + GetMod(x, y, 0, tm));
            DrawTransition(b, x, y, 1, sprite + 3 + GetMod(x, y, 1, tm));
            DrawTransition(b, x, y, 2, sprite + 60 + GetMod(x, y, 2, tm));
            DrawTransition(b, x, y, 3, sprite + 63 + GetMod(x, y, 3, tm));
            base.Draw(b, tm);
        }
        public override bool ConnectsTo(Tile t)
        {
            return (t.type == type);
        }
        public override void InteractOn(Item i, PlayerEntity p, Level l)
        {
            base.InteractOn(i, p, l);

        }

    }
}
