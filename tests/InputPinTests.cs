/*
 * xUnit tests that drive the running program through the statically imported ProgramRun helpers.
 * They check the register values the program writes and the text it shows for input pins. Each
 * test first calls Play for the register offsets it depends on, starts the program, and acts on a
 * pin row or its configuration dialog. It then waits for a register or text box to reach the
 * expected value.
 */
using System.Windows.Forms;
using Xunit;
using static mPCIe_DIO_24s.Tests.ProgramRun;

namespace mPCIe_DIO_24s.Tests
{
    public class InputPinTests
    {
        [Fact]
        public void InputDirectionOffersEachPortsFunctionsAndSetsTheDirectionBits()
        {
            // AIOWDM keeps registers in a static dictionary shared by every test, so 0x03 is set
            // to 0 first. The wait can then only pass on a fresh write of 0x1B.
            Play(0x03, 0);
            using (ProgramRun run = new ProgramRun())
            {
                run.Start();

                Assert.Equal(0x1Bu, WaitForReg(0x03, 0x1Bu));
                // Port A pins offer the measuring functions, while port B offers only General
                // Input. C2, unlike C1 and C6, adds Quadrature Pulse Counter.
                Assert.Equal(new[] { "General Input", "Detect Pulse (Event)", "Event Counter", "Measure Pulse Width", "Measure Frequency", "Measure Duty Cycle" }, run.Functions("A7"));
                Assert.Equal(new[] { "General Input" }, run.Functions("B3"));
                Assert.Equal(new[] { "General Input", "Detect L-H Event", "Quadrature Pulse Counter" }, run.Functions("C2"));
                Assert.Equal(new[] { "General Input", "Detect L-H Event" }, run.Functions("C1"));
                Assert.Equal(new[] { "General Input", "Detect L-H Event" }, run.Functions("C6"));
            }
        }

        [Fact]
        public void GeneralInputShowsTheLineFromThePortsDataByte()
        {
            // 0x04 sets bit 2 of port A's byte and 0x20 sets bit 5 of port C's. So A2 and C5 read
            // High, while A1 and C1, whose bits are clear, read Low.
            Play(0x00, 0x04);
            Play(0x02, 0x20);
            using (ProgramRun run = new ProgramRun())
            {
                run.Start();

                Assert.Equal("High", run.WaitForText("A2", "tbData", "High"));
                Assert.Equal("Low", run.WaitForText("A1", "tbData", "Low"));
                Assert.Equal("High", run.WaitForText("C5", "tbData", "High"));
                Assert.Equal("Low", run.WaitForText("C1", "tbData", "Low"));
            }
        }

        [Fact]
        public void DebounceSetsAndClearsBit7OfThePinRegisterButNotOnPortB()
        {
            // Presetting 0x02 shows that debounce touches only bit 7: 0x02 becomes 0x82, then 0x02
            // again.
            Play(0x400, 0x02);
            using (ProgramRun run = new ProgramRun())
            {
                run.Start();
                CheckBox debounce = Find<CheckBox>(run.Pin("A3"), "chBxDebounce");

                run.Do(run.Main, () => debounce.Checked = true);
                Assert.Equal(0x82u, WaitForReg(0x400, 0x82u));
                run.Do(run.Main, () => debounce.Checked = false);
                Assert.Equal(0x02u, WaitForReg(0x400, 0x02u));
                // Port B rows keep the debounce box disabled.
                Assert.False(WaitForValue(() => run.Get(run.Main, () => Find<CheckBox>(run.Pin("B3"), "chBxDebounce").Enabled), false));
            }
        }

        [Fact]
        public void DetectPulseSetsTheTriggerAndIrqAndShowsTheTriggerOnItsStatusBit()
        {
            Play(0x100, 0);
            Play(0x38, 0);
            using (ProgramRun run = new ProgramRun())
            {
                run.Start();
                run.Choose("A0", "Detect Pulse (Event)");
                DetectPulseConfigWinForm dialog = run.WaitFor<DetectPulseConfigWinForm>();
                run.Do(dialog, () =>
                {
                    Find<RadioButton>(dialog, "rbFallingEdge").Checked = true;
                    Find<CheckBox>(dialog, "cbEnableIRQ").Checked = true;
                });
                run.Press(dialog, "btOK");

                Assert.Equal(0x40001u, WaitForReg(0x100, 0x40001u));
                // Enabling IRQ on A0 sets bit 8 of enable register 0x34, the first of port A's pin
                // bits.
                Assert.Equal(0x100u, WaitForReg(0x34, 0x100u));

                // With bit 8 set in both 0x38 and 0x34, AIOWDM.WaitForIRQ sees a pending A0
                // interrupt, and the row is expected to show the chosen edge.
                Play(0x38, 0x100);
                Assert.Equal("Falling Edge", run.WaitForText("A0", "tbMotOpStatus", "Falling Edge"));
                run.Do(run.Main, () => Find<Button>(run.Pin("A0"), "btMotorOpStart").PerformClick());
                Assert.Equal("", run.WaitForText("A0", "tbMotOpStatus", ""));
            }
        }

        [Fact]
        public void LowToHighEventAsksForIrqSetsTheRisingEdgeAndShowsIt()
        {
            Play(0x1100, 0);
            Play(0x38, 0);
            using (ProgramRun run = new ProgramRun())
            {
                run.Start();
                run.Choose("C0", "Detect L-H Event");

                // Choosing Detect L-H Event opens a question box instead of a dialog. The
                // assertion checks its text, and Yes enables the IRQ.
                Assert.Equal("Do you want to enable IRQ for this pin", run.Answer("Yes"));
                Assert.Equal(0x40002u, WaitForReg(0x1100, 0x40002));
                // C0 is bit 24, the first of port C's pin bits in 0x34.
                Assert.Equal(0x01000000u, WaitForReg(0x34, 0x01000000));

                Play(0x38, 0x01000000);
                Assert.Equal("Rising Edge", run.WaitForText("C0", "tbMotOpStatus", "Rising Edge"));
            }
        }

