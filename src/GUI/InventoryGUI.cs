/*
 * Grid view over an Inventory that lets the player move items between slots and the cursor. Each
 * slot gets an ItemHoverButton, and after every change the buttons are refilled from the
 * inventory, so the buttons only mirror it. A click either merges the cursor's resource stack into
 * the slot or swaps the slot with the cursor item held in CursorHandler.held. CanHoldItem is the
 * hook subclasses override to limit what the grid accepts.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using SurvivalGame.Items;

namespace SurvivalGame.GUI
{
    public class InventoryGUI
    {
        // Variables
        public Inventory items;
        protected int x, y;
        protected int xo, yo;
        protected List<ItemHoverButton> itemButtons = new List<ItemHoverButton>();
        protected int xRow;
        /// <summary>
        /// True only for the frame in which some slot was clicked; it is reset at the start of each
        /// Update.
        /// </summary>
        public bool clicked;

        // Constructor
        public InventoryGUI(int x, int y, int xRow, Inventory items)
        {
            this.items = items;
            this.x = x;
            this.y = y;
            this.xRow = xRow;
            xo = yo = 63;
            // Buttons must exist before SetItems, which indexes one button per inventory slot.
            AddItemButtons();
            SetItems();
        }

        // Add Item Buttons
        protected virtual void AddItemButtons()
        {
            for (int i = 0; i < items.maxItems; i++)
            {
                // Slots are laid out row by row. With xRow 5, slot 7 sits at column 2, row 1,
                // which is position (x + 126, y + 63). xRow must be positive.
                ItemHoverButton ib = new ItemHoverButton(i, x + xo * (i % xRow), y+(i/xRow) * yo, 10, 11, null);
                itemButtons.Add(ib);
            }
        }

        public bool IsFull()
        {
            return items.Full();
        }

        public bool CanAdd(Item i)
        {
            return items.CanAdd(i);
        }

        // Set Item
        void SetItems()
        {
            for (int i = 0; i < items.maxItems; i++)
            {
                itemButtons[i].SetItem(items.GetItem(i));
            }
        }

        // Add Item
        public void AddItem(Item toAdd)
        {
            items.AddItem(toAdd);
            SetItems();
        }
        public void AddItem(Item toAdd, int i)
        {
            items.AddItem(toAdd, i);
            SetItems();
        }

        // Remove Items
        public virtual void ClearAll()
        {
            items.RemoveAll();
            SetItems();
        }
        public void Remove(Resource r, int amount)
        {
            items.Remove(r, amount);
            SetItems();
        }

        // Update
        public virtual void Update(float seconds)
        {
            clicked = false;
            for (int i = 0; i < itemButtons.Count; i++)
            {
                ItemHoverButton ib = itemButtons[i];
                ib.Update();

                if (ib.LMBClicked())
                    ClickButton(ib);
            }
            // Re-syncs every button after clicks may have moved items between the inventory and
            // the cursor.
            SetItems();
        }

        // Draw
        public virtual void Draw(SpriteBatch b)
        {
            foreach (ItemHoverButton ib in itemButtons)
            {
                ib.Draw(b);
            }
        }

        // Took from item button
        protected virtual void ClickButton(ItemHoverButton b)
        {
            clicked = true;
            // A merge clears the cursor, so the swap happens only when the two stacks could not be
            // combined.
            if (!TryCombineStack(b.GetItem(), CursorHandler.held))
                SwapMouseItem(b);
        }
        public void SwapMouseItem(ItemHoverButton b)
        {
            // An empty cursor can always pick up, but a held item must pass the CanHoldItem
            // filter.
            if (CanHoldItem(CursorHandler.held) || CursorHandler.held == null)
            {
                Item old = b.GetItem();
                // The slot is emptied first so the held item can be placed back at that same
                // index.
                items.Remove(b.index);

                if (CursorHandler.held != null)
                    items.AddItem(CursorHandler.held, b.index);

                CursorHandler.held = old;
                Sounds.Sound.click.Play();
            }
        }

        // Combine Stacks
        public bool TryCombineStack(Item a, Item b)
        {
            if (!CanHoldItem(b))
                return false;
            if (a == null || b == null)
                return false;
            if (a.GetRes() == b.GetRes() && a is ResourceItem && b is ResourceItem)
            {
                ((ResourceItem)a).AddAmount(b.GetValue());
                CursorHandler.held = null;
                return true;
            }
            return false;
        }

        // Mouse item
        protected bool MouseTakeItem(ItemHoverButton b)
        {
            Item old = b.GetItem();
            Item oldMouse = CursorHandler.held;
            // An empty cursor takes the slot item. A matching resource on the cursor absorbs the
            // slot's amount instead. In both cases the slot is emptied.
            if (CursorHandler.held == null)
            {
                CursorHandler.held = old;
                items.Remove(b.index);
                return true;
            }
            else if (CursorHandler.held != null && old != null && CursorHandler.held is ResourceItem && oldMouse.GetRes() == old.GetRes())
            {
                ResourceItem oldRes = (ResourceItem)CursorHandler.held;
                oldRes.AddAmount(old.GetValue());
                items.Remove(b.index);
                return true;
            }
            return false;
        }

        // Can Hold item
        public virtual bool CanHoldItem(Item i)
        {
            return true;
        }

        // Draw Frame
        protected void DrawFrame(SpriteBatch b, Vector2 p, int w, int h, float d)
        {
            Vector2 pos = p;
            for (int xT = 0; xT < w; xT++)
            {
                for (int yT = 0; yT < h; yT++)
                {
                    // Picks a tile around base index 21: top row -10, bottom row +10, left column
                    // -1, right column +1. A 3 by 3 frame uses tiles 10, 11, 12 on top, 20, 21, 22
                    // in the middle and 30, 31, 32 on the bottom.
                    int texNum = 21 + (yT == 0 ? -10 : 0) + (yT == h - 1 ? 10 : 0) + (xT == 0 ? -1 : 0) + (xT == w - 1 ? 1 : 0);
                    pos = new Vector2((p.X) + xT * 8 * Settings.scale, (p.Y) + yT * 8 * Settings.scale);
                    b.Draw(Art.i.sprites8[texNum], pos, null, Color.White * 0.85f, 0, Vector2.Zero, Settings.scale, SpriteEffects.None, d);
                }
            }
        }

        // Mouse overlap
        public bool MouseIsOver()
        {
            foreach (ItemHoverButton ib in itemButtons)
            {
                if (ib.MouseOver())
                    return true;
            }
            return false;
        }
    }
}
