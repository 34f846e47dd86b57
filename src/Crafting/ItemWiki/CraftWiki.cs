/*
 * Tracks one player's discovery progress for every recipe, using the same index as
 * Recipe.AllRecipes. Each WikiEntry holds a stage and a new-flag. CheckCanCraft raises a stage to
 * 1 for each recipe the inventory can craft, and UnlockAll raises every stage to 2. Stages change
 * only upward through UnlockRecipe, which also flags the entry new and shows the player's
 * recipeNotifier. GetSaveData and LoadRecipes round-trip the stages as one byte per recipe, and
 * the isNew flags are not part of that data.
 */
using System;
using System.Linq;
using ForsakenIsleAlpha;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.Items;

namespace SurvivalGame.Crafting.ItemWiki {
    public class CraftWiki
    {
        private static Random r = new Random();

        public WikiEntry[] recipesEntries;

        private Player player;
        public CraftWiki(Player player)
        {
            Recipe[] craft = Craft.recipes.ToArray();
            this.player = player;
            // The array is sized from Recipe.AllRecipes, so a recipe id indexes both arrays the
            // same way.
            recipesEntries = new WikiEntry[Recipe.AllRecipes.Length];
            for(int i = 0; i < recipesEntries.Length; i++)
            {
                recipesEntries[i] = new WikiEntry();
            }
        }

        public void UnlockAll()
        {
            for (int i = 0; i < recipesEntries.Count(); i++)
            {
                UnlockRecipe(i, 2);
            }
        }

        /// <summary>
        /// Counts any entry with stage 1 or higher, so fully discovered entries are included. For
        /// stages {0, 1, 2} this returns 2, while GetDiscoveredCount returns 1.
        /// </summary>
        public int GetPartialCount()
        {
            int count = 0;
            foreach (WikiEntry entry in recipesEntries)
            {
                if (entry.stage > 0)
                    count++;
            }
            return count;
        }

        public int GetDiscoveredCount()
        {
            int count = 0;
            foreach (WikiEntry entry in recipesEntries)
            {
                if (entry.stage > 1)
                    count++;
            }
            return count;
        }

        public byte GetRecipeStage(int id)
        {
            return recipesEntries[id].stage;
        }

        /// <summary>
        /// Only raises a stage. A request at or below the current stage does nothing, so it neither
        /// re-flags the entry nor re-shows the notifier. For example, UnlockRecipe(i, 1) on a
        /// stage-2 entry is ignored.
        /// </summary>
        public void UnlockRecipe(int id, byte stage)
        {
            
            // Writes go through the array element directly, because WikiEntry is a struct and a
            // local copy would not change the stored entry.
            if (recipesEntries[id].stage < stage)
            {
                recipesEntries[id].stage = stage;
                recipesEntries[id].isNew = true;
                player.recipeNotifier.Show();
            }
        }

        public void ToggleAllNewOff()
        {
            for(int i = 0; i < recipesEntries.Length; i++)
            {
                recipesEntries[i].isNew = false;
            }
        }

        /// <summary>
        /// Returns a copy of the struct, so changing the result does not alter the entry stored
        /// here.
        /// </summary>
        public WikiEntry GetEntry(int id)
        {
            return recipesEntries[id];
        }

        /// <summary>
        /// Null slots in Recipe.AllRecipes are skipped and keep whatever stage they already have.
        /// </summary>
        public void CheckCanCraft(Inventory inv)
        {
            Recipe[] recipes = Recipe.AllRecipes;
            for (int i = 0; i < recipes.Length; i++)
            {
                if (recipes[i] != null && recipes[i].CheckCanCraft(inv))
                {
                    UnlockRecipe(i, 1);
                }
            }
        }

        public byte[] GetSaveData()
        {
            // One byte per entry in index order, which is the layout LoadRecipes reads back.
            byte[] data = new byte[recipesEntries.Length];
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = recipesEntries[i].stage;
            }
            return data;
        }

        /// <summary>
        /// Stages are copied by index; null leaves everything at stage 0, and stages past the
        /// current recipe slots are dropped.
        /// </summary>
        public void LoadRecipes(byte[] recipes)
        {
            if (recipes != null)
            {
                for (int i = 0; i < recipes.Length && i < recipesEntries.Length; i++)
                {
                    // Writes the stage directly rather than through UnlockRecipe, so loading can
                    // lower a stage and never flags entries new or shows the notifier.
                    recipesEntries[i].stage = recipes[i];
                }
            }
        }

    }
}
