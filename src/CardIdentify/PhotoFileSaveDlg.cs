/*
 * Dialog that asks the user for a photo file name, prefilled from the constructor argument. Save
 * accepts the trimmed text only if it is not blank and no file with that name exists under
 * PhotoFile.Path. It then stores the name for PhotoFileName and closes with DialogResult.OK.
 * Cancel, or Esc through CancelButton, closes with DialogResult.Cancel and leaves PhotoFileName
 * empty.
 */
namespace TELRAVIK.Hardware.CardIdentify
{
    using System;
    using System.IO;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using TELRAVIK.Forms;

    public class PhotoFileSaveDlg : FormBase
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtPhoteFileName;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnOnCancel;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Stays empty until a Save passes both checks, so callers should read PhotoFileName only
        /// after ShowDialog returns OK.
        /// </summary>
        private string photoFileName = "";

        public PhotoFileSaveDlg(string fileName):base()
        {
            InitializeComponent();
            this.txtPhoteFileName.Text = fileName;
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhotoFileSaveDlg));
            this.label1 = new System.Windows.Forms.Label();
            this.txtPhoteFileName = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnOnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "照片文件名：";
            // 
            // txtPhoteFileName
            // 
            this.txtPhoteFileName.Location = new System.Drawing.Point(86, 12);
            this.txtPhoteFileName.Name = "txtPhoteFileName";
            this.txtPhoteFileName.Size = new System.Drawing.Size(194, 21);
            this.txtPhoteFileName.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(108, 47);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 28);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "   保存(&S)";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnOnCancel
            // 
            this.btnOnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnOnCancel.Image")));
            this.btnOnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOnCancel.Location = new System.Drawing.Point(194, 47);
            this.btnOnCancel.Name = "btnOnCancel";
            this.btnOnCancel.Size = new System.Drawing.Size(80, 28);
            this.btnOnCancel.TabIndex = 2;
            this.btnOnCancel.Text = "   取  消";
            this.btnOnCancel.UseVisualStyleBackColor = true;
            // 
            // PhotoFileSaveDlg
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnOnCancel;
            this.ClientSize = new System.Drawing.Size(297, 90);
            this.Controls.Add(this.btnOnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtPhoteFileName);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PhotoFileSaveDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "请输入照片文件名";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public string PhotoFileName
        {
            get { return photoFileName;}
        }

        private void btnSave_Click(object sender, System.EventArgs e)
        {
            if(txtPhoteFileName.Text.Trim().Equals(""))
            {
                MessageBox.Show("请输入文件名！","提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                return;
            }
            // The trimmed name is appended to PhotoFile.Path directly, with no separator added
            // between them.
            if(File.Exists(PhotoFile.Path+txtPhoteFileName.Text.Trim()))
            {
                MessageBox.Show("已经存在名称为 "+txtPhoteFileName.Text.Trim()+" 的图片!");
                return;
            }
            photoFileName = txtPhoteFileName.Text.Trim();
            this.DialogResult = DialogResult.OK ;
        }
    }
}
