using System.Diagnostics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SurvivalGame
{
    public class FpsCounter {

        public Stopwatch watch = new Stopwatch();

        int totalframes;

        float time = 0;
        public int fps = 0;

        public FpsCounter() { watch.Start(); }

        /// <summary>
        /// Each time a second builds up, that second's draw count becomes fps. Leftover time over
        /// one second is dropped.
        /// </summary>
        public void Update(float seconds) {
            time += seconds;
            if (time >= 1) {
                fps = totalframes;
                totalframes = 0;
                time = 0;
            }
        }

        public void TickDrawCount() { totalframes++; }
    }
}
