/*
 * Per-tile movement flags: whether it can be crossed, whether it is liquid, and a speed value.
 */
namespace SurvivalGame.TileEngine
{
    public struct TileInfo
    {
        public bool passable;
        public bool isLiquid;
        public float speed;
        public TileInfo(bool passable, bool isLiquid, float speed)
        {
            this.speed = speed;
            this.passable = passable;
            this.isLiquid = isLiquid;
        }
    }
}
