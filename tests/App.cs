using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ePenGateway;

namespace iScribe.Tests
{
    /// <summary>Drives the main window as a user does: its buttons, lists, grid cells and dialogs.</summary>
    internal static class App
    {
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>The main window as Program.Main creates it, shown and loaded.</summary>
        public static frmMaster Start()
        {
            frmMaster form = new frmMaster();
            form.Show();
            Pump();
            return form;
        }

        /// <summary>Closes the window, and drops its handlers from the gateway, which outlives it.</summary>
        public static void Stop(frmMaster form)
        {
            form.Close();
            form.Dispose();
            foreach (string e in new[] { "nodeStatusEvt", "gatewatVersionEvt" })
                typeof(ePenController).GetField(e, Any).SetValue(ePenController.GetInstance(), null);
        }

        public static T Get<T>(this object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        public static object Call(this object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, Any).Invoke(o, args);
        }

        public static void Press(this frmMaster form, string button)
        {
            form.Get<Button>(button).PerformClick();
            Pump();
        }

        /// <summary>A click on a grid cell, through the grid's own CellContentClick event.</summary>
        public static void ClickCell(this frmMaster form, int column, int row)
        {
            DataGridView grid = form.Get<DataGridView>("NestedDG");
            grid.Call("OnCellContentClick", new DataGridViewCellEventArgs(column, row));
            Pump();
        }

        public static DataGridView Grid(this frmMaster form)
        {
            return form.Get<DataGridView>("NestedDG");
        }

        public static int Row(this frmMaster form, string name)
        {
            return form.Grid().Rows.Cast<DataGridViewRow>().First(r => Equals(r.Cells["ParentName"].Value, name)).Index;
        }

        public static Microsoft.Ink.Ink Ink(this frmMaster form)
        {
            return form.Get<Microsoft.Ink.InkOverlay>("oInkOverlay").Ink;
        }

        public static void Pump(int ms = 0)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            do { Application.DoEvents(); Thread.Sleep(1); } while (DateTime.Now < end);
        }

        public static void WaitFor(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end) Pump(20);
            Pump(50);
        }

        /// <summary>
        /// Runs act; each message box it shows is closed and its text returned, each other dialog
        /// is handed to dialog.
        /// </summary>
        public static List<string> Messages(Action act, Action<Form> dialog = null)
        {
            List<string> texts = new List<string>();
            HashSet<Form> seen = new HashSet<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f is frmMaster || !f.Visible || !seen.Add(f)) continue;
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        texts.Add(f.Get<string>("msgbox_text"));
                        f.Close();
                    }
                    else if (dialog != null)
                        f.BeginInvoke(dialog, f); // after this tick, so the timer ticks on in the dialog's own loop
                }
            };
            timer.Start();
            act();
            Pump(100);
            timer.Stop();
            return texts;
        }

        public static string TempFolder()
        {
            string path = Path.Combine(Path.GetTempPath(), "iscribe-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>A pen fed through ISCRIBE_PEN: its device ID, then "status x y" samples.</summary>
        public static void Pen(string device, params string[] samples)
        {
            string file = Path.Combine(TempFolder(), "pen.txt");
            File.WriteAllLines(file, new[] { device }.Concat(samples));
            Environment.SetEnvironmentVariable("ISCRIBE_PEN", file);
        }

        /// <summary>Two strokes of two points each, then the pen lifted.</summary>
        public static readonly string[] TwoStrokes = { "17 1000 2000", "17 1000 3000", "0 1000 3000", "17 5000 2000", "17 6000 2000", "0 6000 2000" };

        /// <summary>
        /// Writes a notebook as CreateXML does: folder and file named after its DeviceID; each page
        /// is "a_b" and its points "State|X|Y|yyyyMMddHHmmssfff|color".
        /// </summary>
        public static void Notebook(string folder, string name, params string[][] pages)
        {
            StringBuilder xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><NoteSet><DeviceID>" + name +
                "</DeviceID><Version>1.0.0.0</Version><DeviceType>0</DeviceType><Orientation>1</Orientation><Notes>");
            for (int p = 0; p < pages.Length; p++)
                xml.Append("<Note Category=\"1_" + (p + 1) + "\">" + string.Concat(pages[p].Select(pt => pt + "$")) + "</Note>");
            xml.Append("</Notes></NoteSet>");
            Directory.CreateDirectory(Path.Combine(folder, name));
            File.WriteAllText(Path.Combine(folder, name, name + ".xml"), xml.ToString());
        }

        public static string Point(int state, int x, int y, DateTime time, System.Drawing.Color color)
        {
            return state + "|" + x + "|" + y + "|" + time.ToString("yyyyMMddHHmmssfff") + "|" + color.ToArgb();
        }
    }
}
