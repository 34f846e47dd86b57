/*
 * Inventory grid for combining items: after the base grid handles a slot click, it toggles the
 * owning InventoryMenu's pick state so the menu stays in step with the item the mouse picks up or
 * puts down.
 */
using SurvivalGame.Items;
using SurvivalGame.Items.Resources;
using SurvivalGame.Crafting;
using SurvivalGame.Entities.PlayerFolder;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.Menus;

namespace SurvivalGame.GUI
{
    public class CombineGUI : InventoryGUI
    {
        private InventoryMenu menu;

        public CombineGUI(int x, int y, int xRow, Inventory items, InventoryMenu menu) : base(x, y, xRow, items)
        { 
            this.menu = menu;
        }

        protected override void ClickButton(ItemHoverButton b)
        {
            base.ClickButton(b);
            menu.TogglePick();
        }
    }
}
