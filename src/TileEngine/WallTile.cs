/*
 * Defines a transition tile forced onto the top layer that blocks light, both through its
 * blocksLight field and through BlocksLight returning true.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.Items;
using SurvivalGame.Entities;
namespace SurvivalGame.TileEngine
{
    public class WallTile : TransitionTile
    {
        public WallTile(int x, int y, int type, int hp, int sprite, bool updates) 
            : base(x, y, type, hp, sprite, 1, updates)
        {
            layer = 1;
            blocksLight = true;
        }
        public override bool BlocksLight()
        {
            return true;
        }
    }
}
