/*
 * Item encyclopedia screen with one box per recipe, shown 55 at a time on an 11 by 5 grid. The
 * constructor refreshes the player's craft unlocks before reading their wiki, builds every box
 * with its page-relative position, and fills a progress bar with total, partial and discovered
 * counts. Page buttons wrap around, and closing clears the wiki's new markers.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame;
using SurvivalGame.Screens;
using SurvivalGame.Items;
using SurvivalGame.Entities;
using SurvivalGame.Crafting;
using SurvivalGame.Crafting.ItemWiki;
using System;

namespace SurvivalGame.Menus
{
    /// <summary>
    /// 道具图鉴界面
    /// </summary>
    class WikiMenu : Menu
    {
        public static Texture2D back = Art.Load("Screens\\WikiScreen");
        CraftWiki itemWiki;
        ItemWikiBox[] itemBoxes;

        int page = 0, maxPage;
        int xRow = 11;
        int yRow = 5;
        int spacing = 60;

        ScreenButton pageRight;
        ScreenButton pageLeft;

        WikiProgressBar progressBar;


        public WikiMenu(PlayerEntity p)
            : base(p, false)
        {
            this.ya = 100;
            // Centers the background, which is drawn at three times its size; the width is halved
            // with integer division before scaling.
            xa = (Settings.ScreenWidth / 2) - (back.Width / 2) * 3; 

            this.p = p;

            // Runs before the wiki is read so that new unlocks show up in the boxes and counts.
            p.CheckNewCraftUnlocks();

            this.itemWiki = p.player.itemWiki;

            //生成信息框
            this.itemBoxes = new ItemWikiBox[Recipe.AllRecipes.Length];

            this.pageRight = new ScreenButton(new Vector2(Settings.ScreenWidth / 2 + 350, ya + 200), 46, 47, 46, this.PageUp, .81f);
            this.pageLeft = new ScreenButton(new Vector2(Settings.ScreenWidth / 2 - 350, ya + 200), 10, 11, 10, this.PageDown, .81f);

            for (int i = 0; i < itemBoxes.Length; i++)
            {
                this.itemBoxes[i] = new ItemWikiBox(i, this.itemWiki.GetEntry(i), GetBoxPos(i), this);
            }
            // Rounds up so a partial last page counts: 120 recipes over 55 slots give 3 pages.
            this.maxPage = (int)Math.Ceiling((float)itemBoxes.Length / (xRow * yRow));

            this.progressBar = new WikiProgressBar(new Vector2(xa + 550, ya + 60));
            this.progressBar.SetValues(this.itemWiki.recipesEntries.Length, this.itemWiki.GetPartialCount(), this.itemWiki.GetDiscoveredCount());

        }

        public override void Update(float seconds)
        {
            this.pageLeft.Update(seconds);
            this.pageRight.Update(seconds);
            base.Update(seconds);
        }
        public override void Draw(SpriteBatch b)
        {
            this.pageLeft.Draw(b);
            this.pageRight.Draw(b);
            b.Draw(back, new Vector2(xa, ya), null, Color.White, 0, Vector2.Zero, 3f, SpriteEffects.None, 0.8f);
            //页数显示
            Font.WriteCenter(b, new Vector2(Settings.ScreenWidth / 2, 400 + ya), "页 " + (page + 1) + "/" + maxPage, 5, .81f);
            Font.WriteCenter(b, new Vector2(Settings.ScreenWidth / 2, 50 + ya), "发现", 5, 0.81f);
            this.progressBar.Draw(b, 0.81f);
            //绘制信息框
            for (int i = 0; i < xRow * yRow; i++)
            {
                // Boxes for page n start at index 55n; on the last page the loop stops early once
                // indices pass the box count.
                int ind = (xRow * yRow) * this.page;
                if (i + ind >= itemBoxes.Length)
                    break;
                this.itemBoxes[i + ind].Draw(b, 0.81f);
            }

            base.Draw(b);
        }

        Vector2 GetBoxPos(int i)
        {
            // The column comes from i mod 11 and the row from (i / 11) mod 5, so box 56 lands in
            // the same spot as box 1, one page later.
            int x = (i % xRow) * this.spacing + xa + 125;
            int y = (i / xRow % yRow) * this.spacing + ya + 110;
            return new Vector2(x, y);
        }

        public override void Close()
        {
            this.itemWiki.ToggleAllNewOff();
            base.Close();
        }

        public void PageUp()
        {
            // Paging past the last page returns to the first, and PageDown below the first goes to
            // the last.
            this.page++;
            if (page >= this.maxPage)
                this.page = 0;
        }
        public void PageDown()
        {
            this.page--;
            if (page < 0)
                this.page = maxPage - 1;
        }
    }
}
