/*
 * Pickup notice that draws the resource's item sprite with "name xN" beside it. It rises one pixel
 * per update and fades out over 80 updates.
 */
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.Entities;
using SurvivalGame.Items;
using SurvivalGame.TileEngine;
using Microsoft.Xna.Framework;
//This particle is given to the player whenever they recieve an item
namespace SurvivalGame.Entities.Particles
{
    public class ResourceParticle : Particle
    {
        Resource item;
        int amount;
        public ResourceParticle(Vector2 pos, Resource item, int amount)
            : base(pos, new Vector2(0, -1f), item.sprite, 80)
        {
            this.amount = amount;
            this.item = item;
        }

        public override void Init()
        {
            // item.sprite indexes the item sheet, so the sheet must be swapped before drawing.
            this.sheet = Art.i.items;
            base.Init();
        }
        public override void Update(float seconds)
        {
            // Uses life before base.Update decrements it; for example, 40 of 80 gives 0.5. This
            // depends on Init having set maxLife.
            this.alpha = life / (float) maxLife;
            base.Update(seconds);
        }

        public override void Draw(SpriteBatch b)
        {
            Font.Write(b, Camera.Vec2ToCam(pos + new Vector2(10, -20)), item.name + " x" + amount, 0, _DEPTH, alpha, Color.White);
            base.Draw(b);
        }
    }
}
