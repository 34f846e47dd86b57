/*
 * A passable growing tile that replaces itself in the map with the growsTo tile type once its
 * accumulated update time passes growTime.
 */
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.Entities;
using SurvivalGame.world;
using SurvivalGame.Items;

namespace SurvivalGame.TileEngine
{
    public class PlantTile : ResourceTile
    {
        public int growsTo;

        public float growTime;

        public float lifeTime;

        public PlantTile(int x, int y, int type, int hp, int sprite, bool updates, int growsTo, float growTime)
            : base(x, y, type, hp, sprite, updates)
        {
            this.growsTo = growsTo;
            this.sprite = sprite;

            this.w = 1;
            this.h = 1;
            this.layer = 1;
            this.growTime = growTime;
        }

        public override void Update(TileMap tm, float seconds)
        {
            // lifeTime is never reset here because Grow swaps this tile out of the map; with a
            // growTime of 60, growth happens on the first update that pushes lifeTime past 60.
            if ((lifeTime += seconds) > growTime)
            {
                Grow(tm);
            }

            base.Update(tm, seconds);
        }

        void Grow(TileMap tm)
        {
            tm.SetTile(x, y, growsTo);
        }

        public override bool ConnectsTo(Tile t)
        {
            return t.type == type;
        }

        public override bool CanPass(Entity e)
        {
            return true;
        }
    }
}
