/*
 * Defines an impassable top-layer tree that takes up 2 by 2 cells and is drawn from fixed sprites.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.Entities;
using SurvivalGame.Items;
using SurvivalGame.world;
namespace SurvivalGame.TileEngine
{
    public class TreeTile : Tile
    {
        public TreeTile(int x, int y, int type, int hp, bool updates) :
            base(x, y, type, hp, updates, 1, 124)
        {
            w = 2;
            h = 2;
        }
        public override void Draw(SpriteBatch b, TileLayer tm)
        {
            // Trunk quarters 124, 125, 144 and 145 are drawn at the cell. Canopy quarters 84, 85,
            // 104 and 105 are drawn one cell above it, at y - 1.
            DrawTransition(b, x, y, 0, 124);
            DrawTransition(b, x, y, 1, 125);
            DrawTransition(b, x, y, 2, 144);
            DrawTransition(b, x, y, 3, 145);
            DrawTransition(b, x, y -1, 0, 84);
            DrawTransition(b, x, y -1, 1, 85);
            DrawTransition(b, x, y -1, 2, 104);
            DrawTransition(b, x, y -1, 3, 105);
            base.Draw(b, tm);
        }
        public override bool CanPass(Entity e)
        {
            return false;
        }
    }
}
