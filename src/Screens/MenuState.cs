/*
 * Declares a three-value enum of menu item states.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Graphics;

namespace SurvivalGame.Screens
{
    enum MenuState { Normal, High, Down };
}
