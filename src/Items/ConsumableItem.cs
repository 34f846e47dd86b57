/*
 * Item subclass whose constructor appends one fixed line to the base tooltip.
 */
namespace SurvivalGame.Items
{
	internal class ConsumableItem : Item
	{
		public ConsumableItem(Resource res) : base(res)
		{
			tooltip.AddLine("防御 ");
		}
	}
}
