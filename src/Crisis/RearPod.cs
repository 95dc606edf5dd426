/*
 * Gives the player ship rear gun pods: Create spawns three pods, and each one registers itself in
 * the shared ship list and pod list. Each frame a pod takes the player's position and, while
 * alive, fires a ball through Shoot whenever its timer's counter hits. Pods start with zero
 * health, so they stay inactive until Restore gives them their respawn health.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Crisis
{
    class RearPod : Ship
    {
        float Respawnhealth;
        Timer shoottimer;
        PlayerShip playerref;

        /// <summary>
        /// This constructor is private, so pods are made only through Create, and each pod is added
        /// to both lists as soon as it is built.
        /// </summary>
        private RearPod
            (
            Vector3 inPosition,
            Vector3 inHpr,
            Vector3 inScale,
            Model inModel,
            float inSize,
            List<Ship> inShipList,
            List<RearPod> inPodList,

            Model inBulletModel,
            List<Bullet> inBulletsList,
            float inRespawnhealth,
            PlayerShip inplayer
            )
            : base(inPosition, inHpr, inScale, inModel, inSize)
        {
            inShipList.Add(this);
            inPodList.Add(this);

            canshoot = true;
           BulletModel = inBulletModel;
           BulletListRef = inBulletsList;
           shoottimer = new Timer();
            // Uses a 0.9 interval, which Update checks through HasCounterHit.
            shoottimer.Setup(null,0.9f);
           Respawnhealth = inRespawnhealth;
           playerref = inplayer;
           // The pod starts dead, so Restore must run before its timer advances or it shoots.
           health = 0;
        }

        public static void Create(
            Vector3 inPosition,
            Vector3 inHpr,
            Vector3 inScale,
            Model inModel,
            float inSize,
            List<Ship> inShipList,
            List<RearPod> inPodList,

            Model inBulletModel,
            List<Bullet> inBulletsList,
            float inRespawnhealth,
            PlayerShip inplayer
            )
        {
            // One local variable is reused for all three pods, which stay reachable through the
            // lists the constructor added them to. The offsets put them 800 along z, at x values
            // -400, 0 and 400.
            RearPod pod = new RearPod(inPosition, inHpr, inScale, inModel, inSize, inShipList, inPodList, inBulletModel, inBulletsList, inRespawnhealth, inplayer);
            pod.LocalPosOffSet = new Vector3(-400, 0, 800);

            pod = new RearPod(inPosition, inHpr, inScale, inModel, inSize, inShipList, inPodList, inBulletModel, inBulletsList, inRespawnhealth, inplayer);
            pod.LocalPosOffSet = new Vector3(0, 0, 800);

            pod = new RearPod(inPosition, inHpr, inScale, inModel, inSize, inShipList, inPodList, inBulletModel, inBulletsList, inRespawnhealth, inplayer);
            pod.LocalPosOffSet = new Vector3(400, 0, 800);
        }


        public override void Update(GameTime gameTime)
        {
            // The position is copied every frame, even while the pod is dead, and before
            // base.Update runs.
            position = playerref.TranslationMatrix.Translation;

            if (IsAlive())
            {
                shoottimer.Update(gameTime);
                if (shoottimer.HasCounterHit())
                {
                    Shoot(Vector3.Zero);
                }
            }
            base.Update(gameTime);
        }
        protected override void Shoot(Vector3 PosOffSet)
        {
            if (canshoot == true)
            {
                if (BulletModel == null)
                {
                    throw new Exception(this + "has no bullet model");
                }
                // The ball spawns at the pod's translation plus PosOffSet rotated by the pod's
                // rotation. With the Vector3.Zero that Update passes, that is the pod's own
                // position.
                if (BulletListRef != null)
                {
                    SingleBall.Create(translationmatrix.Translation + Vector3.Transform(PosOffSet, rotationmatrix), hpr, Vector3.One, BulletModel, Game1.GameBounds, BulletListRef, 3f);
                }
                else throw new Exception(this + "tried to shoot() but  BulletList Ref is null");
            }
        }
        /// <summary>
        /// Revives the pod with the health value given at creation.
        /// </summary>
        public void Restore()
        {
            health = Respawnhealth;
        }
    }
}
