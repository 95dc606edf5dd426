/*
 * Runs Game1 matches through the shared "Game" collection fixture and checks what a player sees.
 * Start builds a match from ship and equipment choices and shows it on the fixture's screen
 * manager. Run then advances it frame by frame, and Play gets it past its opening phase. F and Set
 * read and write the game's private fields by name through reflection. Static state such as
 * Game1.ALLHPBAR and PlayerShip.gameEnd outlives a match, so the first test also checks that a
 * later match starts without it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Crisis;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Crisis.Tests
{
    /// <summary>The Easy match (Game1), built as SelectionScreen builds it.</summary>
    [Collection("Game")]
    public class Game1Tests
    {
        readonly GameFixture fixture;

        public Game1Tests(GameFixture fixture)
        {
            // The fixture is shared by every test in the collection, so a test that turns sound or
            // music off would carry that setting into the next test unless it is reset here.
            this.fixture = fixture;
            // As the program starts: sound and music on.
            fixture.Screens.IsSoundOn = true;
            fixture.Screens.IsMusicOn = true;
        }

        /// <summary>
        /// Arguments go to Game1 in the order player 1 ship, player 1 equipment, player 2 ship,
        /// player 2 equipment. All four default to choice 0.
        /// </summary>
        Game1 Start(int ship1 = 0, int equip1 = 0, int ship2 = 0, int equip2 = 0)
        {
            Game1 game = new Game1(PlayerIndex.One, PlayerIndex.Two, ship1, equip1, ship2, equip2);
            fixture.Show(game);
            return game;
        }

        /// <summary>Frames as the game loop runs them; the dispatcher frees finished sounds.</summary>
        void Run(int frames)
        {
            for (int i = 0; i < frames; i++)
            {
                fixture.Step();
                FrameworkDispatcher.Update();
            }
        }

        /// <summary>Leaves the instructions (the fire key's job) and runs out the 5 s countdown.</summary>
        void Play(Game1 game)
        {
            game.showinstructions = false;
            Run(305);
        }

        static T F<T>(object target, string name)
        {
            return GameFixture.Field<T>(target, name);
        }

        static void Set(object target, string name, object value)
        {
            // Only instance non-public fields are found. With a wrong name, GetField returns null
            // and SetValue throws a NullReferenceException. The value must also box to the field's
            // type, so float fields need 16f rather than 16.
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }

        [Fact]
        public void ShipWithNoHealthLeftEndsTheMatchAndThePopupReturnsToTheMainMenu()
        {
            Game1 game = Start();
            Play(game);
            PlayerShip player1 = F<PlayerShip>(game, "player1");
            // Dealing exactly the remaining health takes player 1 to zero, which starts the death
            // sequence.
            player1.dmgHP(player1.getHP());

            // The 4.4 s death sequence, then the popup.
            Run(300);
            GameOverPopup popup = Assert.IsType<GameOverPopup>(fixture.Top);
            // Player 1 is the one destroyed, so the popup credits player 2.
            Assert.Equal(2, F<int>(popup, "playerwin"));
            // The game stays over on every frame of the 300, yet only one popup may be pushed.
            Assert.Single(fixture.Screens.GetScreens().OfType<GameOverPopup>());

            fixture.Press(Keys.Enter);
            // Waits, for up to 600 frames, for the exiting screens to transition off and leave the
            // main menu alone.
            for (int i = 0; i < 600 && !(fixture.Screens.GetScreens().Length == 1 && fixture.Top is MainMenuScreen); i++)
                Run(1);
            Assert.IsType<MainMenuScreen>(Assert.Single(fixture.Screens.GetScreens()));
            // The match's HP bars live in a static list, so leaving the match must empty it, or
            // the next match would inherit them.
            Assert.Empty(Game1.ALLHPBAR);
            Assert.All(F<List<SoundEffectInstance>>(game, "gamemusic"), m => Assert.Equal(SoundState.Stopped, m.State));

            // A second match starts clean: no game over carried over.
            Game1 second = Start();
            Play(second);
            Assert.False(PlayerShip.gameEnd);
            Assert.Same(second, fixture.Top);
        }

        [Fact]
        public void ShopBuyRestoresADownedItemOnlyWhenMoneyCoversItsPrice()
        {
            Game1 game = Start();
            List<Tower> towers = F<List<Tower>>(game, "AllPlayer1FrontTowers");
            game.ShopUseOffence(PlayerIndex.One, true);

            // The second buy shows the price is 17 (40 − 17 = 23), so 16 is one short and must buy
            // nothing.
            Set(game, "Player1Money", 16f);
            game.ShopBuy(PlayerIndex.One);
            Assert.All(towers, t => Assert.False(t.IsAlive()));
            Assert.Equal(16f, F<float>(game, "Player1Money"));

            // A buy takes the price and leaves the rest; with nothing down, it takes nothing.
            Set(game, "Player1Money", 40f);
            game.ShopBuy(PlayerIndex.One);
            Assert.All(towers, t => Assert.True(t.IsAlive()));
            Assert.Equal(23f, F<float>(game, "Player1Money"));
            // With every tower already up, a further buy leaves the money at 23.
            game.ShopBuy(PlayerIndex.One);
            Assert.Equal(23f, F<float>(game, "Player1Money"));

            game.ShopUseDefence(PlayerIndex.Two, true);
            Set(game, "Player2Money", 20f);
            game.ShopBuy(PlayerIndex.Two);
            Assert.All(F<List<FrontDrones>>(game, "Player2FrontDrones"), d => Assert.True(d.IsAlive()));
        }

        [Fact]
        public void PiercingBulletDamagesEachTargetOnceForBothPlayers()
        {
            Game1 game = Start(0, 0, 0, 0);
            Shield p2shield = F<List<Shield>>(game, "AllPlayer2Shields")[5];
            Shield p1shield = F<List<Shield>>(game, "AllPlayer1Shields")[5];

            // Each bullet starts 150 short of a 2-health shield and overlaps it for three frames.
            PiercingBullet.Create(p2shield.Position - new Vector3(150, 0, 0), F<PlayerShip>(game, "player1").GetHpr(), Vector3.One,
                F<Model>(game, "Player1EquipBullet1model"), Game1.GameBounds, F<List<Bullet>>(game, "AllPlayer1PiercingBullets"), 1);
            PiercingBullet.Create(p1shield.Position + new Vector3(150, 0, 0), F<PlayerShip>(game, "player2").GetHpr(), Vector3.One,
                F<Model>(game, "Player2EquipBullet1model"), Game1.GameBounds, F<List<Bullet>>(game, "AllPlayer2PiercingBullets"), 1);
            Run(5);

            // Health falls from 2 only to 1, so three frames of overlap count as a single hit.
            Assert.Equal(1f, p2shield.getHP());
            Assert.Equal(1f, p1shield.getHP());
        }

        [Fact]
        public void CancelBulletRemovesAnOpposingBulletItMeets()
        {
            Game1 game = Start(0, 2, 0, 2);
            // The sector's 2D centre maps to world X and Z, and 100 is the height the bullets fly
            // at.
            Vector3 middle = new Vector3(Game1.MiddleSector.Center.X, 100, Game1.MiddleSector.Center.Y);
            Vector3 p1hpr = F<PlayerShip>(game, "player1").GetHpr();
            Vector3 p2hpr = F<PlayerShip>(game, "player2").GetHpr();
            Model model = F<Model>(game, "Player1Bullet1model");
            List<Bullet> p1bullets = F<List<Bullet>>(game, "AllPlayer1Bullets");
            List<Bullet> p2bullets = F<List<Bullet>>(game, "AllPlayer2Bullets");

            // Each cancel bullet starts on top of an opposing SingleBall. The second pair is 1000
            // further along Z, so the two pairs cannot meet each other.
            CancelBullet.Create(middle, p1hpr, Vector3.One, model, Game1.GameBounds, F<List<Bullet>>(game, "AllPlayer1CancelBullets"), 1);
            SingleBall.Create(middle, p2hpr, Vector3.One, model, Game1.GameBounds, p2bullets, 1);
            CancelBullet.Create(middle + new Vector3(0, 0, 1000), p2hpr, Vector3.One, model, Game1.GameBounds, F<List<Bullet>>(game, "AllPlayer2CancelBullets"), 1);
            SingleBall.Create(middle + new Vector3(0, 0, 1000), p1hpr, Vector3.One, model, Game1.GameBounds, p1bullets, 1);
            Run(2);

            Assert.Empty(p1bullets);
            Assert.Empty(p2bullets);
            // The cancel bullets are gone too, so a cancel is spent on the bullet it removes.
            Assert.Empty(F<List<Bullet>>(game, "AllPlayer1CancelBullets"));
            Assert.Empty(F<List<Bullet>>(game, "AllPlayer2CancelBullets"));
        }

        [Fact]
        public void WaveSpawnerSpawnsTheMobsOfTheWaveTheCrisisLevelPicks()
        {
            // Level 0 (no damage): one MobType1 wave.
            Game1 game = Start();
            Play(game);
            Assert.NotEmpty(F<List<Mob>>(game, "AllMobs"));
            Assert.All(F<List<Mob>>(game, "AllMobs"), m => Assert.IsType<MobType1>(m));
            Assert.Empty(F<List<Mob>>(game, "Mob5"));

            // Level 5 (crisis 0.5 gives 2 steps, 0.7 gives 3): the one MobType5 with its HP bar, and MobType2.
            game = Start();
            F<PlayerShip>(game, "player1").dmgHP(50);
            F<PlayerShip>(game, "player2").dmgHP(70);
            // Counting the bars before the wave lets the test spot the one bar the MobType5 adds.
            int bars = Game1.ALLHPBAR.Count;
            Play(game);
            Run(1);
            Assert.IsType<MobType5>(Assert.Single(F<List<Mob>>(game, "Mob5")));
            Assert.True(Game1.ALLHPBAR.Last().isactive);
            Assert.Equal(bars + 1, Game1.ALLHPBAR.Count);
            // Drawing the whole screen stack checks that the new bar draws alongside the match
            // without throwing.
            fixture.Screens.Draw(new GameTime()); // the bar draws with the match
            Assert.All(F<List<Mob>>(game, "AllMobs"), m => Assert.IsType<MobType2>(m));
        }
    }
}
