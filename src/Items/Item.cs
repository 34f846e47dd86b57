/*
 * Base item that wraps a Resource and a Tooltip and supplies virtual defaults for sprite, name,
 * value, placement and combat numbers. The static GetItem factory picks the subclass from the
 * resource's runtime type and applies a stored value. Copy and Inventory.Load rebuild items
 * through this factory.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.Entities;
using SurvivalGame.TileEngine;
using SurvivalGame.world;
using SurvivalGame.Items.Resources;
using ForsakenIsleAlpha.Items;

namespace SurvivalGame.Items
{
	public class Item
	{
		public static float TOOLTIPALPHA = 0.95f;
		public Resource res;
		public Tooltip tooltip;
		public Tooltip tooltipInfo;
		/// <summary>
		/// Inventory.AddItem merges an item into an existing stack only when stacks is set.
		/// Inventory.RemoveDepleted clears any slot whose item has depleted set.
		/// </summary>
		public bool stacks;
		public bool depleted;

		public Item(Resource res)
		{
			this.res = res;
			// res must be assigned first, because GetResType is virtual and subclass overrides
			// read res while this base constructor is still running.
			this.tooltip = new Tooltip(res.name, GetResType());
		}

		public void AddDescription()
		{
			res.AddToolTipInfo(tooltip);
		}

		public Item Copy()
		{
			return GetItem(res, GetValue());
		}

		public int GetTooltipHeight()
		{
			return tooltip.GetFrameHeight();
		}

		#region Overriding

		public virtual int GetSprite()
		{
			return 0;
		}

		public virtual string GetName()
		{
			return "";
		}

		public virtual string GetResType()
		{
			return "";
		}

		public virtual void Draw(SpriteBatch b, Vector2 p, float d)
		{
		}

		public virtual void DrawToolTip(SpriteBatch b, Vector2 p, float d)
		{
			this.tooltip.Draw(b, p, d);
		}

		public virtual void DrawIcon(SpriteBatch b, Vector2 p, float d)
		{
			b.Draw(Art.i.items[GetSprite()], p, null, Color.White, 0f, new Vector2(8f, 8f), Settings.scale, SpriteEffects.None, d);
		}

		public virtual Resource GetRes()
		{
			return null;
		}

		public virtual int GetValue()
		{
			return 0;
		}

		public virtual void SetValue(int val)
		{
		}

		public virtual bool IsPlaceable()
		{
			return false;
		}

		public virtual void InteractOn(Level l, Tile t, PlayerEntity p)
		{
		}

		public virtual void Deplete()
		{
		}

		protected virtual int GetToolTipW()
		{
			// Width grows with half the name length; a 10-character name gives 12.
			return GetName().Length/2 + 7;
		}

		protected virtual int GetToolTipH()
		{
			return 3;
		}

		protected void DrawFrame(SpriteBatch b, Vector2 p, int w, int h, float d)
		{
			Vector2 current = p;
			for (int i = 0; i < w; i++)
			{
				for (int j = 0; j < h; j++)
				{
					// Picks a border piece from sprites8. The base index is 21, minus 10 on the
					// top row and plus 10 on the bottom row, minus 1 in the left column and plus 1
					// in the right column. So the top-left corner uses 10 and the bottom-right
					// uses 32.
					int x = 21 + ((j == 0) ? -10 : 0) + ((j == h - 1) ? 10 : 0) + ((i == 0) ? -1 : 0) + ((i == w - 1) ? 1 : 0);
					current = new Vector2(p.X + i * 8 * Settings.scale, p.Y + j * 8 * Settings.scale);
					b.Draw(Art.i.sprites8[x], current, null, Color.White * TOOLTIPALPHA, 0f, Vector2.Zero, Settings.scale, SpriteEffects.None, d);
				}
			}
		}

		public virtual void OnAttackWith()
		{
		}

		public virtual int PlacesTile()
		{
			return Tile.AIR;
		}

		public virtual int GetTileDamage()
		{
			return 1;
		}

		public virtual float GetAtackSpeed()
		{
			return 0.25f;
		}
		#endregion

		public static Item GetItem(Resource res, int val)
		{
			// The checks run weapon, armour, then tool, and every other resource type becomes a
			// stackable ResourceItem.
			if (res is WeaponResource)
			{
				Item i = new WeaponItem(res);
				i.SetValue(val);
				return i;
			}
			else if (res is ArmourResource)
			{
				Item i = new ArmourItem(res);
				i.SetValue(val);
				return i;
			}
			else if (res is ToolResource)
			{
				Item i = new ToolItem(res);
				i.SetValue(val);
				return i;
			}
			else
			{
				Item i = new ResourceItem(res);
				i.SetValue(val);
				return i;
			}
		}
	}
}
