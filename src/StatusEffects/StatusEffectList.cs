/*
 * Holds a mob's active status effects. AddEffect creates or refreshes an effect by id, Update
 * advances each effect and removes the expired ones, and the query methods combine the active
 * effects into light and stat values. Ids are looked up in StatusEffect.effects, and at most one
 * effect per id is kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.Entities;
using SurvivalGame.Entities.Particles;
using ForsakenIsleAlpha.Items;


namespace SurvivalGame.StatusEffects
{
    public class StatusEffectList
    {

        public List<StatusEffect> effects;
        Mob owner;

        public StatusEffectList(Mob owner)
        {
            this.owner = owner;
            effects = new List<StatusEffect>();
        }

        public void Update(float seconds)
        {
            // i-- after RemoveAt keeps the loop on the item that moved into the freed slot.
            for (int i = 0; i < effects.Count(); i++)
            {
                StatusEffect e = effects[i];

                e.Update(seconds);

                if (!e.active)
                    effects.RemoveAt(i--);
            }
        }

        public void AddEffect(byte id, float time)
        {
            // An id of 255 is treated as no effect and ignored.
            if (id != 255)
            {
                if (!HasEffect(id))
                {
                    effects.Add(new StatusEffect(StatusEffect.effects[id], time, owner));
                    // The floating name is shown only for a new effect, not when an existing one
                    // is refreshed.
                    owner.l.Add(new FontParticle(owner.pos + new Vector2(0, -20), StatusEffect.effects[id].debuffName, Color.Gold));
                }

                else
               {
                   StatusEffect a = GetEffect(id);

                   // Only a longer time replaces the effect: with 3 s left, adding 5 s gives a new
                   // 5 s effect, while adding 2 s changes nothing. The replacement also restarts
                   // the tick timer.
                   if (a.timeRemaining < time)
                   {
                       RemoveEffect(id);
                       effects.Add(new StatusEffect(StatusEffect.effects[id], time, owner));
                   }
               }
            }
        }

        public void RemoveEffect(byte id)
        {
            if(HasEffect(id))
            effects.RemoveAt(GetEffectIndex(id));
        }

        public void RemoveAll() { effects.Clear(); }

        public bool HasEffect(byte id)
        {
            foreach (StatusEffect e in effects)
            {
                if (e.GetID() == id)
                    return true;
            }

            return false;
        }

        public StatusEffect GetEffect(byte id)
        {
            foreach (StatusEffect e in effects)
            {
                if (e.GetID() == id)
                    return e;
            }

            return null;
        }

        public int GetEffectIndex(byte id)
        {
            for (int i = 0; i < effects.Count(); i++)
            {
                StatusEffect e = effects[i];

                if (e.GetID() == id)
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// Light is the strongest single value, not a sum: effects with 10 and 4 give 10.
        /// </summary>
        public int GetLight()
        {
            int light = 0;

            foreach (StatusEffect e in effects)
                if (e.status.light > light)
                    light = e.status.light;

            return light;
        }

        /// <summary>
        /// Returns the power of the first effect whose stat name matches; later matching effects
        /// are not added.
        /// </summary>
        public int GetStatTotal(StatInfo stat)
        {
            foreach (StatusEffect e in effects)
            {
                if (e.GetStat() != null && e.status.stat.GetName() == stat.name)
                {
                    return e.GetStat().power;
                }
            }

            return 0;
        }

    }
}
