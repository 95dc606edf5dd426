using System.Collections.Generic;
using Crisis;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Crisis.Tests
{
    [Collection("Game")]
    public class MenuTests
    {
        readonly GameFixture fixture;

        public MenuTests(GameFixture fixture)
        {
            this.fixture = fixture;
            fixture.Screens.IsSoundOn = true;
            fixture.Screens.IsMusicOn = true;
        }

        /// <summary>Selects the main menu entry at the given index and lets the loading screen swap.</summary>
        GameScreen Choose(int entry)
        {
            fixture.Show(new MainMenuScreen());
            for (int i = 0; i < entry; i++)
                fixture.Press(Keys.Down);
            fixture.Press(Keys.Enter);
            fixture.Step(60);
            Assert.Single(fixture.Screens.GetScreens());
            return fixture.Top;
        }

        [Fact]
        public void MainMenuEntriesOpenTheirScreens()
        {
            Assert.Equal(1, GameFixture.Field<int>(Assert.IsType<SelectionScreen>(Choose(0)), "gamedifficulty"));
            Assert.Equal(2, GameFixture.Field<int>(Assert.IsType<SelectionScreen>(Choose(1)), "gamedifficulty"));
            Assert.IsType<OptionsScreen>(Choose(2));
            Assert.IsType<CreditsScreen>(Choose(3));
        }

        [Fact]
        public void OptionsToggleSoundAndMusicAndBackReturnsToTheMainMenu()
        {
            Choose(2);

            fixture.Press(Keys.Enter);
            fixture.Press(Keys.Down);
            fixture.Press(Keys.Enter);

            Assert.False(fixture.Screens.IsSoundOn);
            Assert.False(fixture.Screens.IsMusicOn);
            Assert.Equal(new[] { "Sound:Off", "Music:Off", "Back" }, StartTests.EntryTexts(fixture.Top));

            fixture.Press(Keys.Down);
            fixture.Press(Keys.Enter);
            fixture.Step(60);

            Assert.IsType<MainMenuScreen>(Assert.Single(fixture.Screens.GetScreens()));
            Assert.False(fixture.Screens.IsSoundOn);

            // A second visit shows the flags as they were left, and Escape also goes back.
            fixture.Press(Keys.Down, Keys.Down);
            Choose(2);
            Assert.Equal(new[] { "Sound:Off", "Music:Off", "Back" }, StartTests.EntryTexts(fixture.Top));
            fixture.Press(Keys.Escape);
            fixture.Step(60);
            Assert.IsType<MainMenuScreen>(Assert.Single(fixture.Screens.GetScreens()));
        }

        [Fact]
        public void CreditsCloseOnSelectAndOnEscape()
        {
            foreach (Keys key in new[] { Keys.Enter, Keys.Escape })
            {
                Choose(3);
                fixture.Press(key);
                fixture.Step(60);
                Assert.IsType<MainMenuScreen>(Assert.Single(fixture.Screens.GetScreens()));
            }
        }

        [Fact]
        public void MenuSelectionWrapsAtBothEnds()
        {
            fixture.Show(new MainMenuScreen());
            fixture.Press(Keys.Up);
            Assert.Equal(4, GameFixture.Field<int>(fixture.Top, "selectedEntry"));
            fixture.Press(Keys.Down);
            Assert.Equal(0, GameFixture.Field<int>(fixture.Top, "selectedEntry"));
        }
    }
}
