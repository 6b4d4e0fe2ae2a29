using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TP;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TP.Tests
{
    /// <summary>
    /// Drives the program as a user would: the main window's menu, the charts' context menus and
    /// the mouse events that the controls get. TreeData and the watcher are global, so every test
    /// starts with a fresh main window and closes it at its end.
    /// </summary>
    public abstract class Gui : IDisposable
    {
        protected Form1 main;

        protected Gui()
        {
            main = new Form1();
            main.Show();
            Pump(50);
        }

        public void Dispose()
        {
            foreach (Form f in main.MdiChildren)
                ((Form2)f).saved = true;
            main.Close();
            main.Dispose();
        }

        protected Form2 Chart
        {
            get { return (Form2)main.MdiChildren[0]; }
        }

        protected static void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            do
            {
                Application.DoEvents();
                Thread.Sleep(5);
            } while (DateTime.Now < end);
        }

        protected static void WaitFor(Func<bool> done, int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Pump(10);
            }
        }

        protected ToolStripMenuItem Menu(string text)
        {
            return Find(main.MainMenuStrip.Items, text);
        }

        protected void Click(string text)
        {
            Menu(text).PerformClick();
            Pump(20);
        }

        protected static ToolStripMenuItem Find(ToolStripItemCollection items, string text)
        {
            foreach (ToolStripItem i in items)
            {
                ToolStripMenuItem mi = i as ToolStripMenuItem;
                if (mi == null)
                    continue;
                if (mi.Text == text)
                    return mi;
                ToolStripMenuItem sub = Find(mi.DropDownItems, text);
                if (sub != null)
                    return sub;
            }
            return null;
        }

        protected static void ContextClick(Control c, string text)
        {
            Find(c.ContextMenuStrip.Items, text).PerformClick();
        }

        /// <summary>
        /// A control of the info panel.
        /// </summary>
        protected T Info<T>(string name) where T : Control
        {
            return (T)main.tabControl1.Controls.Find(name, true)[0];
        }

        protected ListBox Log
        {
            get { return (ListBox)main.Controls["listBox1"]; }
        }

        /// <summary>
        /// Raises a mouse event as the framework does, through the control's protected On* method.
        /// </summary>
        protected static void Mouse(Control c, string onEvent, MouseButtons button, int x, int y)
        {
            MethodInfo m = typeof(Control).GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance);
            m.Invoke(c, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
            Pump(10);
        }

        protected static void ClickOn(Control c)
        {
            Mouse(c, "OnMouseClick", MouseButtons.Left, 5, 5);
        }

        /// <summary>
        /// Right-click on the chart at x:y and a command of its context menu.
        /// </summary>
        protected MiestoUControl AddMiesto(int x, int y)
        {
            Chart.Form2_MouseMove(Chart, new MouseEventArgs(MouseButtons.None, 0, x, y, 0));
            ContextClick(Chart, "Pridaj Miesto");
            return Chart.GetMiestobyID(Chart.id_num - 1);
        }

        protected PrechodUControl AddPrechod(int x, int y)
        {
            Chart.Form2_MouseMove(Chart, new MouseEventArgs(MouseButtons.None, 0, x, y, 0));
            ContextClick(Chart, "Pridaj Prechod");
            return Chart.GetPrechodbyID(Chart.id_num - 1);
        }

        /// <summary>
        /// "Add Path" on the place, then a click on the transition.
        /// </summary>
        protected static void Link(MiestoUControl m, PrechodUControl p)
        {
            ContextClick(m, "Add Path");
            ClickOn(p);
        }

        /// <summary>
        /// A new chart with places A and B joined by transition T: A-T-B, from left to right.
        /// </summary>
        protected void NewLine(out MiestoUControl a, out PrechodUControl t, out MiestoUControl b)
        {
            Click("New");
            a = AddMiesto(100, 200);
            t = AddPrechod(200, 200);
            b = AddMiesto(300, 200);
            Link(a, t);
            Link(b, t);
        }

        /// <summary>
        /// Runs act while a timer on this thread answers the modal windows it opens: a message box
        /// gets reply and its text is returned, the save dialog gets file and Save.
        /// </summary>
        protected static List<string> Answer(DialogResult reply, string file, Action act)
        {
            List<string> texts = new List<string>();
            List<Form> answered = new List<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in new ArrayList(Application.OpenForms))
                {
                    if (!f.Modal || !f.Visible || answered.Contains(f))
                        continue;
                    answered.Add(f);
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                    {
                        texts.Add((string)text.GetValue(f));
                        f.DialogResult = reply;
                        continue;
                    }
                    foreach (Control c in f.Controls)
                    {
                        ComboBox cb = c as ComboBox;
                        if (cb != null && cb.DropDownStyle == ComboBoxStyle.DropDown)
                            cb.Text = file;
                    }
                    foreach (Control c in f.Controls)
                    {
                        // Clicked after this tick, so the timer answers what the click opens.
                        if (c is Button && c.Text == "Save")
                            f.BeginInvoke(new MethodInvoker(((Button)c).PerformClick));
                    }
                }
            };
            timer.Start();
            try
            {
                act();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return texts;
        }
    }
}
