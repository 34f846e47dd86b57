/*
 * Holds one recipe's wiki state by value: its discovery stage and whether it is flagged new.
 */
namespace SurvivalGame.Crafting.ItemWiki
{
    public struct WikiEntry
    {
        public byte stage;
        public bool isNew;

        public WikiEntry(byte stage)
        {
            this.stage = stage;
            isNew = false;
        }
    }
}
