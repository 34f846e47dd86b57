/*
 * A single shared instance that starts sound instances, caps how many play at once, and disposes
 * of finished ones on each update.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace SurvivalGame.Sounds
{
    class SoundManager
    {
        public static SoundManager i = new SoundManager();

        public List<SoundEffectInstance> playing = new List<SoundEffectInstance>();

        private int maxSounds = 10;

        public void Update(float seconds)
        {
            PlaySounds();
        }

        public void LoadSounds(ContentManager c)
        {
            foreach (Sound s in Sound.sounds)
                s.LoadSound(c);
        }

        public void PlaySound(SoundEffectInstance e)
        {
            // With 10 instances already tracked, further requests are dropped without playing;
            // room frees up only when PlaySounds disposes of stopped instances.
            if (playing.Count < maxSounds)
            {
                e.Volume *= Settings.Soundfx_Level;
                e.Play();
                playing.Add(e);
            }
        }

        public void PlaySounds()
        {
            for (int i = 0; i < playing.Count; i++)
            {
                if (playing[i].State == SoundState.Stopped)
                {
                    playing[i].Dispose();
                    // i-- keeps the index on the element that shifted into the removed slot.
                    playing.RemoveAt(i--);
                }
            }
        }
    }
}
