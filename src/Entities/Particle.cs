/*
 * Short-lived screen effects. Each particle carries a world position, a per-update velocity, a
 * life counted in updates and a sprite index into a sheet. Init must run first to set active and
 * maxLife. Update counts life down and moves the particle, and Draw renders it only when it is
 * near the screen region. GetParticle is a factory that maps the byte IDs below to preconfigured
 * particles; subclasses change the motion, the drawing or the sheet.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.Entities.Particles;
using SurvivalGame.TileEngine;
using System;

namespace SurvivalGame.Entities
{
    //holds basic particle effects like font writing and resource status
    public class Particle
    {
        //random and variable constant depth
        protected static System.Random r = new System.Random();
        /// <summary>
        /// Layer depth shared by particle sprites and by the text that the font and resource
        /// subclasses write.
        /// </summary>
        protected static float _DEPTH = 0.75f;
        //The list of particle effect id's (index 255)
        public static byte fire = 1, poison = 2, magicBlue = 3, fireGreen = 4, blood = 5, greenSmoke = 6, blueSmoke = 7, webTrail = 8, frost = 9, smoke = 10, hit = 11;

        //variables relating to the screen position and movement speed
        public Vector2 pos;
        /// <summary>
        /// Added to pos once per Update without scaling, so its units are pixels per update.
        /// </summary>
        public Vector2 vel;

        //the animation for the given particle
        private Animation anim;

        //variables relating to spritesheet
        protected int sprite;
        /// <summary>
        /// Defaults to Art.i.sprite16; ResourceParticle swaps in the item sheet during Init.
        /// </summary>
        protected Texture2D[] sheet = Art.i.sprite16;

        //life and physics relating variables
        protected int life;
        /// <summary>
        /// Copied from life in Init and stays 0 until then; ResourceParticle divides by it.
        /// </summary>
        protected int maxLife;
        /// <summary>
        /// Multiplies the white tint in Draw.
        /// </summary>
        protected float alpha = 1;
        /// <summary>
        /// Set by Init and cleared by Remove.
        /// </summary>
        public bool active;

        //constructor for a particle effect
        public Particle(Vector2 pos, Vector2 vel, int sprite, int life)
        {
            this.pos = pos;
            this.vel = vel;
            this.sprite = sprite;
            this.life = life;
        }

        /// <summary>
        /// The rate is 60/life truncated to an int, then multiplied by the frame count. For
        /// example, life 25 gives 2.4, which truncates to 2, times 3 frames gives 6. A life above
        /// 60 truncates to 0.
        /// </summary>
        public Particle SetAnimation(int[] frames)
        {
            float fpsN = 1/(life/60f);
            this.anim = new Animation(sheet,frames,(int)fpsN*frames.Length,false);
            return this;
        }

        /// <summary>
        /// Records the starting life as maxLife.
        /// </summary>
        public virtual void Init()
        {
            active = true;
            maxLife = life;
        }

        /// <summary>
        /// life is decremented before the check, so a particle with life 30 is removed on its 31st
        /// update. It still moves and animates on that update.
        /// </summary>
        public virtual void Update(float seconds)
        {
            //kills the particle after its set lifetime 
            if ((--life) < 0)
            {
                Remove();
            }
            // Velocity is added per tick without scaling by seconds.
            pos += vel;//move the particle position.

            // Set only by SetAnimation; AnimatedParticle keeps its own separate animation.
            if (anim != null)
            {
                anim.Update(seconds);
                sprite = anim.GetIndex();

            }
        }

        public virtual void Draw(SpriteBatch b)
        {
            if (OnScreen())
            {
                // An origin of (8,8) at scale 3 matches the 48-pixel square that OnScreen tests.
                b.Draw(GetTex(), Camera.Vec2ToCam(pos), null, Color.White * alpha, 0, new Vector2(8, 8), 3, SpriteEffects.None, _DEPTH);
            }
        }
        private bool OnScreen() { return new Rectangle((int)pos.X - 24, (int)pos.Y - 24, 48, 48).Intersects(Camera.ScreenRegion()); }

        //returns the current texture to render
        protected Texture2D GetTex()
        {
            // sprite must be a valid index into sheet.
            return sheet[sprite];
        }

        //Kills the particle.
        protected void Remove()
        {
            // Only clears active; Update still works if it is called again.
            active = false;
        }

        //gets the particle  
        public static Particle GetParticle(Vector2 pos, byte id)
        {
            // Offsets such as r.Next(11)-5 fall in -5..5, and lives of 15+r.Next(15) fall in
            // 15..29.
            if(id == Particle.poison)
            {
                return new AnimatedParticle(pos + new Vector2(r.Next(11) - 5, -10), new Vector2(0, -1.5f), new int[] { 75,76,77 }, 15+r.Next(15));
            }
            else if(id == Particle.magicBlue)
            {
                return new AnimatedParticle(pos, new Vector2(r.Next(3) - 1, r.Next(3) - 1), new int[] { 60, 61, 62, 63 }, 30);
            }
            else if (id == Particle.fireGreen)
            {
                return new AnimatedParticle(pos + new Vector2(r.Next(11) - 5, -10), new Vector2(0, -1.5f), new int[] { 70, 71, 72 }, 15 + r.Next(15));
            }
            else if (id == Particle.fire)
            {
                return new AnimatedParticle(pos + new Vector2(r.Next(11) - 5, -10), new Vector2(0, -1.5f), new int[] { 80, 81, 82, 83 }, 15 + r.Next(15));
            }
            else if (id == Particle.blood)
            {
                //bits of blood everywhere
                return new PhysicsParticle(pos, 0, 10+r.Next(10) , 90, 270).SetAnimation(new int[] { 90,91,92 });
            }
            else if (id == Particle.greenSmoke)
            {
                // Sprite 0 is a placeholder until SetAnimation picks the frames.
                return new Particle(pos + new Vector2(r.Next(7) - 3, r.Next(7) - 3), Vector2.Zero, 0, 15 + r.Next(15)).SetAnimation(new int[] { 70, 71, 72 });
            }
            else if (id == Particle.blueSmoke)
            {
                return new Particle(pos + new Vector2(r.Next(7) - 3, r.Next(7) - 3), Vector2.Zero, 0, 15 + r.Next(15)).SetAnimation(new int[] { 93,94,95 });
            }
            else if (id == Particle.webTrail)
            {
                return new Particle(pos + new Vector2(r.Next(7) - 3, r.Next(7) - 3), Vector2.Zero, 0, 15 + r.Next(15)).SetAnimation(new int[] {102,101,100 });
            }
            else if (id == Particle.frost)
            {
                return new Particle(pos + new Vector2(r.Next(5)-2,r.Next(5)-2), Vector2.Zero, 0, 10+r.Next(10)).SetAnimation(new int[] { 110,111,112 });
            }
            else if (id == Particle.smoke)
            {
                // Rises between 0.3 and 1.2 pixels per update.
                return new Particle(pos + new Vector2(r.Next(5)-2,r.Next(5)-2), new Vector2(0,-0.3f-r.Next(10)/10f), 0, 25+r.Next(15)).SetAnimation(new int[] {103,104,105 } );
            }
            else if (id == Particle.hit)
            {
                // Each velocity axis falls in [-1,1). The sprite is 8 or 9 and life is 15..24,
                // with no animation.
                return new Particle(pos, new Vector2(((float) r.NextDouble()-0.5f)*2, ((float)r.NextDouble()-0.5f) * 2),(Particle.r.Next(2)+8),(15 + Particle.r.Next(10)));
            }
            // Unknown IDs, including 0, give null.
            return null;
        }
    }
}
