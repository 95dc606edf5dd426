/*
 * Runs the Hard match (Game2) on the shared fixture's ScreenManager. Each test shows a new match
 * past its instructions, reads or sets its private fields by name through reflection, and advances
 * it in 1/30 s frames before asserting. The tests cover the death popup that returns to the main
 * menu, the wave-four boss and its shared HP pool, shop charges, piercing rounds that count one
 * hit per target, and the MobType5 HP bar. Static state such as Game2.bossMob, Game1.basehptex and
 * Game1.ALLHPBAR carries over between matches, so the tests rely on the "Game" collection and on
 * parallel test runs being switched off for the assembly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Crisis;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Crisis.Tests
{
    /// <summary>The Hard match (Game2) under the program's ScreenManager.</summary>
    [Collection("Game")]
    public class Game2Tests
    {
        /// <summary>
        /// xUnit injects the one GameFixture that every test class in the "Game" collection shares,
        /// so all of them drive the same Main and ScreenManager.
        /// </summary>
        readonly GameFixture fixture;

        public Game2Tests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>Shows a Hard match (Hail/Piercing against ShockWave/Homing) past its instructions.</summary>
        Game2 StartMatch()
        {
            Game2 game = new Game2(PlayerIndex.One, PlayerIndex.Two, 0, 0, 1, 1);
            // Show empties the screen stack, pushes the match and runs one update, so the match
            // has been through a frame before the instructions flag is cleared.
            fixture.Show(game);
            // With the instructions switched off, the frames that follow run the match itself.
            game.showinstructions = false;
            return game;
        }

        PlayerShip Player(Game2 game, int number)
        {
            // Reads the private field "player1" or "player2" by name, and GameFixture.Field also
            // searches base types. A renamed field makes this throw MissingFieldException.
            return GameFixture.Field<PlayerShip>(game, "player" + number);
        }

        /// <summary>Steps 1/30 s frames until the condition holds, for at most the given seconds.</summary>
        void StepUntil(Func<bool> done, double seconds)
        {
            // Allows at most seconds × 30 frames, so 10 s gives 300 steps. The condition is
            // checked before each step, and the loop stops as soon as it holds. It never fails on
            // its own, so callers assert afterwards.
            for (int i = 0; i < seconds * 30 && !done(); i++)
                fixture.Step(1, 1.0 / 30);
        }

        void EndMatchAndAccept(Game2 game)
        {
            // Deals player 2's ship 1000 damage so that it dies.
            Player(game, 2).dmgHP(1000);
            // The popup appears some frames after the death, so this waits up to 10 s (300 frames)
            // for it.
            StepUntil(() => fixture.Top is GameOverPopup, 10);
            Assert.IsType<GameOverPopup>(fixture.Top);
            // Enter accepts the popup, and the loading swap to the main menu takes more frames. So
            // the wait ends only when MainMenuScreen is the single screen left.
            fixture.Press(Keys.Enter);
            StepUntil(() => fixture.Screens.GetScreens().Length == 1 && fixture.Top is MainMenuScreen, 10);
        }

        [Fact]
        public void ShipDyingEndsTheMatchInAPopupThatLeadsBackToTheMainMenu()
        {
            Game2 game = StartMatch();

            EndMatchAndAccept(game);

            // Only the main menu remains, so nothing from the match stays on the stack.
            Assert.IsType<MainMenuScreen>(Assert.Single(fixture.Screens.GetScreens()));
        }

        [Fact]
        public void BossRisesAtWaveFourTakesSharedDamageAndANewMatchStartsWithoutIt()
        {
            Game2 game = StartMatch();
            // Crisis 0.85 is wave 4: (int)(0.85 / 0.2).
            Player(game, 1).dmgHP(85);

            // Damaging player 1 by 85 sets the wave. This waits up to 15 s (450 frames) for the
            // static flag that marks the boss as spawned.
            StepUntil(() => Game2.bossMob, 15);

            List<Mob> mobs = GameFixture.Field<List<Mob>>(game, "AllMobs");
            Assert.True(Game2.bossMob);
            // The boss is built from ten MobType4 parts held in the same AllMobs list as regular
            // mobs.
            Assert.Equal(10, mobs.OfType<MobType4>().Count());
            // checkBossHP is static and reads the one pool that all ten parts share. A new boss
            // starts it at 290.
            Assert.Equal(290, MobType4.checkBossHP());

            // A player 1 round placed on the head hits the pool all ten parts share.
            SingleBall.Create(mobs.First().Position, Vector3.Zero, Vector3.One, GameFixture.Field<Model>(game, "Player1Bullet1model"),
                              Game2.GameBounds, GameFixture.Field<List<Bullet>>(game, "AllPlayer1Bullets"), 5f);
            // One step runs collision, and the round's damage of 5 takes the pool from 290 to 285.
            fixture.Step(1, 1.0 / 30);
            Assert.Equal(285, MobType4.checkBossHP());

            // The match is left with the boss alive; the next one spawns regular mobs again.
            StartMatch();
            // bossMob is static, so it outlives the first match. This checks that setting up a new
            // match clears it again.
            Assert.False(Game2.bossMob);
        }

        [Fact]
        public void ShopBuyTakesOnlyThePriceOfWhatItRestores()
        {
            Game2 game = StartMatch();
            // Player 1's front towers are checked after the buy, since the purchase is meant to
            // restore them.
            List<Tower> towers = GameFixture.Field<List<Tower>>(game, "AllPlayer1FrontTowers");
            // Points player 1's shop at the offence choice before buying.
            game.ShopUseOffence(PlayerIndex.One, true);
            // Player1Money is a private instance field, so it is set to 40 through reflection.
            typeof(Game2).GetField("Player1Money", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(game, 40f);

            game.ShopBuy(PlayerIndex.One);
            // After one buy, every front tower of player 1 is alive again.
            Assert.All(towers, t => Assert.True(t.IsAlive()));
            // The buy cost 17: 40 − 17 = 23.
            Assert.Equal(23f, GameFixture.Field<float>(game, "Player1Money"));
            game.ShopBuy(PlayerIndex.One);
            // A second buy with every tower already alive charges nothing, so the money stays at
            // 23.
            Assert.Equal(23f, GameFixture.Field<float>(game, "Player1Money"));
        }

        [Fact]
        public void PiercingRoundsOfBothPlayersHitAShieldOnceWhilePassingThrough()
        {
            Game2 game = StartMatch();
            // Pairs each player's piercing-round list with the other player's shields, so both
            // directions are tested in one run.
            foreach (string[] side in new[] { new[] { "AllPlayer1PiercingBullets", "AllPlayer2Shields" },
                                              new[] { "AllPlayer2PiercingBullets", "AllPlayer1Shields" } })
            {
                // Uses the fifth shield in the list, and places the round on its position so that
                // they overlap at once.
                Shield shield = GameFixture.Field<List<Shield>>(game, side[1])[4];
                PiercingBullet.Create(shield.Position, Vector3.Zero, Vector3.One, null, Game2.GameBounds,
                                      GameFixture.Field<List<Bullet>>(game, side[0]), 1f);

                // The first frame lands the hit and brings the shield to 1 HP.
                fixture.Step(1, 1.0 / 30);
                Assert.Equal(1, shield.getHP());
                // The round still overlaps on the next frame, but the shield keeps 1 HP, so the
                // hit counted only once.
                fixture.Step(1, 1.0 / 30);
                Assert.Equal(1, shield.getHP());
            }
        }

        [Fact]
        public void PiercingRoundsOfBothPlayersHitAMobOnceAndFlyOn()
        {
            Game2 game = StartMatch();
            List<Mob> mobs = GameFixture.Field<List<Mob>>(game, "AllMobs");
            // Mobs spawn after the match has run for a while, so this waits up to 10 s for a live
            // one.
            StepUntil(() => mobs.Any(m => m.IsAlive()), 10);
            Mob mob = mobs.First(m => m.IsAlive());
            foreach (string rounds in new[] { "AllPlayer1PiercingBullets", "AllPlayer2PiercingBullets" })
            {
                // Mid-field, away from both ships; the round starts behind the mob and flies through it along -Z.
                mob.Position = new Vector3(5000, 100, 2800);
                // Records HP before each player's round so that the expected value holds for both
                // passes over the same mob.
                float hp = mob.getHP();
                List<Bullet> list = GameFixture.Field<List<Bullet>>(game, rounds);
                // The round starts 150 units along +Z from the mob and deals 0.25 per hit.
                PiercingBullet.Create(mob.Position + new Vector3(0, 0, 150), Vector3.Zero, Vector3.One, null, Game2.GameBounds, list, 0.25f);
                // Create appends the new round to the list, so the last entry is the round just
                // made.
                Bullet round = list.Last();

                fixture.Step(1, 1.0 / 30);
                // The first frame brings the mob from hp to hp − 0.25.
                Assert.Equal(hp - 0.25f, mob.getHP());
                Vector3 hitAt = round.Position;
                fixture.Step(1, 1.0 / 30);
                // The second frame changes nothing: HP is still hp − 0.25.
                Assert.Equal(hp - 0.25f, mob.getHP());
                // The round is still active and still in its list, and it has moved, so piercing
                // let it fly on instead of being used up.
                Assert.True(round.IsActive, rounds);
                Assert.Contains(round, list);
                Assert.NotEqual(hitAt, round.Position);
            }
        }

        [Fact]
        public void MobType5HPBarIsDrawnByTheHardMatchAndGoneAfterIt()
        {
            Game2 game = StartMatch();
            GraphicsDevice device = fixture.Screens.GraphicsDevice;
            // The placeholder bar textures are transparent: a magenta one makes the bar visible.
            Texture2D magenta = new Texture2D(device, 4, 4);
            // A 4×4 texture needs 16 pixel values.
            magenta.SetData(Enumerable.Repeat(Color.Magenta, 16).ToArray());
            // basehptex is static on Game1, and the Hard match draws its bars with it too.
            Game1.basehptex = magenta;
            // Crises 0.65 and 0.45 are wave 3 + 2 = 5, where the MobType5 turret spawns.
            Player(game, 1).dmgHP(65);
            Player(game, 2).dmgHP(45);

            // Mob5 holds the MobType5 turrets. Waiting up to 15 s for one gives the bar something
            // to draw.
            StepUntil(() => GameFixture.Field<List<Mob>>(game, "Mob5").Count > 0, 15);

            // At least one magenta pixel means an HP bar was drawn in the rendered frame.
            Assert.Contains(Color.Magenta, Render(game));

            EndMatchAndAccept(game);
            // ALLHPBAR is a static list, so ending the match must empty it, or bars would carry
            // into the next match.
            Assert.Empty(Game1.ALLHPBAR);
        }

        Color[] Render(GameScreen screen)
        {
            GraphicsDevice device = fixture.Screens.GraphicsDevice;
            PresentationParameters pp = device.PresentationParameters;
            // The target matches the back buffer size and has a 24-bit depth buffer, so the 3D
            // scene draws as it would on screen.
            using (RenderTarget2D target = new RenderTarget2D(device, pp.BackBufferWidth, pp.BackBufferHeight, false, SurfaceFormat.Color, DepthFormat.Depth24))
            {
                device.SetRenderTarget(target);
                screen.Draw(new GameTime());
                // The target is unbound before its pixels are read back.
                device.SetRenderTarget(null);
                // One Color per pixel, row by row, as GetData fills the array.
                Color[] pixels = new Color[target.Width * target.Height];
                target.GetData(pixels);
                return pixels;
            }
        }
    }
}
