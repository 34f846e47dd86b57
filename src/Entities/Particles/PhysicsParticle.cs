using Microsoft.Xna.Framework;
namespace SurvivalGame.Entities.Particles
{
    //This is a purely visual particle which gets affected through physics and gravity.
    //BLOOD will be the first of these
    public class PhysicsParticle : Particle
    {
        /// <summary>
        /// life += adds up to 19 extra ticks to the argument before the base constructor stores it.
        /// </summary>
        public PhysicsParticle(Vector2 pos, int sprite, int life, int angleStart, int angleEnd) : base(pos, Vector2.Zero, sprite, life += Particle.r.Next(20))
        {
            //assign velocity through angle
            int angle = Particle.r.Next(angleStart, angleEnd);
            this.vel = Entity.AngleToVector(MathHelper.ToRadians(angle)) * (Particle.r.Next(30) / 10f);
        }
        public override void Update(float seconds)
        {
            // Horizontal drag and downward gravity are applied per tick.
            vel.X *= 0.98f; vel.Y += 0.1f;
            base.Update(seconds);
        }


    }
}
