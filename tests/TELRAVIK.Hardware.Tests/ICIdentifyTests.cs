/*
 * Tests the ICIdentify control. They cover scanning from the toolbar and the context menu, the
 * scan set off by a card picture appearing, saving, importing and editing a picture, picking the
 * scanner's folder through the set-up dialog, and the toolbar-only mode. Each test runs inside
 * Ui.Run, hosts a new control on a form through Pictures.Host and closes that form at the end. The
 * constructor calls Pictures.UseFolderScanner, and test pictures are written with Pictures.Put.
 * Dialogs, message boxes and file dialogs are answered by handlers registered before the click
 * that opens them.
 */
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TELRAVIK.Forms;
using TELRAVIK.Hardware.CardIdentify;
using Xunit;

namespace TELRAVIK.Hardware.Tests
{
    public class ICIdentifyTests
    {
        public ICIdentifyTests()
        {
            Pictures.UseFolderScanner();
        }

        /// <summary>An ID card picture with its fields and a head image in the scans folder.</summary>
        private static void PutIDCard()
        {
            Pictures.Put("head.png", 30, 40);
            string card = Pictures.Put("card.png", 300, 190);
            // The text file next to card.png supplies the Name, Number and HeadImage fields.
            // HeadImage names the 30×40 head.png written just before, which is why head-image
            // scans come out at 30 by 40.
            File.WriteAllText(Path.ChangeExtension(card, ".txt"), "Name=张三\nNumber=110101199001011234\nHeadImage=head.png\n");
        }

        [Fact]
        public void ToolbarAndMenuScansShowTheHeadOrTheWholeCard()
        {
            Ui.Run(() =>
            {
                ICIdentify identify = new ICIdentify();
                identify.IsFromHeadImage = true;
                // A true result shows that IsFromHeadImage counts as changed from its default once
                // set, so a designer would keep it.
                Assert.True(TypeDescriptor.GetProperties(identify)["IsFromHeadImage"].ShouldSerializeValue(identify));
                Form form = Pictures.Host(identify);
                PutIDCard();
                int scans = 0;
                // Counting Scanned events shows that each menu click raises exactly one.
                identify.Scanned += delegate { scans++; };

                // With IsFromHeadImage on, the toolbar scan makes the 30×40 head picture the
                // Photo. OriginalImage keeps the whole 300×190 card.
                Ui.Field<ToolStrip>(identify, "tsTool").Items["tlsScanner1_1"].PerformClick();
                Assert.Equal(1, scans);
                Assert.Equal("张三", identify.IdentifyInfo.Name);
                Assert.Equal("110101199001011234", identify.IdentifyInfo.Number);
                Assert.Equal(new Size(30, 40), identify.Photo.Size);
                Assert.Equal(new Size(300, 190), identify.OriginalImage.Size);

                ToolStripMenuItem scanner = (ToolStripMenuItem)Ui.Field<ContextMenuStrip>(identify, "cmsImage").Items["tlsmnuitmScanner1"];
                // The second item under the same scanner gives CardTypes.Photo and uses the whole
                // card as Photo, even though IsFromHeadImage is still true.
                scanner.DropDownItems["tlsmnuitmScanner1_2"].PerformClick();
                Assert.Equal(2, scans);
                Assert.Equal(CardTypes.Photo, identify.IdentifyInfo.CardType);
                Assert.Equal(new Size(300, 190), identify.Photo.Size);
                form.Close();
            });
        }

        [Fact]
        public void DeviceButtonScanEnablesSave()
        {
            Ui.Run(() =>
            {
                ICIdentify identify = new ICIdentify();
                Form form = Pictures.Host(identify);
                bool scanned = false;
                identify.Scanned += delegate { scanned = true; };
                PutIDCard();
                // No button is clicked here: writing the card files alone must raise Scanned
                // before Ui.WaitFor gives up.
                Assert.True(Ui.WaitFor(() => scanned));
                Assert.Equal("张三", identify.IdentifyInfo.Name);
                Assert.Equal(new Size(300, 190), identify.Photo.Size);
                // Save is enabled after a scan and disabled again once the picture has been saved.
                Assert.True(Ui.Field<ToolStripButton>(identify, "tlsSave").Enabled);

                Ui.WhenShown<PhotoFileSaveDlg>(dlg =>
                {
                    Ui.Field<TextBox>(dlg, "txtPhoteFileName").Text = "zhang.png";
                    // The OK answer is queued before btnSave so that any message box raised while
                    // saving is closed.
                    Ui.WhenMessage(DialogResult.OK);
                    Ui.Click(dlg, "btnSave");
                });
                Ui.Click(identify, "tlsSave");
                // The saved file lands in PhotoFile.Path under the typed name and keeps the card's
                // full size.
                Assert.Equal(new Size(300, 190), Image.FromFile(PhotoFile.Path + "zhang.png").Size);
                Assert.False(Ui.Field<ToolStripButton>(identify, "tlsSave").Enabled);
                form.Close();

                // A second control on a new form must receive the next picture. The first control,
                // whose form is closed, must not: scanned staying false shows it stopped reacting.
                ICIdentify next = new ICIdentify();
                form = Pictures.Host(next);
                scanned = false;
                bool nextScanned = false;
                next.Scanned += delegate { nextScanned = true; };
                PutIDCard();
                Assert.True(Ui.WaitFor(() => nextScanned));
                Assert.False(scanned);
                form.Close();
            });
        }

