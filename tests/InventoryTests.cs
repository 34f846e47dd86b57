/*
 * Drives the inventory and recipe-book menus the way a player would, on the game thread through
 * GameHost.Run. Each test starts from the cleared grass patch with nothing on the cursor, puts
 * items straight into the bag, hotbar or gear, opens a menu with E or C, and clicks slot centres
 * computed from the menu layout. Results are read from the cursor, the containers, the player's
 * stats and named fields of the menus, and the tooltip test compares two off-screen renders pixel
 * by pixel.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using SurvivalGame.Crafting;
using SurvivalGame.Crafting.ItemWiki;
using SurvivalGame.Items;
using SurvivalGame.Menus;
using SurvivalGame.TileEngine;
using Xunit;
using static SurvivalGame.Tests.World;

namespace SurvivalGame.Tests
{
    /// <summary>
    /// The inventory menu, crafting by hand and at tables, gear, the recipe book and tooltips.
    /// </summary>
    public class InventoryTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this runs before each one; resetting the
        /// cursor keeps an item left held by an earlier test from turning the first click into a
        /// drop.
        /// </summary>
        public InventoryTests()
        {
            EnsureGame();
            GameHost.Run(() => { PlayTests.Clearing(); CursorHandler.held = null; });
        }

        // Slot centres of the menu's grids, at 1280x720.
        static Point Bag(int i) => new Point(247 + 63 * (i % 6) + 36, 166 + 63 * (i / 6) + 36);
        /// <summary>
        /// Combine slots form one row 63 px apart, and +36 reaches a slot's centre, so Combine(1)
        /// is (739, 206). Bag uses the same pitch over six columns: Bag(7) is column 1, row 1, at
        /// (346, 265).
        /// </summary>
        static Point Combine(int i) => new Point(640 + 63 * i + 36, 170 + 36);
        /// <summary>
        /// Output slots share the combine row's x layout one row lower: Output(0) is (676, 341).
        /// </summary>
        static Point Output(int i) => new Point(640 + 63 * i + 36, 305 + 36);
        static readonly Point Armour = new Point(160 + 36, 223 + 36), Bin = new Point(988 + 36, 435 + 36), Ammo = new Point(250 + 36, 510 + 36);

        static void Click(Point p) => GameHost.Click(p.X, p.Y);

        /// <summary>
        /// The empty first frame leaves no key in the previous keyboard state, so the E frame
        /// counts as a fresh press; the third frame releases it.
        /// </summary>
        static void OpenBag()
        {
            GameHost.Step(1);
            GameHost.Step(1, keys: Keys.E);
            GameHost.Step(1);
            Assert.IsType<InventoryMenu>(Island.activeMenu);
        }

        [Fact]
        public void EOpensAndClosesTheMenuAndSlotsPickPlaceStackAndBin()
        {
            GameHost.Run(() =>
            {
                P.items.AddItem(Item.GetItem(Resource.rocks, 3), 0);
                P.items.AddItem(Item.GetItem(Resource.rocks, 2), 1);
                P.items.AddItem(Item.GetItem(Resource.stick, 1), 2);
                OpenBag();
                Assert.True(Island.HasActiveMenu());
                // Clicking a filled slot with an empty cursor lifts the whole stack of 3 rocks.
                Click(Bag(0));
                Assert.Equal(3, CursorHandler.held.GetValue());
                // Dropping the 3 rocks on a slot of the same resource merges them, 3 + 2 = 5, and
                // the cursor empties.
                Click(Bag(1));
                Assert.Null(CursorHandler.held);
                Assert.Equal(5, P.items.GetItem(1).GetValue());
                Click(Bag(2));
                // Clicking a slot of another resource swaps: the stick lands in slot 1 and the 5
                // rocks move onto the cursor.
                Click(Bag(1));
                Assert.Equal(Resource.rocks, CursorHandler.held.GetRes());
                Assert.Equal(Resource.stick, P.items.GetItem(1).GetRes());
                // The bin destroys what is held, so no rocks remain in the bag.
                Click(Bin);
                Assert.Null(CursorHandler.held);
                Assert.False(P.items.Contains(Resource.rocks, 1));

                // E shuts the open menu, and Escape closes it as well.
                GameHost.Step(1, keys: Keys.E);
                Assert.Null(Island.activeMenu);
                OpenBag();
                GameHost.Step(1, keys: Keys.Escape);
                Assert.Null(Island.activeMenu);
            });
        }

        [Fact]
        public void IngredientsInTheCombineSlotsCraftARecipeOntoTheCursor()
        {
            GameHost.Run(() =>
            {
                P.items.AddItem(Item.GetItem(Resource.stick, 4), 0);
                P.items.AddItem(Item.GetItem(Resource.flint, 1), 1);
                OpenBag();
                // Each bag click lifts a whole stack and the next combine click sets it down, so 4
                // sticks go to combine slot 0 and 1 flint to slot 1.
                Click(Bag(0));
                Click(Combine(0));
                Click(Bag(1));
                Click(Combine(1));
                InventoryMenu menu = (InventoryMenu)Island.activeMenu;
                // Taking the output puts a campfire on the cursor, leaves combine slot 0 empty and
                // sets recipe index 12 to stage 2.
                Click(Output(0));
                Assert.Equal(Resource.campfire, CursorHandler.held.GetRes());
                Assert.Null(Field<GUI.CombineGUI>(menu, "combineInv").items.GetItem(0));
                Assert.Equal(2, ThePlayer.itemWiki.GetRecipeStage(12));
                Island.CloseMenu();
            });
        }

        [Fact]
        public void RightClickingAPlacedWorkbenchOpensItsRecipes()
        {
            GameHost.Run(() =>
            {
                int tx = P.TileX() + 1, ty = P.TileY();
                Put(tx, ty, Tile.WORKBENCH);
                // One frame with the right button down and one with it up make a full right click
                // on the workbench tile east of the player.
                Hold(tx, ty, right: true);
                Hold(tx, ty);
                InventoryMenu menu = Assert.IsType<InventoryMenu>(Island.activeMenu);
                Assert.Contains(Craft.workbenchRecipes[0], Field<System.Collections.Generic.List<Recipe>>(menu, "recipes"));
                Island.CloseMenu();
            });
        }

        [Fact]
        public void ArmourOnTheArmourSlotRaisesDefenceAndAmmoGoesInTheBag()
        {
            GameHost.Run(() =>
            {
                int before = P.GetDefence();
                P.items.AddItem(Item.GetItem(Resource.copperhelm, -1), 0);
                P.items.AddItem(Item.GetItem(Resource.woodArrow, 5), 1);
                OpenBag();
                // The helmet goes from bag slot 0 into the armour slot and adds 3 defence; the
                // ring, put straight into accessory slot 1, adds 1 more and gives 1 melee.
                Click(Bag(0));
                Click(Armour);
                Assert.Equal(before + 3, P.GetDefence());
                P.gear.accs.AddItem(Item.GetItem(Resource.ironRing, -1), 1);
                Assert.Equal(before + 4, P.GetDefence());
                Assert.Equal(1, P.GetStatTotal(ForsakenIsleAlpha.Items.ItemStat.melee));
                Assert.NotEqual(-1, P.gear.GetHatSprite());
                Click(Bag(1));
                Click(Ammo);
                Assert.True(P.gear.ContainsAmmo("arrow"));
                Island.CloseMenu();
                // PlayTests.Clearing empties only the bag and hotbar, so the gear, accessory and
                // ammo containers are emptied here for the tests that follow.
                P.gear.gear.RemoveAll();
                P.gear.accs.RemoveAll();
                P.gear.ammoBag.RemoveAll();
            });
        }

        [Fact]
        public void TheRecipeBookPagesAndHidesUnknownRecipes()
        {
            GameHost.Run(() =>
            {
                // C pressed then released opens the recipe book; entry 200 has not been
                // discovered, so its tooltip title is "???".
                GameHost.Step(1, keys: Keys.C);
                GameHost.Step(1);
                WikiMenu wiki = Assert.IsType<WikiMenu>(Island.activeMenu);
                Assert.Equal("???", Field<string>(Field<ForsakenIsleAlpha.Items.Tooltip>(Field<ItemWikiBox[]>(wiki, "itemBoxes")[200], "tooltip"), "title"));
                // A full click on the next-page button at (990, 300) moves the book to page 1.
                Click(new Point(640 + 350, 300));
                Assert.Equal(1, Field<int>(wiki, "page"));
                // A press that starts off the button and is released over it turns no page.
                GameHost.Step(1, 20, 700, left: true);
                GameHost.Step(1, 640 + 350, 300, left: true);
                GameHost.Step(1, 640 + 350, 300);
                Assert.Equal(1, Field<int>(wiki, "page"));
                // C closes the book again, as E does for the inventory.
                GameHost.Step(1, keys: Keys.C);
                Assert.Null(Island.activeMenu);
            });
        }

        [Fact]
        public void HoldingARecipesMaterialsShowsTheDiscoveryBanner()
        {
            GameHost.Run(() =>
            {
                // Closing the banner first makes the later active flag come from this pickup
                // alone; taking one root gives the materials recipe index 17 needs.
                ThePlayer.recipeNotifier.Close();
                P.TryTakeItem(Item.GetItem(Resource.root, 1));
                Assert.True(Field<bool>(ThePlayer.recipeNotifier, "active"));
                Assert.True(ThePlayer.itemWiki.GetRecipeStage(17) >= 1);
            });
        }

        [Fact]
        public void HoveringASlotShowsTheItemsTooltip()
        {
            GameHost.Run(() =>
            {
                P.items.AddItem(Item.GetItem(Resource.stoneaxe, -1), 0);
                OpenBag();
                Point s = Bag(0);
                // The mouse first rests far from the slot at (100, 100) for the baseline render.
                GameHost.Step(1, 100, 100);
                Color[] away = GameHost.Render();
                GameHost.Step(1, s.X, s.Y);
                Color[] over = GameHost.Render();
                // The compared 150 x 80 area starts 25 px right of and 25 px above the slot
                // centre, beside the cursor; more than 50 changed pixels count as the tooltip
                // being shown.
                Assert.True(GameHost.Changed(away, over, new Rectangle(s.X + 25, s.Y - 25, 150, 80)) > 50);
                Island.CloseMenu();
            });
        }
    }
}
