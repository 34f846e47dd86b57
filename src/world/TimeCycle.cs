/*
 * Tracks the time of day on a 600-second cycle of dawn (60 s), day (300 s), dusk (120 s) and night
 * (120 s), and turns it into a light level from 0 to 1. Update advances the clock and recomputes
 * the phase, and GetLight reads that phase. As a result, the phase and light lag any SetTime call
 * until the next Update.
 */
using Microsoft.Xna.Framework;

namespace SurvivalGame.world
{
    public class TimeCycle
    {
        TimeState state;
        public float time;
        float dawn = 60, day = 300, dusk = 120, night = 120;
        float fullcycle;

        public TimeCycle()
        {
            fullcycle = dawn + day + dusk + night;
        }

        public void Update(float seconds)
        {
            time += seconds;
            // After passing 600 the clock goes back to 0 and the overshoot is dropped, so 599.9
            // plus 0.2 gives 0, not 0.1.
            if (time > fullcycle)
                time = 0;
            SetState();
        }

        float DawnStart() { return 0; }
        float DayStart() { return dawn; }
        float DuskStart() { return DayStart() + day; }
        float NightStart() { return DuskStart() + dusk; }

        void SetState()
        {
            if (time < DayStart())
            {
                state = TimeState.Dawn;
                return;
            }
            else if (time < DuskStart())
            {
                state = TimeState.Day;
                return;
            }
            else if (time < NightStart())
            {
                state = TimeState.Dusk;
                return;
            }
            else
            {
                state = TimeState.Night;
                return;
            }
        }

        /// <summary>
        /// Returns how far current lies between start and end, as a fraction.
        /// </summary>
        float TweenLight(float start, float end, float current)
        {
            float total = end - start;
            float toScale = current - start;

            float percent = toScale / total;

            return percent;
        }

        public float GetLight()
        {
            // Light ramps up through dawn and down through dusk; time 30 gives 30/60 = 0.5, and
            // time 420 gives 1 - 60/120 = 0.5.
            if (state == TimeState.Day) return 1;
            else if (state == TimeState.Night) return 0;
            else if (state == TimeState.Dawn)
                return TweenLight(DawnStart(), DayStart(), time);
            else if (state == TimeState.Dusk)
                return 1 - TweenLight(DuskStart(), NightStart(), time);
            else return 0;
        }

        public void SetTime(float time)
        {
            this.time = time;
        }

        public void SetTimeDawn()
        {
            SetTime(DawnStart());
        }

        public void SetTimeDay()
        {
            SetTime(DayStart());
        }

        public void SetTimeDusk()
        {
            SetTime(DuskStart());
        }

        public void SetTimeNight()
        {
            SetTime(NightStart());
        }

    }
}
