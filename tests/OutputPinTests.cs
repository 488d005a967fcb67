/*
 * Drives the program through ProgramRun and checks how pins behave as outputs, by reading the
 * card's registers and the pin rows' texts. Each test seeds registers with Play, starts a run and
 * switches a port to output. It then picks a function or a state on a pin and waits, through
 * WaitForReg or WaitForText, for the expected register value or status. Functions that use a
 * dialog go through OpenOnPortB, and the test fills the dialog with Fill and closes it with its OK
 * button. Each using block lets Dispose close every window before the next test starts.
 */
using System.Windows.Forms;
using Xunit;
using static mPCIe_DIO_24s.Tests.ProgramRun;

namespace mPCIe_DIO_24s.Tests
{
    public class OutputPinTests
    {
        /// <summary>
        /// Sets port B as output and picks a function of one of its lines; returns its dialog.
        /// </summary>
        static T OpenOnPortB<T>(ProgramRun run, string pin, string function) where T : Form
        {
            // Port B must be output first, because the first test finds the generator functions on
            // B's lines only with B as output.
            run.SetDirection("B", eDirection.eOutput);
            // Choose may return before its handler has run, so the dialog is found by waiting for
            // it to be shown rather than right after this call.
            run.Choose(pin, function);
            return run.WaitFor<T>();
        }

        /// <summary>
        /// Takes control names and texts as alternating pairs, name first, and sets them all in one
        /// UI-thread call; Find requires exactly one control of each name in the dialog.
        /// </summary>
        static void Fill(ProgramRun run, Form dialog, params string[] namesAndTexts)
        {
            run.Do(dialog, () =>
            {
                // Steps by two so that namesAndTexts[i] is a control name and namesAndTexts[i + 1]
                // is its text, for example "tbDutyCycle" and "25".
                for (int i = 0; i < namesAndTexts.Length; i += 2)
                    Find<Control>(dialog, namesAndTexts[i]).Text = namesAndTexts[i + 1];
            });
        }

        [Fact]
        public void OutputDirectionOffersEachPortsFunctionsAndClearsItsDirectionAndDataBits()
        {
            // The data bytes of ports A and B start at 0xFF, so the clearing that comes with each
            // switch to output shows as 0.
            Play(0x00, 0xFF);
            Play(0x01, 0xFF);
            using (ProgramRun run = new ProgramRun())
            {
                run.Start();

                run.SetDirection("A", eDirection.eOutput);
                // Register 0x03 holds the direction bits, and each later switch clears one more: B
                // takes 0x0B to 0x09 (bit 1), CL takes it to 0x08 (bit 0) and CH to 0x00 (bit 3).
                Assert.Equal(0x0Bu, WaitForReg(0x03, 0x0Bu));
                Assert.Equal(0u, WaitForReg(0x00, 0u));
                run.SetDirection("B", eDirection.eOutput);
                Assert.Equal(0x09u, WaitForReg(0x03, 0x09u));
                Assert.Equal(0u, WaitForReg(0x01, 0u));
                // Port C's data is refilled before each nibble switches, so each switch's own
                // clearing is seen: CL leaves 0xF0 and CH leaves 0x0F.
                Play(0x02, 0xFF);
                run.SetDirection("CL", eDirection.eOutput);
                Assert.Equal(0x08u, WaitForReg(0x03, 0x08u));
                Assert.Equal(0xF0u, WaitForReg(0x02, 0xF0u));
                Play(0x02, 0xFF);
                run.SetDirection("CH", eDirection.eOutput);
                Assert.Equal(0x00u, WaitForReg(0x03, 0x00u));
                Assert.Equal(0x0Fu, WaitForReg(0x02, 0x0Fu));

                // These lists are read with all four ports on output; A5 gets only General Output,
                // while B5 and some of the C lines also get generator functions.
                Assert.Equal(new[] { "General Output" }, run.Functions("A5"));
                Assert.Equal(new[] { "General Output", "Generate Pulse Train", "Generate PWM" }, run.Functions("B5"));
                Assert.Equal(new[] { "General Output", "Generate Pulse Train" }, run.Functions("C2"));
                Assert.Equal(new[] { "General Output", "Generate Pulse Train", "Motor Control Output" }, run.Functions("C4"));
                Assert.Equal(new[] { "General Output", "Generate Pulse Train" }, run.Functions("C7"));
            }
        }

