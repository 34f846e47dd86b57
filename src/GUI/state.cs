/*
 * Declares a three-value enum for GUI element visual states.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using SurvivalGame;

namespace SurvivalGame.GUI
{
    public enum state { Normal=0, Clicked=1, Highlight=2};
}
