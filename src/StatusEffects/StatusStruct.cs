/*
 * Plain data for one status kind. The constructor stores it in StatusEffect.effects at its id, and
 * the Set methods return this so a kind can be built in one chained expression.
 */
using ForsakenIsleAlpha.Items;

namespace SurvivalGame.StatusEffects
{
    public class StatusStruct
    {
        public byte id;
        public byte particle;
        public byte tickParticle;
        public byte statusImmune;
        public string debuffName;

        public int damage;
        public int heal;

        public int light;
        public int sprite;

        public float tickTime;

        public ItemStat stat;

        public StatusStruct(byte id, string debuffName, byte particle, byte tickParticle, float tickTime, int sprite)
        {
            this.id = id;
            this.debuffName = debuffName;
            this.particle = particle;
            this.tickParticle = tickParticle;
            this.tickTime = tickTime;
            this.sprite = sprite;
            // A second struct with the same id replaces the earlier entry; an id of 15 or more
            // throws an IndexOutOfRangeException.
            StatusEffect.effects[id] = this;
        }

        /// <summary>
        /// Each call replaces the previous stat, so a kind holds only one stat.
        /// </summary>
        public StatusStruct SetStat(StatInfo type, int val) { stat = new ItemStat(type, val);  return this; }
        public StatusStruct SetHeal(int val) { heal = val; return this; }
        public StatusStruct SetLight(int val) { light = val; return this; }
        public StatusStruct SetImmune(byte id) { statusImmune = id; return this; }
        public StatusStruct SetDamage(int val) { damage = val; return this; }

    }
}
