/*
 * Represents a dropped item lying in the world. It slides out from where it spawns with a random
 * push that decays each update, and the player can pick it up after half a second. It blinks
 * during its last ten seconds and removes itself after 300 seconds.
 */
using Microsoft.Xna.Framework;
using SurvivalGame.Items;
using SurvivalGame.TileEngine;
using Microsoft.Xna.Framework.Graphics;

namespace SurvivalGame.Entities
{
    public class ItemEntity : Entity
    {
        Item item;
        float lifeTime;
        float maxLife = 300;

        float bounce = 1;
        int dir = 1, maxbounce = 30;

        public ItemEntity(Item item, Vector2 p):base(p)
        {
            this.item = item;
            // Each axis gets a random sign and a magnitude from 50 to 99.
            acc.X = (r.Next(2) * 2 - 1) * (r.Next(50) + 50);
            acc.Y = (r.Next(2) * 2 - 1) * (r.Next(50) + 50);
        }

        /// <summary>
        /// Doubles the initial push and returns this, so it can follow the constructor.
        /// </summary>
        public ItemEntity Throw() { acc *= 2;  return this; }

        public override void Init()
        {
            w = h = 16;
            tex = Art.i.items[item.GetSprite()];
            base.Init();
        }

        public override void Update(float seconds)
        {
            lifeTime += seconds;
            if (lifeTime >= maxLife)
                Remove();

            // The push shrinks by 5% each update, so the slide dies out.
            acc *= 0.95f;
            base.Update(seconds);
        }

        public override void Draw(SpriteBatch b)
        {
            DrawShadow(b);
            
            // In the final 10 seconds the item is drawn only when (int)(lifeTime*5) is odd, so it
            // toggles every 0.2 s. For example, at 291.1 s the value is 1455 and the item is
            // drawn; at 291.3 s it is 1456 and the item is hidden.
            if(maxLife - lifeTime >= 10f || (int)(lifeTime*5) % 2 != 0)
                base.Draw(b);
        }

        private void DrawShadow(SpriteBatch b)
        {
            b.Draw(Art.i.items[99], PosToCam(pos), null, Color.White * 0.8f, MathHelper.ToRadians(rot),
                Origin(), scale, effect(), depth - 0.000001f);
        }

        public void TouchedByPlayer(PlayerEntity p)
        {
            // Ignores touches during the first half second after spawning, and the item stays in
            // place if TryTakeItem returns false.
            if (active && !toRemove && lifeTime >= 0.5f)
                if (p.TryTakeItem(item))
                    Remove();
            
        }

        private void Hover(float seconds)
        {
            if (z < 0 || z > maxbounce)
                dir *= -1;

            z += bounce * dir;
        }

        public override bool BlockedByTile(Tile t)
        {
            // Tiles never block dropped items.
            return false;
        }
    }
}
