/*
 * Runs the player's hotbar on top of an inventory grid: it tracks the selected slot index, changed
 * by the scroll wheel and number keys 1 to 8, and draws a highlight over that slot plus a number
 * above each slot. PlayerEntity reads the selection every frame through GetSelectedItem and
 * empties the slot through RemoveSelected.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using SurvivalGame.Items;
using SurvivalGame.Sounds;

namespace SurvivalGame.GUI
{
    public class HotbarGUI : InventoryGUI
    {
        public int index;
        
        public HotbarGUI(int x, int y, int xRow, Inventory items) : base(x, y, xRow, items)
        {
        }

        public override void Update(float seconds)
        {
            HandleInput();
            base.Update(seconds);
        }

        public override void Draw(SpriteBatch b)
        {
            base.Draw(b);
            b.Draw(Art.i.itemButtons[2], new Vector2(GetSelectedSlot().x, GetSelectedSlot().y), null, Color.White, 0, Vector2.Zero, 3, SpriteEffects.None, 0.819f);
            for (int i = 0; i < itemButtons.Count; i++)
            {
                // Labels count from 1, sitting 12 px right of and 20 px above each slot.
                Vector2 labelPos = new Vector2(x + 12 + i * xo, y - 20);
                Font.Write(b, labelPos, ""+(i+1), 2, 0.82f);
            }
        }

        private void HandleInput()
        {
            // Scrolling down moves the selection to the next index and scrolling up moves it to
            // the previous one.
            if (Input.ScrollDownClicked())
               ScrollUp();
            if (Input.ScrollUpClicked())
               ScrollDown();
            // The modulo keeps a key's index within the hotbar size; with 8 slots every key maps
            // directly, and with 4 slots key 7 selects index 2.
            if (Input.n1.clicked) SetIndex(0 % items.maxItems);
            if (Input.n2.clicked) SetIndex(1 % items.maxItems);
            if (Input.n3.clicked) SetIndex(2 % items.maxItems);
            if (Input.n4.clicked) SetIndex(3 % items.maxItems);
            if (Input.n5.clicked) SetIndex(4 % items.maxItems);
            if (Input.n6.clicked) SetIndex(5 % items.maxItems);
            if (Input.n7.clicked) SetIndex(6 % items.maxItems);
            if (Input.n8.clicked) SetIndex(7 % items.maxItems);
        }

        public void ScrollUp()
        {
            SetIndex(index + 1);
        }

        public void ScrollDown()
        {
            SetIndex(index - 1);
        }

        public void SetIndex(int i)
        {
            // The click plays on every call, even when the index does not change.
            Sound.click.Play();
            index = i;
            // Wraps at both ends. Example with 8 slots: 7 + 1 becomes 0, and 0 - 1 becomes 7.
            if (index < 0)
            {
                index = items.maxItems - 1;
                return;
            }
            if (index >= items.maxItems)
                index = 0;
        }

        public Item GetSelectedItem()
        {
            return GetSelectedSlot().GetItem();
        }

        private ItemHoverButton GetSelectedSlot()
        {
            return itemButtons[index];
        }

        public void RemoveSelected()
        {
            items.Remove(index);
        }

        protected override void ClickButton(ItemHoverButton b)
        {
            base.ClickButton(b);
        }
    }
}
