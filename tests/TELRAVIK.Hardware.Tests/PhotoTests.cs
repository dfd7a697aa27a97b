/*
 * Exercises the photo-gathering controls and dialogs on the shared UI thread. The first test
 * covers a gather box that takes the newest picture from the scans folder, crops it by a drag, and
 * then saves, imports and clears files under PhotoFile.Path. The other tests cover the edit
 * dialog's zoom, rotation and crop, the photo list dialog, the save dialog, and PhotoFile's move
 * of the temp bitmap. Every dialog answer is registered with Ui.WhenShown or Ui.WhenMessage before
 * the click or ShowDialog that opens it. That order matters because the opening call blocks in a
 * modal loop, and only the answer's timer can close the dialog. The tests share folders and a
 * saved selection file on disk, so they rely on the assembly-wide setting that turns off parallel
 * runs.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TELRAVIK.Forms;
using TELRAVIK.Hardware.CardIdentify;
using Xunit;

namespace TELRAVIK.Hardware.Tests
{
    public class PhotoTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this reset runs before every test.
        /// </summary>
        public PhotoTests()
        {
            // Empties the scans and photo folders and deletes the saved selection file. Any
            // selection a test reads back must therefore come from earlier in that same test.
            Pictures.UseFolderScanner();
        }

        [Fact]
        public void GatherBoxScansCutsSavesImportsAndClears()
        {
            Ui.Run(() =>
            {
                PhotoGatherBox box = new PhotoGatherBox();
                ImageViewBox photo = new ImageViewBox();
                box.PhotoBox = photo;
                Form form = Pictures.Host(box);
                // Each picture put gets a write time one second later than the one before, so
                // card.png is the newest picture when the scan button is clicked.
                Pictures.Put("card.png", 300, 200);
                ToolStrip tools = Ui.Field<ToolStrip>(box, "tsTool");
                // The scan button is reached through the tool strip's Items collection by name,
                // not through a field.
                tools.Items["tlsScanner1_2"].PerformClick();
                Assert.Equal(new Size(300, 200), box.FullImage.Size);
                Assert.Equal(CardTypes.Photo, box.CardIdentifyResult.CardType);
                Assert.True(Ui.Field<ToolStripButton>(box, "tlsSave").Enabled);

                ImageViewBox view = Ui.Field<ImageViewBox>(box, "imgvbPicView");
                // The drag runs from (20,30) to (80,70), so the crop copied into PhotoBox is 80−20
                // by 70−30, which is 60×40.
                Pictures.Drag(view, new Point(20, 30), new Point(80, 70));
                Assert.Equal(new Size(60, 40), photo.Image.Size);
                // A press and release with no movement must not replace the crop, so the size
                // stays 60×40.
                Pictures.Click(view, new Point(100, 100));
                Assert.Equal(new Size(60, 40), photo.Image.Size);
                bool closedScanned = false;
                box.Scanned += delegate { closedScanned = true; };
                form.Close();

                // The new box has no PhotoBox. Its Scanned event must fire for card2.png without a
                // button click, so WaitFor keeps pumping messages for up to 10 s.
                PhotoGatherBox next = new PhotoGatherBox();
                form = Pictures.Host(next);
                Pictures.Put("card2.png", 320, 240);
                bool scanned = false;
                next.Scanned += delegate { scanned = true; };
                Assert.True(Ui.WaitFor(() => scanned));
                Assert.False(closedScanned);
                // The selection drawn on the first box carries over to the new box's view as the
                // same 20,30,60,40 rectangle.
                Assert.Equal(new RectangleF(20, 30, 60, 40), Ui.Field<ImageViewBox>(next, "imgvbPicView").SelectRect);

                CardIdentifyResult kept = next.CardIdentifyResult;
                // With this box's scan turned off and an ICIdentify added to the form, the next
                // picture must go to the ICIdentify, and this box must keep the very same result
                // object.
                next.ButtonSacnEnabled = false;
                ICIdentify other = new ICIdentify();
                form.Controls.Add(other);
                scanned = false;
                other.Scanned += delegate { scanned = true; };
                Pictures.Put("card3.png", 100, 100);
                Assert.True(Ui.WaitFor(() => scanned));
                Assert.Same(kept, next.CardIdentifyResult);

                string saved = null;
                // Fills in the file name and accepts the confirmation, capturing its text. The
                // saved file is the full 320×240 image, because this box was never cropped.
                Ui.WhenShown<PhotoFileSaveDlg>(dlg =>
                {
                    Ui.Field<TextBox>(dlg, "txtPhoteFileName").Text = "gathered.png";
                    Ui.WhenMessage(DialogResult.OK, text => saved = text);
                    Ui.Click(dlg, "btnSave");
                });
                Ui.Click(next, "tlsSave");
                Assert.Equal("保存成功!", saved);
                Assert.Equal(new Size(320, 240), Image.FromFile(PhotoFile.Path + "gathered.png").Size);
                // After a save, the save button stays disabled until the next scan.
                Assert.False(Ui.Field<ToolStripButton>(next, "tlsSave").Enabled);

                // Picks the file that was just saved in the list dialog. Importing it must load
                // the full 320×240 image back.
                Ui.WhenShown<PhotoFileListDlg>(dlg =>
                {
                    Ui.Field<ListBox>(dlg, "lbxPhotoFiles").SelectedItem = "gathered.png";
                    Ui.Click(dlg, "btnOK");
                });
                Ui.Click(next, "tlsImport");
                Assert.Equal(new Size(320, 240), next.FullImage.Size);

                string asked = null;
                // The clear confirmation must name the file. Answering Yes both empties the box
                // and deletes the file from the photo folder.
                Ui.WhenMessage(DialogResult.Yes, text => asked = text);
                Ui.Click(next, "tlsClear");
                Assert.Contains("gathered.png", asked);
                Assert.Null(next.FullImage);
                Assert.False(File.Exists(PhotoFile.Path + "gathered.png"));
                form.Close();
            });
        }

        [Fact]
        public void EditPhotoZoomsRotatesAndReturnsAndKeepsTheSelection()
        {
            Ui.Run(() =>
            {
                string message = null;
                // The source bitmap is 200×100, so a single rotation should swap it to 100×200.
                EditPhoto edit = new EditPhoto(new Bitmap(200, 100));
                Ui.WhenShown<EditPhoto>(dlg =>
                {
                    ImageViewBox view = Ui.Field<ImageViewBox>(dlg, "ivbImage");
                    Ui.Click(dlg, "tlsZoomIn");
                    // One zoom-in step from 1 gives 1.1, compared to three decimals.
                    Assert.Equal(1.1f, view.ZoomScale, 3);
                    // Fifteen zoom-out steps are more than enough to reach the lower limit. The
                    // scale must stay above zero and end below 0.11.
                    for (int i = 0; i < 15; i++) Ui.Click(dlg, "tlsZoomOut");
                    Assert.True(view.ZoomScale > 0 && view.ZoomScale < 0.11f);
                    Ui.Click(dlg, "tlsReset");
                    Assert.Equal(1f, view.ZoomScale);
                    Ui.Click(dlg, "tlsEddy");
                    Assert.Equal(new Size(100, 200), view.Image.Size);

                    Ui.WhenMessage(DialogResult.OK, text => message = text);
                    // Choosing Select with nothing selected shows the message captured above, and
                    // the dialog stays open.
                    Ui.Click(dlg, "tlsSelect");
                    Assert.True(dlg.Visible);
                    // The drag from (10,20) to (60,80) selects 50×60. The double-click inside the
                    // selection accepts it, which closes the dialog with OK.
                    Pictures.Drag(view, new Point(10, 20), new Point(60, 80));
                    Pictures.DoubleClick(view, new Point(30, 40));
                });
                Assert.Equal(DialogResult.OK, edit.ShowDialog());
                Assert.Equal("未选取图片的有效部分！", message);
                Assert.Equal(new Size(50, 60), edit.Photo.Size);

                RectangleF kept = RectangleF.Empty;
                // A fresh editor must open with the previous selection rectangle already set.
                // Cancel just closes it.
                Ui.WhenShown<EditPhoto>(dlg =>
                {
                    kept = Ui.Field<ImageViewBox>(dlg, "ivbImage").SelectRect;
                    Ui.Click(dlg, "tlsCancel");
                });
                new EditPhoto(new Bitmap(200, 100)).ShowDialog();
                Assert.Equal(new RectangleF(10, 20, 50, 60), kept);
            });
        }

        [Fact]
        public void PhotoListShowsDeletesAndRequiresAChoice()
        {
            // Two files go into the photo folder and one goes outside it, so the list must show
            // only a.png and b.png, in that order.
            new Bitmap(40, 30).Save(PhotoFile.Path + "a.png");
            new Bitmap(50, 20).Save(PhotoFile.Path + "b.png");
            string elsewhere = Pictures.Put("elsewhere.png", 70, 60);
            Ui.Run(() =>
            {
                string message = null;
                PhotoFileListDlg list = new PhotoFileListDlg();
                Ui.WhenShown<PhotoFileListDlg>(dlg =>
                {
                    ListBox files = Ui.Field<ListBox>(dlg, "lbxPhotoFiles");
                    Assert.Equal(new[] { "a.png", "b.png" }, new[] { (string)files.Items[0], (string)files.Items[1] });
                    Ui.WhenMessage(DialogResult.OK, text => message = text);
                    // OK with no selection shows the captured message and leaves the dialog open.
                    Ui.Click(dlg, "btnOK");
                    Assert.Equal("请选择一个照片文件!", message);

                    // The test holds b.png open for reading while it is selected, so loading must
                    // work alongside another reader. The stream closes before the delete below.
                    using (new FileStream(PhotoFile.Path + "b.png", FileMode.Open, FileAccess.Read, FileShare.Read))
                        files.SelectedItem = "b.png";
                    Assert.Equal(new Size(50, 20), dlg.Photo.Size);
                    Ui.WhenMessage(DialogResult.Yes, text => message = text);
                    // The confirmation names the file. After Yes, the preview is cleared, one
                    // entry remains, and only a.png is left on disk when the test ends.
                    Ui.Click(dlg, "btnDelPic");
                    Assert.Equal("您确实要删除图片 b.png 吗？", message);
                    Assert.Null(dlg.Photo);
                    Assert.Single(files.Items);

                    // A file chosen through the open dialog from outside the photo folder becomes
                    // the photo. The dialog returns its full path as PhotoName.
                    Ui.WhenFileDialog(elsewhere);
                    Ui.Click(dlg, "btnOpenFile");
                    Assert.Equal(new Size(70, 60), dlg.Photo.Size);
                    Ui.Click(dlg, "btnOK");
                });
                Assert.Equal(DialogResult.OK, list.ShowDialog());
                Assert.Equal(elsewhere, list.PhotoName);
            });
            Assert.Equal(new[] { "a.png" }, PhotoFile.GetPhotosFileName());
        }

        [Fact]
        public void SaveDialogTrimsTheNameAndPhotoFileMovesTemp()
        {
            Ui.Run(() =>
            {
                string message = null;
                PhotoFileSaveDlg save = new PhotoFileSaveDlg("  ");
                Ui.WhenShown<PhotoFileSaveDlg>(dlg =>
                {
                    Ui.WhenMessage(DialogResult.OK, text => message = text);
                    Ui.Click(dlg, "btnSave");
                    Assert.True(dlg.Visible);
                    // A name that already exists in the photo folder is refused. DialogResult
                    // stays None, and that message's text is not captured.
                    File.WriteAllText(PhotoFile.Path + "taken.bmp", "");
                    Ui.Field<TextBox>(dlg, "txtPhoteFileName").Text = "taken.bmp";
                    Ui.WhenMessage(DialogResult.OK);
                    Ui.Click(dlg, "btnSave");
                    Assert.Equal(DialogResult.None, dlg.DialogResult);
                    File.Delete(PhotoFile.Path + "taken.bmp");
                    // Surrounding spaces are trimmed, so PhotoFileName comes back as face.bmp.
                    Ui.Field<TextBox>(dlg, "txtPhoteFileName").Text = "  face.bmp ";
                    Ui.Click(dlg, "btnSave");
                });
                Assert.Equal(DialogResult.OK, save.ShowDialog());
                Assert.Equal("请输入文件名！", message);
                Assert.Equal("face.bmp", save.PhotoFileName);
            });

            // PhotoFile.Save returns false when the application folder has no temp.bmp. When that
            // file exists, Save moves it, leaving one .bmp in the photo folder and none behind.
            string temp = Path.Combine(Application.StartupPath, "temp.bmp");
            File.Delete(temp);
            Assert.False(PhotoFile.Save());
            new Bitmap(10, 10).Save(temp);
            Assert.True(PhotoFile.Save());
            Assert.False(File.Exists(temp));
            Assert.EndsWith(".bmp", Assert.Single(PhotoFile.GetPhotos()));
        }
    }
}
