// Stand-in replacement for the DPSF (Dynamic Particle System Framework) library, written for
// the MonoGame port of Crisis. It has only the members the game uses. DPSF's own effect cannot
// be compiled here, so particles are drawn as vertex-coloured quads with BasicEffect and
// Texture is only kept, not drawn.
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace DPSF
{
    /// <summary>
    /// Emits Emitter.ParticlesPerSecond particles through ParticleInitializationFunction, moves
    /// and spins them by their velocities, removes them at the end of their Lifetime and draws
    /// them as camera-facing quads. SimulationSpeed scales the elapsed time of all of that.
    /// Nothing is emitted or drawn until InitializeParticleSystem has been called.
    /// </summary>
    public class DefaultTexturedQuadParticleSystem
    {
        private List<DefaultTexturedQuadParticle> mcParticles = new List<DefaultTexturedQuadParticle>();
        private float mfParticlesToEmit = 0;
        private GraphicsDevice mcGraphicsDevice;
        private ContentManager mcContentManager;
        private BasicEffect mcEffect;
        private VertexPositionColor[] msVertices = new VertexPositionColor[0];
        private Matrix msWorld = Matrix.Identity;
        private Matrix msView = Matrix.Identity;
        private Matrix msProjection = Matrix.Identity;

        //The Game is not used: the graphics device and content come from InitializeParticleSystem
        public DefaultTexturedQuadParticleSystem(Game cGame)
        {
        }

        public ParticleEmitter Emitter { get; } = new ParticleEmitter();
        public ParticleSystemEvents ParticleSystemEvents { get; } = new ParticleSystemEvents();
        public RandomNumbers RandomNumber { get; } = new RandomNumbers();
        public Action<DefaultTexturedQuadParticle> ParticleInitializationFunction { get; set; }
        public float SimulationSpeed { get; set; } = 1;
        public Texture2D Texture { get; set; }
        public Vector3 CameraPosition { get; set; }

        protected void InitializeParticleSystem(GraphicsDevice cGraphicsDevice, ContentManager cContentManager)
        {
            mcGraphicsDevice = cGraphicsDevice;
            mcContentManager = cContentManager;
            mcEffect = new BasicEffect(cGraphicsDevice);
            mcEffect.VertexColorEnabled = true;
        }

        public void SetTexture(string sTextureAssetName)
        {
            Texture = mcContentManager.Load<Texture2D>(sTextureAssetName);
        }

        public void SetWorldViewProjectionMatrices(Matrix sWorld, Matrix sView, Matrix sProjection)
        {
            msWorld = sWorld;
            msView = sView;
            msProjection = sProjection;
        }

        public void Update(float fElapsedTimeInSeconds)
        {
            ParticleSystemEvents.Update(fElapsedTimeInSeconds);
            float fSimulationTime = fElapsedTimeInSeconds * SimulationSpeed;

            //Age, move and spin the particles, then drop the ones past their lifetime
            foreach (DefaultTexturedQuadParticle cParticle in mcParticles)
            {
                cParticle.ElapsedTime += fSimulationTime;
                cParticle.Position += cParticle.Velocity * fSimulationTime;
                cParticle.Rotation += cParticle.RotationalVelocity * fSimulationTime;
            }
            mcParticles.RemoveAll(cParticle => cParticle.ElapsedTime >= cParticle.Lifetime);

            //Emit whole particles and carry the fraction over to the next update
            if (mcEffect == null || ParticleInitializationFunction == null)
            {
                return;
            }
            mfParticlesToEmit += Emitter.ParticlesPerSecond * fSimulationTime;
            while (mfParticlesToEmit >= 1)
            {
                mfParticlesToEmit -= 1;
                DefaultTexturedQuadParticle cParticle = new DefaultTexturedQuadParticle();
                ParticleInitializationFunction(cParticle);
                mcParticles.Add(cParticle);
            }
        }

        public void Draw()
        {
            if (mcEffect == null || mcParticles.Count == 0)
            {
                return;
            }

            //Two triangles per particle, Size across, facing CameraPosition and turned by Rotation.Z
            if (msVertices.Length < mcParticles.Count * 6)
            {
                msVertices = new VertexPositionColor[mcParticles.Count * 6];
            }
            Matrix sCamera = Matrix.Invert(msView);
            for (int i = 0; i < mcParticles.Count; i++)
            {
                DefaultTexturedQuadParticle cParticle = mcParticles[i];
                Matrix sBillboard = Matrix.CreateRotationZ(cParticle.Rotation.Z) *
                    Matrix.CreateBillboard(cParticle.Position, CameraPosition, sCamera.Up, sCamera.Forward);
                float fHalfSize = cParticle.Size / 2;
                Vector3 sBottomLeft = Vector3.Transform(new Vector3(-fHalfSize, -fHalfSize, 0), sBillboard);
                Vector3 sBottomRight = Vector3.Transform(new Vector3(fHalfSize, -fHalfSize, 0), sBillboard);
                Vector3 sTopRight = Vector3.Transform(new Vector3(fHalfSize, fHalfSize, 0), sBillboard);
                Vector3 sTopLeft = Vector3.Transform(new Vector3(-fHalfSize, fHalfSize, 0), sBillboard);
                msVertices[i * 6] = new VertexPositionColor(sBottomLeft, cParticle.Color);
                msVertices[i * 6 + 1] = new VertexPositionColor(sTopRight, cParticle.Color);
                msVertices[i * 6 + 2] = new VertexPositionColor(sBottomRight, cParticle.Color);
                msVertices[i * 6 + 3] = new VertexPositionColor(sBottomLeft, cParticle.Color);
                msVertices[i * 6 + 4] = new VertexPositionColor(sTopLeft, cParticle.Color);
                msVertices[i * 6 + 5] = new VertexPositionColor(sTopRight, cParticle.Color);
            }

            //Additive, depth-tested but not depth-written, both faces; the old states are put back after
            BlendState cOldBlendState = mcGraphicsDevice.BlendState;
            DepthStencilState cOldDepthStencilState = mcGraphicsDevice.DepthStencilState;
            RasterizerState cOldRasterizerState = mcGraphicsDevice.RasterizerState;
            mcGraphicsDevice.BlendState = BlendState.Additive;
            mcGraphicsDevice.DepthStencilState = DepthStencilState.DepthRead;
            mcGraphicsDevice.RasterizerState = RasterizerState.CullNone;

            mcEffect.World = msWorld;
            mcEffect.View = msView;
            mcEffect.Projection = msProjection;
            foreach (EffectPass cPass in mcEffect.CurrentTechnique.Passes)
            {
                cPass.Apply();
                mcGraphicsDevice.DrawUserPrimitives(PrimitiveType.TriangleList, msVertices, 0, mcParticles.Count * 2);
            }

            mcGraphicsDevice.BlendState = cOldBlendState;
            mcGraphicsDevice.DepthStencilState = cOldDepthStencilState;
            mcGraphicsDevice.RasterizerState = cOldRasterizerState;
        }
    }
}
