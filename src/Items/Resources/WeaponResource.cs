/*
 * Weapon data holding an attack range, attack speed, held sprite, projectile, knockback and a type
 * string. An ammo type and ammo resource can be added through chainable setters, and energyReq
 * starts at 10. Item.GetItem wraps resources of this type in a WeaponItem.
 */
using System;
using SurvivalGame.StatusEffects;
using SurvivalGame.Entities.Projectiles;

namespace SurvivalGame.Items.Resources
{
	public class WeaponResource : Resource
	{
		public int minAttack;
		public int maxAttack;
		public int weaponSprite;
		public int knockback;
		public float atkSpeed;
		public ProjectileType projectile;
		public Resource ammoRes;
		public string type;
		public string ammoType;
		public int energyReq = 10;

		public WeaponResource(String name, int sprite, int minAttack, int maxAttack, float atkSpeed, int weaponSprite, ProjectileType projectile, int knockback, string type)
			: base(name, sprite)
		{
			this.type = type;
			this.projectile = projectile;
			this.minAttack = minAttack;
			this.maxAttack = maxAttack;
			this.weaponSprite = weaponSprite;
			this.atkSpeed = atkSpeed;
			this.knockback = knockback;
		}

		public WeaponResource SetAmmoType(string ammo)
		{
			ammoType = ammo;
			return this;
		}

		public WeaponResource SetAmmoResource(Resource ammo)
		{
			ammoRes = ammo;
			return this;
		}

		public WeaponResource SetEnergyReq(int amount)
		{
			return this;
		}
	}
}
