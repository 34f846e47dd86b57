/*
 * Plays fights in the running game. Each test acts inside GameHost.Run on a freshly cleared level:
 * it spawns creatures at offsets from the player P, gives a weapon and holds attack for a set
 * number of frames. The asserts then read life, knockback, status effects, dropped items and the
 * entity list, with private fields read through Field. Expected life is written as starting life
 * less each hit, as in 15 - 4 for a pig hit once by the iron spear.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.Entities;
using SurvivalGame.Entities.Particles;
using SurvivalGame.Entities.Projectiles;
using SurvivalGame.Items;
using SurvivalGame.StatusEffects;
using SurvivalGame.TileEngine;
using Xunit;
using static SurvivalGame.Tests.World;

namespace SurvivalGame.Tests
{
    /// <summary>
    /// Mobs, projectiles, animations and the level's quad tree, through the player's attacks and
    /// the creatures' own AI.
    /// </summary>
    public class CombatTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so this runs before every one.
        /// </summary>
        public CombatTests()
        {
            EnsureGame();
            GameHost.Run(() => PlayTests.Clearing());
        }

        static Creature Spawn(CreatureInfo info, Vector2 offset)
        {
            Creature c = new Creature(P.pos + offset, info);
            On.Add(c);
            return c;
        }

        /// <summary>
        /// Holds the attack for the given frames, then lets go.
        /// </summary>
        static void Attack(int frames)
        {
            for (int i = 0; i < frames; i++)
                HoldAttack();
            GameHost.Step(1);
        }

        [Fact]
        public void AMeleeSwingHitsTheCreatureBesideThePlayerOnlyAndKnocksItBack()
        {
            GameHost.Run(() =>
            {
                Creature near = Spawn(Creature.pig, new Vector2(45, 0));
                Creature far = Spawn(Creature.pig, new Vector2(300, 0));
                Give(Resource.ironspear, -1);
                // Sixteen held frames give one spear hit to the pig 45 units away. The pig at 300
                // is far past melee's range of 30.
                Attack(16);
                Assert.Equal(15 - 4, near.life);
                Assert.Equal(15, far.life);
                // OnHit pushes from the player toward the pig, which sits on the positive X side.
                Assert.True(near.knockback.X > 0);
                // Calls the health bar's non-public Show method and expects true after a hit.
                Assert.True(Field<HealthBar>(near, "healthBar").GetType().GetMethod("Show", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(near.healthBar, null) is true);
            });
        }

        [Fact]
        public void AKilledCreatureDiesAndDropsItsLoot()
        {
            GameHost.Run(() =>
            {
                Creature chicken = Spawn(Creature.chicken, new Vector2(45, 0));
                Give(Resource.ironspear, -1);
                Attack(40);
                Assert.False(chicken.IsAlive());
                // The dead chicken is expected to leave On.entities only after one more step.
                GameHost.Step(1);
                Assert.DoesNotContain(chicken, On.entities);
                // The chicken's drop lies on the ground as an ItemEntity holding raw chicken.
                Assert.Contains(On.entities, e => e is ItemEntity && Field<Item>(e, "item").GetRes() == Resource.rawchicken);
                // A miner skeleton rolls its own table, which holds coal.
                Assert.Contains(Resource.coal, Enumerable.Range(0, 100).SelectMany(_ => Creature.skeleminer.GetDrops()));
            });
        }

        [Fact]
        public void HoldingTheButtonChargesAndFiresAtTheWeaponsSpeed()
        {
            GameHost.Run(() =>
            {
                Give(Resource.ironspear, -1);
                HashSet<Entity> shots = new HashSet<Entity>();
                // Projectiles live for several frames, so they are gathered in a set to count each
                // one once. Sixty held frames are expected to give three or four of them.
                for (int i = 0; i < 60; i++)
                {
                    HoldAttack();
                    shots.UnionWith(On.entities.OfType<Projectile>());
                }
                Assert.InRange(shots.Count, 3, 4);
                GameHost.Step(1);
                // Once the button is released, the charge is back to 0.
                Assert.Equal(0, P.atkTimer);
            });
        }

        [Fact]
        public void TheBowFiresWoodenArrowsFromTheAmmoBagAndNothingWithout()
        {
            GameHost.Run(() =>
            {
                Creature target = Spawn(Creature.pig, new Vector2(250, 0));
                Give(Resource.bow, -1);
                P.gear.ammoBag.AddItem(Item.GetItem(Resource.woodArrow, 3), 0);
                Attack(25);
                Assert.Equal(2, P.gear.ammoBag.GetItem(0).GetValue());
                GameHost.Step(40);
                Assert.Equal(15 - 3 - 1, target.life);

                P.gear.ammoBag.RemoveAll();
                Attack(25);
                GameHost.Step(40);
                // With an empty ammo bag the bow fires nothing, so the pig stays at 11.
                Assert.Equal(11, target.life);

                // A wall in the way stops the arrow.
                Put(P.TileX() + 2, P.TileY(), Tile.WOODWALL);
                // Walls on the player's row and the row below, two tiles to the right, stand
                // between the player and the pig.
                Put(P.TileX() + 2, P.TileY() + 1, Tile.WOODWALL);
                P.gear.ammoBag.AddItem(Item.GetItem(Resource.woodArrow, 1), 0);
                Attack(25);
                // The last arrow is still used up, which leaves the slot null.
                Assert.Null(P.gear.ammoBag.GetItem(0));
                GameHost.Step(40);
                Assert.Equal(11, target.life);
                // CollideWithTile removed the arrow at the wall, so the pig's life is unchanged
                // and no projectile is left.
                Assert.DoesNotContain(On.entities, e => e is Projectile);
            });
        }

        [Fact]
        public void APoisonDartLeavesPoisonOnItsTarget()
        {
            GameHost.Run(() =>
            {
                Creature target = Spawn(Creature.pig, new Vector2(200, 0));
                Give(Resource.blowpipe, -1);
                P.gear.ammoBag.AddItem(Item.GetItem(Resource.poisonDart, 1), 0);
                Attack(22);
                GameHost.Step(40);
                // The pig must carry poison from the dart's hit.
                Assert.True(target.statusEffects.HasEffect(StatusEffect.poison.id));
                P.gear.ammoBag.RemoveAll();
            });
        }

        [Fact]
        public void ArchersArrowsHurtThePlayerLessItsArmourAndDartThrowersPoison()
        {
            GameHost.Run(() =>
            {
                P.gear.gear.AddItem(Item.GetItem(Resource.copperhelm, -1), 0);
                Spawn(Creature.tribeBow, new Vector2(180, 0));
                int life = P.life;
                // Steps until the archer's first hit lands, for at most 300 frames.
                for (int i = 0; i < 300 && P.life == life; i++)
                    GameHost.Step(1);
                // Written as 7 less 3, matching OnHit's damage minus defence with the copper
                // helmet worn.
                Assert.Equal(life - (7 - 3), P.life);
                P.gear.gear.RemoveAll();

                // A ranged dart thrower's darts poison.
                PlayTests.Clearing();
                Spawn(Creature.tribeDart, new Vector2(0, 150));
                for (int i = 0; i < 300 && !P.statusEffects.HasEffect(StatusEffect.poison.id); i++)
                    GameHost.Step(1);
                Assert.True(P.statusEffects.HasEffect(StatusEffect.poison.id));
            });
        }

        [Fact]
        public void BleedTicksOnACreatureUntilItsTimeEndsAndGearImmunityRefusesIt()
        {
            GameHost.Run(() =>
            {
                Creature cow = Spawn(Creature.cow, new Vector2(0, 400));
                cow.AddStatusEffect(StatusEffect.bleed.id, 2.5f);
                GameHost.Step(200);
                // The cow is expected to lose 2 × 2 life over the 2.5 s, ending at 6 of 10, with
                // bleed gone after 200 steps.
                Assert.Equal(10 - 2 * 2, cow.life);
                Assert.False(cow.statusEffects.HasEffect(StatusEffect.bleed.id));

                P.gear.accs.AddItem(Item.GetItem(Resource.poisonRing, -1), 0);
                P.AddStatusEffect(StatusEffect.poison.id, 5);
                // AddStatusEffect refuses ids listed by GetStatusImmunities, so poison is never
                // added while the ring is worn. Without the ring, the same call adds it.
                Assert.False(P.statusEffects.HasEffect(StatusEffect.poison.id));
                P.gear.accs.RemoveAll();
                P.AddStatusEffect(StatusEffect.poison.id, 5);
                Assert.True(P.statusEffects.HasEffect(StatusEffect.poison.id));
            });
        }

        [Fact]
        public void AtZeroLifeThePlayerDropsItsItemsAndRespawnsAfterTwoSeconds()
        {
            GameHost.Run(() =>
            {
                P.items.AddItem(Item.GetItem(Resource.rocks, 2));
                P.hotbar.items.AddItem(Item.GetItem(Resource.stick, 2));
                ThePlayer.stats.hunger = 10;
                // Hurt by all its life, the player dies at once. It goes inactive, and its rocks
                // and sticks become two ItemEntities.
                P.Hurt(P.life);
                Assert.False(P.active);
                Assert.Null(P.items.GetItem(0));
                Assert.Null(P.hotbar.items.GetItem(0));
                Assert.Equal(2, On.entities.Count(e => e is ItemEntity));
                // The player is still down after 60 steps and back after 125, which brackets two
                // seconds at steps of 1/60 s. It returns with full life and hunger at 100.
                GameHost.Step(60);
                Assert.False(P.active);
                GameHost.Step(65);
                Assert.True(P.active);
                Assert.Equal(P.GetMaxLife(), P.life);
                Assert.Equal(100, ThePlayer.stats.hunger);
                Assert.Equal(P.spawnPoint, new Point(P.TileX(), P.l.TileX(P.pos.Y)));

                // A spawn on a deeper level that has been walled in gives way to one on the overworld.
                ThePlayer.ChangeLevel(IslandGame.CAVE);
                P.SetNewSpawnPoint(P.TileX(), P.TileY(), IslandGame.CAVE);
                // The cave spawn tile is walled over, so the respawn must fall back to the
                // overworld, onto sand.
                Put(P.TileX(), P.TileY(), Tile.CAVEWALL);
                P.Hurt(P.life);
                GameHost.Step(125);
                Assert.Equal(IslandGame.OVERWORLD, On.GetInfo().id);
                Assert.Equal(Tile.SAND, On.GetTile(P.spawnPoint.X, P.spawnPoint.Y).type);
            });
        }

        [Fact]
        public void CreaturesAnimateIdleAndRunAndParticlesStopOnTheirLastFrame()
        {
            GameHost.Run(() =>
            {
                Creature cow = Spawn(Creature.cow, new Vector2(0, 300));
                // Speed 0 keeps the cow on its idle animation, whose texture must change between
                // the 0.01 s and 0.31 s marks.
                cow.speed = 0;
                cow.Update(0.01f);
                Texture2D first = cow.tex;
                cow.Update(0.3f);
                Assert.NotSame(first, cow.tex);
                Assert.Same(cow.idle, Field<Animation>(cow, "currentAnim"));
                cow.acc = new Vector2(1, 0);
                cow.HandleAnimation(0.01f);
                Assert.Same(cow.run, Field<Animation>(cow, "currentAnim"));

                Particle p = new AnimatedParticle(P.pos, Vector2.Zero, new[] { 75, 76, 77 }, 30);
                p.Init();
                // Forty steps of 1/60 s run well past three frames. The particle is expected to
                // hold its last sprite, 77, rather than wrap.
                for (int i = 0; i < 40; i++) p.Update(1 / 60f);
                Assert.Equal(77, Field<int>(p, "sprite"));
            });
        }

        [Fact]
        public void TheQuadTreeHandsBackEachEntityInARegionOnceAndThePlayerPicksUpWhatItTouches()
        {
            GameHost.Run(() =>
            {
                Creature a = Spawn(Creature.cow, new Vector2(0, 200));
                Creature b = Spawn(Creature.cow, new Vector2(0, 600));
                ItemEntity flint = new ItemEntity(Item.GetItem(Resource.flint, 1), P.pos);
                On.Add(flint);
                flint.acc = Vector2.Zero;
                GameHost.Step(1);
                // The region runs from 100 above the player to 300 below. Cow a, at 200 below, is
                // inside, and cow b, at 600 below, is not.
                List<Entity> found = On.quadTree.Retrieve(new Rectangle((int)P.pos.X - 100, (int)P.pos.Y - 100, 200, 400));
                // A repeated entry would make the count differ from the distinct count.
                Assert.Equal(found.Count, found.Distinct().Count());
                Assert.Contains(P, found);
                Assert.Contains(a, found);
                Assert.DoesNotContain(b, found);
                // Forty more steps give the player time to pick up the flint at its feet.
                GameHost.Step(40);
                Assert.True(P.items.Contains(Resource.flint, 1) || P.hotbar.items.Contains(Resource.flint, 1));
            });
        }
    }
}
