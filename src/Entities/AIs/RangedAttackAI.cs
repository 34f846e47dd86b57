/*
 * Ranged AI that takes the player as its target while in aggro range and roams when it has none.
 * It walks toward the target until the player is in attack range, then stands still and calls the
 * creature's TryAttack.
 */
namespace SurvivalGame.Entities.AIs
{
    class RangedAttackAI : AI
    {
        //The projectile ID shot by the Ai
        int projID;

        public RangedAttackAI(Creature e, int projID) : base(e)
        {
            this.projID = projID;
        }
        public override void DoLogic(float seconds)
        {
            TryFindPlayerTarget();
            if (!HasTarget())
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
            // DoAttack fires only when the target is a Mob. The projectile ID comes from the
            // constructor and is aimed along DirToTarget.
            if (HasTarget() && target is Mob)
            {
                AddProjectile(projID);
            }
            base.DoAttack();
        }
    }
}
