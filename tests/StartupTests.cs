/*
 * Each test starts the program through ProgramRun and reads controls by name through its helpers.
 * The first checks that a normal start reaches Main_Form with the card label, the log and all 24
 * pin controls. The second checks that card number 1 brings up a driver-mapping error while the
 * startup window stays.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static mPCIe_DIO_24s.Tests.ProgramRun;

namespace mPCIe_DIO_24s.Tests
{
    public class StartupTests
    {
        [Fact]
        public void StartOpensTheMainWindowWithTheCardRecognised()
        {
            using (ProgramRun run = new ProgramRun())
            {
                StartUpWinForm startup = run.WaitFor<StartUpWinForm>();
                Main_Form main = run.Start();

                Assert.Equal("CALDAVEL mPCIe Card", run.Get(main, () => Find<Label>(main, "lbDeviceInfo").Text));
                Assert.StartsWith("Driver is configured as Memory mapped.", run.Get(main, () => Find<TextBox>(main, "tbLog").Text));
                // Builds the 24 names A0 to A7, B0 to B7 and C0 to C7, eight pins for each of
                // three ports.
                string[] pinRows = new[] { "A", "B", "C" }.SelectMany(port => Enumerable.Range(0, 8).Select(pin => port + pin)).ToArray();
                Assert.All(pinRows, name => Assert.IsType<ucPinConfig>(run.Get(main, () => main.Controls.Find(name, true).Single())));
                // Once the main window is open, the startup window should end up hidden.
                Assert.False(WaitForValue(() => run.Get(startup, () => startup.Visible), false));
            }
        }

        [Fact]
        public void CardNumberWithoutACardGetsAMessageAndTheStartupWindowStays()
        {
            using (ProgramRun run = new ProgramRun())
            {
                StartUpWinForm startup = run.WaitFor<StartUpWinForm>();
                run.Post(startup, () =>
                {
                    // Per the test name, no card sits behind number 1, so the start attempt has to
                    // fail.
                    Find<NumericUpDown>(startup, "nudCardNumber").Value = 1;
                    Find<Button>(startup, "btStart").PerformClick();
                });

                Assert.Equal("Configuration of driver mapping failed, return value: FFFF", run.Answer("OK"));
                Assert.True(WaitForValue(() => run.Get(startup, () => startup.Visible), true));
                // The failure must not leave a Main_Form open.
                Assert.DoesNotContain(run.OwnForms(), form => form is Main_Form);
            }
        }
    }
}
