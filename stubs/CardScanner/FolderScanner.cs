// Stand-in for a card scanner driver plug-in (TELRAVIK.Hardware.CardIdentify.<name>.dll): this
// machine has no scanner, so a scan reads the newest picture in a folder, which the program's .config
// names in appSettings "CardScannerFolder" (relative to the program's folder). A text file of the same
// name beside the picture gives the ID card's fields as key=value lines (Name, Sex, People, Birthday,
// Address, Signdate, Validterm, Number, Other, and HeadImage: a picture's file name in the folder).
// The scanner's button is a new picture arriving in the folder.
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace TELRAVIK.Hardware.CardIdentify.FolderScanner
{
    public class FolderScanner : ICardIdentifyEquipment
    {
        public const string FolderSetting = "CardScannerFolder";
        private static readonly string[] pictureTypes = { ".bmp", ".jpg", ".jpeg", ".png", ".gif" };

        private readonly EquitOpItem[] opItems;
        private readonly Timer buttonWatch = new Timer();
        private DateTime lastSeen;
        /// <summary>The folder picked in the parameters dialog while the program runs (Mono does not reload appSettings).</summary>
        private static string pickedFolder;

        public event ButtonScanEventHandler ButtonSacn;

        /// <summary>Built by CardIdentifyEquips on its parent's thread, where the button is watched.</summary>
        public FolderScanner(Control parent)
        {
            opItems = new EquitOpItem[]
            {
                new EquitOpItem(this, "IDCard", "扫描身份证", Square(Color.SteelBlue), Keys.F7),
                new EquitOpItem(this, "Photo", "扫描照片", Square(Color.SeaGreen), Keys.F8)
            };
            NewestPicture(out lastSeen);
            buttonWatch.Interval = 300;
            buttonWatch.Tick += new EventHandler(WatchButton);
            buttonWatch.Start();
        }

        /// <summary>The folder the setting names, or the one picked since the program started.</summary>
        public static string Folder
        {
            get
            {
                string folder = pickedFolder ?? ConfigurationManager.AppSettings[FolderSetting];
                return Path.Combine(Application.StartupPath, string.IsNullOrEmpty(folder) ? "scans" : folder);
            }
        }

        public Image LogoImage
        {
            get { return Square(Color.DimGray); }
        }

        /// <summary>A plain 16×16 square of one colour, the stand-in's only art.</summary>
        private static Image Square(Color color)
        {
            Bitmap square = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(square))
                g.Clear(color);
            return square;
        }

        public string EquipmentName
        {
            get { return "文件夹扫描仪"; }
        }

        public string EquipmentRemark
        {
            get { return "读取文件夹中最新的图片：" + Folder; }
        }

        public string EquipVersion
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        public EquitOpItem[] OpItems
        {
            get { return opItems; }
        }

        public bool SuggestHorizontal
        {
            get { return true; }
        }

        public CardIdentifyResult Scan(EquitOpItem opItem)
        {
            DateTime written;
            string picture = NewestPicture(out written);
            return picture == null ? null : Read(picture, opItem.Name == "Photo" ? CardTypes.Photo : CardTypes.IDCard);
        }

        public void ShowParamDlg()
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.Description = "请选择扫描图片所在的文件夹";
                dlg.SelectedPath = Folder;
                if (dlg.ShowDialog() != DialogResult.OK) return;
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                config.AppSettings.Settings.Remove(FolderSetting);
                config.AppSettings.Settings.Add(FolderSetting, dlg.SelectedPath);
                config.Save();
                pickedFolder = dlg.SelectedPath;
                // Pictures already in the new folder are no press of the button.
                NewestPicture(out lastSeen);
            }
        }

        public void UnInitialize()
        {
            buttonWatch.Stop();
        }

        /// <summary>A picture newer than the last one seen is a press of the scanner's button.</summary>
        private void WatchButton(object sender, EventArgs e)
        {
            DateTime written;
            string picture = NewestPicture(out written);
            if (picture == null || written <= lastSeen) return;
            lastSeen = written;
            if (ButtonSacn != null)
                ButtonSacn(this, new ButtonScanEventArgs(this, Read(picture, CardTypes.IDCard)));
        }

        /// <summary>The newest picture in the folder and when it was written; null and MinValue when there is none.</summary>
        private static string NewestPicture(out DateTime written)
        {
            string newest = null;
            written = DateTime.MinValue;
            if (!Directory.Exists(Folder)) return null;
            foreach (string file in Directory.GetFiles(Folder))
            {
                if (Array.IndexOf(pictureTypes, Path.GetExtension(file).ToLowerInvariant()) < 0) continue;
                DateTime time = File.GetLastWriteTime(file);
                if (newest == null || time > written)
                {
                    newest = file;
                    written = time;
                }
            }
            return newest;
        }

        private static Image Load(string file)
        {
            return Image.FromStream(new MemoryStream(File.ReadAllBytes(file)));
        }

        private static CardIdentifyResult Read(string picture, CardTypes cardType)
        {
            CardIdentifyResult result = new CardIdentifyResult(cardType, 0);
            result.Image = Load(picture);
            string fields = Path.ChangeExtension(picture, ".txt");
            if (cardType != CardTypes.IDCard || !File.Exists(fields)) return result;
            foreach (string line in File.ReadAllLines(fields))
            {
                int split = line.IndexOf('=');
                if (split < 0) continue;
                string key = line.Substring(0, split).Trim(), value = line.Substring(split + 1).Trim();
                if (key == "HeadImage")
                    result.HeadImage = Load(Path.Combine(Folder, value));
                else
                {
                    PropertyInfo field = typeof(CardIdentifyResult).GetProperty(key);
                    if (field != null && field.PropertyType == typeof(string)) field.SetValue(result, value, null);
                }
            }
            return result;
        }
    }
}
