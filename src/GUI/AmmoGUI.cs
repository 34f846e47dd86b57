/*
 * Inventory grid for ammunition: it accepts only non-null items whose resource is an AmmoResource
 * and leaves click handling to the base grid.
 */
using SurvivalGame.Items;
using SurvivalGame.Items.Resources;

namespace SurvivalGame.GUI
{
    class AmmoGUI : InventoryGUI
    {
        public AmmoGUI(int x, int y, int xRow, Inventory items) : base(x, y, xRow, items)
        {
        }

        protected override void ClickButton(ItemHoverButton b)
        {
            base.ClickButton(b);
        }

        public override bool CanHoldItem(Item i)
        {
            return i != null && i.res is AmmoResource;
        }
    }
}
