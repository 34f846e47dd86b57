/*
 * Shows picked-up resources with a delay: Add queues the resource and plays a pop, and Update
 * spawns at most one ResourceParticle every 0.5 s. Each particle is for the oldest queued resource
 * and carries the count of all its queued entries, which are removed together.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using SurvivalGame.Entities.Particles;
using SurvivalGame.Items;
using SurvivalGame.Entities;
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.Sounds;

namespace SurvivalGame.GUI
{
    public class PickupNotifier
    {
        private PlayerEntity p;
        private List<Resource> toAdd;
        private float timer = 0;
        private float speed = 0.5f;

        public PickupNotifier(PlayerEntity p)
        {
            this.p = p;
            this.toAdd = new List<Resource>();
        }

        public void Add(Resource res)
        {
            toAdd.Add(res);
            Sound.pop.Play();
        }

        public void Update(float seconds)
        {
            // The timer stops growing once it passes speed, so idle time is not saved up to
            // release several particles quickly afterwards.
            if (timer <= speed)
                timer += seconds;
            if (toAdd.Count > 0 && timer >= speed)
            {
                // toAdd[0] is read before GetAmount removes the matching entries, so the particle
                // still names the correct resource.
                p.l.Add(new ResourceParticle(p.pos, toAdd[0], GetAmount(toAdd[0])));
                timer = 0;
            }
        }
        
        private int GetAmount(Resource res)
        {
            int amt = 0;
            // Stepping i back after each removal re-checks the entry that shifted into that slot.
            // Example: [wood, stone, wood] returns 2 for wood and leaves [stone].
            for (int i = 0; i < toAdd.Count; i++)
                if (toAdd[i] == res)
                {
                    amt++;
                    toAdd.RemoveAt(i--);
                }
            return amt;
        }
    }
}
