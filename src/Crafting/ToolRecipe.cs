/*
 * Recipe with its amount fixed at 1 that makes a new tool item from its resource.
 */
using SurvivalGame.Items;

namespace SurvivalGame.Crafting
{
    public class ToolRecipe : Recipe
    {
        public ToolRecipe(short id, Resource res) : base(id, res, 1) { }

        public override Item ToMake()
        {
           return new ToolItem(this.res);
        }
    }
}
