using SurvivalGame.Entities.Projectiles;
namespace SurvivalGame.Entities.AIs
{
    /*This class defines the basic archering AI -> the enemy will attack the player within range
    * it will shoot arrows enaging in this role, and will chase after the entity if it leaves the
    * chasing range.
    */
    class ArcherAI : AI
    {

        public ArcherAI(Creature e) : base(e)
        {

        }
        public override void DoLogic(float seconds)
        {
            // Order matters: target refresh, then roam or chase, then attack, so the attack's
            // StayStill overrides a chase in the same tick.
            TryFindPlayerTarget();
            if (!HasTarget())
            {
                Roam();
            }
            // Non-short-circuit &, so PlayerInAttackRange is evaluated even without a target.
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
            // Only Mob targets can be shot; any other entity type makes the attack do nothing.
            if (HasTarget() && target is Mob)
            {
                AddProjectile(Projectile.arrow.id);
            }
            base.DoAttack();
        }
    }
}
