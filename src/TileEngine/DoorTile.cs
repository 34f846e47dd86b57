/*
 * A door tile whose dataValue of 0 or 1 means closed or open. Interacting with it toggles the
 * state, and IsPassable reports true only while the door is open.
 */
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.Entities;
using SurvivalGame.world;

namespace SurvivalGame.TileEngine
{
    class DoorTile : ResourceTile
    {
        public DoorTile(int x, int y, int type, int sprite)
            : base(x, y, type, 5, sprite, true)
        {
            this.w = this.h = 1;
            this.layer = 1;
            // The sprite is chosen by dataValue: index 0 is closed, index 1 is open.
            dataSprites = new int[] { sprite, sprite + 2 };
        }

        public override void Update(TileMap tm, float seconds)
        {
            base.Update(tm, seconds);
        }

        void Open()
        {
            dataValue = 1;
        }
        void Close()
        {
            dataValue = 0;
        }

        public override void InteractOn(Items.Item i, PlayerEntity p, Level l)
        {
            if (dataValue == 0)
            {
                Open();
            }
            else {
                // Closing is skipped while the level reports entity movement bounds inside this
                // tile, which leaves the door open.
                if(!l.EntityMoveBoundsInTile(x, y))
                    Close();
            }

            base.InteractOn(i, p, l);
        }

        public override bool IsPassable()
        {
            return (dataValue == 1);
        }
    }
}
