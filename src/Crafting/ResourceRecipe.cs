/*
 * Recipe whose product is a new resource item of its resource, with the stack size set to the
 * recipe's amount.
 */
using SurvivalGame.Items;

namespace SurvivalGame.Crafting
{
    public class ResourceRecipe : Recipe
    {
        public ResourceRecipe(short id, Resource res, int amount) : base(id, res, amount) { }

        public override Item ToMake()
        {
            return new ResourceItem(res).SetAmount(amount);
        }
    }
}
