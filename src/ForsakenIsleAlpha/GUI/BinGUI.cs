/*
 * Inventory grid whose clicks do the usual slot swap or stack merge, then tell the owning menu.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.Menus;
using SurvivalGame.GUI;
using SurvivalGame.Items;

namespace ForsakenIsleAlpha.GUI
{
    class BinGUI : InventoryGUI
    {
        InventoryMenu menu;
        public BinGUI(int x, int y, int xRow, Inventory items, InventoryMenu menu)
            : base(x, y, xRow, items)
        {
            this.menu = menu;
        }

        protected override void ClickButton(ItemHoverButton b)
        {
            base.ClickButton(b);
            // Runs after the base handling, so the menu toggles only once the cursor item has
            // already changed.
            menu.TogglePick();
        }

        public void DestroyItem()
        {

        }
    }
}
