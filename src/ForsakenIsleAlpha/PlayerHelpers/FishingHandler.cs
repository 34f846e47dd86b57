/*
 * Runs one player's fishing. StartFish sets the bobber and resets the timers. Update rolls for a
 * bite every rollTime seconds once more than 3 seconds have passed, and a left click calls
 * EndFish. EndFish gives the player one fish from the shallow loot table if a bite was hooked,
 * then clears the state. Each roll succeeds with a chance of GetFishingSkill out of 100, which is
 * a liquid-size bonus plus the player's fishing stat total. Draw shows the bobber while fishing
 * and a marker above the player once hooked.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using SurvivalGame;
using SurvivalGame.Sounds;
using SurvivalGame.Entities;
using SurvivalGame.world;
using SurvivalGame.TileEngine;
using SurvivalGame.Items;
using SurvivalGame.Entities.Particles;
using ForsakenIsleAlpha.Items;
using Microsoft.Xna.Framework.Graphics;

namespace ForsakenIsleAlpha.PlayerHelpers
{
    /// <summary>
    /// A struct whose lists are reference types, so the copy returned by each chained AddFish
    /// shares the same lists. The static Random is shared by every table.
    /// </summary>
    struct FishLootTable
    {
        private static Random r = new Random();
        private List<Resource> fish;
        private List<int> dropChance;

        public int tile;

        public FishLootTable(int tile)
        {
            this.tile = tile;
            this.fish = new List<Resource>();
            this.dropChance = new List<int>();
        }

        public FishLootTable AddFish(Resource fish, int chance)
        {
            this.fish.Add(fish);
            Accumulate(chance);
            return this;
        }

        /// <summary>
        /// Stores running totals. The shallow table's weights 15, 15, 5, 5, 5, 5, 10 become 15, 30,
        /// 35, 40, 45, 50, 60.
        /// </summary>
        private void Accumulate(int chance)
        {
            int lastNum = chance + (dropChance.Count > 0 ? dropChance[dropChance.Count - 1] : 0);
            dropChance.Add(lastNum);
        }

        public Resource GetRandomLoot()
        {
            return fish[GetRandomLootIndex()];
        }

        /// <summary>
        /// Draws rand from 0 to total - 2 and returns the first index whose running total exceeds
        /// it. With a total of 60, rand 29 picks index 1 and rand 30 picks index 2. The table needs
        /// at least one fish.
        /// </summary>
        public int GetRandomLootIndex()
        {
            int total = dropChance[dropChance.Count - 1];
            int rand = r.Next(total - 1);
            for (int i = 0; i < dropChance.Count; i++)
            {
                if (dropChance[i] > rand)
                {
                    return i;
                }
            }
            return 0;
        }
    }

    public class FishingHandler
    {
        private PlayerEntity player;
        public bool isFishing;
        private bool fishHooked;
        private int bobberX;
        private int bobberY;
        private int inLiquid;
        private int liquidSize;
        private float timer;
        private float minTimer;

        // Fishing Skill
        private float rollTime = 1.5f; // how often the system rolls to give fish
        /// <summary>
        /// Liquid sizes between liquidMin and liquidMax scale the bonus from 0 up to
        /// maxLiquidBonus.
        /// </summary>
        private int liquidMax = 80;
        private int liquidMin = 20;
        private int maxLiquidBonus = 15;

        FishLootTable shallow = new FishLootTable(Tile.WATER)
            .AddFish(Resource.snapper, 15)
            .AddFish(Resource.soldierfish, 15)
            .AddFish(Resource.surgeonfish, 5)
            .AddFish(Resource.butterflyfish, 5)
            .AddFish(Resource.angelfish, 5)
            .AddFish(Resource.yellowtang, 5)
            .AddFish(Resource.doctorfish, 10);

        /// <summary>
        /// The tile types that CanFishIn accepts.
        /// </summary>
        int[] LegitFishTiles = new int[]
        {
            Tile.WATER,
            Tile.OCEAN
        };

        private static Random r = new Random();

        public FishingHandler(PlayerEntity player)
        {
            this.player = player;
        }

        public void StartFish(int x, int y, int liquid, int liquidSize)
        {
            Sound.swing.Play();
            Sound.footstepwater.Play();
            bobberX = x;
            bobberY = y;
            inLiquid = liquid;
            this.liquidSize = liquidSize;
            isFishing = true;
            fishHooked = false;
            timer = 0;
            minTimer = 0;

            // Ten splash particles at the bobber tile's centre, repeated when fishing ends.
            for(int i = 0; i < 10; i++)
            {
                player.l.Add(new PhysicsParticle(Tile.GetTileCenter(bobberX, bobberY), 33, 10, 90, 270));
            }
        }

        public bool CanFishIn(int tile)
        {
            foreach (int liquid in LegitFishTiles)
            {
                if(liquid == tile)
                {
                    return true;
                }
            }
            return false;
        }

        public void EndFish()
        {
            // Does nothing unless fishing, so the left-click call in Update is harmless when idle.
            if (isFishing)
            {
                Sound.footstepwater.Play();
                if (fishHooked)
                {
                    // The catch always comes from the shallow table, whatever the stored liquid
                    // type.
                    Resource res = shallow.GetRandomLoot();
                    player.TryTakeItem(Item.GetItem(res,1));
                }
                isFishing = false;
                fishHooked = false;
                liquidSize = 0;

                for (int i = 0; i < 10; i++)
                {
                    player.l.Add(new PhysicsParticle(Tile.GetTileCenter(bobberX, bobberY), 33, 10, 90, 270));
                }
            }
        }

        public void Toggle(int x, int y, int liquid, int liquidSize)
        {
            if (!isFishing)
            {
                StartFish(x, y, liquid, liquidSize);
            }
            else
            {
                EndFish();
            }
        }

        public void Update(float seconds)
        {
            if (isFishing)
            {
                minTimer += seconds;
                timer += seconds;
                // minTimer is reset only by StartFish, while TryCatch resets timer. The first roll
                // therefore comes once 3 seconds have passed, and later rolls come every 1.5
                // seconds. Rolls continue after a hook, but TryCatch never sets fishHooked back to
                // false.
                if (timer > rollTime && minTimer > 3)
                {
                    TryCatch();
                }
            }

            // Checked every update, fishing or not. Any left click ends an active session.
            if (Input.LMBclicked())
            {
                EndFish();
            }
        }

        private void TryCatch()
        {
            timer = 0;

            int roll = r.Next(100);

            if (GetFishingSkill() > roll)
            {
                fishHooked = true;
            }
        }

        /// <summary>
        /// For example, a liquid size of 50 gives a level of 30 within the 0 to 60 range, so the
        /// bonus is 30 / 60 × 15 = 7. A gear total of 5 then makes 12, a 12 in 100 chance per roll.
        /// Sizes of 20 or less give no bonus, and sizes of 80 or more give 15.
        /// </summary>
        public int GetFishingSkill()
        {
            int liquidLevel = liquidSize - liquidMin;
            int bonusClamped = MathHelper.Clamp(liquidLevel, 0, liquidMax - liquidMin);
            int bonus = (int)(((float)bonusClamped / (liquidMax - liquidMin)) * maxLiquidBonus);
            int gearLevel = player.GetStatTotal(ItemStat.fishing);
            int total = bonus + gearLevel;
            return total;
        }

        public void Draw(SpriteBatch b)
        {
            if (fishHooked)
            {
                b.Draw(Art.i.sprite16[36], player.PosToCam(player.pos + new Vector2(0, -50)), null, Color.White, 0, new Vector2(8, 8), Settings.scale, SpriteEffects.None, player.depth);
            }
            if (isFishing)
            {
                // The depth grows with the bobber's screen Y, from 0.14 at the top to 0.64 at the
                // bottom.
                float d = ((player.PosToCam(Tile.GetTileCenter(bobberX, bobberY)).Y/ Settings.ScreenHeight)/2) + 0.14f;
                b.Draw(Art.i.sprite16[35], player.PosToCam(Tile.GetTileCenter(bobberX, bobberY)), null, Color.White, 0, new Vector2(8, 8), Settings.scale, SpriteEffects.None, d);
            }
        }
        }
}
