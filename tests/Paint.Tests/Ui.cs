using System;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Paint.Tests
{
    /// <summary>
    /// Drives the program's own forms as a person would: menu items by their text, mouse events on
    /// the canvas, modal dialogs answered while they are up.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Opens the main window as Program does, with no auto-save file left by an earlier test.
        /// </summary>
        public static FormCanvas Start()
        {
            FormCanvas form = new FormCanvas();
            File.Delete(AutoSavePath(form));
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static string AutoSavePath(FormCanvas form)
        {
            return (string)typeof(FormCanvas).GetField("m_filenameAutoSave", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        public static MenuItem Item(Menu menu, params string[] path)
        {
            MenuItem item = null;
            foreach (string text in path)
            {
                item = menu.MenuItems.Cast<MenuItem>().Single(i => i.Text == text);
                menu = item;
            }
            return item;
        }

        /// <summary>Clicks Menu > path... of the main window.</summary>
        public static void Click(FormCanvas form, params string[] path)
        {
            Item(form.Menu, new[] { "Menu" }.Concat(path).ToArray()).PerformClick();
        }

        public static PictureBox Canvas(FormCanvas form)
        {
            return form.Controls.OfType<PictureBox>().Single();
        }

        public static Bitmap Picture(FormCanvas form)
        {
            return (Bitmap)Canvas(form).Image;
        }

        public static ToolBarButton Button(FormCanvas form, int index)
        {
            return form.Controls.OfType<ToolBar>().Single().Buttons[index];
        }

        public static void Tap(FormCanvas form, int button)
        {
            ToolBar bar = form.Controls.OfType<ToolBar>().Single();
            Raise(bar, "OnButtonClick", new ToolBarButtonClickEventArgs(bar.Buttons[button]));
        }

        public static void Mouse(Control control, string name, MouseButtons buttons, int x, int y)
        {
            Raise(control, name, new MouseEventArgs(buttons, 1, x, y, 0));
        }

        /// <summary>Pen down on the first point, moves to the others, up on the last.</summary>
        public static void Drag(FormCanvas form, params Point[] points)
        {
            PictureBox canvas = Canvas(form);
            Mouse(canvas, "OnMouseDown", MouseButtons.Left, points[0].X, points[0].Y);
            foreach (Point p in points.Skip(1))
            {
                Mouse(canvas, "OnMouseMove", MouseButtons.Left, p.X, p.Y);
            }
            Point last = points[points.Length - 1];
            Mouse(canvas, "OnMouseUp", MouseButtons.Left, last.X, last.Y);
        }

        /// <summary>Holds the pen still on one point for a while, so the tool timer can fire.</summary>
        public static void Hold(FormCanvas form, int x, int y, int milliseconds)
        {
            PictureBox canvas = Canvas(form);
            Mouse(canvas, "OnMouseDown", MouseButtons.Left, x, y);
            Pump(milliseconds);
            Mouse(canvas, "OnMouseUp", MouseButtons.Left, x, y);
        }

        /// <summary>Lets the open windows handle their messages for a while.</summary>
        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
        }

        /// <summary>The points of the picture that are no longer white.</summary>
        public static System.Collections.Generic.List<Point> Painted(FormCanvas form)
        {
            Bitmap picture = Picture(form);
            System.Collections.Generic.List<Point> points = new System.Collections.Generic.List<Point>();
            for (int x = 0; x < picture.Width; x++)
            {
                for (int y = 0; y < picture.Height; y++)
                {
                    if (picture.GetPixel(x, y).ToArgb() != Color.White.ToArgb())
                    {
                        points.Add(new Point(x, y));
                    }
                }
            }
            return points;
        }

        public static void Raise(Control control, string name, EventArgs e)
        {
            control.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Runs open, which shows a modal dialog of type T, and answers the dialog with act once it
        /// is up. A MessageBox asking to save is answered with No, one that only tells with OK; their
        /// captions are kept in Boxes.
        /// </summary>
        public static readonly System.Collections.Generic.List<string> Boxes = new System.Collections.Generic.List<string>();

        public static void Answer<T>(Action open, Action<T> act) where T : Form
        {
            Exception error = null;
            bool done = false;
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                if (box != null)
                {
                    Boxes.Add(box.Text);
                    All<Button>(box).First(b => b.Text == "No" || b.Text == "OK").PerformClick();
                    return;
                }
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && !(f is FormCanvas));
                if (dialog == null || done)
                {
                    return;
                }
                done = true;
                try
                {
                    act(dialog);
                }
                catch (Exception ex)
                {
                    error = ex;
                    dialog.Close();
                }
            };
            timer.Start();
            try
            {
                open();
            }
            finally
            {
                timer.Dispose();
            }
            if (error != null)
            {
                throw error;
            }
            Assert.True(done, typeof(T).Name + " was not shown");
        }

        public static System.Collections.Generic.IEnumerable<T> All<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T)
                {
                    yield return (T)c;
                }
                foreach (T inner in All<T>(c))
                {
                    yield return inner;
                }
            }
        }

        public static void Ok(Form dialog)
        {
            Item(dialog.Menu, "OK").PerformClick();
        }
    }
}
