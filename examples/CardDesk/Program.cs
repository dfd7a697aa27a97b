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
            main.ClientSize = new Size(760, 330);

            // The devices are loaded before the controls, which take their scan buttons from them.
            CardIdentifyEquips.Load(main);

            ICIdentify identify = new ICIdentify();
            identify.Location = new Point(12, 12);
            identify.IsFromHeadImage = true;

            ImageViewBox photo = new ImageViewBox();
            photo.Bounds = new Rectangle(548, 12, 200, 250);
            photo.BorderStyle = BorderStyle.FixedSingle;
            photo.IsAutoZoomSize = true;

            PhotoGatherBox gather = new PhotoGatherBox();
            gather.Location = new Point(180, 12);
            gather.PhotoBox = photo;

            Button equipments = new Button();
            equipments.Text = "设备设置...";
            equipments.Bounds = new Rectangle(12, 280, 120, 28);
            equipments.Click += delegate { CardIdentifyEquips.ShowEquipSetDlg(); };

            main.Controls.AddRange(new Control[] { identify, gather, photo, equipments });
            Application.Run(main);
        }
    }
}
