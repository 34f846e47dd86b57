/*
 * Rising particle with sprite 3..5 and a life of 20..49 updates. It starts up to 5 pixels to
 * either side and up to 4 above pos.
 */
using SurvivalGame.Entities;
using SurvivalGame.TileEngine;
using Microsoft.Xna.Framework;

namespace SurvivalGame.Entities.Particles
{
    public class FireParticle : Particle
    {
        public FireParticle(Vector2 pos) : base(pos + new Vector2(r.Next(11) - 5, -r.Next(5)), new Vector2(0, -1), 3 + r.Next(3), 20 + r.Next(30)) { }
        public override void Update(float seconds)
        {
            base.Update(seconds);
        }
    }
}
