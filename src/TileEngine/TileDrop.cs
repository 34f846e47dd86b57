/*
 * Defines per-tile drop tables. Each table is a list of entries, and every entry holds a required
 * tool type, a resource, a number of rolls, a percent chance and the tile id to switch to. When an
 * item hits a tile, the table is asked four things: whether the item may hit at all, how much
 * damage it deals, which resources come out, and which tile replaces the broken one. Entries are
 * checked in list order, and the first match decides damage and the replacement tile. The shared
 * tables below are built by chaining Add.
 */
using System;
using System.Collections.Generic;
using SurvivalGame.Items;

namespace SurvivalGame.TileEngine
{
    public class TileDrop
    {

        /// <summary>
        /// One row of a drop table. Its fields are public and it is a struct, so a copy taken out
        /// of the list does not change the stored entry.
        /// </summary>
        public struct DropData
        {
            public ToolType req; //which tool is required necessary to drop item
            public Resource drop; //what resource to drop
            public int amount; //how many of the resource to drop
            public int chance; //% chance to drop
            public int tileTo; // what tile to turn tile to

            public DropData(ToolType req, Resource drop, int amount, int chance, int tileTo)
            {
                this.req = req;
                this.drop = drop;
                this.amount = amount;
                this.chance = chance;
                this.tileTo = tileTo;
            }

            /// <summary>
            /// Static, so every entry in every table draws its rolls from this one shared
            /// generator.
            /// </summary>
            static Random r = new Random();
            public bool RightTool(Item i)
            {
                // A null requirement accepts any item, even a null one, because this test comes
                // before the type check; an item that is not a tool fails every entry that does
                // require a tool.
                if (req == null)
                    return true;

                if (i is ToolItem)
                {
                    ToolItem ti = (ToolItem)i;
                    return ti.type == req;
                }

                return false;
            }

            public List<Resource> GetDrops(Item item)
            {
                List<Resource> res = new List<Resource>();
                // A wrong tool or a null resource gives an empty list, never null; entries with a
                // null resource only carry a replacement tile, like the hoe entries that turn
                // ground into farmland.
                if (!RightTool(item)) return res;
                if (drop == null) return res;
                // Each of the amount rolls is independent: r.Next(100) returns 0 to 99, so chance
                // 100 always adds, chance 0 never does, and stone's rocks entry (3 rolls at 80)
                // yields between 0 and 3 rocks.
                for (int i = 0; i < amount; i++)
                    if (r.Next(100) < chance) res.Add(drop);

                return res;

            }
        }
        /// <summary>
        /// Order matters, because ItemDamage and FindBestDrop return the first matching entry.
        /// </summary>
        public List<DropData> drops = new List<DropData>();

        /// <summary>
        /// Returns this so a whole table can be built in one chained expression.
        /// </summary>
        public TileDrop Add(ToolType req, Resource drop, int amount, int chance, int tileTo) //meant to be cascaded
        {
            drops.Add(new DropData(req, drop, amount, chance, tileTo));
            return this;
        }