        [Fact]
        public void GeneralOutputHighAndLowSetAndClearThePinsDataBit()
        {
            // Port C's data starts at 0, so the single bit that C6 sets is the whole register
            // value.
            Play(0x02, 0);
            using (ProgramRun run = new ProgramRun())
            {
                run.Start();
                run.SetDirection("A", eDirection.eOutput);
                run.SetDirection("CH", eDirection.eOutput);

                // rbHigh sets the line's own bit in its port's data register: A3 gives 0x08 (1 <<
                // 3) at 0x00, C6 gives 0x40 (1 << 6) at 0x02, and rbLow clears that bit again.
                run.Do(run.Main, () => Find<RadioButton>(run.Pin("A3"), "rbHigh").Checked = true);
                Assert.Equal(0x08u, WaitForReg(0x00, 0x08u));
                run.Do(run.Main, () => Find<RadioButton>(run.Pin("C6"), "rbHigh").Checked = true);
                Assert.Equal(0x40u, WaitForReg(0x02, 0x40u));
                run.Do(run.Main, () => Find<RadioButton>(run.Pin("C6"), "rbLow").Checked = true);
                Assert.Equal(0x00u, WaitForReg(0x02, 0x00u));
            }
        }

        [Fact]
        public void PulseTrainWritesModeTimesAndCountShowsThemAndStartSetsTheControlBit()
        {
            // The control register 0x3C starts at 0, so pressing Start shows as a single bit.
            Play(0x3C, 0);
            using (ProgramRun run = new ProgramRun())
            {
                run.Start();
                Winform_PulseTrainConfig dialog = OpenOnPortB<Winform_PulseTrainConfig>(run, "B1", "Generate Pulse Train");
                run.Do(dialog, () =>
                {
                    // Index 2 of the length unit is the unit that the status later shows as μs.
                    Find<ComboBox>(dialog, "cbPulseDir").SelectedIndex = 0;
                    Find<ComboBox>(dialog, "cbPulseLenUnit").SelectedIndex = 2;
                });
                Fill(run, dialog, "tbPulseLength", "100", "tbNumOfPulses", "5", "tbTimeBwPulse", "0.05");
                run.Press(dialog, "btOk");

                // After OK the mode goes to 0xA00, the times to 0xA1C and the pulse count, 5, to
                // 0xA20; the pin's status then sums up the length and the count.
                Assert.Equal(0x90000u, WaitForReg(0xA00, 0x90000u));
                Assert.Equal(0x30D4186Au, WaitForReg(0xA1C, 0x30D4186Au));
                Assert.Equal(5u, WaitForReg(0xA20, 5u));
                Assert.Equal("100μs 5 P", run.WaitForText("B1", "tbMotOpStatus", "100μs 5 P"));
                // Start on B1 sets bit 17 (0x20000) of 0x3C, while in the PWM test Start on B2
                // sets bit 18 (0x40000).
                run.Press(run.Pin("B1"), "btMotorOpStart");
                Assert.Equal(0x20000u, WaitForReg(0x3C, 0x20000u));
            }
        }

        [Fact]
        public void PulseTrainRefusesAnEmptyEntryAndATimeOutOfRange()
        {
            // 0x91C starts at 0, so the final check shows that no refused entry was written.
            Play(0x91C, 0);
            using (ProgramRun run = new ProgramRun())
            {
                run.Start();
                Winform_PulseTrainConfig dialog = OpenOnPortB<Winform_PulseTrainConfig>(run, "B0", "Generate Pulse Train");

                // OK with every field empty is refused, and the dialog stays visible for another
                // try.
                run.Press(dialog, "btOk");
                Assert.Equal("Please enter Pulse Length, Number of Pulses and Time B/w Pulses", run.Answer("OK"));
                Assert.True(WaitForValue(() => run.Get(dialog, () => dialog.Visible), true));
                // A length of 1 in the default unit fails the range check, whereas 100 μs passes
                // it in the test above.
                Fill(run, dialog, "tbPulseLength", "1", "tbNumOfPulses", "5", "tbTimeBwPulse", "0.05");
                run.Press(dialog, "btOk");
                Assert.Equal("Pulse High Duration is out of Range\r\n", run.Answer("OK"));

                // The refused length leaves 0x91C untouched, and the pin's status reads Out of
                // range.
                Assert.Equal(0u, WaitForReg(0x91C, 0u));
                Assert.Equal("Out of range", run.WaitForText("B0", "tbMotOpStatus", "Out of range"));
            }
        }

