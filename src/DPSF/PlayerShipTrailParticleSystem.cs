using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace DPSF
{
    /// <summary>
    /// Quad trail emitter. The Initialize* methods set direction and color, and the
    /// UpdateParticleSystem* methods are meant to run as particle system events.
    /// </summary>
    class PlayerShipTrailParticleSystem : DefaultTexturedQuadParticleSystem
    {
        private Color msNewParticleColor = Color.Red;
		
        public PlayerShipTrailParticleSystem(Game cGame)
            : base(cGame)
        {
            //Do Nothing
        }

        //Red trail: sets up the system and emits through InitializeParticleProperties
        public void AutoInitialize1(GraphicsDevice cGraphicsDevice, ContentManager cContentManager, SpriteBatch cSpriteBatch)
        {
            InitializeParticleSystem(cGraphicsDevice, cContentManager);
            ParticleInitializationFunction = InitializeParticleProperties;
            Emitter.ParticlesPerSecond = 100;
        }

        //Blue trail: the same as AutoInitialize1, but emits through InitializeParticleProperties2
        public void AutoInitialize2(GraphicsDevice cGraphicsDevice, ContentManager cContentManager, SpriteBatch cSpriteBatch)
        {
            InitializeParticleSystem(cGraphicsDevice, cContentManager);
            ParticleInitializationFunction = InitializeParticleProperties2;
            Emitter.ParticlesPerSecond = 100;
        }

        //Called every frame of the death sequence, so it only switches the initializer
        public void LoadDeathParticleSystem1()
        {
            ParticleInitializationFunction = InitializeDeathParticleProperties;
        }

        public void LoadDeathParticleSystem2()
        {
            ParticleInitializationFunction = InitializeDeathParticleProperties2;
        }

        //Called when a particle is created so we can setup what we want him to do
        public void InitializeParticleProperties(DefaultTexturedQuadParticle cParticle)
        {
            //Setup the particle lifetime:
            cParticle.Lifetime = 0.3f;
            //Position him at the emitter position:
            cParticle.Position = Emitter.PositionData.Position;
            
            //Setup the velocity and random rotation speed for him:            
            Vector3 minVel = new Vector3(-1500, 0, -50);
            // Local X speed of 1000 to 1500 backwards with up to 50 drift either side. Over the
            // 0.3 s lifetime a particle travels about 300 to 450 units.
            Vector3 maxVel = new Vector3(-1000, 0, 50);
            // Velocity is chosen in local space and then rotated by the emitter orientation, so
            // the trail stays behind the ship whichever way it faces.
            cParticle.Velocity = DPSFHelper.RandomVectorBetweenTwoVectors(minVel, maxVel);
            // Spin rate of up to one full turn per second in either direction.
            cParticle.RotationalVelocity.Z = RandomNumber.Between(-MathHelper.TwoPi, MathHelper.TwoPi);

            //Make him move along the direction the emitter is facing:
            cParticle.Velocity = Vector3.Transform(cParticle.Velocity, Emitter.OrientationData.Orientation);


            //Setup his starting size:
            cParticle.Size = 100;
            
            //Setup his color:
            cParticle.Color = Color.Red;            
        }

		//Called when a particle is created so we can setup what we want him to do
        public void InitializeDeathParticleProperties(DefaultTexturedQuadParticle cParticle)
        {
            //Setup the particle lifetime:
            cParticle.Lifetime = 0.3f;
            //Position him at the emitter position:
            cParticle.Position = Emitter.PositionData.Position;

            //Setup the velocity and random rotation speed for him:            
            Vector3 minVel = new Vector3(-1500, 0, -50);
            // Same values as InitializeParticleProperties, so change both together to keep the
            // trail consistent.
            Vector3 maxVel = new Vector3(-1000, 0, 50);
            cParticle.Velocity = DPSFHelper.RandomVectorBetweenTwoVectors(minVel, maxVel);
            cParticle.RotationalVelocity.Z = RandomNumber.Between(-MathHelper.TwoPi, MathHelper.TwoPi);

            //Make him move along the direction the emitter is facing:
            cParticle.Velocity = Vector3.Transform(cParticle.Velocity, Emitter.OrientationData.Orientation);


            //Setup his starting size:
            cParticle.Size = 100;

            //Setup his color:
            cParticle.Color = Color.Red;
        }
		
		public void editSize(float inSize)
		{
		
		}

         //Called when a particle is created so we can setup what we want him to do
        public void InitializeParticleProperties2(DefaultTexturedQuadParticle cParticle)
        {
            //Setup the particle lifetime:
            cParticle.Lifetime = 0.3f;
            //Position him at the emitter position:
            cParticle.Position = Emitter.PositionData.Position;

            //Setup the velocity and random rotation speed for him:            
            Vector3 minVel = new Vector3(1000, 0, -50);
            // Mirror of the red trail: positive local X, so these blue particles stream the
            // opposite way.
            Vector3 maxVel = new Vector3(1500, 0, 50);
            cParticle.Velocity = DPSFHelper.RandomVectorBetweenTwoVectors(minVel, maxVel);
            cParticle.RotationalVelocity.Z = RandomNumber.Between(-MathHelper.TwoPi, MathHelper.TwoPi);

            //Make him move along the direction the emitter is facing:
            cParticle.Velocity = Vector3.Transform(cParticle.Velocity, Emitter.OrientationData.Orientation);


            //Setup his starting size:
            cParticle.Size = 100;

            //Setup his color:
            cParticle.Color = Color.Blue;
        }

              //Called when a particle is created so we can setup what we want him to do
        public void InitializeDeathParticleProperties2(DefaultTexturedQuadParticle cParticle)
        {
            //Setup the particle lifetime:
            cParticle.Lifetime = 0.3f;
            //Position him at the emitter position:
            cParticle.Position = Emitter.PositionData.Position;

            //Setup the velocity and random rotation speed for him:            
            Vector3 minVel = new Vector3(1000, 0, -50);
            // Same values as InitializeParticleProperties2, so change both together.
            Vector3 maxVel = new Vector3(1500, 0, 50);
            cParticle.Velocity = DPSFHelper.RandomVectorBetweenTwoVectors(minVel, maxVel);
            cParticle.RotationalVelocity.Z = RandomNumber.Between(-MathHelper.TwoPi, MathHelper.TwoPi);

            //Make him move along the direction the emitter is facing:
            cParticle.Velocity = Vector3.Transform(cParticle.Velocity, Emitter.OrientationData.Orientation);


            //Setup his starting size:
            cParticle.Size = 100;

            //Setup his color:
            cParticle.Color = Color.Blue;
        }


        //Called when particle system updates so you can perform special updates on the particle system if you want
        public void UpdateParticleSystemFunctionExample(float fElapsedTimeInSeconds)
        {
            //Do Nothing
        }

        //This update function will change the particle's color to a random color every so often
        public void UpdateParticleSystemChangeParticleColorRandomly(float fElapsedTimeInSeconds)
        {
            // Roughly one call in sixty picks a new color.
            if (RandomNumber.Next(0, 60) == 30)
            {
                msNewParticleColor = DPSFHelper.RandomColor();
            }          
        }

        //This update function will double the particle systems simulation speed
        public void UpdateParticleSystemDoubleSimulationSpeed(float fElapsedTimeInSeconds)
        {
            // Assigns rather than multiplies, so repeated calls leave the speed at 2, not 4.
            SimulationSpeed = 2;
        }

        //This update function will swap this particle systems texture each time it is called
        public void UpdateParticleSystemSwapTexture(float fElapsedTimeInSeconds)
        {
            //If the particle system is using the star texture
            if(Texture.Name.Equals("Particles/Star"))
            {
                //Set the new texture to use
                SetTexture("Particles/Sun");
            }
            else
            {
                //Set the new texture to use
                SetTexture("Particles/Star");
            }
        }

        //Normal functions which will consume a one-time event
        public void DoubleSimulationSpeed()
        {
            //Double the particle systems simulaiton speed on its next update
            ParticleSystemEvents.AddOneTimeEvent(UpdateParticleSystemDoubleSimulationSpeed);
        }

        /// <summary>
        /// Sets the speed directly back to 1, undoing the 2 set by the one-time event from
        /// DoubleSimulationSpeed.
        /// </summary>
        public void NormalSimulationSpeed()
        {
            //Set the particle systems simulation speed back to normal
            SimulationSpeed = 1;
        }
    }
}
