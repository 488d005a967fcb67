/*
 * Tests the functions that take a pair of port C lines: the quadrature counter on C0 and C1 (or C2
 * and C3) and the motor control output on C4 and C5. Helpers claim a pair by choosing the function
 * on its first line and answering Yes to the pair prompt. Tests then check the counter registers
 * 0x40 and 0x44 or the generator registers 0x60 to 0x68, together with the status and buttons of
 * the pair's lines. Each test releases its pair before its run ends by switching the port's
 * direction, which gives the lines plain general functions again. The refusal tests show that only
 * one counter and one motor output can be claimed at a time.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static mPCIe_DIO_24s.Tests.ProgramRun;

namespace mPCIe_DIO_24s.Tests
{
    public class PairTests
    {
        /// <summary>
        /// Works with CL as it is after Start here; after ReleaseCounter, a test must set CL back
        /// to input first, as the release test does.
        /// </summary>
        internal static void ClaimCounterOnC0(ProgramRun run)
        {
            run.Choose("C0", "Quadrature Pulse Counter");
            Assert.Equal("Quadrature input is a pair of signals. \r\nLines PC0 & PC1 will be configured as Quadrature input. \r\rDo you want to continue?", run.Answer("Yes"));
            // Locking the first line's list is the last thing the program does after Yes.
            ComboBox functions = Find<ComboBox>(run.Pin("C0"), "cbAltFun");
            // Waits up to the timeout without asserting anything; the callers' register checks
            // catch a claim that did not happen.
            WaitForValue(() => run.Get(run.Main, () => functions.Enabled), false);
        }

        /// <summary>
        /// Posts the tick because ticking it on opens a Yes/No box whose modal loop would block an
        /// Invoke; the Get that follows only waits until the UI thread has pumped past the posted
        /// change, and the caller answers any box.
        /// </summary>
        internal static void TickResetOnEvent(ProgramRun run, bool isChecked)
        {
            CheckBox resetOnEvent = Find<CheckBox>(run.Pin("C0"), "cbResetOnEvent");
            run.Post(run.Main, () => resetOnEvent.Checked = isChecked);
            run.Get(run.Main, () => resetOnEvent.Checked);
        }

        /// <summary>
        /// Port CL as output gives its lines General Output, which releases the counter.
        /// </summary>
        internal static void ReleaseCounter(ProgramRun run)
        {
            // Every counter test ends here, so that the static Main_Form.IsQdcUsed, which the
            // release test checks, is false when the next run claims a counter.
            run.SetDirection("CL", eDirection.eOutput);
        }

        [Fact]
        public void QuadratureCounterSetsUpThePairShowsTheCountAndResetsIt()
        {
            Play(0x40, 0);
            // 0x44 holds the count that C1's status shows, so 123 should appear there as decimal
            // text.
            Play(0x44, 123);
            using (ProgramRun run = new ProgramRun())
            {
                run.Start();
                ClaimCounterOnC0(run);

                // Claiming C0 writes 0x29 to 0x40; the second line, C1, loses its function text
                // and its button becomes Reset.
                Assert.Equal(0x29u, WaitForReg(0x40, 0x29));
                Assert.True(WaitForValue(() => run.Get(run.Main, () => Find<Panel>(run.Pin("C0"), "panResetOnEvent").Visible), true));
                Assert.Equal("", run.WaitForText("C1", "cbAltFun", ""));
                Assert.Equal("Reset", run.WaitForText("C1", "btMotorOpStart", "Reset"));
                Assert.Equal("123", run.WaitForText("C1", "tbMotOpStatus", "123"));

                // Reset writes 0x39 and then 0x29 to 0x40, that is bit 4 (0x10) set and then
                // cleared; LastWrites reads both writes from the driver log.
                run.Press(run.Pin("C1"), "btMotorOpStart");
                Assert.Equal("0x00000039 0x00000029", WaitForValue(() => run.LastWrites(0x40, 2), "0x00000039 0x00000029"));
                ReleaseCounter(run);
            }
        }

        [Fact]
        public void OnlyOneQuadratureCounterIsAllowed()
        {
            using (ProgramRun run = new ProgramRun())
            {
                run.Start();
                ClaimCounterOnC0(run);

                // A second claim, on C2, is refused; C2 falls back to General Input and 0x40 keeps
                // 0x29.
                run.Choose("C2", "Quadrature Pulse Counter");
                Assert.Equal("Only one Quadrature Counter is allowed", run.Answer("OK"));
                Assert.Equal("General Input", run.WaitForText("C2", "cbAltFun", "General Input"));
                Assert.Equal(0x29u, WaitForReg(0x40, 0x29u));
                ReleaseCounter(run);
            }
        }

        [Fact]
        public void ResetOnEventMakesPC2TheIndexPinAndUntickingUndoesIt()
        {
            using (ProgramRun run = new ProgramRun())
            {
                run.Start();
                ClaimCounterOnC0(run);

                // Ticking the box asks first; Yes adds bit 6 (0x40) to give 0x69 and disables the
                // row of C2, the index pin.
                TickResetOnEvent(run, true);
                Assert.Equal("Do you want to enable PC2 as reset source for Quadrature Counter", run.Answer("Yes"));
                Assert.Equal(0x69u, WaitForReg(0x40, 0x69));
                Assert.False(WaitForValue(() => run.Get(run.Main, () => run.Pin("C2").Enabled), false));

                // Unticking asks nothing; it restores 0x29 and re-enables C2's row.
                TickResetOnEvent(run, false);
                Assert.Equal(0x29u, WaitForReg(0x40, 0x29u));
                Assert.True(WaitForValue(() => run.Get(run.Main, () => run.Pin("C2").Enabled), true));
                ReleaseCounter(run);
            }
        }

        [Fact]
        public void AnsweringNoToTheResetSourceOnlyUnticksTheBox()
        {
            // A count of 0x10 shows as "16", and later 0x20 shows as "32", so the counter keeps
            // being read after the refused tick.
            Play(0x44, 0x10);
            using (ProgramRun run = new ProgramRun())
            {
                run.Start();
                ClaimCounterOnC0(run);
                Assert.Equal("16", run.WaitForText("C1", "tbMotOpStatus", "16"));

                TickResetOnEvent(run, true);
                // No only unticks the box, and the pair stays claimed.
                run.Answer("No");
                Assert.False(run.Get(run.Main, () => Find<CheckBox>(run.Pin("C0"), "cbResetOnEvent").Checked));
                Play(0x44, 0x20);
                Assert.Equal("32", run.WaitForText("C1", "tbMotOpStatus", "32"));
                ReleaseCounter(run);
            }
        }

        [Fact]
        public void ResetOnEventActsOnTheCounterAndItsIndexPinWhateverPinWasTouchedLast()
        {
            // 0x1300 starts non-zero so that its later drop to 0 is visible; 0x38 starts clear and
            // later carries C3's event flag.
            Play(0x1300, 0x1234);
            Play(0x38, 0);
            using (ProgramRun run = new ProgramRun())
            {
                run.Start();
                ClaimCounterOnC0(run);
                // C3 gets an event function and becomes the pin touched last before the reset box;
                // Yes writes 0x40002 to 0x1400.
                run.Choose("C3", "Detect L-H Event");
                run.Answer("Yes");
                Assert.Equal(0x40002u, WaitForReg(0x1400, 0x40002u));

                TickResetOnEvent(run, true);
                run.Answer("Yes");
                Assert.Equal(0x69u, WaitForReg(0x40, 0x69u));
                // Bit 27 of 0x38 (0x08000000) makes C3 report Rising Edge.
                Play(0x38, 0x08000000);
                Assert.Equal("Rising Edge", run.WaitForText("C3", "tbMotOpStatus", "Rising Edge"));

                // After C3's button is pressed and the box is unticked, 0x1300 reads 0 and 0x1400
                // keeps C3's 0x40002, while the untick still acts on 0x40 and on C2.
                run.Press(run.Pin("C3"), "btMotorOpStart");
                TickResetOnEvent(run, false);
                Assert.Equal(0u, WaitForReg(0x1300, 0u));
                Assert.Equal(0x40002u, Reg(0x1400));
                Assert.Equal(0x29u, WaitForReg(0x40, 0x29u));
                Assert.True(WaitForValue(() => run.Get(run.Main, () => run.Pin("C2").Enabled), true));
                // C3 still reports its event after the untick.
                Play(0x38, 0x08000000);
                Assert.Equal("Rising Edge", run.WaitForText("C3", "tbMotOpStatus", "Rising Edge"));
                ReleaseCounter(run);
            }
        }

        [Fact]
        public void ReleasingTheCounterLineFreesTheCounterAndTheIndexPin()
        {
            using (ProgramRun run = new ProgramRun())
            {
                run.Start();
                ClaimCounterOnC0(run);
                TickResetOnEvent(run, true);
                run.Answer("Yes");
                WaitForValue(() => run.Get(run.Main, () => run.Pin("C2").Enabled), false);

                // Releasing with reset-on-event still on clears 0x40 completely, re-enables C2 and
                // clears the static IsQdcUsed.
                ReleaseCounter(run);
                Assert.Equal(0u, WaitForReg(0x40, 0u));
                Assert.True(WaitForValue(() => run.Get(run.Main, () => run.Pin("C2").Enabled), true));
                Assert.False(Main_Form.IsQdcUsed);

                // ReleaseCounter left CL as output, where the counter isn't offered, so CL goes
                // back to input before C2 is claimed.
                run.SetDirection("CL", eDirection.eInput);
                run.Choose("C2", "Quadrature Pulse Counter");
                run.Answer("Yes");
                // A pair starting at C2 writes 0x2A, where a pair starting at C0 writes 0x29.
                Assert.Equal(0x2Au, WaitForReg(0x40, 0x2A));
                ReleaseCounter(run);
            }
        }

        static McsConfigWinForm ClaimMotorOutputOnC4(ProgramRun run)
        {
            // Motor Control Output is offered on C4 only when port CH is output, as the first
            // output test shows.
            run.SetDirection("CH", eDirection.eOutput);
            run.Choose("C4", "Motor Control Output");
            Assert.Equal("Quadrature output is a pair of signals. \r\nLines PC4 & PC5 will be configured as Quadrature output. \r\rDo you want to continue?", run.Answer("Yes"));
            return run.WaitFor<McsConfigWinForm>();
        }

        /// <summary>
        /// Fills all four fields in one UI-thread call and then presses OK; freqUnit is the index
        /// of the frequency unit, where 0 is shown as Hz and 1 is the default used by most tests.
        /// </summary>
        static void PressOk(ProgramRun run, McsConfigWinForm dialog, string baseFreq, string offsetCount, int freqUnit = 1)
        {
            run.Do(dialog, () =>
            {
                Find<ComboBox>(dialog, "cbMotDir").SelectedIndex = 0;
                Find<ComboBox>(dialog, "cbFreqUnit").SelectedIndex = freqUnit;
                Find<TextBox>(dialog, "tbBaseFreq").Text = baseFreq;
                Find<TextBox>(dialog, "tbOffCnt").Text = offsetCount;
            });
            run.Press(dialog, "btOk");
        }

        /// <summary>
        /// Port CH as input gives its lines General Input, which releases the generator.
        /// </summary>
        static void ReleaseMotorOutput(ProgramRun run)
        {
            run.SetDirection("CH", eDirection.eInput);
        }

        [Fact]
        public void MotorControlOutputWritesTheGeneratorShowsStepsStartsAndEdits()
        {
            using (ProgramRun run = new ProgramRun())
            {
                run.Start();
                McsConfigWinForm dialog = ClaimMotorOutputOnC4(run);
                PressOk(run, dialog, "10", "100");

                // A base frequency of 10 in unit 1 writes 6250 to 0x64, the offset count 100 goes
                // to 0x68 and the mode 0x5B to 0x60, and C4 then shows the direction and the step
                // count.
                Assert.Equal(6250u, WaitForReg(0x64, 6250u));
                Assert.Equal(100u, WaitForReg(0x68, 100u));
                Assert.Equal(0x5Bu, WaitForReg(0x60, 0x5Bu));
                Assert.Equal("F : 100 Steps", run.WaitForText("C4", "tbMotOpStatus", "F : 100 Steps"));
                // Start belongs to the second line, C5, and sets bit 5 (0x20) of 0x60: 0x5B
                // becomes 0x7B.
                run.Press(run.Pin("C5"), "btMotorOpStart");
                Assert.Equal(0x7Bu, WaitForReg(0x60, 0x7Bu));

                // C4's button reopens the dialog, filled with the entries that were accepted
                // before.
                run.Press(run.Pin("C4"), "btMotorOpStart");
                McsConfigWinForm edit = run.WaitFor<McsConfigWinForm>();
                Assert.Equal("10", run.Get(edit, () => Find<TextBox>(edit, "tbBaseFreq").Text));
                Assert.Equal("100", run.Get(edit, () => Find<TextBox>(edit, "tbOffCnt").Text));
                run.Do(edit, edit.Close);
                ReleaseMotorOutput(run);
                Assert.Equal(0u, WaitForReg(0x60, 0u));
            }
        }

        [Fact]
        public void MotorControlOutputEditFillsAFrequencyInHzThatItsOkAccepts()
        {
            using (ProgramRun run = new ProgramRun())
            {
                run.Start();
                McsConfigWinForm dialog = ClaimMotorOutputOnC4(run);
                // 1500 in unit 0 writes 0xA2C2 to 0x64, and the edit dialog shows the value back
                // as 1500 Hz.
                PressOk(run, dialog, "1500", "10", 0);
                Assert.Equal(0xA2C2u, WaitForReg(0x64, 0xA2C2u));
                Assert.Equal("F : 10 Steps", run.WaitForText("C4", "tbMotOpStatus", "F : 10 Steps"));

                run.Press(run.Pin("C4"), "btMotorOpStart");
                McsConfigWinForm edit = run.WaitFor<McsConfigWinForm>();
                Assert.Equal("1500 Hz", run.Get(edit, () => Find<TextBox>(edit, "tbBaseFreq").Text + " " + Find<ComboBox>(edit, "cbFreqUnit").Text));
                // OK on the unchanged edit writes 0x64 again with the same value, so the text
                // filled into the edit gives back the same register word.
                run.Press(edit, "btOk");
                Assert.Equal("0x0000A2C2 0x0000A2C2", WaitForValue(() => run.LastWrites(0x64, 2), "0x0000A2C2 0x0000A2C2"));
                ReleaseMotorOutput(run);
            }
        }

        [Fact]
        public void MotorControlOutputRefusesBadEntriesAndASecondOutput()
        {
            // 0x68 starts at 0, which shows that none of the refused entries reaches the offset
            // register.
            Play(0x68, 0);
            using (ProgramRun run = new ProgramRun())
            {
                run.Start();
                // A click on another pin's longer list keeps an index that C6's list doesn't have.
                run.Choose("A5", "Measure Duty Cycle");
                ComboBox a5 = Find<ComboBox>(run.Pin("A5"), "cbAltFun");
                // Control.OnClick is protected, so reflection raises the click on A5's list on the
                // UI thread.
                run.Do(run.Main, () => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(a5, new object[] { EventArgs.Empty }));
                McsConfigWinForm dialog = ClaimMotorOutputOnC4(run);

                // Each entry is refused with its own message: an empty frequency, an empty count,
                // zero, and then a count above 65535 (70000); the dialog stays open for the next
                // PressOk.
                PressOk(run, dialog, "", "100");
                Assert.Equal("Please Enter Base Frequency", run.Answer("OK"));
                PressOk(run, dialog, "10", "");
                Assert.Equal("Please Enter Offset Count", run.Answer("OK"));
                PressOk(run, dialog, "10", "0");
                Assert.Equal("Value should be non-zero value", run.Answer("OK"));
                PressOk(run, dialog, "10", "70000");
                Assert.Equal("Offset count value should be lesser than or equal to 65535", run.Answer("OK"));
                Assert.Equal(0u, WaitForReg(0x68, 0u));

                // A valid entry takes the one motor output, so choosing it on C6 is refused and C6
                // returns to General Output.
                PressOk(run, dialog, "10", "100");
                run.Choose("C6", "Motor Control Output");
                Assert.Equal("Only one Motor control Output is allowed", run.Answer("OK"));
                Assert.Equal("General Output", run.WaitForText("C6", "cbAltFun", "General Output"));
                ReleaseMotorOutput(run);
            }
        }
    }
}
