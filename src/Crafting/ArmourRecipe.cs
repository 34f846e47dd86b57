/*
 * Recipe that always makes one armour item from its resource, with amount fixed at 1.
 */
using SurvivalGame.Items;

namespace SurvivalGame.Crafting
{
    public class ArmourRecipe : Recipe
    {
        public ArmourRecipe(short id, Resource res) : base(id, res, 1)
        {
            
        }


        public override Item ToMake()
        {
            return new ArmourItem(res);
        }

    }
}
