/*
 * Renders one frame of the two-player match and binds the shared input state to both players.
 * HandleInput stores the first InputState it receives and hands it to player1 and player2 along
 * with their control indices from PlayerControlIndex. Draw clears the screen and sets opaque 3D
 * render states. It then draws the 3D scene through GameViewport and GameCamera, then the 2D
 * interface, and finally fades toward black during screen transitions or pause.
 * SetupViewportandCamera must run before Draw, because Draw reads the viewport and camera it
 * creates. Each frame the interface works out bar heights from player values and charge widths
 * from each player's money against ShopItemPrice.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace Crisis
{
    internal partial class Game1 : GameScreen
    {
        

        #region Public Functions for Model, Method and Texture Initialization, Input Handling

        /// <summary>
        /// Only the first call with a non-null input does any work. Later calls leave the binding
        /// unchanged, so the players keep reading whatever that first object holds.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            // A null input throws before anything is stored, so this method never sets GameInputs
            // to null.
            if (input == null)
                throw new ArgumentNullException("input");

            // GameInputs also serves as a one-time flag: once it is set, both players stay bound
            // to that same InputState object, and a different object passed later is ignored.
            if (GameInputs == null)
            {
                GameInputs = input;
                // player1 takes the first entry of PlayerControlIndex and player2 the second; both
                // read from the single shared GameInputs object.
                player1.SetInput(PlayerControlIndex[0], GameInputs);
                player2.SetInput(PlayerControlIndex[1], GameInputs);
            }
        }


        #endregion


        #region Draw


        /// <summary>
        /// Our custom method for drawing the game screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {

            // Render states are reset every frame because the previous frame's SpriteBatch passes
            // leave their own blend, depth and sampler states behind. Opaque blending with the
            // default depth buffer lets the 3D models hide one another by depth.
            graphicsDevice.Clear(Color.Black);
            graphicsDevice.BlendState = BlendState.Opaque;
            graphicsDevice.DepthStencilState = DepthStencilState.Default;
            // LinearClamp on sampler 0 filters textures bilinearly and clamps texture coordinates
            // at the edges instead of wrapping them.
            graphicsDevice.SamplerStates[0] = SamplerState.LinearClamp;


            //Draw the main game scene and ui for each viewport
            DrawGameScene(gameTime, GameViewport, GameCamera.View, GameCamera.Projection, 0);
            // The UI is drawn after the scene so the 2D overlay sits on top of the 3D models.
            DrawGameUI(spriteBatch, gameTime);

            //finally draw the entire screen black if we are transitioning
            spriteBatch.Begin();
            spriteBatch.End();
            // The fade runs only while the screen is transitioning or the pause overlay is partly
            // visible; otherwise the back buffer is left as drawn.
            if (TransitionPosition > 0 || pauseAlpha > 0)
            {
                // Lerp blends the transition fade toward full black by half of pauseAlpha. When
                // fully on screen (TransitionAlpha 1) with pauseAlpha 1, Lerp(0, 1, 0.5) gives
                // 0.5, a half-dark screen. With pauseAlpha 0 the result is just 1 -
                // TransitionAlpha.
                float alpha = MathHelper.Lerp(1f - TransitionAlpha, 1f, pauseAlpha / 2);
                ScreenManager.FadeBackBufferToBlack(alpha);
            }
        }


        /// <summary>
        /// Builds the full-screen viewport and the fixed camera; it must be called before Draw,
        /// which uses both GameViewport and GameCamera.
        /// </summary>
        private void SetupViewportandCamera()
        {
            // The viewport copies the device viewport size at the moment of the call, so a later
            // size change shows up only after this method runs again.
            GameViewport = new Viewport()
            {
                MinDepth = 0,
                MaxDepth = 1,
                X = 0,
                Y = 0,
                Width = graphicsDevice.Viewport.Width,
                Height = graphicsDevice.Viewport.Height,
            };



            // The camera is placed at a fixed world position, with its rotation angles written in
            // degrees and converted to radians; nothing in this file moves it afterwards.
            GameCamera = new BasicCamera((new Vector3(5000, 7543f, 2812.5f)),
                new Vector3(MathHelper.ToRadians(180), MathHelper.ToRadians(-90f), 0));
            // With near and far planes at 1000 and 30000, anything closer than 1000 units or
            // farther than 30000 units from the camera is clipped.
            GameCamera.NearPlaneDistance = 1000f;
            GameCamera.FarPlaneDistance = 30000f;
            // AspectRatio is read from GameViewport, so the viewport has to be built first, as it
            // is above.
            GameCamera.AspectRatio = GameViewport.AspectRatio;
        }

        /// <summary>
        /// Draws every world object through the given viewport and matrices, then restores the
        /// previous device viewport so later drawing is not confined to this one.
        /// </summary>
        private void DrawGameScene(GameTime gameTime, Viewport viewport, Matrix view, Matrix projection, int viewportIndex)
        {
            //save the current viewport
            Viewport oldv = graphicsDevice.Viewport;
            //set the current viewport
            graphicsDevice.Viewport = viewport;

            //draw game objects
            
            gamefloor.Draw(gameTime, view, projection);
            // Draw order here is floor, players, player bullets, shields, NPC ships, NPC bullets,
            // mobs, mob bullets, and particles last.
            player1.Draw(gameTime, view, projection);
            player2.Draw(gameTime, view, projection);


            // Bullets are kept in separate lists per player and per kind (plain, piercing, homing,
            // cancel); all of them use the same Draw call with this frame's matrices.
            foreach (Bullet bullet in AllPlayer1Bullets)
            {
                bullet.Draw(gameTime, view, projection);
            }

            foreach (Bullet bullet in AllPlayer2Bullets)
            {
                bullet.Draw(gameTime, view, projection);
            }


            foreach (Bullet bullet in AllPlayer1PiercingBullets)
            {
                bullet.Draw(gameTime, view, projection);
            }

            foreach (Bullet bullet in AllPlayer1HomingBullets)
            {
                bullet.Draw(gameTime, view, projection);
            }

            // For cancel bullets, the hit sphere is read after drawing, and the hit box is read
            // only when getHitSphere returns no value.
            foreach (Bullet bullet in AllPlayer1CancelBullets)
            {
                bullet.Draw(gameTime, view, projection);
                BoundingSphere? hitSphere = bullet.getHitSphere();
                if (!hitSphere.HasValue)
                {
                    BoundingBox? hitBox = bullet.getHitBox();
                }
            }

            foreach (Bullet bullet in AllPlayer2PiercingBullets)
            {
                bullet.Draw(gameTime, view, projection);
                
            }

            foreach (Bullet bullet in AllPlayer2HomingBullets)
            {
                bullet.Draw(gameTime, view, projection);
            }

            foreach (Bullet bullet in AllPlayer2CancelBullets)
            {
                bullet.Draw(gameTime, view, projection);
                BoundingSphere? hitSphere = bullet.getHitSphere();
                if (!hitSphere.HasValue)
                {
                    BoundingBox? hitBox = bullet.getHitBox();
                }
            }

            // Shields of both players are drawn after all player bullets.
            foreach (Shield shield in AllPlayer1Shields)
            {
                shield.Draw(gameTime, view, projection);
            }

            foreach (Shield shield in AllPlayer2Shields)
            {
                shield.Draw(gameTime, view, projection);
            }


            // Each player's NPC ships are drawn from that player's own list, followed by the NPC
            // bullet lists below.
            foreach (Ship s in AllPlayer1NPCShips)
            {
                s.Draw(gameTime, view, projection);
            }
            foreach (Ship s in AllPlayer2NPCShips)
            {
                s.Draw(gameTime, view, projection);
            }





            foreach (Bullet bullet in AllPlayer1NPCBullets)
            {
                bullet.Draw(gameTime, view, projection);
            }
            foreach (Bullet bullet in AllPlayer2NPCBullets)
            {
                bullet.Draw(gameTime, view, projection);
            }

            // Mob5 is a separate collection from AllMobs and is drawn right after it, before the
            // mob bullets.
            foreach (Mob m in AllMobs)
            {
                m.Draw(gameTime, view, projection);
            }

            foreach (Mob m in Mob5)
            {
                m.Draw(gameTime, view, projection);
            }

            foreach (Bullet bullet in AllMobsBullets)
            {
                bullet.Draw(gameTime, view, projection);
            }


            //draw particles effects
            ParticleManager.SetWorldViewProjectionMatricesForAllParticleSystems(Matrix.Identity, GameCamera.View,
                GameCamera.Projection);
            // Particles are drawn after every model. They use GameCamera's matrices and position
            // rather than the view and projection parameters, so they line up with the models only
            // while the caller passes GameCamera's matrices, as Draw does.
            ParticleManager.SetCameraPositionForAllParticleSystems(GameCamera.Position);
            ParticleManager.DrawAllParticleSystems();


            //restore the viewport
            graphicsDevice.Viewport = oldv;
        }

        /// <summary>
        /// Draws the 2D interface in one SpriteBatch pass scaled by ScreenManager.SpriteBatchScale.
        /// Immediate sort mode issues each draw in call order, so later calls paint over earlier
        /// ones; this is how frames sit over bars and text sits over charge fills.
        /// </summary>
        private void DrawGameUI(SpriteBatch spriteBatch, GameTime gameTime)
        {
            //Draw GUIs

            spriteBatch.Begin(SpriteSortMode.Immediate, null, null, null, null, null, ScreenManager.SpriteBatchScale);

            // HP bar objects are drawn first, so the base UI texture and everything after it cover
            // them where they overlap.
            foreach (HP h in ALLHPBAR)
            {
                h.Draw(spriteBatch);
            }

            spriteBatch.Draw(BaseUITex, BaseUIRect, Color.White);
            spriteBatch.Draw(P1LevelText, P1LevelTextRect, Color.White);
            spriteBatch.Draw(P2LevelText, P2LevelTextRect, Color.White);

            // Bar height is the texture height times the value clamped to 0..1, and Y = 578 +
            // texture height - bar height keeps the bottom edge fixed so the bar grows upward.
            // With a 100-pixel texture and a value of 0.3, height is 30 and Y is 648. P1's bar
            // reads player2.getCrisis() and P2's bar reads player1's.
            P1HPBarRect.Height = (int)(HPBarTex.Height * MathHelper.Clamp(player2.getCrisis(), 0.0f, 1.0f));
            P1HPBarRect.Y = 578 + HPBarTex.Height - P1HPBarRect.Height;
            P2HPBarRect.Height = (int)(HPBarTex.Height * MathHelper.Clamp(player1.getCrisis(), 0.0f, 1.0f));
            P2HPBarRect.Y = 578 + HPBarTex.Height - P2HPBarRect.Height;


            //Drawing
            spriteBatch.Draw(HPBarTex, P1HPBarRect, Color.White);
            spriteBatch.Draw(HPBarTex, P2HPBarRect, Color.White);
            // Frames are drawn after the bars so they lie over the fill.
            spriteBatch.Draw(HPFrameTex, P1HPFrameRect, Color.White);
            spriteBatch.Draw(HPFrameTex, P2HPFrameRect, Color.White);


            // Mana bar height follows getEnergy() directly, with the bottom edge held at 578 +
            // ManaBarTex.Height, the same layout as the HP bars.
            P1ManaBarRect.Height = (int)(ManaBarTex.Height * player1.getEnergy());
            P1ManaBarRect.Y = 578 + ManaBarTex.Height - P1ManaBarRect.Height;
            P2ManaBarRect.Height = (int)(ManaBarTex.Height * player2.getEnergy());
            P2ManaBarRect.Y = 578 + ManaBarTex.Height - P2ManaBarRect.Height;




            spriteBatch.Draw(ManaBarTex, P1ManaBarRect, Color.White);
            spriteBatch.Draw(ManaBarTex, P2ManaBarRect, Color.White);
            spriteBatch.Draw(ManaFrameTex, P1ManaFrameRect, Color.White);
            spriteBatch.Draw(ManaFrameTex, P2ManaFrameRect, Color.White);


            // P1's selection highlight is drawn before the shop panels, so item textures cover it
            // where they overlap.
            spriteBatch.Draw(ShopItemHighLightTex, P1ShopSelectRect, Color.White);




            //P1 Shop

            if (!isP1UsingOffence)
            {

                // The defence panel shows whenever P1 is not in offence mode, and the offence
                // panel below shows whenever P1 is not in defence mode. With neither flag set,
                // both panels show; the enlarged item view appears only for the active mode.
                spriteBatch.Draw(DefenceTex, P1DefenceRect, Color.White);

                spriteBatch.Draw(P1ShopItem1BgTex, P1ShopItem1Rect, Color.White);
                spriteBatch.Draw(P1ShopItem2BgTex, P1ShopItem2Rect, Color.White);
                spriteBatch.Draw(P1ShopItem3BgTex, P1ShopItem3Rect, Color.White);





                // Charge fill width is the item rectangle width times money over price, clamped to
                // 0..1 and anchored at the left edge. A ratio of 0.25 fills a quarter of the
                // width, and any amount at or above the price fills it completely.
                spriteBatch.Draw(P1ShopItem1ChargeTex, new Rectangle(P1ShopItem1Rect.X, P1ShopItem1Rect.Y,
                    (int)(P1ShopItem1Rect.Width * MathHelper.Clamp(Player1Money / ShopItemPrice[ShopItemList.FrontDrone], 0f, 1f)),
                     P1ShopItem1Rect.Height), Color.White);
                spriteBatch.Draw(P1ShopItem2ChargeTex, new Rectangle(P1ShopItem2Rect.X, P1ShopItem2Rect.Y,
                    (int)(P1ShopItem2Rect.Width * MathHelper.Clamp(Player1Money / ShopItemPrice[ShopItemList.CircleDrone], 0f, 1f)),
                     P1ShopItem2Rect.Height), Color.White);
                spriteBatch.Draw(P1ShopItem3ChargeTex, new Rectangle(P1ShopItem3Rect.X, P1ShopItem3Rect.Y,
                    (int)(P1ShopItem3Rect.Width * MathHelper.Clamp(Player1Money / ShopItemPrice[ShopItemList.TriangleDrone], 0f, 1f)),
                     P1ShopItem3Rect.Height), Color.White);



                // Item text is drawn after the charge fills so the labels stay readable over them.
                spriteBatch.Draw(P1ShopItem1TextTex, P1ShopItem1Rect, Color.White);
                spriteBatch.Draw(P1ShopItem2TextTex, P1ShopItem2Rect, Color.White);
                spriteBatch.Draw(P1ShopItem3TextTex, P1ShopItem3Rect, Color.White);


                // In defence mode the enlarged view is layered as base, button, a charge fill for
                // the selected item, and then the item texture on top.
                if (isP1UsingDefence)
                {
                    spriteBatch.Draw(ShopItemBigBaseTex, P1BigDefenceRect, Color.White);
                    spriteBatch.Draw(ShopItemBigButtonTex, P1BigDefenceButtonRect, Color.White);

                    // Only the three defence items have a case here; any other P1currentshopitem
                    // value draws no enlarged charge, though the base, button and item texture
                    // still appear.
                    switch (P1currentshopitem)
                    {
                        case ShopItemList.FrontDrone:
                            spriteBatch.Draw(ShopItemBigChargeSelectTex, new Rectangle(P1BigDefenceRect.X, P1BigDefenceRect.Y,
                    (int)(P1BigDefenceRect.Width * MathHelper.Clamp(Player1Money / ShopItemPrice[ShopItemList.FrontDrone], 0f, 1f)),
                     P1BigDefenceRect.Height), Color.White);
                            break;
                        case ShopItemList.CircleDrone:
                            spriteBatch.Draw(ShopItemBigChargeSelectTex, new Rectangle(P1BigDefenceRect.X, P1BigDefenceRect.Y,
                    (int)(P1BigDefenceRect.Width * MathHelper.Clamp(Player1Money / ShopItemPrice[ShopItemList.CircleDrone], 0f, 1f)),
                     P1BigDefenceRect.Height), Color.White);
                            break;
                        case ShopItemList.TriangleDrone:
                            spriteBatch.Draw(ShopItemBigChargeSelectTex, new Rectangle(P1BigDefenceRect.X, P1BigDefenceRect.Y,
                    (int)(P1BigDefenceRect.Width * MathHelper.Clamp(Player1Money / ShopItemPrice[ShopItemList.TriangleDrone], 0f, 1f)),
                     P1BigDefenceRect.Height), Color.White);
                            break;
                    }

                    spriteBatch.Draw(P1BigShopItemTex, P1BigDefenceRect, Color.White);
                }


            }

            if (!isP1UsingDefence)
            {
                // The offence panel uses the same layering as the defence panel: label,
                // backgrounds, charge fills, then text.
                spriteBatch.Draw(OffenceTex, P1OffenceRect, Color.White);

                spriteBatch.Draw(P1ShopItem4BgTex, P1ShopItem4Rect, Color.White);
                spriteBatch.Draw(P1ShopItem5BgTex, P1ShopItem5Rect, Color.White);
                spriteBatch.Draw(P1ShopItem6BgTex, P1ShopItem6Rect, Color.White);

                Rectangle P1item4chargerect = new Rectangle(P1ShopItem4Rect.X, P1ShopItem4Rect.Y,
                   (int)(P1ShopItem4Rect.Width * MathHelper.Clamp(Player1Money / ShopItemPrice[ShopItemList.FrontTower], 0f, 1f)),
                    P1ShopItem4Rect.Height);
                // Offence charges grow from the right, because X shifts by
                // ShopItemChargeBaseTex.Width minus the fill width. For a 200-pixel texture and a
                // 50-pixel fill, X moves 150 to the right, so the fill covers the rightmost 50
                // pixels when the item rectangle is as wide as that texture.
                P1item4chargerect.X += (ShopItemChargeBaseTex.Width - P1item4chargerect.Width);

                Rectangle P1item5chargerect = new Rectangle(P1ShopItem5Rect.X, P1ShopItem5Rect.Y,
                  (int)(P1ShopItem5Rect.Width * MathHelper.Clamp(Player1Money / ShopItemPrice[ShopItemList.RearPod], 0f, 1f)),
                   P1ShopItem5Rect.Height);
                P1item5chargerect.X += (ShopItemChargeBaseTex.Width - P1item5chargerect.Width);

                Rectangle P1item6chargerect = new Rectangle(P1ShopItem6Rect.X, P1ShopItem6Rect.Y,
                 (int)(P1ShopItem6Rect.Width * MathHelper.Clamp(Player1Money / ShopItemPrice[ShopItemList.BackTower], 0f, 1f)),
                  P1ShopItem6Rect.Height);
                P1item6chargerect.X += (ShopItemChargeBaseTex.Width - P1item6chargerect.Width);




                //draw the charge gradually
                spriteBatch.Draw(P1ShopItem4ChargeTex, P1item4chargerect, Color.White);

                spriteBatch.Draw(P1ShopItem5ChargeTex, P1item5chargerect, Color.White);

                spriteBatch.Draw(P1ShopItem6ChargeTex, P1item6chargerect, Color.White);

                spriteBatch.Draw(P1ShopItem4TextTex, P1ShopItem4Rect, Color.White);
                spriteBatch.Draw(P1ShopItem5TextTex, P1ShopItem5Rect, Color.White);
                spriteBatch.Draw(P1ShopItem6TextTex, P1ShopItem6Rect, Color.White);


                // The enlarged offence view is drawn only while P1 is in offence mode, with the
                // same layering as the defence view.
                if (isP1UsingOffence)
                {
                    spriteBatch.Draw(ShopItemBigBaseTex, P1BigOffenceRect, Color.White);
                    spriteBatch.Draw(ShopItemBigButtonTex, P1BigOffenceButtonRect, Color.White);

                    switch (P1currentshopitem)
                    {
                        case ShopItemList.FrontTower:
                            Rectangle p1chargerect = new Rectangle(P1BigOffenceRect.X, P1BigOffenceRect.Y,
                       (int)(P1BigOffenceRect.Width * MathHelper.Clamp(Player1Money / ShopItemPrice[ShopItemList.FrontTower], 0f, 1f)),
                        P1BigOffenceRect.Height);
                            // This fill is right-aligned like the small charges, but measured
                            // against P1BigOffenceRect's own width, so it always ends at that
                            // rectangle's right edge.
                            p1chargerect.X += (P1BigOffenceRect.Width - p1chargerect.Width);

                            spriteBatch.Draw(ShopItemBigChargeSelectTex2, p1chargerect, Color.White);
                            break;
                        case ShopItemList.RearPod:
                            Rectangle p1chargerect2 = new Rectangle(P1BigOffenceRect.X, P1BigOffenceRect.Y,
    (int)(P1BigOffenceRect.Width * MathHelper.Clamp(Player1Money / ShopItemPrice[ShopItemList.RearPod], 0f, 1f)),
     P1BigOffenceRect.Height);
                            p1chargerect2.X += (P1BigOffenceRect.Width - p1chargerect2.Width);

                            spriteBatch.Draw(ShopItemBigChargeSelectTex2, p1chargerect2, Color.White);
                            break;
                        case ShopItemList.BackTower:
                            Rectangle p1chargerect3 = new Rectangle(P1BigOffenceRect.X, P1BigOffenceRect.Y,
(int)(P1BigOffenceRect.Width * MathHelper.Clamp(Player1Money / ShopItemPrice[ShopItemList.BackTower], 0f, 1f)),
P1BigOffenceRect.Height);
                            p1chargerect3.X += (P1BigOffenceRect.Width - p1chargerect3.Width);

                            spriteBatch.Draw(ShopItemBigChargeSelectTex2, p1chargerect3, Color.White);
                            break;
                    }

                    // The item texture is drawn last so it lies over the enlarged charge fill.
                    spriteBatch.Draw(P1BigShopItemTex, P1BigOffenceRect, Color.White);

                }


            }





            //P2 Shop
            spriteBatch.Draw(ShopItemHighLightTex, P2ShopSelectRect, Color.White);


            // P2's shop follows P1's layout and mode rules, using Player2Money, the P2 rectangles
            // and textures, and P2currentshopitem.
            if (!isP2UsingOffence)
            {

                spriteBatch.Draw(DefenceTex, P2DefenceRect, Color.White);

                spriteBatch.Draw(P2ShopItem1BgTex, P2ShopItem1Rect, Color.White);
                spriteBatch.Draw(P2ShopItem2BgTex, P2ShopItem2Rect, Color.White);
                spriteBatch.Draw(P2ShopItem3BgTex, P2ShopItem3Rect, Color.White);





                // These are the same left-anchored money-to-price fills as P1's defence charges,
                // clamped so a full price fills the whole rectangle.
                spriteBatch.Draw(P2ShopItem1ChargeTex, new Rectangle(P2ShopItem1Rect.X, P2ShopItem1Rect.Y,
                    (int)(P2ShopItem1Rect.Width * MathHelper.Clamp(Player2Money / ShopItemPrice[ShopItemList.FrontDrone], 0f, 1f)),
                     P2ShopItem1Rect.Height), Color.White);
                spriteBatch.Draw(P2ShopItem2ChargeTex, new Rectangle(P2ShopItem2Rect.X, P2ShopItem2Rect.Y,
                    (int)(P2ShopItem2Rect.Width * MathHelper.Clamp(Player2Money / ShopItemPrice[ShopItemList.CircleDrone], 0f, 1f)),
                     P2ShopItem2Rect.Height), Color.White);
                spriteBatch.Draw(P2ShopItem3ChargeTex, new Rectangle(P2ShopItem3Rect.X, P2ShopItem3Rect.Y,
                      (int)(P2ShopItem3Rect.Width * MathHelper.Clamp(Player2Money / ShopItemPrice[ShopItemList.TriangleDrone], 0f, 1f)),
                         P2ShopItem3Rect.Height), Color.White);



                spriteBatch.Draw(P2ShopItem1TextTex, P2ShopItem1Rect, Color.White);
                spriteBatch.Draw(P2ShopItem2TextTex, P2ShopItem2Rect, Color.White);
                spriteBatch.Draw(P2ShopItem3TextTex, P2ShopItem3Rect, Color.White);


                if (isP2UsingDefence)
                {
                    spriteBatch.Draw(ShopItemBigBaseTex, P2BigDefenceRect, Color.White);
                    spriteBatch.Draw(ShopItemBigButtonTex, P2BigDefenceButtonRect, Color.White);

                    // Selections that are not defence items draw no enlarged charge here.
                    switch (P2currentshopitem)
                    {
                        case ShopItemList.FrontDrone:
                            spriteBatch.Draw(ShopItemBigChargeSelectTex, new Rectangle(P2BigDefenceRect.X, P2BigDefenceRect.Y,
                    (int)(P2BigDefenceRect.Width * MathHelper.Clamp(Player2Money / ShopItemPrice[ShopItemList.FrontDrone], 0f, 1f)),
                     P2BigDefenceRect.Height), Color.White);
                            break;
                        case ShopItemList.CircleDrone:
                            spriteBatch.Draw(ShopItemBigChargeSelectTex, new Rectangle(P2BigDefenceRect.X, P2BigDefenceRect.Y,
                    (int)(P2BigDefenceRect.Width * MathHelper.Clamp(Player2Money / ShopItemPrice[ShopItemList.CircleDrone], 0f, 1f)),
                     P2BigDefenceRect.Height), Color.White);
                            break;
                        case ShopItemList.TriangleDrone:
                            spriteBatch.Draw(ShopItemBigChargeSelectTex, new Rectangle(P2BigDefenceRect.X, P2BigDefenceRect.Y,
                    (int)(P2BigDefenceRect.Width * MathHelper.Clamp(Player2Money / ShopItemPrice[ShopItemList.TriangleDrone], 0f, 1f)),
                     P2BigDefenceRect.Height), Color.White);
                            break;
                    }

                    spriteBatch.Draw(P2BigShopItemTex, P2BigDefenceRect, Color.White);
                }


            }

            if (!isP2UsingDefence)
            {
                spriteBatch.Draw(OffenceTex, P2OffenceRect, Color.White);

                spriteBatch.Draw(P2ShopItem4BgTex, P2ShopItem4Rect, Color.White);
                spriteBatch.Draw(P2ShopItem5BgTex, P2ShopItem5Rect, Color.White);
                spriteBatch.Draw(P2ShopItem6BgTex, P2ShopItem6Rect, Color.White);

                Rectangle P2item4chargerect = new Rectangle(P2ShopItem4Rect.X, P2ShopItem4Rect.Y,
                   (int)(P2ShopItem4Rect.Width * MathHelper.Clamp(Player2Money / ShopItemPrice[ShopItemList.FrontTower], 0f, 1f)),
                    P2ShopItem4Rect.Height);
                // These fills are right-anchored by ShopItemChargeBaseTex.Width, as for P1's
                // offence items.
                P2item4chargerect.X += (ShopItemChargeBaseTex.Width - P2item4chargerect.Width);

                Rectangle P2item5chargerect = new Rectangle(P2ShopItem5Rect.X, P2ShopItem5Rect.Y,
                  (int)(P2ShopItem5Rect.Width * MathHelper.Clamp(Player2Money / ShopItemPrice[ShopItemList.RearPod], 0f, 1f)),
                   P2ShopItem5Rect.Height);
                P2item5chargerect.X += (ShopItemChargeBaseTex.Width - P2item5chargerect.Width);

                Rectangle P2item6chargerect = new Rectangle(P2ShopItem6Rect.X, P2ShopItem6Rect.Y,
                 (int)(P2ShopItem6Rect.Width * MathHelper.Clamp(Player2Money / ShopItemPrice[ShopItemList.BackTower], 0f, 1f)),
                  P2ShopItem6Rect.Height);
                P2item6chargerect.X += (ShopItemChargeBaseTex.Width - P2item6chargerect.Width);




                //draw the charge gradually
                spriteBatch.Draw(P2ShopItem4ChargeTex, P2item4chargerect, Color.White);

                spriteBatch.Draw(P2ShopItem5ChargeTex, P2item5chargerect, Color.White);

                spriteBatch.Draw(P2ShopItem6ChargeTex, P2item6chargerect, Color.White);

                spriteBatch.Draw(P2ShopItem4TextTex, P2ShopItem4Rect, Color.White);
                spriteBatch.Draw(P2ShopItem5TextTex, P2ShopItem5Rect, Color.White);
                spriteBatch.Draw(P2ShopItem6TextTex, P2ShopItem6Rect, Color.White);


                if (isP2UsingOffence)
                {
                    spriteBatch.Draw(ShopItemBigBaseTex, P2BigOffenceRect, Color.White);
                    spriteBatch.Draw(ShopItemBigButtonTex, P2BigOffenceButtonRect, Color.White);

                    switch (P2currentshopitem)
                    {
                        case ShopItemList.FrontTower:
                            Rectangle p2chargerect = new Rectangle(P2BigOffenceRect.X, P2BigOffenceRect.Y,
                       (int)(P2BigOffenceRect.Width * MathHelper.Clamp(Player2Money / ShopItemPrice[ShopItemList.FrontTower], 0f, 1f)),
                        P2BigOffenceRect.Height);
                            // The fill is shifted so its right edge meets P2BigOffenceRect's right
                            // edge.
                            p2chargerect.X += (P2BigOffenceRect.Width - p2chargerect.Width);

                            spriteBatch.Draw(ShopItemBigChargeSelectTex2, p2chargerect, Color.White);
                            break;
                        case ShopItemList.RearPod:
                            Rectangle p2chargerect2 = new Rectangle(P2BigOffenceRect.X, P2BigOffenceRect.Y,
    (int)(P2BigOffenceRect.Width * MathHelper.Clamp(Player2Money / ShopItemPrice[ShopItemList.RearPod], 0f, 1f)),
     P2BigOffenceRect.Height);
                            p2chargerect2.X += (P2BigOffenceRect.Width - p2chargerect2.Width);

                            spriteBatch.Draw(ShopItemBigChargeSelectTex2, p2chargerect2, Color.White);
                            break;
                        case ShopItemList.BackTower:
                            Rectangle p2chargerect3 = new Rectangle(P2BigOffenceRect.X, P2BigOffenceRect.Y,
(int)(P2BigOffenceRect.Width * MathHelper.Clamp(Player2Money / ShopItemPrice[ShopItemList.BackTower], 0f, 1f)),
P2BigOffenceRect.Height);
                            p2chargerect3.X += (P2BigOffenceRect.Width - p2chargerect3.Width);

                            spriteBatch.Draw(ShopItemBigChargeSelectTex2, p2chargerect3, Color.White);
                            break;
                    }

                    spriteBatch.Draw(P2BigShopItemTex, P2BigOffenceRect, Color.White);

                }


            }

            // The instructions take priority over the countdown: while showinstructions is set, no
            // countdown number is drawn.
            if (showinstructions)
            {
                // The texture is centered on the point (640, 360) and raised 55 pixels; Width / 2
                // and Height / 2 are integer divisions.
                spriteBatch.Draw(instructiontex, new Vector2(640 - instructiontex.Width / 2, 360 - (instructiontex.Height / 2) - 55f), Color.White);
            }
            else if (startgametimer > TimeSpan.Zero)
            {
                // Seconds + 1 makes the display count 5 down to 1 instead of 4 down to 0. With 2.4 s
                // remaining, Seconds is 2 and "3" is shown. Only the Seconds component is used, so
                // times of a minute or more would wrap.
                spriteBatch.DrawString(ScreenManager.Font, "" + (startgametimer.Seconds + 1), new Vector2(640 - 19, 360 - (ScreenManager.Font.LineSpacing * 2.5f) / 2 - 60), Color.White, 0f, Vector2.Zero, 2.5f, SpriteEffects.None, 0);


            }




            
            // End closes the pass opened at the top of the method, so every UI draw must come
            // before it.
            spriteBatch.End();
        }
        #endregion
    }

    
}