        [Fact]
        public void PwmWritesModeAndPhasesShowsTheDutyAndStartSetsTheControlBit()
        {
            Play(0x3C, 0);
            using (ProgramRun run = new ProgramRun())
            {
                run.Start();
                PWMGenConfigWinform dialog = OpenOnPortB<PWMGenConfigWinform>(run, "B2", "Generate PWM");
                // A period of 0.4 with a duty of 25 leads to the status "DC:25%" once OK has been
                // pressed.
                Fill(run, dialog, "tbTimePeriod", "0.4", "tbDutyCycle", "25");
                run.Press(dialog, "btOk");

                // 0xB00 receives the mode word 0x20000 and 0xB18 the phase word.
                Assert.Equal(0x20000u, WaitForReg(0xB00, 0x20000u));
                Assert.Equal(0x30D4927Cu, WaitForReg(0xB18, 0x30D4927Cu));
                Assert.Equal("DC:25%", run.WaitForText("B2", "tbMotOpStatus", "DC:25%"));
                run.Press(run.Pin("B2"), "btMotorOpStart");
                Assert.Equal(0x40000u, WaitForReg(0x3C, 0x40000u));
            }
        }

        [Fact]
        public void PwmRefusesAnEmptyEntryAndAPeriodOutOfRange()
        {
            Play(0xB18, 0);
            using (ProgramRun run = new ProgramRun())
            {
                run.Start();
                PWMGenConfigWinform dialog = OpenOnPortB<PWMGenConfigWinform>(run, "B2", "Generate PWM");

                // The empty entry is refused first; a period of 2 is then refused as out of range,
                // and 0xB18 stays 0.
                run.Press(dialog, "btOk");
                Assert.Equal("Please enter Time Period and Duty Cycle", run.Answer("OK"));
                Assert.True(WaitForValue(() => run.Get(dialog, () => dialog.Visible), true));
                Fill(run, dialog, "tbTimePeriod", "2", "tbDutyCycle", "50");
                run.Press(dialog, "btOk");
                Assert.Equal("Entered Time Period is out of range", run.Answer("OK"));

                Assert.Equal(0u, WaitForReg(0xB18, 0u));
                Assert.Equal("Out of range", run.WaitForText("B2", "tbMotOpStatus", "Out of range"));
            }
        }

        [Fact]
        public void AutomodeSetsBit2AndStartIsRefusedWhileItIsOn()
        {
            // 0x3C starts at 0, so a refused Start shows as no change.
            Play(0x3C, 0);
            using (ProgramRun run = new ProgramRun())
            {
                run.Start();
                PWMGenConfigWinform dialog = OpenOnPortB<PWMGenConfigWinform>(run, "B2", "Generate PWM");
                Fill(run, dialog, "tbTimePeriod", "0.4", "tbDutyCycle", "25");
                run.Press(dialog, "btOk");
                // 0x34 is seeded with bit 8 set, which shows that automode touches only bit 2:
                // ticking gives 0x104 and unticking returns it to 0x100.
                Play(0x34, 0x100);
                CheckBox automode = Find<CheckBox>(run.Main, "chkbxEnableAutomode");

                run.Do(run.Main, () => automode.Checked = true);
                Assert.Equal(0x104u, WaitForReg(0x34, 0x104u));
                // While automode is on, Start answers with a message box instead of writing, so
                // 0x3C stays 0.
                run.Press(run.Pin("B2"), "btMotorOpStart");
                Assert.Equal("Application is running in auto mode. Writing to the Control Register has no effect", run.Answer("OK"));
                Assert.Equal(0u, WaitForReg(0x3C, 0u));
                run.Do(run.Main, () => automode.Checked = false);
                Assert.Equal(0x100u, WaitForReg(0x34, 0x100u));
            }
        }
    }
}
