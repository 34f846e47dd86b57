/*
 * One cell of the wiki menu for a single recipe id. It draws a frame picked by the entry's stage,
 * then the result item's sprite (black while the stage is 0), then a "new" badge, plus a tooltip
 * on hover. The tooltip text and colours are built once in the constructor from the stage and from
 * the menu player's materials. They therefore reflect the state at construction time. The box
 * keeps its own copy of the WikiEntry struct.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.Items;
using SurvivalGame.world;
using ForsakenIsleAlpha;

namespace SurvivalGame.Crafting.ItemWiki
{
    class ItemWikiBox
    {
        public Recipe recipe;
        WikiEntry entry;

        Vector2 p;

        ForsakenIsleAlpha.Items.Tooltip tooltip;

        Menus.WikiMenu menu;
        int id;

        public ItemWikiBox(int recipeID, WikiEntry entry, Vector2 p, Menus.WikiMenu menu)
        {
            // May be null for an empty recipe slot, which HasRecipe reports. Draw reads recipe.res
            // unconditionally, so it needs a non-null recipe.
            recipe = Recipe.AllRecipes[recipeID];

            this.entry = entry;
            this.menu = menu;
            this.p = p;
            this.id = recipeID;

            // GetTitle reads entry, so entry must be assigned before this line.
            tooltip = new ForsakenIsleAlpha.Items.Tooltip(GetTitle(), "配方");

            AddRecipeTooltip();
        }

        public bool HasRecipe()
        {
            return recipe != null;
        }

        public void Update(float seconds)
        {

        }

        public void Draw(SpriteBatch b, float d)
        {
            // The frame sprite is itemButtons[3 + stage], so stages 0 to 2 use indexes 3 to 5.
            b.Draw(Art.i.itemButtons[3 + entry.stage], p, null, Color.White, 0, new Vector2(12, 12), 3, SpriteEffects.None, d);
            // Drawn just above the frame. A stage-0 entry tints the item black, hiding it as a
            // silhouette.
            b.Draw(Art.i.items[recipe.res.sprite], p, null, entry.stage > 0 ? Color.White : Color.Black, 0, new Vector2(8, 8), 3, SpriteEffects.None, d + 0.01f);

            if (MouseOver())
            {
                tooltip.Draw(b, p, d + 0.05f);
                // Clears isNew only on this box's copy of the entry.
                entry.isNew = false;
            }

            if (entry.isNew)
            {
                b.Draw(Art.i.square, new Rectangle((int)p.X - 18, (int)p.Y + 10, 48, 18), null, Color.Black * 0.6f, 0, Vector2.Zero, SpriteEffects.None, d + 0.04f);
                Font.Write(b, p + new Vector2(-30, -5), "新", 3, d + 0.041f);
            }
        }

        private bool MouseOver()
        {
            // A 48 by 48 box centred on p. This matches the 16-pixel item sprite drawn at 3x scale
            // around its centre origin (8, 8).
            return new Rectangle((int)p.X - 24, (int)p.Y - 24, 48, 48).Contains(Input.MousePos());
        }

        private string GetTitle()
        {
            if (entry.stage == 0)
            {
                return "???";
            }
            return recipe.res.name;

        }

        private void AddRecipeTooltip()
        {
            if (entry.stage <= 0)
            {
                tooltip.AddLine("???");
            }

            // A partial entry hides the ingredients. It shows one line on whether the player has
            // all materials, gold if so and coral if not.
            if (entry.stage == 1) // Partial Recipe
            {
                tooltip.AddLine("???");

                if (menu.p.HasAllMaterials(recipe))
                {
                    tooltip.SetColor(Color.Goldenrod);
                    tooltip.AddLine("拥有材料");
                }
                else
                {
                    tooltip.SetColor(Color.LightCoral);
                    tooltip.AddLine("缺少材料");
                }
            }

            if (entry.stage >= 2)
            {
                int reqLength = recipe.req.Count();
                for (int i = 0; i < reqLength; i++)
                {
                    // Each ingredient line starts as wheat and turns green when the player holds
                    // the required count. SetColor must come before AddLine because Tooltip
                    // records the colour current when a line is added.
                    tooltip.SetColor(Color.Wheat);

                    if(menu.p.HasMaterials(recipe.req[i].res, recipe.req[i].count))
                    {
                        tooltip.SetColor(Color.LightGreen);
                    }

                    tooltip.AddLine(recipe.req[i].count + "x " + recipe.req[i].res.name);
                }
            }
        }
    }
}
