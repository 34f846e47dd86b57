/*
 * Stackable item whose value is its count. The constructor adds consumable or stairs details and
 * the resource description to the tooltip. Using it on a tile delegates to the resource; if that
 * succeeds and the resource is marked depleteOnUse, one unit is consumed.
 */
using SurvivalGame.TileEngine;
using SurvivalGame.Entities;
using SurvivalGame.world;
using SurvivalGame.Items.Resources;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ForsakenIsleAlpha.Items;

namespace SurvivalGame.Items
{
	public class ResourceItem : Item
	{
		public int count = 1;

		public ResourceItem(Resource res) : base(res)
		{
			stacks = true;
			this.res = res;
			if (res is ConsumableResource)
				((ConsumableResource)res).SetTooltip(tooltip);
			if (res is StairsResource)
				((StairsResource)res).SetTooltip(tooltip);
			this.AddDescription();
		}

		public ResourceItem SetAmount(int amount)
		{
			count = amount;
			return this;
		}

		public override void SetValue(int val)
		{
			// A negative value passed here becomes a single unit, while 0 is kept as given.
			if (val < 0)
				val = 1;
			SetAmount(val);
			base.SetValue(val);
		}

		public override int GetSprite()
		{
			return this.res.sprite;
		}

		public override string GetName()
		{
			return this.res.name;
		}

		public void AddAmount(int i)
		{
			this.count += i;
		}

		public override int GetValue()
		{
			return count;
		}

		public override string GetResType()
		{
			return this.res.GetInfo();
		}

		public override Resource GetRes()
		{
			return this.res;
		}

		public override void DrawToolTip(SpriteBatch b, Vector2 p, float d)
		{
			base.DrawToolTip(b, p, d);
		}

		public override void Draw(SpriteBatch b, Vector2 p, float d)
		{
			b.Draw(Art.i.items[GetSprite()], p, null, Color.White, 0f, new Vector2(8f, 8f), Settings.scale, SpriteEffects.None, d);
			Font.Write(b, p+new Vector2(-16, 0), GetValue()+"", 0, d+0.0001f);
			base.Draw(b, p, d);
		}

		public override bool IsPlaceable()
		{
			if (this.res is PlaceableResource)
				return true;
			return base.IsPlaceable();
		}

		public override void InteractOn(Level l, Tile t, PlayerEntity p)
		{
			if (res.InteractOn(l, t, p) && GetRes().depleteOnUse)
				Deplete();
			base.InteractOn(l, t, p);
		}

		public override void Deplete()
		{
			// The last unit is never subtracted: a count of 1 stays 1 and depleted is set, leaving
			// Inventory.RemoveDepleted to clear the slot. A count of 3 simply drops to 2.
			if (this.count - 1<= 0)
				depleted = true;
			else
				count--;
			base.Deplete();
		}

		public override int PlacesTile()
		{
			// Placeable resources report their target tile; all others fall back to the base air
			// tile.
			if (this.res is PlaceableResource)
				return ((PlaceableResource)res).toPlace;
			return base.PlacesTile();
		}
	}
}
