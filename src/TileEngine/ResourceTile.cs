/*
 * A solid one-by-one resource that draws four parts from its data sprite. When broken, it puts AIR
 * in its place before the base break handling runs.
 */
using Microsoft.Xna.Framework.Graphics;

using SurvivalGame.Entities;
using SurvivalGame.Items;
using SurvivalGame.world;

namespace SurvivalGame.TileEngine
{
    public class ResourceTile : Tile
    {
        public ResourceTile(int x, int y, int type, int hp, int sprite, bool updates)
            : base(x, y, type, hp, updates, 1, sprite)
        {
            this.sprite = sprite;
        }

        public override void Draw(SpriteBatch b, TileLayer tm)
        {
            // Parts use 0, 1, 20 and 21 past GetDataSprite(); a data sprite of 50 gives 50, 51, 70
            // and 71.
            DrawTransition(b, x, y, 0, GetDataSprite());
            DrawTransition(b, x, y, 1, GetDataSprite() + 1);
            DrawTransition(b, x, y, 2, GetDataSprite() + 20);
            DrawTransition(b, x, y, 3, GetDataSprite() + 21);

            base.Draw(b, tm);
        }

        public override bool CanPass(Entity e)
        {
            return false;
        }

        public override void Break(TileMap tm)
        {
            tm.SetTile(x, y, AIR);

            base.Break(tm);
        }
    }
}
