/*
 * Item slot button that adds nothing to ItemHoverButton and passes every argument straight to it.
 */
using SurvivalGame.GUI;
using SurvivalGame.Items;

namespace ForsakenIsleAlpha.GUI
{
    class ItemBinButton : ItemHoverButton
    {
        public ItemBinButton(int index, int x, int y, int norm, int high, Item i) : base(index, x, y, norm, high, i) { }
    }
}
