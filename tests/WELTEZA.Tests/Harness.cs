using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace WELTEZA.Tests
{
    /// <summary>
    /// Drives Form1 through its own handlers: private members are reached by name.
    /// </summary>
    public sealed class Editor : IDisposable
    {
        public readonly Form1 Form;

        public Editor() : this(true)
        {
        }

        /// <param name="fresh">false keeps the saved background colour and canvas settings, as a restart does</param>
        public Editor(bool fresh)
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            Properties.Settings.Default.sLanguage = "english";
            if (fresh)
            {
                Properties.Settings.Default.TrialVersion = true;
                Properties.Settings.Default.bCustomCanvasSize = false;
                Properties.Settings.Default.i_Canvas_Resolution_Index = 6;
                Properties.Settings.Default.i_viewpoert_zoom = 100;
                Properties.Settings.Default.iFPS = 4;
                Properties.Settings.Default.color_Canvas_BG = "";
            }
            // A new image layer reads SelectImage.png beside the running program, here the test host.
            string host = Path.GetDirectoryName(Application.ExecutablePath);
            if (!File.Exists(Path.Combine(host, "SelectImage.png")))
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SelectImage.png"), Path.Combine(host, "SelectImage.png"));
            Form = new Form1();
            Form.Show();
            Application.DoEvents();
        }

        public object Call(string name, params object[] args)
        {
            MethodInfo m = typeof(Form1).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(x => x.Name == name && x.GetParameters().Length == args.Length);
            try
            {
                return m.Invoke(Form, args);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>
        /// Calls a handler as its control's event would, then lets the window paint and its timers
        /// run, as the message loop does between two user actions.
        /// </summary>
        public void Click(string handler)
        {
            Call(handler, Form, EventArgs.Empty);
            Pump();
        }

        public static void Pump(int milliseconds = 300)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        public T Get<T>(string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
        }

        public void Set(string name, object value)
        {
            typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(Form, value);
        }

        /// <summary>
        /// Clears a text box and types a value, as a user does.
        /// </summary>
        public void Type(string textBox, string value)
        {
            TextBox box = Get<TextBox>(textBox);
            box.Text = "";
            box.Text = value;
        }

        public static DataGridViewCellMouseEventArgs Cell(int column, int row, MouseButtons button)
        {
            return new DataGridViewCellMouseEventArgs(column, row, 0, 0, new MouseEventArgs(button, 1, 0, 0, 0));
        }

        /// <summary>
        /// Clicks a cell of the layer list gvLeft through its click handler.
        /// </summary>
        public void ClickLayer(int column, int row)
        {
            Call("gvLeft_CellMouseClick", Form, Cell(column, row, MouseButtons.Left));
            Pump();
        }

        /// <summary>
        /// Clicks a frame of the layer at node index node (timeline row node + 1).
        /// </summary>
        public void SelectFrame(int frame, int node = 0)
        {
            Call("gvRight_CellMouseClick", Form, Cell(frame, node + 1, MouseButtons.Left));
            Pump(50);
        }

        public void RightClick(int frame, int node = 0)
        {
            Call("gvRight_CellMouseDown", Form, Cell(frame, node + 1, MouseButtons.Right));
            Get<ContextMenuStrip>("popupmenuRightClickOnFrame").Close();
            Call("gvRight_CellMouseUp", Form, Cell(frame, node + 1, MouseButtons.Right));
        }

        public void InsertOrRemove(int frame, int node = 0)
        {
            RightClick(frame, node);
            Click("insertOrRemoveKeyframeToolStripMenuItem_Click");
        }

        public LinkedList<FXSNode> Nodes { get { return Get<LinkedList<FXSNode>>("List_FXS_Nodes"); } }

        public void Dispose()
        {
            try
            {
                Modal.Stop();
            }
            finally
            {
                Form.Close();
                Form.Dispose();
                Application.DoEvents();
            }
        }
    }

    /// <summary>
    /// Answers the next modal window that opens (a dialog, a message box, a file dialog) from
    /// within its modal loop.
    /// </summary>
    public static class Modal
    {
        static readonly List<Timer> pending = new List<Timer>();

        public static Exception Failure;

        /// <summary>
        /// Drops the answers that no window has taken.
        /// </summary>
        public static void Stop()
        {
            foreach (Timer timer in pending)
                timer.Dispose();
            pending.Clear();
            Exception failure = Failure;
            Failure = null;
            if (failure != null)
                throw new Exception("a modal answer failed", failure);
        }

        public static void Answer(Action<Form> answer)
        {
            Timer timer = new Timer();
            pending.Add(timer);
            timer.Interval = 50;
            int ticks = 0, seen = 0;
            timer.Tick += (s, e) =>
            {
                Form active = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (active == null)
                {
                    if (++ticks > 200) timer.Dispose();
                    return;
                }
                // Mono's file dialog deadlocks when it closes while it still makes thumbnails.
                if (active.GetType().Name == "DialogForm" && ++seen < 20)
                    return;
                timer.Dispose();
                try
                {
                    answer(active);
                }
                catch (Exception e2)
                {
                    // a failure inside the modal loop closes the window and fails the test later
                    Failure = e2;
                    active.Close();
                }
            };
            timer.Start();
        }

        public static IEnumerable<Control> All(Control root)
        {
            foreach (Control c in root.Controls)
            {
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }

        /// <summary>
        /// The text a message box shows.
        /// </summary>
        public static string Message(Form form)
        {
            return string.Join(" ", form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(form)));
        }

        public static void Press(Form form, string text)
        {
            All(form).OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();
        }

        /// <summary>
        /// Types a file name in a file dialog and confirms it.
        /// </summary>
        public static void SaveAs(Form form, string path)
        {
            ComboBox name = All(form).OfType<ComboBox>().First(c => c.Visible && c.DropDownStyle == ComboBoxStyle.DropDown);
            name.Text = path;
            All(form).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save" || b.Text.Replace("&", "") == "Open").PerformClick();
        }
    }
}
