/*
 * A shield block that can be shot down. It keeps a flat box around its position, loses health
 * through dmgHP, stops drawing at zero health and refills when a respawn timer fires. The
 * eight-argument constructor also starts it sliding back and forth along Z. Update runs that
 * slide, rebuilds the box at the new position and ticks the respawn timer only while the shield is
 * down.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Crisis
{
    class Shield : GameObject
    {
        /// <summary>
        /// A box with zero height: Min and Max share position.Y and span Size.X and Size.Z around
        /// the centre. Example: Size (400, y, 100) at (0, 100, 0) gives Min (-200, 100, -50) and
        /// Max (200, 100, 50).
        /// </summary>
        protected BoundingBox HitBox;
        protected Vector3 Size;
        float Maxhealth;
        Timer RespawnTimer;
        float MaxTop, MaxBot;
        /// <summary>
        /// Null turns oscillation off; 0 moves toward MaxTop (lower Z), 1 toward MaxBot.
        /// </summary>
        int? CurrentDirection; //0 ~ Going Down

        public bool IsAlive()
        {
            return health > 0f;
        }

        protected float health = 100f;

        /// <summary>
        /// Leaves the respawn timer without Setup and CurrentDirection null, so the shield stays
        /// still; setTimer can configure respawning.
        /// </summary>
        public Shield(Vector3 inPosition, Vector3 inHpr, Vector3 inScale,
            Model inModel, Vector3 inSize, float inHealth)
            : base(inPosition, inHpr, inScale, inModel, null, ShaderUse.Basic)
        {
            RespawnTimer = new Timer();


            HitBox = new BoundingBox();
            Size = inSize;
            HitBox.Min = new Vector3(position.X - (inSize.X / 2), position.Y, position.Z - (inSize.Z / 2));
            HitBox.Max = new Vector3(position.X + (inSize.X / 2), position.Y, position.Z + (inSize.Z / 2));
            health = inHealth;
            Maxhealth = inHealth;
        }

        public Shield(Vector3 inPosition, Vector3 inHpr, Vector3 inScale,
            Model inModel, Vector3 inSize, float inHealth, int? No_Of_Times, float? inInterval)
            : base(inPosition, inHpr, inScale, inModel, null, ShaderUse.Basic)
        {
            RespawnTimer = new Timer();
            RespawnTimer.Setup(No_Of_Times, inInterval);

            HitBox = new BoundingBox();
            Size = inSize;
            HitBox.Min = new Vector3(position.X - (inSize.X / 2), position.Y, position.Z - (inSize.Z / 2));
            HitBox.Max = new Vector3(position.X + (inSize.X / 2), position.Y, position.Z + (inSize.Z / 2));
            health = inHealth;
            Maxhealth = inHealth;

            // Range of 250 units either side of the start, moving toward lower Z first. At 750
            // units per second one 500-unit sweep takes about 0.67 seconds.
            SetBasicUpDownOscillation(position.Z - 250, position.Z + 250, 0);
        }

        public override void Update(GameTime gameTime)
        {
            Oscillation(gameTime);
            // Rebuilt every frame because oscillation moves the shield; otherwise hits would be
            // tested at the old position.
            HitBox.Min = new Vector3(position.X - (Size.X / 2), position.Y, position.Z - (Size.Z / 2));
            HitBox.Max = new Vector3(position.X + (Size.X / 2), position.Y, position.Z + (Size.Z / 2));

            // Oscillation keeps running while the shield is down; only the respawn countdown
            // depends on health.
            if (IsAlive() == false)
            {
                RespawnTimer.Update(gameTime);
                if (RespawnTimer.HasCounterHit())
                {
                    Respawn();
                }
            }
            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime, Matrix inView, Matrix inProjection)
        {
            if (IsAlive())
            {
                base.Draw(gameTime, inView, inProjection);
            }
        }

        //Getter and Setters
        public float getHP()
        {
            return health;
        }

        public void dmgHP(float amt)
        {
            // No lower limit, so health can drop below zero; IsAlive only checks that it is above
            // zero.
            health -= amt;
        }

        public BoundingBox getHitBox()
        {
            return HitBox;
        }

        public void setTimer(int No_Of_Times, float interval)
        {
            RespawnTimer.Setup(No_Of_Times, interval);
        }

        public void setTimer(Timer intime)
        {
            // Replaces the timer object itself rather than reconfiguring the current one.
            RespawnTimer = intime;
        }

        void Respawn()
        {
            // Refills to the health given at construction.
            health = Maxhealth;
        }

        public void SetBasicUpDownOscillation(float inMaxTop, float inMaxBot, int inDirection)
        {
            CurrentDirection = inDirection;
            MaxTop = inMaxTop;
            MaxBot = inMaxBot;
        }

        /// <summary>
        /// Direction 0 ranges from Dist below the current Z up to it, direction 1 from the current
        /// Z to Dist above. Any other direction leaves the limits unchanged, and Oscillation then
        /// does nothing.
        /// </summary>
        public void SetBasicUpDownOscillation(float Dist, int inDirection)
        {
            CurrentDirection = inDirection;
            if (inDirection == 0)
            {
                MaxTop = position.Z - Dist;
                MaxBot = position.Z;
            }
            else if (inDirection == 1)
            {
                MaxTop = position.Z;
                MaxBot = position.Z + Dist;
            }
        }

        void Oscillation(GameTime gametime)
        {
            if (CurrentDirection == null)
                return;

            if (CurrentDirection == 0)
            {
                // On reaching or crossing a limit, the position snaps to it and the direction
                // flips, so overshoot from a long frame never builds up.
                if (position.Z > MaxTop)
                {
                    this.GlobalTranslate(new Vector3(0f, 0f, -750f) * (float)gametime.ElapsedGameTime.TotalSeconds);
                }
                else
                {
                    position.Z = MaxTop;
                    CurrentDirection = 1;
                }
            }
            else if (CurrentDirection == 1)
            {
                if (position.Z < MaxBot)
                {
                    this.GlobalTranslate(new Vector3(0f, 0f, 750f) * (float)gametime.ElapsedGameTime.TotalSeconds);
                }
                else
                {
                    position.Z = MaxBot;
                    CurrentDirection = 0;
                }
            }
        }
    }
}
