using Microsoft.Xna.Framework;
using SurvivalGame.Entities.PlayerFolder;
using SurvivalGame.Entities.Projectiles;
using SurvivalGame.Items;
using SurvivalGame.TileEngine;
using System;
using System.Linq;
namespace SurvivalGame.Entities.AIs
{
    /// <summary>
    /// One AI instance drives one Creature, but instances can be swapped between creatures through
    /// GetAI and ChangeAI.
    /// </summary>
    class AI
    {
        /* AI's have the capability to be reused by any other entity
         * to avoid lag. We dont need multiple instances of basic AI's in the game,
         * we just need to transfer the AI from container to container
         */

        //ID's for the ai's
        public static int
            PASSIVEROAM = 0,
            MELEE = 1,
            ARCHER = 2,
            POISONRANGED = 3,
            TRIBEDART = 4,
            SNAKE = 5,
            WIZARDGREEN = 6
            ;

        //RANDOM
        public static Random r = new Random();

        //The container of AI - we do some physics updates through the AI in order to keep code centralized
        public Creature entity;
        //the target of the AI
        public Entity target;

        //different variables used depending on the type of AI
        public float fleeTimer;
        /// <summary>
        /// Distances are in world pixels; aggroRange is replaced per instance by MeleeAI.
        /// </summary>
        public float aggroRange = 250;
        public float distanceToDespawn = 5000;
        public float distanceToRoam = 1000;
        public float chaseTime = 5;

        //maximum distance the creature will wander from its spawn (450)
        public int MaxWanderFromSpawn = 450;

        //indicates if the Ai is to be stunned or not when hit
        public bool stunnedOnHit = true;

        //constructor for the AI class -> this should only pass the entity into this local class
        public AI(Creature entity)
        {
            this.entity = entity;
        }

        /* The basic 'thinking' function for AI all AI extensions call
         */
        public virtual void Update(float seconds)
        {
            DoLogic(seconds);
            //Handle flee logic

            //timer counting down -> we are fleeing
            if (fleeTimer > 0)
            {
                // fleeTimer counts down by the seconds the caller passes, so FleeFromEntity's time
                // is in seconds.
                fleeTimer -= seconds;
                if (HasTarget())
                {
                    MoveAwayFrom(target);
                }
            }
            else
            {
                // Once the timer runs out the target is cleared every tick, so aggressive AIs must
                // reacquire it in DoLogic each frame before using it.
                fleeTimer = 0;
                target = null;
            }

        }

        //default logic -> each AI implements logic differently in here -> what should contain the decision making. (the brains)
        public virtual void DoLogic(float seconds)
        {

        }

        //random roaming logic used by most basic AI's
        public virtual void Roam()
        {
            if (Vector2.Distance(GetPlayer().pos, entity.pos) > distanceToRoam)
            {
                StayStill();
                return;
            }

            //random chance to roam in a random location
            if (r.Next(100) == 0)
            {
                //new accereration -> restrain it to up and down and side ways movements
                entity.acc = new Vector2(r.Next(3) - 1, r.Next(3) - 1) * entity.GetSpeed() * 0.6f;
            }

            //if the entity is out of wander range, walk back towards spawn.
            if (OutOfWanderRange())
            {
                // Flips the current heading rather than aiming at spawn, so a return only happens
                // along the reversed direction.
                entity.acc *= -1;
            }

            //random chance to stop acceleration
            if (r.Next(150) == 0)
            {
                entity.acc = Vector2.Zero;
            }

        }

        //above MaxWanderFromSpawn -> entity is outside of the desired wander region
        private bool OutOfWanderRange()
        {
            return (int)Vector2.Distance(entity.pos, entity.spawnedAt) > MaxWanderFromSpawn && Vector2.Distance(entity.pos + entity.acc, entity.spawnedAt) > (int)Vector2.Distance(entity.pos, entity.spawnedAt);
        }

        /*This is called if the affector entity hits the entity using the AI. This forms the basis for stunning, fleeing or moving towards the affector
         * or for retaliation for multiple social enemies. we can override for different AI
         */

        public virtual void OnHit(Entity e)
        {
            // Every hit resets the stun to the creature's full stun time, even when a stun is
            // already running.
            entity.stunTimer = entity.onHitStunTime;
        }

        public virtual void OnDeath()
        {

        }



        //What happens if the entity is attacking
        public virtual void DoAttack()
        {

        }


