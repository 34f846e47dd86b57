using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.Items;
using SurvivalGame.TileEngine;

namespace SurvivalGame.Entities.PlayerFolder
{
    /*The action manager defines all of the potential actions the player
     * can take. The action manager checks if the player can use the item
     * with functions like CursorTileInRange, etc.
     * 
     * 
     * It thus draws cursors based on what the player should do with a held item
     */
    public class ActionManager
    {
        int tileRange = 3;

        /// <summary>
        /// The player entity whose held item decides which cursor is drawn.
        /// </summary>
        PlayerEntity pE;
        Player p;
        public ActionManager(PlayerEntity pE)
        {
            this.pE = pE;
            this.p = pE.player;
        }

        public void Init()
        {

        }

        public void Update(float seconds)
        {

        }
        public void Draw(SpriteBatch b)
        {
            DrawItemAction(b);
        }

        //draws the cursor if we have an item in a certain place
        private void DrawItemAction(SpriteBatch b)
        {
            // No placement cursor is shown while any menu is open.
            if (p.level.activeMenu == null) //no menu is up
            {
                // The tile size in screen pixels; it must match the tile grid so the highlight
                // lines up.
                int cursorSize = Tile.tS * (int)Settings.scale;
                if (pE.holding != null)
                {
                    Item holding = pE.holding;
                    // Non-short-circuit &: CursorTileInRange is evaluated even for items that
                    // cannot be placed.
                    if (holding.IsPlaceable() & CursorTileInRange())
                    {
                        // Highlights the tile under the cursor at 70% opacity.
                        b.Draw(
                            Art.i.cursors[0],
                            Camera.Vec2ToCam(new Vector2(CursorXTile() * cursorSize, CursorYTile() * cursorSize)),
                            null,
                            Color.White * 0.7f,
                            0,
                            Vector2.Zero,
                            3,
                            SpriteEffects.None,
                            1
                        );

                        // Draws the held item next to the mouse in screen space, so it skips the
                        // camera transform.
                        b.Draw(
                            Art.i.items[holding.GetSprite()],
                            Input.MousePos() + new Vector2(10, 10),
                            null,
                            Color.White,
                            0,
                            Vector2.Zero,
                            3,
                            SpriteEffects.None,
                            1
                        );
                    }
                }
            }
        }

        //returns conditionals for player action
        private int CursorXTile() { return p.CursorXTile(); }
        private int CursorYTile() { return p.CursorYTile(); }
        private bool CursorTileInRange() { return pE.TileInRange(CursorXTile(), CursorYTile()); }
        /// <summary>
        /// Only placeable items count as usable, and only when the cursor tile is within the
        /// player's reach.
        /// </summary>
        private bool ItemUseable()
        {
            //depending on which item we are holding, this determines if they can use the item.
            Item i = pE.holding;
            if (i != null)
            {
                //This only checks if the item is placeable which means we can implement other type of actions these items use.
                if (i.IsPlaceable())
                {
                    return CursorTileInRange();
                }
                return false;
            }
            return false;
        }
    }
}
