/*
 * Inventory grid for accessories: it accepts only armour items whose armour slot is not 0, which
 * are the ones GearGUI turns away, and leaves click handling to the base grid.
 */
using SurvivalGame.Items;

namespace SurvivalGame.GUI
{
    class AccessoryGUI : InventoryGUI
    {
        public AccessoryGUI(int x, int y, int xRow, Inventory items) : base(x, y, xRow, items)
        {
        }

        protected override void ClickButton(ItemHoverButton b)
        {
            base.ClickButton(b);
        }

        public override bool CanHoldItem(Item i)
        {
            return i is ArmourItem && ((ArmourItem)i).GetArmourSlot() != 0; //if item is armour
        }
    }
}
