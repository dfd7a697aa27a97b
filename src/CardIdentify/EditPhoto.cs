/*
 * Shows a photo in an ImageViewBox where the user can zoom, rotate and draw a selection rectangle,
 * then hands back the cropped part through Photo with DialogResult.OK. The selection rectangle is
 * kept in a key/value XML file in the startup folder so that it can be restored later. Only a
 * double-click on the image box saves it, through SaveImageSelectRect, because that is the only
 * route where the sender is the ImageViewBox. On Load, SetPicViewImage restores the stored
 * rectangle when the box has no selection of its own. rectInSaveFile caches the last rectangle
 * read or written, so selecting the same rectangle again skips the file write.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TELRAVIK.Forms;
using System.IO;

namespace TELRAVIK.Hardware.CardIdentify
{
    public partial class EditPhoto : Form
    {
        /// <summary>
        /// File that holds the last saved selection rectangle; LoadImageSelectRect reads it and
        /// SaveImageSelectRect writes it.
        /// </summary>
        readonly string imageSelectRectInfoFile = DirFileIO.GetValidPath(Application.StartupPath) + "photogatherbox.isr";

        /// <summary>
        /// The image is assigned before Load; EditPhoto_Load then passes it through SetPicViewImage
        /// again so that a stored selection can be applied.
        /// </summary>
        public EditPhoto(Image photo)
        {
            InitializeComponent();
            ivbImage.Image = photo;
        }

        /// <summary>
        /// Last rectangle loaded from or written to the file; Empty means nothing is known yet.
        /// </summary>
        private RectangleF rectInSaveFile;

        /// <summary>
        /// 选取到的图片
        /// </summary>
        Image selectedPhoto;
        /// <summary>
        /// Cropped result; it stays null until a select succeeds and can be set only from inside
        /// the form.
        /// </summary>
        public Image Photo
        {
            get { return selectedPhoto; }
            private set { selectedPhoto = value; }
        }

        private void tlsZoomIn_Click(object sender, EventArgs e)
        {
            // Each click adds 0.1 to the scale, with no upper limit.
            ivbImage.ZoomScale += 0.1f;
        }

        private void tlsZoomOut_Click(object sender, EventArgs e)
        {
            // Keeps the scale above zero: from 0.15 it drops to 0.05, and from 0.05 it stays
            // unchanged because 0.05 - 0.1 is not positive.
            if (ivbImage.ZoomScale - 0.1 > 0)
            {
                ivbImage.ZoomScale -= 0.1f;
            }
        }

        private void tlsReset_Click(object sender, EventArgs e)
        {
            // Resets only the zoom; the rotation and the selection are left as they are.
            ivbImage.ZoomScale = 1.0f;
        }

        private void tlsEddy_Click(object sender, EventArgs e)
        {
            // Each click turns the image another 90 degrees clockwise.
            ivbImage.Rotate(RotateFlipType.Rotate90FlipNone);
        }

        private void tlsCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void tlsSelect_Click(object sender, EventArgs e)
        {
            // The designer wires both the toolbar button and the image box's DoubleClick to this
            // handler, so only a double-click on the box stores the selection.
            if (sender is ImageViewBox)
            {
                SaveImageSelectRect();
            }

            // When the crop is null, the form shows an error and stays open so the user can select
            // again.
            Photo = ivbImage.GetSelectRectImage();
            if (Photo == null)
            {
                MessageBox.Show("未选取图片的有效部分！", "不能继续", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // Setting DialogResult first lets a ShowDialog caller see OK and then read Photo.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// 缓存图像选取区域
        /// </summary>
        private void SaveImageSelectRect()
        {
            RectangleF rectRead = ivbImage.SelectRect;    //读取当前选取区域

            // Fills the cache from disk first, so the comparison below is made against what is
            // actually stored.
            if (rectInSaveFile.IsEmpty)
            {
                rectInSaveFile = LoadImageSelectRect();   //读取存盘选取区域
            }
            //如果缓存着的，即存盘了的区域与当前读取的区域相同则不保存直接返回
            if (!rectInSaveFile.IsEmpty)
            {
                // The four fields are compared exactly; when they all match, the file is already
                // current and is not rewritten.
                if ((rectRead.X == rectInSaveFile.X) &&
                    (rectRead.Y == rectInSaveFile.Y) &&
                    (rectRead.Width == rectInSaveFile.Width) &&
                    (rectRead.Height == rectInSaveFile.Height))
                {
                    return;
                }
            }
            //如果面积不为空则保存参数到文件并设置到保存缓过
            if (!rectRead.IsEmpty)
            {
                // An Empty rectangle (width or height zero or less) is never written, so clearing
                // the selection leaves the stored one in place. Each value is written with
                // ToString and read back by LoadImageSelectRect with float.TryParse.
                KeyValueXml infoSave = new KeyValueXml();
                infoSave["x"] = rectRead.X.ToString();
                infoSave["y"] = rectRead.Y.ToString();
                infoSave["width"] = rectRead.Width.ToString();
                infoSave["height"] = rectRead.Height.ToString();
                infoSave.SaveToXmlFile(imageSelectRectInfoFile);
                // Updates the cache so that the next save with the same rectangle returns early.
                rectInSaveFile = rectRead;
            }
        }
        /// <summary>
        /// 得到图像存盘的区域
        /// </summary>
        private RectangleF LoadImageSelectRect()
        {
            //1.如果缓存得到区域不为空则直接返回
            if (!rectInSaveFile.IsEmpty)
            {
                // A cache hit avoids reading the file again.
                return rectInSaveFile;
            }
            //2.检查路径，如果不存在则返回空
            if (!File.Exists(imageSelectRectInfoFile))
            {
                return RectangleF.Empty;
            }
            //3.读取参数，并赋值
            KeyValueXml infoSave = new KeyValueXml();
            // Any of the four values that fails to parse below makes the whole result Empty, so a
            // half-written file is ignored.
            infoSave.LoadFromXmlFile(imageSelectRectInfoFile);
            float x, y, width, height;
            //如果不能通过参数构造坐标则返回空
            if (!float.TryParse(infoSave["x"], out x))
            {
                return RectangleF.Empty;
            }
            if (!float.TryParse(infoSave["y"], out y))
            {
                return RectangleF.Empty;
            }
            if (!float.TryParse(infoSave["width"], out width))
            {
                return RectangleF.Empty;
            }
            if (!float.TryParse(infoSave["height"], out height))
            {
                return RectangleF.Empty;
            }

            // This method does not store its result in rectInSaveFile; only SaveImageSelectRect
            // fills the cache.
            return new RectangleF(x, y, width, height);
        }

        /// <summary>
        /// Assigns the image and then picks a selection to show: the box's own selection if it has
        /// one, otherwise the stored one.
        /// </summary>
        private void SetPicViewImage(Image img)
        {
            ivbImage.Image = img;
            if (img != null)
            {
                RectangleF rectRead;
                if (ivbImage.SelectRect.IsEmpty)
                {
                    rectRead = LoadImageSelectRect();
                }
                else
                {
                    rectRead = ivbImage.SelectRect;
                }
                //如果截取区域不为空则则截取图片的这个区域
                if (!rectRead.IsEmpty)
                {
                    // An Empty result leaves the box's selection untouched.
                    ivbImage.SelectRect = rectRead;
                }
            }
        }

        private void EditPhoto_Load(object sender, EventArgs e)
        {
            // When the constructor received a null photo, nothing is restored.
            if (ivbImage.Image != null)
            {
                SetPicViewImage(ivbImage.Image);
            }
        }
    }
}
