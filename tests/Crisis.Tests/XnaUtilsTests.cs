/*
 * Tests the XnaUtils helpers: Rand bounds, Invoker scheduling against GameTime's total time,
 * LogFile output and CrashReporter's log. Invoker and CrashReporter.MailTo are static, so each
 * test clears or restores what it changes. FrameRateTests adds FrameRateComponent and
 * FrameRateMonitor to the fixture's Main, feeds them synthetic times, and removes them and
 * restores the graphics settings afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using XnaUtils;
using Xunit;

namespace Crisis.Tests
{
    public class XnaUtilsTests
    {
        [Fact]
        public void RandRangesKeepTheirBoundsAndChooseRejectsAnEmptyList()
        {
            HashSet<int> inclusive = new HashSet<int>(), exclusive = new HashSet<int>();
            // With 1000 draws, each value is missed with a chance of about (2/3)^1000, so the sets
            // are almost surely complete.
            for (int i = 0; i < 1000; i++)
            {
                inclusive.Add(Rand.RangeInc(1, 3));
                exclusive.Add(Rand.Range(1, 3));
            }
            Assert.Equal(new[] { 1, 2, 3 }, inclusive.OrderBy(v => v));
            // RangeInc returns 3, but Range stops below it.
            Assert.Equal(new[] { 1, 2 }, exclusive.OrderBy(v => v));
            // Throws<Exception> needs exactly Exception, not a subclass.
            Assert.Throws<Exception>(() => Rand.Choose(new List<int>()));
        }

        static GameTime At(double seconds)
        {
            // The total time is what the schedule is measured against, and the elapsed time is a
            // fixed 0.01 s.
            return new GameTime(TimeSpan.FromSeconds(seconds), TimeSpan.FromSeconds(0.01));
        }

        [Fact]
        public void InvokerRunsAnActionOnceOnTheFirstUpdateAtItsTime()
        {
            int runs = 0;
            Invoker.Clear();
            // Sets the clock to 10 before scheduling, so a delay of 1 falls due at 11.
            Invoker.Update(At(10));
            Invoker.Invoke(() => runs++, 1);

            Invoker.Update(At(10.99));
            // At 10.99 the action is not due yet.
            Assert.Equal(0, runs);
            Invoker.Update(At(11));
            Invoker.Update(At(12));
            // It ran at 11 and did not run again at 12.
            Assert.Equal(1, runs);
        }

        [Fact]
        public void InvokerActionMayClearThePendingTasks()
        {
            int runs = 0;
            Invoker.Clear();
            Invoker.Update(At(20));
            Invoker.Invoke(() => runs++, 1);
            Invoker.Invoke(() => runs++, 5);
            // A Clear falls due at 21, the same time as the first action.
            Invoker.Invoke(Invoker.Clear, 1);

            Invoker.Update(At(21));
            Invoker.Update(At(30));
            // Neither action ran, not even the one due at 21 along with Clear.
            Assert.Equal(0, runs);
        }

        [Fact]
        public void LogFileWritesItsLinesToTheNamedFile()
        {
            // The name is built from the given prefix and placed in the temp folder.
            string path = Path.Combine(Path.GetTempPath(), LogFile.GetLogFileName("CrisisLogTest"));
            using (LogFile log = new LogFile(path))
            {
                log.WriteLine("time,score");
                // Each float is written followed by a comma, and WriteLine("") ends the line,
                // giving "1,20,".
                log.Write(new[] { 1f, 20f });
                log.WriteLine("");
            }
            string[] lines = File.ReadAllLines(path);
            // The file is deleted before the assert, so a failure leaves nothing behind.
            File.Delete(path);
            Assert.Equal(new[] { "time,score", "1,20," }, lines);
        }

        [Fact]
        public void CrashReporterWritesItsLogFileAndSurvivesTheMailStepFailing()
        {
            // An empty address makes the mail step throw on the message, before any connection.
            string mailTo = CrashReporter.MailTo;
            // MailTo is static, and the finally restores it even if OnException throws.
            CrashReporter.MailTo = "";
            try
            {
                // Throwing gives the exception a stack trace that names this test method.
                try { throw new InvalidOperationException("crash report test"); }
                catch (Exception e) { CrashReporter.OnException(e); }
            }
            finally { CrashReporter.MailTo = mailTo; }

            // The crash log goes to the working folder. The one whose text starts with this
            // message and "\n" is the one this test made.
            string file = Directory.GetFiles(".", "Crash_*.log").Single(f => File.ReadAllText(f).StartsWith("crash report test\n"));
            string text = File.ReadAllText(file);
            File.Delete(file);
            // The log includes the stack trace, so the method name appears in it.
            Assert.Contains(nameof(CrashReporterWritesItsLogFileAndSurvivesTheMailStepFailing), text);
        }
    }

    [Collection("Game")]
    public class FrameRateTests
    {
        readonly GameFixture fixture;

        public FrameRateTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void FrameCountersGiveTheRateOverTheElapsedWindow()
        {
            Game game = fixture.Game;
            GraphicsDeviceManager graphics = (GraphicsDeviceManager)game.Services.GetService(typeof(IGraphicsDeviceManager));
            // Both settings are saved and restored in the finally, so the shared game is left as
            // it was found.
            bool vsync = graphics.SynchronizeWithVerticalRetrace, fixedStep = game.IsFixedTimeStep;
            FrameRateComponent updates = new FrameRateComponent(game);
            FrameRateMonitor drawn = new FrameRateMonitor(game);
            // The components are added to the shared game and removed again in the finally.
            game.Components.Add(updates);
            game.Components.Add(drawn);
            try
            {
                // 48 frames of 21 ms: the window closes on the 48th, at 1.008 s.
                TimeSpan step = TimeSpan.FromSeconds(0.021), total = TimeSpan.Zero;
                // 48 frames of 21 ms reach 1.008 s. After 47 frames the total is 0.987 s, still
                // short of the one-second window.
                for (int frame = 1; frame <= 48; frame++)
                {
                    total += step;
                    GameTime time = new GameTime(total, step);
                    updates.Update(time);
                    drawn.Update(time);
                    drawn.Draw(time);
                    if (frame == 47)
                        Assert.Equal(0, updates.Fps);
                }
                // 48 updates over 1.008 s give about 47.62.
                Assert.Equal(48 / 1.008f, updates.Fps, 0.001f);
                // The 48th draw comes after the update that closes the window.
                Assert.Equal("#Debug#\nFPS:46.63", drawn.Details);
                // The window title starts with the monitor's details text.
                Assert.StartsWith(drawn.Details, game.Window.Title);
            }
            finally
            {
                game.Components.Remove(updates);
                game.Components.Remove(drawn);
                graphics.SynchronizeWithVerticalRetrace = vsync;
                game.IsFixedTimeStep = fixedStep;
            }
        }
    }
}
