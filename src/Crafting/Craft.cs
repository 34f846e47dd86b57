/*
 * Builds the crafting catalogue once, in a static constructor. Each recipe is a WeaponRecipe,
 * ToolRecipe, ArmourRecipe or ResourceRecipe built from an explicit numeric id and a result
 * Resource, followed by a chain of AddCost calls that pair each ingredient with an amount. The
 * recipes are spread over eighteen public static lists. After the last one is built,
 * Recipe.TrimRecipeArray is called and every list is concatenated into _ALL_RECIPES. The C#
 * runtime runs the constructor before the first access to any static member of Craft, so readers
 * of these lists need no explicit setup call. Items produced in one list are often ingredients in
 * another, forming chains such as ore to ingot to tool.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Storage;
using SurvivalGame.Items;
namespace SurvivalGame.Crafting
{
    /// <summary>
    /// Everything here is static: the class has no instance fields or methods, so all data is
    /// reached as Craft.someList.
    /// </summary>
    public class Craft
    {
        /// <summary>
        /// The general list. It is filled in three separate stretches of the constructor: ids 1 to
        /// 71, then 121 to 124, then 199 to 202, for 79 entries in all. Its order is therefore not
        /// contiguous in id.
        /// </summary>
        public static List<Recipe> recipes = new List<Recipe>();
        /// <summary>
        /// Holds ids 72 to 88, 17 entries. Most turn one raw item into one cooked item, but the
        /// list also holds torch, coal and fireArrow.
        /// </summary>
        public static List<Recipe> fireRecipes = new List<Recipe>();
        /// <summary>
        /// Holds a single entry, id 89 (sandblock from 3 sand).
        /// </summary>
        public static List<Recipe> blockRecipes = new List<Recipe>();
        /// <summary>
        /// Holds ids 99 to 120, 22 entries, mixing ResourceRecipe, ArmourRecipe and WeaponRecipe
        /// objects.
        /// </summary>
        public static List<Recipe> workbenchRecipes = new List<Recipe>();
        /// <summary>
        /// Holds ids 125 to 171, 47 entries, the second largest list after recipes.
        /// </summary>
        public static List<Recipe> anvilRecipes = new List<Recipe>();
        /// <summary>
        /// Holds ids 90 to 98: ingots, glass, flask, brick and goldRing.
        /// </summary>
        public static List<Recipe> furnaceRecipes = new List<Recipe>();
        /// <summary>
        /// Holds ids 172 to 181, the conversions between log, plank, stick and smoothstick, plus
        /// small wooden parts.
        /// </summary>
        public static List<Recipe> woodRecipes = new List<Recipe>();
        /// <summary>
        /// Holds ids 189 to 198. The four hoods with ids 199 to 202 are written right after these
        /// but go into recipes instead.
        /// </summary>
        public static List<Recipe> tailorRecipes = new List<Recipe>();
        /// <summary>
        /// Holds ids 186 to 188.
        /// </summary>
        public static List<Recipe> ovenRecipes = new List<Recipe>();
        /// <summary>
        /// Holds ids 182 to 185.
        /// </summary>
        public static List<Recipe> millRecipes = new List<Recipe>();
        /// <summary>
        /// Holds ids 203 to 209, all made from rocks or stoneblock.
        /// </summary>
        public static List<Recipe> stoneRecipes = new List<Recipe>();
		/// <summary>
		/// Holds ids 210 to 215: four one-to-one gem cuts and two stones built from cut gems.
		/// </summary>
		public static List<Recipe> gemRecipes = new List<Recipe>();
        /// <summary>
        /// Holds ids 225 and 226, both feeding the pizza recipe in ovenRecipes.
        /// </summary>
        public static List<Recipe> kitchenRecipes = new List<Recipe>();
        /// <summary>
        /// Holds ids 216 to 222. Each one takes one flask.
        /// </summary>
        public static List<Recipe> potionRecipes = new List<Recipe>();
        /// <summary>
        /// Holds one entry, id 223 (stew).
        /// </summary>
        public static List<Recipe> cookCauldronRecipes = new List<Recipe>();
        /// <summary>
        /// Holds one entry, id 224 (leather from pelt).
        /// </summary>
        public static List<Recipe> tanningRecipes = new List<Recipe>();
        public static List<Recipe> boneTableRecipes = new List<Recipe>();
        /// <summary>
        /// Holds ids 227 to 230, all built around boneingot.
        /// </summary>
        public static List<Recipe> boneAnvilRecipes = new List<Recipe>();

        /// <summary>
        /// Filled only at the end of the static constructor, by AddRange calls in a fixed order. It
        /// holds the same recipe objects as the station lists, not copies. Position does not follow
        /// id: with the lists as built here, indexes 0 to 70 hold ids 1 to 71, index 71 holds id
        /// 121, and the first fire recipe (id 72) sits at index 79. Anything added to a station
        /// list after the constructor finishes never appears here.
        /// </summary>
        public static List<Recipe> _ALL_RECIPES = new List<Recipe>();

        /// <summary>
        /// Field initializers run first, so every list already exists and is empty when this body
        /// starts. If any expression here throws, type initialization fails and every later access
        /// to Craft throws TypeInitializationException. Each id from 1 to 230 appears exactly once,
        /// in ascending order as written. A result can repeat, though: fibers is produced by ids
        /// 18, 51 and 183. Only the id tells such recipes apart.
        /// </summary>
        static Craft()
        {
            // WEAPON RECIPES
			recipes.Add(new WeaponRecipe(1, Resource.cursedshortsword).AddCost(Resource.bonehilt, 1).AddCost(Resource.cursedblade, 1).AddCost(Resource.twine, 1));
            // Each AddCost call pairs one resource with one amount. The value left at the end of
            // the chain is what List.Add stores. goldSword below lists its blade before its hilt,
            // the reverse of this entry.
            recipes.Add(new WeaponRecipe(2, Resource.azuSword).AddCost(Resource.swordhilt, 1).AddCost(Resource.azuBlade, 1).AddCost(Resource.twine, 1));
            recipes.Add(new WeaponRecipe(3, Resource.goldSword).AddCost(Resource.goldblade, 1).AddCost(Resource.swordhilt, 1).AddCost(Resource.twine, 1));
            // The tribalfeather cost here matches tribespear in the next entry, and tribespear
            // also consumes a whole flintspear made by id 34.
            recipes.Add(new WeaponRecipe(4, Resource.blowpipe).AddCost(Resource.sugarcane, 1).AddCost(Resource.tribalfeather, 2).AddCost(Resource.twine, 1));
            recipes.Add(new WeaponRecipe(5, Resource.tribespear).AddCost(Resource.flintspear, 1).AddCost(Resource.tribalfeather, 2).AddCost(Resource.twine, 1));

            // RESOURCE RECIPES
            recipes.Add(new ResourceRecipe(6, Resource.blowdart, 5).AddCost(Resource.smoothstick, 1).AddCost(Resource.tribalfeather, 2));
            // ResourceRecipe takes a third number after the result. It varies by entry: 1 here, 5
            // for blowdart and poisonDart, 2 for unlitTorch. The weapon, tool and armour kinds
            // take no such number.
            recipes.Add(new ResourceRecipe(7, Resource.rope, 1).AddCost(Resource.twine, 5));
            // Asks for 5 blowdart, the same number recipe 6 passes to its constructor.
            recipes.Add(new ResourceRecipe(8, Resource.poisonDart, 5).AddCost(Resource.blowdart, 5).AddCost(Resource.venomSac, 1));

			// BOW RECIPES
            recipes.Add(new ResourceRecipe(9, Resource.cbonebow, 1).AddCost(Resource.bonebowshaft, 1).AddCost(Resource.bowstring, 1));
            // Like 11 and 121 to 124, this pairs 5 woodArrow with one extra ingredient and passes
            // 5. Recipe 30 passes 5 for woodArrow itself.
            recipes.Add(new ResourceRecipe(10, Resource.poisonArrow, 5).AddCost(Resource.woodArrow, 5).AddCost(Resource.venomSac, 1));
            // Web is also consumed by twine (66), fabric (190) and the spider gear on the anvil,
            // where spiderhelm alone takes 20.
            recipes.Add(new ResourceRecipe(11, Resource.webArrow, 5).AddCost(Resource.woodArrow, 5).AddCost(Resource.web, 1));

            // BLOCKS
            recipes.Add(new ResourceRecipe(12, Resource.masonblock, 1).AddCost(Resource.chisel, 1).AddCost(Resource.stonehammer, 1).AddCost(Resource.rocks, 4));
            // Campfire is later consumed whole by oven (25) and cookcauldron (48).
            recipes.Add(new ResourceRecipe(13, Resource.campfire, 1).AddCost(Resource.stick, 4).AddCost(Resource.flint, 1));
            // Uses the same log and rocks as other recipes but is not an ingredient in any recipe
            // here.
            recipes.Add(new ResourceRecipe(14, Resource.firepit, 1).AddCost(Resource.rocks, 5).AddCost(Resource.log, 5));

            // Produces coconutsplit and pineapplehalf from a single whole fruit each.
            recipes.Add(new ResourceRecipe(15, Resource.coconutsplit, 1).AddCost(Resource.coconut, 1));
            recipes.Add(new ResourceRecipe(16, Resource.pineapplehalf, 1).AddCost(Resource.pineapple, 1));
            // Takes the same single pineapple as recipe 16 and differs only in its result.
            recipes.Add(new ResourceRecipe(17, Resource.pineapplesap, 1).AddCost(Resource.pineapple, 1));
            recipes.Add(new ResourceRecipe(18, Resource.fibers, 1).AddCost(Resource.root, 1));
            // The workbench item is itself an ingredient in five later recipes: kitchen (46),
            // gemcutter (49), alchemytable (50), lathe (52) and spinningwheel (53).
            recipes.Add(new ResourceRecipe(19, Resource.workbench, 1).AddCost(Resource.log, 5).AddCost(Resource.twine, 1));

            // Twine can also come from 3 web (66) or from wool at the tailor (192, which passes
            // 3). By this route, one twine costs 2 fibers, which is 2 root via recipe 18.
            recipes.Add(new ResourceRecipe(20, Resource.twine, 1).AddCost(Resource.fibers, 2));
            // Same cost as twine in the line above: 2 fibers.
            recipes.Add(new ResourceRecipe(21, Resource.bandage, 1).AddCost(Resource.fibers, 2));
            // Passes 2. Each unlitTorch is then lit one-for-one by fire recipe 73.
            recipes.Add(new ResourceRecipe(22, Resource.unlitTorch, 2).AddCost(Resource.stick, 1).AddCost(Resource.resin, 1));
            recipes.Add(new ResourceRecipe(23, Resource.stonehammer, 1).AddCost(Resource.stick, 1).AddCost(Resource.rocks, 1));
            recipes.Add(new ResourceRecipe(24, Resource.chisel, 1).AddCost(Resource.stick, 1).AddCost(Resource.flint, 1));

            // Stacks two crafted items. Campfire (13) needs 4 stick and 1 flint, and 5 stoneblock
            // via 208 need 10 rocks.
            recipes.Add(new ResourceRecipe(25, Resource.oven, 1).AddCost(Resource.campfire, 1).AddCost(Resource.stoneblock, 5));
            recipes.Add(new ResourceRecipe(26, Resource.simplerod, 1).AddCost(Resource.stick, 1).AddCost(Resource.twine, 1).AddCost(Resource.worm, 1));
            recipes.Add(new ResourceRecipe(27, Resource.woodbucket, 1).AddCost(Resource.plank, 2).AddCost(Resource.twine, 1));
            recipes.Add(new ResourceRecipe(28, Resource.wheatseed, 2).AddCost(Resource.wheat, 1));
            recipes.Add(new ResourceRecipe(29, Resource.carrotseed, 2).AddCost(Resource.carrot, 1));
            // Smoothstick can come from 1 stick (172) or from half a plank (177, which passes 2
            // per plank).
            recipes.Add(new ResourceRecipe(30, Resource.woodArrow, 5).AddCost(Resource.smoothstick, 1).AddCost(Resource.flint, 1).AddCost(Resource.feather, 1));

            // TOOL RECIPE
            recipes.Add(new ToolRecipe(31, Resource.machete).AddCost(Resource.ironblade, 1).AddCost(Resource.smoothstick, 1));

            // WEAPON RECIPES
            recipes.Add(new WeaponRecipe(32, Resource.ironsword).AddCost(Resource.swordhilt, 1).AddCost(Resource.ironblade, 1));
            // Stick can be gathered or made at the wood list (179 passes 2 per log).
            recipes.Add(new WeaponRecipe(33, Resource.woodsword).AddCost(Resource.stick, 2).AddCost(Resource.twine, 1));
            recipes.Add(new WeaponRecipe(34, Resource.flintspear).AddCost(Resource.stick, 2).AddCost(Resource.twine, 1).AddCost(Resource.flint, 1));
			// Bowshaft comes from the workbench list (107) and bowstring from recipe 37, so the
			// bow needs a workbench-list step first.
			recipes.Add(new WeaponRecipe(35, Resource.bow).AddCost(Resource.bowshaft, 1).AddCost(Resource.bowstring, 1));
            // Copperblade is made on the anvil (163) from 3 copperingot.
            recipes.Add(new WeaponRecipe(36, Resource.coppersword).AddCost(Resource.copperblade, 1).AddCost(Resource.swordhilt, 1));

            // RESOURCE RECIPES
            recipes.Add(new ResourceRecipe(37, Resource.bowstring, 1).AddCost(Resource.twine, 1).AddCost(Resource.resin, 1));
            // Converts 2 dirt into one wall piece.
            recipes.Add(new ResourceRecipe(38, Resource.dirtwall, 1).AddCost(Resource.dirt, 2));
            recipes.Add(new ResourceRecipe(39, Resource.basket, 1).AddCost(Resource.stick, 3).AddCost(Resource.twine, 1));
            recipes.Add(new ResourceRecipe(40, Resource.crudebox, 1).AddCost(Resource.bark, 3).AddCost(Resource.twine, 1));
            recipes.Add(new ResourceRecipe(41, Resource.sugar, 1).AddCost(Resource.sugarcane, 1));
            recipes.Add(new ResourceRecipe(42, Resource.book, 1).AddCost(Resource.paper, 3).AddCost(Resource.resin, 1));
            recipes.Add(new ResourceRecipe(43, Resource.tanningrack, 1).AddCost(Resource.smoothstick, 5).AddCost(Resource.twine, 1));

            recipes.Add(new ResourceRecipe(44, Resource.tomatoseeds, 1).AddCost(Resource.tomato, 1));
            recipes.Add(new ResourceRecipe(45, Resource.dough, 1).AddCost(Resource.flour, 3));
            // Its three costs come from three places: workbench (19), rollingpin from the wood
            // list (180) and cleaver from the anvil list (165).
            recipes.Add(new ResourceRecipe(46, Resource.kitchen, 1).AddCost(Resource.workbench, 1).AddCost(Resource.rollingpin, 1).AddCost(Resource.cleaver, 1));

            // Bone is also consumed in larger amounts by skullhelm (15), boneclub (10), boneanvil
            // (20) and boneingot (10).
            recipes.Add(new ResourceRecipe(47, Resource.skull, 1).AddCost(Resource.bone, 5));
          
            // Cauldron comes from the anvil list (164, 5 ironingot) and campfire from recipe 13.
            recipes.Add(new ResourceRecipe(48, Resource.cookcauldron, 1).AddCost(Resource.cauldron, 1).AddCost(Resource.campfire, 1).AddCost(Resource.woodbucketwater, 1));

            // Glasslens (115) needs 3 glass and 1 ironingot, and each glass (92) needs 3 sand, so
            // the lens alone accounts for 9 sand.
            recipes.Add(new ResourceRecipe(49, Resource.gemcutter, 1).AddCost(Resource.glasslens, 1).AddCost(Resource.chisel, 1).AddCost(Resource.workbench, 1));

            // Mortar comes from the stone list (205) and flask from the furnace list (93).
            recipes.Add(new ResourceRecipe(50, Resource.alchemytable, 1).AddCost(Resource.workbench, 1).AddCost(Resource.mortar, 1).AddCost(Resource.flask, 1));

            // The second of three fibers recipes, alongside root (18) and sugarcane at the mill
            // (183).
            recipes.Add(new ResourceRecipe(51, Resource.fibers, 1).AddCost(Resource.bark, 1));
            // Woodenwheel is made in the wood list from 2 logs (178).
            recipes.Add(new ResourceRecipe(52, Resource.lathe, 1).AddCost(Resource.workbench, 1).AddCost(Resource.chisel, 1));
            // Unlike the five workbench upgrades above, this one does not consume a workbench.
            recipes.Add(new ResourceRecipe(53, Resource.spinningwheel, 1).AddCost(Resource.woodenwheel, 1).AddCost(Resource.twine, 1).AddCost(Resource.workbench, 1));

            // The 4 coal come from fire recipe 77, one log each, so this recipe depends on the
            // fire list.
            recipes.Add(new ResourceRecipe(54, Resource.furnace, 1).AddCost(Resource.rocks, 10).AddCost(Resource.coal, 4));

            // Leaves are also consumed two at a time by five of the potion recipes.
            recipes.Add(new ResourceRecipe(55, Resource.hedge, 1).AddCost(Resource.leaves, 3));

            // WEAPON RECIPE
			recipes.Add(new WeaponRecipe(56, Resource.ironspear).AddCost(Resource.ironspearhead, 1).AddCost(Resource.smoothstick, 1).AddCost(Resource.twine, 1));

			// RESOURCE RECIPES
            recipes.Add(new ResourceRecipe(57, Resource.clothbandage, 2).AddCost(Resource.fabric, 1));

			// ARMOUR RECIPES
			recipes.Add(new ArmourRecipe(58, Resource.shellhelm).AddCost(Resource.shell, 8).AddCost(Resource.twine, 1));

            // RESOURCE RECIPES
            recipes.Add(new ArmourRecipe(59, Resource.holywater).AddCost(Resource.flask, 1).AddCost(Resource.water, 1).AddCost(Resource.goldingot, 1));
            // Flask is made in the furnace list (93) from one glass.
            recipes.Add(new ArmourRecipe(60, Resource.fireflyJar).AddCost(Resource.flask, 1).AddCost(Resource.firefly, 1));	

			// ARMOUR RECIPES
			recipes.Add(new ArmourRecipe(61, Resource.tikimask).AddCost(Resource.woodhelm, 1).AddCost(Resource.tribalfeather, 5));

			// TOOL RECIPES
            recipes.Add(new ToolRecipe(62, Resource.stoneaxe).AddCost(Resource.sharpstone, 2).AddCost(Resource.stick, 1).AddCost(Resource.twine, 1));
            // Pick takes 3 sharpstone, while axe, hoe and shovel take 2. Sharpstone (209) costs 1
            // rock each.
            recipes.Add(new ToolRecipe(63, Resource.stonepick).AddCost(Resource.sharpstone, 3).AddCost(Resource.stick, 1).AddCost(Resource.twine, 1));
            recipes.Add(new ToolRecipe(64, Resource.stonehoe).AddCost(Resource.sharpstone, 2).AddCost(Resource.stick, 1).AddCost(Resource.twine, 1));
            recipes.Add(new ToolRecipe(65, Resource.stoneshovel).AddCost(Resource.sharpstone, 2).AddCost(Resource.stick, 1).AddCost(Resource.twine, 1));

            // The second twine recipe, converting 3 web into one twine.
            recipes.Add(new ResourceRecipe(66, Resource.twine, 1).AddCost(Resource.web, 3));

			// ARMOUR RECIPES
			recipes.Add(new ArmourRecipe(67, Resource.ironRingSapphire).AddCost(Resource.ironRing, 1).AddCost(Resource.cutsapphire, 1));

            // TOOL RECIPES
            recipes.Add(new ToolRecipe(68, Resource.flintaxe).AddCost(Resource.stick, 1).AddCost(Resource.flint, 1).AddCost(Resource.twine, 1));
            // Hoe and pick take 2 flint; axe and shovel take 1.
            recipes.Add(new ToolRecipe(69, Resource.flinthoe).AddCost(Resource.stick, 1).AddCost(Resource.flint, 2).AddCost(Resource.twine, 1));
            recipes.Add(new ToolRecipe(70, Resource.flintshovel).AddCost(Resource.stick, 1).AddCost(Resource.flint, 1).AddCost(Resource.twine, 1));
            recipes.Add(new ToolRecipe(71, Resource.flintpick).AddCost(Resource.stick, 1).AddCost(Resource.flint, 2).AddCost(Resource.twine, 1));

			//COOKED FOOD RECIPES
            fireRecipes.Add(new ResourceRecipe(72, Resource.cookedberry, 1).AddCost(Resource.berry, 1));
            // Consumes one unlitTorch and yields one torch. Recipe 22 passes 2 unlitTorch per
            // stick and resin.
            fireRecipes.Add(new ResourceRecipe(73, Resource.torch, 1).AddCost(Resource.unlitTorch, 1));
            fireRecipes.Add(new ResourceRecipe(74, Resource.cookedchicken, 1).AddCost(Resource.rawchicken, 1));
            fireRecipes.Add(new ResourceRecipe(75, Resource.cookedmeat, 1).AddCost(Resource.rawmeat, 1));
            fireRecipes.Add(new ResourceRecipe(76, Resource.mushroomcooked, 1).AddCost(Resource.mushroom, 1));
            // The only coal source in this file. Furnace (54) and every ingot recipe draw on it.
            fireRecipes.Add(new ResourceRecipe(77, Resource.coal, 1).AddCost(Resource.log, 1));
            fireRecipes.Add(new ResourceRecipe(78, Resource.roastcarrot, 1).AddCost(Resource.carrot, 1));
            fireRecipes.Add(new ResourceRecipe(79, Resource.cookedsnapper, 1).AddCost(Resource.snapper, 1));
            fireRecipes.Add(new ResourceRecipe(80, Resource.cookedsoldierfish, 1).AddCost(Resource.soldierfish, 1));
            fireRecipes.Add(new ResourceRecipe(81, Resource.cookedsurgeonfish, 1).AddCost(Resource.surgeonfish, 1));
            fireRecipes.Add(new ResourceRecipe(82, Resource.cookedbutterflyfish, 1).AddCost(Resource.butterflyfish, 1));
            fireRecipes.Add(new ResourceRecipe(83, Resource.cookedangelfish, 1).AddCost(Resource.angelfish, 1));
            fireRecipes.Add(new ResourceRecipe(84, Resource.cookedyellowtang, 1).AddCost(Resource.yellowtang, 1));
            fireRecipes.Add(new ResourceRecipe(85, Resource.cookeddoctorfish, 1).AddCost(Resource.doctorfish, 1));
            fireRecipes.Add(new ResourceRecipe(86, Resource.cookedBatWing, 1).AddCost(Resource.batWing, 1));
            fireRecipes.Add(new ResourceRecipe(87, Resource.spidermeatcooked, 1).AddCost(Resource.spidermeatraw, 1));

            // The only fire entry with two ingredients: 2 woodArrow plus 1 resin, passing 2.
            fireRecipes.Add(new ResourceRecipe(88, Resource.fireArrow, 2).AddCost(Resource.woodArrow, 2).AddCost(Resource.resin, 1));
            
            // The only entry in blockRecipes.
            blockRecipes.Add(new ResourceRecipe(89, Resource.sandblock, 1).AddCost(Resource.sand, 3));
            // Ingots follow one pattern: 2 ore plus 1 coal. Worked through, the anvil (99) needs 8
            // ironingot, which is 16 ironore and 8 coal, which is 8 logs burned via 77.
            furnaceRecipes.Add(new ResourceRecipe(90, Resource.ironingot, 1).AddCost(Resource.ironore, 2).AddCost(Resource.coal, 1));
            furnaceRecipes.Add(new ResourceRecipe(91, Resource.cursedingot, 1).AddCost(Resource.cursedore, 2).AddCost(Resource.coal, 1));
            furnaceRecipes.Add(new ResourceRecipe(92, Resource.glass, 1).AddCost(Resource.sand, 3));
            furnaceRecipes.Add(new ResourceRecipe(93, Resource.flask, 1).AddCost(Resource.glass, 1));

            // Passes 2 per clay. Brickwall (102) takes 2 brick, so each wall costs one clay.
            furnaceRecipes.Add(new ResourceRecipe(94, Resource.brick, 2).AddCost(Resource.clay, 1));
            furnaceRecipes.Add(new ResourceRecipe(95, Resource.copperingot, 1).AddCost(Resource.copperore, 2).AddCost(Resource.coal, 1));
            furnaceRecipes.Add(new ResourceRecipe(96, Resource.azuriteingot, 1).AddCost(Resource.azuriteore, 2).AddCost(Resource.coal, 1));
            furnaceRecipes.Add(new ResourceRecipe(97, Resource.goldingot, 1).AddCost(Resource.goldore, 2).AddCost(Resource.coal, 1));

            // Jewelrymould comes from the oven list (187, 2 clay). GoldRing is in turn consumed by
            // poisonRing (151) and bloodRing (152).
            furnaceRecipes.Add(new ResourceRecipe(98, Resource.goldRing, 1).AddCost(Resource.goldingot, 2).AddCost(Resource.jewelrymould, 1));

			// WORKBENCH RECIPES
            workbenchRecipes.Add(new ResourceRecipe(99, Resource.anvil, 1).AddCost(Resource.ironingot, 8).AddCost(Resource.stonehammer, 1));
            // Consumes 3 stoneblock from the stone list, which is 6 rocks via 208.
            workbenchRecipes.Add(new ResourceRecipe(100, Resource.tribeSpawner, 1).AddCost(Resource.stoneblock, 3).AddCost(Resource.tribalfeather, 5));
            // Passes 2 fence pieces per log.
            workbenchRecipes.Add(new ResourceRecipe(101, Resource.fence, 2).AddCost(Resource.log, 1));
            workbenchRecipes.Add(new ResourceRecipe(102, Resource.brickwall, 1).AddCost(Resource.brick, 2));
            workbenchRecipes.Add(new ResourceRecipe(103, Resource.chest, 1).AddCost(Resource.plank, 6).AddCost(Resource.ironingot, 1));
            workbenchRecipes.Add(new ArmourRecipe(104, Resource.tackleBox).AddCost(Resource.plank, 5).AddCost(Resource.worm, 5));
			workbenchRecipes.Add(new ResourceRecipe(105, Resource.mill, 1).AddCost(Resource.roundstone, 2).AddCost(Resource.smoothstick, 1));
            // Egg, leaves and plank are all consumed here. Plank comes from wood recipe 173.
            workbenchRecipes.Add(new ResourceRecipe(106, Resource.chickenSpawner, 1).AddCost(Resource.plank, 10).AddCost(Resource.leaves, 3).AddCost(Resource.egg, 3));
            
            // Plank (173) passes 2 per log, so one log covers two bowshafts.
            workbenchRecipes.Add(new ResourceRecipe(107, Resource.bowshaft, 1).AddCost(Resource.plank, 1));

            workbenchRecipes.Add(new ArmourRecipe(108, Resource.woodhelm).AddCost(Resource.log, 10).AddCost(Resource.twine, 2));
            workbenchRecipes.Add(new ArmourRecipe(109, Resource.skullhelm).AddCost(Resource.bone, 15));

            // WEAPON RECIPES
            workbenchRecipes.Add(new WeaponRecipe(110, Resource.boneclub).AddCost(Resource.bone, 10).AddCost(Resource.twine, 1));

            // BOXES
            workbenchRecipes.Add(new ResourceRecipe(111, Resource.smallcrate, 1).AddCost(Resource.plank, 4).AddCost(Resource.twine, 1));
            // Crate uses the same twine as smallcrate but 2 more planks.
            workbenchRecipes.Add(new ResourceRecipe(112, Resource.crate, 1).AddCost(Resource.plank, 6).AddCost(Resource.twine, 1));

            // STICK STUFF RECIPES
            workbenchRecipes.Add(new ResourceRecipe(113, Resource.stickfence, 4).AddCost(Resource.stick, 2).AddCost(Resource.twine, 1));

            // BUILDING RECIPES
            workbenchRecipes.Add(new ResourceRecipe(114, Resource.bookcase, 1).AddCost(Resource.plank, 2).AddCost(Resource.book, 1));
            workbenchRecipes.Add(new ResourceRecipe(115, Resource.glasslens, 1).AddCost(Resource.glass, 3).AddCost(Resource.ironingot, 1));
            workbenchRecipes.Add(new ResourceRecipe(116, Resource.stairs, 1).AddCost(Resource.plank, 10));
            // Consumes a finished anvil (99) along with 4 soulorb and 20 bone. The resulting
            // boneanvil is the station name of the last list filled in this constructor.
            workbenchRecipes.Add(new ResourceRecipe(117, Resource.boneanvil, 1).AddCost(Resource.anvil, 1).AddCost(Resource.soulorb, 4).AddCost(Resource.bone, 20));
            // Consumes a wooden stairs (116, 10 plank) plus 5 ingots; goldstairs below repeats the
            // pattern with gold.
            workbenchRecipes.Add(new ResourceRecipe(118, Resource.ironstairs, 1).AddCost(Resource.stairs, 1).AddCost(Resource.ironingot, 5));
            workbenchRecipes.Add(new ResourceRecipe(119, Resource.goldstairs, 1).AddCost(Resource.stairs, 1).AddCost(Resource.goldingot, 5));
            workbenchRecipes.Add(new ResourceRecipe(120, Resource.wooddoor, 1).AddCost(Resource.plank, 4).AddCost(Resource.ironingot, 1));

			// RESOURCE RECIPES
			recipes.Add(new ResourceRecipe(121, Resource.copperArrow, 5).AddCost(Resource.woodArrow, 5).AddCost(Resource.copperingot, 1));
            // These four metal arrows go into the general recipes list, not the anvil list. They
            // end up at indexes 71 to 74 of _ALL_RECIPES.
            recipes.Add(new ResourceRecipe(122, Resource.ironArrow, 5).AddCost(Resource.woodArrow, 5).AddCost(Resource.ironingot, 1));
            recipes.Add(new ResourceRecipe(123, Resource.goldArrow, 5).AddCost(Resource.woodArrow, 5).AddCost(Resource.goldingot, 1));
            recipes.Add(new ResourceRecipe(124, Resource.azuriteArrow, 5).AddCost(Resource.woodArrow, 5).AddCost(Resource.azuriteingot, 1));

            // REQUIRE ANVIL RECIPES

			// ARMOUR RECIPES
            anvilRecipes.Add(new ArmourRecipe(125, Resource.ironPlate).AddCost(Resource.ironingot, 3));
            // Plates take 3 ingots; crowns and helms in the next lines take 6.
            anvilRecipes.Add(new ArmourRecipe(126, Resource.goldPlate).AddCost(Resource.goldingot, 3));
            anvilRecipes.Add(new ArmourRecipe(127, Resource.goldCrown).AddCost(Resource.goldingot, 6));
            anvilRecipes.Add(new ArmourRecipe(128, Resource.goldWingHelm).AddCost(Resource.goldingot, 6));
            anvilRecipes.Add(new ArmourRecipe(129, Resource.azuritehelm).AddCost(Resource.azuriteingot, 6));
            anvilRecipes.Add(new ArmourRecipe(130, Resource.cursedHelm).AddCost(Resource.cursedingot, 6).AddCost(Resource.bone, 10));

            // WEAPON RECIPES
            anvilRecipes.Add(new ResourceRecipe(131, Resource.azuBlade, 1).AddCost(Resource.azuriteingot, 4));
            // Consumes the simplerod made by recipe 26, so that rod must exist first.
            anvilRecipes.Add(new ResourceRecipe(132, Resource.ironfishingrod, 1).AddCost(Resource.simplerod, 1).AddCost(Resource.ironingot, 1));

            // TOOL RECIPES
            anvilRecipes.Add(new ToolRecipe(133, Resource.azuAxe).AddCost(Resource.smoothstick, 1).AddCost(Resource.azuriteingot, 4).AddCost(Resource.twine, 1));
            // Metal tool costs follow a tier pattern. Azurite and gold take 4 ingots for axe, pick
            // and shovel and 3 for the hoe. Iron and copper take 3 and 2. Cursed takes 3, except
            // the pick at 4.
            anvilRecipes.Add(new ToolRecipe(134, Resource.azuPick).AddCost(Resource.smoothstick, 1).AddCost(Resource.azuriteingot, 4).AddCost(Resource.twine, 1));
            anvilRecipes.Add(new ToolRecipe(135, Resource.azuShovel).AddCost(Resource.smoothstick, 1).AddCost(Resource.azuriteingot, 4).AddCost(Resource.twine, 1));
            anvilRecipes.Add(new ToolRecipe(136, Resource.azuHoe).AddCost(Resource.smoothstick, 1).AddCost(Resource.azuriteingot, 3).AddCost(Resource.twine, 1));
            anvilRecipes.Add(new ToolRecipe(137, Resource.goldAxe).AddCost(Resource.smoothstick, 1).AddCost(Resource.goldingot, 4).AddCost(Resource.twine, 1));
            anvilRecipes.Add(new ToolRecipe(138, Resource.goldPick).AddCost(Resource.smoothstick, 1).AddCost(Resource.goldingot, 4).AddCost(Resource.twine, 1));
            anvilRecipes.Add(new ToolRecipe(139, Resource.goldShovel).AddCost(Resource.smoothstick, 1).AddCost(Resource.goldingot, 4).AddCost(Resource.twine, 1));
            anvilRecipes.Add(new ToolRecipe(140, Resource.goldHoe).AddCost(Resource.smoothstick, 1).AddCost(Resource.goldingot, 3).AddCost(Resource.twine, 1));
            // Worked through, this axe needs 3 ironingot, which is 6 ironore and 3 coal, plus one
            // smoothstick and one twine.
            anvilRecipes.Add(new ToolRecipe(141, Resource.ironaxe).AddCost(Resource.smoothstick, 1).AddCost(Resource.ironingot, 3).AddCost(Resource.twine, 1));
            anvilRecipes.Add(new ToolRecipe(142, Resource.ironpick).AddCost(Resource.smoothstick, 1).AddCost(Resource.ironingot, 3).AddCost(Resource.twine, 1));
            anvilRecipes.Add(new ToolRecipe(143, Resource.ironshovel).AddCost(Resource.smoothstick, 1).AddCost(Resource.ironingot, 3).AddCost(Resource.twine, 1));
            anvilRecipes.Add(new ToolRecipe(144, Resource.ironhoe).AddCost(Resource.smoothstick, 1).AddCost(Resource.ironingot, 2).AddCost(Resource.twine, 1));

            anvilRecipes.Add(new ToolRecipe(145, Resource.copperaxe).AddCost(Resource.copperingot, 3).AddCost(Resource.smoothstick, 1).AddCost(Resource.twine, 1));
            anvilRecipes.Add(new ToolRecipe(146, Resource.copperpick).AddCost(Resource.copperingot, 3).AddCost(Resource.smoothstick, 1).AddCost(Resource.twine, 1));
            anvilRecipes.Add(new ToolRecipe(147, Resource.coppershovel).AddCost(Resource.copperingot, 3).AddCost(Resource.smoothstick, 1).AddCost(Resource.twine, 1));
            anvilRecipes.Add(new ToolRecipe(148, Resource.copperhoe).AddCost(Resource.copperingot, 2).AddCost(Resource.smoothstick, 1).AddCost(Resource.twine, 1));

			// ARMOUR RECIPES
            anvilRecipes.Add(new ArmourRecipe(149, Resource.ironhelm).AddCost(Resource.ironingot, 8));
            // Takes 10 copperingot, 2 more than the iron helm above.
            anvilRecipes.Add(new ArmourRecipe(150, Resource.copperhelm).AddCost(Resource.copperingot, 10));

            // PoisonStone comes from the gem list (214: 1 cutEmerald and 2 venomSac). BloodStone
            // (215) also needs 2 potionheal from the potion list.
            anvilRecipes.Add(new ArmourRecipe(151, Resource.poisonRing).AddCost(Resource.goldRing, 1).AddCost(Resource.poisonStone, 1));
            anvilRecipes.Add(new ArmourRecipe(152, Resource.bloodRing).AddCost(Resource.goldRing, 1).AddCost(Resource.bloodStone, 1));

			// RESOURCE RECIPES
            anvilRecipes.Add(new ResourceRecipe(153, Resource.ironblade, 1).AddCost(Resource.ironingot, 4));
            anvilRecipes.Add(new ResourceRecipe(154, Resource.goldblade, 1).AddCost(Resource.goldingot, 4));
            anvilRecipes.Add(new ResourceRecipe(155, Resource.cursedblade, 1).AddCost(Resource.cursedingot, 4));
            anvilRecipes.Add(new ResourceRecipe(156, Resource.ironspearhead, 1).AddCost(Resource.ironingot, 2));

			// CURSED TOOLS
            anvilRecipes.Add(new ToolRecipe(157, Resource.cursedaxe).AddCost(Resource.cursedingot, 3).AddCost(Resource.smoothstick, 1).AddCost(Resource.twine, 1));
            anvilRecipes.Add(new ToolRecipe(158, Resource.cursedpick).AddCost(Resource.cursedingot, 4).AddCost(Resource.smoothstick, 1).AddCost(Resource.twine, 1));
            anvilRecipes.Add(new ToolRecipe(159, Resource.cursedshovel).AddCost(Resource.cursedingot, 3).AddCost(Resource.smoothstick, 1).AddCost(Resource.twine, 1));
            anvilRecipes.Add(new ToolRecipe(160, Resource.cursedhoe).AddCost(Resource.cursedingot, 3).AddCost(Resource.smoothstick, 1).AddCost(Resource.twine, 1));

			// ARMOUR RECIPE
            anvilRecipes.Add(new ArmourRecipe(161, Resource.spiderhelm).AddCost(Resource.web, 20).AddCost(Resource.spiderfang, 15));

			// WEAPON RECIPE
            anvilRecipes.Add(new WeaponRecipe(162, Resource.spiderStaff).AddCost(Resource.web, 15).AddCost(Resource.spiderfang, 15).AddCost(Resource.smoothstick, 1));

			// RESOURCE RECIPES
			anvilRecipes.Add(new ResourceRecipe(163, Resource.copperblade, 1).AddCost(Resource.copperingot, 3));
            // Consumed whole by cookcauldron (48).
            anvilRecipes.Add(new ResourceRecipe(164, Resource.cauldron, 1).AddCost(Resource.ironingot, 5));
            anvilRecipes.Add(new ResourceRecipe(165, Resource.cleaver, 1).AddCost(Resource.ironingot, 1).AddCost(Resource.smoothstick, 1));

			// WEAPON RECIPES
            anvilRecipes.Add(new WeaponRecipe(166, Resource.sapphireStaff).AddCost(Resource.smoothstick, 1).AddCost(Resource.twine, 1).AddCost(Resource.cutsapphire, 3));
            // Each staff needs 3 cut gems from gemRecipes (210 to 213), one raw gem apiece.
            anvilRecipes.Add(new WeaponRecipe(167, Resource.rubyStaff).AddCost(Resource.smoothstick, 1).AddCost(Resource.twine, 1).AddCost(Resource.cutRuby, 3));
            anvilRecipes.Add(new WeaponRecipe(168, Resource.emeraldStaff).AddCost(Resource.smoothstick, 1).AddCost(Resource.twine, 1).AddCost(Resource.cutEmerald, 3));
            anvilRecipes.Add(new WeaponRecipe(169, Resource.amberStaff).AddCost(Resource.smoothstick, 1).AddCost(Resource.twine, 1).AddCost(Resource.cutAmber, 3));
            anvilRecipes.Add(new WeaponRecipe(170, Resource.spiderSword).AddCost(Resource.swordhilt, 1).AddCost(Resource.web, 12).AddCost(Resource.spiderfang, 10));

            // ARMOUR RECIPES
            anvilRecipes.Add(new ArmourRecipe(171, Resource.bootsiron).AddCost(Resource.ironingot, 3).AddCost(Resource.boots, 1));

            // WOODWORKING WORKBENCH RECIPES
            woodRecipes.Add(new ResourceRecipe(172, Resource.smoothstick, 1).AddCost(Resource.stick, 1));
            // Passes 2 planks per log. Combined with recipe 177 (2 smoothstick per plank), one log
            // gives 4 smoothsticks by this route, against one per stick via 172.
            woodRecipes.Add(new ResourceRecipe(173, Resource.plank, 2).AddCost(Resource.log, 1));
            woodRecipes.Add(new ResourceRecipe(174, Resource.woodenwall, 1).AddCost(Resource.plank, 1));
            woodRecipes.Add(new ResourceRecipe(175, Resource.woodfloor, 3).AddCost(Resource.plank, 1));
            woodRecipes.Add(new ResourceRecipe(176, Resource.swordhilt, 1).AddCost(Resource.smoothstick, 2));
            // The second smoothstick recipe. Its result matches 172, but its id is different.
            woodRecipes.Add(new ResourceRecipe(177, Resource.smoothstick, 2).AddCost(Resource.plank, 1));
            woodRecipes.Add(new ResourceRecipe(178, Resource.woodenwheel, 1).AddCost(Resource.log, 2));
            // Converts one log into 2 sticks, the reverse direction of no other recipe here.
            woodRecipes.Add(new ResourceRecipe(179, Resource.stick, 2).AddCost(Resource.log, 1));
            woodRecipes.Add(new ResourceRecipe(180, Resource.rollingpin, 1).AddCost(Resource.plank, 1));
            woodRecipes.Add(new ResourceRecipe(181, Resource.woodenbowl, 2).AddCost(Resource.log, 1));

            // MILL RECIPES
            millRecipes.Add(new ResourceRecipe(182, Resource.flour, 1).AddCost(Resource.wheat, 2));
            millRecipes.Add(new ResourceRecipe(183, Resource.fibers, 1).AddCost(Resource.sugarcane, 1));
            // Takes the same sugarcane as the line above and differs only in result.
            millRecipes.Add(new ResourceRecipe(184, Resource.bagasse, 1).AddCost(Resource.sugarcane, 1));
            // Book (42) needs 3 paper, which is 3 bagasse, which is 3 sugarcane.
            millRecipes.Add(new ResourceRecipe(185, Resource.paper, 1).AddCost(Resource.bagasse, 1));

            // OVEN RECIPES
            ovenRecipes.Add(new ResourceRecipe(186, Resource.bread, 1).AddCost(Resource.dough, 1));
            // Takes 2 clay. Its only use here is goldRing (98).
            ovenRecipes.Add(new ResourceRecipe(187, Resource.jewelrymould, 1).AddCost(Resource.clay, 2));
            // Rolleddough (226) comes from one dough, and tomatopuree (225) from 3 tomatoes. This
            // entry passes 4.
            ovenRecipes.Add(new ResourceRecipe(188, Resource.pizza, 4).AddCost(Resource.rolleddough, 1).AddCost(Resource.tomatopuree, 1));

            // TAILOR WORKBENCH
            tailorRecipes.Add(new ResourceRecipe(189, Resource.fabric, 1).AddCost(Resource.wool, 1));
            // The second fabric recipe, taking 5 web instead of the wool used by 189.
            tailorRecipes.Add(new ResourceRecipe(190, Resource.fabric, 1).AddCost(Resource.web, 5));

            tailorRecipes.Add(new ResourceRecipe(191, Resource.thread, 1).AddCost(Resource.twine, 1));
            // The third twine recipe. It passes 3 per wool, against 1 for recipes 20 and 66.
            tailorRecipes.Add(new ResourceRecipe(192, Resource.twine, 3).AddCost(Resource.wool, 1));

            // Leather comes from the tanning list (224, one pelt), and thread from 191 (one
            // twine).
            tailorRecipes.Add(new ArmourRecipe(193, Resource.leatherhelm).AddCost(Resource.leather, 4).AddCost(Resource.thread, 1));
            tailorRecipes.Add(new ArmourRecipe(194, Resource.hood).AddCost(Resource.fabric, 4).AddCost(Resource.thread, 1));
			tailorRecipes.Add(new ResourceRecipe(195, Resource.sack, 1).AddCost(Resource.fabric, 2).AddCost(Resource.thread, 1));

			tailorRecipes.Add(new ArmourRecipe(196, Resource.anglerhat).AddCost(Resource.fabric, 4).AddCost(Resource.thread, 1));
            tailorRecipes.Add(new ArmourRecipe(197, Resource.woodsmanhat).AddCost(Resource.fabric, 4).AddCost(Resource.thread, 1).AddCost(Resource.feather, 1));
            tailorRecipes.Add(new ArmourRecipe(198, Resource.quiver).AddCost(Resource.leather, 4).AddCost(Resource.thread, 1).AddCost(Resource.woodArrow, 5));

            // These four hoods go into the general recipes list despite sitting among tailor
            // entries. They land at indexes 75 to 78 of _ALL_RECIPES.
            recipes.Add(new ArmourRecipe(199, Resource.azurehood).AddCost(Resource.fabric, 4).AddCost(Resource.cutsapphire, 3).AddCost(Resource.thread, 1));
            recipes.Add(new ArmourRecipe(200, Resource.crimsonhood).AddCost(Resource.fabric, 4).AddCost(Resource.cutRuby, 3)    .AddCost(Resource.thread, 1));
            recipes.Add(new ArmourRecipe(201, Resource.jadehood).AddCost(Resource.fabric, 4).AddCost(Resource.cutEmerald, 3)    .AddCost(Resource.thread, 1));
            recipes.Add(new ArmourRecipe(202, Resource.amberhood).AddCost(Resource.fabric, 4).AddCost(Resource.cutAmber, 3)    .AddCost(Resource.thread, 1));

			// STONE THINGS
            stoneRecipes.Add(new ResourceRecipe(203, Resource.roundstone, 1).AddCost(Resource.rocks, 3));
            // Passes 3 gravel per rock.
            stoneRecipes.Add(new ResourceRecipe(204, Resource.gravel, 3).AddCost(Resource.rocks, 1));
            stoneRecipes.Add(new ResourceRecipe(205, Resource.mortar, 1).AddCost(Resource.rocks, 3));
            stoneRecipes.Add(new ResourceRecipe(206, Resource.stonewall, 1).AddCost(Resource.stoneblock, 1));
            stoneRecipes.Add(new ResourceRecipe(207, Resource.stonefloor, 3).AddCost(Resource.stoneblock, 1));
            // Two rocks make one stoneblock. Stonewall (206) takes one block, and stonefloor (207)
            // passes 3 per block.
            stoneRecipes.Add(new ResourceRecipe(208, Resource.stoneblock, 1).AddCost(Resource.rocks, 2));
            stoneRecipes.Add(new ResourceRecipe(209, Resource.sharpstone, 1).AddCost(Resource.rocks, 1));

			// GEMS
            gemRecipes.Add(new ResourceRecipe(210, Resource.cutsapphire, 1).AddCost(Resource.rawsapphire, 1));
            // The four cuts are one-to-one from their raw gem.
            gemRecipes.Add(new ResourceRecipe(211, Resource.cutRuby, 1).AddCost(Resource.rawRuby, 1));
            gemRecipes.Add(new ResourceRecipe(212, Resource.cutEmerald, 1).AddCost(Resource.rawEmerald, 1));
            gemRecipes.Add(new ResourceRecipe(213, Resource.cutAmber, 1).AddCost(Resource.rawAmber, 1));

            gemRecipes.Add(new ResourceRecipe(214, Resource.poisonStone, 1).AddCost(Resource.cutEmerald, 1).AddCost(Resource.venomSac, 2));
            // Consumes 2 potionheal, linking the gem list to the potion list.
            gemRecipes.Add(new ResourceRecipe(215, Resource.bloodStone, 1).AddCost(Resource.cutRuby, 1).AddCost(Resource.potionheal, 2));

			// POTIONS
            potionRecipes.Add(new ResourceRecipe(216, Resource.potionheal, 1).AddCost(Resource.flask, 1).AddCost(Resource.mushroom, 1).AddCost(Resource.leaves, 2));
            // The second potionheal recipe, using glowShroom where 216 uses mushroom.
            potionRecipes.Add(new ResourceRecipe(217, Resource.potionheal, 1).AddCost(Resource.flask, 1).AddCost(Resource.glowShroom, 1).AddCost(Resource.leaves, 2));
            potionRecipes.Add(new ResourceRecipe(218, Resource.potionlight, 1).AddCost(Resource.flask, 1).AddCost(Resource.glowbulb, 2).AddCost(Resource.leaves, 2));
            potionRecipes.Add(new ResourceRecipe(219, Resource.potionenergy, 1).AddCost(Resource.flask, 1).AddCost(Resource.sugar, 1).AddCost(Resource.leaves, 2));
            potionRecipes.Add(new ResourceRecipe(220, Resource.potionspeed, 1).AddCost(Resource.flask, 1).AddCost(Resource.feather, 2).AddCost(Resource.leaves, 2));

            potionRecipes.Add(new ResourceRecipe(221, Resource.poisonElixir, 1).AddCost(Resource.flask, 1).AddCost(Resource.venomSac, 1));
            // Takes raw ironore rather than an ingot.
            potionRecipes.Add(new ResourceRecipe(222, Resource.defenceElixir, 1).AddCost(Resource.flask, 1).AddCost(Resource.ironore, 2));

			// COOK CAULDRON
            cookCauldronRecipes.Add(new ResourceRecipe(223, Resource.stew, 1).AddCost(Resource.woodenbowl, 1).AddCost(Resource.carrot, 1).AddCost(Resource.rawmeat, 1));

            // TANNING RACK
            tanningRecipes.Add(new ResourceRecipe(224, Resource.leather, 1).AddCost(Resource.pelt, 1));

            // KITCHEN WORKBENCH
            kitchenRecipes.Add(new ResourceRecipe(225, Resource.tomatopuree, 1).AddCost(Resource.tomato, 3));
            // Consumes one dough (45) and is consumed by pizza (188).
            kitchenRecipes.Add(new ResourceRecipe(226, Resource.rolleddough, 1).AddCost(Resource.dough, 1));

			// BONE ANVIL RECIPES
            boneAnvilRecipes.Add(new ResourceRecipe(227, Resource.boneingot, 1).AddCost(Resource.bone, 10).AddCost(Resource.soulorb, 1));
            // BoneIngot (227) costs 10 bone and 1 soulorb. Recipe 1 (cursedshortsword) needs a
            // bonehilt, so it depends on this last list.
            boneAnvilRecipes.Add(new ResourceRecipe(228, Resource.bonehilt, 1).AddCost(Resource.boneingot, 1));
            boneAnvilRecipes.Add(new ResourceRecipe(229, Resource.bonebowshaft, 1).AddCost(Resource.boneingot, 3));
            // The same shape as the metal arrows, doubled: 10 woodArrow and 1 boneingot, passing
            // 10.
            boneAnvilRecipes.Add(new ResourceRecipe(230, Resource.boneArrow, 10).AddCost(Resource.woodArrow, 10).AddCost(Resource.boneingot, 1));

			// ALL RECIPES
			Recipe.TrimRecipeArray();

			// Recipe.TrimRecipeArray is called after the last recipe is constructed and before
			// this merge. The merge order is general, fire, block, workbench, anvil, furnace, then
			// the rest. _ALL_RECIPES is therefore ordered by list first and insertion second, not
			// by id: furnace ids 90 to 98 land after all anvil entries.
			_ALL_RECIPES.AddRange (recipes);
			_ALL_RECIPES.AddRange (fireRecipes);
			_ALL_RECIPES.AddRange (blockRecipes);
			_ALL_RECIPES.AddRange (workbenchRecipes);
			_ALL_RECIPES.AddRange (anvilRecipes);
			_ALL_RECIPES.AddRange (furnaceRecipes);
			_ALL_RECIPES.AddRange (woodRecipes);
			_ALL_RECIPES.AddRange (tailorRecipes);
			_ALL_RECIPES.AddRange (ovenRecipes);
			_ALL_RECIPES.AddRange (millRecipes);
			_ALL_RECIPES.AddRange (stoneRecipes);
			_ALL_RECIPES.AddRange (gemRecipes);
			_ALL_RECIPES.AddRange (kitchenRecipes);
			_ALL_RECIPES.AddRange (potionRecipes);
			_ALL_RECIPES.AddRange (cookCauldronRecipes);
			_ALL_RECIPES.AddRange (tanningRecipes);
			_ALL_RECIPES.AddRange (boneAnvilRecipes);
			// With the lists as filled in this constructor, the merge yields 230 entries. The
			// largest shares are recipes (79), anvilRecipes (47), workbenchRecipes (22) and
			// fireRecipes (17).
			_ALL_RECIPES.AddRange (boneTableRecipes);
        }
	}
}
