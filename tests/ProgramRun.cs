using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AIOWDMNet;

// The program keeps its state in statics and its windows on one UI thread, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace mPCIe_DIO_24s.Tests
{
    /// <summary>
    /// Runs the program as Program.Main does, on its own STA thread, and reaches its windows from
    /// the test. Dispose closes whatever is still open, so no window or IRQ thread outlives a test.
    /// </summary>
    sealed class ProgramRun : IDisposable
    {
        const int TimeoutMs = 10000;
        readonly Thread uiThread;
        /// <summary>
        /// Windows of earlier runs that Mono still lists as open; they are no part of this run.
        /// </summary>
        readonly Form[] earlierForms = OpenForms();

        public ProgramRun()
        {
            uiThread = new Thread(() => typeof(Main_Form).Assembly.EntryPoint.Invoke(null, null));
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.IsBackground = true;
            uiThread.Start();
        }

        public static Form[] OpenForms()
        {
            try { return Application.OpenForms.Cast<Form>().ToArray(); }
            catch (InvalidOperationException) { return new Form[0]; }
        }

        public static T Until<T>(Func<T> probe) where T : class
        {
            for (int waited = 0; waited < TimeoutMs; waited += 50)
            {
                T found = probe();
                if (found != null)
                    return found;
                Thread.Sleep(50);
            }
            throw new TimeoutException("Nothing came up in time");
        }

        /// <summary>
        /// Waits for a visible window of type T.
        /// </summary>
        public T WaitFor<T>() where T : Form
        {
            return Until(() => OpenForms().OfType<T>().FirstOrDefault(f => f.Visible && !f.IsDisposed && !earlierForms.Contains(f)));
        }

        public Main_Form Main { get; private set; }

        /// <summary>
        /// Presses Start in the startup window, with the chosen mapping, and waits for the main
        /// window.
        /// </summary>
        public Main_Form Start(bool ioMapped = false)
        {
            StartUpWinForm startup = WaitFor<StartUpWinForm>();
            Post(startup, () =>
            {
                Find<RadioButton>(startup, ioMapped ? "rbIoMapped" : "rbMemoryMapped").Checked = true;
                Find<Button>(startup, "btStart").PerformClick();
            });
            Main = WaitForMainWindow();
            return Main;
        }

        /// <summary>
        /// Waits for the main window to show the card's status. Its load may run the test's first
        /// calls nested while it creates windows; the device label is set near its end, and no
        /// call is taken after that, so the round trip after it comes once the load is done.
        /// </summary>
        private Main_Form WaitForMainWindow()
        {
            Main_Form main = WaitFor<Main_Form>();
            Until(() => Get(main, () => Find<Label>(main, "lbDeviceInfo").Text) == "" ? null : main);
            Get(main, () => main.Visible);
            return main;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public ucPinConfig Pin(string name)
        {
            return Find<ucPinConfig>(Main, name);
        }

        /// <summary>
        /// Picks an entry of a pin's function list, as a user does. It returns once that is done
        /// or has opened a dialog, which stays open.
        /// </summary>
        public void Choose(string pin, string function)
        {
            ucPinConfig row = Pin(pin);
            Post(Main, () => Find<ComboBox>(row, "cbAltFun").SelectedItem = function);
            Get(Main, () => row.Visible);
        }

        /// <summary>
        /// Presses a button, as a user does. It returns once that is done or has opened a dialog.
        /// </summary>
        public void Press(Control parent, string button)
        {
            Button pressed = Find<Button>(parent, button);
            Post(Main, () => pressed.PerformClick());
            Get(Main, () => pressed.Text);
        }

        /// <summary>
        /// Picks a direction in a port's Direction list: "A", "B", "CL" or "CH".
        /// </summary>
        public void SetDirection(string port, eDirection direction)
        {
            Do(Main, () => Find<ComboBox>(Main, "cbDirPort" + port).SelectedIndex = (int)direction);
        }

        public string Text(string pin, string control)
        {
            ucPinConfig row = Pin(pin);
            return Get(Main, () => Find<Control>(row, control).Text);
        }

        /// <summary>
        /// Waits for a control of a pin to show the expected text, as the polling shows it, and
        /// returns what it shows.
        /// </summary>
        public string WaitForText(string pin, string control, string expected)
        {
            string shown = null;
            for (int waited = 0; waited < TimeoutMs && shown != expected; waited += 50)
            {
                shown = Text(pin, control);
                Thread.Sleep(50);
            }
            return shown;
        }

        public static uint Reg(uint offset)
        {
            return AIOWDM.RelInPortL(0, offset);
        }

        /// <summary>
        /// Plays an input into the card's registers, as the Read/Write Tool's Write does.
        /// </summary>
        public static void Play(uint offset, uint value)
        {
            AIOWDM.RelOutPortL(0, offset, value);
        }

        /// <summary>
        /// Runs on the UI thread and waits for the result.
        /// </summary>
        public T Get<T>(Form form, Func<T> read)
        {
            return (T)form.Invoke(read);
        }

        public void Do(Form form, Action action)
        {
            form.Invoke(action);
        }

        /// <summary>
        /// Starts an action on the UI thread without waiting, for one that opens a modal window.
        /// </summary>
        public void Post(Form form, Action action)
        {
            form.BeginInvoke(action);
        }

        /// <summary>
        /// Waits for a message box, clicks its button with the given text and returns its message,
        /// which Mono's message box keeps in a field of its own.
        /// </summary>
        public string Answer(string button)
        {
            Form box = Until(() => OpenForms().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible && !earlierForms.Contains(f)));
            string message = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            Post(box, () => box.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick());
            Until(() => OpenForms().Contains(box) ? null : box);
            return message;
        }

        /// <summary>
        /// True once the program's message loop has ended.
        /// </summary>
        public bool WaitForEnd()
        {
            return uiThread.Join(TimeoutMs);
        }

        public void Dispose()
        {
            for (int i = 0; i < 5 && uiThread.IsAlive; i++)
            {
                foreach (Form form in OpenForms().Except(earlierForms).Reverse())
                {
                    try { form.BeginInvoke((Action)form.Close); }
                    catch (InvalidOperationException) { }
                }
                uiThread.Join(2000);
            }
        }
    }
}
