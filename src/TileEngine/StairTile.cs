/*
 * A staircase whose direction depends on whether dataValue is even or odd: even leads down, odd
 * leads up. The direction picks the sprite, the level move made when a player interacts, and which
 * stairs the level removes when the tile dies.
 */
using Microsoft.Xna.Framework.Graphics;

using SurvivalGame.Entities;
using SurvivalGame.Items;
using SurvivalGame.world;

namespace SurvivalGame.TileEngine
{
    class StairTile : Tile
    {
        public StairTile(int x, int y, int type, int hp, int sprite, bool updates)
            : base(x, y, type, hp, updates, 1, sprite)
        {

        }

        public override void Draw(SpriteBatch b, TileLayer tm)
        {
            DrawTransition(b, x, y, 0, GetSprite());
            DrawTransition(b, x, y, 1, GetSprite() + 1);
            DrawTransition(b, x, y, 2, GetSprite() + 20);
            DrawTransition(b, x, y, 3, GetSprite() + 21);

            base.Draw(b, tm);
        }

        int GetSprite()
        {
            // Down stairs use sprite and up stairs use sprite + 2, so a base of 300 gives 300 or
            // 302.
            return sprite + (LeadsDown() ? 0 : 2); 
        }

        public override void OnDie(Level l, Item i)
        {
            if(LeadsDown())
                l.RemoveStairs(x, y, 0);
            else
                l.RemoveStairs(x, y, 1);

            base.OnDie(l, i);
        }

        bool LeadsDown()
        {
            return (dataValue%2 == 0); 
        }
        
        public override void InteractOn(Item i, PlayerEntity p, Level l)
        {
            // Range is checked with the player's TileInRange for this tile, and after the level
            // move the player is centred on the same x, y.
            if (p.TileInRange(x, y))
            {
                if (LeadsDown())
                {
                    p.player.MoveDownLevel();
                    p.MoveToTileCenter(x, y);
                }
                else {
                    p.player.MoveUpLevel();
                    p.MoveToTileCenter(x, y);
                }
            }

            base.InteractOn(i, p, l);
        }
    }
}
