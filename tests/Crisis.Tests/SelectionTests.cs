/*
 * Drives the selection screen with key presses. Tab, D and Escape act for player 1, and Enter,
 * Left, Right and Back act for player 2. The per-player mode and the chosen values are read from
 * private fields as objects and converted to int, so the tests never name their types.
 * JoinAndChoose takes both players through joining, ship and equipment, and then lets the match
 * start. The cancel test steps each player back one stage at a time, and checks that the screen is
 * left only once neither player is joined.
 */
using System;
using Crisis;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Crisis.Tests
{
    [Collection("Game")]
    public class SelectionTests
    {
        readonly GameFixture fixture;

        public SelectionTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        int Mode(string player)
        {
            // Reading the field as object and converting it gives an int for whatever enum or
            // number the field holds.
            return Convert.ToInt32(GameFixture.Field<object>(fixture.Top, player + "SelectMode"));
        }

        int Chosen(string field)
        {
            return Convert.ToInt32(GameFixture.Field<object>(fixture.Top, field));
        }

        /// <summary>
        /// Player 1 takes ship 1 and equipment 3 (box 5), player 2 ship 0 and equipment 2 (box 4).
        /// </summary>
        void JoinAndChoose(int difficulty)
        {
            fixture.Show(new SelectionScreen(difficulty));
            // Tab joins player 1 and Enter joins player 2. Then D moves player 1's ship, and Tab
            // confirms it.
            fixture.Press(Keys.Tab);
            fixture.Press(Keys.Enter);
            fixture.Press(Keys.D);
            fixture.Press(Keys.Tab);
            // Two D presses move player 1's equipment, and Tab confirms it.
            fixture.Press(Keys.D);
            fixture.Press(Keys.D);
            fixture.Press(Keys.Tab);
            // Right, Enter, Left and Enter choose player 2's ship and equipment.
            fixture.Press(Keys.Right);
            fixture.Press(Keys.Enter);
            fixture.Press(Keys.Left);
            fixture.Press(Keys.Enter);
            // A few frames let the match replace the selection screen.
            fixture.Step(3);
        }

        [Fact]
        public void BothPlayersChooseAndTheMatchOfTheModeStartsWithTheirChoices()
        {
            JoinAndChoose(1);
            Assert.IsType<Game1>(fixture.Top);
            // The started Easy match holds the four values chosen on the screen.
            Assert.Equal(new[] { 1, 2, 0, 1 }, new[] { Chosen("Player1Ship"), Chosen("Player1Equipment"), Chosen("Player2Ship"), Chosen("Player2Equipment") });

            JoinAndChoose(2);
            // The Hard match is then the only screen on the stack.
            Assert.IsType<Game2>(Assert.Single(fixture.Screens.GetScreens()));
            Assert.Equal(new[] { 1, 2, 0, 1 }, new[] { Chosen("Player1Ship"), Chosen("Player1Equipment"), Chosen("Player2Ship"), Chosen("Player2Equipment") });
        }

        [Fact]
        public void CancelStepsBackOneStageAndLeavesOnlyWhenNeitherHasJoined()
        {
            fixture.Show(new SelectionScreen(1));
            // The mode value of the join stage, kept to compare against after cancelling.
            int join = Mode("Player1");
            fixture.Press(Keys.Tab);
            int ship = Mode("Player1");
            fixture.Press(Keys.Tab);
            // Escape takes player 1 back from equipment to ship.
            fixture.Press(Keys.Escape);
            Assert.Equal(ship, Mode("Player1"));
            // A second Escape takes player 1 back to the join stage.
            fixture.Press(Keys.Escape);
            Assert.Equal(join, Mode("Player1"));

            // Player 2 has joined: player 1's cancel keeps the screen.
            fixture.Press(Keys.Enter);
            // Player 1 is no longer joined, but player 2 is, so this Escape must not leave the
            // screen.
            fixture.Press(Keys.Escape);
            fixture.Step(60);
            Assert.IsType<SelectionScreen>(Assert.Single(fixture.Screens.GetScreens()));

            fixture.Press(Keys.Back);
            Assert.Equal(join, Mode("Player2"));
            // With neither player joined, player 2's Back leaves for the main menu.
            fixture.Press(Keys.Back);
            fixture.Step(60);
            Assert.IsType<MainMenuScreen>(Assert.Single(fixture.Screens.GetScreens()));
        }
    }
}
