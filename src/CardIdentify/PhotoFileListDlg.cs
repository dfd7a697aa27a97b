/*
 * A fixed-size dialog for choosing a photo: it lists the names from PhotoFile.GetPhotosFileName,
 * previews the selected one, can delete it, or can load any image file through a file browser.
 * Both the list and the browser go through ShowPhoto, which decodes the file and assigns Photo,
 * and the Photo setter swaps the preview image. PhotoName keeps the full path of the last file
 * shown successfully, and the delete button acts on that path. OK, whether from the button, Enter
 * or a double-click on the list, closes with DialogResult.OK only once Photo is non-null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO ;
using TELRAVIK.Forms ;

namespace TELRAVIK.Hardware.CardIdentify
{
    public class PhotoFileListDlg : FormBase
    {
        private ListBox lbxPhotoFiles ;
        private Button btnOK ;
        private Button btnCancel ;
        private Label label1 ;
        private Label label2 ;
        private Button btnDelPic ;
        private Button btnOpenFile ;
        private ImageViewBox picPhoto;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhotoFileListDlg));
            this.lbxPhotoFiles = new System.Windows.Forms.ListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.picPhoto = new TELRAVIK.Forms.ImageViewBox();
            this.btnDelPic = new System.Windows.Forms.Button();
            this.btnOpenFile = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbxPhotoFiles
            // 
            this.lbxPhotoFiles.FormattingEnabled = true;
            this.lbxPhotoFiles.ItemHeight = 12;
            this.lbxPhotoFiles.Location = new System.Drawing.Point(6, 22);
            this.lbxPhotoFiles.Name = "lbxPhotoFiles";
            this.lbxPhotoFiles.Size = new System.Drawing.Size(166, 256);
            this.lbxPhotoFiles.TabIndex = 0;
            this.lbxPhotoFiles.DoubleClick += new System.EventHandler(this.btnOK_Click);
            this.lbxPhotoFiles.SelectedIndexChanged += new System.EventHandler(this.lbxPhotoFiles_SelectedIndexChanged);
            // 
            // btnOK
            // 
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.Location = new System.Drawing.Point(374, 287);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 28);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "   确定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(460, 287);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "   取  消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "照片文件列表：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(176, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "照片预览：";
            // 
            // picPhoto
            // 
            this.picPhoto.AutoScroll = true;
            this.picPhoto.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.picPhoto.Image = null;
            this.picPhoto.IsAutoZoomSize = true;
            this.picPhoto.Location = new System.Drawing.Point(174, 22);
            this.picPhoto.Name = "picPhoto";
            this.picPhoto.SelectRect = ((System.Drawing.RectangleF)(resources.GetObject("picPhoto.SelectRect")));
            this.picPhoto.SelectRectEnable = false;
            this.picPhoto.Size = new System.Drawing.Size(378, 256);
            this.picPhoto.TabIndex = 4;
            this.picPhoto.ZoomScale = 1F;
            // 
            // btnDelPic
            // 
            this.btnDelPic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDelPic.Image = ((System.Drawing.Image)(resources.GetObject("btnDelPic.Image")));
            this.btnDelPic.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDelPic.Location = new System.Drawing.Point(12, 284);
            this.btnDelPic.Name = "btnDelPic";
            this.btnDelPic.Size = new System.Drawing.Size(80, 28);
            this.btnDelPic.TabIndex = 5;
            this.btnDelPic.Text = "   删除(&D)";
            this.btnDelPic.UseVisualStyleBackColor = true;
            this.btnDelPic.Click += new System.EventHandler(this.btnDelPic_Click);
            // 
            // btnOpenFile
            // 
            this.btnOpenFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOpenFile.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenFile.Image")));
            this.btnOpenFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOpenFile.Location = new System.Drawing.Point(178, 284);
            this.btnOpenFile.Name = "btnOpenFile";
            this.btnOpenFile.Size = new System.Drawing.Size(80, 28);
            this.btnOpenFile.TabIndex = 6;
            this.btnOpenFile.Text = "   浏览...";
            this.btnOpenFile.UseVisualStyleBackColor = true;
            this.btnOpenFile.Click += new System.EventHandler(this.btnOpenFile_Click);
            // 
            // PhotoFileListDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(560, 320);
            this.Controls.Add(this.btnOpenFile);
            this.Controls.Add(this.btnDelPic);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lbxPhotoFiles);
            this.Controls.Add(this.picPhoto);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PhotoFileListDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择照片文件";
            this.Load += new System.EventHandler(this.PhotoFileListDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Current preview image; null until a file decodes, and set back to null on a failed load
        /// or a delete.
        /// </summary>
        private Image photo ;
        /// <summary>
        /// Setting disposes the image shown in the preview and shows the new one, or none.
        /// </summary>
        public Image Photo
        {
            get { return this.photo; }
            private set 
            {
                this.photo = value ;
                if (this.picPhoto.Image != null)
                {
                    this.picPhoto.Image.Dispose();
                    this.picPhoto.Image = null;
                }
                this.picPhoto.Image = this.photo ;
            }
        }

        /// <summary>
        /// Full path of the shown file, or empty when nothing valid is shown; it is only set after
        /// decoding succeeds.
        /// </summary>
        private string photoName = "" ;
        public string PhotoName
        {
            get { return this.photoName; }
        }

        private System.ComponentModel.IContainer components = null;
        public PhotoFileListDlg()
        {
            InitializeComponent();
        }

        private void PhotoFileListDlg_Load(object sender, EventArgs e)
        {            
            // The names carry no directory; the selection handler prefixes PhotoFile.Path to build
            // the full path.
            string[] arrayPhotoFileName = PhotoFile.GetPhotosFileName();
            this.lbxPhotoFiles.BeginUpdate();
            this.lbxPhotoFiles.Items.Clear();
            for(int i=0; i < arrayPhotoFileName.GetLength(0); i   ++)
            {
                this.lbxPhotoFiles.Items.Add(arrayPhotoFileName[i]);              
            }
            this.lbxPhotoFiles.EndUpdate();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.Photo==null)
            {
                MessageBox.Show("请选择一个照片文件!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
                return;
            }
            else
                this.DialogResult=DialogResult.OK;
        }

        private void lbxPhotoFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(this.lbxPhotoFiles.SelectedIndex>-1)
            {
                // PhotoFile.Path and the item are concatenated directly, with no separator added
                // between them.
                string strFileName=PhotoFile.Path+(string)this.lbxPhotoFiles.SelectedItem;
                ShowPhoto(strFileName);
            }
        }

        /// <summary>
        /// Returns true only when the file exists and decodes as an image. A blank name clears the
        /// preview silently, while a missing or undecodable file shows a message first; each
        /// failure clears both Photo and PhotoName.
        /// </summary>
        private bool ShowPhoto(string file)
        {

            if (file.Trim() != "")
            {
                if (System.IO.File.Exists(file))
                {
                    try
                    {
                        // The bytes are copied into a MemoryStream and the file is closed before
                        // decoding, so the file is not held open by the image and can be deleted
                        // afterwards.
                        System.IO.FileStream fileObject=new FileStream(file,System.IO.FileMode.Open,System.IO.FileAccess.Read);
                        Byte [] bytes=new byte [fileObject.Length];
                        fileObject.Read(bytes,0,bytes.GetLength(0));
                        fileObject.Close();
                        fileObject.Dispose();
                        System.IO.MemoryStream memoryStream=new System.IO.MemoryStream(bytes);
                        this.Photo=Image.FromStream(memoryStream);
                        // This is set after Photo is assigned, so a decode that throws leaves it
                        // to the catch block to reset.
                        this.photoName = file;
                        return true;
                    }
                    catch
                    {
                        MessageBox.Show("图片文件格式错误！", "无法显示图片");
                        this.photoName = "";
                        this.Photo = null;
                        return false;
                    }
                }
                else
                {
                    MessageBox.Show("图片文件不存在！", "无法显示图片");
                    this.photoName = "";
                    this.Photo = null;
                    return false;
                }
            }
            else
            {
                this.photoName = "";
                this.Photo = null;
                return false;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // This clears the field directly and bypasses the setter, so Photo reads null after
            // cancel while the preview control keeps its image.
            this.photo=null ;
            this.DialogResult=DialogResult.Cancel;
        }

        private void btnDelPic_Click(object sender, System.EventArgs e)
        {
            // photoName is empty unless a file was shown, and File.Exists is false for an empty
            // path, so the user is asked to select a file.
            if (System.IO.File.Exists(photoName))
            {
                if (System.Windows.Forms.MessageBox.Show("您确实要删除图片 " + Path.GetFileName(photoName) + " 吗？", "提示",
              System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question,
              System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                {
                    System.IO.File.Delete(this.photoName);
                    // The deleted file may have come from the browser rather than the list, so the
                    // list entry is removed only when its full path matches photoName, compared
                    // case-insensitively.
                    if (string.Compare(PhotoFile.Path + (string)this.lbxPhotoFiles.SelectedItem, photoName, true) == 0)
                    {
                        this.lbxPhotoFiles.Items.RemoveAt(this.lbxPhotoFiles.SelectedIndex);
                    }
                    // photoName is not cleared here, so a second click finds the file gone and
                    // shows the select prompt.
                    this.Photo = null;
                }
            }
            else
            {
                MessageBox.Show("请选择要删除的文件!");
            }
        }

        private void btnOpenFile_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.CheckFileExists=true ;
            dlg.CheckPathExists=true;
                // The second filter accepts any file; a non-image picked under it fails in
                // ShowPhoto's decode and shows the format message.
                dlg.Filter="图片文件(*.BMP;*.JPG;*.GIF)|*.BMP;*.JPG;*.GIF|All files (*.*)|*.*" ;
            dlg.FilterIndex=0 ;
            dlg.Multiselect=false ;
            dlg.Title="请选择图片";
            if(dlg.ShowDialog()==DialogResult.OK)
            {
                ShowPhoto(dlg.FileName);
            }
        }
    }
}
