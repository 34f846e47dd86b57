/*
 * A passable crop that advances through maxData growth stages, one stage each time growTime
 * seconds of updates build up. The stage is held in dataValue and picks the sprite. Below stage 3,
 * a player touching the crop damages it. When it dies, only a fully grown crop drops its plant
 * item, plus its own item half the time.
 */
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.Entities;
using SurvivalGame.world;
using SurvivalGame.Items;

namespace SurvivalGame.TileEngine
{
    class CropTile : ResourceTile
    {
        public int maxData = 4;

        public float growTime;

        /// <summary>
        /// Seconds since the last stage change. It is reset only when a stage is gained, so at the
        /// final stage it keeps climbing.
        /// </summary>
        public float lifeTime;

        public Resource plant;

        public CropTile(int x, int y, int type, int sprite, float growTime, Resource plant)
            : base(x, y, type, 2, sprite, true)
        {
            this.w = this.h = 1;
            this.layer = 1;
            this.sprite = sprite;
            // The total grow time is split evenly across the stages, e.g. 4000 seconds with maxData 4
            // gives 1000 seconds per stage.
            this.growTime = growTime / maxData;
            this.plant = plant;
        }

        public override void Update(TileMap tm, float seconds)
        {
            if ((lifeTime += seconds) > growTime)
            {
                Grow(tm);
            }

            base.Update(tm, seconds);
        }

        void Grow(TileMap tm)
        {
            if (dataValue < maxData - 1)
            {
                // With maxData 4 the stages run from 0 to 3; at stage 3 this branch is skipped, so
                // Grow does nothing on every later update.
                dataValue++;

                sprite = GetDataSprite();

                lifeTime = 0;
            }
        }

        public override bool ConnectsTo(Tile t)
        {
            return false;
        }

        public override void TouchedByPlayer(PlayerEntity p)
        {
            if (dataValue < 3)
                Hit(p.l, 1, null);

            base.TouchedByPlayer(p);
        }
        public override void OnDie(Level l, Item i)
        {
            if (dataValue >= maxData - 1)
            {
                l.Add(new ItemEntity(Item.GetItem(this.plant, 1), GetTileCenter(x, y)));
                if (r.NextDouble() < .5)
                    l.Add(new ItemEntity(Item.GetItem(this.self, 1), GetTileCenter(x, y)));
            }

            base.OnDie(l, i);
        }

        public override bool CanPass(Entity e)
        {
            return true;
        }
    }
}
