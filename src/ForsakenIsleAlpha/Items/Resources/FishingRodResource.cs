/*
 * Resource for the fishing rod. It is not used up on use. Interacting with a tile passes the
 * tile's coordinates and type to the player's TryFish, and the interaction is always reported as
 * handled.
 */
using SurvivalGame.Items;
using SurvivalGame.TileEngine;
using SurvivalGame.Entities;
namespace ForsakenIsleAlpha.Items.Resources
{
    class FishingrodResource : Resource
    {
        public FishingrodResource(string name, int sprite) : base(name, sprite)
        {
            depleteOnUse = false;
        }

        public override bool InteractOn(SurvivalGame.world.Level l, Tile t, PlayerEntity p)
        {
            p.TryFish(t.x, t.y, t.type);
            return true;
        }

        public override string GetInfo()
        {
            return "钓鱼竿";
        }
    }
}
