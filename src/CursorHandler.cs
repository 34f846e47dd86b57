/*
 * Holds item references only: one static field shared by all code and one per instance, with no
 * behaviour.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.Entities.Projectiles;
using SurvivalGame.Items;

namespace SurvivalGame
{
    public class CursorHandler
    {
        public static Item held;
        public Item holding;
    }
}
