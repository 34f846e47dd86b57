/*
 * Tool data holding tier, durability, held sprite and tool type. Item.GetItem wraps resources of
 * this type in a ToolItem.
 */
using System;

namespace SurvivalGame.Items.Resources
{
	public class ToolResource : Resource
	{
		public int tier;
		public int dura;
		public int holdSprite;
		public ToolType toolType;

		public ToolResource(String name, int sprite, int tier, int dura, int holdSprite, ToolType toolType) : base(name, sprite)
		{
			this.toolType = toolType;
			this.holdSprite = holdSprite;
			this.dura = dura;
			this.tier = tier;
		}

	}
}
