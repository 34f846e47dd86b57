/*
 * Non-stacking item backed by an ArmourResource. Every armour-specific query casts the resource
 * and reads one of its fields. The constructor extends the base tooltip with defence, the
 * resource's stat lines and any status immunity.
 */
using System;
using SurvivalGame.TileEngine;
using SurvivalGame.Entities;
using SurvivalGame.world;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ForsakenIsleAlpha.Items;
using SurvivalGame.Items.Resources;

namespace SurvivalGame.Items
{
	public class ArmourItem : Item
	{
		public ArmourItem(Resource res) : base(res)
		{
			this.stacks = false;
			// A defence line is added only for positive defence.
			if (GetDef() > 0)
				tooltip.AddLine("防御 "+GetDef());

			tooltip.SetColor(Color.SpringGreen);
			ArmourResource r = (ArmourResource)res;
			r.stats.AddTooltipInfo(tooltip);

			tooltip.SetColor(Color.Goldenrod);
			// Byte.MaxValue is the resource's unset default and 0 is treated the same way, so only
			// other ids produce an immunity line.
			if (GetStatusImmune() != 0 && GetStatusImmune() != Byte.MaxValue)
				tooltip.AddLine("免疫 " + StatusEffects.StatusEffect.effects[GetStatusImmune()].debuffName);
		}

		public int GetArmourSlot()
		{
			return ((ArmourResource)res).slot;
		}

		public override int GetSprite()
		{
			return res.sprite;
		}

		public override string GetName()
		{
			return res.name;
		}

		public byte GetStatusImmune()
		{
			return ((ArmourResource)res).statusImmune;
		}

		public bool HasStat(StatInfo type)
		{
			return ((ArmourResource)res).HasStat(type);
		}

		public int GetStatPower(StatInfo type)
		{
			return ((ArmourResource)res).stats.GetPower(type);
		}

		public override Resource GetRes()
		{
			return res;
		}

		public int GetDef()
		{
			return ((ArmourResource)res).def;
		}

		public int GetArmourSprite()
		{
			return ((ArmourResource)res).armourSprite;
		}

		public override string GetResType()
		{
			// Slot 0 gets one label; every other slot gets the second.
			if (GetArmourSlot() == 0)
				return "盔甲";
			else
				return "配饰";
		}

		public override void Draw(SpriteBatch b, Vector2 p, float d)
		{
			b.Draw(Art.i.items[GetSprite()], p, null, Color.White, 0f, new Vector2(8f, 8f), Settings.scale, SpriteEffects.None, d);
			base.Draw(b, p, d);
		}

		public override int GetValue()
		{
			// Each armour piece counts as one unit, so Inventory.Contains adds 1 for it and saving
			// stores 1 as its value.
			return 1;
		}

		public override void InteractOn(Level l, Tile t, PlayerEntity p)
		{
			res.InteractOn(l, t, p);
			base.InteractOn(l, t, p);
		}
	}
}