        /// <summary>
        /// Shared by both event counter tests, which open the dialog for pin A1.
        /// </summary>
        static EventCntConfigWinform OpenEventCounter(ProgramRun run, string pin)
        {
            run.Choose(pin, "Event Counter");
            return run.WaitFor<EventCntConfigWinform>();
        }

        static void PressOk(ProgramRun run, EventCntConfigWinform dialog, string threshold)
        {
            run.Do(dialog, () => Find<TextBox>(dialog, "tbCountThreshold").Text = threshold);
            run.Press(dialog, "btOk");
        }

        [Fact]
        public void EventCounterWritesTheThresholdAndShowsTheCountOrOverflow()
        {
            Play(0x200, 0);
            using (ProgramRun run = new ProgramRun())
            {
                run.Start();
                EventCntConfigWinform dialog = OpenEventCounter(run, "A1");
                run.Do(dialog, () => Find<ComboBox>(dialog, "cbCountType").SelectedIndex = 1);
                PressOk(run, dialog, "100");

                // 100 is 0x64, expected in bits 16 to 23 of 0x204. After count type index 1 is
                // chosen, the low four bits of 0x200 must read 1.
                Assert.Equal(0x00640000u, WaitForReg(0x204, 0x00640000u));
                Assert.Equal(0x1u, WaitForValue(() => Reg(0x200) & 0xF, 0x1u));
                // With 0x64 kept in the threshold bits, the test expects a top byte of 5 to show
                // as the count. In the next step, bit 15 (0x8000) should show as Overflow.
                Play(0x204, 0x05640000);
                Assert.Equal("5", run.WaitForText("A1", "tbFreq", "5"));
                Play(0x204, 0x00648000);
                Assert.Equal("Overflow", run.WaitForText("A1", "tbFreq", "Overflow"));
            }
        }

        [Fact]
        public void EventCounterRefusesAnEmptyZeroOrTooLargeThreshold()
        {
            Play(0x204, 0);
            using (ProgramRun run = new ProgramRun())
            {
                run.Start();
                EventCntConfigWinform dialog = OpenEventCounter(run, "A1");

                // Each refusal leaves the dialog open, and its message must be answered before the
                // next try. Register 0x204 must still be 0 at the end.
                PressOk(run, dialog, "");
                Assert.Equal("Please enter valid Threshold Count value", run.Answer("OK"));
                PressOk(run, dialog, "0");
                Assert.Equal("Counter Threshold value is invalid. Value should be non-zero", run.Answer("OK"));
                PressOk(run, dialog, "256");
                Assert.Equal("Please enter Threshold Count value below 255", run.Answer("OK"));
                PressOk(run, dialog, "70000");
                Assert.Equal("Entered Counter Threshold value is invalid. May be too long", run.Answer("OK"));

                Assert.True(WaitForValue(() => run.Get(dialog, () => dialog.Visible), true));
                Assert.Equal(0u, WaitForReg(0x204, 0u));
            }
        }

        [Fact]
        public void MeasurePulseWidthSetsItsModeAndShowsHighAndLowTimes()
        {
            Play(0x300, 0);
            // 0x007D0064 holds 0x007D (125) and 0x0064 (100). The expected texts, 800 ns and 1 us,
            // are 100 and 125 times 8 ns.
            Play(0x308, 0x007D0064);
            using (ProgramRun run = new ProgramRun())
            {
                run.Start();
                run.Choose("A2", "Measure Pulse Width");

                Assert.Equal("800 ns", run.WaitForText("A2", "tbPWHigh", "800 ns"));
                Assert.Equal("1 us", run.WaitForText("A2", "tbPWLow", "1 us"));
                Assert.Equal(0x10u, WaitForReg(0x300, 0x10u));
            }
        }

        [Fact]
        public void MeasureFrequencySetsItsModeAndShowsTheFrequencyOrNoneForAZeroCount()
        {
            Play(0x400, 0);
            // A zero count must show "--". The later value 125000 is expected as 1 KHz.
            Play(0x414, 0);
            using (ProgramRun run = new ProgramRun())
            {
                run.Start();
                run.Choose("A3", "Measure Frequency");

                Assert.Equal(0x40u, WaitForReg(0x400, 0x40u));
                Assert.Equal("--", run.WaitForText("A3", "tbFreq", "--"));
                Play(0x414, 125000);
                Assert.Equal("1 KHz", run.WaitForText("A3", "tbFreq", "1 KHz"));
            }
        }

        [Fact]
        public void MeasureDutyCycleSetsItsModeAndShowsTheDuty()
        {
            Play(0x500, 0);
            // 0x927C30D4 holds 0x927C (37500) and 0x30D4 (12500). 12500 of their 50000 total is
            // the expected 25 %.
            Play(0x50C, 0x927C30D4);
            using (ProgramRun run = new ProgramRun())
            {
                run.Start();
                run.Choose("A4", "Measure Duty Cycle");

                Assert.Equal("25 %", run.WaitForText("A4", "tbFreq", "25 %"));
                Assert.Equal(0x20u, WaitForReg(0x500, 0x20u));
            }
        }
    }
}
