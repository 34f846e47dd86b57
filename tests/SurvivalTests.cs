/*
 * Exercises the living world on the game thread: creature spawning and despawning by light, biome
 * and crowding, hostile attacks, the player's hunger, life and energy over time, eating and
 * potions, fishing, the day and night light, step sounds, the debug overlay and autosave. Each
 * test starts in daylight on the cleared patch, and times are counted in GameHost frames of 1/60
 * s. Some tests change shared state, such as the biome grid, the time of day or settings, and put
 * it back before ending.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using SurvivalGame.Entities;
using SurvivalGame.Items;
using SurvivalGame.Sounds;
using SurvivalGame.StatusEffects;
using SurvivalGame.TileEngine;
using SurvivalGame.world;
using Xunit;
using static SurvivalGame.Tests.World;

namespace SurvivalGame.Tests
{
    /// <summary>
    /// Creatures in the world, needs, eating, fishing, day and night, sounds and the debug line.
    /// </summary>
    public class SurvivalTests
    {
        /// <summary>
        /// After setting day, one frame is stepped so the level updates once in daylight before the
        /// test begins.
        /// </summary>
        public SurvivalTests()
        {
            EnsureGame();
            GameHost.Run(() => { PlayTests.Clearing(); Island.cycle.SetTimeDay(); GameHost.Step(1); });
        }

        /// <summary>
        /// Counts the creatures on the current level that match the given test.
        /// </summary>
        static int Creatures(System.Func<Creature, bool> which) => On.entities.OfType<Creature>().Count(which);

        [Fact]
        public void ANewOverworldHasAnimalsAndHostilesSpawnOnlyInTheDark()
        {
            GameHost.Run(() =>
            {
                Level overworld = Field<Level[]>(Island, "levels")[0];
                Assert.True(overworld.entities.OfType<Creature>().Count(c => c.behaviour == Creature.PASSIVE) > 10);

                // Grasslands all round, whose hostiles (ghosts, skeletons) come out only at night.
                for (int x = P.TileX() - 80; x < P.TileX() + 80; x++)
                    for (int y = P.TileY() - 80; y < P.TileY() + 80; y++)
                        if (On.GetBiome(x, y) != 255) On.tilemap.biomeGrid[x, y] = Biome.grasslands.id;
                // 120 frames is 2 s of daylight; in that time no creature flagged despawnAtDay may
                // appear.
                GameHost.Step(120);
                Assert.Equal(0, Creatures(c => c.info.despawnAtDay));
                Island.cycle.SetTimeNight();
                // 240 frames, 4 s, of night are enough for at least one such hostile to spawn.
                GameHost.Step(240);
                Assert.True(Creatures(c => c.info.despawnAtDay) > 0);

                // At daybreak the daylight-flagged ones leave.
                Island.cycle.SetTimeDay();
                // Two frames of day suffice to remove every one of them.
                GameHost.Step(2);
                Assert.Equal(0, Creatures(c => c.info.despawnAtDay));
            });
        }

        [Fact]
        public void ASpawnerTileBreedsItsCreature()
        {
            GameHost.Run(() =>
            {
                Put(P.TileX() + 3, P.TileY(), Tile.CHICKENSPAWNER);
                int before = Creatures(c => c.info == Creature.chicken);
                // A 61-second tilemap update followed by a short one yields exactly one new
                // chicken from the spawner three tiles east.
                On.tilemap.Update(61f);
                On.tilemap.Update(0.1f);
                Assert.Equal(before + 1, Creatures(c => c.info == Creature.chicken));

                // Five creatures around it stop the spawner, however few the level holds.
                for (int i = 0; i < 4; i++)
                    On.Add(new Creature(P.pos + new Vector2(0, 60 * i), Creature.chicken));
                // The four chickens 0 to 180 px south of the player join the one just spawned; a
                // frame is stepped before counting.
                GameHost.Step(1);
                before = Creatures(c => c.info == Creature.chicken);
                On.tilemap.Update(61f);
                On.tilemap.Update(0.1f);
                Assert.Equal(before, Creatures(c => c.info == Creature.chicken));
            });
        }

        [Fact]
        public void HostilesStopSpawningWhereMoreThanFourAggressiveCreaturesStand()
        {
            GameHost.Run(() =>
            {
                foreach (Creature c in On.entities.OfType<Creature>().Where(c => c.behaviour == Creature.AGGRESIVE)) c.Remove();
                // The grid is copied so it can be restored at the end.
                byte[,] biomes = (byte[,])On.tilemap.biomeGrid.Clone();
                // Only a swamp patch 20 tiles east of the player can take a hostile (snakes, by day too).
                int px = P.TileX(), py = P.TileY();
                // The 160 x 160 square around the player is set to 255, the same value the
                // grasslands loop in the first test leaves untouched.
                for (int x = px - 80; x < px + 80; x++)
                    for (int y = py - 80; y < py + 80; y++)
                        On.tilemap.biomeGrid[x, y] = 255;
                // The patch is 10 x 10 tiles, from 20 to 29 east and 5 north to 4 south of the
                // player, repainted as grass.
                for (int x = px + 20; x < px + 30; x++)
                    for (int y = py - 5; y < py + 5; y++)
                    {
                        Put(x, y, Tile.GRASS);
                        On.tilemap.biomeGrid[x, y] = Biome.swamp.id;
                    }
                // A frame's quad tree still holds what that frame removed, so the next one drops them.
                GameHost.Step(2);
                // AttemptHostileSpawn is private, so it is called through reflection on the
                // level's mob manager.
                MethodInfo attempt = typeof(MobManager).GetMethod("AttemptHostileSpawn", BindingFlags.NonPublic | BindingFlags.Instance);
                // Ten thousand attempts give the patch ample chances to fill, so the final count
                // shows the crowding limit rather than luck.
                for (int i = 0; i < 10000; i++)
                {
                    int before = On.entities.Count;
                    attempt.Invoke(On.mobMan, null);
                    // Frames until one adds nothing, so the tree holds every snake.
                    while (On.entities.Count > before) { before = On.entities.Count; GameHost.Step(1); }
                }
                // The empty patch takes snakes until more than four stand there, then refuses.
                Assert.Equal(5, Creatures(c => c.info == Creature.snakeGreen));
                // The copied biome grid goes back and all aggressive creatures are removed, with a
                // frame to let the removal settle.
                On.tilemap.biomeGrid = biomes;
                foreach (Creature c in On.entities.OfType<Creature>().Where(c => c.behaviour == Creature.AGGRESIVE)) c.Remove();
                GameHost.Step(1);
            });
        }

        [Fact]
        public void AHostileCreatureAttacksThePlayerAndAFarOneDespawns()
        {
            GameHost.Run(() =>
            {
                // A tribeSpear creature 150 px east gets up to 400 frames to land its first hit,
                // which must take exactly 12 life.
                Creature spear = new Creature(P.pos + new Vector2(150, 0), Creature.tribeSpear);
                On.Add(spear);
                int life = P.life;
                for (int i = 0; i < 400 && P.life == life; i++)
                    GameHost.Step(1);
                Assert.Equal(life - 12, P.life);

                // One 4000 px away must be gone within two frames.
                Creature far = new Creature(P.pos + new Vector2(4000, 0), Creature.tribeSpear);
                On.Add(far);
                GameHost.Step(2);
                Assert.DoesNotContain(far, On.entities);
            });
        }

        [Fact]
        public void HungerFallsAndAtZeroHurtsWhileEnergyComesBackAndMagicSpendsIt()
        {
            GameHost.Run(() =>
            {
                // Hunger falls one point every 9 seconds.
                int hunger = ThePlayer.stats.hunger;
                // The loop waits for the first drop, at most 600 frames, so the timing below
                // starts from a fresh drop: 520 frames (8.67 s) bring no change and 30 more (9.17
                // s) bring exactly one.
                for (int i = 0; i < 600 && ThePlayer.stats.hunger == hunger; i++)
                    GameHost.Step(1);
                hunger = ThePlayer.stats.hunger;
                GameHost.Step(520);
                Assert.Equal(hunger, ThePlayer.stats.hunger);
                GameHost.Step(30);
                Assert.Equal(hunger - 1, ThePlayer.stats.hunger);

                ThePlayer.stats.hunger = 0;
                int life = P.life;
                // At zero hunger, 125 frames (about 2.08 s) cost exactly one life.
                GameHost.Step(125);
                Assert.Equal(life - 1, P.life);

                ThePlayer.stats.energy = 50;
                GameHost.Step(60);
                // Energy regained from 50 over 60 frames, one second, must land between 52.5 and
                // 53.5.
                Assert.InRange(ThePlayer.stats.energy, 52.5f, 53.5f);

                Give(Resource.sapphireStaff, -1);
                float before = ThePlayer.stats.energy;
                // Nineteen attacks with the sapphireStaff must spend between 8 and 10 energy in
                // all.
                for (int i = 0; i < 19; i++)
                    HoldAttack();
                Assert.InRange(ThePlayer.stats.energy, before - 10, before - 8);
            });
        }

        [Fact]
        public void EatingFoodAndDrinkingAPotionUseOneUp()
        {
            GameHost.Run(() =>
            {
                ThePlayer.stats.hunger = 50;
                Give(Resource.rawchicken, 2);
                Hold(P.TileX(), P.TileY() + 1, right: true);
                Hold(P.TileX(), P.TileY() + 1);
                // One of the two rawchicken raises hunger from 50 to 56 and poisons the player.
                Assert.Equal(56, ThePlayer.stats.hunger);
                Assert.True(P.statusEffects.HasEffect(StatusEffect.poison.id));
                Assert.Equal(1, P.hotbar.items.GetItem(0).GetValue());

                P.hotbar.items.RemoveAll();
                P.life = 50;
                Give(Resource.potionheal, 1);
                Hold(P.TileX(), P.TileY() + 1, right: true);
                Hold(P.TileX(), P.TileY() + 1);
                // The potionheal lifts life from 50 into 74 to 75 and is used up, emptying slot 0.
                Assert.InRange(P.life, 74, 75);
                Assert.Null(P.hotbar.items.GetItem(0));
            });
        }

        [Fact]
        public void TheRodCastsOnWaterABiteComesAndReelingInGivesAFish()
        {
            GameHost.Run(() =>
            {
                int wx = P.TileX() + 2, wy = P.TileY();
                for (int x = wx; x < wx + 10; x++)
                    for (int y = wy - 5; y < wy + 5; y++)
                        Put(x, y, Tile.WATER);
                Give(Resource.simplerod, -1);
                // A right click on the water tile one past the near edge casts the rod.
                Hold(wx + 1, wy, right: true);
                Hold(wx + 1, wy);
                Assert.True(P.IsFishing());
                // Frames run until the fishHooked flag is set, up to 6000 frames (100 s).
                for (int i = 0; i < 6000 && !Field<bool>(P.fishHand, "fishHooked"); i++)
                    GameHost.Step(1);
                // A left click while hooked reels in; the catch may land in the bag or the hotbar.
                Hold(wx + 1, wy, left: true);
                Hold(wx + 1, wy);
                Assert.False(P.IsFishing());
                Resource[] fish = { Resource.snapper, Resource.soldierfish, Resource.surgeonfish, Resource.butterflyfish, Resource.angelfish, Resource.yellowtang, Resource.doctorfish };
                Assert.Contains(P.items.GetAll().Concat(P.hotbar.items.GetAll()), i => fish.Contains(i.GetRes()));

                Hold(wx + 1, wy, right: true);
                Hold(wx + 1, wy);
                Assert.True(P.IsFishing());
                // A second cast ends when S is pressed.
                GameHost.Step(1, keys: Keys.S);
                Assert.False(P.IsFishing());
            });
        }

        [Fact]
        public void TheOverworldsLightFollowsTheDayAndTheCavesAreDark()
        {
            GameHost.Run(() =>
            {
                // No torch or other light within reach of the tile looked at.
                int x = P.TileX() + 8, y = P.TileY();
                // Paints a 13 x 13 dirt square around the looked-at tile on whatever level is
                // current, so it is called again after moving to the cave.
                void Open()
                {
                    for (int i = x - 6; i <= x + 6; i++)
                        for (int j = y - 6; j <= y + 6; j++)
                            Put(i, j, Tile.DIRT);
                }
                Open();
                float[] dark = new float[4];
                // GetTileLight reads as darkness here: 0 at time 200, about 0.5 at 420 and 30, and
                // 1 at 500.
                float[] times = { 200, 420, 500, 30 };
                for (int i = 0; i < 4; i++)
                {
                    Island.cycle.SetTime(times[i]);
                    GameHost.Step(1);
                    dark[i] = On.GetTileLight(x, y);
                }
                Assert.Equal(0f, dark[0]);
                Assert.InRange(dark[1], 0.4f, 0.6f);
                Assert.Equal(1f, dark[2]);
                Assert.InRange(dark[3], 0.4f, 0.6f);

                Island.cycle.SetTimeDay();
                ThePlayer.ChangeLevel(IslandGame.CAVE);
                Open();
                GameHost.Step(1);
                // In the cave the same tile is fully dark even though the time is day.
                Assert.Equal(1f, On.GetTileLight(x, y));
                ThePlayer.ChangeLevel(IslandGame.OVERWORLD);
            });
        }

        [Fact]
        public void WalkingPlaysStepSoundsAndTheDebugLineIsDrawn()
        {
            GameHost.Run(() =>
            {
                SoundManager.i.playing.Clear();
                // Fifteen frames of walking east must start at least one sound.
                GameHost.Step(15, keys: Keys.D);
                Assert.NotEmpty(SoundManager.i.playing);

                Color[] shown = GameHost.Render();
                DebugMode.i.Clear();
                Color[] hidden = GameHost.Render();
                // Clearing the debug output changes more than 100 pixels of the top-left 200 x 80
                // area, where the debug line is drawn.
                Assert.True(GameHost.Changed(shown, hidden, new Rectangle(0, 0, 200, 80)) > 100);
            });
        }

        [Fact]
        public void WithAutosaveOnTheGameSavesItselfOnTime()
        {
            GameHost.Run(() =>
            {
                string file = SaveTests.SaveFile;
                // The previous interval is kept so the finally block can restore it.
                float every = Settings._AUTOSAVETIME;
                Settings._AUTOSAVE = true;
                Settings._AUTOSAVETIME = 1;
                try
                {
                    // The first frame saves whatever time had built up before and starts again.
                    GameHost.Step(1);
                    if (File.Exists(file)) File.Delete(file);
                    // With an interval of 1, 30 frames (0.5 s) after the reset frame leave no
                    // file, and 35 more, about 1.08 s in all, write one.
                    GameHost.Step(30);
                    Assert.False(File.Exists(file));
                    GameHost.Step(35);
                    Assert.True(File.Exists(file));
                }
                finally { Settings._AUTOSAVETIME = every; }
            });
        }
    }
}
