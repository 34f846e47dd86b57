/*
 * A solid crafting table where a player in range opens a craft menu for its recipes, shown with
 * tableSprite. While updating, it can emit particles of the kind set by SetParticle. SetParticle
 * and AddRecipes return the tile so they can be chained after construction.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using SurvivalGame.Entities;
using SurvivalGame.Items;
using SurvivalGame.world;
using System.Collections.Generic;
using SurvivalGame.Crafting;

namespace SurvivalGame.TileEngine
{
    public class TableTile : Tile
    {
        int tableSprite;
        /// <summary>
        /// The particle kind to emit; both 0 and 255 mean none.
        /// </summary>
        byte particleEmit;
        List<Recipe> recipes;
        
        public TableTile(int x, int y, int type, int hp, int sprite, List<Recipe> recipes, bool updates, int tableSprite)
            : base(x, y, type, hp, updates, 1, sprite)
        {
            this.tableSprite = tableSprite;
            this.recipes = recipes;

            w = 1;
            h = 1;
            useable = true;
        }

        public TableTile SetParticle(byte particle)
        {
            this.particleEmit = particle;
            return this;
        }

        public TableTile AddRecipes(List<Recipe> recipes)
        {
            // The list passed to the constructor is kept by reference, so this AddRange also
            // changes it for anything else that holds that list.
            this.recipes.AddRange(recipes);
            return this;
        }

        public override void Update(TileMap tm, float seconds)
        {
            // Roughly one update in five spawns the particle 20 units above the tile center.
            if(particleEmit != 255 && particleEmit != 0)
            if (r.NextDouble() < .2f)
                tm.level.Add(Particle.GetParticle(GetTileCenter(x, y) + new Vector2(0, -20), particleEmit));
            
            base.Update(tm, seconds);
        }

        public override void Draw(SpriteBatch b, TileLayer tm)
        {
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
            if(PlayerInRange(p))
                p.OpenCraftMenu(recipes, tableSprite);

            base.InteractOn(i, p, l);
        }
    }
}
