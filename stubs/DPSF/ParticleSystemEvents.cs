// Stand-in replacement for the DPSF (Dynamic Particle System Framework) library, written for
// the MonoGame port of Crisis. It has only the members the game uses.
using System;
using System.Collections.Generic;

namespace DPSF
{
    /// <summary>
    /// Functions queued to run once, at the start of the particle system's next update.
    /// </summary>
    public class ParticleSystemEvents
    {
        private List<Action<float>> mcOneTimeEvents = new List<Action<float>>();

        public void AddOneTimeEvent(Action<float> cFunction)
        {
            mcOneTimeEvents.Add(cFunction);
        }

        internal void Update(float fElapsedTimeInSeconds)
        {
            //Take the list first, so an event that adds another one runs it on the next update
            Action<float>[] cEvents = mcOneTimeEvents.ToArray();
            mcOneTimeEvents.Clear();
            foreach (Action<float> cEvent in cEvents)
            {
                cEvent(fElapsedTimeInSeconds);
            }
        }
    }
}
