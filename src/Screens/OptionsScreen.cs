/*
 * Popup for resolution, sound volume and autosave. The constructor seeds the controls from
 * Settings, and the controls change only local state while the popup is open. ApplyChanges writes
 * everything back at once before closing. The resolution list gets the monitor size appended if it
 * is absent, and the ScrollBox receives that final count, so its index always maps into the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SurvivalGame.Screens
{
    class OptionsScreen : PopupScreen
    {

        MenuButton accept;
        MenuButton back;

        ScrollBox resolution;
        Slider sound;

        ToggleBox autoSave;

        static Texture2D screenBack = Art.Load("Screens/Options_back");

        /// <summary>
        /// The scroll box walks this list by index, and the monitor size is appended last when it
        /// is not already present.
        /// </summary>
        List<Point> resolutions = new List<Point>() { 
            new Point(1280,720), 
            new Point(1280,1024), 
            new Point(1366,768), 
            new Point(1400,1050), 
            new Point(1600,900), 
            new Point(1804,1014), 
            new Point(1920,1080) };

        public OptionsScreen(Screen from)
            : base(from)
        {
            // Must run before the ScrollBox is built, because the box's wrap limit is
            // resolutions.Count taken at construction.
            CheckAndAddFullRes();
            // Set before the buttons and widgets are created, because each one copies the value
            // when it is constructed.
            d = 0.92f;

            back = new MenuButton(Close, new Vector2(Settings.ScreenWidth / 2, 650), "返回", d);
            accept = new MenuButton(ApplyChanges, new Vector2(Settings.ScreenWidth / 2, 550), "确定", d);

            // index starts at 0, so the popup always opens on 1280 x 720 whatever the current
            // resolution is.
            resolution = new ScrollBox(new Vector2(Settings.ScreenWidth / 2,250),d,resolutions.Count);
            autoSave = new ToggleBox(new Vector2(Settings.ScreenWidth / 2 - 100, 400), "自动保存");
            sound = new Slider(new Vector2(Settings.ScreenWidth / 2, 350),d);

            // Soundfx_Level is a 0 to 1 fraction, so SetSlider turns 0.5 into 125 of 250;
            // ApplyChanges divides the percent by 100 to store it back.
            sound.SetSlider(Settings.Soundfx_Level);
            autoSave.toggle = Settings._AUTOSAVE;
            
        }

        public override void Update(float seconds)
        {
            back.Update(seconds);
            accept.Update(seconds);
            resolution.Update(seconds);
            sound.Update(seconds);
            autoSave.Update(seconds);
            base.Update(seconds);
        }

        public Point GetResolution()
        {
            return resolutions[resolution.index];
        }

        public override void Draw(SpriteBatch b)
        {

            Font.WriteCenter(b,new Vector2(Settings.ScreenWidth/2,170),"设置 (WIP)",2,d + 0.001f);

            Font.WriteCenter(b, new Vector2(Settings.ScreenWidth / 2, 220), "分辨率", 3, d + 0.001f);

            Font.WriteCenter(b, new Vector2(Settings.ScreenWidth / 2, 310), "声音", 3, d + 0.001f);

            // The fullscreen label appears only when the chosen size equals the monitor size.
            if(MaxResSelected())
                Font.WriteCenter(b, new Vector2(Settings.ScreenWidth / 2, 270), "(全屏)", 3, d + 0.001f);

            // A black rectangle 6 pixels larger on each side sits just under the brown panel and
            // shows as its border.
            b.Draw(Art.i.square, new Rectangle(Settings.ScreenWidth / 2 - 206, 144, 412, 562), null, Color.Black, 0, Vector2.Zero, SpriteEffects.None, d);

            b.Draw(Art.i.square, new Rectangle(Settings.ScreenWidth / 2 - 200, 150, 400, 550), null, new Color(45, 40, 35), 0, Vector2.Zero, SpriteEffects.None, d + 0.0001f);

            resolution.Draw(b);

            resolution.DrawSelection(b, GetResolution().X + " x " + GetResolution().Y);

            accept.Draw(b);

            sound.Draw(b);

            back.Draw(b);

            autoSave.Draw(b, d);

            base.Draw(b);
        }

        void ApplyChanges()
        {
                screenMan.ChangeResolution(GetResolution().X, GetResolution().Y);
                // The percent is truncated to an int first, so a slider at 127 of 250 stores 0.50
                // rather than 0.508.
                Settings.Soundfx_Level = sound.GetSliderPercent() / 100.0f;
                Settings._AUTOSAVE = autoSave.toggle;
            Close();
        }

        bool MaxResSelected() { return GetResolution() == new Point(Settings.Monitor_Width, Settings.Monitor_Height); }

        void CheckAndAddFullRes()
        {
            Point fullRes = new Point(Settings.Monitor_Width, Settings.Monitor_Height);
            if (!resolutions.Contains(fullRes))
                resolutions.Add(fullRes);
        }

    }
}
