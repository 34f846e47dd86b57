/*
 * Shows the player's inventory beside a chest's inventory, plus gear, accessory and ammo slots,
 * all placed by offsets from the screen center. Update and Draw pass the frame on to each of these
 * panels. Any item held on the cursor is drawn last at the highest depth so it stays above the
 * panels.
 */
using SurvivalGame.Items;
using SurvivalGame.Entities;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using ForsakenIsleAlpha;
using SurvivalGame.GUI;
using SurvivalGame.Screens;

namespace SurvivalGame.Menus
{
    /// <summary>
    /// 箱子菜单
    /// </summary>
    public class ChestMenu : Menu
    {
        private Inventory inv;
        private InventoryGUI mainInv, chestInv, hotbar;
        private AmmoGUI ammo;
        private AccessoryGUI accs;
        private GearGUI helm;


        public ChestMenu(PlayerEntity p, Inventory inv, Inventory chest, InventoryGUI hotbar)
            : base(p, false)
        {

            // xa and ya are the screen center; each panel below is positioned relative to it so
            // the layout stays centered at any resolution.
            this.xa = Settings.ScreenWidth / 2;
            this.ya = Settings.ScreenHeight / 2;

            this.hotbar = hotbar;
            this.inv = inv;
            mainInv = new InventoryGUI(-393 + xa, -144 + ya, 6, inv);
            chestInv = new InventoryGUI(100 + xa, -144 + ya, 6, chest);

            helm = new GearGUI(-480 + xa, -87 + ya, 1, p.gear.GetGear());

            accs = new AccessoryGUI(-480 + xa, 21 + ya, 1, p.gear.GetAccs());

            ammo = new AmmoGUI(-390 + xa, 200 + ya, 6, p.gear.ammoBag);
        }

        public override void Update(float seconds)
        {
            mainInv.Update(seconds);
            
            chestInv.Update(seconds);
            ammo.Update(seconds);

            helm.Update( seconds);
            accs.Update( seconds);

            base.Update(seconds);
        }

        public void TogglePick()
        {

        }
        public override void Draw(SpriteBatch b)
        {
            // Frames are drawn at depth 0.79, behind the title tabs at 0.80 and their text at
            // 0.82; each frame starts a few pixels up and left of the panel it surrounds, e.g.
            // -400 against the main inventory's -393.
            this.DrawFrame(b, new Vector2(xa + -400, ya + -145), 18, 14, 0.79f);
            this.DrawFrame(b, new Vector2(xa + 90, ya + -145), 18, 14, 0.79f);
            this.DrawFrame(b, new Vector2(xa + -483, ya + -100), 3, 11, 0.79f);
            this.DrawFrame(b, new Vector2(xa + -400, ya + 203), 14, 3, 0.79f);

            this.DrawFrame(b, new Vector2(xa + -350, ya + -185), 10, 2, 0.80f);
            this.DrawFrame(b, new Vector2(xa + 150, ya + -185), 10, 2, 0.80f);
            Font.Write(b, new Vector2(xa + -340, ya + -185), "道具",2, 0.82f);
            Font.Write(b, new Vector2(xa + 170, ya + -185), "箱子",2, 0.82f);


            mainInv.Draw(b);
            
            chestInv.Draw(b);
            ammo.Draw(b);

            helm.Draw(b);
            accs.Draw(b);

            // The cursor item is drawn at 0.83, above the title text.
            if (CursorHandler.held != null)
                CursorHandler.held.Draw(b, Input.MousePos(), .83f);

            base.Draw(b);
        }

      

        public override void Close()
        {
            
            base.Close();
        }
    }
}
