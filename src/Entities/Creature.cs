/*
 * Defines creature types, the behaviour of live creatures and their loot rolls. Each static
 * CreatureInfo registers itself in CreatureInfo.creatureTypes under its id when it is constructed,
 * and Load looks types up there to rebuild saved creatures. A Creature copies its stats from one
 * CreatureInfo and hands per-frame movement and attacks to an AI object chosen by the info's ai
 * id. On death it asks the info's CreatureLoot to roll drops and spawns each one as an ItemEntity.
 * The class also keeps a private roam/flee/chase/attack mode, which OnHit sets and Xflip reads.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using SurvivalGame.SaveLoad;
using SurvivalGame.StatusEffects;
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.Items;
using SurvivalGame.Sounds;
using SurvivalGame.Entities.AIs;

namespace SurvivalGame.Entities
{
    public class Creature : Mob
    {
        /// <summary>
        /// These behaviour codes are compared against CreatureInfo.behaviour. Only AGGRESIVE
        /// creatures despawn by distance, and OnHit sends AGGRESIVE or DEFENSIVE creatures to
        /// attack and PASSIVE ones to flee.
        /// </summary>
        public static int PASSIVE = 0, DEFENSIVE = 1, AGGRESIVE = 2;

        #region CreatureData
        /// <summary>
        /// Distances are in world units; the timers are compared against the summed frame seconds.
        /// </summary>
        private static float AGGRORANGE = 350, FLEETIME = 5, CHASETIME = 6, DISTANCETODESPAWN = 3500, DISTANCETODOROAM = 1500;

        /// <summary>
        /// The arguments are, in order: id, damage, speed, life, behaviour, range, atkRate,
        /// atkSpeed, despawnAtDay, loot and AI. The skeleton here has 10 damage, speed 85, 35 life
        /// and attack range 55, and it despawns in daylight. Each id must be below 50, the size of
        /// creatureTypes, and must be unique, because a second entry with the same id replaces the
        /// first in the lookup that Load uses. SetDebuffChance and SetLight return the same object,
        /// so they chain onto the constructor.
        /// </summary>
        public static CreatureInfo skeleton = new CreatureInfo(2, 10, 85, 35, AGGRESIVE, 55, 0.75f, 0.25f, true, CreatureLoot.SKELETON, AI.MELEE), 

            chicken = new CreatureInfo(3, 0, 35, 5, PASSIVE, 50, 0, 0, false, CreatureLoot.CHICKEN, AI.PASSIVEROAM), 

            cow = new CreatureInfo(4, 0, 30, 10, PASSIVE, 50, 0, 0, false, CreatureLoot.COW, AI.PASSIVEROAM), 

            boar = new CreatureInfo(5, 10, 70, 15, DEFENSIVE, 55, 0.4f, 0.4f, false, CreatureLoot.BOAR, AI.PASSIVEROAM).SetDebuffChance(StatusEffect.bleed.id, 33, 15), 

            pig = new CreatureInfo(6, 0, 30, 15, PASSIVE, 50, 0, 0, false, CreatureLoot.PIG, AI.PASSIVEROAM), 

            sheep = new CreatureInfo(7, 0, 40, 15, PASSIVE, 50, 0, 0, false, CreatureLoot.SHEEP, AI.PASSIVEROAM), 

            ghost = new CreatureInfo(8, 10, 85, 40, AGGRESIVE, 55, 0.75f, 0.25f, true, CreatureLoot.SKELETON, AI.MELEE), 

            greenslime = new CreatureInfo(9, 8, 60, 20, AGGRESIVE, 50, 0.75f, 0.25f, false, CreatureLoot.SLIME, AI.MELEE), 

            blueslime = new CreatureInfo(10, 16, 60, 40, AGGRESIVE, 50, 0.75f, 0.25f, false, CreatureLoot.SLIME, AI.MELEE), 

            yellowslime = new CreatureInfo(13, 25, 60, 65, AGGRESIVE, 50, 0.75f, 0.25f, false, CreatureLoot.SLIME, AI.MELEE), 

            bat = new CreatureInfo(12, 6, 120, 20, AGGRESIVE, 50, 0.75f, 0.25f, false, CreatureLoot.BAT, AI.MELEE).SetDebuffChance(StatusEffect.bleed.id, 25, 5), 

            skeleArcher = new CreatureInfo(15, 20, 80, 30, AGGRESIVE, 240, 1.5f, 0.25f, true, CreatureLoot.SKELETON, AI.ARCHER),
            skeleSpear = new CreatureInfo(16, 20, 80, 20, AGGRESIVE, 240, 1.5f, 0.25f, true, CreatureLoot.SKELETON, AI.ARCHER), 

            spiderLarge = new CreatureInfo(17, 30, 75, 40, AGGRESIVE, 55, 1f, 0.25f, false, CreatureLoot.SPIDERMED, AI.MELEE).SetDebuffChance(StatusEffect.poison.id, 100, 10),
            spiderMed = new CreatureInfo(18, 20, 90, 25, AGGRESIVE, 240, 0.75f, 0.25f, false, CreatureLoot.SPIDERMED, AI.POISONRANGED), 
            spiderSmall = new CreatureInfo(19, 10, 120, 10, AGGRESIVE, 45, 0.5f, 0.25f, false, CreatureLoot.SPIDERSML, AI.MELEE).SetDebuffChance(StatusEffect.poison.id, 50, 10),
            
            eye = new CreatureInfo(20, 20, 120, 120, AGGRESIVE, 60, 0.5f, 0.25f, false, CreatureLoot.NONE, AI.MELEE),
            knight = new CreatureInfo(21, 20, 120, 120, AGGRESIVE, 60, 0.5f, 0.25f, false, CreatureLoot.NONE, AI.MELEE),
            wizard = new CreatureInfo(22, 20, 120, 120, AGGRESIVE, 60, 0.5f, 0.25f, false, CreatureLoot.NONE, AI.MELEE),
            wizardGreen = new CreatureInfo(23, 15, 100, 80, AGGRESIVE, 200, 1.5f, 0.25f, false, CreatureLoot.WIZARD, AI.WIZARDGREEN),

            parrot = new CreatureInfo(24, 0, 240, 6, PASSIVE, 60, 0.5f, 0.25f, false, CreatureLoot.NONE, AI.PASSIVEROAM),
            firefly = new CreatureInfo(25, 0, 120, 6, PASSIVE, 60, 0.5f, 0.25f, false, CreatureLoot.FIREFLY, AI.PASSIVEROAM).SetLight(4),
            
            tribeSpear = new CreatureInfo(26, 12, 100, 30, AGGRESIVE, 55, 1f, 0.25f, false, CreatureLoot.TRIBE, AI.MELEE),
            tribeBow = new CreatureInfo(28, 7, 90, 20, AGGRESIVE, 250, 1.5f, 0.25f, false, CreatureLoot.TRIBE, AI.ARCHER),
            tribeDart = new CreatureInfo(27, 7, 90, 20, AGGRESIVE, 200, 1f, 0.25f, false, CreatureLoot.TRIBE, AI.TRIBEDART),

            skeleminer = new CreatureInfo(29, 20, 75, 35, AGGRESIVE, 50, 1f, 0.25f, true, CreatureLoot.SKELETONMINER, AI.MELEE).SetDebuffChance(StatusEffect.bleed.id, 50, 15),
            
            snakeGreen = new CreatureInfo(30, 4, 75, 5, AGGRESIVE, 40, 1f, 0.25f, false, CreatureLoot.TOAD, AI.SNAKE).SetDebuffChance(StatusEffect.poison.id, 50, 15),

            frog = new CreatureInfo(31, 0, 50, 5, PASSIVE, 40, 1f, 0.25f, false, CreatureLoot.TOAD, AI.PASSIVEROAM),
            toad = new CreatureInfo(32, 0, 50, 5, PASSIVE, 40, 1f, 0.25f, false, CreatureLoot.TOAD, AI.PASSIVEROAM),
            
            mushroomSkele = new CreatureInfo(33, 30, 65, 70, AGGRESIVE, 40, 1f, 0.25f, false, CreatureLoot.MUSHSKELE, AI.MELEE),

            armouredSkele = new CreatureInfo(34, 35, 90, 100, AGGRESIVE, 40, 1f, 0.25f, false, CreatureLoot.SKELETON, AI.MELEE);
#endregion

        /// <summary>
        /// Modes for the private handlers below; each handler can move aiState to another mode.
        /// </summary>
        private enum state { 
            roam,
            flee,
            attack,
            chase
        };

        /// <summary>
        /// Starts at roam, the enum's first value.
        /// </summary>
        private state aiState;
        public int behaviour;
        /// <summary>
        /// The mob being fled from, chased or attacked. The chase and attack handlers go back to
        /// roaming when it is null or dead.
        /// </summary>
        private Mob target;

        public CreatureInfo info;
        public HealthBar healthBar;

        public float attackRange;

        /// <summary>
        /// Seconds accumulated while fleeing and while chasing out of range. Each timer is reset
        /// only when its limit ends that mode.
        /// </summary>
        public float fleeTimer, chaseTimer;
        /// <summary>
        /// Counts down by the frame's seconds in Update; while it is positive, AttackOffCooldown
        /// returns false.
        /// </summary>
        public float stunTimer;

        public Vector2 spawnedAt;

        public float onHitStunTime = 1f;

        private AI ai;
        private bool despawnAtDay;

        /// <summary>
        /// Copies the info's stats into the Mob fields but leaves life unset; Init fills it to the
        /// maximum and Load overwrites it.
        /// </summary>
        public Creature(Vector2 pos, CreatureInfo info):base(pos)
        {
            this.info = info;

            maxLife = info.life;
            speed = info.speed;
            baseAttack = info.damage;
            behaviour = info.behaviour;
            attackRange = info.range;
            atkCooldown = info.atkRate;
            atkSpeed = info.atkSpeed;
            despawnAtDay = info.despawnAtDay;

            // Each type owns a block of ten sprite indices. For example, the skeleton (id 2) idles
            // on 20 and 21 and runs on 20, 22, 20, 23.
            int displayID = info.id * 10;
            idle = new Animation(Art.i.entities, new int[] { displayID, displayID+1 }, 4);
            run = new Animation(Art.i.entities, new int[] { displayID, displayID + 2, displayID, displayID+3 }, 8);

            healthBar = new HealthBar(this);

            w = h = 14;

            // info.ai is an AI id resolved here; ChangeAI later swaps the AI through the same
            // lookup.
            ai = AI.GetAI(info.ai, this);

            spawnedAt = pos;
        }

        public void ChangeAI(int id)
        {
            // Replaces the whole AI object, so any state the old AI held is dropped.
            ai = AI.GetAI(id, this);
        }
                        
        public override void Init()
        {
            life = GetMaxLife();
            base.Init();
        }

        public override void Update(float seconds)
        {
            // The AI acts first, then knockback is added to velocity before the base Mob update
            // runs.
            ai.Update(seconds);

            vel += knockback;
            base.Update(seconds);

            CheckIfDespawn(seconds);

            if (stunTimer > 0)
                stunTimer -= seconds;

            // Among the types above, only the firefly calls SetLight (radius 4), so only it lights
            // the map around itself.
            if(info.light > 0)
                l.lightmap.SetLightRadius(pos, info.light);
        }

        public override bool IsMoving()
        {
            // A creature counts as moving whenever its acceleration is non-zero, whatever its
            // actual velocity.
            return acc != Vector2.Zero;
        }

        /// <summary>
        /// Applies two independent removal rules: aggressive creatures more than 3500 units from
        /// the player, and day-despawning types once the global light passes 0.9. Passive and
        /// defensive creatures are never removed by distance here.
        /// </summary>
        private void CheckIfDespawn(float seconds)
        {
            if((DistanceToPlayer() > DISTANCETODESPAWN) && behaviour == AGGRESIVE)
            {
                Remove();
            }

            if (despawnAtDay && l.GetGlobalLight() > 0.9f)
                Remove();
        }

        public override void DoAttack()
        {
            ai.DoAttack();
            base.DoAttack();
        }

        /// <summary>
        /// A debuffID of 0 (the default for types without SetDebuffChance) or 255 means the type
        /// applies no debuff.
        /// </summary>
        public bool DoesDebuff() { return info.debuffID != 0 && info.debuffID != 255; }

        public override void OnHit(int damage, Entity e)
        {
            // The AI hears of the hit first. Then a Mob attacker becomes the target, while a hit
            // from any other entity leaves the previous target in place.
            ai.OnHit(e);

            if (e is Mob)
                target = (Mob)e;
            if (behaviour == AGGRESIVE || behaviour == DEFENSIVE)
                aiState = state.attack;
            else if (behaviour == PASSIVE)
                aiState = state.flee;

            Sound.stab.Play(0.7f);
            base.OnHit(damage, e);
        }

        private void HandleState(float seconds)
        {
            // Runs one step of the mode held in aiState; only the handlers that run timers take
            // the frame's seconds.
            switch (aiState)
            {
                case (state.roam):
                    Roam();
                    break;
                case (state.flee):
                    Flee(seconds);
                    break;
                case (state.attack):
                    AttackTarget(seconds);
                    break;
                case (state.chase):
                    ChaseTarget(seconds);
                    break;
            }
        }

        private void Roam()
        {
            // Wandering happens only within 1500 units of the player; farther away the creature
            // stops. On each call, a 1 in 100 chance picks a new direction and a 1 in 150 chance
            // stops it. The new direction has x of -1, 0 or 1 and y of 0 or 1, scaled by 0.6 of
            // GetSpeed(), so a speed of 50 gives components of 30.
            if (DistanceToPlayer() < DISTANCETODOROAM)
            {
                if (r.Next(100) == 0)
                    acc = new Vector2(r.Next(3) - 1, r.Next(2)) * GetSpeed() * 0.6f;
                if (r.Next(150) == 0)
                    acc = Vector2.Zero;
            }
            else
                acc = Vector2.Zero;

            // Aggressive creatures switch to chase on every roam call. They take the player as
            // target only within 350 units; with no live target, ChaseTarget sends them straight
            // back to roam.
            if (behaviour == AGGRESIVE)
            {
                if (Vector2.Distance(l.playerPointer.pos, pos) < AGGRORANGE)
                    target = l.playerPointer;

                aiState = state.chase;
            }
        }

        private void Flee(float seconds)
        {
            // Requires target to be set. If the creature stands exactly on its target, Normalize
            // of a zero vector gives NaN.
            Vector2 avoid = pos - target.pos;
            avoid.Normalize();
            // Flees straight away from the target at twice its speed.
            acc = avoid * GetSpeed() * 2f;

            fleeTimer += seconds;

            // fleeTimer adds the frame's seconds and FLEETIME is 5, so flight lasts 5 seconds.
            if (fleeTimer >= FLEETIME)
            {
                aiState = state.roam;
                fleeTimer = 0;
            }
        }

        private void ChaseTarget(float seconds)
        {
            if (target == null || !target.IsAlive())
            {
                aiState = state.roam;
                return;
            }
            // Reaching attack range stops movement and hands over to AttackTarget.
            if (Vector2.Distance(target.pos, pos) < attackRange)
            {
                aiState = state.attack;
                acc = Vector2.Zero;
                return;
            }
            Vector2 chase = target.pos - pos;
            chase.Normalize();
            acc = chase * GetSpeed();

            // The timer runs only while the creature is out of range and is not reset on reaching
            // attack range. Out-of-range time therefore adds up across repeated chases until it
            // passes 6 seconds, which clears the target.
            if (Vector2.Distance(target.pos, pos) > attackRange)
            {
                chaseTimer += seconds;

                if (chaseTimer > CHASETIME)
                {
                    chaseTimer = 0;
                    aiState = state.roam;
                    target = null;
                }
            }
        }

        private void AttackTarget(float seconds)
        {
            // The creature stands still for the whole attack step.
            acc = Vector2.Zero;

            if (target == null || !target.IsAlive())
            {
                acc = Vector2.Zero;
                aiState = state.roam;
                return;
            }

            // In range, TryAttack handles the attack timing. Out of range, the creature chases
            // again and atkTimer is cleared.
            if (Vector2.Distance(target.pos, pos) < attackRange)
            {
                TryAttack(seconds);
            }
            else
            {
                aiState = state.chase;
                atkTimer = 0;
            }
        }

        public override void Die()
        {
            // Loot is spawned before the base Die runs.
            DropLoots();
            base.Die();
        }

        /// <summary>
        /// Returns true when the target, while attacking, or the horizontal acceleration otherwise,
        /// lies to the left.
        /// </summary>
        public override bool Xflip()
        {
            if (aiState == state.attack && target != null)
                return target.pos.X < pos.X;
            else
                return acc.X < 0;
        }

        /// <summary>
        /// A stun blocks attacking even when the base cooldown has passed.
        /// </summary>
        protected override bool AttackOffCooldown()
        {
            if (stunTimer <= 0)
                return base.AttackOffCooldown();
            else
                return false;
        }

        private void DropLoots()
        {
            // Each entry becomes its own item entity at the creature's position, so two rolled
            // bones give two pickups.
            List<Resource> loot = info.GetDrops();

            for (int i = 0; i < loot.Count; i++)
                l.Add(new ItemEntity(Item.GetItem(loot[i], -1), pos));
        }

        private float DistanceToPlayer() { return Vector2.Distance(pos, l.playerPointer.pos); }

        public override void Draw(SpriteBatch b)
        {
            // Draws the bar 30 units above the creature's position.
            healthBar.Draw(b, pos + new Vector2(0, -30), depth);
            base.Draw(b);
        }

        /// <summary>
        /// The saved type must be an id registered in creatureTypes. Only life is restored; stats
        /// and AI come fresh from the type, and spawnedAt becomes the saved position.
        /// </summary>
        public static Creature Load(EntitySaveData data)
        {
            Creature c = new Creature(data.pos, CreatureInfo.creatureTypes[data.type]);
            c.life = data.life;
            return c;
        }

    }

    /// <summary>
    /// A per-type template: stats copied into each Creature, debuff and light settings applied by
    /// the chaining setters, and a private loot table rolled by GetDrops.
    /// </summary>
    public class CreatureInfo
    {
        public int damage;
        public int speed;
        public int id;
        public int life;
        public int behaviour;
        public int ai;
        public float range;
        public float atkRate;
        public float atkSpeed;
        public bool despawnAtDay;
        public int light;
        public byte debuffID;
        public int debuffChance;
        public int debuffDuration;
        private CreatureLoot lootTable;

        /// <summary>
        /// A lookup by type id, filled by the constructor; entries for unused ids stay null.
        /// </summary>
        public static CreatureInfo[] creatureTypes = new CreatureInfo[50];

        public CreatureInfo(int id, int damage, int speed, int life, int behaviour, float range, float atkRate, float atkSpeed, 
            bool despawnAtDay, CreatureLoot lootTable, int ai)
        {
            this.lootTable = lootTable;
            this.range = range;
            this.id = id;
            this.damage = damage;
            this.speed = speed;
            this.life = life;
            this.behaviour = behaviour;
            this.atkRate = atkRate;
            this.atkSpeed = atkSpeed;
            this.despawnAtDay = despawnAtDay;
            this.ai = ai;

            // Registration is a side effect of construction, so an info built with an id already
            // in use replaces the earlier one.
            creatureTypes[id] = this;
        }

        public CreatureInfo SetLight(int light) { this.light = light; return this; }

        /// <summary>
        /// Stores the debuff id, chance and duration together and returns this for chaining.
        /// </summary>
        public CreatureInfo SetDebuffChance(byte id, int chance, int duration)
        { debuffID = id; debuffChance = chance; debuffDuration = duration; return this; }

        public List<Resource> GetDrops()
        {
            return lootTable.GetResourceDrops();
        }
    }

    public class CreatureLoot
    {
        public static CreatureLoot NONE = new CreatureLoot(Resource.bone, 0, 0);
        public static CreatureLoot SLIME = new CreatureLoot(Resource.resin, 1, 50);
        public static CreatureLoot FIREFLY = new CreatureLoot(Resource.firefly, 1, 25);
        public static CreatureLoot BAT = new CreatureLoot(Resource.batWing, 2, 50);
        public static CreatureLoot SPIDERSML = new CreatureLoot(Resource.web, 50, 2).AddLoot(Resource.venomSac, 15, 1).AddLoot(Resource.spidermeatraw, 15, 1);
        public static CreatureLoot SPIDERMED = new CreatureLoot(Resource.web, 50, 2).AddLoot(Resource.spiderfang, 75, 2).AddLoot(Resource.venomSac, 15, 1).AddLoot(Resource.spidermeatraw, 34, 1);
        public static CreatureLoot SKELETON = new CreatureLoot(Resource.bone, 75, 3);
        public static CreatureLoot WIZARD = new CreatureLoot(Resource.soulorb, 50, 1).AddLoot(Resource.rodOfWPoison, 2, 1);
        public static CreatureLoot SKELETONMINER = new CreatureLoot(Resource.bone, 75, 2).AddLoot(Resource.miningHelm, 2, 1).AddLoot(Resource.coal, 20, 1);

        public static CreatureLoot CHICKEN = new CreatureLoot(Resource.bone, 25, 2).AddLoot(Resource.rawchicken, 100, 1).AddLoot(Resource.egg, 25, 1).AddLoot(Resource.feather, 75, 2);
        public static CreatureLoot COW = new CreatureLoot(Resource.bone, 80, 2).AddLoot(Resource.rawmeat, 90, 2).AddLoot(Resource.pelt, 75, 1);
        public static CreatureLoot BOAR = new CreatureLoot(Resource.bone, 100, 1).AddLoot(Resource.rawmeat, 100, 1).AddLoot(Resource.pelt, 75, 1);
        public static CreatureLoot PIG = new CreatureLoot(Resource.bone, 100, 1).AddLoot(Resource.rawmeat, 100, 1).AddLoot(Resource.pelt, 75, 1);
        public static CreatureLoot SHEEP = new CreatureLoot(Resource.rawmeat, 100, 1).AddLoot(Resource.bone, 100, 1).AddLoot(Resource.wool, 100, 1);

        public static CreatureLoot TOAD = new CreatureLoot(Resource.venomSac, 25, 1);

        public static CreatureLoot MUSHSKELE = new CreatureLoot(Resource.bone, 50, 2).AddLoot(Resource.glowShroom, 50, 1).AddLoot(Resource.luminousGlowshroom, 1, 1).AddLoot(Resource.glowshroomhelm, 1, 1);

        public static CreatureLoot TRIBE = new CreatureLoot(Resource.blowpipe, 5, 1).AddLoot(Resource.blowdart, 10, 2).AddLoot(Resource.tikimask, 2, 1).AddLoot(Resource.flintspear, 5, 1).AddLoot(Resource.bow, 4, 1).AddLoot(Resource.berry, 8, 2).AddLoot(Resource.shamanmask, 2, 1).AddLoot(Resource.tribalfeather, 50, 1);

        /// <summary>
        /// One generator shared by all loot tables.
        /// </summary>
        private static Random r = new Random();
        public struct Loot
        {
            public Resource res;
            public int chance;
            /// <summary>
            /// chance is a percentage per roll, and rolls is the number of attempts.
            /// </summary>
            public int rolls;

            public Loot(Resource res, int chance, int rolls)
            {
                this.res = res; this.chance = chance; this.rolls = rolls;
            }
        }
        public List<Loot> table;

        /// <summary>
        /// Every table starts with one entry; AddLoot appends more and returns this, so each table
        /// is built in one expression.
        /// </summary>
        public CreatureLoot(Resource res, int chance, int rolls)
        {
            table = new List<Loot>();
            table.Add(new Loot(res, chance, rolls));
        }

        public CreatureLoot AddLoot(Resource res, int chance, int rolls)
        {
            table.Add(new Loot(res, chance, rolls));
            return this;
        }

        /// <summary>
        /// Rolls each entry `rolls` times, and a roll succeeds when r.Next(100) (0 to 99) is below
        /// chance. A chance of 100 therefore always drops and 0 never does. For example, COW's bone
        /// entry (80, 2) yields 0, 1 or 2 bones, 1.6 on average. NONE's single entry has 0 rolls,
        /// so it always returns an empty list.
        /// </summary>
        public List<Resource> GetResourceDrops()
        {
            List<Resource> drops = new List<Resource>();

            for (int i = 0; i < table.Count; i++)
            {
                Loot loot = table[i];

                for (int j = 0; j < loot.rolls; j++)
                {
                    if (r.Next(100) < loot.chance)
                        drops.Add(loot.res);
                }
            }
            return drops;
        }
    }
}
