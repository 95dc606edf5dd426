/*
 * A game object that can be hit, take damage and fire bullets. A bounding sphere follows the
 * object's translation and scale, and Update refreshes it after the base class rebuilds the
 * matrices. Health decides whether the ship counts as alive and whether it is drawn. Shoot spawns
 * bullets into a list handed in from outside, and it needs both a bullet model and that list to be
 * set first.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Crisis
{
    public class Ship : GameObject
    {
        /// <summary>
        /// The sphere's centre is the translation, including position offsets; its radius is
        /// HitSphereSize scaled by scale.Y.
        /// </summary>
        protected BoundingSphere HitSphere;
        protected float HitSphereSize;

        protected float health = 100;

        protected bool canshoot = false;
        public bool CanShoot
        {
            get { return canshoot; }
            set { canshoot = value; }
        }

        protected bool canmove = false;
        public bool CanMove
        {
            get { return canmove; }
            set { canmove = value; }
        }

        public Timer shoottimer;

        protected Model BulletModel;

        protected List<Bullet> BulletListRef;

        public bool IsAlive()
        {
            return (health > 0);
        }

        public Ship(Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Model inModel, float inHitSphereSize)
            : 
        base(inPosition, inHpr, inScale, inModel)
        {
            this.HitSphereSize = inHitSphereSize;
            // The base constructor has already built translationmatrix. For example, size 5 with
            // scale.Y 2 gives a radius of 10.
            this.HitSphere = new BoundingSphere(this.translationmatrix.Translation, HitSphereSize*scale.Y);
        }

        public Ship(Vector3 inPosition, Vector3 inDirection, Vector3 inUp, Vector3 inScale, Model inModel, float inHitSphereSize)
            :
        base(inPosition, inDirection, inUp, inScale, inModel)
        {
            this.HitSphereSize = inHitSphereSize;
            this.HitSphere = new BoundingSphere(this.translationmatrix.Translation, HitSphereSize * scale.Y);
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            // Runs after base.Update, so the sphere uses this frame's translation; a disabled
            // object keeps its last translation.
            this.HitSphere.Center = translationmatrix.Translation;
            this.HitSphere.Radius = this.HitSphereSize * scale.Y;
        }

        public override void Draw(GameTime gameTime, Matrix inView, Matrix inProjection)
        {
            // A ship with health at or below zero is skipped when drawing.
            if (IsAlive())
            {
                base.Draw(gameTime, inView, inProjection);
            }
        }

        //Getters

        public BoundingSphere getHitSphere() { return HitSphere; }

        //Setters
        public void SetMove(bool inbool) { canmove = inbool; }

        public float getHP() { return health; }
        /// <summary>
        /// Health is not clamped, so damage can drive it below zero; IsAlive still reports false.
        /// </summary>
        public void dmgHP(float amt) { health -= amt; }
        public void KILL() { health = 0; }

        public void SetShoot(bool inbool) { canshoot = inbool; }

        public void SetBulletModel(Model inBulletmodel) { BulletModel = inBulletmodel; }

        /// <summary>
        /// Stores the caller's list itself, so bullets created by Shoot appear in that shared list.
        /// </summary>
        public void SetBulletListRef(List<Bullet> inBulletList) { BulletListRef = inBulletList; }

        protected virtual void Shoot(Vector3 PosOffSet)
        {
            // Does nothing while shooting is off. Otherwise a missing bullet model throws, and so
            // does a missing list.
            if (canshoot)
            {
                if (BulletModel == null)
                {
                    throw(new Exception(this.ToString() + "has no bullet model"));
                }
                else if (BulletListRef != null)
                {
                    // The spawn point is the offset turned by the last built rotation and added to
                    // position; the stored hpr field is passed on as the bullet's angles.
                    SingleBall.Create(position + Vector3.Transform(PosOffSet, rotationmatrix), hpr, Vector3.One, BulletModel, Game1.GameBounds, BulletListRef, 1f);
                }
                else
                {
                    throw(new Exception(this.ToString() + "tried to shoot() but  BulletList Ref is null"));
                }
            }
        }
    }
}
