/*
 * Builds the game's item catalogue. Each item field constructs a Resource or one of its
 * subclasses, and the single base constructor files the new object into the shared resources array
 * at the index given by its number, so any item can be found by that number. Static field
 * initializers run top to bottom. The tile-id arrays and the registry therefore come first, and
 * items that take other items as arguments come after those items. SetInfo returns the same
 * instance, so each declaration configures its item in one expression. The virtual members give
 * plain materials their default behaviour: no tile interaction, a fixed category string, and a
 * tooltip section built from the description.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using SurvivalGame.TileEngine;
using ForsakenIsleAlpha.Items;
using ForsakenIsleAlpha.Items.Resources;
using SurvivalGame.Items.Resources;
using SurvivalGame.StatusEffects;
using SurvivalGame.Entities.Projectiles;

namespace SurvivalGame.Items
{
    /// <summary>
    /// Serves both as the base item type and as its own registry. The class has only one
    /// constructor, so every subclass instance also runs it and is entered into resources.
    /// </summary>
    public class Resource
    {
        /// <summary>
        /// Tile ids accepted as ground by most placeable furniture, walls, stations, spawners and
        /// stairs, passed as the trailing constructor argument. It must stay above the first item
        /// that uses it, because static initializers run in textual order and an earlier item would
        /// receive null instead of the array.
        /// </summary>
        private static int[] FLOORS = { Tile.CLAY, Tile.GRASS, Tile.DIRT, Tile.SAND, Tile.GRAVEL, Tile.WOODFLOOR, Tile.LEAFDIRT, Tile.STONEFLOOR, Tile.CRYPTFLOOR, Tile.CAVEFLOOR, Tile.ROCKFLOOR, Tile.BONEFLOOR, Tile.GRASSGRAY, Tile.DARKDIRT, Tile.GSWAMPSAND, Tile.HELLDLAVA, Tile.HELLFLOOR, Tile.REDCARPET, Tile.STONEFLOORTILED };
        /// <summary>
        /// Tile ids handed to sand, dirt and mud as their placement targets. It follows the same
        /// ordering rule as FLOORS: it must be initialized before those items are constructed.
        /// </summary>
        private static int[] HOLES = { Tile.HOLE, Tile.WATER, Tile.TEMPLEWATER, Tile.CRYPTWATER, Tile.CAVEHOLE, Tile.GSWAMPWATER };

        /// <summary>
        /// Registry indexed by item number and filled as a side effect of construction. Valid
        /// numbers are 0 to 510. A number of 511 or more throws IndexOutOfRangeException inside
        /// static initialization, which callers see as a TypeInitializationException on first use
        /// of Resource. Numbers no item claims stay null, so lookups must expect null. This field
        /// must be declared above every item field, or the constructor would index a null array.
        /// </summary>
        public static Resource[] resources = new Resource[511];

        /// <summary>
        /// Plain materials carry only a name and a number. Stick, built with 0, ends up in
        /// resources[0].
        /// </summary>
        public static Resource stick = new Resource("树枝", 0);
        public static Resource plank = new Resource("木板", 1);
        public static Resource log = new Resource("原木", 2);
        public static Resource fibers = new Resource("纤维", 3);
        public static Resource twine = new Resource("细绳", 4);
        public static Resource wheat = new Resource("小麦", 5);
        /// <summary>
        /// SetInfo runs on the new PlaceableResource and returns that same object, so the field
        /// holds the placeable instance even though the expression is typed as Resource.
        /// </summary>
        public static Resource carrotseed = new PlaceableResource("胡萝卜种子", 6, Tile.CARROTSAP, Tile.FARMLAND).SetInfo("可在耕过的泥土上种植");
        public static Resource grassSeed = new PlaceableResource("草种子", 7, Tile.GRASS, Tile.DIRT, Tile.FARMLAND).SetInfo("可在耕过的泥土上种植");
        public static Resource wheatseed = new PlaceableResource("谷物", 8, Tile.WHEATSAP, Tile.FARMLAND).SetInfo("可在耕过的泥土上种植");
        /// <summary>
        /// StatusEffect ids are read while Resource's static initializer is running, so
        /// StatusEffect's own static fields are initialized at this point if nothing touched them
        /// before.
        /// </summary>
        public static Resource bandage = new ConsumableResource("绷带", 9).AddCure(StatusEffect.bleed.id).AddEffect(StatusEffect.regen.id, 10).AddHeal(5);

        public static Resource flint = new Resource("燧石", 10);
        public static Resource clay = new Resource("粘土", 11);
        public static Resource cookedberry = new ConsumableResource("烤浆果", 12).AddHunger(8);
        public static Resource rocks = new Resource("岩石", 13);
        /// <summary>
        /// Sand, dirt and mud use HOLES, while water and gravel list their target tiles inline.
        /// Both forms end up as the trailing constructor argument.
        /// </summary>
        public static Resource sand = new PlaceableResource("沙子", 14, Tile.SAND, HOLES);
        public static Resource dirt = new PlaceableResource("污泥", 15, Tile.DIRT, HOLES);
        public static Resource flour = new Resource("面粉", 16);
        public static Resource bread = new ConsumableResource("面包", 17).AddHunger(15);
        public static Resource water = new PlaceableResource("水", 18, Tile.WATER, Tile.HOLE);
        /// <summary>
        /// The number, not the position in the file, chooses the registry slot: gravel is declared
        /// between items 18 and 19 yet is stored in resources[51]. Numbers must be unique. A later
        /// item with the same number overwrites the slot, and the earlier field then still holds
        /// its object but can no longer be reached by number.
        /// </summary>
        public static Resource gravel = new PlaceableResource("沙石", 51, Tile.GRAVEL, Tile.HOLE, Tile.DIRT, Tile.GRASS);
        public static Resource berrybush = new PlaceableResource("浆果", 19, Tile.BERRYSAP, Tile.GRASS, Tile.DIRT);

        /// <summary>
        /// In tool entries, the name and number are followed by further numeric settings and a
        /// ToolType. How those numbers are used is decided by ToolResource.
        /// </summary>
        public static Resource flintaxe = new ToolResource("石斧", 20, 1, 125, 1, ToolType.axe);
        public static Resource flinthoe = new ToolResource("石锄", 21, 1, 100, 4, ToolType.hoe);
        public static Resource flintshovel = new ToolResource("石铲", 22, 1, 100, 3, ToolType.shovel);
        public static Resource flintpick = new ToolResource("石镐", 23, 1, 100, 2, ToolType.pick);

        /// <summary>
        /// In weapon entries, the name and number come first and a label string comes last. The
        /// same few labels recur for weapons of the same kind.
        /// </summary>
        public static Resource woodsword = new WeaponResource("木剑", 24, 1, 3, 0.3f, 5, Projectile.melee, 5, "近战");
        public static Resource flintspear = new WeaponResource("石矛", 25, 2, 3, 0.25f, 6, Projectile.melee, 3, "近战");

        public static Resource stonehammer = new Resource("榔头", 26);
        public static Resource cleaver = new Resource("菜刀", 27);
        public static Resource ironhoe = new ToolResource("铁锄", 28, 2, 200, 17, ToolType.hoe);

        /// <summary>
        /// Light sources, stations and containers are all placed through FLOORS, so they can go on
        /// any tile listed there and nowhere else that array excludes.
        /// </summary>
        public static Resource torch = new PlaceableResource("火把", 29, Tile.TORCH, FLOORS);
        public static Resource campfire = new PlaceableResource("篝火", 30, Tile.CAMPFIRE, FLOORS).SetInfo("一个临时的篝火");
        public static Resource firepit = new PlaceableResource("营火", 31, Tile.FIREPIT, FLOORS).SetInfo("一个永久的营火，可以烹饪");
        public static Resource fence = new PlaceableResource("篱笆", 32, Tile.WOODFENCE, FLOORS);

        public static Resource unlitTorch = new Resource("未燃火把", 33);
        public static Resource smallcrate = new PlaceableResource("小箱子", 34, Tile.SMALLCRATE, FLOORS).SetInfo("8个位置的容器");
        public static Resource workbench = new PlaceableResource("工作台", 35, Tile.WORKBENCH, FLOORS).SetInfo("基本的合成台");
        public static Resource anvil = new PlaceableResource("铁毡", 36, Tile.ANVIL, FLOORS);
        public static Resource furnace = new PlaceableResource("熔炉", 37, Tile.FURNACE, FLOORS).SetInfo("用来熔炼金属锭");
        public static Resource crate = new PlaceableResource("箱子", 38, Tile.CRATE, FLOORS).SetInfo("12个位置的容器");

        public static Resource spinningwheel = new PlaceableResource("纺纱轮", 39, Tile.SPINNINGWHEEL, FLOORS);
        public static Resource smoothstick = new Resource("光滑的木棒", 40);
        public static Resource ironsword = new WeaponResource("铁剑", 42, 3, 7, 0.35f, 11, Projectile.melee, 5, "近战");
        public static Resource ironaxe = new ToolResource("铁斧", 43, 3, 300, 12, ToolType.axe);
        public static Resource ironshovel = new ToolResource("铁锹", 44, 3, 300, 13, ToolType.shovel);
        public static Resource machete = new ToolResource("弯刀", 45, 2, 300, 14, ToolType.knife).SetInfo("用来清除植物");
        public static Resource ironpick = new ToolResource("铁镐", 46, 3, 300, 15, ToolType.pick);

        public static Resource chisel = new Resource("凿子", 47);
        public static Resource oven = new PlaceableResource("烤炉", 48, Tile.OVEN, FLOORS);
        public static Resource lathe = new PlaceableResource("车床", 49, Tile.LATHE, FLOORS).SetInfo("高级木工工作台");
        public static Resource sandblock = new Resource("沙块", 50);
        public static Resource glass = new Resource("玻璃", 52);
        /// <summary>
        /// Wood floor narrows its targets to four outdoor tiles instead of the whole FLOORS list.
        /// </summary>
        public static Resource woodfloor = new PlaceableResource("木地板", 53, Tile.WOODFLOOR, Tile.GRASS, Tile.DIRT, Tile.SAND, Tile.GRAVEL);
        public static Resource dirtwall = new PlaceableResource("土墙", 54, Tile.DIRTWALL, FLOORS);
        public static Resource pizza = new ConsumableResource("披萨", 55).AddHunger(10);
        public static Resource brick = new Resource("砖块", 56);
        public static Resource brickwall = new PlaceableResource("砖墙", 57, Tile.BRICKWALL, FLOORS);
        public static Resource woodenwall = new PlaceableResource("木墙", 58, Tile.WOODWALL, FLOORS);
        public static Resource ladder = new Resource("梯子", 59);

        public static Resource coconut = new PlaceableResource("椰子", 60, Tile.TREESAP, Tile.GRASS, Tile.DIRT, Tile.SAND, Tile.LEAFDIRT);
        public static Resource coconutsplit = new ConsumableResource("刨开的椰子", 61).AddHunger(2);
        public static Resource carrot = new ConsumableResource("胡萝卜", 62).AddHunger(6);

        //64 65
        public static Resource mushroom = new ConsumableResource("蘑菇", 64).AddHunger(4);
        /// <summary>
        /// Raw and cooked foods use adjacent numbers here, but nothing in this class links them;
        /// each is an independent ConsumableResource.
        /// </summary>
        public static Resource mushroomcooked = new ConsumableResource("烤蘑菇", 65).AddHunger(8);
        public static Resource glowShroom = new PlaceableResource("发光蘑菇", 66, Tile.GSWAMPSHROOMLRG, FLOORS);

        public static Resource tribespear = new WeaponResource("部落矛", 67, 3, 4, 0.25f, 6, Projectile.melee, 3, "近战");
        //68
        public static Resource pineapple = new Resource("菠萝", 68);
        public static Resource rope = new RopeResource("粗绳子", 69).SetInfo("可以用来爬上爬下");
        public static Resource roastcarrot = new ConsumableResource("烤胡萝卜", 70).AddHunger(10);
        public static Resource mortar = new Resource("研钵", 71);

        public static Resource stew = new ConsumableResource("炖肉", 72).AddHunger(25);
        public static Resource shell = new Resource("贝壳", 73);
        public static Resource berry = new ConsumableResource("浆果", 74).AddHunger(4);
        public static Resource tomatoseeds = new PlaceableResource("番茄种子", 75, Tile.TOMATOSAP, Tile.FARMLAND);
        public static Resource tomato = new ConsumableResource("番茄", 76).AddHunger(4);

        /// <summary>
        /// Pineapple sapling is the only crop here that accepts dirt and grass as well as farmland.
        /// </summary>
        public static Resource pineapplesap = new PlaceableResource("菠萝苗", 77, Tile.PINEAPPLESAP, Tile.FARMLAND, Tile.DIRT, Tile.GRASS);
        public static Resource pineapplehalf = new ConsumableResource("切开的菠萝", 78).AddHunger(8);
        public static Resource woodenbowl = new Resource("木碗", 79);

        public static Resource coal = new Resource("煤", 80);
        public static Resource ironingot = new Resource("铁锭", 82);
        public static Resource copperingot = new Resource("铜锭", 83);
        public static Resource ironore = new Resource("铁矿石", 84);
        public static Resource copperore = new Resource("铜矿石", 85);

        public static Resource stonefloor = new PlaceableResource("石地板", 86, Tile.STONEFLOOR, FLOORS);
        public static Resource stonewall = new PlaceableResource("石墙", 87, Tile.STONEWALL, FLOORS);
        public static Resource masonblock = new PlaceableResource("石块", 88, Tile.MASONBLOCK, FLOORS);
        public static Resource mill = new PlaceableResource("石磨", 89, Tile.MILL, FLOORS).SetInfo("可以磨碎材料");
        
        //90
        public static Resource bone = new Resource("骨头", 90);
        public static Resource resin = new Resource("树脂", 91).SetInfo("易燃材料");
        public static Resource leaves = new Resource("树叶", 92);

        /// <summary>
        /// The filled bucket must be declared before the empty one, because the next line passes it
        /// as an argument. Swapping the two lines would hand null to TransformResource.
        /// </summary>
        public static Resource woodbucketwater = new Resource("水", 93);
        /// <summary>
        /// TransformResource receives the resulting item and a tile id, here the filled bucket and
        /// the water tile.
        /// </summary>
        public static Resource woodbucket = new TransformResource("木桶", 94, woodbucketwater, Tile.WATER).SetInfo("一个空木桶");
        /// <summary>
        /// Raw meat combines hunger with a poison effect, and cooked meat on the next line has
        /// hunger only. The same pattern repeats for chicken and spider meat.
        /// </summary>
        public static Resource rawmeat = new ConsumableResource("生肉", 95).AddHunger(6).AddEffect(StatusEffect.poison.id, 10);
        public static Resource cookedmeat = new ConsumableResource("熟肉", 96).AddHunger(14);
        public static Resource egg = new ConsumableResource("鸡蛋", 97).AddHunger(2);
        public static Resource wool = new Resource("羊毛", 98);
        //head armour
        public static Resource leatherhelm = new ArmourResource("皮革头盔", 100, 2, 20);
        public static Resource hood = new ArmourResource("兜帽", 101, 1, 21).AddNewStat(ItemStat.movement, 5);
        public static Resource ironhelm = new ArmourResource("铁头盔", 102, 4, 22).AddNewStat(ItemStat.melee, 2);
        public static Resource copperhelm = new ArmourResource("铜头盔", 103, 3, 23).AddNewStat(ItemStat.melee, 1);
        public static Resource woodhelm = new ArmourResource("木头面具", 104, 1, 24);
        public static Resource skullhelm = new ArmourResource("骷髅盔", 105, 2, 25);

        //106
        public static Resource jewelrymould = new Resource("宝石模具", 106);
        public static Resource fabric = new Resource("织物", 107);
        public static Resource roundstone = new Resource("圆石头", 108);
        public static Resource thread = new Resource("线", 110);
        public static Resource leather = new Resource("皮革", 111);
        public static Resource feather = new Resource("羽毛", 112);
        public static Resource rawchicken = new ConsumableResource("生鸡肉", 113).AddHunger(6).AddEffect(StatusEffect.poison.id, 15);
        public static Resource cookedchicken = new ConsumableResource("熟鸡肉", 114).AddHunger(12);

        //115
        public static Resource woodArrow = new AmmoResource("木箭", 115, 1, "arrow", Projectile.arrow).SetInfo("普通的箭");
        /// <summary>
        /// SetAmmoType takes a plain string that matches the literal used by the arrow AmmoResource
        /// entries. Blowpipe and the dart entries share "dart" in the same way. Because these are
        /// strings, a misspelling is not caught at compile time.
        /// </summary>
        public static Resource bow = new WeaponResource("弓箭", 116, 3, 3, 0.4f, 7, Projectile.arrow, 1, "远程").SetAmmoType("arrow");

        public static Resource swordhilt = new Resource("木剑柄", 117);
        public static Resource ashes = new Resource("灰烬", 118);
        public static Resource bowshaft = new Resource("弓臂", 119);

        /// <summary>
        /// Containers differ only in the tile they place and their info text; all use FLOORS as
        /// targets.
        /// </summary>
        public static Resource chest = new PlaceableResource("大箱子", 120, Tile.CHEST, FLOORS).SetInfo("20个位置的容器");

        //121 122
        public static Resource ironaxehead = new Resource("铁斧片", 121);
        public static Resource ironblade = new Resource("铁刀片", 122);
        public static Resource spidermeatraw = new ConsumableResource("生蜘蛛肉", 123).AddHunger(5).AddEffect(StatusEffect.poison.id, 15);
        public static Resource spidermeatcooked = new ConsumableResource("熟蜘蛛肉", 124).AddHunger(15);
        public static Resource flaxseeds = new PlaceableResource("亚麻种子", 125, Tile.FLAX, Tile.FARMLAND);
        public static Resource ironspear = new WeaponResource("铁矛", 126, 4, 67, 0.25f, 35, Projectile.melee, 3, "近战");
        //127
        public static Resource woodenwheel = new Resource("木轮子", 127);
        public static Resource ironspearhead = new Resource("铁矛尖", 128);
        public static Resource bowstring = new Resource("弓弦", 129);
        public static Resource skull = new PlaceableResource("骷髅", 130, Tile.SKULL, FLOORS);


        public static Resource book = new Resource("书记", 132);
        public static Resource paper = new Resource("纸张", 133);

        public static Resource boneclub = new WeaponResource("骨棒", 134, 2, 4, 0.35f, 16, Projectile.melee, 5, "近战");
        public static Resource ironchisel = new Resource("铁凿", 135);

        public static Resource glasslens = new Resource("玻璃透镜", 136);
        public static Resource gemcutter = new PlaceableResource("宝石切割台", 137, Tile.GEMCUTTER, FLOORS).SetInfo("用来切割原石");

        //special drops
        public static Resource root = new Resource("根茎", 138);
        public static Resource glowbulb = new Resource("发光的球茎", 139);

        public static Resource copperaxe = new ToolResource("铜斧", 140, 2, 200, 31, ToolType.axe);
        public static Resource copperpick = new ToolResource("铜镐", 141, 2, 200, 30, ToolType.pick);
        public static Resource coppershovel = new ToolResource("铜铲", 142, 2, 200, 32, ToolType.shovel);
        public static Resource coppersword = new WeaponResource("铜剑", 143, 2, 5, 0.3f, 33, Projectile.melee, 8, "近战");
        public static Resource copperhoe = new ToolResource("铜锄", 144, 2, 200, 34, ToolType.hoe);
        public static Resource clothbandage = new ConsumableResource("布绷带", 145).AddCure(StatusEffect.bleed.id).AddEffect(StatusEffect.regen.id, 15).AddHeal(15);

        /// <summary>
        /// Cauldron is a plain Resource carrying info text, whereas the cooking cauldron below it
        /// is placeable.
        /// </summary>
        public static Resource cauldron = new Resource("大锅", 146).SetInfo("一个空的大锅");
        public static Resource alchemytable = new PlaceableResource("炼金台", 147, Tile.ALCHEMYTABLE, FLOORS).SetInfo("用来合成药物和炼金药");
        public static Resource kitchen = new PlaceableResource("烹饪台", 148, Tile.KITCHEN, FLOORS).SetInfo("用来合成高级食物");
        public static Resource cookcauldron = new PlaceableResource("烹调的大锅", 149, Tile.COOKINGCAULDRON, FLOORS);
        public static Resource copperaxehead = new Resource("铜斧片", 150);
        public static Resource copperpickhead = new Resource("铜镐头", 151);
        public static Resource coppershovelhead = new Resource("铜铲头", 152);
        public static Resource copperblade = new Resource("铜刀片", 153);
        public static Resource copperhoehead = new Resource("铜锄头", 154);
        public static Resource rollingpin = new Resource("擀面杖", 155);
        public static Resource flask = new Resource("长颈瓶", 156).SetInfo("一个空瓶子");
        //158 - oil
        //157 - heal 25hp

        public static Resource potionheal = new HealResource("治疗药", 157, 25);

        /// <summary>
        /// Potion numbers run out of sequence (168, 159, 169). Each still lands in its own slot,
        /// because only the number decides placement.
        /// </summary>
        public static Resource potionlight = new ConsumableResource("照明药", 168).AddEffect(StatusEffect.light.id, 60);
        public static Resource potionenergy = new ConsumableResource("能量药", 159).AddEffect(StatusEffect.energyregen.id, 20);
        public static Resource potionspeed = new ConsumableResource("速度药", 169).AddEffect(StatusEffect.speed.id, 120);

        public static Resource oil = new Resource("油", 158);
        public static Resource bark = new Resource("鞣皮场", 165);

        public static Resource cutsapphire = new Resource("切割的蓝宝石", 160);
        public static Resource rawsapphire = new Resource("蓝宝石原石", 161).SetInfo("原始的宝石");

        public static Resource tribalfeather = new Resource("部落羽毛", 162);
        public static Resource firefly = new Resource("萤火虫", 163);
        public static Resource basket = new PlaceableResource("篮子", 164, Tile.STICKCHEST, FLOORS).SetInfo("4个位置的容器");
        /// <summary>
        /// Shell helmet uses the four-argument ArmourResource constructor like the other helmets,
        /// with its own numeric values.
        /// </summary>
        public static Resource shellhelm = new ArmourResource("贝壳头盔", 167, 21, 26);

        public static Resource pelt = new Resource("兽皮", 170);
        public static Resource flower = new PlaceableResource("花朵", 171, Tile.FLOWER, Tile.GRASS);
        public static Resource tanningrack = new PlaceableResource("鞣架", 172, Tile.TANNINGRACK, FLOORS).SetInfo("用来鞣制动物皮");
        public static Resource bagasse = new Resource("甘蔗渣", 173);
        public static Resource crudebox = new PlaceableResource("粗糙盒子", 175, Tile.BARKCHEST, FLOORS).SetInfo("6个位置的容器");
        public static Resource sugarcane = new Resource("甘蔗", 174);
        public static Resource sugar = new Resource("蔗糖", 176);
        public static Resource sack = new PlaceableResource("麻袋", 177, Tile.SACK, FLOORS);

        public static Resource claypot = new Resource("黏土坩埚", 180);

        public static Resource seaweed = new ConsumableResource("海藻", 181).AddHunger(5);
        public static Resource tomatopuree = new Resource("番茄酱", 182);
        public static Resource dough = new Resource("生面团", 183);
        public static Resource rolleddough = new Resource("擀过的面团", 184);
        /// <summary>
        /// Firefly jar uses the five-argument ArmourResource overload, like the quiver, glowshroom
        /// light and rings. AddNewStat is then applied to the result.
        /// </summary>
        public static Resource fireflyJar = new ArmourResource ("萤火虫罐", 185, 0, 0, 1).AddNewStat(ItemStat.light, 8);

        public static Resource glowbulbseeds = new PlaceableResource("发光种子", 186, Tile.GLOWBULB, Tile.FARMLAND);
        public static Resource stickfence = new PlaceableResource("栅栏", 188, Tile.STICKFENCE, FLOORS);
        public static Resource bee = new Resource("蜜蜂", 189);
        public static Resource stoneblock = new Resource("石块", 190);

        public static Resource bookcase = new PlaceableResource("书架", 191, Tile.BOOKCASE, FLOORS);
        public static Resource hedge = new PlaceableResource("树篱笆", 192, Tile.HEDGE, FLOORS);

        public static Resource phantomdust = new Resource("幽灵土", 193);
        /// <summary>
        /// Worm is consumed for a timed effect rather than hunger, through the same AddEffect call
        /// that potions use.
        /// </summary>
        public static Resource worm = new ConsumableResource("蚯蚓", 195).AddEffect(StatusEffect.fishing.id, 120);
        public static Resource simplerod = new FishingrodResource("鱼竿", 196);
        public static Resource snapper = new Resource("甲鱼", 200);
        public static Resource soldierfish = new Resource("鲷鱼", 201);
        public static Resource surgeonfish = new Resource("刺尾鱼", 202);
        public static Resource butterflyfish = new Resource("蝴蝶鱼", 203);
        public static Resource angelfish = new Resource("天使鱼", 204);
        public static Resource yellowtang = new Resource("黄鱼", 205);
        public static Resource doctorfish = new Resource("手刺尾鱼", 206);

        public static Resource ironfishingrod = new FishingrodResource("铁鱼竿", 207);

        public static Resource woodsmanhat = new ArmourResource("woodsman rod", 208, 1, 28).AddNewStat(ItemStat.ranged, 3);
        public static Resource anglerhat = new ArmourResource("angler hat", 209, 0, 27).AddNewStat(ItemStat.fishing, 5);
        public static Resource cookedsnapper = new ConsumableResource("熟甲鱼", 210).AddHunger(5);
        public static Resource cookedsoldierfish = new ConsumableResource("熟鲷鱼", 211).AddHunger(5);
        public static Resource cookedsurgeonfish = new ConsumableResource("熟刺尾鱼", 212).AddHunger(8);
        public static Resource cookedbutterflyfish = new ConsumableResource("熟蝴蝶鱼", 213).AddHunger(8);
        public static Resource cookedangelfish = new ConsumableResource("熟天使鱼", 214).AddHunger(8);
        public static Resource cookedyellowtang = new ConsumableResource("熟黄鱼", 215).AddHunger(8);
        public static Resource cookeddoctorfish = new ConsumableResource("熟手刺尾鱼", 216).AddHunger(8);

        //tier 220 v2 tools
        public static Resource stoneaxe = new ToolResource("石斧", 220, 1, 100, 41, ToolType.axe);
        public static Resource stonehoe = new ToolResource("石锄", 221, 1, 100, 44, ToolType.hoe);
        public static Resource stoneshovel = new ToolResource("石铲", 222, 1, 100, 43, ToolType.shovel);
        public static Resource stonepick = new ToolResource("石镐", 223, 1, 100, 42, ToolType.pick);
        public static Resource sharpstone = new Resource("锋利石头", 224);
        /// <summary>
        /// Ammo entries take a number, a type string and a Projectile. The type string must match,
        /// letter for letter, the one given to the weapon's SetAmmoType.
        /// </summary>
        public static Resource blowdart = new AmmoResource("吹箭", 225, 2, "dart", Projectile.dart);
        public static Resource blowpipe = new WeaponResource("吹箭管", 226, 3, 4, 0.35f, 45, Projectile.arrow, 0, "远程").SetAmmoType("dart");
        //armours
        public static Resource tikimask = new ArmourResource("野人面具", 227, 1, 36).AddNewStat(ItemStat.ranged, 2);
        public static Resource miningHelm = new ArmourResource("采矿头盔", 228, 2, 38).AddNewStat(ItemStat.light, 10);
        public static Resource shamanmask = new ArmourResource("撒满面具", 229, 1, 37).AddNewStat(ItemStat.magic, 2);
        //floors
        public static Resource stairs = new StairsResource("楼梯", 230, Resource.FLOORS, 1, Tile.STAIRS).SetInfo("基本的楼梯，可以放置在地面层，可升级");
        public static Resource spiderLeg = new Resource("蜘蛛腿", 231);
        public static Resource web = new Resource("蜘蛛网", 232);
        public static Resource spiderfang = new Resource("蜘蛛毒牙", 233);
        public static Resource venomSac = new Resource("毒囊", 234);
        public static Resource batWing = new Resource("蝙蝠翅膀", 235);
        public static Resource cookedBatWing = new ConsumableResource("烤蝙蝠翅膀", 236).AddHunger(6).AddHeal(3);
        public static Resource orangeseeds = new PlaceableResource("桔子树种子", 237, Tile.ORANGEBUSH, Tile.FARMLAND);
        public static Resource orange = new ConsumableResource("桔子", 238).AddHunger(5).AddHeal(2);
        public static Resource rangedTest = new WeaponResource("ranged test", 239, 3, 5, 0.2f, 0, Projectile.fireOrb, 1, "远程");
        //tools
        public static Resource goldAxe = new ToolResource("金斧", 240, 4, 450, 80, ToolType.axe);
        public static Resource goldHoe = new ToolResource("金锄", 241, 4, 450, 81, ToolType.hoe);
        public static Resource goldShovel = new ToolResource("金铲", 242, 4, 450, 82, ToolType.shovel);
        public static Resource goldPick = new ToolResource("金镐", 243, 4, 450, 83, ToolType.pick);
        public static Resource goldblade = new Resource("金刀片", 244);
        public static Resource poisonDart = new AmmoResource("毒飞镖", 245, 2, "dart", Projectile.poisondart).SetInfo("击中使敌人中毒");
        public static Resource poisonArrow = new AmmoResource("毒箭", 246, 3, "arrow", Projectile.poisonarrow).SetInfo("击中使敌人中毒");
        
        //metals
        public static Resource goldore= new Resource("金矿石", 248);
        public static Resource goldingot = new Resource("金锭", 249);
        //armour
        public static Resource goldWingHelm = new ArmourResource("金翅盔", 250, 6, 85).AddNewStat(ItemStat.movement, 20);
        public static Resource goldCrown = new ArmourResource("金皇冠", 251, 6, 86).AddNewStat(ItemStat.melee, 3);
        /// <summary>
        /// Gold sword and the later swords reuse Projectile.melee; only the numeric settings and
        /// the trailing number differ between them.
        /// </summary>
        public static Resource goldSword = new WeaponResource("金剑", 253, 5, 16, 0.3f, 84, Projectile.melee, 6, "近战");
        public static Resource spiderStaff = new WeaponResource("蜘蛛杖", 254, 14, 14, 0.3f, 96, Projectile.web, 2, "魔法");
        /// <summary>
        /// Resource.web must already be constructed when this runs, and it is, because web is
        /// declared further up. Moving this line above web would pass null to SetAmmoResource.
        /// </summary>
        public static Resource webthrower = new WeaponResource("扑捉网", 255, 16, 22, 0.3f, 67, Projectile.web, 1, "近战").SetAmmoResource(Resource.web);
        public static Resource spiderhelm = new ArmourResource("蜘蛛盔", 256, 8, 68).AddNewStat(ItemStat.movement, 10);
        public static Resource wolfhood = new ArmourResource("狼头罩", 257, 1, 69).AddNewStat(ItemStat.melee, 2);
        //containers
        public static Resource quiver = new ArmourResource("箭筒", 258, 0, 0, 1).AddNewStat(ItemStat.ranged, 3);
        public static Resource luminousGlowshroom = new ArmourResource("发光蘑菇", 259, 0, 0, 1).AddNewStat(ItemStat.light, 10);
        //tools end of tier 2
        public static Resource azuAxe = new ToolResource("蓝铜斧", 260, 5, 600, 60, ToolType.axe);
        public static Resource azuHoe = new ToolResource("蓝铜锄", 261, 5, 600, 61, ToolType.hoe);
        public static Resource azuShovel = new ToolResource("蓝铜铲", 262, 5, 600, 62, ToolType.shovel);
        public static Resource azuPick = new ToolResource("蓝铜镐", 263, 5, 600, 63, ToolType.pick);

        public static Resource spiderSword = new WeaponResource("蜘蛛剑", 264, 9, 16, 0.3f, 97, Projectile.melee, 4, "近战");
        public static Resource dirk = new WeaponResource("匕首", 265, 1, 3, 0.15f, 57, Projectile.melee, 1, "近战");
        public static Resource rapier = new WeaponResource("轻剑", 266, 3, 6, 0.25f, 58, Projectile.melee, 3, "近战");
        public static Resource broadsword = new WeaponResource("阔剑", 267, 9, 11, 0.3f, 59, Projectile.melee, 2, "近战");
        //metals
        public static Resource azuriteore = new Resource("蓝铜矿石", 268);
        public static Resource azuriteingot = new Resource("蓝铜锭", 269);
        public static Resource azuSword = new WeaponResource("蓝铜剑", 270, 7, 19, 0.3f, 64, Projectile.melee, 6, "近战");
        public static Resource azuBlade = new Resource("蓝铜刀", 271);
        //armour
        public static Resource azuritehelm = new ArmourResource("蓝铜盔", 275, 8, 65);
        public static Resource glowshroomhelm = new ArmourResource("发光蘑菇帽", 277, 5, 39).AddNewStat(ItemStat.light, 12);
        //metals
        public static Resource cursedore = new Resource("诅咒矿石", 288);
        public static Resource cursedingot = new Resource("诅咒石锭", 289);
        //dev tools
        public static Resource devAxe = new ToolResource("恶魔斧", 280, 99, 999999, 50, ToolType.axe);
        public static Resource devHoe = new ToolResource("恶魔锄", 281, 99, 999999, 51, ToolType.hoe);
        public static Resource devSpade = new ToolResource("恶魔铲", 282, 99, 999999, 52, ToolType.shovel);
        public static Resource devPick = new ToolResource("恶魔镐", 283, 99, 999999, 53, ToolType.pick);
        public static Resource devSword = new WeaponResource("恶魔剑", 284, 999, 999, 0.1f, 54, Projectile.melee, 50, "近战");
        /// <summary>
        /// Each call in this chain receives the result of the previous one, and the field stores
        /// the result of the final AddStatusImmune call.
        /// </summary>
        public static Resource devHelm = new ArmourResource("恶魔盔", 285, 999, 55, 0).AddNewStat(ItemStat.movement, 200).AddNewStat(ItemStat.light, 15).AddNewStat(ItemStat.energyRegen, 50).AddNewStat(ItemStat.magic, 10).AddStatusImmune(StatusEffect.bleed.id);

        /// <summary>
        /// Arrow variants share the "arrow" type string, so any weapon set to that ammo type pairs
        /// with all of them alike. Fire and poison arrows differ by projectile, the rest only by
        /// number.
        /// </summary>
        public static Resource fireArrow = new AmmoResource("火箭", 290, 1, "arrow", Projectile.firearrow).SetInfo("命中敌人着火");
        public static Resource copperArrow = new AmmoResource("铜箭", 291, 2, "arrow", Projectile.arrow);
        public static Resource ironArrow = new AmmoResource("铁箭", 292, 3, "arrow", Projectile.arrow);
        public static Resource goldArrow = new AmmoResource("金箭", 293, 5, "arrow", Projectile.arrow);
        public static Resource azuriteArrow = new AmmoResource("蓝铜箭", 294, 7, "arrow", Projectile.arrow);
        public static Resource boneArrow = new AmmoResource("骨箭", 296, 9, "arrow", Projectile.arrow);
        public static Resource webArrow = new AmmoResource("网箭", 297, 8, "arrow", Projectile.arrow);
        //tools
        public static Resource cursedaxe = new ToolResource("诅咒斧", 300, 6, 750, 70, ToolType.axe);
        public static Resource cursedhoe = new ToolResource("诅咒锄", 301, 6, 750, 71, ToolType.hoe);
        public static Resource cursedshovel = new ToolResource("诅咒铲", 302, 6, 750, 72, ToolType.shovel);
        public static Resource cursedpick = new ToolResource("诅咒镐", 303, 6, 750, 73, ToolType.pick);

        public static Resource cursedshortsword = new WeaponResource("诅咒短剑", 304, 11, 22, 0.3f, 74, Projectile.melee, 6, "近战");
        public static Resource cbonebow = new WeaponResource("骨头弓", 305, 14, 18, 0.3f, 74, null, 2, "远程").SetAmmoType("arrow");
        //armour
        public static Resource cursedHelm = new ArmourResource("诅咒盔", 306, 10, 78);
        public static Resource cursedblade = new Resource("诅咒刀", 307);

        public static Resource bonebowshaft = new Resource("骨头弓臂", 308);
        public static Resource boneedge = new WeaponResource("骨头尖刺", 309, 20, 29, 0.5f, 66, Projectile.melee, 7, "近战");
        /// <summary>
        /// Bone craft table is a plain Resource with info text, unlike the placeable bone anvil
        /// further down.
        /// </summary>
        public static Resource bonecrafttable = new Resource("骨头制作台", 310).SetInfo("用来制作高级骨头装备");
        public static Resource bonefixing = new Resource("骨钉", 311);
        public static Resource boneingot = new Resource("骨头锭", 313);
        public static Resource boneanvil = new PlaceableResource("骨砧", 314, Tile.BONEANVIL, FLOORS);
        public static Resource soulorb = new Resource("灵魂石", 315).SetInfo("一种高层次的制作材料");
        public static Resource bonehilt = new Resource("骨剑的剑柄", 316);

        public static Resource demonicClaymore = new WeaponResource("恶魔之剑", 318, 18, 25, 0.4f, 77, Projectile.melee, 6, "近战");

        //staffs
        public static Resource sapphireStaff = new WeaponResource("蓝宝石杖", 320, 3, 7, 0.3f, 90, Projectile.magicBlue, 1, "魔法");
        public static Resource rubyStaff = new WeaponResource("红宝石杖", 321, 6, 13, 0.3f, 91, Projectile.magicBlue, 1, "魔法");
        public static Resource emeraldStaff = new WeaponResource("翡翠杖", 322, 9, 20, 0.3f, 92, Projectile.magicBlue, 1, "魔法");
        public static Resource amberStaff = new WeaponResource("琥珀杖", 323, 12, 25, 0.3f, 93, Projectile.magicBlue, 1, "魔法");

        //rods
        public static Resource rodOfWater = new WeaponResource("水之杖", 327, 12, 19, 0.2f, 89, Projectile.waterOrb, 1, "魔法");
        public static Resource rodOfFire = new WeaponResource("火之杖", 328, 12, 19, 0.2f, 88, Projectile.fireOrb, 1, "魔法");
        public static Resource rodOfWPoison = new WeaponResource("毒之杖", 329, 12, 19, 0.2f, 87, Projectile.poisonOrb, 1, "魔法");
        public static Resource cutAmber = new Resource("切割的琥珀", 330);
        public static Resource rawAmber = new Resource("琥珀原石", 331).SetInfo("原始的琥珀");

        public static Resource cutRuby = new Resource("切割的红宝石", 332);
        public static Resource rawRuby = new Resource("红宝石原石", 333).SetInfo("原始的红宝石");

        public static Resource cutEmerald = new Resource("切割的翡翠", 334);
        public static Resource rawEmerald = new Resource("翡翠原石", 335).SetInfo("原始的翡翠");

        /// <summary>
        /// Wall and floor blocks for special areas follow the same placeable pattern. Blue sand and
        /// mud place ground tiles that also appear in FLOORS and HOLES.
        /// </summary>
        public static Resource templeWall = new PlaceableResource("神殿墙", 340, Tile.TEMPLEWALL, FLOORS);
        public static Resource mushroomWall = new PlaceableResource("蘑菇墙", 341, Tile.GMUSHROOMWALL, FLOORS);
        public static Resource cryptWall = new PlaceableResource("地窖墙", 342, Tile.CRYPTWALL, FLOORS);
        public static Resource cryptFloor = new PlaceableResource("地窖地板", 343, Tile.CRYPTFLOOR, FLOORS);
        public static Resource blueSand = new PlaceableResource("蓝沙子", 344, Tile.GSWAMPSAND, FLOORS);
        public static Resource mud = new PlaceableResource("泥", 345, Tile.DARKDIRT, HOLES);

        public static Resource ironstairs = new StairsResource("铁楼梯", 346, Resource.FLOORS, 2, Tile.IRONSTAIRS).SetInfo("可以在地下一层放置");


        public static Resource goldstairs = new StairsResource("金楼梯", 347, Resource.FLOORS, 3, Tile.GOLDSTAIRS).SetInfo("可以在地下二层及以上放置");

        public static Resource bonestairs = new StairsResource("骨楼梯", 348, Resource.FLOORS, 4, Tile.BONESTAIRS).SetInfo("可以在地下三层及以上放置");
        //350 armours
        public static Resource azurehood = new ArmourResource("蔚蓝头巾", 350, 1, 46).AddNewStat(ItemStat.magic, 6).AddNewStat(ItemStat.energyRegen, 3);
        public static Resource crimsonhood = new ArmourResource("深红头巾", 351, 3, 47).AddNewStat(ItemStat.magic, 9).AddNewStat(ItemStat.energyRegen, 5);
        public static Resource jadehood = new ArmourResource("翡翠头巾", 352, 5, 48).AddNewStat(ItemStat.magic, 12).AddNewStat(ItemStat.energyRegen, 7);
        public static Resource amberhood = new ArmourResource("琥珀头巾", 353, 7, 49).AddNewStat(ItemStat.magic, 15).AddNewStat(ItemStat.energyRegen, 10);
        public static Resource candle = new PlaceableResource("蜡烛", 357, Tile.CANDLE, FLOORS);
        public static Resource brazierGreen = new PlaceableResource("绿火盆", 358, Tile.BRAZIER, FLOORS);
        /// <summary>
        /// Spawners are placeable items like any other. Only their tile ids differ, and any
        /// spawning belongs to code outside this class.
        /// </summary>
        public static Resource spiderSpawner = new PlaceableResource("蜘蛛蛋", 359, Tile.SPIDERSPAWNER, FLOORS).SetInfo("随着时间产生蜘蛛");
        public static Resource chickenSpawner = new PlaceableResource("鸡蛋", 369, Tile.CHICKENSPAWNER, FLOORS).SetInfo("随着时间产生鸡");
        public static Resource tribeSpawner = new PlaceableResource("部落图腾", 379, Tile.TRIBESPAWNER, FLOORS).SetInfo("随着时间产生部落勇士");

        //chests
        public static Resource aztecchest = new PlaceableResource("寺庙箱子", 360, Tile.AZTECCHEST, FLOORS).SetInfo("30格的容器");
        /// <summary>
        /// The four large chests share the same info text and differ only in tile and number.
        /// </summary>
        public static Resource webchest = new PlaceableResource("网箱", 361, Tile.WEBCHEST, FLOORS).SetInfo("30格的容器");
        public static Resource bonechest = new PlaceableResource("骨头箱子", 362, Tile.BONECHEST, FLOORS).SetInfo("30格的容器");
        public static Resource mushroomchest = new PlaceableResource("蘑菇箱子", 363, Tile.MUSHROOMCHEST, FLOORS).SetInfo("30格的容器");

        //accessory
        public static Resource ironRing = new ArmourResource("戒指", 370, 1, -1, 1);
        public static Resource ironRingSapphire = new ArmourResource("蓝宝石戒指", 371, 1, -1, 2).AddNewStat(ItemStat.magic, 3);
        public static Resource ringofregen = new ArmourResource("生命再生戒", 375, 0, -1, 1).AddNewStat(ItemStat.hpRegen, 1);
        public static Resource ringofenergy = new ArmourResource("能量再生戒", 376, 0, -1, 1).AddNewStat(ItemStat.energyRegen, 3);
        public static Resource ringoflight = new ArmourResource("光腰带", 377, 0, -1, 1).AddNewStat(ItemStat.light, 6);
        public static Resource goldRing = new ArmourResource("金戒指", 380, 2, -1, 1);
        public static Resource ironPlate= new ArmourResource("铁盘", 385, 2, -1, 1);
        public static Resource goldPlate = new ArmourResource("金盘", 386, 3, -1, 1);
        public static Resource fishHook = new ArmourResource("鱼钩", 387, 0, -1, 1).AddNewStat(ItemStat.fishing, 5);
        public static Resource tackleBox = new ArmourResource("锁具箱", 388, 0, -1, 1).AddNewStat(ItemStat.fishing, 15);
        /// <summary>
        /// Holy water grants poison immunity through AddStatusImmune, the same call the poison ring
        /// uses.
        /// </summary>
        public static Resource holywater = new ArmourResource("圣水", 389, 0, -1, 1).AddStatusImmune(StatusEffect.poison.id);
        public static Resource boots = new ArmourResource("靴子", 390, 1, -1, 1).AddNewStat(ItemStat.movement, 5);
        public static Resource bootsswift = new ArmourResource("敏捷之靴", 391, 2, -1, 1).AddNewStat(ItemStat.movement, 10);
        public static Resource bootsiron = new ArmourResource("铁靴", 392, 2, -1, 1).AddNewStat(ItemStat.movement, 5);
        public static Resource poisonStone = new Resource("毒石", 393);
        public static Resource bloodStone = new Resource("血石", 394);

        //doors
        public static Resource wooddoor = new PlaceableResource("木门", 400, Tile.WOODDOOR, FLOORS);

        //accessory contd.
        public static Resource poisonRing = new ArmourResource("毒戒指", 403, 1, 0, 1).AddStatusImmune(StatusEffect.poison.id);
        public static Resource bloodRing = new ArmourResource("血戒指", 404, 1, 0, 1).AddStatusImmune(StatusEffect.bleed.id);

        //potions
        public static Resource poisonElixir = new ConsumableResource("毒药剂", 410).AddCure(StatusEffect.poison.id);
        /// <summary>
        /// Elixirs either cure a status (poison) or apply one for a duration (defence), using the
        /// same helpers as food.
        /// </summary>
        public static Resource defenceElixir = new ConsumableResource("防御药剂", 411).AddEffect(StatusEffect.defence.id, 120);
        //bows
        public static Resource reinforcedbow = new WeaponResource("加固的弓箭", 420, 6, 7, 0.4f, 18, null, 3, "远程").SetAmmoType("arrow");

        /// <summary>
        /// Display name, stored exactly as given to the constructor.
        /// </summary>
        public string name;
        /// <summary>
        /// Holds the constructor's number, which is also the item's slot in resources. Changing it
        /// after construction would make the field disagree with the slot that actually holds the
        /// item.
        /// </summary>
        public int sprite;
        /// <summary>
        /// An empty string here means there is no description. AddToolTipInfo tests for exactly
        /// that value.
        /// </summary>
        public string description;

        /// <summary>
        /// Starts true for every instance. As a public field it can be changed after construction,
        /// and nothing in this class reads it.
        /// </summary>
        public bool depleteOnUse = true;
        
        /// <summary>
        /// Registration happens before the fields are set, but the registry stores the reference,
        /// so later assignments are visible through resources as well. Constructing a Resource
        /// anywhere, not only in these fields, replaces whatever occupied that number.
        /// </summary>
        public Resource(string name, int sprite)
        {
            Resource.resources[sprite] = this;
            this.name = name;
            this.sprite = sprite;

            // Set to empty rather than left null, so items never given SetInfo fail the
            // AddToolTipInfo check and add nothing.
            this.description = "";
        }

        /// <summary>
        /// Overwrites description and returns the same object so it can be chained in a field
        /// initializer. Calling it twice keeps only the last text.
        /// </summary>
        public Resource SetInfo(string description)
        {
            this.description = description;

            return this;
        }

        /// <summary>
        /// The base version returns false for any level, tile and player and touches none of them.
        /// Subclasses that act on tiles override it.
        /// </summary>
        public virtual bool InteractOn(SurvivalGame.world.Level l, Tile t, SurvivalGame.Entities.PlayerEntity p)
        {
            return false;
        }

        /// <summary>
        /// Fixed category text for plain materials. Subclasses may override it to report something
        /// else.
        /// </summary>
        public virtual String GetInfo()
        {
            return "材料";
        }

        /// <summary>
        /// Adds a description section to the tooltip only when description is non-empty. Otherwise
        /// neither the colour nor any line of the tooltip changes.
        /// </summary>
        public virtual void AddToolTipInfo(Tooltip tooltip)
        {
            if (description != "")
            {
                // The colour changes only inside this branch, so items without a description leave
                // the tooltip's colour as it was.
                tooltip.SetColor(Color.Snow);
                // Font.Splitstring receives the description and 20 and returns a sequence, which
                // ToArray materializes through System.Linq.
                string[] text = Font.Splitstring(description, 20).ToArray();
                // A blank line goes in first, separating the description from whatever the tooltip
                // already holds.
                tooltip.AddLine("");
                // Each piece returned by the split becomes its own tooltip line, in the order
                // Splitstring produced them.
                foreach(string s in text)
                {
                    tooltip.AddLine(s);
                }
            }

        }
    }
}
