/*
 * Holds one shared instance, ItemHolder.i, whose holding field stores a single Item.
 */
using SurvivalGame.Items;

namespace ForsakenIsleAlpha.Items
{
    class ItemHolder
    {
        public Item holding;

        public static ItemHolder i = new ItemHolder();
    }
}
