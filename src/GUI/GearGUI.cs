/*
 * Inventory grid for worn gear: it accepts only armour items whose armour slot is 0, the opposite
 * of AccessoryGUI, and leaves click handling to the base grid.
 */
using SurvivalGame.Items;

namespace SurvivalGame.GUI
{
    public class GearGUI : InventoryGUI
    {
        public GearGUI(int x, int y, int xRow, Inventory items) : base(x, y, xRow, items)
        {
        }

        protected override void ClickButton(ItemHoverButton b)
        {
            base.ClickButton(b);
        }

        public override bool CanHoldItem(Item i)
        {
            return i is ArmourItem && ((ArmourItem)i).GetArmourSlot() == 0; //if item is armour
        }
    }
}
