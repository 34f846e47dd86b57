/*
 * Particle that steps through a list of frames and copies the animation's current index into
 * sprite after each base update.
 */
using SurvivalGame.Entities;
using SurvivalGame.TileEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SurvivalGame.Entities.Particles
{
    class AnimatedParticle : Particle
    {

        Animation anim;
        /// <summary>
        /// Adds up to a quarter of life at random, so life 20 becomes 20..24. The rate below still
        /// uses the unextended life.
        /// </summary>
        public AnimatedParticle(Vector2 pos, Vector2 vel,int[] frames, int life) : base(pos, vel, frames[0], life + Particle.r.Next((int)(life*0.25f)))
        {
            float fpsN = 1 / (life / 60f);
            this.anim = new Animation(sheet, frames, (int)fpsN * frames.Length, false);
        }

        public override void Update(float seconds)
        {
            anim.Update(seconds);
            base.Update(seconds);
            sprite = anim.GetIndex();
        }
    }
}
