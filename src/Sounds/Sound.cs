/*
 * Each Sound adds itself to a static list when it is constructed, so all the static instances
 * below are in that list once the class initializes. SoundManager.LoadSounds later walks the list
 * and loads each file from the Sounds content folder. Play must come after loading, since it
 * creates an instance from the loaded effect.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;

namespace SurvivalGame.Sounds
{
    public class Sound
    {
        public static List<Sound> sounds = new List<Sound>();

        public static Sound swing = new Sound("woosh");
        public static Sound tsh = new Sound("tsh");
        public static Sound apple = new Sound("appleCrunch");
        public static Sound footgrass = new Sound("footstep_grass");
        public static Sound footgrass1 = new Sound("footstep_grass1");
        public static Sound footstepwater = new Sound("footstep_water");
        public static Sound click = new Sound("click1");
        public static Sound pop = new Sound("pop1");
        public static Sound tap = new Sound("tap");
        public static Sound stab = new Sound("knife_stab");

        SoundEffect s;

        string filename;

        /// <summary>
        /// Registration happens before any content is loaded; a Sound created after LoadSounds has
        /// run stays unloaded.
        /// </summary>
        public Sound(string filename)
        {
            this.filename = filename;
            sounds.Add(this);
        }


        public void LoadSound(ContentManager c)
        {
            s = c.Load<SoundEffect>("Sounds/" + filename);
        }


        public void Play()
        {
            SoundEffectInstance e = s.CreateInstance();
            // This 1.0 is later multiplied by the global effects level in SoundManager.PlaySound.
            e.Volume = 1.0f;

            SoundManager.i.PlaySound(e);
        }

        public void Play(float vol)
        {
            SoundEffectInstance e = s.CreateInstance();
            e.Volume = vol;

            SoundManager.i.PlaySound(e);
        }
    }
}
