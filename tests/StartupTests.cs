using System.Linq;
using System.Windows.Forms;
using Xunit;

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

                Assert.Equal("CALDAVEL mPCIe Card", run.Get(main, () => ProgramRun.Find<Label>(main, "lbDeviceInfo").Text));
                Assert.StartsWith("Driver is configured as Memory mapped.", run.Get(main, () => ProgramRun.Find<TextBox>(main, "tbLog").Text));
                string[] pinRows = new[] { "A", "B", "C" }.SelectMany(port => Enumerable.Range(0, 8).Select(pin => port + pin)).ToArray();
                Assert.All(pinRows, name => Assert.IsType<ucPinConfig>(run.Get(main, () => main.Controls.Find(name, true).Single())));
                Assert.False(run.Get(startup, () => startup.Visible));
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
                    ProgramRun.Find<NumericUpDown>(startup, "nudCardNumber").Value = 1;
                    ProgramRun.Find<Button>(startup, "btStart").PerformClick();
                });

                Assert.Equal("Configuration of driver mapping failed, return value: FFFF", run.Answer("OK"));
                Assert.True(run.Get(startup, () => startup.Visible));
                Assert.DoesNotContain(ProgramRun.OpenForms(), form => form is Main_Form);
            }
        }
    }
}