        //This is an non-specific movent function used across most AI -> pretty nice because basic AI's don't have to be stupid anymore
        public virtual void MoveAwayFrom(Entity e)
        {
            // Normalizing a zero vector gives NaN, so an attacker at exactly the same position
            // would give a NaN acceleration.
            if (e != null)
            {
                Vector2 angle = entity.pos - e.pos; //in the opposite direction.
                angle.Normalize();
                // Fleeing runs at 1.5 times normal speed.
                entity.acc = angle * entity.GetSpeed() * 1.5f;
            }
        }
        public void StayStill()
        {
            entity.acc = Vector2.Zero;
        }
        public virtual void MoveTo(Entity e)
        {
            // No null check here; callers go through MoveToTarget, which checks HasTarget first.
            Vector2 angle = e.pos - entity.pos;
            angle.Normalize();
            entity.acc = angle * entity.GetSpeed();
        }
        public void MoveToTarget()
        {
            if (HasTarget())
            {
                MoveTo(target);
            }
        }
        /// <summary>
        /// Starts fleeing; Update then pushes away from e until the timer reaches zero.
        /// </summary>
        public void FleeFromEntity(Entity e, float time)
        {
            target = e;
            fleeTimer = time;
        }

        //checks if the player is within range to run an aggro based AI.
        public bool PlayerInAggroRange()
        {
            // Non-short-circuit & evaluates every operand; GetPlayer() must never be null here.
            return Vector2.Distance(GetPlayer().pos, entity.pos) < aggroRange & GetPlayer().active;
        }

        //checks if the player is in attacking range of the entity to do damage
        public bool PlayerInAttackRange()
        {
            // Also requires the player to be alive, unlike PlayerInAggroRange.
            return Vector2.Distance(GetPlayer().pos, entity.pos) < entity.attackRange & GetPlayer().active & GetPlayer().IsAlive();
        }

        //the player
        public PlayerEntity GetPlayer()
        {
            // Needs entity.l set, so the creature must be initialised with a level before any AI
            // query.
            return entity.l.playerPointer;
        }

        //checks if the AI has a valid target to pursue
        public bool HasTarget()
        {
            return !(target == null);
        }

        //gets the direction the entity has to move towards in order to approach the target
        public Vector2 DirToTarget()
        {
            Vector2 dir = Vector2.Zero;
            if (HasTarget())
            {
                // Returns Vector2.Zero without a target; with target at the same position
                // Normalize yields NaN.
                dir = target.pos - entity.pos;
                dir.Normalize();
            }
            return dir;
        }

        //game engine related -> we dont do any physics through here however.
        public void TryFindPlayerTarget()
        {
            // Runs every tick, so a target leaving aggroRange is dropped at once.
            if (PlayerInAggroRange())
            {
                //the Ai has target the player!
                target = GetPlayer();
            }
            else
            {
                //loose the target!
                target = null;
            }
            // A dead player is never kept as target, even inside aggro range.
            if(!GetPlayer().IsAlive())
            {
                target = null;
            }
        }

        //adds a projectile with identity 'id' -> called whenever the Ai requests the creature to fire its projectile
        //recieved an index of the projectile to fire
        public void AddProjectile(int id)
        {
            //we want the projectile -> set the projectile user -> and move in the desired direction to the target
            entity.l.Add(Projectile.GetProjectile(id, entity, entity.pos, DirToTarget()).SetDamage(entity.GetDamage()));
        }


        //Retrieves Ai from an ID -> this is what we want to use to download Ai-modules to the creature.
        public static AI GetAI(int index, Creature e)
        {
            // An unknown index returns null, so callers must handle a missing AI.
            AI ai = null;
            if (index == AI.PASSIVEROAM)
            {
                ai = new PassiveRoamAI(e);
            }
            if (index == AI.MELEE)
            {
                ai = new MeleeAI(e, 250);
            }
            if (index == AI.SNAKE)
            {
                // Snakes reuse melee logic with a shorter 100-pixel aggro range.
                ai = new MeleeAI(e, 100);
            }
            if (index == AI.ARCHER)
            {
                ai = new ArcherAI(e);
            }
            if (index == AI.POISONRANGED)
            {
                ai = new RangedAttackAI(e, Projectile.poisonOrb.id);
            }
            if (index == AI.TRIBEDART)
            {
                ai = new RangedAttackAI(e, Projectile.poisondart.id);
            }
            if (index == AI.WIZARDGREEN)
            {
                // The green wizard shares the poison orb projectile with POISONRANGED.
                ai = new RangedAttackAI(e, Projectile.poisonOrb.id);
            }
            return ai;
        }
    }
}
