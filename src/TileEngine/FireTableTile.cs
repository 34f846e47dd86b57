/*
 * A solid crafting station with a burning fire, where a player in range opens a craft menu with
 * its recipe list. Each update it may emit fire particles, flickers its light and runs its fire
 * animation. Unless its burn time is unlimited, it also counts down and removes itself when the
 * time runs out.
 */
using Microsoft.Xna.Framework.Graphics;

using SurvivalGame.Entities;
using SurvivalGame.Items;
using SurvivalGame.world;
using System.Collections.Generic;
using SurvivalGame.Crafting;

namespace SurvivalGame.TileEngine
{
    public class FireTableTile : Tile
    {
        List<Recipe> recipes;
        Animation fire;
        float burnTime;
        int lightpulse;
        int tableSprite;
        int lightRadius = 10;

        public FireTableTile(int x, int y, int type, int hp, int sprite, List<Recipe> recipes, bool updates, float burnTime, int tableSprite)
            : base(x, y, type, hp, updates, 1, sprite)
        {
            this.tableSprite = tableSprite;
            fire = new Animation(Animation.FIRE, true);
            this.recipes = recipes;
            this.burnTime = burnTime;

            w = 1;
            h = 1;
            useable = true;
        }

        public override void Update(TileMap tm, float seconds)
        {
            // About one update in three adds a fire particle at the tile center.
            if (r.Next(3) == 0)
                tm.level.Add(new Entities.Particles.FireParticle(GetTileCenter(x, y)));

            // About one update in seven picks a new pulse of 0 or 1, so the light radius set below
            // switches between 10 and 11.
            if (r.Next(7) == 0)
                lightpulse = r.Next(2);

            // A burnTime of -1 or less means the fire never burns out; otherwise it counts down in
            // seconds and removes the table once it reaches 0.
            if (burnTime > -1)
            {
                burnTime -= seconds;

                if (burnTime <= 0)
                    Remove(tm);
            }

            fire.Update(seconds);
            // The light is placed at twice the tile coordinates and is reapplied on every update.
            tm.level.lightmap.SetLightRadius(x*2, y*2, lightRadius+lightpulse);
            
            base.Update(tm, seconds);
        }

        public override void Draw(SpriteBatch b, TileLayer tm)
        {
            // These parts use sprite, sprite + 1, sprite + 20 and sprite + 21 directly, with no
            // data-based offset.
            DrawTransition(b, x, y, 0, sprite);
            DrawTransition(b, x, y, 1, sprite + 1);
            DrawTransition(b, x, y, 2, sprite + 20);
            DrawTransition(b, x, y, 3, sprite + 21);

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
            if(PlayerInRange(p))
                p.OpenCraftMenu(recipes, tableSprite);

            base.InteractOn(i, p, l);
        }
    }
}
