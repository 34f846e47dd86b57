/*
 * Recipe with its amount fixed at 1 that makes a new weapon item from its resource.
 */
using SurvivalGame.Items;

namespace SurvivalGame.Crafting
{
    public class WeaponRecipe : Recipe
    {
        public WeaponRecipe(short id, Resource res) : base(id, res, 1) { }

        public override Item ToMake()
        {
            return new WeaponItem(this.res);
        }
    }
}
