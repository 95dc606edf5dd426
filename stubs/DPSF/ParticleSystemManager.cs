// Stand-in replacement for the DPSF (Dynamic Particle System Framework) library, written for
// the MonoGame port of Crisis. It has only the members the game uses.
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;

namespace DPSF
{
    /// <summary>
    /// Holds particle systems so the game can update, set up and draw them all with one call.
    /// </summary>
    public class ParticleSystemManager
    {
        private List<DefaultTexturedQuadParticleSystem> mcParticleSystems = new List<DefaultTexturedQuadParticleSystem>();

        public void AddParticleSystem(DefaultTexturedQuadParticleSystem cParticleSystem)
        {
            mcParticleSystems.Add(cParticleSystem);
        }

        public void RemoveParticleSystem(DefaultTexturedQuadParticleSystem cParticleSystem)
        {
            mcParticleSystems.Remove(cParticleSystem);
        }

        public void UpdateAllParticleSystems(float fElapsedTimeInSeconds)
        {
            foreach (DefaultTexturedQuadParticleSystem cParticleSystem in mcParticleSystems)
            {
                cParticleSystem.Update(fElapsedTimeInSeconds);
            }
        }

        public void SetWorldViewProjectionMatricesForAllParticleSystems(Matrix sWorld, Matrix sView, Matrix sProjection)
        {
            foreach (DefaultTexturedQuadParticleSystem cParticleSystem in mcParticleSystems)
            {
                cParticleSystem.SetWorldViewProjectionMatrices(sWorld, sView, sProjection);
            }
        }

        public void SetCameraPositionForAllParticleSystems(Vector3 sCameraPosition)
        {
            foreach (DefaultTexturedQuadParticleSystem cParticleSystem in mcParticleSystems)
            {
                cParticleSystem.CameraPosition = sCameraPosition;
            }
        }

        public void DrawAllParticleSystems()
        {
            foreach (DefaultTexturedQuadParticleSystem cParticleSystem in mcParticleSystems)
            {
                cParticleSystem.Draw();
            }
        }
    }
}
