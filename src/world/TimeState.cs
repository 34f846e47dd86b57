/*
 * Declares the four phases of the day cycle as an enum.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SurvivalGame.world
{
    enum TimeState { Dawn, Day, Dusk, Night };
}
