namespace TELRAVIK.Hardware.CardIdentify
{
    partial class EditPhoto
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditPhoto));
            this.tsTool = new System.Windows.Forms.ToolStrip();
            this.tlsZoomIn = new System.Windows.Forms.ToolStripButton();
            this.tlsZoomOut = new System.Windows.Forms.ToolStripButton();
            this.tlsReset = new System.Windows.Forms.ToolStripButton();
            this.tlsEddy = new System.Windows.Forms.ToolStripButton();
            this.tlsCancel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tlsSelect = new System.Windows.Forms.ToolStripButton();
            this.ivbImage = new TELRAVIK.Forms.ImageViewBox();
            this.tsTool.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsTool
            // 
            this.tsTool.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsTool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlsZoomIn,
            this.tlsZoomOut,
            this.tlsReset,
            this.tlsEddy,
            this.tlsCancel,
            this.toolStripSeparator2,
            this.tlsSelect});
            this.tsTool.Location = new System.Drawing.Point(0, 0);
            this.tsTool.Name = "tsTool";
            this.tsTool.Size = new System.Drawing.Size(594, 25);
            this.tsTool.TabIndex = 11;
            this.tsTool.Text = "toolStrip1";
            // 
            // tlsZoomIn
            // 
            this.tlsZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tlsZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("tlsZoomIn.Image")));
            this.tlsZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlsZoomIn.Name = "tlsZoomIn";
            this.tlsZoomIn.Size = new System.Drawing.Size(23, 22);
            this.tlsZoomIn.Text = "放大";
            this.tlsZoomIn.Click += new System.EventHandler(this.tlsZoomIn_Click);
            // 
            // tlsZoomOut
            // 
            this.tlsZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tlsZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("tlsZoomOut.Image")));
            this.tlsZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlsZoomOut.Name = "tlsZoomOut";
            this.tlsZoomOut.Size = new System.Drawing.Size(23, 22);
            this.tlsZoomOut.Text = "缩小";
            this.tlsZoomOut.Click += new System.EventHandler(this.tlsZoomOut_Click);
            // 
            // tlsReset
            // 
            this.tlsReset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tlsReset.Image = ((System.Drawing.Image)(resources.GetObject("tlsReset.Image")));
            this.tlsReset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlsReset.Name = "tlsReset";
            this.tlsReset.Size = new System.Drawing.Size(23, 22);
            this.tlsReset.Text = "还原";
            this.tlsReset.Click += new System.EventHandler(this.tlsReset_Click);
            // 
            // tlsEddy
            // 
            this.tlsEddy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tlsEddy.Image = ((System.Drawing.Image)(resources.GetObject("tlsEddy.Image")));
            this.tlsEddy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlsEddy.Name = "tlsEddy";
            this.tlsEddy.Size = new System.Drawing.Size(23, 22);
            this.tlsEddy.Text = "旋转";
            this.tlsEddy.Click += new System.EventHandler(this.tlsEddy_Click);
            // 
            // tlsCancel
            // 
            this.tlsCancel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tlsCancel.Image = ((System.Drawing.Image)(resources.GetObject("tlsCancel.Image")));
            this.tlsCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlsCancel.Name = "tlsCancel";
            this.tlsCancel.Size = new System.Drawing.Size(52, 22);
            this.tlsCancel.Text = "取消";
            this.tlsCancel.Click += new System.EventHandler(this.tlsCancel_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tlsSelect
            // 
            this.tlsSelect.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tlsSelect.Image = ((System.Drawing.Image)(resources.GetObject("tlsSelect.Image")));
            this.tlsSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlsSelect.Name = "tlsSelect";
            this.tlsSelect.Size = new System.Drawing.Size(52, 22);
            this.tlsSelect.Text = "选取";
            this.tlsSelect.Click += new System.EventHandler(this.tlsSelect_Click);
            // 
            // ivbImage
            // 
            this.ivbImage.AutoScroll = true;
            this.ivbImage.BackColor = System.Drawing.SystemColors.Window;
            this.ivbImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ivbImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ivbImage.Image = null;
            this.ivbImage.IsAutoZoomSize = false;
            this.ivbImage.Location = new System.Drawing.Point(0, 25);
            this.ivbImage.Name = "ivbImage";
            this.ivbImage.SelectRect = ((System.Drawing.RectangleF)(resources.GetObject("ivbImage.SelectRect")));
            this.ivbImage.SelectRectEnable = true;
            this.ivbImage.Size = new System.Drawing.Size(594, 346);
            this.ivbImage.TabIndex = 12;
            this.ivbImage.ZoomScale = 1F;
            this.ivbImage.DoubleClick += new System.EventHandler(this.tlsSelect_Click);
            // 
            // EditPhoto
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(594, 371);
            this.Controls.Add(this.ivbImage);
            this.Controls.Add(this.tsTool);
            this.MinimizeBox = false;
            this.Name = "EditPhoto";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.EditPhoto_Load);
            this.tsTool.ResumeLayout(false);
            this.tsTool.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip tsTool;
        private System.Windows.Forms.ToolStripButton tlsZoomIn;
        private System.Windows.Forms.ToolStripButton tlsZoomOut;
        private System.Windows.Forms.ToolStripButton tlsReset;
        private System.Windows.Forms.ToolStripButton tlsEddy;
        private System.Windows.Forms.ToolStripButton tlsCancel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tlsSelect;
        private TELRAVIK.Forms.ImageViewBox ivbImage;
    }
}
