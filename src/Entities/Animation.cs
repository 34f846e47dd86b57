using Microsoft.Xna.Framework.Graphics;

namespace SurvivalGame.Entities
{
    /// <summary>
    /// Steps through frames of a sprite sheet at fps frames per second. A looping animation wraps
    /// round; a non-looping one stops on its last frame.
    /// </summary>
    public class Animation
    {
        /// <summary>
        /// Presets copied by Animation(preset, loop). The player's run and idle frames are sprites 0
        /// to 3 of the player sheet, so PlayerEntity.HatFrameZ can index its hat offsets with them.
        /// </summary>
        public static Animation PLAYERIDLE = new Animation(Art.i.player, new int[] { 0, 1 }, 2);
        public static Animation PLAYERRUN = new Animation(Art.i.player, new int[] { 0, 2, 0, 3 }, 8);
        public static Animation PLAYERFISH = new Animation(Art.i.player, new int[] { 4, 5 }, 2);
        public static Animation FIRE = new Animation(Art.i.sprite16, new int[] { 80, 81, 82, 83 }, 8);

        private Texture2D[] sheet;
        private int[] frames;
        private int fps;
        private bool loop;
        private float time;

        public Animation(Texture2D[] sheet, int[] frames, int fps, bool loop = true)
        {
            this.sheet = sheet;
            this.frames = frames;
            this.fps = fps;
            this.loop = loop;
        }

        public Animation(Animation preset, bool loop) : this(preset.sheet, preset.frames, preset.fps, loop)
        {
        }

        public void Update(float seconds)
        {
            time += seconds;
        }

        private int GetFrame()
        {
            int frame = (int)(time * fps);
            if (loop)
                return frame % frames.Length;
            return frame < frames.Length ? frame : frames.Length - 1;
        }

        public int GetIndex() { return frames[GetFrame()]; }

        public Texture2D GetTex() { return sheet[GetIndex()]; }
    }
}
