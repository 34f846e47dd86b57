/*
 * Item subclass that reads sprite, name and resource straight from its resource and offers default
 * weapon values for subclasses to override.
 */
using SurvivalGame.TileEngine;
using SurvivalGame.Entities;
using SurvivalGame.world;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ForsakenIsleAlpha.Items;

namespace SurvivalGame.Items
{
	public class HoldItem : Item
	{
		public HoldItem(Resource res) : base(res)
		{
		}

		public override int GetSprite()
		{
			return res.sprite;
		}

		public override string GetName()
		{
			return res.name;
		}

		public override Resource GetRes()
		{
			return res;
		}

		public virtual int WeaponSprite()
		{
			return 0;
		}

		/// <summary>
		/// Returns 1 whatever the player.
		/// </summary>
		public virtual int GetDamage(PlayerEntity p)
		{
			return 1;
		}
	}
}
