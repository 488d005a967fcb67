/*
 * xUnit tests of the main window's shared behavior: the interrupt log, the clear buttons, the
 * register tool, the driver log, IO-mapped startup and shutdown. Interrupts are raised by setting
 * pin bits in status register 0x38 while the matching bits in enable register 0x34 are set, which
 * is when AIOWDM.WaitForIRQ returns. Log lines are read by splitting tbLog and are matched against
 * LogStamp. Tests wait on conditions rather than sleeping, except where they must show that
 * something did not change.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AIOWDMNet;
using Xunit;
using static mPCIe_DIO_24s.Tests.ProgramRun;

namespace mPCIe_DIO_24s.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// Matches the start of a log line: four, two and two digits joined by colons, a space, a
        /// time, then " - ".
        /// </summary>
        const string LogStamp = @"^\d{4}:\d\d:\d\d \d\d:\d\d:\d\d - ";

        static string Log(ProgramRun run)
        {
            return run.Get(run.Main, () => Find<TextBox>(run.Main, "tbLog").Text);
        }

        /// <summary>
        /// Waits for a log line that ends with the text and returns it, or null when none came.
        /// </summary>
        static string WaitForLogLine(ProgramRun run, string text)
        {
            // Lines are split on CRLF, and LastOrDefault takes the newest line with the wanted
            // ending.
            Func<string> line = () => Log(run).Split(new[] { "\r\n" }, StringSplitOptions.None).LastOrDefault(l => l.EndsWith(" - " + text));
            WaitForValue(() => line() != null, true);
            return line();
        }

        /// <summary>
        /// Yes to the IRQ question sets the pin's bit in 0x34.
        /// </summary>
        static void AnswerIrqYes(ProgramRun run, string pin)
        {
            run.Choose(pin, "Detect L-H Event");
            run.Answer("Yes");
        }

        [Fact]
        public void InterruptOfAPinWithIrqIsLoggedAndTheStatusIsCleared()
        {
            Play(0x38, 0);
            using (ProgramRun run = new ProgramRun())
            {
                run.Start();
                run.Choose("A2", "Detect Pulse (Event)");
                DetectPulseConfigWinForm dialog = run.WaitFor<DetectPulseConfigWinForm>();
                run.Do(dialog, () => Find<CheckBox>(dialog, "cbEnableIRQ").Checked = true);
                run.Press(dialog, "btOK");
                AnswerIrqYes(run, "C5");
                // 0x20000400 is A2's bit 10 plus C5's bit 29. Waiting for it makes sure both
                // enables are written before any status bit is set.
                WaitForReg(0x34, 0x20000400);

                Play(0x38, 0x400);
                Assert.Matches(LogStamp + @"Interrupt on Port A\[2\]$", WaitForLogLine(run, "Interrupt on Port A[2]"));
                // 0 here shows the status was cleared after logging; in AIOWDM, a write to 0x29
                // zeroes 0x38.
                Assert.Equal(0u, WaitForReg(0x38, 0));
                Play(0x38, 0x20000000);
                // Port C pins 4 to 7 are logged as CH, and pins 0 to 3 as CL.
                Assert.Matches(LogStamp + @"Interrupt on Port CH\[5\]$", WaitForLogLine(run, "Interrupt on Port CH[5]"));
            }
        }

        [Fact]
        public void InterruptOfTheQuadratureIndexPinIsNotLogged()
        {
            Play(0x38, 0);
            using (ProgramRun run = new ProgramRun())
            {
                run.Start();
                AnswerIrqYes(run, "C2");
                AnswerIrqYes(run, "C3");
                // 0x0C000000 is bits 26 and 27, the enables for C2 and C3.
                WaitForReg(0x34, 0x0C000000);
                PairTests.ClaimCounterOnC0(run);
                PairTests.TickResetOnEvent(run, true);
                run.Answer("Yes");
                // PC2's row is disabled only after the program has saved it as the index pin.
                WaitForValue(() => run.Get(run.Main, () => run.Pin("C2").Enabled), false);

                // C2's status must still be cleared but not logged. The C3 interrupt that follows
                // proves the interrupt handling is still running.
                Play(0x38, 0x04000000);
                WaitForReg(0x38, 0);
                Play(0x38, 0x08000000);
                Assert.Matches(LogStamp + @"Interrupt on Port CL\[3\]$", WaitForLogLine(run, "Interrupt on Port CL[3]"));
                Assert.DoesNotContain("Interrupt on Port CL[2]", Log(run));
                PairTests.ReleaseCounter(run);
            }
        }

        [Fact]
        public void ClearCountersPulsesBit0AndKeepsTheOtherBitsAfterYesOnly()
        {
            using (ProgramRun run = new ProgramRun())
            {
                run.Start();
                // The preset 0x104 has bits 2 and 8 set. Yes must write it with bit 0 added,
                // 0x105, and then 0x104 again, while No leaves the last write at 0x104.
                Play(0x34, 0x104);

                run.Press(run.Main, "btClearCounter");
                Assert.Equal("This will reset all the counter values. Do you want to continue?", run.Answer("No"));
                Assert.Equal("0x00000104", run.LastWrites(0x34, 1));
                run.Press(run.Main, "btClearCounter");
                run.Answer("Yes");
                Assert.Equal("0x00000105 0x00000104", WaitForValue(() => run.LastWrites(0x34, 2), "0x00000105 0x00000104"));
            }
        }

        [Fact]
        public void ClearLogEmptiesTheLogAfterYesOnly()
        {
            using (ProgramRun run = new ProgramRun())
            {
                run.Start();
                string log = Log(run);

                run.Press(run.Main, "btClearLog");
                Assert.Equal("This will clear the log data. Do you want to continue?", run.Answer("No"));
                // Comparing against the text captured before pressing proves No leaves the log as
                // it was.
                Assert.Equal(log, Log(run));
                run.Press(run.Main, "btClearLog");
                run.Answer("Yes");
                Assert.Equal("", WaitForValue(() => Log(run), ""));
            }
        }

        [Fact]
        public void ReadWriteToolReadsAndWritesRegistersRefusesBadHexAndPausesPolling()
        {
            Play(0x00, 0);
            // 0x100 holds 0x42 for the tool's read. 0x00 starts at 0, so A2 reads Low until the
            // tool writes 4, which sets bit 2.
            Play(0x100, 0x42);
            using (ProgramRun run = new ProgramRun())
            {
                run.Start();
                run.WaitForText("A2", "tbData", "Low");
                run.Press(run.Main, "btTestButton");
                TestUIWinform tool = run.WaitFor<TestUIWinform>();
                TextBox address = Find<TextBox>(tool, "tbAddress");
                TextBox value = Find<TextBox>(tool, "tbValue");

                run.Do(tool, () => address.Text = "zz");
                run.Press(tool, "btRead");
                Assert.Equal("Please enter a valid hex Address", run.Answer("OK"));
                run.Do(tool, () => address.Text = "100");
                run.Press(tool, "btRead");
                Assert.Equal("42", WaitForValue(() => run.Get(tool, () => value.Text), "42"));
                run.Do(tool, () => { address.Text = "0"; value.Text = "4"; });
                run.Press(tool, "btWrite");
                Assert.Equal(4u, WaitForReg(0x00, 4));

                // A sleep is needed here rather than a wait. A2 must stay Low for 1.5 s while the
                // tool is open, showing that data polling is paused; closing the tool lets A2 show
                // High.
                Thread.Sleep(1500);
                Assert.Equal("Low", run.Text("A2", "tbData"));
                run.Do(tool, tool.Close);
                Assert.Equal("High", run.WaitForText("A2", "tbData", "High"));
            }
        }

        [Fact]
        public void DriverLogListsTheProgramsWritesWithTimeStamps()
        {
            Play(0x300, 0);
            using (ProgramRun run = new ProgramRun())
            {
                run.Start();
                run.Choose("A2", "Measure Pulse Width");
                WaitForReg(0x300, 0x10);

                run.Press(run.Main, "btDriverLog");
                AIOWDMLog log = run.WaitFor<AIOWDMLog>();
                string[] lines = run.Get(log, () => Find<ListBox>(log, "lbWrites").Items.Cast<string>().ToArray());
                // Driver log lines carry a time with milliseconds, two spaces, the four-digit hex
                // offset and the eight-digit hex value.
                Assert.Matches(@"^\d\d:\d\d:\d\d\.\d{3}  0x0300 <- 0x00000010$", lines.Last(line => line.Contains("0x0300 <-")));
                run.Do(log, log.Close);
            }
        }

        [Fact]
        public void IoMappedStartOffersOnlyGeneralInputAndOutput()
        {
            using (ProgramRun run = new ProgramRun())
            {
                // Starting IO mapped limits every pin to General Input, or to General Output after
                // the direction change below.
                run.Start(ioMapped: true);

                Assert.StartsWith("Driver is configured as IO mapped.", Log(run));
                Assert.Equal(new[] { "General Input" }, run.Functions("A0"));
                Assert.Equal(new[] { "General Input" }, run.Functions("C0"));
                run.SetDirection("B", eDirection.eOutput);
                run.SetDirection("CH", eDirection.eOutput);
                Assert.Equal(new[] { "General Output" }, run.Functions("B1"));
                Assert.Equal(new[] { "General Output" }, run.Functions("C4"));
            }
        }

        [Fact]
        public void ClosingTheMainWindowEndsTheProgramAndItsIrqThread()
        {
            using (ProgramRun run = new ProgramRun())
            {
                StartUpWinForm startup = run.WaitFor<StartUpWinForm>();
                run.Start();

                run.Post(run.Main, run.Main.Close);
                Assert.True(run.WaitForEnd());
                // Closing the main window must also dispose the hidden startup window.
                Assert.True(startup.IsDisposed);
                // With the IRQ thread ended, a pending interrupt stays pending.
                Play(0x34, 0x100);
                // 0x100 in both 0x38 and 0x34 is a pending A0 interrupt that nothing clears once
                // the program has ended.
                Play(0x38, 0x100);
                Thread.Sleep(500);
                Assert.Equal(0x100u, Reg(0x38));
                // Both registers go back to 0, because AIOWDM's registers are static and shared by
                // every test in the process.
                Play(0x38, 0);
                Play(0x34, 0);
            }
        }
    }
}
