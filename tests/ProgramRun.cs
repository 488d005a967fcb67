using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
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
    /// Runs the program as Program.Main does, on an STA thread, and reaches its windows from the
    /// test. Dispose closes whatever is still open, so no window or IRQ thread outlives a test.
    /// All runs share one UI thread, one after another: Mono's X11 driver hands a window's events
    /// to whichever UI thread reads them, which broke runs when each had a thread of its own.
    /// </summary>
    sealed class ProgramRun : IDisposable
    {
        const int TimeoutMs = 10000;
        static readonly BlockingCollection<Action> runs = new BlockingCollection<Action>();
        static readonly Thread uiThread = StartUiThread();
        readonly ManualResetEventSlim ended = new ManualResetEventSlim();
        Exception failure;
        /// <summary>
        /// Windows of earlier runs that Mono still lists as open; they are no part of this run.
        /// </summary>
        readonly Form[] earlierForms = OpenForms();
        /// <summary>
        /// Windows that the test waited for or answered. One that a test closes leaves Mono's list
        /// at once, but its modal loop runs on until its next message.
        /// </summary>
        readonly List<Form> seenForms = new List<Form>();

        static Thread StartUiThread()
        {
            Thread thread = new Thread(() =>
            {
                foreach (Action run in runs.GetConsumingEnumerable())
                    run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            return thread;
        }

        public ProgramRun()
        {
            runs.Add(() =>
            {
                try { typeof(Main_Form).Assembly.EntryPoint.Invoke(null, null); }
                catch (Exception e) { failure = e; }
                ended.Set();
            });
        }

        public static Form[] OpenForms()
        {
            try { return Application.OpenForms.Cast<Form>().ToArray(); }
            catch (InvalidOperationException) { return new Form[0]; }
        }

        /// <summary>
        /// The windows of this run that are open.
        /// </summary>
        public Form[] OwnForms()
        {
            return OpenForms().Except(earlierForms).ToArray();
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
        /// Waits for a window of type T to be shown, which Mono marks in a field of its own once
        /// the window's load is done.
        /// </summary>
        public T WaitFor<T>() where T : Form
        {
            FieldInfo shown = typeof(Form).GetField("shown_raised", BindingFlags.NonPublic | BindingFlags.Instance);
            T form = Until(() => OwnForms().OfType<T>().FirstOrDefault(f => f.Visible && (bool)shown.GetValue(f) && !f.IsDisposed));
            seenForms.Add(form);
            return form;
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
            Main = WaitFor<Main_Form>();
            return Main;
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
        /// Picks an entry of a pin's function list, as a user does. A dialog it opens stays open.
        /// Mono may run the round trip after it nested inside the handler, while it maps windows,
        /// so callers wait for the handler's effects.
        /// </summary>
        public void Choose(string pin, string function)
        {
            ucPinConfig row = Pin(pin);
            Post(Main, () => Find<ComboBox>(row, "cbAltFun").SelectedItem = function);
            Get(Main, () => row.Visible);
        }

        /// <summary>
        /// Presses a button, as a user does; like Choose, it may return before the handler is done.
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
        /// Waits for a value to reach the expected one and returns the last value read: a handler
        /// may still be running (see Choose), and the main window polls once a second.
        /// </summary>
        public static T WaitForValue<T>(Func<T> read, T expected)
        {
            T value = read();
            for (int waited = 0; waited < TimeoutMs && !Equals(value, expected); waited += 50)
            {
                Thread.Sleep(50);
                value = read();
            }
            return value;
        }

        public string WaitForText(string pin, string control, string expected)
        {
            return WaitForValue(() => Text(pin, control), expected);
        }

        public static uint WaitForReg(uint offset, uint expected)
        {
            return WaitForValue(() => Reg(offset), expected);
        }

        /// <summary>
        /// The last values written to a register, oldest first, from the driver's list of writes
        /// that its log window (button1) shows.
        /// </summary>
        public string LastWrites(uint offset, int count)
        {
            string[] writes = Get(Main, () =>
            {
                using (AIOWDMLog log = new AIOWDMLog())
                    return Find<ListBox>(log, "lbWrites").Items.Cast<string>().ToArray();
            });
            string[] values = writes.Where(line => line.Contains("0x" + offset.ToString("X4") + " <-")).Select(line => line.Substring(line.Length - 10)).ToArray();
            return string.Join(" ", values.Skip(values.Length - count));
        }

        /// <summary>
        /// The entries of a pin's function list.
        /// </summary>
        public string[] Functions(string pin)
        {
            ComboBox list = Find<ComboBox>(Pin(pin), "cbAltFun");
            return Get(Main, () => list.Items.Cast<string>().ToArray());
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
            Form box = Until(() => OwnForms().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible));
            seenForms.Add(box);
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
            return ended.Wait(TimeoutMs);
        }

        /// <summary>
        /// Closes the windows of the run one at a time, the last opened first, so that each modal
        /// loop, also that of a window the test closed, has ended before the window under it
        /// closes: closing the main window from inside a dialog's loop has left Mono's main loop
        /// running.
        /// </summary>
        public void Dispose()
        {
            for (int i = 0; i < 20 && !ended.IsSet; i++)
            {
                WaitForValue(() => seenForms.Any(f => f.Modal && !OpenForms().Contains(f)), false);
                Form top = OwnForms().LastOrDefault(f => !f.IsDisposed);
                if (top == null)
                    break;
                try { top.BeginInvoke((Action)top.Close); }
                catch (InvalidOperationException) { }
                WaitForValue(() => ended.IsSet || ((top.IsDisposed || !OpenForms().Contains(top)) && !top.Modal), true);
            }
            if (!ended.Wait(TimeoutMs))
                throw new TimeoutException("The program did not end");
            if (failure != null)
                throw new InvalidOperationException("The program failed", failure);
        }
    }
}
