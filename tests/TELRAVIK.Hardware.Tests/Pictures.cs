using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TELRAVIK.Hardware.CardIdentify;

namespace TELRAVIK.Hardware.Tests
{
    /// <summary>Pictures for the card scanner stand-in's folder, and the scanner taken into use.</summary>
    public static class Pictures
    {
        public static readonly string Scans = Path.Combine(Application.StartupPath, "scans");
        private static DateTime stamp = DateTime.Now.AddHours(-1);

        /// <summary>Empties the scans and photo folders and the saved selection, and loads the scanner stand-in in use.</summary>
        public static void UseFolderScanner()
        {
            foreach (string folder in new[] { Scans, PhotoFile.Path })
            {
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
                Directory.CreateDirectory(folder);
            }
            File.Delete(Path.Combine(Application.StartupPath, "photogatherbox.isr"));
            KeyValueXml xml = new KeyValueXml();
            xml["TELRAVIK.Hardware.CardIdentify.FolderScanner.FolderScanner"] = "true";
            xml.SaveToXmlFile(Path.Combine(Application.StartupPath, "cardIdentifys.xml"));
            Ui.Run(() => CardIdentifyEquips.Load(Ui.Host));
        }

        /// <summary>Puts a picture of the size into the scans folder, newer than every one before it.</summary>
        public static string Put(string name, int width, int height)
        {
            string file = Path.Combine(Scans, name);
            using (Bitmap picture = new Bitmap(width, height))
                picture.Save(file, ImageFormat.Png);
            stamp = stamp.AddSeconds(1);
            File.SetLastWriteTime(file, stamp);
            return file;
        }

        /// <summary>Drags the mouse over a control from one point to another, as a user would.</summary>
        public static void Drag(Control control, Point from, Point to)
        {
            Mouse(control, "OnMouseDown", from);
            Mouse(control, "OnMouseMove", to);
            Mouse(control, "OnMouseUp", to);
        }

        /// <summary>Presses and lets go of the mouse at one point, without a drag.</summary>
        public static void Click(Control control, Point at)
        {
            Mouse(control, "OnMouseDown", at);
            Mouse(control, "OnMouseUp", at);
        }

        /// <summary>Two clicks at one point, the second a double-click, in the order Windows sends them.</summary>
        public static void DoubleClick(Control control, Point at)
        {
            Click(control, at);
            Mouse(control, "OnMouseDown", at);
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
            Mouse(control, "OnMouseUp", at);
        }

        private static void Mouse(Control control, string handler, Point at)
        {
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });
        }

        /// <summary>A form on the UI thread holding the control, shown.</summary>
        public static Form Host(Control control)
        {
            Form form = new Form();
            form.ClientSize = new Size(600, 400);
            control.Dock = DockStyle.Left;
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            return form;
        }
    }
}
