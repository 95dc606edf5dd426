/*
 * Serves as the base for enemies that have health, a collision sphere and an optional bullet
 * spawner. Both constructors store the two player references and size a hit sphere from the model
 * scale, Update keeps that sphere on the current position, and Draw is skipped once health is at
 * or below zero. Shooting needs the bullet model and bullet list set, through the setters or by a
 * subclass, before canshoot is made true.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Crisis
{
    class Mob : GameObject
    {
        protected BoundingSphere HitSphere;
        protected float HitSphereSize;
        public bool canshoot;
        protected bool canmove;
        protected Model BulletModel;
        protected List<Bullet> BulletListRef;
        protected PlayerShip player1ref;
        protected PlayerShip player2ref;
        public Timer shoottimer;

        public bool IsAlive()
        {
            return health > 0;
        }

        /// <summary>
        /// This initializer runs before either constructor body, so subclasses start at 100 unless
        /// they overwrite it.
        /// </summary>
        protected float health = 100f;

        public Mob(Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Model inModel, float inHitSphereSize, PlayerShip inplayer1ref, PlayerShip inplayer2ref)
            : base(inPosition, inHpr, inScale, inModel, null, ShaderUse.Basic)
        {
            player1ref = inplayer1ref;
            player2ref = inplayer2ref;
            HitSphereSize = inHitSphereSize;
            // The radius scales with the Y scale only: a hit sphere size of 10 on a model scaled 2
            // on Y gives a radius of 20.
            HitSphere = new BoundingSphere(translationmatrix.Translation, HitSphereSize * scale.Y);
        }

        public Mob(Vector3 inPosition, Vector3 inDirection, Vector3 inUp, Vector3 inScale, Model inModel, float inHitSphereSize, PlayerShip inplayer1ref, PlayerShip inplayer2ref)
            : base(inPosition, inDirection, inUp, inScale, inModel, null, ShaderUse.Basic)
        {
            player1ref = inplayer1ref;
            player2ref = inplayer2ref;
            HitSphereSize = inHitSphereSize;
            HitSphere = new BoundingSphere(translationmatrix.Translation, HitSphereSize * scale.Y);
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            // Refreshed after base.Update so the sphere follows this frame's movement and any
            // change in scale.
            HitSphere.Center = translationmatrix.Translation;
            HitSphere.Radius = HitSphereSize * scale.Y;
        }

        public override void Draw(GameTime gameTime, Matrix inView, Matrix inProjection)
        {
            if (IsAlive())
            {
                base.Draw(gameTime, inView, inProjection);
            }
        }

        public BoundingSphere getHitSphere()
        {
            return HitSphere;
        }

        public void SetMove(bool inbool)
        {
            canmove = inbool;
        }

        public float getHP()
        {
            return health;
        }

        public void dmgHP(float amt)
        {
            // Nothing clamps health here, so it can drop below zero; IsAlive still reports false
            // for any value at or under zero.
            health -= amt;
        }

        public void KILL()
        {
            health = 0;
        }

        public void SetShoot(bool inbool)
        {
            canshoot = inbool;
        }

        public void SetBulletModel(Model inBulletmodel)
        {
            BulletModel = inBulletmodel;
        }

        public void SetBulletListRef(List<Bullet> inBulletList)
        {
            BulletListRef = inBulletList;
        }

        /// <summary>
        /// Does nothing while canshoot is false, and throws when it is true but the bullet model or
        /// bullet list is missing.
        /// </summary>
        protected virtual void Shoot(Vector3 PosOffSet)
        {
            if (canshoot)
            {
                if (BulletModel == null)
                {
                    throw new Exception(this + "has no bullet model");
                }
                if (BulletListRef == null)
                {
                    throw new Exception(this + "tried to shoot() but  BulletList Ref is null");
                }
                // The offset is rotated by the mob's rotation matrix, so it is given in the mob's
                // own axes, and the bullet takes the mob's heading.
                MobBullets.Create(position + Vector3.Transform(PosOffSet, rotationmatrix), hpr, Vector3.One,
                    BulletModel, Game1.GameBounds, BulletListRef, 1f);
            }
        }
    }
}
