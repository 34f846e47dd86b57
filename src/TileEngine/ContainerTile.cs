/*
 * A solid one-by-one tile that holds an Inventory whose size is set at construction. A player in
 * range can open it as a container menu, and saved data or another inventory can be merged into
 * it. When the tile dies, every stored item is thrown out at its center before the base death
 * handling runs.
 */
using SurvivalGame.Entities;
using SurvivalGame.Items;
using SurvivalGame.SaveLoad;
using SurvivalGame.world;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;

namespace SurvivalGame.TileEngine
{
    public class ContainerTile : Tile
    {
        int size;
        public Inventory inven;

        public ContainerTile(int x, int y, int type, int hp, int sprite, int size, bool updates)
            : base(x, y, type, hp, updates, 1, sprite)
        {
            this.size = size;
            // The inventory is created once here; Load and AddInventory work on this same instance
            // and never assign a new one.
            inven = new Inventory(size);

            w = 1;
            h = 1;
            useable = true;
        }

        public void Load(TileChestData data)
        {
            inven.Load(data.inven);
        }

        public override void Draw(SpriteBatch b, TileLayer tm)
        {
            // Four parts are drawn from indices 0, 1, 20 and 21 past GetDataSprite(); a data
            // sprite of 100 gives 100, 101, 120 and 121.
            DrawTransition(b, x, y, 0, GetDataSprite());
            DrawTransition(b, x, y, 1, GetDataSprite() + 1);
            DrawTransition(b, x, y, 2, GetDataSprite() + 20);
            DrawTransition(b, x, y, 3, GetDataSprite() + 21);

            base.Draw(b, tm);
        }

        public override bool ConnectsTo(Tile t)
        {
            return false;
        }

        public override bool CanPass(Entity e)
        {
            return false;
        }

        public void AddInventory(Inventory inv)
        {
            inven.CombineInventory(inv);
        }

        public override void InteractOn(Item i, PlayerEntity p, Level l)
        {
            if(PlayerInRange(p))
                p.OpenContainerMenu(inven);

            base.InteractOn(i, p, l);
        }

        public override void OnDie(Level l, Item i)
        {
            List<Item> items = inven.GetAll();

            foreach(Item item in items)
            {
                // Each item becomes a thrown ItemEntity at the tile center, so an empty inventory
                // drops nothing.
                l.Add(new ItemEntity(item, GetTileCenter(x, y)).Throw());
            }

            base.OnDie(l, i);
        }
    }
}
