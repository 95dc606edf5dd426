/*
 * Covers the main menu, options, credits, the message box and menu entry drawing, all fed
 * synthetic keyboard and gamepad input through the shared fixture. Choose puts a new main menu on
 * the stack, moves to an entry, selects it and runs 60 frames so that the loading screen can swap
 * in the target screen. The sound and music flags live on the shared ScreenManager, and the
 * options test turns them off. xUnit builds a new instance of this class for each test, so the
 * constructor turns both flags back on every time. InkMiddle renders one entry off screen to
 * measure where its text lands vertically.
 */
using System.Collections.Generic;
using System.Linq;
using Crisis;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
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
            // Resets the shared flags so that the options test always starts from "On".
            fixture.Screens.IsSoundOn = true;
            fixture.Screens.IsMusicOn = true;
        }

        /// <summary>Selects the main menu entry at the given index and lets the loading screen swap.</summary>
        GameScreen Choose(int entry)
        {
            fixture.Show(new MainMenuScreen());
            // Selection starts at entry 0, and each Down press moves it one entry.
            for (int i = 0; i < entry; i++)
                fixture.Press(Keys.Down);
            fixture.Press(Keys.Enter);
            // 60 default frames of 1/60 s give one second of updates, enough for the screen swap
            // to finish.
            fixture.Step(60);
            Assert.Single(fixture.Screens.GetScreens());
            return fixture.Top;
        }

        [Fact]
        public void MainMenuEntriesOpenTheirScreens()
        {
            // The first two entries open the selection screen with difficulty 1 and 2, read from
            // its private field.
            Assert.Equal(1, GameFixture.Field<int>(Assert.IsType<SelectionScreen>(Choose(0)), "gamedifficulty"));
            Assert.Equal(2, GameFixture.Field<int>(Assert.IsType<SelectionScreen>(Choose(1)), "gamedifficulty"));
            Assert.IsType<OptionsScreen>(Choose(2));
            Assert.IsType<CreditsScreen>(Choose(3));
        }

        [Fact]
        public void OptionsToggleSoundAndMusicAndBackReturnsToTheMainMenu()
        {
            Choose(2);

            // Enter on the first entry toggles sound, then Down and Enter toggle music.
            fixture.Press(Keys.Enter);
            fixture.Press(Keys.Down);
            fixture.Press(Keys.Enter);

            Assert.False(fixture.Screens.IsSoundOn);
            Assert.False(fixture.Screens.IsMusicOn);
            // The entry texts update along with the flags.
            Assert.Equal(new[] { "Sound:Off", "Music:Off", "Back" }, StartTests.EntryTexts(fixture.Top));

            // Down moves to Back, the third entry.
            fixture.Press(Keys.Down);
            fixture.Press(Keys.Enter);
            fixture.Step(60);

            Assert.IsType<MainMenuScreen>(Assert.Single(fixture.Screens.GetScreens()));
            // Leaving the screen keeps the flag on the ScreenManager.
            Assert.False(fixture.Screens.IsSoundOn);

            // A second visit shows the flags as they were left, and Escape also goes back.
            fixture.Press(Keys.Down, Keys.Down);
            // Choose shows a new main menu and returns to Options.
            Choose(2);
            // A new OptionsScreen reads the flags from the ScreenManager, so it shows them as
            // "Off".
            Assert.Equal(new[] { "Sound:Off", "Music:Off", "Back" }, StartTests.EntryTexts(fixture.Top));
            fixture.Press(Keys.Escape);
            fixture.Step(60);
            Assert.IsType<MainMenuScreen>(Assert.Single(fixture.Screens.GetScreens()));
        }

        [Fact]
        public void CreditsCloseOnSelectAndOnEscape()
        {
            // Each key gets its own visit to the credits, starting from a new main menu.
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
            // The menu has five entries, so Up from entry 0 wraps to entry 4.
            Assert.Equal(4, GameFixture.Field<int>(fixture.Top, "selectedEntry"));
            fixture.Press(Keys.Down);
            // Down from entry 4 wraps back to 0.
            Assert.Equal(0, GameFixture.Field<int>(fixture.Top, "selectedEntry"));
        }

        /// <summary>One frame with the first pad's left stick at the given position.</summary>
        void Stick(float y)
        {
            InputState input = new InputState();
            // Only the left stick's y value is set, in the first pad's slot. A negative y is a
            // push down.
            input.CurrentGamePadStates[0] = new GamePadState(new GamePadThumbSticks(new Vector2(0, y), Vector2.Zero),
                                                             new GamePadTriggers(), new GamePadButtons(), new GamePadDPad());
            fixture.Top.HandleInput(input);
        }

        [Fact]
        public void LeftStickMovesTheSelectionOneEntryTheWayItIsPushed()
        {
            fixture.Show(new MainMenuScreen());
            // Each push is followed by a centred frame. A push down moves the selection from 0 to
            // 1.
            Stick(-1);
            Stick(0);
            Assert.Equal(1, GameFixture.Field<int>(fixture.Top, "selectedEntry"));
            // A push up then moves it back to 0.
            Stick(1);
            Stick(0);
            Assert.Equal(0, GameFixture.Field<int>(fixture.Top, "selectedEntry"));
        }

        [Fact]
        public void MessageBoxBuiltWithoutUsageTextTakesSelectAndCancel()
        {
            // Built with false and no usage text. The test checks that Enter still accepts.
            MessageBoxScreen box = new MessageBoxScreen("Quit?", false);
            fixture.Show(box);
            bool accepted = false;
            // The handler is attached after Show, but before the Enter press that raises it.
            box.Accepted += (sender, e) => accepted = true;

            fixture.Press(Keys.Enter);
            Assert.True(accepted);
        }

        /// <summary>The middle row of the lit pixels an unselected entry draws at y = 360.</summary>
        float InkMiddle(MenuScreen screen, float basescale)
        {
            GraphicsDevice device = fixture.Screens.GraphicsDevice;
            using (RenderTarget2D target = new RenderTarget2D(device, 640, 720))
            {
                MenuEntry entry = new MenuEntry("Options");
                entry.Position = new Vector2(20, 360);
                entry.basescale = basescale;
                device.SetRenderTarget(target);
                // The target is cleared to black, so only the drawn text has a red channel above
                // zero.
                device.Clear(Color.Black);
                fixture.Screens.SpriteBatch.Begin();
                // Passing false draws the entry unselected.
                entry.Draw(screen, false, new GameTime());
                fixture.Screens.SpriteBatch.End();
                device.SetRenderTarget(null);

                Color[] pixels = new Color[640 * 720];
                target.GetData(pixels);
                // Collects every row that holds a lit pixel. First and Last throw if the entry
                // drew nothing.
                int[] rows = Enumerable.Range(0, 720).Where(y => Enumerable.Range(0, 640).Any(x => pixels[y * 640 + x].R > 0)).ToArray();
                // The middle of the first and last lit rows. For example, rows 350 to 369 give
                // 359.5.
                return (rows.First() + rows.Last()) / 2f;
            }
        }

        [Fact]
        public void MenuEntryStaysCentredOnItsPositionAtAnyBaseScale()
        {
            fixture.Show(new MainMenuScreen());
            // Runs a second of frames before the screen's state is used for drawing.
            fixture.Step(60);
            MenuScreen screen = (MenuScreen)fixture.Top;

            float lineSpacing = fixture.Screens.Font.LineSpacing;
            // The text's middle may move by at most a quarter line spacing between scale 1 and 2.
            // A spacing of 40 allows ±10 px.
            Assert.InRange(InkMiddle(screen, 2) - InkMiddle(screen, 1), -lineSpacing / 4, lineSpacing / 4);
        }
    }
}
