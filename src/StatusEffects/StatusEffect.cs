/*
 * Defines the shared status kinds and runs one timed effect on a mob. As they initialize, the
 * static StatusStruct fields register themselves by id in the effects table, so the table is
 * filled before any lookup by id. Each StatusEffect instance counts down its remaining time, calls
 * OnTick once per tickTime to apply damage and healing, and may spawn the kind's particle on each
 * update.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.Entities;
using ForsakenIsleAlpha.Items;

namespace SurvivalGame.StatusEffects
{
    public class StatusEffect
    {
        /// <summary>
        /// Indexed by StatusStruct.id, with 15 slots for ids 0 to 14, filled by the StatusStruct
        /// constructor.
        /// </summary>
        public static StatusStruct[] effects = new StatusStruct[15];

        public static StatusStruct burn = new StatusStruct(1, "燃烧", Particle.fire, 0, 1, 69).SetDamage(3);
        public static StatusStruct bleed = new StatusStruct(2, "流血", Particle.blood, 0, 1, 79).SetDamage(2);
        public static StatusStruct poison = new StatusStruct(3, "中毒", Particle.poison, 0, 1, 49).SetDamage(1);
        public static StatusStruct regen = new StatusStruct(4, "再生", 0, 0, 1, 89).SetHeal(2);
        public static StatusStruct light = new StatusStruct(5, "发光", 0, 0, 1, 99).SetLight(10);
        public static StatusStruct magic = new StatusStruct(6, "魔力涌现", 0, 0, 1, 109).SetStat(ItemStat.magic, 10);
        public static StatusStruct fishing = new StatusStruct(7, "钓鱼", 0, 0, 1, 59).SetStat(ItemStat.fishing, 10);
        public static StatusStruct speed = new StatusStruct(8, "敏捷", 0, 0, 1, 68).SetStat(ItemStat.movement, 30);
        public static StatusStruct energyregen = new StatusStruct(9, "精力充沛", 0, 0, 1, 78).SetStat(ItemStat.energyRegen, 40);
        public static StatusStruct chilled = new StatusStruct(10, "冻僵", 0, Particle.frost, 1, 88).SetStat(ItemStat.slow, 50);
        public static StatusStruct defence = new StatusStruct(11, "防御加固", 0, 0, 1, 48).SetStat(ItemStat.defence, 3);

        /// <summary>
        /// Relies on bleed being initialized first, since static fields initialize in the order
        /// they appear.
        /// </summary>
        public static StatusStruct bleedImmune = new StatusStruct(12, "免疫流血",0,0,0,0).SetImmune(StatusEffect.bleed.id);
        
        Random r = new Random();

        public StatusStruct status;

        Mob owner;
        public float timeRemaining;
        float timer;

        public bool active;

        public StatusEffect(StatusStruct status, float time, Mob owner)
        {
            this.status = status;
            this.owner = owner;

            timeRemaining = time;

            active = true;

        }

        public byte GetID() { return status.id; }

        public void Update(float seconds)
        {
            timeRemaining -= seconds;
            timer += seconds;

            // An expired effect still runs the tick check below on this frame; its list removes it
            // after the update.
            if (timeRemaining <= 0)
                active = false;

            if (timer >= status.tickTime)
            {
                OnTick();
                // The timer resets to zero instead of subtracting tickTime, so any time past the
                // threshold is dropped.
                timer = 0;
            }

            // r.Next(2) gives a one-in-two chance per update for kinds with a nonzero particle.
            if (status.particle > 0 && r.Next(2) == 0)
                owner.AddParticleAtPos(status.particle);
        }

        public ItemStat GetStat()
        {
            return status.stat;
        }

        public void OnTick()
        {
            if (status.tickParticle > 0)
            {
                for(int i = 0; i < 5; i++)
                 owner.AddParticleAtPos(status.tickParticle);
            }

            // Both calls happen on every tick; kinds without damage or healing pass 0.
            owner.Hurt(status.damage);
            owner.Heal(status.heal);
        }

    }

}
