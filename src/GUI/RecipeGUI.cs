using System;
using System.Collections.Generic;
using System.Linq;
using SurvivalGame.Items;
using SurvivalGame.Items.Resources;
using SurvivalGame.Crafting;
using SurvivalGame.Entities.PlayerFolder;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.Menus;

namespace SurvivalGame.GUI
{
    /// <summary>
    /// Inventory grid whose slots are RecipeHoverButtons: SortRecipes assigns recipes to buttons in
    /// list order, and clicking a filled slot asks the owning InventoryMenu to craft that slot's
    /// recipe. Recipes beyond the number of buttons are not shown.
    /// </summary>
    public class RecipeGUI : InventoryGUI
    {
        private InventoryMenu menu;

        public RecipeGUI(int x, int y, int xRow, Inventory items, InventoryMenu menu) : base(x,y,xRow, items)
        {
            this.menu = menu;
        }

        protected override void AddItemButtons()
        {
            for (int i = 0; i < items.maxItems; i++)
            {
                // Buttons fill rows of xRow left to right; button i sits at column i % xRow and
                // row i / xRow, so with xRow 5 button 7 is at (x + 2·xo, y + yo).
                RecipeHoverButton ib = new RecipeHoverButton(i, x + xo * (i % xRow), y + (i / xRow) * yo, 10, 11, null);
                itemButtons.Add(ib);
            }
        }

        public override void ClearAll()
        {
            base.ClearAll();
            foreach (RecipeHoverButton b in itemButtons)
                b.ClearRecipe();
        }

        public void FindRecipes()
        {
            foreach (RecipeHoverButton b in itemButtons)
                b.FindRecipe();
        }

        public void SortRecipes(List<Recipe> recipes)
        {
            for (int i = 0; i < recipes.Count; i++)
            {
                // Recipes past the last button are ignored.
                if (i >= itemButtons.Count) return;
                RecipeHoverButton r = (RecipeHoverButton)itemButtons[i];
                r.SetRecipe(recipes[i]);
            }

        }

        protected override void ClickButton(ItemHoverButton b)
        {
            // The base click handling is not run; crafting happens only when the slot shows an
            // item and the mouse takes it.
            if (b.GetItem() != null && MouseTakeItem(b)) 
            {
                menu.CraftItem(((RecipeHoverButton)b).r);
                menu.TogglePick();
            }
        }
    }
}
