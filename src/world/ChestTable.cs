/*
 * Declares each biome's chest loot as static tables built by chained calls, and each table
 * registers itself in a shared list as it is created. A table fixes a biome id and the chest tile
 * to place, a list of guaranteed items from which a set number are drawn, and a list of chance
 * rolls. GetLoot returns a flat list of resources, one entry per unit, which ChestSpawner turns
 * into a chest inventory. Items are referenced by each resource's sprite value, and the loot code
 * uses that value as the index into Resource.resources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SurvivalGame.TileEngine;
using SurvivalGame.Items;

namespace SurvivalGame.world
{
   public class ChestTable
    {
        /// <summary>
        /// This must be declared before the tables below. Static initializers run in text order,
        /// and every table constructor adds itself to this list, so a later declaration would leave
        /// it null at that point.
        /// </summary>
        public static List<ChestTable> chests = new List<ChestTable>();
        /// <summary>
        /// Biome 255 is the biome value of this table. Because ringoflight is listed twice out of
        /// four entries, each guaranteed pick yields it with chance 2/4.
        /// </summary>
        public static ChestTable all = new ChestTable(255, Tile.CHEST).SetAlwaysItem(new int[] { Resource.ringoflight.sprite, Resource.ringofenergy.sprite, Resource.ringoflight.sprite, Resource.wolfhood.sprite }, 1)
                                                                          .AddChanceItem(Resource.copperore.sprite, 50, 3, 6)
                                                                          .AddChanceItem(Resource.torch.sprite, 50, 6, 12)
                                                                          .AddChanceItem(Resource.potionspeed.sprite, 50, 1, 1)
                                                                          .AddChanceItem(Resource.potionheal.sprite, 50, 1, 2)
                                                                          .AddChanceItem(Resource.woodArrow.sprite, 66, 10, 20)
                                                                          .AddChanceItem(Resource.rope.sprite, 50, 1, 2);

        /// <summary>
        /// The grasslands table is the only one here placed as a crate tile rather than a chest.
        /// </summary>
        public static ChestTable surface = new ChestTable(Biome.grasslands.id, Tile.CRATE).SetAlwaysItem(new int[] { Resource.dirk.sprite, Resource.hood.sprite, Resource.woodsword.sprite, Resource.boots.sprite }, 1)
                                                                  .AddChanceItem(Resource.plank.sprite, 50, 2, 5)
                                                                  .AddChanceItem(Resource.torch.sprite, 67, 6, 10)
                                                                  .AddChanceItem(Resource.flintaxe.sprite, 50, 1, 1)
                                                                  .AddChanceItem(Resource.woodArrow.sprite, 67, 5, 10);



        /// <summary>
        /// Besides serving the cave biome, this table is what ChestSpawner falls back to when no
        /// table matches a biome.
        /// </summary>
        public static ChestTable cave1 = new ChestTable(Biome.cave.id, Tile.CHEST).SetAlwaysItem(new int[] { Resource.ringoflight.sprite, Resource.ringofenergy.sprite, Resource.ringoflight.sprite, Resource.wolfhood.sprite }, 1)
                                                                  .AddChanceItem(Resource.ironore.sprite, 50, 4, 9)
                                                                  .AddChanceItem(Resource.copperore.sprite, 50, 3, 9)
                                                                  .AddChanceItem(Resource.torch.sprite, 67, 8, 14)
                                                                  .AddChanceItem(Resource.potionheal.sprite, 50, 2, 4)
                                                                  .AddChanceItem(Resource.fireArrow.sprite, 50, 5, 10)
                                                                  .AddChanceItem(Resource.rope.sprite, 50, 1, 2);



        /// <summary>
        /// cave2 and cave3 share the same guaranteed list and differ only in their ores.
        /// </summary>
        public static ChestTable cave2 = new ChestTable(Biome.cave2.id, Tile.CHEST).SetAlwaysItem(new int[] { Resource.bootsswift.sprite, Resource.rodOfWater.sprite }, 1)
                                                                  .AddChanceItem(Resource.ironore.sprite, 50, 5, 10)
                                                                  .AddChanceItem(Resource.goldore.sprite, 50, 5, 10)
                                                                  .AddChanceItem(Resource.torch.sprite, 67, 8, 14)
                                                                  .AddChanceItem(Resource.rope.sprite, 67, 1, 3);

        public static ChestTable cave3 = new ChestTable(Biome.cave3.id, Tile.CHEST).SetAlwaysItem(new int[] { Resource.bootsswift.sprite, Resource.rodOfWater.sprite }, 1)
                                                                  .AddChanceItem(Resource.azuriteore.sprite, 50, 5, 10)
                                                                  .AddChanceItem(Resource.goldore.sprite, 50, 5, 10)
                                                                  .AddChanceItem(Resource.torch.sprite, 67, 8, 14)
                                                                  .AddChanceItem(Resource.rope.sprite, 67, 1, 3);

        /// <summary>
        /// The rope roll has chance 100, so every mine chest holds 1 rope (range min..max-1 with
        /// min 1, max 2).
        /// </summary>
        public static ChestTable mine = new ChestTable(Biome.mine.id, Tile.CHEST).SetAlwaysItem(new int[] { Resource.miningHelm.sprite, Resource.goldPick.sprite }, 1)
                                                                  .AddChanceItem(Resource.ironore.sprite, 50, 5, 10)
                                                                  .AddChanceItem(Resource.copperore.sprite, 50, 5, 10)
                                                                  .AddChanceItem(Resource.coal.sprite, 50, 5, 8)
                                                                  .AddChanceItem(Resource.torch.sprite, 50, 6, 14)
                                                                  .AddChanceItem(Resource.potionlight.sprite, 50, 1, 3)
                                                                  .AddChanceItem(Resource.rope.sprite, 100, 1, 2);


        /// <summary>
        /// The web roll has chance 100, so every spider chest holds between 10 and 24 webs.
        /// </summary>
        public static ChestTable spider = new ChestTable(Biome.spiderLair.id, Tile.WEBCHEST).SetAlwaysItem(new int[] { Resource.webthrower.sprite }, 1)
                                                                  .AddChanceItem(Resource.rawRuby.sprite, 50, 2, 4)
                                                                  .AddChanceItem(Resource.rawEmerald.sprite, 50, 1, 3)
                                                                  .AddChanceItem(Resource.torch.sprite, 67, 8, 14)
                                                                  .AddChanceItem(Resource.potionenergy.sprite, 50, 2, 3)
                                                                  .AddChanceItem(Resource.web.sprite, 100, 10, 25);


        /// <summary>
        /// A count of 2 means two guaranteed picks. Picks are drawn with replacement, so both can
        /// be the same item.
        /// </summary>
        public static ChestTable temple = new ChestTable(Biome.undergroundTemple.id, Tile.AZTECCHEST).SetAlwaysItem(new int[] { Resource.shamanmask.sprite, Resource.tikimask.sprite, Resource.tribespear.sprite, Resource.dirk.sprite, Resource.blowpipe.sprite }, 2)
                                                                  .AddChanceItem(Resource.blowdart.sprite, 100, 10, 25)
                                                                  .AddChanceItem(Resource.ironArrow.sprite, 100, 10, 25)
                                                                  .AddChanceItem(Resource.torch.sprite, 67, 8, 14)
                                                                  .AddChanceItem(Resource.potionheal.sprite, 67, 2, 4)
                                                                  .AddChanceItem(Resource.tribalfeather.sprite, 67, 4, 8);

        /// <summary>
        /// There is only one guaranteed entry, so every glow swamp chest contains it.
        /// </summary>
        public static ChestTable glowswamp = new ChestTable(Biome.glowSwamp.id, Tile.MUSHROOMCHEST).SetAlwaysItem(new int[] { Resource.luminousGlowshroom.sprite }, 1)
                                                                  .AddChanceItem(Resource.glowbulb.sprite, 50, 5, 10)
                                                                  .AddChanceItem(Resource.glowShroom.sprite, 50, 5, 10);


        /// <summary>
        /// The count is 0, so the guaranteed loop never runs and this list is never drawn from.
        /// Crypt chests get only chance rolls.
        /// </summary>
        public static ChestTable crypt = new ChestTable(Biome.crypt.id, Tile.BONECHEST).SetAlwaysItem(new int[] { Resource.demonicClaymore.sprite, Resource.boneedge.sprite, Resource.rodOfWPoison.sprite }, 0)
                                                            .AddChanceItem(Resource.torch.sprite, 67, 10, 15)
                                                            .AddChanceItem(Resource.bone.sprite, 50, 15, 25)
                                                            .AddChanceItem(Resource.rawAmber.sprite, 50, 2, 3)
                                                            .AddChanceItem(Resource.boneingot.sprite, 50, 3, 5)
                                                            .AddChanceItem(Resource.boneArrow.sprite, 50, 10, 25);


        /// <summary>
        /// One chance-based entry: a percent chance to appear and, if it appears, a unit count
        /// rolled from min to max.
        /// </summary>
        public struct LootRoll
        {
            public int item;
            public int chance;
            public int min;
            public int max;

            public LootRoll(int item, int chance, int min, int max)
            {
                this.item = item;
                this.chance = chance;
                this.min = min;
                this.max = max;
            }

            public List<Resource> GetLoot()
            {
                List<Resource> loot = new List<Resource>();
                // Next(100) yields 0..99, so chance is a percent. Chance 50 passes on 50 of 100
                // values, and 100 or more always passes.
                if (ChestSpawner.r.Next(100) < chance)
                {
                    // Next(max - min) yields 0..max-min-1, so the amount ranges from min to max -
                    // 1. For min 3 and max 6 that is 3 to 5, and when min equals max, Next(0)
                    // returns 0 and the amount is exactly min.
                    int amount = ChestSpawner.r.Next(max - min) + min;

                    // Each unit is a separate list entry, so 5 torches become five Resource
                    // entries.
                    for (int i = 0; i < amount; i++)
                        loot.Add(Resource.resources[item]);
                }

                return loot;
            }
        }

        public byte biome;
        public int chestType;

        /// <summary>
        /// These are the sprite values of the candidate guaranteed items. The table's GetLoot draws
        /// alwaysCount of them.
        /// </summary>
        public int[] alwaysList;
        public int alwaysCount;
        /// <summary>
        /// Rolls are kept in the order AddChanceItem was called, which is also the order their loot
        /// is appended.
        /// </summary>
        public List<LootRoll> table = new List<LootRoll>();

        /// <summary>
        /// Constructing a table registers it in chests at once, so every instance is found by
        /// ChestSpawner's biome lookup.
        /// </summary>
        public ChestTable(byte biome, int chestType)
        {
            this.biome = biome;
            this.chestType = chestType;
            chests.Add(this);
        }


        /// <summary>
        /// This replaces any earlier guaranteed list and count, and it returns this so the calls
        /// can be chained.
        /// </summary>
        public ChestTable SetAlwaysItem(int[] items, int count)
        {
            alwaysList = items;
            alwaysCount = count;
            return this;
        }

        /// <summary>
        /// Each call appends one more independent roll. Adding the same item twice gives two
        /// separate chances.
        /// </summary>
        public ChestTable AddChanceItem(int item, int chance, int min, int max)
        {
            table.Add(new LootRoll(item, chance, min, max));
            return this;
        }

        /// <summary>
        /// The result lists guaranteed items first, then each roll's units in table order. With a
        /// count of 0 and every roll failing, the list is empty.
        /// </summary>
        public List<Resource> GetLoot()
        {
            List<Resource> loot = new List<Resource>();
            for (int i = 0; i < alwaysCount; i++)
            {
                // Each pick is an independent index into alwaysList, drawn with replacement. This
                // loop needs alwaysList to be set whenever alwaysCount is above 0.
                int random = alwaysList[ChestSpawner.r.Next(alwaysList.Count())];
                loot.Add(Resource.resources[random]);
            }

            foreach (LootRoll l in table)
                loot.AddRange(l.GetLoot());

            return loot;
        }
    }
}
