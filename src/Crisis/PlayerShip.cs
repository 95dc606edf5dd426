/*
 * Drives a player-controlled ship each frame: it reads keyboard keys and both gamepad thumbsticks
 * for one controller index, moves and banks the ship inside a rectangle, fires bullet patterns on
 * a timer, spends and regenerates energy for one of three abilities, and forwards shop navigation
 * to whichever of the two game classes owns it. Update is the hub; while the ship is alive it
 * handles sticks, shop, movement, instructions, shooting, ability and energy regen in that order,
 * and after death it flies a scripted fall that ends by setting the shared static gameEnd flag.
 * SetMovementBound must run before a living ship's first Update or Update throws. SetInput,
 * setBullet, SetAbility, SetShieldAbility and the particle setters supply the remaining parts.
 * Attached equipment ships and the shield are updated and drawn through this ship.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using DPSF;

namespace Crisis
{
    class PlayerShip : Ship
    {
        /// <summary>
        /// Exactly one of game and game2 is set, by whichever constructor ran; every shop and
        /// instructions call below checks both for null and goes to the non-null one.
        /// </summary>
        Game1 game;
        Game2 game2;

        /// <summary>
        /// Stays null until SetInput; while null, Update skips all stick, shop, movement, shooting,
        /// ability and energy handling but still moves the trail particles.
        /// </summary>
        InputState input;

        /// <summary>
        /// RightStickUp and RightStickDown latch a right-stick flick as a single shop step. The Can
        /// flags start false and only become true once the stick has rested inside the dead zone,
        /// so holding the stick gives one step per flick and a stick already tilted at start does
        /// nothing.
        /// </summary>
        bool RightStickUp;
        bool RightStickDown;
        bool CanRightStickUp;
        bool CanRightStickDown;

        /// <summary>
        /// Applied to each stick axis separately: an axis whose magnitude is 0.25 or less counts as
        /// zero.
        /// </summary>
        float StickDeadZone = 0.25f;
        /// <summary>
        /// Energy runs from 0 to MaxEnergy and regenerates at 1 unit per second of game time, so an
        /// empty bar refills in 30 seconds; Teleport costs a flat 10, while SpeedBoost and Shield
        /// drain 10 per second.
        /// </summary>
        float MaxEnergy = 30;
        float energy = 30;
        /// <summary>
        /// World units per second. SpeedBoost raises MoveSpeed to 1.5 times the default (3000) and
        /// RemoveSpeedBoost restores it; Teleport also uses MoveSpeed as its one-off jump distance.
        /// </summary>
        float DefaultMoveSpeed = 2000f;
        float MoveSpeed = 2000f;

        public enum PlayerBullet
        {
            Hail,
            ShockWave,
            DoubleHelix,
        }

        public enum AbilityPower
        {
            Teleport,
            SpeedBoost,
            Shield,
        }

        PlayerIndex controllerIndex;
        /// <summary>
        /// Receives the out value of every CheckInput call; it is never read.
        /// </summary>
        PlayerIndex dummyindex;

        Vector2 leftstickinput;
        Vector2 rightstickinput;

        InputAction moveup;
        InputAction movedown;
        InputAction moveleft;
        InputAction moveright;

        InputAction inputshoot;
        InputAction inputability;

        /// <summary>
        /// Holding ShopDefence or ShopOffence picks which shop is in use that frame, and only while
        /// one of them is held do ShopPrev, ShopNext and ShopBuy act.
        /// </summary>
        InputAction ShopDefence;
        InputAction ShopOffence;
        InputAction ShopPrev;
        InputAction ShopNext;
        InputAction ShopBuy;

        /// <summary>
        /// Recomputed every frame from the held keys and then pushed to the game's shop.
        /// </summary>
        bool isUsingDefence;
        bool isUsingOffence;

        float MaxHealth;

        bool canability = true;
        bool canenergyregen = true;
        bool canshop = true;

        /// <summary>
        /// Left and Right bound the ship's X position, Top and Bottom bound its Z position; the
        /// default Rectangle.Empty makes Update throw.
        /// </summary>
        Rectangle movementbound;

        /// <summary>
        /// Banking angle in degrees, kept within -30 to 30 and changed at 240 degrees per second.
        /// </summary>
        float tilt = 0;

        /// <summary>
        /// Null until setBullet; ShootPlayerBullet throws if it is still null when reached.
        /// </summary>
        PlayerBullet? playerbullet;

        int bulletlevel = 1;

        /// <summary>
        /// Copied onto both equipment ships' CanShoot every frame, so setting CanEquipShoot gates
        /// their firing.
        /// </summary>
        bool canequipshoot = true;

        /// <summary>
        /// Paces automatic firing; setBullet replaces it with a new timer using the given rate.
        /// </summary>
        public Timer shoottimer;

        /// <summary>
        /// Null until SetAbility; with no value, Update skips all ability handling.
        /// </summary>
        AbilityPower? shipability;

        Timer AbilityTimer;

        /// <summary>
        /// True while an ability is running for the current key hold; Update clears it whenever the
        /// ability key is not down, which is what limits Teleport to one jump per press.
        /// </summary>
        bool AbilityActive = false;

        AbilityShield shield;

        public Ship Equipment1;
        public Ship Equipment2;

        /// <summary>
        /// Passed to every bullet pattern when firing.
        /// </summary>
        public int BulletLevel
        {
            get { return bulletlevel; }
            set { bulletlevel = value; }

        }

        public bool CanEquipShoot
        {
            get { return canequipshoot; }
            set { canequipshoot = value; }
        }
        /// <summary>
        /// When false, ability input is ignored entirely: the ability timer still advances, but an
        /// ability already running is neither used nor removed, so a boosted MoveSpeed stays as it
        /// is.
        /// </summary>
        public bool CanAbility
        {
            get { return canability; }
            set { canability = value; }
        }
        /// <summary>
        /// When false, the shop flags and game calls are skipped, so the game keeps whatever shop
        /// state it was last told.
        /// </summary>
        public bool CanShop
        {
            get { return canshop; }
            set { canshop = value; }
        }

        /// <summary>
        /// Static, so shared by every PlayerShip; each constructor resets it to false, and any ship
        /// whose death timer runs out sets it to true.
        /// </summary>
        public static bool gameEnd = false;
        Vector3 rotate = new Vector3(0, 0, 0);
        /// <summary>
        /// Target of the death fall: the centre of Game1.MiddleSector on X and Z, far below on Y.
        /// </summary>
        Vector3 endPosition = new Vector3(Game1.MiddleSector.Center.X, -10000, Game1.MiddleSector.Center.Y);
        Vector3 playerDirection = new Vector3(0, 0, 0);
        /// <summary>
        /// Length of the death sequence; once this much game time has passed while dead, gameEnd is
        /// set.
        /// </summary>
        TimeSpan endtimer = TimeSpan.FromSeconds(4.4);

        /// <summary>
        /// Starts the ship at full health with movement enabled, a shoot timer set up with 0.5 and
        /// an ability timer set up with two nulls. setBullet is the call in this class that turns
        /// canshoot on.
        /// </summary>
        public PlayerShip(Game1 ingame, Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Model inModel, float inSize, float inMaxHealth)
            : base(inPosition, inHpr, inScale, inModel, inSize)
        {
            PlayerShip.gameEnd = false;

            game = ingame;
            MaxHealth = inMaxHealth;
            canmove = true;

            shoottimer = new Timer();
            shoottimer.Setup(null, 0.5f);

            AbilityTimer = new Timer();
            AbilityTimer.Setup(null, null);

            health = inMaxHealth;
        }
        /// <summary>
        /// Same setup as the other constructor, but binds the ship to a Game2 instead of a Game1.
        /// </summary>
        public PlayerShip(Game2 ingame, Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Model inModel, float inSize, float inMaxHealth)
            : base(inPosition, inHpr, inScale, inModel, inSize)
        {
            PlayerShip.gameEnd = false;

            game2 = ingame;
            MaxHealth = inMaxHealth;
            canmove = true;

            shoottimer = new Timer();
            shoottimer.Setup(null, 0.5f);

            AbilityTimer = new Timer();
            AbilityTimer.Setup(null, null);

            health = inMaxHealth;
        }

        /// <summary>
        /// Shield and equipment update first regardless of health. A living ship then runs sticks,
        /// shop, movement and tilt, instructions dismissal, automatic shooting, ability and energy
        /// regen, and its trails follow it; a dead ship kills its equipment and flies its death
        /// path. base.Update runs last in both cases.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            if (shield != null)
            {
                shield.Update(gameTime);
            }
            if (Equipment1 != null)
            {
                Equipment1.CanShoot = canequipshoot;
                Equipment1.Update(gameTime);
            }
            if (Equipment2 != null)
            {
                Equipment2.CanShoot = canequipshoot;
                Equipment2.Update(gameTime);
            }
            if (IsAlive())
            {
                // An unset bound is Rectangle.Empty, so a living ship cannot update before
                // SetMovementBound.
                if (movementbound == Rectangle.Empty)
                {
                    throw new Exception("Warning! no movementbounds");
                }
                if (input != null)
                {
                    // Bounds checks use the hit sphere's centre and radius as captured at the
                    // start of the frame, before any movement this frame.
                    Vector3 pos = HitSphere.Center;
                    float size = HitSphere.Radius;
                    // Stick value is negated, then each axis is dead-zoned: a raw reading of (0.2,
                    // 0.6) becomes (-0.2, -0.6) and then (0, -0.6). Because of the negation, the Y
                    // > 0 and X > 0 checks below fire when the raw stick axis is negative.
                    leftstickinput = -input.CurrentGamePadStates[(int)controllerIndex].ThumbSticks.Left;
                    if (Math.Abs(leftstickinput.X) <= StickDeadZone)
                    {
                        leftstickinput.X = 0;
                    }
                    if (Math.Abs(leftstickinput.Y) <= StickDeadZone)
                    {
                        leftstickinput.Y = 0;
                    }
                    rightstickinput = -input.CurrentGamePadStates[(int)controllerIndex].ThumbSticks.Right;
                    if (Math.Abs(rightstickinput.X) <= StickDeadZone)
                    {
                        rightstickinput.X = 0;
                    }
                    if (Math.Abs(rightstickinput.Y) <= StickDeadZone)
                    {
                        rightstickinput.Y = 0;
                    }
                    // A tilt sets a latch only if its Can flag allows it; returning the stick to
                    // neutral re-arms both directions.
                    if (rightstickinput != Vector2.Zero)
                    {

                        if (rightstickinput.Y > 0f && CanRightStickUp)
                        {
                            RightStickUp = true;
                        }
                        if (rightstickinput.Y < 0f && CanRightStickDown)
                        {
                            RightStickDown = true;
                        }
                    }
                    else
                    {
                        CanRightStickUp = true;
                        CanRightStickDown = true;
                    }
                    // ShopDefence wins if both shop keys are down; with neither held both flags
                    // are false, and the game is told the current flags every frame.
                    if (canshop) //shop
                    {
                        if (ShopDefence.CheckInputDown(input, controllerIndex, out dummyindex))
                        {
                            isUsingDefence = true;
                            isUsingOffence = false;
                        }
                        else if (ShopOffence.CheckInputDown(input, controllerIndex, out dummyindex))
                        {
                            isUsingDefence = false;
                            isUsingOffence = true;
                        }
                        else
                        {
                            isUsingDefence = false;
                            isUsingOffence = false;
                        }
                        if (game != null)
                        {
                            game.ShopUseDefence(controllerIndex, isUsingDefence);
                            game.ShopUseOffence(controllerIndex, isUsingOffence);
                        }
                        if (game2 != null)
                        {
                            game2.ShopUseDefence(controllerIndex, isUsingDefence);
                            game2.ShopUseOffence(controllerIndex, isUsingOffence);
                        }
                        if (isUsingDefence || isUsingOffence)
                        {
                            // Only one of prev, next and buy acts per frame, in that order of
                            // priority. A used right-stick flick clears its latch and disarms that
                            // direction until the stick returns to neutral; a flick latched while
                            // no shop key was held stays set and is used the next time a shop key
                            // is held.
                            if (ShopPrev.CheckInputPress(input, controllerIndex, out dummyindex) || RightStickUp)
                            {
                                RightStickUp = false;
                                CanRightStickUp = false;
                                if (game != null)
                                {
                                    game.ShopPrev(controllerIndex);
                                }
                                if (game2 != null)
                                {
                                    game2.ShopPrev(controllerIndex);
                                }
                            }
                            else if (ShopNext.CheckInputPress(input, controllerIndex, out dummyindex) || RightStickDown)
                            {
                                RightStickDown = false;
                                CanRightStickDown = false;
                                if (game != null)
                                {
                                    game.ShopNext(controllerIndex);
                                }
                                if (game2 != null)
                                {
                                    game2.ShopNext(controllerIndex);
                                }
                            }
                            else if (ShopBuy.CheckInputPress(input, controllerIndex, out dummyindex))
                            {
                                if (game != null)
                                {
                                    game.ShopBuy(controllerIndex);
                                }
                                if (game2 != null)
                                {
                                    game2.ShopBuy(controllerIndex);
                                }
                            }
                        }
                    }
                    // Up takes priority over down and left over right when both of a pair are
                    // held. Each step moves MoveSpeed times the frame time; at 2000 units per
                    // second and 1/60 s that is about 33 units.
                    if (canmove)
                    {
                        if (moveup.CheckInputDown(input, controllerIndex, out dummyindex) || leftstickinput.Y > 0f)
                        {
                            // Moves only while the sphere's top edge is inside the bound; once at
                            // or past it, the position is snapped so the edge sits on the bound,
                            // and tilt is left unchanged on that frame.
                            if (pos.Z - size > movementbound.Top)
                            {
                                GlobalTranslate(Vector3.Forward * MoveSpeed * (float)gameTime.ElapsedGameTime.TotalSeconds);
                                // At 1/60 s per frame tilt changes by 4 degrees, reaching the
                                // 30-degree clamp after about 8 frames.
                                tilt -= 240 * (float)gameTime.ElapsedGameTime.TotalSeconds;
                                tilt = MathHelper.Clamp(tilt, -30, 30);

                            }
                            else
                            {
                                position.Z = movementbound.Top + size;
                            }
                        }
                        else if (movedown.CheckInputDown(input, controllerIndex, out dummyindex) || leftstickinput.Y < 0f)
                        {
                            if (pos.Z + size < movementbound.Bottom)
                            {
                                GlobalTranslate(Vector3.Backward * MoveSpeed * (float)gameTime.ElapsedGameTime.TotalSeconds);
                                tilt += 240 * (float)gameTime.ElapsedGameTime.TotalSeconds;
                                tilt = MathHelper.Clamp(tilt, -30, 30);
                            }
                            else
                            {
                                position.Z = movementbound.Bottom - size;
                            }
                        }
                        else if (Math.Abs(tilt) > 0)
                        {
                            // With no vertical input, tilt eases back toward zero at the same rate
                            // without overshooting: at tilt 2 and a 4-degree step, Min picks 2 and
                            // tilt lands exactly on 0.
                            tilt -= Math.Sign(tilt) * Math.Min(Math.Abs(tilt), 240 * (float)gameTime.ElapsedGameTime.TotalSeconds);
                        }
                        if (moveleft.CheckInputDown(input, controllerIndex, out dummyindex) || leftstickinput.X > 0f)
                        {
                            if (pos.X - size > movementbound.Left)
                            {
                                // Left and right movement use the same bound-and-snap rule but do
                                // not change tilt.
                                GlobalTranslate(Vector3.Left * MoveSpeed * (float)gameTime.ElapsedGameTime.TotalSeconds);
                            }
                            else
                            {
                                position.X = movementbound.Left + size;
                            }
                        }
                        else if (moveright.CheckInputDown(input, controllerIndex, out dummyindex) || leftstickinput.X < 0f)
                        {
                            if (pos.X + size < movementbound.Right)
                            {
                                GlobalTranslate(Vector3.Right * MoveSpeed * (float)gameTime.ElapsedGameTime.TotalSeconds);
                            }
                            else
                            {
                                position.X = movementbound.Right - size;
                            }
                        }
                        // Tilt goes into the second component of the rotation offset as radians;
                        // it is only rewritten while canmove is true.
                        GlobalRotOffset = new Vector3(0, MathHelper.ToRadians(tilt), 0);
                    }
                    // The shoot key only dismisses the instructions screen; firing below needs no
                    // key.
                    if (game != null)
                    {
                        if (game.showinstructions)
                        {
                            if (inputshoot.CheckInputDown(input, controllerIndex, out dummyindex))
                            {
                                game.showinstructions = false;
                            }
                        }
                    }
                    if (game2 != null)
                    {
                        if (game2.showinstructions)
                        {
                            if (inputshoot.CheckInputDown(input, controllerIndex, out dummyindex))
                            {
                                game2.showinstructions = false;
                            }
                        }
                    }
                    // Automatic fire: whenever canshoot is true and the timer reports its counter
                    // hit, the timer is restarted with On and a bullet pattern is fired from the
                    // ship's origin.
                    shoottimer.Update(gameTime);
                    if (canshoot && shoottimer.HasCounterHit())
                    {
                        shoottimer.On();
                        Shoot(Vector3.Zero);
                    }

                    // The ability timer advances every frame, even while canability is false.
                    AbilityTimer.Update(gameTime);
                    if (canability)
                    {
                        if (shipability.HasValue)
                        {
                            if (AbilityTimer.HasCounterHit())
                            {
                                AbilityTimer.Off();
                            }
                            // While the key is down and the timer allows, UseAbility runs each
                            // frame; on any frame the key is up, the ability is removed and
                            // AbilityActive cleared, so a continuous ability lasts only as long as
                            // the key is held.
                            if (inputability.CheckInputDown(input, controllerIndex, out dummyindex))
                            {
                                if (AbilityTimer.HasCounterHit())
                                {
                                    AbilityTimer.On();
                                    UseAbility(gameTime);
                                }
                            }
                            else
                            {
                                RemoveAbility();
                                AbilityActive = false;
                            }
                        }
                    }
                    // Regen runs after the ability, so with regen enabled a held SpeedBoost or
                    // Shield nets -9 energy per second: from a full 30 it lasts about 3.3 seconds.
                    if (canenergyregen)
                    {
                        RegenEnergy(gameTime);
                    }
                }

                //particle follow
                if (PlayerShipTrailParticleSystemLeft != null)
                {
                    // Vector3 times Vector3 multiplies component-wise, so only the X of the facing
                    // direction matters: a direction of (1, 0, 0) gives (-200, 0, 0), and adding
                    // (0, -100, -100) places the left emitter at (-200, -100, -100) from the ship;
                    // the right one differs by +100 on Z instead.
                    PlayerShipTrailParticleSystemLeft.Emitter.PositionData.Position = translationmatrix.Translation + GetDirection() * new Vector3(-200, 0, 0) + new Vector3(0, -100, -100);
                }
                if (PlayerShipTrailParticleSystemRight != null)
                {
                    PlayerShipTrailParticleSystemRight.Emitter.PositionData.Position = translationmatrix.Translation + GetDirection() * new Vector3(-200, 0, 0) + new Vector3(0, -100, 100);
                }
            }
            else
            {
                // Equipment is killed on every frame the ship is dead.
                if (Equipment1 != null)
                {
                    Equipment1.KILL();
                }
                if (Equipment2 != null)
                {
                    Equipment2.KILL();
                }

                // rotate grows by 0.001 on its third component each frame and the whole
                // accumulated value goes to LocalRotate; the facing is then re-aimed at
                // endPosition and the ship moves 750 units per second along its local -Z.
                rotate += new Vector3(0, 0, 0.001f);
                LocalRotate(rotate);
                playerDirection = endPosition - position;
                playerDirection.Normalize();
                SetDirection(playerDirection);
                LocalTranslate(new Vector3(0, 0, -750) * (float)gameTime.ElapsedGameTime.TotalSeconds);

                // playership explode particle
                if (PlayerShipTrailParticleSystemLeft != null)
                {
                    // shipInt 1 or 2, set by EnableRedParticles or EnableBlueParticles, picks the
                    // death particle setup, which is loaded again on every frame while dead; any
                    // other value keeps the trail setup and only changes rate and position.
                    if (shipInt == 1)
                    {
                        PlayerShipTrailParticleSystemLeft.LoadDeathParticleSystem1();
                    }
                    else if (shipInt == 2)
                    {
                        PlayerShipTrailParticleSystemLeft.LoadDeathParticleSystem2();
                    }
                    PlayerShipTrailParticleSystemLeft.Emitter.ParticlesPerSecond = 200f;
                    // Emitters sit 100 units to either side along the ship's local X, rotated into
                    // world space by rotationmatrix.
                    PlayerShipTrailParticleSystemLeft.Emitter.PositionData.Position = (translationmatrix.Translation + Vector3.Transform(new Vector3(-100, 0, 0), rotationmatrix));
                }
                if (PlayerShipTrailParticleSystemRight != null)
                {
                    if (shipInt == 1)
                    {
                        PlayerShipTrailParticleSystemRight.LoadDeathParticleSystem1();
                    }
                    else if (shipInt == 2)
                    {
                        PlayerShipTrailParticleSystemRight.LoadDeathParticleSystem2();
                    }
                    PlayerShipTrailParticleSystemRight.Emitter.ParticlesPerSecond = 200f;
                    PlayerShipTrailParticleSystemRight.Emitter.PositionData.Position = (translationmatrix.Translation + Vector3.Transform(new Vector3(100, 0, 0), rotationmatrix));
                }

                // Counts down only while dead, so gameEnd is set on the first frame at or after
                // 4.4 seconds of death.
                endtimer = endtimer - gameTime.ElapsedGameTime;
                if (endtimer <= TimeSpan.Zero)
                {
                    PlayerShip.gameEnd = true;
                }
            }
            base.Update(gameTime);
        }

        /// <summary>
        /// Draws the shield and equipment before the ship's own model; the model uses the highlight
        /// effect only when that shader is selected, otherwise the basic one.
        /// </summary>
        public override void Draw(GameTime gameTime, Matrix inView, Matrix inProjection)
        {
            if (shield != null)
            {
                shield.Draw(gameTime, inView, inProjection);
            }
            if (Equipment1 != null)
            {
                Equipment1.Draw(gameTime, inView, inProjection);
            }
            if (Equipment2 != null)
            {
                Equipment2.Draw(gameTime, inView, inProjection);
            }
            if (objectmodel != null)
            {
                if (currentshaderuse == ShaderUse.HighLight)
                {
                    DrawModelWithHighLightEffect(objectmodel, worldmatrix, inView, inProjection);
                }
                else //basic
                {
                    DrawBasicModel(objectmodel, worldmatrix, inView, inProjection);
                }
            }
        }

        /// <summary>
        /// PosOffSet is in the ship's local space and is rotated into world space in
        /// ShootPlayerBullet; nothing is fired until a bullet model and target list have been given
        /// through setBullet.
        /// </summary>
        protected void Shoot(Vector3 PosOffSet)
        {
            if (BulletModel != null)
            {
                if (BulletListRef != null)
                {
                    ShootPlayerBullet(PosOffSet);
                }
            }
        }

        public void SetMovementBound(Rectangle inbound)
        {
            movementbound = inbound;
        }

        /// <summary>
        /// Controller One gets W, A, S, D with left Control, left Shift, Q, E, R, F and Tab; every
        /// other index gets the arrow keys with right Control, right Shift, PageUp, PageDown, O, L
        /// and Backspace. The button lists are empty, so a gamepad reaches this ship only through
        /// its thumbsticks.
        /// </summary>
        public void SetInput(PlayerIndex newPlayerIndex, InputState ininput)
        {
            input = ininput;
            controllerIndex = newPlayerIndex;

            if (controllerIndex == PlayerIndex.One)
            {
                moveup = new InputAction(new Buttons[] { }, new Keys[] { Keys.W }, true);
                movedown = new InputAction(new Buttons[] { }, new Keys[] { Keys.S }, true);
                moveleft = new InputAction(new Buttons[] { }, new Keys[] { Keys.A }, true);
                moveright = new InputAction(new Buttons[] { }, new Keys[] { Keys.D }, true);
                inputshoot = new InputAction(new Buttons[] { }, new Keys[] { Keys.LeftControl }, true);
                inputability = new InputAction(new Buttons[] { }, new Keys[] { Keys.LeftShift }, true);
                ShopDefence = new InputAction(new Buttons[] { }, new Keys[] { Keys.Q }, true);
                ShopOffence = new InputAction(new Buttons[] { }, new Keys[] { Keys.E }, true);
                ShopPrev = new InputAction(new Buttons[] { }, new Keys[] { Keys.R }, true);
                ShopNext = new InputAction(new Buttons[] { }, new Keys[] { Keys.F }, true);
                ShopBuy = new InputAction(new Buttons[] { }, new Keys[] { Keys.Tab }, true);
            }
            else
            {
                moveup = new InputAction(new Buttons[] { }, new Keys[] { Keys.Up }, true);
                movedown = new InputAction(new Buttons[] { }, new Keys[] { Keys.Down }, true);
                moveleft = new InputAction(new Buttons[] { }, new Keys[] { Keys.Left }, true);
                moveright = new InputAction(new Buttons[] { }, new Keys[] { Keys.Right }, true);
                inputshoot = new InputAction(new Buttons[] { }, new Keys[] { Keys.RightControl }, true);
                inputability = new InputAction(new Buttons[] { }, new Keys[] { Keys.RightShift }, true);
                ShopDefence = new InputAction(new Buttons[] { }, new Keys[] { Keys.PageUp }, true);
                ShopOffence = new InputAction(new Buttons[] { }, new Keys[] { Keys.PageDown }, true);
                ShopPrev = new InputAction(new Buttons[] { }, new Keys[] { Keys.O }, true);
                ShopNext = new InputAction(new Buttons[] { }, new Keys[] { Keys.L }, true);
                ShopBuy = new InputAction(new Buttons[] { }, new Keys[] { Keys.Back }, true);
            }
        }

        /// <summary>
        /// Turns on automatic fire with the given pattern, the shared list that receives new
        /// bullets, and their model. A fresh shoot timer is made with shootRate in place of the
        /// constructor's 0.5.
        /// </summary>
        public void setBullet(PlayerBullet bullet, List<Bullet> inBulletList, Model inBulletModel, float shootRate)
        {
            canshoot = true;
            playerbullet = bullet;
            BulletListRef = inBulletList;
            BulletModel = inBulletModel;

            shoottimer = new Timer();
            shoottimer.Setup(null, shootRate);
        }

        /// <summary>
        /// The existing ability timer is set up again: Teleport with 0.2 as its second value, the
        /// two continuous abilities with null as in the constructor.
        /// </summary>
        public void SetAbility(AbilityPower ability)
        {
            shipability = ability;

            switch (shipability)
            {
                case AbilityPower.Teleport:
                    AbilityTimer.Setup(null, 0.2f);
                    break;
                case AbilityPower.SpeedBoost:
                    AbilityTimer.Setup(null, null);
                    break;
                case AbilityPower.Shield:
                    AbilityTimer.Setup(null, null);
                    break;
            }

        }

        /// <summary>
        /// Equipment ships are driven by this ship's Update and Draw, and are killed when it dies.
        /// </summary>
        public void setEquipment1(Ship inequipment)
        {
            Equipment1 = inequipment;
        }
        public void setEquipment2(Ship inequipment)
        {
            Equipment2 = inequipment;
        }

        /// <summary>
        /// Each pattern spawns at the ship's position plus the rotated offset, with the ship's hpr,
        /// unit scale, Game1.GameBounds and the bullet level; the float passed differs per pattern
        /// (1, 0.5, 1.5). A null playerbullet falls to the default and throws.
        /// </summary>
        private void ShootPlayerBullet(Vector3 PosOffSet)
        {
            switch (playerbullet)
            {
                case PlayerBullet.DoubleHelix:
                    DoubleHelixPattern.Create(position + Vector3.Transform(PosOffSet, rotationmatrix), hpr, Vector3.One, BulletModel, Game1.GameBounds, BulletListRef, 1f, bulletlevel);
                    break;
                case PlayerBullet.Hail:
                    HailPattern.Create(position + Vector3.Transform(PosOffSet, rotationmatrix), hpr, Vector3.One, BulletModel, Game1.GameBounds, BulletListRef, 0.5f, bulletlevel);
                    break;
                case PlayerBullet.ShockWave:
                    ShockwavePattern.Create(position + Vector3.Transform(PosOffSet, rotationmatrix), hpr, Vector3.One, BulletModel, Game1.GameBounds, BulletListRef, 1.5f, bulletlevel);
                    break;
                default:
                    throw new Exception("player bullet not set");
            }
        }

        /// <summary>
        /// Runs on each frame the ability key is held and the ability timer allows.
        /// </summary>
        private void UseAbility(GameTime gameTime)
        {
            switch(shipability)
            {
                case AbilityPower.Teleport:
                    Teleport();
                    break;
                case AbilityPower.SpeedBoost:
                    SpeedBoost(gameTime);
                    break;
                case AbilityPower.Shield:
                    Shield(gameTime);
                    break;
            }
        }
        
        /// <summary>
        /// Teleport has nothing to undo, so only SpeedBoost and Shield are handled; Update calls
        /// this on every frame the ability key is up.
        /// </summary>
        private void RemoveAbility()
        {
            switch(shipability)
            {
                case AbilityPower.SpeedBoost:
                    RemoveSpeedBoost();
                    break;
                case AbilityPower.Shield:
                    RemoveShield();
                    break;
            }
        }

        /// <summary>
        /// Adds one unit per second of game time. The add can step slightly past MaxEnergy (29.99
        /// plus 0.0167 gives about 30.007); the next call clamps it back, so getEnergy can read
        /// just above 1 for a frame.
        /// </summary>
        private void RegenEnergy(GameTime gametime)
        {
            if (energy < MaxEnergy)
            {
                energy += (float)gametime.ElapsedGameTime.TotalSeconds;
            }
            else
            {
                energy = MaxEnergy;
            }
        }

        /// <summary>
        /// One jump per key press, because AbilityActive stays true until the key is released. With
        /// 10 or more energy it spends 10 and moves a full MoveSpeed for each held direction
        /// independently, so two directions give a diagonal jump; with less, nothing happens and
        /// the next frame retries while the key is held.
        /// </summary>
        private void Teleport()
        {
            if (!AbilityActive)
            {
                if (energy >= 10)
                {
                    AbilityActive = true;
                    energy -= 10;
                    if (moveup.CheckInputDown(input, controllerIndex, out dummyindex) || leftstickinput.Y > 0f)
                    {
                        GlobalTranslate(Vector3.Forward * MoveSpeed);
                    }
                    if (movedown.CheckInputDown(input, controllerIndex, out dummyindex) || leftstickinput.Y < 0f)
                    {
                        GlobalTranslate(Vector3.Backward * MoveSpeed);
                    }
                    if (moveleft.CheckInputDown(input, controllerIndex, out dummyindex) || leftstickinput.X > 0f)
                    {
                        GlobalTranslate(Vector3.Left * MoveSpeed);
                    }
                    if (moveright.CheckInputDown(input, controllerIndex, out dummyindex) || leftstickinput.X < 0f)
                    {
                        GlobalTranslate(Vector3.Right * MoveSpeed);
                    }
                }
            }
        }

        /// <summary>
        /// Starting needs at least 10 energy, but once running the boost continues as long as one
        /// frame's drain (10 times the frame time) is affordable. When it is not, energy is zeroed
        /// and the boost ends; if the key stays held it restarts once energy regenerates back to
        /// 10.
        /// </summary>
        private void SpeedBoost(GameTime gameTime)
        {
            if (!AbilityActive)
            {
                if (energy >= 10)
                {
                    AbilityActive = true;
                }
            }
            if (AbilityActive)
            {
                if (energy >= 10 * (float)gameTime.ElapsedGameTime.TotalSeconds)
                {
                    energy -= 10 * (float)gameTime.ElapsedGameTime.TotalSeconds;
                    MoveSpeed = DefaultMoveSpeed * 1.5f;
                }
                else
                {
                    energy = 0;
                    RemoveAbility();
                    AbilityActive = false;
                }
            }
        }
        
        /// <summary>
        /// Same energy rules as SpeedBoost, but each affordable frame calls shield.Activate. Using
        /// the Shield ability before SetShieldAbility has supplied a shield throws.
        /// </summary>
        private void Shield(GameTime gameTime)
        {
            if (shield == null)
            {
                throw new Exception("No Shield ref but use shield");
            }
            if (!AbilityActive)
            {
                if (energy >= 10)
                {
                    AbilityActive = true;
                }
            }
            if (AbilityActive)
            {
                if (energy >= 10 * (float)gameTime.ElapsedGameTime.TotalSeconds)
                {
                    shield.Activate();
                    energy -= 10 * (float)gameTime.ElapsedGameTime.TotalSeconds;
                }
                else
                {
                    energy = 0;
                    RemoveAbility();
                    AbilityActive = false;
                }
            }
        }
        
        private void RemoveSpeedBoost()
        {
            MoveSpeed = DefaultMoveSpeed;
        }
        /// <summary>
        /// Like Shield, this needs SetShieldAbility to have run; RemoveAbility reaches it on every
        /// frame the ability key is up while Shield is the chosen ability.
        /// </summary>
        private void RemoveShield()
        {
            shield.DeActivate();
        }

        /// <summary>
        /// Creates both trail systems with the first auto-initialize setup, registers them with the
        /// manager and sets shipInt to 1 so death uses the first death particle setup.
        /// </summary>
        public void EnableRedParticles(GraphicsDevice ingraphicsDevice, ContentManager incontent, ParticleSystemManager ParticleManagerref)
        {
            graphicsDevice = ingraphicsDevice;
            content = incontent;

            PlayerShipTrailParticleSystemLeft = new PlayerShipTrailParticleSystem(null);
            PlayerShipTrailParticleSystemLeft.AutoInitialize1(graphicsDevice, content, null);
            PlayerShipTrailParticleSystemRight = new PlayerShipTrailParticleSystem(null);
            PlayerShipTrailParticleSystemRight.AutoInitialize1(graphicsDevice, content, null);
            ParticleManagerref.AddParticleSystem(PlayerShipTrailParticleSystemLeft);
            ParticleManagerref.AddParticleSystem(PlayerShipTrailParticleSystemRight);
            shipInt = 1;
        }

        /// <summary>
        /// Same as EnableRedParticles but with the second setup and shipInt 2.
        /// </summary>
        public void EnableBlueParticles(GraphicsDevice ingraphicsDevice, ContentManager incontent, ParticleSystemManager ParticleManagerref)
        {
            graphicsDevice = ingraphicsDevice;
            content = incontent;

            PlayerShipTrailParticleSystemLeft = new PlayerShipTrailParticleSystem(null);
            PlayerShipTrailParticleSystemLeft.AutoInitialize2(graphicsDevice, content, null);
            PlayerShipTrailParticleSystemRight = new PlayerShipTrailParticleSystem(null);
            PlayerShipTrailParticleSystemRight.AutoInitialize2(graphicsDevice, content, null);
            ParticleManagerref.AddParticleSystem(PlayerShipTrailParticleSystemLeft);
            ParticleManagerref.AddParticleSystem(PlayerShipTrailParticleSystemRight);
            shipInt = 2;
        }

        /// <summary>
        /// Unregisters and nulls both trail systems, which stops trail following and death
        /// particles in Update.
        /// </summary>
        public void DisableParticles(ParticleSystemManager ParticleManagerref)
        {
            ParticleManagerref.RemoveParticleSystem(PlayerShipTrailParticleSystemLeft);
            PlayerShipTrailParticleSystemLeft = null;
            ParticleManagerref.RemoveParticleSystem(PlayerShipTrailParticleSystemRight);
            PlayerShipTrailParticleSystemRight = null;
        }

        /// <summary>
        /// Fraction of health lost: 0 at full health, 1 at zero; with MaxHealth 100 and health 25
        /// it returns 0.75. Health below zero gives more than 1, and a MaxHealth of 0 makes the
        /// float division return NaN or infinity.
        /// </summary>
        public float getCrisis()
        {
            return ((MaxHealth - health) / MaxHealth);
        }
        /// <summary>
        /// Energy as a fraction of MaxEnergy, e.g. 15 of 30 gives 0.5.
        /// </summary>
        public float getEnergy()
        {
            return (energy / MaxEnergy);
        }

        /// <summary>
        /// Empties energy; regeneration then starts again from zero, so a full refill takes 30
        /// seconds.
        /// </summary>
        public void EnergyReset()
        {
            energy = 0;
        }

        /// <summary>
        /// Must be called before the Shield ability is used.
        /// </summary>
        internal void SetShieldAbility(AbilityShield AbilityShield)
        {
            shield = AbilityShield;
        }

        PlayerShipTrailParticleSystem PlayerShipTrailParticleSystemLeft;
        PlayerShipTrailParticleSystem PlayerShipTrailParticleSystemRight;
        HP hpbar;

        /// <summary>
        /// 1 for red and 2 for blue trails; left at 0 if neither Enable method ran.
        /// </summary>
        float shipInt;
    }
}
