/*
 * Hover button that shows one inventory item. The item sprite is drawn centred in the cell, and
 * its tooltip follows the mouse while the button is highlighted.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using SurvivalGame.Items;

namespace SurvivalGame.GUI
{
    public class ItemHoverButton : HoverButton
    {
        // Variables
        protected Item i;
        /// <summary>
        /// Slot number in the inventory, used by InventoryGUI to remove and place items at the
        /// right position.
        /// </summary>
        public int index;

        // Constructor
        public ItemHoverButton(int index, int x, int y, int norm, int high, Item i) : base(x, y, norm, high)
        {
            this.i = i;
            this.index = index;
        }

        // Draw Normal
        protected override void DrawNormal(SpriteBatch b)
        {
            // Draw Item
            if (i != null)
                i.Draw(b, new Vector2(x + Settings.scale * size / 2f, y + Settings.scale * size / 2f), 0.82f);
            base.DrawNormal(b);
        }
        // Draw Highlight
        protected override void DrawHighlight(SpriteBatch b)
        {
            // Draw ToolTip
            if (i != null)
                i.DrawToolTip(b, Input.MousePos() + new Vector2(25,-25), 0.95f);
            base.DrawHighlight(b);
        }

        // Empty or have Item
        public override bool IsEmpty()
        {
            // Drives the frame choice in HoverButton.GetTex, where a null item means the empty
            // frame.
            return i == null;
        }
        public Item GetItem()
        {
            return i;
        }

        // Clear Item and Set new Item
        public void RemoveItem()
        {
            i = null;
        }
        /// <summary>
        /// Called by InventoryGUI on each refresh to mirror the inventory slot; null clears the
        /// button.
        /// </summary>
        public void SetItem(Item i)
        {
            this.i = i;
        }
    }
}
