/*
 * Shows the example form on the Xvfb screen and lets tests reach its canvas through reflection.
 * The constructor places the form at the screen origin and logs each canvas put-status change into
 * events. Answer runs an action while a timer closes any message box that action opens. Drag moves
 * the real pointer through xdotool while pumping messages.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CYT_Model;
using MiriZo;
using MiriZo.Example;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MiriZo.Tests
{
    /// <summary>
    /// The example form, shown on the Xvfb screen, with what the canvas reports.
    /// </summary>
    public class Host : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        public readonly ExampleForm form = new ExampleForm();
        public readonly List<string> events = new List<string>();
        public ControlDraw draw { get { return form.drawControl; } }
        public UserListBox list { get { return form.orderList; } }

        public Host()
        {
            form.StartPosition = FormStartPosition.Manual;
            form.Location = Point.Empty;
            form.Show();
            Application.DoEvents();
            // This is hooked after Show, so only changes caused by tests are logged, each as
            // change type, oid and split index separated by spaces.
            draw.OnPutStatusChange += (oid, changeType, splitIndex) => events.Add(changeType + " " + oid + " " + splitIndex);
        }

        public void Dispose()
        {
            form.Close();
            form.Dispose();
        }

        public static TypeChenPin Piece(long oid, float x, float y, float width, float height)
        {
            return new TypeChenPin() { Oid = oid, X = x, Y = y, Width = width, Height = height };
        }

        /// <summary>Previews and puts down a piece as a host does; true when the canvas took it.</summary>
        public bool Put(TypeChenPin piece)
        {
            // A put counts as taken only if the list grew; a refused put leaves the count
            // unchanged and returns false.
            int count = draw.typeChenPinList.Count;
            draw.GetObjFromList(piece);
            draw.DoPutDown();
            return draw.typeChenPinList.Count > count;
        }

        public void Paint()
        {
            Field<PictureBox>("pb_draw").Refresh();
        }

        public T Field<T>(string name)
        {
            // An unknown name makes GetField return null, so this throws rather than giving a
            // default, and a wrong T fails on the cast.
            return (T)typeof(ControlDraw).GetField(name, Private).GetValue(draw);
        }

        public T Call<T>(string name, params object[] args)
        {
            return (T)typeof(ControlDraw).GetMethod(name, Private).Invoke(draw, args);
        }

        /// <summary>Raises a mouse event on a control, as the pointer would.</summary>
        public static void Mouse(Control control, string name, MouseButtons button, int x, int y)
        {
            // Calls the protected handler directly, skipping window messages; x and y are client
            // coordinates, with one click and no wheel delta.
            typeof(Control).GetMethod("OnMouse" + name, Private).Invoke(control, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
        }

        /// <summary>Clicks a canvas menu item; returns the message box text, answered with answer.</summary>
        public string Menu(string item, DialogResult answer = DialogResult.OK)
        {
            return Answer(() => Field<ToolStripMenuItem>(item).PerformClick(), answer);
        }

        public static string Answer(Action action, DialogResult answer)
        {
            string text = null;
            // This timer ticks on the UI thread, so it fires only while a message loop runs, such
            // as a message box's modal loop inside action.
            var timer = new Timer() { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // The open forms are copied first because answering a box closes it and changes
                // the collection.
                foreach (Form box in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (box.GetType().Name != "MessageBoxForm")
                        continue;
                    text = (string)box.GetType().GetField("msgbox_text", Private).GetValue(box);
                    // Setting DialogResult closes the box so action can return; text stays null
                    // when no box opens.
                    box.DialogResult = answer;
                }
            };
            timer.Start();
            action();
            timer.Dispose();
            return text;
        }

        /// <summary>Presses, moves and releases the real pointer on the Xvfb screen, pumping events meanwhile.</summary>
        public static void Drag(Point from, Point to)
        {
            // Example: from (100,200) to (300,400) presses at 100,200, moves to 112,200, then
            // 298,398, then 300,400, and releases, pausing between steps.
            var xdotool = Process.Start("xdotool", string.Format("mousemove {0} {1} mousedown 1 sleep 0.3 mousemove {2} {1} sleep 0.3 mousemove {3} {4} sleep 0.3 mousemove {5} {6} sleep 0.5 mouseup 1",
                from.X, from.Y, from.X + 12, to.X - 2, to.Y - 2, to.X, to.Y));
            // Pumping while xdotool runs lets the form handle the pointer events as they arrive;
            // the extra half second below catches late ones.
            while (!xdotool.HasExited)
                Application.DoEvents();
            var wait = Stopwatch.StartNew();
            while (wait.ElapsedMilliseconds < 500)
                Application.DoEvents();
        }
    }
}
