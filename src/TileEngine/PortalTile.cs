/*
 * A passable portal that sends an in-range player to the level given by link and places them on
 * this tile's coordinates there. A portal that leads to the overworld uses a sprite two indices
 * later, draws an extra top part on the tile above and lights the area around it.
 */
using Microsoft.Xna.Framework.Graphics;

using SurvivalGame.Entities;
using SurvivalGame.Items;
using SurvivalGame.world;

namespace SurvivalGame.TileEngine
{
    public class PortalTile : Tile
    {
        int link;

        /// <summary>
        /// The base sprite is 336, or 338 when linksTo is the overworld.
        /// </summary>
        public PortalTile(int x, int y, int type, int hp, bool updates, int linksTo)
            : base(x, y, type, hp, updates, 1, 336 + (linksTo == IslandGame.OVERWORLD ? 2 : 0))
        {
            this.link = linksTo;

            w = 1;
            h = 1;
            useable = true;
        }

        public override void Update(TileMap tm, float seconds)
        {
            // A light radius of 7 is set at twice the tile coordinates on every update.
            if(link == IslandGame.OVERWORLD)
                tm.level.lightmap.SetLightRadius(x*2, y*2, 7);

            base.Update(tm, seconds);
        }

        public override void Draw(SpriteBatch b, TileLayer tm)
        {
            DrawTransition(b, x, y, 0, sprite);
            DrawTransition(b, x, y, 1, sprite + 1);
            DrawTransition(b, x, y, 2, sprite + 20);
            DrawTransition(b, x, y, 3, sprite + 21);

            if (link == IslandGame.OVERWORLD)
            {
                // With sprite 338, this top part draws 298, 299, 318 and 319 on the tile above.
                DrawTransition(b, x, y - 1, 0, sprite - 40);
                DrawTransition(b, x, y - 1, 1, sprite + 1 - 40);
                DrawTransition(b, x, y - 1, 2, sprite + 20 - 40);
                DrawTransition(b, x, y - 1, 3, sprite + 21 - 40);
            }

            base.Draw(b, tm);
        }
        
        public override void InteractOn(Item i, PlayerEntity p, Level l)
        {
            if (PlayerInRange(p))
            {
                p.ChangeLevel(link);
                p.MoveToTileCenter(x, y);
            }
            
            base.InteractOn(i, p, l);
        }

        public override bool ConnectsTo(Tile t)
        {
            return false;
        }

        public override bool CanPass(Entity e)
        {
            return true;
        }
    }
}
