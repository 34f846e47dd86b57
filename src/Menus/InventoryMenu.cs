/*
 * Crafting screen: items placed in a small combine grid are checked against every known recipe,
 * and the outputs of those that can be made fill the recipe panel. The recipe list is built once
 * from the global recipes plus any extra ones the caller passes in. TogglePick re-runs that check
 * and empties the bin slot, CraftItem consumes the grid's ingredients, and Close hands leftover
 * grid items back to the player.
 */
using SurvivalGame.Items;
using SurvivalGame.Entities;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using System.Collections.Generic;
using SurvivalGame.Crafting;
using SurvivalGame;
using SurvivalGame.GUI;
using ForsakenIsleAlpha.GUI;
using ForsakenIsleAlpha.Menus;

/// <summary>
/// 合成菜单
/// </summary>
namespace SurvivalGame.Menus
{
    public class InventoryMenu : Menu
    {
        private Inventory inv;
        private InventoryGUI mainInv, hotbar;
        private CombineGUI combineInv;
        private RecipeGUI craftInv;
        private AmmoGUI ammoInv;
        private BinGUI binInv;
        private ScreenButton close;
        private GearGUI gear;
        private AccessoryGUI accs;
        List<Recipe> recipes;
        PlayerEntity p;


        public static Texture2D back = Art.Load("Screens\\CraftScreen");

        int tableSprite;
       

        /// <summary>
        /// 合成菜单
        /// </summary>
        /// <param name="p">玩家物体</param>
        /// <param name="inv">玩家背包</param>
        /// <param name="hotbar">快捷栏</param>
        /// <param name="canMake">额外的可制作的物品,比如说如果在某个离岛有制作台,物品</param>
        /// <param name="tableSprite">工作台图样 </param>
        public InventoryMenu(PlayerEntity p, Inventory inv, InventoryGUI hotbar,
            List<Recipe> canMake,
            int tableSprite)
            : base(p, false)
        {
            // The layout center sits 50 px above the middle of the screen.
            ya = Settings.ScreenHeight / 2  - 50;
            xa = Settings.ScreenWidth / 2 ;

            this.p = p;
            
            this.tableSprite = tableSprite;

            recipes = new List<Recipe>();

            this.hotbar = hotbar;
            this.inv = inv;
            //提取所有制作配方
            recipes.AddRange(Craft.recipes);

            // A null canMake is allowed and simply adds no extra recipes; duplicates are not
            // filtered out.
            if (canMake != null) recipes.AddRange(canMake);
            




            mainInv = new InventoryGUI(-393 + xa, -144 + ya, 6, inv);

            
            // The combine grid holds 5 slots, the recipe panel 15 and the bin 1; each of these
            // three panels receives this menu as a reference.
            combineInv = new CombineGUI(xa, -140 + ya, 6, new Inventory(5), this);
            craftInv = new RecipeGUI(xa, -5 + ya, 5, new Inventory(15), this);

            gear = new GearGUI(-480 + xa, - 87 + ya, 1, p.gear.GetGear());
            accs = new AccessoryGUI(-480 + xa, 21 + ya, 1, p.gear.GetAccs());

            binInv = new BinGUI(348 + xa, 125 + ya, 1, new Inventory(1), this);
            ammoInv = new AmmoGUI(-390 + xa, 200+ya, 6, p.gear.ammoBag);

            close = new ScreenButton(Art.i.sprite16[52], Art.i.sprite16[53],
                new Vector2(xa + 320, ya + -185), p.l.CloseMenus);
        }

        public override void Update(float seconds)
        {
            mainInv.Update(seconds);
            combineInv.Update(seconds);
            craftInv.Update(seconds);
            gear.Update(seconds);
            accs.Update(seconds);
            ammoInv.Update(seconds);
            binInv.Update(seconds);

            close.Update(seconds);
            base.Update(seconds);
        }

        public void TogglePick()
        {
            //检查可以制作什么物品
            CheckCrafts();
            // The bin is emptied on each call, so whatever was put in it is discarded.
            binInv.items.RemoveAll();

        }
        public void CraftItem(Recipe recipe)
        {
           
            // Removes the recipe's ingredients from the combine grid, then tells the player which
            // recipe was crafted.
            recipe.TakeItems(combineInv.items);
            p.CraftedRecipe(recipe);
        }

        public void CraftItem(Resource item)
        {
            // Finds the first recipe whose output is this exact resource by reference; if none
            // matches, nothing is consumed.
            Recipe r = null;
            for (int i = 0; i < recipes.Count; i++)
            {
                if (recipes[i].res == item)
                {
                    r = recipes[i];
                    break;
                }
            }
            if (r != null)
            {
                r.TakeItems(combineInv.items);
            }
        }

        public override void Draw(SpriteBatch b)
        {
            //背包栏
            binInv.Draw(b);
            mainInv.Draw(b);
            //道具造栏
            combineInv.Draw(b);
            //合成栏
            craftInv.Draw(b);
            //装备栏
            gear.Draw(b);
            //饰品栏
            accs.Draw(b);
            //弹药栏
            ammoInv.Draw(b);
            //背景
            b.Draw(InventoryMenu.back, new Vector2(xa, ya), null, Color.White, 0, new Vector2(213, 120), 3, SpriteEffects.None, .8f);
            //退出按键
            close.Draw(b,0.83f);
            // The workstation icon chosen by tableSprite is drawn at 0.82, in front of the
            // background at 0.8.
            b.Draw(Art.i.tableicons[this.tableSprite], new Vector2(42 + xa, -210 + ya), null,Color.White,0,Vector2.Zero,Settings.scale,SpriteEffects.None,0.82f);
            base.Draw(b);
        }

        void DrawTable(SpriteBatch b, Vector2 p)
        {

        }

        void CheckCrafts()
        {


            List<Recipe> canMake = new List<Recipe>();
            // Clears the panel first so outputs from the previous check don't linger; craftable
            // outputs then fill slots 0, 1, 2 in recipe-list order, and SortRecipes receives the
            // same list.
            craftInv.ClearAll();
            int slot = 0;
            for (int i = 0; i < recipes.Count; i++)
            {
                if (recipes[i].CheckCanCraft(combineInv.items))
                {
                    canMake.Add(recipes[i]);
                    craftInv.AddItem(recipes[i].ToMake(), slot);

                    slot++;
                }
            }
            craftInv.SortRecipes(canMake);
        }

        public void CloseMenu()
        {
            
        }

        public override void Close()
        {
            // Grid items are handed back before base.Close: each one goes into the player's
            // inventory, or, if that fails, is thrown on the ground as an item at the player's
            // position.
            var items = combineInv.items.GetAll();
            for (int i = 0; i < items.Count; i++)
            {
                if (!p.TryTakeItem(items[i]))
                    p.l.Add(new ItemEntity(items[i], p.pos).Throw());
            }

            base.Close();
        }

        //可以制作的数量
        int PossibleCrafts()
        {
            return 0;
        }

    }
}
