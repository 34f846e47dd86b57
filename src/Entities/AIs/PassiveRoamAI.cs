/*
 * Roaming AI that roams on every update and then runs the shared flee countdown. When hit, a
 * passive creature flees for five seconds, and any other creature is switched to the melee AI.
 */
namespace SurvivalGame.Entities.AIs
{
    class PassiveRoamAI : AI
    {
        private float fleeTime = 5;
        public PassiveRoamAI(Creature e) : base(e)
        {
            
        }
        public override void Update(float seconds)
        {
            // Roam runs before base.Update, so while fleeing, the base MoveAwayFrom call
            // overwrites the roaming acceleration.
            Roam();
            base.Update(seconds);
        }

        public override void OnHit(Entity e)
        {
            if(entity.behaviour == Creature.PASSIVE)
            {
                FleeFromEntity(e,fleeTime);
            }
            else
            {
                //we should retaliate -> change AI to melee AI
                entity.ChangeAI(AI.MELEE);
            }
            base.OnHit(e);
        }


    }
}
