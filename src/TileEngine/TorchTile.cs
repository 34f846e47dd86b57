/*
 * Defines a top-layer, updating tile that blocks movement. It sets a light radius on every update,
 * may spawn particles while on screen, and removes itself when its burn time runs out.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.Entities;
using SurvivalGame.Items;
using SurvivalGame.world;
namespace SurvivalGame.TileEngine
{
    public class TorchTile : Tile
    {
        /// <summary>
        /// Values of -1 or less never count down, so the torch burns forever. Otherwise the value
        /// drops by the elapsed seconds and the tile removes itself at 0 or below; for example, 2.5
        /// lasts about two and a half seconds of updates.
        /// </summary>
        private float burnTime;
        private int lightpulse = 0;
        private int lightRadius = 10;
        private byte particleID;
        public TorchTile(int x, int y, int type, int hp, int sprite, float burnTime, byte particleID) :
            base(x, y, type, hp, true, 1, sprite)
        {
            this.burnTime = burnTime;
            this.particleID = particleID;
            w = 1;
            h = 1;
        }
        public override void Update(TileMap tm, float seconds)
        {
            // A particleID of 0 disables particles. Otherwise a particle spawns at the tile centre
            // with a one-in-three chance per update, but only while the tile is inside the
            // camera's screen region.
            if (particleID != 0)
                if (Camera.ScreenRegion().Intersects(Tile.TileBounds(x, y)))
                    if (r.Next(3) == 0)
                        tm.level.Add(Particle.GetParticle(Tile.GetTileCenter(x, y), particleID));
            
            if (burnTime > -1)
            {
                burnTime -= seconds;
                if (burnTime <= 0)
                    Remove(tm);
            }
            
            tm.level.lightmap.SetLightRadius(x * 2, y * 2, lightRadius + lightpulse);
            base.Update(tm, seconds);
        }
        public override void Draw(SpriteBatch b, TileLayer tm)
        {
            // The quarters use the data sprite and its neighbours at +1, +20 and +21, a 2 by 2
            // block on a sheet 20 sprites wide.
            DrawTransition(b, x, y, 0, GetDataSprite());
            DrawTransition(b, x, y, 1, GetDataSprite() + 1);
            DrawTransition(b, x, y, 2, GetDataSprite() + 20);
            DrawTransition(b, x, y, 3, GetDataSprite() + 21);
            base.Draw(b, tm);
        }
        public override bool ConnectsTo(Tile t)
        {
            return false;
        }
        public override bool CanPass(Entity e)
        {
            return false;
        }
        public override void InteractOn(Item i, PlayerEntity p, Level l)
        {
            base.InteractOn(i, p, l);

        }

    }
}
