/*
 * Hosts the game loop. The constructor fixes a 1280x720 back buffer and records the monitor size.
 * Initialize loads art and sets up the screen manager before base.Initialize, which in turn calls
 * LoadContent for fonts, sprite sheets, the sprite batch and sounds. Each Update and Draw is
 * handed to the ScreenManager, and all drawing happens inside one sprite batch per frame.
 * ChangeResolution resizes the buffer later and re-centres the window.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using SurvivalGame.Screens;
using SurvivalGame.Sounds;
#endregion

namespace SurvivalGame
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        ScreenManager screenMan = new ScreenManager();

        public Game1()
            : base()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            Window.Title = "被遗忘的小岛";

            Settings.ScreenWidth = 1280;
            Settings.ScreenHeight = 720;

            // The monitor size is read once here and later decides in ChangeResolution whether a
            // mode counts as full-screen.
            DisplayMode screen = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode;
            Settings.Monitor_Width = screen.Width;
            Settings.Monitor_Height = screen.Height;
            
            graphics.PreferredBackBufferWidth = Settings.ScreenWidth;
            graphics.PreferredBackBufferHeight = Settings.ScreenHeight;

            graphics.ApplyChanges();

        }

        protected override void Initialize()
        {
            Art.Init(Content);

            screenMan.Init(this);
            base.Initialize();
        }
        public void ChangeResolution(int w, int h)
        {
            Settings.ScreenWidth = w;
            Settings.ScreenHeight = h;

            // A size that matches the monitor exactly makes the window borderless; any other size
            // keeps its frame.
            Window.IsBorderless = (w == Settings.Monitor_Width && h == Settings.Monitor_Height);

            graphics.PreferredBackBufferWidth = Settings.ScreenWidth;
            graphics.PreferredBackBufferHeight = Settings.ScreenHeight;
            graphics.ApplyChanges();

            // Centres the window: on a 1920x1080 monitor, a 1280x720 window goes to (320, 180).
            Window.Position = new Point(Settings.Monitor_Width / 2 - Settings.ScreenWidth / 2,
                                        Settings.Monitor_Height / 2 - Settings.ScreenHeight / 2);
        }


        protected override void LoadContent()
        {
            
            Font.InitFont(GraphicsDevice);
            SpriteSheet.LoadAll(Content);

            spriteBatch = new SpriteBatch(GraphicsDevice);

            SoundManager.i.LoadSounds(Content);

        }

        protected override void UnloadContent()
        {
        }

        private void Window_ClientSizeChanged(object sender, EventArgs e)
        {
        }

        protected override void Update(GameTime gameTime)
        {
            screenMan.Update(gameTime);
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {

            GraphicsDevice.Clear(Color.CornflowerBlue);
            // FrontToBack sorts sprites by the layer depth each Draw call passes, and PointClamp
            // samples textures without smoothing.
            spriteBatch.Begin(SpriteSortMode.FrontToBack, null, SamplerState.PointClamp, null, null);
            screenMan.Draw(spriteBatch);
            spriteBatch.End();

            base.Draw(gameTime);
        }

        private void CheckWindowResize()
        {
            int windowWidth = Window.ClientBounds.Width;
            int windowHeight = Window.ClientBounds.Height;

            int currentWidth = windowWidth;
            int currentHeight = Settings.ScreenWidth;
        }
    }
}
