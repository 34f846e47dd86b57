/*
 * Moves one shot or melee swing along dir and applies its hit. Its look and flight come from a
 * ProjectileType, and the static fields register types 0 to 10 so GetProjectile can build one by
 * id. Damage and knockback are set afterwards through the chained setters. Each Update rebuilds
 * vel from dir and speed, lays a trail particle and removes the projectile once travelled reaches
 * range. Touching an active mob other than its user, or a tile, also removes it.
 */
using Microsoft.Xna.Framework;
using SurvivalGame.StatusEffects;
using SurvivalGame.TileEngine;

namespace SurvivalGame.Entities.Projectiles
{
    /// <summary>
    /// A shot or swing: flies from its user along dir until it hits a mob other than its user, a
    /// blocking tile, or has gone its range.
    /// </summary>
    public class Projectile : Entity
    {
        /// <summary>
        /// melee is the unseen swing just in front of the user.
        /// </summary>
        public static ProjectileType melee = new ProjectileType(0, -1, 300, 30, 16, 0),
            arrow = new ProjectileType(1, 1, 600, 600, 6, 0),
            dart = new ProjectileType(2, 4, 550, 450, 5, 0),
            firearrow = new ProjectileType(3, 2, 600, 600, 6, Particle.fire).SetEffect(StatusEffect.burn.id, 5),
            poisonarrow = new ProjectileType(4, 3, 600, 600, 6, Particle.poison).SetEffect(StatusEffect.poison.id, 10),
            poisondart = new ProjectileType(5, 4, 550, 450, 5, Particle.poison).SetEffect(StatusEffect.poison.id, 10),
            web = new ProjectileType(6, 10, 350, 350, 8, Particle.webTrail),
            magicBlue = new ProjectileType(7, 12, 450, 500, 8, Particle.magicBlue),
            waterOrb = new ProjectileType(8, 13, 400, 500, 8, Particle.blueSmoke),
            fireOrb = new ProjectileType(9, 14, 400, 500, 8, Particle.fire).SetEffect(StatusEffect.burn.id, 5),
            poisonOrb = new ProjectileType(10, 15, 400, 500, 8, Particle.poison).SetEffect(StatusEffect.poison.id, 10);

        private Mob user;
        private Vector2 dir;
        private ProjectileType type;
        private int damage;
        private int knockbackForce = 2;
        /// <summary>
        /// Sums speed × seconds rather than measured movement. Range 600 at speed 600 lasts one
        /// second, and melee's 30 at speed 300 lasts about six steps of 1/60 s.
        /// </summary>
        private float travelled;

        public Projectile(Mob user, Vector2 pos, Vector2 dir, ProjectileType type) : base(pos)
        {
            this.user = user;
            this.dir = dir;
            this.type = type;
            w = h = type.size;
            rot = MathHelper.ToDegrees(VectorToAngle(dir));
        }

        public static Projectile GetProjectile(int id, Mob owner, Vector2 pos, Vector2 dir)
        {
            // An id with no registered type gives a null type, so the constructor throws on
            // type.size.
            return new Projectile(owner, pos, dir, ProjectileType.types[id]);
        }

        public Projectile SetDamage(int damage) { this.damage = damage; return this; }

        public Projectile SetKnockback(int force) { knockbackForce = force; return this; }

        public override void Init()
        {
            if (type.sprite >= 0)
                tex = Art.i.weapons[type.sprite];
            base.Init();
        }

        public override void Update(float seconds)
        {
            // Nothing here normalizes dir, so the speed holds only for a unit-length dir.
            vel = dir * type.speed;
            travelled += type.speed * seconds;
            // Particle 0 means no trail, as for melee, arrow and dart.
            if (type.particle > 0)
                l.Add(Particle.GetParticle(pos, type.particle));

            base.Update(seconds);

            if (travelled >= type.range)
                Remove();
        }

        public override void Touch(Entity e)
        {
            if (e is Mob && e != user && e.active)
            {
                Mob m = (Mob)e;
                // The user, not the projectile, is passed as the hitter, so OnHit pushes the mob
                // away from the user before the extra push along dir.
                m.OnHit(damage, user);
                m.KnockBack(dir, knockbackForce);
                // 255 means no effect, and the mob may still refuse an effect it is immune to.
                if (type.effect != 255)
                    m.AddStatusEffect(type.effect, type.effectTime);
                Remove();
            }
        }

        public override void CollideWithTile(Tile t)
        {
            Remove();
        }
    }
}