        [Fact]
        public void ImportedPictureIsEditedIntoTheStretchedAndHeadImage()
        {
            Ui.Run(() =>
            {
                ICIdentify identify = new ICIdentify();
                identify.IsFromHeadImage = true;
                // Giving the control a PictureBox lets the test check that editing puts the cut
                // image into it.
                identify.HeadImage = new PictureBox();
                Form form = Pictures.Host(identify);
                string card = Pictures.Put("card.png", 300, 190);
                // The open-file dialog behind tlsImport is answered with card.png. The imported
                // image becomes OriginalImage, and Photo is that same object.
                Ui.WhenFileDialog(card);
                Ui.Click(identify, "tlsImport");
                Assert.Equal(new Size(300, 190), identify.OriginalImage.Size);
                Assert.Same(identify.OriginalImage, identify.Photo);

                Ui.WhenShown<EditPhoto>(dlg =>
                {
                    ImageViewBox view = Ui.Field<ImageViewBox>(dlg, "ivbImage");
                    Assert.Equal(new Size(300, 190), view.Image.Size);
                    // The selection is given in image pixels. A 60×80 area starting at (200,20)
                    // lies wholly inside the 300×190 picture, so tlsSelect returns a 60×80 cut.
                    view.SelectRect = new RectangleF(200, 20, 60, 80);
                    Ui.Click(dlg, "tlsSelect");
                });
                Ui.Click(identify, "tlsEditPhoto");
                Assert.Equal(new Size(60, 80), identify.StretchedImage.Size);
                Assert.Same(identify.StretchedImage, identify.HeadImage.Image);
                Assert.Same(identify.StretchedImage, identify.Photo);
                form.Close();
            });
        }

        [Fact]
        public void ScannerParametersPickTheFolderThatTheButtonWatchUsesAtOnce()
        {
            // The folder is removed and made again so that only new.png can set off a scan there.
            string picked = Path.Combine(Application.StartupPath, "picked");
            if (Directory.Exists(picked)) Directory.Delete(picked, true);
            Directory.CreateDirectory(picked);
            Ui.Run(() =>
            {
                ICIdentify identify = new ICIdentify();
                Form form = Pictures.Host(identify);
                try
                {
                    PickScannerFolder(picked);
                    // Picking the folder writes it to the CardScannerFolder setting of the
                    // program's configuration file.
                    Assert.Equal(picked, ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings["CardScannerFolder"].Value);
                    bool scanned = false;
                    identify.Scanned += delegate { scanned = true; };
                    // The running control must switch to the new folder without being rebuilt. A
                    // 120×80 picture written there becomes its Photo.
                    using (Bitmap picture = new Bitmap(120, 80))
                        picture.Save(Path.Combine(picked, "new.png"));
                    Assert.True(Ui.WaitFor(() => scanned));
                    Assert.Equal(new Size(120, 80), identify.Photo.Size);
                }
                finally
                {
                    // The finally block points the scanner back at Pictures.Scans even after a
                    // failure, so later tests do not watch the picked folder.
                    PickScannerFolder(Pictures.Scans);
                    form.Close();
                }
            });
        }

        /// <summary>Picks the scanner stand-in's folder through the set-up dialog's parameters button.</summary>
        private static void PickScannerFolder(string folder)
        {
            Ui.WhenShown<CardEquipSetDlg>(set =>
            {
                // The first in-use device is selected so that btnSetParam acts on it. Its file
                // dialog is answered with the given folder.
                Ui.Field<ListView>(set, "lvwEquips").Items[0].Selected = true;
                Ui.WhenFileDialog(folder);
                Ui.Click(set, "btnSetParam");
                Ui.Click(set, "btnCloseWin");
            });
            new CardEquipSetDlg().ShowDialog();
        }

        [Fact]
        public void OnlyIdentifyNarrowsToTheToolbar()
        {
            Ui.Run(() =>
            {
                ICIdentify identify = new ICIdentify();
                Form form = Pictures.Host(identify);
                // OnlyIdentify hides the photo box and the import and edit buttons, and shrinks
                // the control to the toolbar's width. Turning it off restores a width of 142.
                identify.OnlyIdentify = true;
                Assert.False(Ui.Field<PictureBox>(identify, "picPhoto").Visible);
                Assert.False(Ui.Field<ToolStripButton>(identify, "tlsImport").Available);
                Assert.False(Ui.Field<ToolStripButton>(identify, "tlsEditPhoto").Available);
                Assert.Equal(Ui.Field<ToolStrip>(identify, "tsTool").Width, identify.Width);
                identify.OnlyIdentify = false;
                Assert.Equal(142, identify.Width);
                form.Close();
            });
        }
    }
}
