/*
 * Consumable that can restore hunger, energy and health and give or cure a status effect, each set
 * through a chainable Add method. Any field left at zero is skipped, both when the item is used
 * and when its tooltip lines are written.
 */
using SurvivalGame.Entities;
using SurvivalGame.world;
using SurvivalGame.TileEngine;
using ForsakenIsleAlpha.Items;
using Microsoft.Xna.Framework;
using SurvivalGame.StatusEffects;

namespace SurvivalGame.Items.Resources
{
	public class ConsumableResource : Resource
	{
		int heal;
		int energy;
		int hunger;
		byte effectGive;
		byte effectCure;
		public float effectTime;

		public ConsumableResource(string name, int sprite) : base(name, sprite)
		{
		}

		public ConsumableResource AddHeal(int heal)
		{
			this.heal = heal;
			return this;
		}

		public ConsumableResource AddHunger(int hunger)
		{
			this.hunger = hunger;
			return this;
		}

		public ConsumableResource AddEnergy(int energy)
		{
			this.energy = energy;
			return this;
		}

		public ConsumableResource AddEffect(byte id, float time)
		{
			this.effectGive = id;
			this.effectTime = time;
			return this;
		}

		public ConsumableResource AddCure(byte id)
		{
			this.effectCure = id;
			return this;
		}

		public override bool InteractOn(Level l, Tile t, PlayerEntity p)
		{
			if (hunger > 0)
				p.player.AddHunger(hunger);
			if (energy > 0)
				p.player.stats.AddEnergy(energy);
			if (heal > 0)
				p.Heal(heal);
			// Effect id 0 counts as none, so that id can be neither given nor cured.
			if (effectGive > 0)
				p.AddStatusEffect(effectGive, effectTime);
			if (effectCure > 0)
				p.RemoveStatusEffect(effectCure);
			// Returns true even when nothing was applied, so a ResourceItem marked depleteOnUse
			// loses a unit on every use.
			return true;
		}

		/// <summary>
		/// Reads the current field values, so the Add calls must come before a ResourceItem is
		/// created from this resource.
		/// </summary>
		public void SetTooltip(Tooltip tooltip)
		{
			tooltip.SetColor(Color.Khaki);
			if (hunger > 0)
				tooltip.AddLine("+"+hunger+" 饱食");
			if (heal > 0)
				tooltip.AddLine("+"+heal+" 生命");
			if (energy > 0)
				tooltip.AddLine("+"+energy+" 能量");
			if (effectCure > 0)
				tooltip.AddLine("移除 " + StatusEffect.effects[effectCure].debuffName);
			if (effectGive > 0)
			{
				tooltip.AddLine("给予 " + StatusEffect.effects[effectGive].debuffName);
				tooltip.AddLine(" 持续 " + effectTime + "s");
			}
		}

		public override string GetInfo()
		{
			return "消费品";
		}
	}
}
