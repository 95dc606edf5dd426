/*
 * Checks parts of the matches outside a full game: how GameObject builds its rotation from angles
 * or axes, how Timer counts, and how ship trails leave a particle manager. RotationMatrix is read
 * only after Update, which Built calls, so each check sees the matrix that Update built from the
 * object's current angles or axes. The trail test shows a new Game1 to get a ship, but uses its
 * own ParticleSystemManager.
 */
using System;
using System.Collections;
using Crisis;
using DPSF;
using Microsoft.Xna.Framework;
using Xunit;

namespace Crisis.Tests
{
    /// <summary>Parts the matches are built from: object rotation, timers and ship trails.</summary>
    [Collection("Game")]
    public class PartsTests
    {
        readonly GameFixture fixture;

        public PartsTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        static void AssertNear(Vector3 expected, Vector3 actual)
        {
            // Allows a distance of 0.001 for floating-point error in the matrix math.
            Assert.True(Vector3.Distance(expected, actual) < 0.001f, "expected " + expected + ", was " + actual);
        }

        static Matrix Built(GameObject item)
        {
            // Update builds RotationMatrix from the object's current angles or axes.
            item.Update(new GameTime());
            return item.RotationMatrix;
        }

        static GameObject InHprMode()
        {
            // The constructor without forward and up vectors, which the name marks as the angle
            // mode.
            return new GameObject(Vector3.Zero, Vector3.Zero, Vector3.One, null);
        }

        [Fact]
        public void AxisSettersAndGlobalRotateTurnTheBuiltRotationAsTheAnglesDo()
        {
            // A quarter turn of yaw faces Vector3.Left, whichever way the rotation is built.
            Vector3 yaw = new Vector3(MathHelper.PiOver2, 0, 0);
            GameObject byAngles = InHprMode();
            // The yaw is in the x component of the vector.
            byAngles.GlobalRotate(yaw);
            // The same turn applied to an object built from forward and up axes.
            GameObject byAxes = new GameObject(Vector3.Zero, Vector3.Forward, Vector3.Up, Vector3.One, null);
            byAxes.GlobalRotate(yaw);
            GameObject setAngles = new GameObject(Vector3.Zero, Vector3.Forward, Vector3.Up, Vector3.One, null);
            setAngles.SetHpr(yaw);
            foreach (GameObject item in new[] { byAngles, byAxes, setAngles })
                AssertNear(Vector3.Left, Built(item).Forward);

            // Right pointing forward leaves the object facing left; a new up is kept.
            GameObject turned = InHprMode();
            // Setting right to Forward turns the object to face Left.
            turned.SetRight(Vector3.Forward);
            AssertNear(Vector3.Left, Built(turned).Forward);
            GameObject rolled = InHprMode();
            // Setting up to Right leaves the built Up equal to Right.
            rolled.SetUp(Vector3.Right);
            AssertNear(Vector3.Right, Built(rolled).Up);
        }

        [Fact]
        public void EndTimerSetUpWithItsTimesCountsFromTheStartToTheEnd()
        {
            Timer timer = new Timer();
            // Set up with times 1 and 3, then updated in steps of one second.
            timer.Setup(1, 1f, 3f);
            GameTime second = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(1));

            timer.Update(second);
            // After one second, 2 s remain.
            Assert.Equal(2f, timer.GetTimeRemaining());
            timer.Update(second);
            Assert.False(timer.HasCounterHit());
            timer.Update(second);
            // The counter has not hit after two seconds, but has after three.
            Assert.True(timer.HasCounterHit());
        }

        [Fact]
        public void DisablingTheTrailsTakesBothOutOfTheParticleManager()
        {
            Game1 game = new Game1(PlayerIndex.One, PlayerIndex.Two, 0, 0, 0, 0);
            fixture.Show(game);
            PlayerShip ship = GameFixture.Field<PlayerShip>(game, "player1");
            // A separate manager, so the match's own particle systems are not touched.
            ParticleSystemManager manager = new ParticleSystemManager();

            ship.EnableRedParticles(fixture.Screens.GraphicsDevice, fixture.Game.Content, manager);
            ship.DisableParticles(manager);
            // mcParticleSystems is the manager's private list. It is empty once both trails are
            // disabled.
            Assert.Empty(GameFixture.Field<IList>(manager, "mcParticleSystems"));
        }
    }
}
