using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SurvivalGame.GUI
{
    /// <summary>
    /// Draws the player's life, hunger and energy bars on a diagonal: the first sits at (160, 60)
    /// and each following bar is 50 px further left and 100 px further down.
    /// </summary>
    public class NeedsUI
    {
        private Player player;
        private NeedBar life;
        private NeedBar hunger;
        private NeedBar thirst;
        private NeedBar energy;
        private int xp = -50;
        private int yp = 100;

        public NeedsUI(Player player)
        {
            this.player = player;
            this.life = new NeedBar(0,0);
            this.hunger = new NeedBar(1, 1);
            this.thirst = new NeedBar(17, 2);
            this.energy = new NeedBar(2, 2);
        }

        public void Draw(SpriteBatch b)
        {
            int y = 60;
            int x = 160;
            life.Draw(b, new Vector2(x,y), player.GetLifePercent());
            // The bar positions work out to (160, 60), (110, 160) and (60, 260).
            x += xp; y += yp;
            hunger.Draw(b, new Vector2(x, y), player.GetHungerPercent());
            x += xp; y += yp;
            energy.Draw(b, new Vector2(x, y), player.GetEnergyPercent());
        }
    }
}
