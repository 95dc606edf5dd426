using System.Collections.Generic;
using System.Linq;
using Crisis;
using Xunit;

namespace Crisis.Tests
{
    public class StartTests
    {
        internal static string[] EntryTexts(GameScreen screen)
        {
            return GameFixture.Field<List<MenuEntry>>(screen, "menuEntries").Select(e => e.Text).ToArray();
        }

        [Fact]
        public void ProgramStartsOnTheMainMenuWithItsFiveEntries()
        {
            using (Main main = new Main())
            {
                main.RunOneFrame();
                ScreenManager screens = main.Components.OfType<ScreenManager>().Single();

                Assert.IsType<MainMenuScreen>(screens.GetScreens().Last());
                Assert.Equal(new[] { "Start Game(Easy)", "Start Game(Hard)", "Options", "Credits", "Exit" },
                             EntryTexts(screens.GetScreens().Last()));
                Assert.NotNull(screens.Font);
            }
        }
    }
}
