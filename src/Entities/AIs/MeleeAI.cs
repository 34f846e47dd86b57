namespace SurvivalGame.Entities.AIs
{
    /*This class defines the basic melee AI -> the enemy will attack the player within range
     * it will follow the player around until its really out of range
     */
    class MeleeAI : AI
    {
        /// <summary>
        /// aggroRange sets how far away the player is noticed in pixels; 250 for MELEE, 100 for
        /// SNAKE.
        /// </summary>
        public MeleeAI(Creature e, float aggroRange):base(e)
        {
            this.aggroRange = aggroRange;
        }
       

        public override void DoLogic(float seconds)
        {
            // Same step order as ArcherAI; stopping in attack range is what keeps the creature
            // from walking into the player.
            TryFindPlayerTarget();
            if(!HasTarget())
            {
                Roam();
            }
            if (HasTarget() & !PlayerInAttackRange()) //move towards the player if we have one
            {
                MoveToTarget();
            }
            if (PlayerInAttackRange())
            {
                entity.TryAttack(seconds);
                StayStill();
            }
            base.DoLogic(seconds);
        }

        public override void DoAttack()
        {
            // Damage lands immediately on the target, with no projectile.
            if (HasTarget() && target is Mob)
            {
                ((Mob)target).OnHit(entity.GetDamage(), entity);

                if (entity.DoesDebuff())
                {
                    //roll the dice - do we debuff?
                    if (AI.r.Next(100) < entity.info.debuffChance)
                    {
                        //we actually get the debuff!
                        //in debuffs -> (setID, duration)
                        ((Mob)target).AddStatusEffect(entity.info.debuffID, entity.info.debuffDuration);
                    }

                }
            }
            base.DoAttack();
        }
    }
}
