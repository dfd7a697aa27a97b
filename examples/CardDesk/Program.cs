using System;
using System.Drawing;
using System.Windows.Forms;
using TELRAVIK.Forms;
using TELRAVIK.Hardware.CardIdentify;

namespace CardDesk
{
    /// <summary>
    /// The library's example: card scanning with an ICIdentify, photo capture with a PhotoGatherBox
    /// whose selection goes into an ImageViewBox, and the card device set-up dialog.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Form main = new Form();
            main.Text = "证件扫描与照片采集";

            // The devices are loaded before the controls, which take their scan buttons from them.
            CardIdentifyEquips.Load(main);

            Button equipments = new Button();
            equipments.Text = "设备设置...";
            equipments.Size = new Size(120, 28);
            // The controls hook the scanners in use only when they are built: after a change, new ones take their place.
            equipments.Click += delegate { if (CardIdentifyEquips.ShowEquipSetDlg()) ShowControls(main, equipments); };

            ShowControls(main, equipments);
            Application.Run(main);
        }

        /// <summary>Builds the controls in place of any before them and lays them out side by side from their real sizes.</summary>
        static void ShowControls(Form main, Button equipments)
        {
            main.Controls.Remove(equipments);
            while (main.Controls.Count > 0) main.Controls[0].Dispose();

            ICIdentify identify = new ICIdentify();
            identify.Location = new Point(12, 12);
            identify.IsFromHeadImage = true;

            PhotoGatherBox gather = new PhotoGatherBox();
            gather.Location = new Point(identify.Right + 12, 12);

            ImageViewBox photo = new ImageViewBox();
            photo.Bounds = new Rectangle(gather.Right + 12, 12, 200, 250);
            photo.BorderStyle = BorderStyle.FixedSingle;
            photo.IsAutoZoomSize = true;
            gather.PhotoBox = photo;

            equipments.Location = new Point(12, Math.Max(identify.Bottom, Math.Max(gather.Bottom, photo.Bottom)) + 12);
            main.Controls.AddRange(new Control[] { identify, gather, photo, equipments });
            main.ClientSize = new Size(photo.Right + 12, equipments.Bottom + 12);
        }
    }
}
