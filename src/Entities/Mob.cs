/*
 * Keeps the player's and each creature's life, attack timing, knockback and status effects. Update
 * advances the status effects and picks the idle or run animation. It then counts the attack
 * cooldown down and fades knockback before the Entity update runs. TryAttack charges atkTimer
 * while an attack is held, then fires DoAttack, which starts the cooldown. A hit arrives through
 * OnHit, which calls Hurt with the damage less defence and then pushes the mob away from the
 * hitter; Hurt calls Die once life reaches zero.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using SurvivalGame.StatusEffects;

namespace SurvivalGame.Entities
{
    /// <summary>
    /// A living entity: the player and every creature. Holds life, attack timing, knockback,
    /// status effects and the idle/run animations.
    /// </summary>
    public class Mob : Entity
    {
        public int life;
        public int maxLife;
        public int baseAttack;

        /// <summary>
        /// atkSpeed is the charge time of an attack and atkCooldown the pause after it, both in the
        /// seconds that Update is given.
        /// </summary>
        public float atkCooldown;
        public float atkSpeed;
        public float atkTimer;
        /// <summary>
        /// Set to atkCooldown by DoAttack and counted down in Update. It may end slightly below
        /// zero, which AttackOffCooldown still counts as ready.
        /// </summary>
        private float cooldownTimer;

        public Vector2 knockback;
        public Animation idle, run;
        public StatusEffectList statusEffects;

        public Mob(Vector2 p) : base(p)
        {
            statusEffects = new StatusEffectList(this);
        }

        public override void Update(float seconds)
        {
            statusEffects.Update(seconds);
            HandleAnimation(seconds);

            // After the cooldown step, knockback is scaled by 1 - 8 × seconds, floored at zero. A
            // 1/60 s step keeps about 87% of it, and a step of 1/8 s or more clears it.
            if (cooldownTimer > 0)
                cooldownTimer -= seconds;

            // Knockback fades back to nothing over a few frames.
            knockback *= Math.Max(0, 1 - seconds * 8);

            base.Update(seconds);
        }

        public virtual bool IsMoving()
        {
            return vel != Vector2.Zero;
        }

        public virtual void HandleAnimation(float seconds)
        {
            SetAnim(IsMoving() ? run : idle);
        }

        public int GetMaxLife() { return maxLife; }

        public float GetLifePercent() { return (float)life / GetMaxLife(); }

        public bool IsAlive() { return life > 0; }

        public void Heal(int amount)
        {
            life = Math.Min(life + amount, GetMaxLife());
        }

        public void Hurt(int amount)
        {
            // Damage of zero or less, and hits on a dead mob, do nothing, so Die runs once per
            // death.
            if (amount <= 0 || !IsAlive())
                return;

            life -= amount;
            if (life <= 0)
            {
                life = 0;
                Die();
            }
        }

        /// <summary>
        /// A dead mob leaves the level.
        /// </summary>
        public override void Die()
        {
            Remove();
        }

        public void KnockBack(Vector2 dir, float force)
        {
            // A zero direction is left as it is, since normalizing it would divide by zero, and it
            // then adds no knockback.
            if (dir != Vector2.Zero)
                dir.Normalize();
            knockback += dir * force;
        }

        public virtual void OnHit(int damage, Entity e)
        {
            // Damage below the defence is floored at 0, so 7 damage against defence 3 takes 4
            // life. Knockback then points from e to this mob with force 2.
            Hurt(Math.Max(damage - GetDefence(), 0));
            KnockBack(pos - e.pos, 2);
            AddParticleAtPos(Particle.hit);
        }

        public void TryAttack(float seconds)
        {
            // The charge keeps growing during the cooldown, so the attack fires on the first call
            // after the cooldown ends. With atkSpeed 0.25 and calls of 1/60 s, it fires about
            // every 15 calls.
            atkTimer += seconds;
            if (atkTimer >= GetAtkSpeed() && AttackOffCooldown())
            {
                DoAttack();
                atkTimer = 0;
            }
        }

        public virtual void DoAttack()
        {
            cooldownTimer = atkCooldown;
        }

        protected virtual bool AttackOffCooldown()
        {
            return cooldownTimer <= 0;
        }

        public virtual int GetDamage() { return baseAttack; }

        public virtual int GetDefence() { return 0; }

        public virtual float GetAtkSpeed() { return atkSpeed; }

        public virtual byte[] GetStatusImmunities() { return new byte[0]; }

        public void AddParticleAtPos(byte id)
        {
            l.Add(Particle.GetParticle(pos, id));
        }

        public void AddStatusEffect(byte id, float time)
        {
            // Immunities are checked only when an effect is added, and an effect already on the
            // mob is not removed here.
            if (!GetStatusImmunities().Contains(id))
                statusEffects.AddEffect(id, time);
        }

        public void RemoveStatusEffect(byte id)
        {
            statusEffects.RemoveEffect(id);
        }
    }
}
