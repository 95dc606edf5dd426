/*
 * Renders one frame of a two-player match and wires up its input. Draw clears the screen and
 * resets the 3D render states. It then draws the world through a fixed top-down camera, overlays
 * the 2D HUD and each player's shop panels, and fades to black while the screen is transitioning
 * or paused. GameViewport and GameCamera, which SetupViewportandCamera builds, are read on every
 * Draw. HandleInput only matters on its first call, when it binds the shared input state to both
 * players. The HUD code reads player, money and shop-selection state and only draws it; nothing
 * here changes that state.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using DPSF;
namespace Crisis 
{  
    partial class Game2 : GameScreen//game must start at 720 px height base to position UI
    {
        /// <summary>
        /// Only the first call does any work. Once GameInputs is set, later calls leave it and both
        /// players' input bindings unchanged, so any other InputState passed in afterwards is
        /// ignored.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            // The null check runs before anything is stored, so a null input throws and can never
            // become the saved GameInputs.
            if (input == null)
                throw new ArgumentNullException("input");
            if (GameInputs == null)//player index set here from ready select, this one always inits first.
            {
                GameInputs = input;
                // PlayerControlIndex slot 0 goes to player1 and slot 1 to player2. Both players
                // receive the same InputState object and tell their controls apart only by that
                // index.
                player1.SetInput(PlayerControlIndex[0], GameInputs);
                player2.SetInput(PlayerControlIndex[1], GameInputs);
            }

        }

        /// <summary>
        /// The order is fixed: clear, 3D states, world, HUD, then the fade on top. Swapping the HUD
        /// and the world would hide the UI under the models.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            graphicsDevice.Clear(Color.Black); //fills everything with black, prevents ghosting

            // SpriteBatch leaves alpha blending on and depth testing off after the previous
            // frame's HUD. Without this reset, the models would draw without depth testing and
            // could show through each other.
            graphicsDevice.BlendState = BlendState.Opaque;
            graphicsDevice.DepthStencilState = DepthStencilState.Default;

            // Sampler 0 is also changed by SpriteBatch, so linear filtering with clamped
            // addressing is restored here for the models' textures.
            graphicsDevice.SamplerStates[0] = SamplerState.LinearClamp;
            
            DrawGameScene(gameTime, GameViewport, GameCamera.View, GameCamera.Projection, 0);

            DrawGameUI(spriteBatch, gameTime);

            spriteBatch.Begin();
            spriteBatch.End();

            // The fade is skipped entirely when the screen is fully on and not paused, so a normal
            // frame costs no extra pass.
            if (TransitionPosition > 0 || pauseAlpha > 0)
            {
                // Worked example. Fully on (TransitionAlpha 1) with pauseAlpha 1 gives Lerp(0, 1,
                // 0.5) = 0.5, a half-black pause overlay. Mid-transition with TransitionAlpha 0.4
                // and pauseAlpha 0 gives 0.6.
                float alpha = MathHelper.Lerp(1f - TransitionAlpha, 1f, pauseAlpha / 2);

                ScreenManager.FadeBackBufferToBlack(alpha);
            }
        }

        /// <summary>
        /// Builds a viewport covering the whole back buffer and a camera whose projection matches
        /// it. Both are read later by Draw.
        /// </summary>
        private void SetupViewportandCamera()
        {
            GameViewport = new Viewport();
            GameViewport.MinDepth = 0.0f;
            GameViewport.MaxDepth = 1.0f;        
            GameViewport.X = 0;
            GameViewport.Y = 0;
            // The size is copied from the device viewport at the moment of the call. A later
            // change in back-buffer size is not picked up unless this method runs again.
            GameViewport.Width = graphicsDevice.Viewport.Width;
            GameViewport.Height = graphicsDevice.Viewport.Height;
            //basecam 3d position      
            GameCamera = new BasicCamera(new Vector3(5000f, 7543.0f, 2812.5f), new Vector3(MathHelper.ToRadians(180), MathHelper.ToRadians(-90), 0));
            
            // Geometry nearer than 1000 units or farther than 30000 units from the camera is
            // clipped. The camera created above sits at height 7543, which is inside that range
            // for objects near y = 0.
            GameCamera.NearPlaneDistance = 1000f;
            GameCamera.FarPlaneDistance = 30000f;
            // The aspect ratio comes from the viewport just built, so the projection does not
            // stretch on non-16:9 screens.
            GameCamera.AspectRatio = GameViewport.AspectRatio;

        }

        /// <summary>
        /// Draws every world object with the given view and projection into the given viewport,
        /// then puts the device's previous viewport back.
        /// </summary>
        private void DrawGameScene(GameTime gameTime, Viewport viewport, Matrix view, Matrix projection, int viewportIndex)
        {
            //draws the game "scene", objects and models only.

            Viewport originalViewport = this.graphicsDevice.Viewport;
            // The previous viewport was saved just above and is restored at the end of this
            // method, so the HUD drawn afterwards uses the full original viewport.
            this.graphicsDevice.Viewport = viewport;

            // The floor is the backdrop. Drawing it first lets every later model depth-test
            // against it.
            gamefloor.Draw(gameTime,view,projection);//this is the black background for 3d, should draw first.

            player1.Draw(gameTime, view, projection);
            player2.Draw(gameTime, view, projection);

            // Each list is walked by index, with Count read on every pass. Draw order between
            // lists only matters where depth ties or transparency are involved.
            for(int i = 0; i < this.AllPlayer1Bullets.Count; i++)
            {
                AllPlayer1Bullets[i].Draw(gameTime, view, projection);
            }

            for (int i = 0; i < this.AllPlayer2Bullets.Count; i++)
            {
                AllPlayer2Bullets[i].Draw(gameTime, view, projection);
            }
            
            for (int i = 0; i < this.AllPlayer1PiercingBullets.Count; i++)
            {
                AllPlayer1PiercingBullets[i].Draw(gameTime, view, projection);
            }

            for (int i = 0; i < this.AllPlayer1HomingBullets.Count; i++)
            {
                AllPlayer1HomingBullets[i].Draw(gameTime, view, projection);
            }

            // Cancel bullets are drawn like the other bullet lists, and each is also asked for its
            // hit sphere or hit box.
            for (int i = 0; i < this.AllPlayer1CancelBullets.Count; i++)
            {
                AllPlayer1CancelBullets[i].Draw(gameTime, view, projection);
                BoundingSphere? bSphere = AllPlayer1CancelBullets[i].getHitSphere();
                if (bSphere == null)
                {
                    AllPlayer1CancelBullets[i].getHitBox();
                }

            }

            for (int i = 0; i < this.AllPlayer2PiercingBullets.Count; i++)
            {
                AllPlayer2PiercingBullets[i].Draw(gameTime, view, projection);
            }

            for (int i = 0; i < this.AllPlayer2HomingBullets.Count; i++)
            {
                AllPlayer2HomingBullets[i].Draw(gameTime, view, projection);
            }

            for (int i = 0; i < this.AllPlayer2CancelBullets.Count; i++)
            {
                AllPlayer2CancelBullets[i].Draw(gameTime, view, projection);

                BoundingSphere? bSphere = AllPlayer2CancelBullets[i].getHitSphere();
                if (bSphere == null)
                {
                    AllPlayer2CancelBullets[i].getHitBox();
                }

            }

            // Shields are drawn after all player bullets and before the NPC ships.
            for (int i = 0; i < this.AllPlayer1Shields.Count; i++)
            {
                AllPlayer1Shields[i].Draw(gameTime, view, projection);
            }

            for (int i = 0; i < this.AllPlayer2Shields.Count; i++)
            {
                AllPlayer2Shields[i].Draw(gameTime, view, projection);
            }

            // Each player's NPC ships and their bullets have separate lists from the players' own
            // objects and are drawn here in turn.
            for(int i = 0; i < this.AllPlayer1NPCShips.Count; i++)
            {
                AllPlayer1NPCShips[i].Draw(gameTime, view, projection);
            }
            for (int i = 0; i < this.AllPlayer2NPCShips.Count; i++)
            {
                AllPlayer2NPCShips[i].Draw(gameTime, view, projection);
            }
            for (int i = 0; i < this.AllPlayer1NPCBullets.Count; i++)
            {
                AllPlayer1NPCBullets[i].Draw(gameTime, view, projection);
            }
            for (int i = 0; i < this.AllPlayer2NPCBullets.Count; i++)
            {
                AllPlayer2NPCBullets[i].Draw(gameTime, view, projection);
            }
            // Ordinary mobs, the separate Mob5 list and all mob bullets are drawn last among the
            // models.
            for (int i = 0; i < this.AllMobs.Count; i++)
            {
                AllMobs[i].Draw(gameTime, view, projection);
            }
            for (int i = 0; i < this.Mob5.Count; i++)
            {
                Mob5[i].Draw(gameTime, view, projection);
            }
            for (int i = 0; i < this.AllMobsBullets.Count; i++)
            {
                AllMobsBullets[i].Draw(gameTime, view, projection);
            }



            // Particles take GameCamera's matrices directly, not the view and projection
            // parameters. They line up with the models only when the caller passes GameCamera's
            // matrices, as Draw does.
            ParticleManager.SetWorldViewProjectionMatricesForAllParticleSystems(Matrix.Identity, GameCamera.View, GameCamera.Projection);
            ParticleManager.SetCameraPositionForAllParticleSystems(GameCamera.Position);
            ParticleManager.DrawAllParticleSystems();

            // Restoring the saved viewport here keeps any viewport change local to the scene pass.
            this.graphicsDevice.Viewport = originalViewport;
        }

        /// <summary>
        /// Draws the whole HUD inside one sprite batch. In Immediate mode each Draw is issued in
        /// call order, so every later call paints over earlier ones. The SpriteBatchScale matrix
        /// maps the fixed layout coordinates used below to the real screen.
        /// </summary>
        private void DrawGameUI(SpriteBatch spriteBatch, GameTime gameTime)
        {
            spriteBatch.Begin(SpriteSortMode.Immediate, null, null, null, null, null, ScreenManager.SpriteBatchScale);
         

            // The shared HP bar list is drawn first, so the base UI frame drawn next sits on top
            // of it.
            for(int i = 0;i < Game1.ALLHPBAR.Count; i++)
            {
                Game1.ALLHPBAR[i].Draw(spriteBatch);
            }

          
            // The base frame and both level labels go under every bar and shop panel that follows.
            spriteBatch.Draw(this.BaseUITex, BaseUIRect, Color.White);
            spriteBatch.Draw(this.P1LevelText, P1LevelTextRect, Color.White);
            spriteBatch.Draw(this.P2LevelText, P2LevelTextRect, Color.White);
            //HP+Mana
            P1HPBarRect.Height = (int)(HPBarTex.Height * MathHelper.Clamp(player2.getCrisis(), 0, 1));
            // The P1 bar's height is the crisis value of player2, clamped to 0..1. Y is moved so
            // the bar's bottom edge stays at 578 plus the texture height and the fill shrinks from
            // the top. Example: a texture height of 200 and a crisis of 0.25 give a height of 50
            // and Y = 728, so the bar spans 728 to 778.
            P1HPBarRect.Y = 578 + HPBarTex.Height - P1HPBarRect.Height; //578 is top of screen, tex is filled from left to up (full to empty)
            // The P2 bar mirrors the P1 bar and is sized from player1's crisis value.
            P2HPBarRect.Height = (int)(HPBarTex.Height * MathHelper.Clamp(player1.getCrisis(), 0, 1));
            P2HPBarRect.Y = 578 + HPBarTex.Height - P2HPBarRect.Height;
            // The frames are drawn after the bars so they outline the fill.
            spriteBatch.Draw(this.HPBarTex, P1HPBarRect, Color.White);
            spriteBatch.Draw(this.HPBarTex, P2HPBarRect, Color.White);
            spriteBatch.Draw(this.HPFrameTex, P1HPFrameRect, Color.White);
            spriteBatch.Draw(this.HPFrameTex, P2HPFrameRect, Color.White);
            //mana stuff
            P1ManaBarRect.Height = (int)(ManaBarTex.Height * player1.getEnergy());
            // Energy is not clamped here. The mana bar stays within its frame only while getEnergy
            // returns 0..1, and the bottom edge is kept fixed the same way as the HP bars.
            P1ManaBarRect.Y = 578 + ManaBarTex.Height - P1ManaBarRect.Height;
            P2ManaBarRect.Height = (int)(ManaBarTex.Height * player2.getEnergy());
            P2ManaBarRect.Y = 578 + ManaBarTex.Height - P2ManaBarRect.Height;
            spriteBatch.Draw(this.ManaBarTex, P1ManaBarRect, Color.White);
            spriteBatch.Draw(this.ManaBarTex, P2ManaBarRect, Color.White);
            spriteBatch.Draw(this.ManaFrameTex, P1ManaFrameRect, Color.White);
            spriteBatch.Draw(this.ManaFrameTex, P2ManaFrameRect, Color.White);


            // The selection highlight is drawn before the shop panels, so the panels sit over it.
            spriteBatch.Draw(this.ShopItemHighLightTex, P1ShopSelectRect, Color.White);//따라다니는 highlight box
            //defence open
            if(isP1UsingOffence == false)//defence다 열려있을때 charge box
            {
                // The defence panel shows whenever offence is not open. When neither flag is set,
                // both the defence and offence panels are drawn.
                spriteBatch.Draw(this.DefenceTex, P1DefenceRect, Color.White);
                spriteBatch.Draw(this.P1ShopItem1BgTex, P1ShopItem1Rect, Color.White);
                spriteBatch.Draw(this.P1ShopItem2BgTex, P1ShopItem2Rect, Color.White);
                spriteBatch.Draw(this.P1ShopItem3BgTex, P1ShopItem3Rect, Color.White);
               
                // Each charge fill is the slot width times money over the item price, clamped to
                // 0..1, and grows from the left edge. Example: money at or above the price fills
                // the full slot; money 0 gives width 0.
                spriteBatch.Draw(P1ShopItem1ChargeTex, new Rectangle(P1ShopItem1Rect.X, P1ShopItem1Rect.Y, (int)(P1ShopItem1Rect.Width * MathHelper.Clamp(Player1Money / ShopItemPrice[ShopItemList.FrontDrone], 0, 1)), P1ShopItem1Rect.Height), Color.White);
                spriteBatch.Draw(P1ShopItem2ChargeTex, new Rectangle(P1ShopItem2Rect.X, P1ShopItem2Rect.Y, (int)(P1ShopItem2Rect.Width * MathHelper.Clamp(Player1Money / ShopItemPrice[ShopItemList.CircleDrone], 0, 1)), P1ShopItem2Rect.Height), Color.White);
                spriteBatch.Draw(P1ShopItem3ChargeTex, new Rectangle(P1ShopItem3Rect.X, P1ShopItem3Rect.Y, (int)(P1ShopItem3Rect.Width * MathHelper.Clamp(Player1Money / ShopItemPrice[ShopItemList.TriangleDrone], 0, 1)), P1ShopItem3Rect.Height), Color.White);
               
                // Item text goes over the charge fill so it stays readable.
                spriteBatch.Draw(this.P1ShopItem1TextTex, P1ShopItem1Rect, Color.White);
                spriteBatch.Draw(this.P1ShopItem2TextTex, P1ShopItem2Rect, Color.White);
                spriteBatch.Draw(this.P1ShopItem3TextTex, P1ShopItem3Rect, Color.White);
            
                if(isP1UsingDefence == true)//아이템 위에 마우스 올린고 버튼 누름 이미지랑 백판
                {
                    // With defence in use, an enlarged panel with its button shows the selected
                    // item.
                    spriteBatch.Draw(this.ShopItemBigBaseTex, P1BigDefenceRect, Color.White);
                    spriteBatch.Draw(this.ShopItemBigButtonTex, P1BigDefenceButtonRect, Color.White);

                    // Only the three defence items have a case. Any other selection draws no big
                    // charge bar, but the base, button and item image are still drawn.
                    switch (P1currentshopitem)
                    {
                        case (ShopItemList.FrontDrone):
                            spriteBatch.Draw(ShopItemBigChargeSelectTex, new Rectangle(P1BigDefenceRect.X, P1BigDefenceRect.Y, (int)(P1BigDefenceRect.Width * MathHelper.Clamp(Player1Money / ShopItemPrice[ShopItemList.FrontDrone], 0, 1)), P1BigDefenceRect.Height), Color.White);
                            break;
                        case (ShopItemList.CircleDrone):
                            spriteBatch.Draw(this.ShopItemBigChargeSelectTex, new Rectangle(P1BigDefenceRect.X, P1BigDefenceRect.Y, (int)(P1BigDefenceRect.Width * MathHelper.Clamp(Player1Money / ShopItemPrice[ShopItemList.CircleDrone], 0, 1)), P1BigDefenceRect.Height), Color.White);
                            break;
                        case (ShopItemList.TriangleDrone):
                            spriteBatch.Draw(this.ShopItemBigChargeSelectTex, new Rectangle(P1BigDefenceRect.X, P1BigDefenceRect.Y, (int)(P1BigDefenceRect.Width * MathHelper.Clamp(Player1Money / ShopItemPrice[ShopItemList.TriangleDrone], 0, 1)), P1BigDefenceRect.Height), Color.White);
                            break;
                    }

                    spriteBatch.Draw(this.P1BigShopItemTex, P1BigDefenceRect, Color.White);
                }
            }


            if(isP1UsingDefence == false)//defence열고 offence 닫을 때 offence구조
            {
                // The offence panel shows whenever defence is not in use.
                spriteBatch.Draw(this.OffenceTex, P1OffenceRect, Color.White);
               
                spriteBatch.Draw(this.P1ShopItem4BgTex, P1ShopItem4Rect, Color.White);
                spriteBatch.Draw(this.P1ShopItem5BgTex, P1ShopItem5Rect, Color.White);
                spriteBatch.Draw(this.P1ShopItem6BgTex, P1ShopItem6Rect, Color.White);
               
                Rectangle ShopItem4Charge = new Rectangle(P1ShopItem4Rect.X, P1ShopItem4Rect.Y,
                    (int)(P1ShopItem4Rect.Width * MathHelper.Clamp(Player1Money / ShopItemPrice[ShopItemList.FrontTower], 0, 1)), P1ShopItem4Rect.Height);
                // The offence fills are anchored to the right edge. X moves right by the base
                // width minus the fill width, so the fill grows leftward. This lines up only while
                // the slot width equals ShopItemChargeBaseTex.Width. Example: a base of 120 and a
                // fill of 40 give X + 80, covering the right 40 pixels.
                ShopItem4Charge.X += (this.ShopItemChargeBaseTex.Width - ShopItem4Charge.Width);//because tex origin is 0,0 not on center of ui. same as first region.
                Rectangle ShopItem5Charge = new Rectangle(P1ShopItem5Rect.X, P1ShopItem5Rect.Y,
                        (int)(P1ShopItem5Rect.Width * MathHelper.Clamp(Player1Money / ShopItemPrice[ShopItemList.RearPod], 0, 1)), P1ShopItem5Rect.Height);
                ShopItem5Charge.X += (this.ShopItemChargeBaseTex.Width - ShopItem5Charge.Width);
                Rectangle ShopItem6Charge = new Rectangle(P1ShopItem6Rect.X, P1ShopItem6Rect.Y,
                        (int)(P1ShopItem6Rect.Width * MathHelper.Clamp(Player1Money / ShopItemPrice[ShopItemList.BackTower], 0, 1)), P1ShopItem6Rect.Height);
                ShopItem6Charge.X += (this.ShopItemChargeBaseTex.Width - ShopItem6Charge.Width);

                spriteBatch.Draw(P1ShopItem4ChargeTex, ShopItem4Charge, Color.White);
                spriteBatch.Draw(P1ShopItem5ChargeTex, ShopItem5Charge, Color.White);
                spriteBatch.Draw(P1ShopItem6ChargeTex, ShopItem6Charge, Color.White);

                spriteBatch.Draw(this.P1ShopItem4TextTex, P1ShopItem4Rect, Color.White);
                spriteBatch.Draw(this.P1ShopItem5TextTex, P1ShopItem5Rect, Color.White);
                spriteBatch.Draw(this.P1ShopItem6TextTex, P1ShopItem6Rect, Color.White);
               
                if (isP1UsingOffence == true)
                {
                    spriteBatch.Draw(this.ShopItemBigBaseTex, P1BigOffenceRect, Color.White);
                    spriteBatch.Draw(this.ShopItemBigButtonTex, P1BigOffenceButtonRect, Color.White);
                    // The big offence bar is right-anchored like the small ones, but its shift
                    // uses the big panel's own width.
                    switch (P1currentshopitem)
                    {
                        case (ShopItemList.FrontTower):
                             ShopItem4Charge = new Rectangle(P1BigOffenceRect.X, P1BigOffenceRect.Y,
                                (int)(P1BigOffenceRect.Width * MathHelper.Clamp(Player1Money / ShopItemPrice[ShopItemList.FrontTower], 0, 1)), P1BigOffenceRect.Height);
                            // Example: a panel width of 300 and a fill of 300 when money covers
                            // the price give a shift of 0. A fill of 0 puts X at the far right
                            // edge with nothing visible.
                            ShopItem4Charge.X += (P1BigOffenceRect.Width - ShopItem4Charge.Width);
                            spriteBatch.Draw(ShopItemBigChargeSelectTex2, ShopItem4Charge, Color.White);
                            break;
                        case (ShopItemList.RearPod):
                             ShopItem5Charge = new Rectangle(P1BigOffenceRect.X, P1BigOffenceRect.Y,
                                (int)(P1BigOffenceRect.Width * MathHelper.Clamp(Player1Money / ShopItemPrice[ShopItemList.RearPod], 0, 1)), P1BigOffenceRect.Height);
                            ShopItem5Charge.X += (P1BigOffenceRect.Width - ShopItem5Charge.Width);
                            spriteBatch.Draw(ShopItemBigChargeSelectTex2, ShopItem5Charge, Color.White);
                            break;
                        case (ShopItemList.BackTower):
                             ShopItem6Charge = new Rectangle(P1BigOffenceRect.X, P1BigOffenceRect.Y,
                            (int)(P1BigOffenceRect.Width * MathHelper.Clamp(Player1Money / ShopItemPrice[ShopItemList.BackTower], 0, 1)), P1BigOffenceRect.Height);
                            ShopItem6Charge.X += (P1BigOffenceRect.Width - ShopItem6Charge.Width);
                            spriteBatch.Draw(ShopItemBigChargeSelectTex2, ShopItem6Charge, Color.White);
                            break;

                    }
                    // The item image goes on top of the base, button and charge bar drawn above
                    // it.
                    spriteBatch.Draw(this.P1BigShopItemTex, P1BigOffenceRect, Color.White);
                }

               


            }






            // Everything from here to the instructions mirrors player 1's HUD. It uses the P2
            // rectangles, Player2Money and P2currentshopitem instead.
            spriteBatch.Draw(this.ShopItemHighLightTex, P2ShopSelectRect, Color.White);//same as last dude.
            //defence open
            if (isP2UsingOffence == false)//defence다 열려있을때
            {
                // As for player 1, both panels are drawn when neither of player 2's flags is set.
                spriteBatch.Draw(this.DefenceTex, P2DefenceRect, Color.White);
                spriteBatch.Draw(this.P2ShopItem1BgTex, P2ShopItem1Rect, Color.White);
                spriteBatch.Draw(this.P2ShopItem2BgTex, P2ShopItem2Rect, Color.White);
                spriteBatch.Draw(this.P2ShopItem3BgTex, P2ShopItem3Rect, Color.White);

                spriteBatch.Draw(P2ShopItem1ChargeTex, new Rectangle(P2ShopItem1Rect.X, P2ShopItem1Rect.Y, (int)(P2ShopItem1Rect.Width * MathHelper.Clamp(Player2Money / ShopItemPrice[ShopItemList.FrontDrone], 0, 1)), P2ShopItem1Rect.Height), Color.White);
                spriteBatch.Draw(P2ShopItem2ChargeTex, new Rectangle(P2ShopItem2Rect.X, P2ShopItem2Rect.Y, (int)(P2ShopItem2Rect.Width * MathHelper.Clamp(Player2Money / ShopItemPrice[ShopItemList.CircleDrone], 0, 1)), P2ShopItem2Rect.Height), Color.White);
                spriteBatch.Draw(P2ShopItem3ChargeTex, new Rectangle(P2ShopItem3Rect.X, P2ShopItem3Rect.Y, (int)(P2ShopItem3Rect.Width * MathHelper.Clamp(Player2Money / ShopItemPrice[ShopItemList.TriangleDrone], 0, 1)), P2ShopItem3Rect.Height), Color.White);

                spriteBatch.Draw(this.P2ShopItem1TextTex, P2ShopItem1Rect, Color.White);
                spriteBatch.Draw(this.P2ShopItem2TextTex, P2ShopItem2Rect, Color.White);
                spriteBatch.Draw(this.P2ShopItem3TextTex, P2ShopItem3Rect, Color.White);

                // The enlarged defence view for player 2 is shown only while isP2UsingDefence is
                // true.
                if (isP2UsingDefence == true)
                {
                    spriteBatch.Draw(this.ShopItemBigBaseTex, P2BigDefenceRect, Color.White);
                    spriteBatch.Draw(this.ShopItemBigButtonTex, P2BigDefenceButtonRect, Color.White);

                    // Only the three drone items get a big charge bar; other selections draw none.
                    switch (P2currentshopitem)
                    {
                        case (ShopItemList.FrontDrone):
                             spriteBatch.Draw(this.ShopItemBigChargeSelectTex, new Rectangle(P2BigDefenceRect.X, P2BigDefenceRect.Y, (int)(P2BigDefenceRect.Width * MathHelper.Clamp(Player2Money / ShopItemPrice[ShopItemList.FrontDrone], 0, 1)), P2BigDefenceRect.Height), Color.White);
                            break;
                        case (ShopItemList.CircleDrone):
                            spriteBatch.Draw(this.ShopItemBigChargeSelectTex, new Rectangle(P2BigDefenceRect.X, P2BigDefenceRect.Y, (int)(P2BigDefenceRect.Width * MathHelper.Clamp(Player2Money / ShopItemPrice[ShopItemList.CircleDrone], 0, 1)), P2BigDefenceRect.Height), Color.White);
                            break;
                        case (ShopItemList.TriangleDrone):
                            spriteBatch.Draw(this.ShopItemBigChargeSelectTex, new Rectangle(P2BigDefenceRect.X, P2BigDefenceRect.Y, (int)(P2BigDefenceRect.Width * MathHelper.Clamp(Player2Money / ShopItemPrice[ShopItemList.TriangleDrone], 0, 1)), P2BigDefenceRect.Height), Color.White);
                            break;
                    }

                    spriteBatch.Draw(this.P2BigShopItemTex, P2BigDefenceRect, Color.White);
                }
            }


            if (isP2UsingDefence == false)//defence열고 offence 닫을 때 offence구조
            {
                // Player 2's offence panel shows whenever defence is not in use.
                spriteBatch.Draw(this.OffenceTex, P2OffenceRect, Color.White);
              
                spriteBatch.Draw(this.P2ShopItem4BgTex, P2ShopItem4Rect, Color.White);
                spriteBatch.Draw(this.P2ShopItem5BgTex, P2ShopItem5Rect, Color.White);
                spriteBatch.Draw(this.P2ShopItem6BgTex, P2ShopItem6Rect, Color.White);

                Rectangle ShopItem4Charge = new Rectangle(P2ShopItem4Rect.X, P2ShopItem4Rect.Y,
                    (int)(P2ShopItem4Rect.Width * MathHelper.Clamp(Player2Money / ShopItemPrice[ShopItemList.FrontTower], 0, 1)), P2ShopItem4Rect.Height);
                // Right-anchored fill, shifted by ShopItemChargeBaseTex.Width minus the fill
                // width, the same as player 1's.
                ShopItem4Charge.X += (this.ShopItemChargeBaseTex.Width - ShopItem4Charge.Width);
                Rectangle ShopItem5Charge = new Rectangle(P2ShopItem5Rect.X, P2ShopItem5Rect.Y,
                        (int)(P2ShopItem5Rect.Width * MathHelper.Clamp(Player2Money / ShopItemPrice[ShopItemList.RearPod], 0, 1)), P2ShopItem5Rect.Height);
                ShopItem5Charge.X += (this.ShopItemChargeBaseTex.Width - ShopItem5Charge.Width);
                Rectangle ShopItem6Charge = new Rectangle(P2ShopItem6Rect.X, P2ShopItem6Rect.Y,
                        (int)(P2ShopItem6Rect.Width * MathHelper.Clamp(Player2Money / ShopItemPrice[ShopItemList.BackTower], 0, 1)), P2ShopItem6Rect.Height);
                ShopItem6Charge.X += (this.ShopItemChargeBaseTex.Width - ShopItem6Charge.Width);

                spriteBatch.Draw(P2ShopItem4ChargeTex, ShopItem4Charge, Color.White);
                spriteBatch.Draw(P2ShopItem5ChargeTex, ShopItem5Charge, Color.White);
                spriteBatch.Draw(P2ShopItem6ChargeTex, ShopItem6Charge, Color.White);

                spriteBatch.Draw(this.P2ShopItem4TextTex, P2ShopItem4Rect, Color.White);
                spriteBatch.Draw(this.P2ShopItem5TextTex, P2ShopItem5Rect, Color.White);
                spriteBatch.Draw(this.P2ShopItem6TextTex, P2ShopItem6Rect, Color.White);

                if (isP2UsingOffence == true)
                {
                    spriteBatch.Draw(this.ShopItemBigBaseTex, P2BigOffenceRect, Color.White);
                    spriteBatch.Draw(this.ShopItemBigButtonTex, P2BigOffenceButtonRect, Color.White);

                    // Only the three offence items get the right-anchored big charge bar.
                    switch (this.P2currentshopitem)
                    {
                        case (ShopItemList.FrontTower):
                            ShopItem4Charge = new Rectangle(P2BigOffenceRect.X, P2BigOffenceRect.Y,
                               (int)(P2BigOffenceRect.Width * MathHelper.Clamp(Player2Money / ShopItemPrice[ShopItemList.FrontTower], 0, 1)), P2BigOffenceRect.Height);
                            ShopItem4Charge.X += (P2BigOffenceRect.Width - ShopItem4Charge.Width);
                            spriteBatch.Draw(ShopItemBigChargeSelectTex2, ShopItem4Charge, Color.White);
                            break;
                        case (ShopItemList.RearPod):
                            ShopItem5Charge = new Rectangle(P2BigOffenceRect.X, P2BigOffenceRect.Y,
                               (int)(P2BigOffenceRect.Width * MathHelper.Clamp(Player2Money / ShopItemPrice[ShopItemList.RearPod], 0, 1)), P2BigOffenceRect.Height);
                            ShopItem5Charge.X += (P2BigOffenceRect.Width - ShopItem5Charge.Width);
                            spriteBatch.Draw(ShopItemBigChargeSelectTex2, ShopItem5Charge, Color.White);
                            break;
                        case (ShopItemList.BackTower):
                            ShopItem6Charge = new Rectangle(P2BigOffenceRect.X, P2BigOffenceRect.Y,
                           (int)(P2BigOffenceRect.Width * MathHelper.Clamp(Player2Money / ShopItemPrice[ShopItemList.BackTower], 0, 1)), P2BigOffenceRect.Height);
                            ShopItem6Charge.X += (P2BigOffenceRect.Width - ShopItem6Charge.Width);
                            spriteBatch.Draw(ShopItemBigChargeSelectTex2, ShopItem6Charge, Color.White);
                            break;

                    }
                    spriteBatch.Draw(this.P2BigShopItemTex, P2BigOffenceRect, Color.White);
                }




            }

            // The instructions image takes priority. The countdown shows only once the
            // instructions are hidden and the timer is still above zero.
            if (showinstructions == true)
            {
               
                // The image is centred on (640, 360) in the layout coordinates and raised 55
                // pixels above centre.
                spriteBatch.Draw(instructiontex,new Vector2(640 - instructiontex.Width / 2, 360 - instructiontex.Height/2 - 55), Color.White );
            }
            else if (startgametimer > TimeSpan.Zero)
            {
                // Seconds is truncated, so 1 is added to count 3, 2, 1 rather than 2, 1, 0.
                // Example: 2.4 s left shows "3" and 0.3 s left shows "1". The text is drawn at
                // 2.5× scale from a fixed x of 621.
                spriteBatch.DrawString(ScreenManager.Font, "" + (startgametimer.Seconds + 1),
                           new Vector2(621, 360 - ScreenManager.Font.LineSpacing * 2.5f / 2f - 60), Color.White, 0, Vector2.Zero, 2.5f, SpriteEffects.None, 0);

            }
            // This closes the single batch opened at the top of DrawGameUI, so every HUD element,
            // including the countdown, must be drawn before it.
            spriteBatch.End();
        }

        }
    }
