/*
 * Recipes register themselves in a shared 256-slot static array when constructed, then gather
 * resource costs through chained AddCost calls. CheckCanCraft tests an inventory against every
 * cost. TakeItems removes every cost without checking, so CheckCanCraft is what confirms the
 * inventory holds them. Subclasses override ToMake to build the crafted item. TrimRecipeArray
 * shrinks the array to the filled slots before the first gap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SurvivalGame.Items;

namespace SurvivalGame.Crafting
{
    public class Recipe
    {
        public static Recipe[] AllRecipes = new Recipe[256];

        public Resource res;
        public int amount;
        public short id;

        public List<ResourceAmount> req = new List<ResourceAmount>();

        public Recipe(short id, Resource res, int amount)
        {
            this.amount = amount;
            this.res = res;
            // Ids are one-based: id 1 goes in slot 0 and id 256 in slot 255, while id 0 or above
            // 256 falls outside the array. Reusing an id replaces the earlier recipe.
            id--;
            this.id = id;
            AllRecipes[id] = this;
        }

        public Recipe AddCost(Resource item, int amount)
        {
            req.Add(new ResourceAmount(item, amount));
            return this;
        }

        
        
        public int TotalItemsNeeded(){

            return req.Count;
        }

        public Resource ReqRes(int slot)
        {
            
            return req[slot].res;
        }

        public int ReqResAmount(int slot)
        {

            return req[slot].count;
        }

        
        public struct ResourceAmount
        {
            public Resource res;
            public int count;
            public ResourceAmount(Resource res, int count)
            {
                this.res = res;
                this.count = count;
            }
        }

        public void TakeItems(Inventory inv)
        {
            for (int i = 0; i < req.Count; i++)
            {
                ResourceAmount r = req[i];
                inv.Remove(r.res, r.count);
            }
        }

        public virtual Item ToMake(){ return null;}
        
        public bool CheckCanCraft(Inventory inv)
        {
            for (int i = 0; i < req.Count; i++)
            {
                ResourceAmount r = req[i];
                if (!inv.Contains(r.res, r.count))
                {
                    return false;
                }
            }
            return true;
        }

        public static void TrimRecipeArray()
        {
            for(int i = 0; i< AllRecipes.Length; i++)
            {
                if (AllRecipes[i] == null)
                {
                    // For example, if slots 0 to 4 are filled and slot 5 is null, the array is
                    // resized to length 5, dropping any recipes in later slots. A full array is
                    // left unchanged.
                    Array.Resize<Recipe>(ref AllRecipes, i);
                    return;
                }
            }
        }
    }
}