        /// <summary>
        /// True as soon as any entry accepts the item, so a table holding a null-requirement entry
        /// can be hit with anything.
        /// </summary>
        public bool CanHit(Item holding)
        {
            for (int i = 0; i < drops.Count; i++)
            {
                if (drops[i].RightTool(holding))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// A non-tool always deals 1. A tool deals its own GetTileDamage only when some entry
        /// requires exactly its type, and deals 1 otherwise; an axe on stone gives 1.
        /// </summary>
        public int ItemDamage(Item holding)
        {
            if (!(holding is ToolItem)) return 1;
            ToolItem toolH = (ToolItem)holding;
            for (int i = 0; i < drops.Count; i++)
                if (drops[i].req == toolH.type)
                    return holding.GetTileDamage();

            return 1;
        }

        /// <summary>
        /// Concatenates the rolls of every entry, with the tool check done per entry. The stick
        /// table yields one guaranteed stick plus a second at 50%, so 1 or 2 in total. With a
        /// shovel, dirt gives one dirt and rarely a worm, while its hoe entry adds nothing.
        /// </summary>
        public List<Resource> GetDrops(Item i)
        {
            List<Resource> ress = new List<Resource>();

            foreach (DropData d in drops)
            {
                ress.AddRange(d.GetDrops(i));
            }

            return ress;
        }

        /// <summary>
        /// The replacement tile comes from the best matching entry: for dirt, a hoe gives FARMLAND,
        /// a shovel gives HOLE, and bare hands match nothing and fall back to the first entry's
        /// HOLE.
        /// </summary>
        public int DeathTile(Item i)
        {
            return FindBestDrop(i).tileTo;
        }

        /// <summary>
        /// Without a tool, the first null-requirement entry wins, since RightTool rejects every
        /// other entry. With a tool, only entries requiring that exact type count, and
        /// null-requirement entries are skipped.
        /// </summary>
        DropData FindBestDrop(Item held)
        {
            if (!(held is ToolItem))
            {
                foreach (DropData d in drops)
                {
                    if (d.RightTool(held))
                        return d;
                }
            }
            else
            {
                ToolItem ti = (ToolItem)held;

                foreach (DropData d in drops)
                {
                    if (d.req != null && ti.type == d.req)
                        return d;
                }
            }

            // Fallback when nothing matched; it reads index 0, so a table must hold at least one
            // entry.
            return drops[0];
        }
        /// <summary>
        /// Static shared instances: every tile using a table reads the same object, so changing its
        /// drops list affects all of them.
        /// </summary>
        public static TileDrop flint = new TileDrop().Add(null, Resource.flint, 1, 100, Tile.AIR);
        public static TileDrop stick = new TileDrop().Add(null, Resource.stick, 1, 100, Tile.AIR).Add(null, Resource.stick, 1, 50, Tile.AIR);
        public static TileDrop fiber = new TileDrop().Add(null, Resource.fibers, 3, 100, Tile.AIR);
        public static TileDrop root = new TileDrop().Add(null, Resource.root, 3, 100, Tile.AIR);

        public static TileDrop stone = new TileDrop().Add(ToolType.pick, Resource.rocks, 3, 80, Tile.DIRT).Add(ToolType.pick, Resource.flint, 2, 50, Tile.DIRT);
        public static TileDrop rock = new TileDrop().Add(null, Resource.rocks, 1, 100, Tile.AIR);

        /// <summary>
        /// The hoe entry drops nothing (0 rolls, null resource) and exists so DeathTile returns
        /// FARMLAND for a hoe.
        /// </summary>
        public static TileDrop grass = new TileDrop().Add(ToolType.shovel, Resource.grassSeed, 1, 100, Tile.DIRT).Add(ToolType.hoe, null, 0, 0, Tile.FARMLAND);
        /// <summary>
        /// The worm entry is an extra 8% roll for a shovel; the first shovel entry already decides
        /// the HOLE tile.
        /// </summary>
        public static TileDrop dirt = new TileDrop().Add(ToolType.shovel, Resource.dirt, 1, 100, Tile.HOLE).Add(ToolType.hoe, null, 0, 0, Tile.FARMLAND).Add(ToolType.shovel, Resource.worm, 1, 8, Tile.HOLE);

        public static TileDrop gravel = new TileDrop().Add(ToolType.shovel, Resource.gravel, 1, 100, Tile.DIRT);
        public static TileDrop sand = new TileDrop().Add(ToolType.shovel, Resource.sand, 1, 100, Tile.DIRT);
        public static TileDrop bluesand = new TileDrop().Add(ToolType.shovel, Resource.blueSand, 1, 100, Tile.DIRT);
        /// <summary>
        /// Every tree entry needs an axe, so any other item fails CanHit; the seven entries are
        /// rolled independently, two of them for logs.
        /// </summary>
        public static TileDrop tree = new TileDrop().Add(ToolType.axe, Resource.log, 1, 100, Tile.LEAFDIRT).Add(ToolType.axe, Resource.log, 1, 50, Tile.LEAFDIRT).Add(ToolType.axe, Resource.resin, 1, 75, Tile.LEAFDIRT).Add(ToolType.axe, Resource.coconut, 2, 50, Tile.LEAFDIRT).Add(ToolType.axe, Resource.stick, 1, 33, Tile.LEAFDIRT).Add(ToolType.axe, Resource.bark, 1, 25, Tile.LEAFDIRT).Add(ToolType.axe, Resource.leaves, 2, 50, Tile.LEAFDIRT);
        public static TileDrop farmland = new TileDrop().Add(ToolType.shovel, Resource.dirt, 1, 100, Tile.HOLE);
        public static TileDrop wheat = new TileDrop().Add(null, Resource.wheat, 1, 100, Tile.AIR).Add(null, Resource.wheatseed, 1, 75, Tile.AIR);
        public static TileDrop carrot = new TileDrop().Add(null, Resource.carrot, 1, 100, Tile.AIR);

        public static TileDrop berrybush = new TileDrop().Add(null, Resource.berry, 2, 100, Tile.BERRYSAP);
        public static TileDrop berrysap = new TileDrop().Add(ToolType.shovel, Resource.berrybush, 1, 100, Tile.DIRT);

        public static TileDrop longgrass = new TileDrop().Add(null, Resource.wheatseed, 1, 10, Tile.AIR).Add(null, Resource.leaves, 1, 25, Tile.AIR).Add(null, Resource.tomatoseeds, 1, 5, Tile.AIR).Add(null, Resource.worm, 1, 5, Tile.AIR);
        public static TileDrop coalvein = new TileDrop().Add(ToolType.pick, Resource.coal, 5, 80, Tile.DIRT).Add(ToolType.pick, Resource.rocks, 3, 75, Tile.DIRT);
        public static TileDrop ironvein = new TileDrop().Add(ToolType.pick, Resource.ironore, 1, 100, Tile.DIRT).Add(ToolType.pick, Resource.ironore, 3, 50, Tile.DIRT).Add(ToolType.pick, Resource.coal, 2, 75, Tile.DIRT);
        public static TileDrop mountain = new TileDrop().Add(ToolType.pick, Resource.rocks, 2, 100, Tile.ROCKFLOOR);

        public static TileDrop pineapplegrown = new TileDrop().Add(null, Resource.pineapple, 1, 100, Tile.PINEAPPLESAP);
        /// <summary>
        /// Digging gives no resource, only a switch back to DIRT.
        /// </summary>
        public static TileDrop pineapplesap = new TileDrop().Add(ToolType.shovel, null, 1, 100, Tile.DIRT);
        public static TileDrop clay = new TileDrop().Add(ToolType.shovel, Resource.clay, 2, 100, Tile.DIRT);

        public static TileDrop mushroom = new TileDrop().Add(null, Resource.mushroom, 1, 100, Tile.AIR);
        public static TileDrop air = new TileDrop().Add(null, null, 1, 100, Tile.AIR);
        public static TileDrop anvil = new TileDrop().Add(null, Resource.anvil, 1, 100, Tile.AIR);
        public static TileDrop furnace = new TileDrop().Add(null, Resource.furnace, 1, 100, Tile.DIRT);
        public static TileDrop workbench = new TileDrop().Add(null, Resource.workbench, 1, 100, Tile.AIR);
        public static TileDrop treesap = new TileDrop().Add(null, Resource.coconut, 1, 100, Tile.AIR);

        public static TileDrop fence = new TileDrop().Add(null, Resource.fence, 1, 100, Tile.AIR);

        public static TileDrop woodwall = new TileDrop().Add(null, Resource.woodenwall, 1, 100, Tile.DIRT);
        public static TileDrop cryptwall = new TileDrop().Add(ToolType.pick, Resource.cryptWall, 1, 100, Tile.DIRT);
        public static TileDrop cryptfloor = new TileDrop().Add(ToolType.pick, Resource.cryptFloor, 1, 100, Tile.DIRT);
        public static TileDrop templewall = new TileDrop().Add(ToolType.pick, Resource.templeWall, 1, 100, Tile.DIRT);
       
        public static TileDrop torch = new TileDrop().Add(null, Resource.unlitTorch, 1, 100, Tile.AIR);

        public static TileDrop crate = new TileDrop().Add(null, Resource.plank, 3, 100, Tile.DIRT);
        public static TileDrop chest = new TileDrop().Add(null, Resource.chest, 1, 100, Tile.AIR);

        public static TileDrop oven = new TileDrop().Add(null, Resource.oven, 1, 100, Tile.DIRT);
        public static TileDrop mill = new TileDrop().Add(null, Resource.mill, 1, 100, Tile.AIR);
        public static TileDrop wheel = new TileDrop().Add(null, Resource.spinningwheel, 1, 100, Tile.AIR);
        public static TileDrop lathe = new TileDrop().Add(null, Resource.lathe, 1, 100, Tile.AIR);
        public static TileDrop gemcutter = new TileDrop().Add(null, Resource.gemcutter, 1, 100, Tile.AIR);

        public static TileDrop brickwall = new TileDrop().Add(null, Resource.brick, 2, 100, Tile.AIR);

        public static TileDrop dirtwall = new TileDrop().Add(null, Resource.dirt, 1, 100, Tile.DIRT);
        public static TileDrop carvingblock = new TileDrop().Add(null, Resource.masonblock, 1, 100, Tile.AIR);
        public static TileDrop foilage = new TileDrop().Add(ToolType.knife, Resource.leaves, 1, 15, Tile.LEAFDIRT);

        public static TileDrop ashes = new TileDrop().Add(null, Resource.ashes, 3, 65, Tile.DIRT);

        public static TileDrop bones = new TileDrop().Add(null, Resource.bone, 2, 100, Tile.AIR);
        public static TileDrop shell = new TileDrop().Add(null, Resource.shell, 1, 100, Tile.AIR);

        public static TileDrop sapphire = new TileDrop().Add(ToolType.pick, Resource.rawsapphire, 1, 100, Tile.AIR);
        public static TileDrop ruby = new TileDrop().Add(ToolType.pick, Resource.rawRuby, 1, 100, Tile.AIR);
        public static TileDrop emerald = new TileDrop().Add(ToolType.pick, Resource.rawEmerald, 1, 100, Tile.AIR);
        public static TileDrop amber = new TileDrop().Add(ToolType.pick, Resource.rawAmber, 1, 100, Tile.AIR);
        public static TileDrop copperore = new TileDrop().Add(ToolType.pick, Resource.copperore, 1, 100, Tile.AIR).Add(ToolType.pick, Resource.copperore, 3, 50, Tile.AIR).Add(ToolType.pick, Resource.coal, 2, 75, Tile.DIRT).Add(ToolType.pick, Resource.rocks, 1, 75, Tile.DIRT);

        public static TileDrop alchemytable = new TileDrop().Add(null, Resource.alchemytable, 1, 100,Tile.AIR);

        public static TileDrop kitchen = new TileDrop().Add(null, Resource.kitchen, 1, 100, Tile.AIR);
        public static TileDrop cookcauldron = new TileDrop().Add(null, Resource.cookcauldron, 1, 100, Tile.AIR);

        public static TileDrop glowbulb = new TileDrop().Add(null, Resource.glowbulb, 2, 100, Tile.AIR);

        public static TileDrop stickchest = new TileDrop().Add(null, Resource.basket, 1, 100, Tile.AIR);

        public static TileDrop barkchest = new TileDrop().Add(null, Resource.crudebox, 1, 100, Tile.AIR);

        public static TileDrop sugarcane = new TileDrop().Add(null, Resource.sugarcane, 3, 100, Tile.AIR);
        public static TileDrop sack = new TileDrop().Add(null, Resource.sack, 1, 100, Tile.AIR);

        public static TileDrop tomato = new TileDrop().Add(null, Resource.tomato, 3, 100, Tile.AIR).Add(null, Resource.tomatoseeds, 1, 100, Tile.AIR);

        /// <summary>
        /// No resources from any item, but the tile still becomes AIR.
        /// </summary>
        public static TileDrop saps = new TileDrop().Add(null,null,0,0,Tile.AIR);

        public static TileDrop tanningrack = new TileDrop().Add(null, Resource.tanningrack, 1, 100, Tile.AIR);

        public static TileDrop flower = new TileDrop().Add(null, Resource.flower, 1, 100, Tile.AIR);
        public static TileDrop seaweed = new TileDrop().Add(null, Resource.seaweed, 2, 100, Tile.AIR);

        public static TileDrop stonewall = new TileDrop().Add(null, Resource.stonewall, 1, 100, Tile.AIR);
        public static TileDrop stonefloor = new TileDrop().Add(null, Resource.stonefloor, 1, 100, Tile.DIRT);
        public static TileDrop stickfence = new TileDrop().Add(null, Resource.stickfence, 1, 100, Tile.AIR);

        public static TileDrop hedge = new TileDrop().Add(null, Resource.leaves, 3, 100, Tile.AIR);
        
        /// <summary>
        /// With a pick, FindBestDrop picks the first entry, so the replacement tile comes from it,
        /// DIRT.
        /// </summary>
        public static TileDrop goldvein = new TileDrop().Add(ToolType.pick, Resource.goldore, 3, 50, Tile.DIRT).Add(ToolType.pick, Resource.goldore, 1, 100, Tile.DARKDIRT).Add(ToolType.pick, Resource.coal, 2, 75, Tile.DIRT);
        public static TileDrop azuritevein = new TileDrop().Add(ToolType.pick, Resource.azuriteore, 3, 50, Tile.DARKDIRT).Add(ToolType.pick, Resource.azuriteore, 1, 100, Tile.DARKDIRT).Add(ToolType.pick, Resource.coal, 2, 75, Tile.DARKDIRT);
        public static TileDrop cursedvein = new TileDrop().Add(ToolType.pick, Resource.cursedore, 3, 50, Tile.DARKDIRT).Add(ToolType.pick, Resource.cursedore, 1, 100, Tile.DARKDIRT).Add(ToolType.pick, Resource.coal, 2, 75, Tile.DARKDIRT);

    }
}
