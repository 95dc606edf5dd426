/*
 * Checks the screens that the fixture captured after the program's first frame: the main menu on
 * top with its five entry texts in order, and a loaded font. EntryTexts reads a menu's private
 * entry list and is also used by MenuTests.
 */
using System.Collections.Generic;
using System.Linq;
using Crisis;
using Xunit;

namespace Crisis.Tests
{
    [Collection("Game")]
    public class StartTests
    {
        readonly GameFixture fixture;

        public StartTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        internal static string[] EntryTexts(GameScreen screen)
        {
            // Reads the private menuEntries list by name and returns each entry's text in order.
            return GameFixture.Field<List<MenuEntry>>(screen, "menuEntries").Select(e => e.Text).ToArray();
        }

        [Fact]
        public void ProgramStartsOnTheMainMenuWithItsFiveEntries()
        {
            GameScreen top = fixture.StartScreens.Last();

            Assert.IsType<MainMenuScreen>(top);
            Assert.Equal(new[] { "Start Game(Easy)", "Start Game(Hard)", "Options", "Credits", "Exit" }, EntryTexts(top));
            Assert.NotNull(fixture.Screens.Font);
        }
    }
}
