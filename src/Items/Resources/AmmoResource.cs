/*
 * Resource describing ammunition, holding a damage value, a subtype string and a projectile type.
 * Its tooltip adds a damage line in spring green and the subtype in goldenrod, then appends
 * whatever the base Resource adds.
 */
using SurvivalGame.TileEngine;
using SurvivalGame.Entities;
using SurvivalGame.world;
using SurvivalGame.Sounds;
using SurvivalGame.Entities.Projectiles;
using SurvivalGame.Items;

using ForsakenIsleAlpha.Items;
using Microsoft.Xna.Framework;
using SurvivalGame.SaveLoad;

namespace SurvivalGame.Items.Resources
{
	internal class AmmoResource : Resource
	{
		public string subtype;
		public int damage;
		public byte particleID;
		public byte effectID;
		public ProjectileType projectile;

		public AmmoResource(string name, int sprite, int damage, string subtype, ProjectileType projectile)
			: base(name, sprite)
		{
			this.damage = damage;
			this.subtype = subtype;
			this.projectile = projectile;
		}

		public override void AddToolTipInfo(Tooltip tooltip)
		{
			tooltip.SetColor(Color.SpringGreen);
			tooltip.AddLine("伤害 "+damage);
			tooltip.SetColor(Color.Goldenrod);
			tooltip.AddLine("弹药:"+subtype);
			base.AddToolTipInfo(tooltip);
		}
	}
}
