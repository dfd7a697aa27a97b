/*
 * A Windows Forms control that shows a card photo in an ImageViewBox with zoom, rotate, crop,
 * save, open and delete tools, and takes new photos from the card scanners listed in
 * CardIdentifyEquips.UseScanners. Photos arrive either from a scanner's ButtonSacn event or from
 * toolbar items that LoadScanner builds on Load; both paths store the CardIdentifyResult, show its
 * image, clear photoFileName, enable Save and raise Scanned. cardIdentifyResult, photoFileName and
 * the Save button's Enabled state are shared by the scan, save, import and delete handlers. The
 * crop rectangle is cached in rectInSaveFile and kept in an XML file beside the executable, so it
 * is reused for every later image.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using TELRAVIK.Forms;


namespace TELRAVIK.Hardware.CardIdentify
{
    /// <summary>
    /// 照片采集控件(此控件可包含相应的扫描设备)
    /// </summary>
    [ToolboxBitmap("TELRAVIK.Hardware.Resources.photosel.ico")]
    public class PhotoGatherBox : UserControl
    {
        #region 构造
        /// <summary>
        /// 默认构造
        /// </summary>
        public PhotoGatherBox()
        {
            // Subscription covers only the scanners in UseScanners at construction time; a scanner
            // added to the list later will not reach this control.
            InitializeComponent();
            //订阅扫描事件
            for (int i = 0; i < CardIdentifyEquips.UseScanners.Count; i++)
            {
                CardIdentifyEquips.UseScanners[i].ButtonSacn += new ButtonScanEventHandler(PhotoGather_ButtonSacn);
            }
            
        }
        #endregion

        #region 事件
        /// <summary>
        /// 扫描后发生,用于设置各识别项
        /// </summary>
        [Category("用户定义事件"), Description("扫描后发生,用于设置各识别项")]
        public event EventHandler Scanned;
        /// <summary>
        /// 触发扫描后发生
        /// </summary>
        public void OnScanned()
        {
            // Copies the crop selection nowhere; it only tells subscribers that cardIdentifyResult
            // and the shown image were just replaced by a scan.
            if (Scanned != null)
            {
                Scanned(this, new EventArgs());
            }
        }
        /// <summary>
        /// 析构
        /// </summary>
        ~PhotoGatherBox()
        {
            //取消订阅扫描事件
            for (int i = 0; i < CardIdentifyEquips.UseScanners.Count; i++)
            {
                CardIdentifyEquips.UseScanners[i].ButtonSacn -= new ButtonScanEventHandler(PhotoGather_ButtonSacn);
            }
        }
        #endregion

        #region 属性
        /// <summary>
        /// When false, PhotoGather_ButtonSacn ignores hardware scan events, but toolbar scans
        /// through tlsbtn_Click still go through.
        /// </summary>
        private bool buttonSacnEnabled = true;
        /// <summary>
        /// 扫描事件是否有效
        /// </summary>
        [DefaultValue(true), Category("用户定义属性"), Description("扫描事件是否有效")]
        public bool ButtonSacnEnabled
        {
            get { return this.buttonSacnEnabled; }
            set { this.buttonSacnEnabled = value; }
        }
        /// <summary>
        /// Replaced on every scan; a toolbar scan whose Scan call returns null also sets it to
        /// null.
        /// </summary>
        private CardIdentifyResult cardIdentifyResult;
        /// <summary>
        /// 保存照片采集和识别结果
        /// </summary>
        [Category("用户定义属性"), DefaultValue(null), Description("保存照片采集和识别结果")]
        public CardIdentifyResult CardIdentifyResult
        {
            get { return cardIdentifyResult; }
            set { cardIdentifyResult = value; }
        }
        /// <summary>
        /// 获取完全采集和扫描的照片
        /// </summary>
        public Image FullImage
        {
            // Setting goes through SetPicViewImage, so a new image gets the existing or saved crop
            // rectangle.
            get { return imgvbPicView.Image; }
            set { SetPicViewImage(value); }
        }
        /// <summary>
        /// Target of the crop: tlsGather_Click copies the selected region of the main view into it
        /// when it is set.
        /// </summary>
        private ImageViewBox photoBox;
        /// <summary>
        /// 设置照片的保存位置
        /// </summary>
        [Category("用户定义属性"), DefaultValue(null), Description("设置照片的保存位置")]
        public ImageViewBox PhotoBox
        {
            get { return this.photoBox; }
            set { this.photoBox = value; }
        }

        /// <summary>
        /// Path of the file the current image was opened from; empty for scanned images, so Delete
        /// only removes a file for imported photos.
        /// </summary>
        private string photoFileName = "";
        #endregion

        #region 组件设计器生成的代码
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Dispose(true) unhooks the scanner handlers so the static scanner list stops holding this
        /// control.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            // The scanners in use hold this control through their button event until it is
            // unhooked here.
            if (disposing)
            {
                // Removing with a new delegate instance works because delegates compare equal by
                // target and method.
                for (int i = 0; i < CardIdentifyEquips.UseScanners.Count; i++)
                    CardIdentifyEquips.UseScanners[i].ButtonSacn -= new ButtonScanEventHandler(PhotoGather_ButtonSacn);
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Save starts disabled and the fit button hidden; changes to the view's selection
        /// rectangle are routed to tlsGather_Click, so every new selection crops immediately.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhotoGatherBox));
            this.tsTool = new System.Windows.Forms.ToolStrip();
            this.tlsZoomIn = new System.Windows.Forms.ToolStripButton();
            this.tlsZoomOut = new System.Windows.Forms.ToolStripButton();
            this.tlsFit = new System.Windows.Forms.ToolStripButton();
            this.tlsReset = new System.Windows.Forms.ToolStripButton();
            this.tlsEddy = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tlsGather = new System.Windows.Forms.ToolStripButton();
            this.tlsSave = new System.Windows.Forms.ToolStripButton();
            this.tlsImport = new System.Windows.Forms.ToolStripButton();
            this.tlsClear = new System.Windows.Forms.ToolStripButton();
            this.imgvbPicView = new TELRAVIK.Forms.ImageViewBox();
            this.tsTool.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsTool
            // 
            this.tsTool.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsTool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlsZoomIn,
            this.tlsZoomOut,
            this.tlsFit,
            this.tlsReset,
            this.tlsEddy,
            this.toolStripSeparator1,
            this.tlsGather,
            this.tlsSave,
            this.tlsImport,
            this.tlsClear});
            this.tsTool.Location = new System.Drawing.Point(0, 0);
            this.tsTool.Name = "tsTool";
            this.tsTool.Size = new System.Drawing.Size(345, 25);
            this.tsTool.TabIndex = 10;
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
            // tlsFit
            // 
            this.tlsFit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tlsFit.Image = ((System.Drawing.Image)(resources.GetObject("tlsFit.Image")));
            this.tlsFit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlsFit.Name = "tlsFit";
            this.tlsFit.Size = new System.Drawing.Size(23, 22);
            this.tlsFit.Text = "适应大小";
            this.tlsFit.Visible = false;
            this.tlsFit.Click += new System.EventHandler(this.tlsFit_Click);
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
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tlsGather
            // 
            this.tlsGather.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tlsGather.Image = ((System.Drawing.Image)(resources.GetObject("tlsGather.Image")));
            this.tlsGather.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlsGather.Name = "tlsGather";
            this.tlsGather.Size = new System.Drawing.Size(23, 22);
            this.tlsGather.Text = "采集";
            this.tlsGather.Click += new System.EventHandler(this.tlsGather_Click);
            // 
            // tlsSave
            // 
            this.tlsSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tlsSave.Enabled = false;
            this.tlsSave.Image = ((System.Drawing.Image)(resources.GetObject("tlsSave.Image")));
            this.tlsSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlsSave.Name = "tlsSave";
            this.tlsSave.Size = new System.Drawing.Size(23, 22);
            this.tlsSave.Text = "保存";
            this.tlsSave.Click += new System.EventHandler(this.tlsSave_Click);
            // 
            // tlsImport
            // 
            this.tlsImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tlsImport.Image = ((System.Drawing.Image)(resources.GetObject("tlsImport.Image")));
            this.tlsImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlsImport.Name = "tlsImport";
            this.tlsImport.Size = new System.Drawing.Size(23, 22);
            this.tlsImport.Text = "打开";
            this.tlsImport.Click += new System.EventHandler(this.tlsImport_Click);
            // 
            // tlsClear
            // 
            this.tlsClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tlsClear.Image = ((System.Drawing.Image)(resources.GetObject("tlsClear.Image")));
            this.tlsClear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlsClear.Name = "tlsClear";
            this.tlsClear.Size = new System.Drawing.Size(23, 22);
            this.tlsClear.Text = "删除";
            this.tlsClear.Click += new System.EventHandler(this.tlsClear_Click);
            // 
            // imgvbPicView
            // 
            this.imgvbPicView.AutoScroll = true;
            this.imgvbPicView.BackColor = System.Drawing.SystemColors.Window;
            this.imgvbPicView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.imgvbPicView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgvbPicView.Image = null;
            this.imgvbPicView.IsAutoZoomSize = false;
            this.imgvbPicView.Location = new System.Drawing.Point(0, 25);
            this.imgvbPicView.Name = "imgvbPicView";
            this.imgvbPicView.SelectRect = ((System.Drawing.RectangleF)(resources.GetObject("imgvbPicView.SelectRect")));
            this.imgvbPicView.SelectRectEnable = true;
            this.imgvbPicView.Size = new System.Drawing.Size(345, 225);
            this.imgvbPicView.TabIndex = 9;
            this.imgvbPicView.ZoomScale = 1F;
            this.imgvbPicView.SelectRectChanged += new System.EventHandler(this.tlsGather_Click);
            // 
            // PhotoGatherBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.imgvbPicView);
            this.Controls.Add(this.tsTool);
            this.Name = "PhotoGatherBox";
            this.Size = new System.Drawing.Size(345, 250);
            this.Load += new System.EventHandler(this.PhotoGather_Load);
            this.tsTool.ResumeLayout(false);
            this.tsTool.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private ToolStrip tsTool;
        private ToolStripButton tlsZoomIn;
        private ToolStripButton tlsZoomOut;
        private ToolStripButton tlsReset;
        private ToolStripButton tlsEddy;
        private ToolStripButton tlsSave;
        private ToolStripButton tlsImport;
        private ToolStripButton tlsClear;
        private ToolStripButton tlsGather;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tlsFit;
        private ImageViewBox imgvbPicView;
        #endregion

        #region 事件处理
        /// <summary>
        /// Leaving auto-fit mode first makes the manual zoom step take effect, e.g. 1.0 becomes
        /// 1.1.
        /// </summary>
        private void tlsZoomIn_Click(object sender, EventArgs e)
        {
            if (imgvbPicView.IsAutoZoomSize)
            {
                imgvbPicView.IsAutoZoomSize = false;
            }
            imgvbPicView.ZoomScale += 0.1f;
        }

        private void tlsZoomOut_Click(object sender, EventArgs e)
        {
            if (imgvbPicView.IsAutoZoomSize)
            {
                imgvbPicView.IsAutoZoomSize = false;
            }
            // The scale is only reduced while the result stays above zero, so repeated clicks stop
            // before reaching zero.
            if (imgvbPicView.ZoomScale - 0.1 > 0)
            {
                imgvbPicView.ZoomScale -= 0.1f;
            }
        }

        private void tlsReset_Click(object sender, EventArgs e)
        {
            if (imgvbPicView.IsAutoZoomSize)
            {
                imgvbPicView.IsAutoZoomSize = false;
            }
            // Resets to actual size (scale 1) after turning off auto-fit.
            imgvbPicView.ZoomScale = 1f;
        }

        private void tlsFit_Click(object sender, EventArgs e)
        {
            imgvbPicView.IsAutoZoomSize = true;
        }

        private void tlsEddy_Click(object sender, EventArgs e)
        {
            imgvbPicView.Rotate(RotateFlipType.Rotate90FlipNone);
        }

        /// <summary>
        /// Called both by the Gather button and by the view's SelectRectChanged; only the second
        /// case persists the rectangle, then either way the selected region is copied into PhotoBox
        /// if one is set.
        /// </summary>
        private void tlsGather_Click(object sender, EventArgs e)
        {
            if (sender is ImageViewBox)
            {
                SaveImageSelectRect();
            }
            if (photoBox != null)
            {
                photoBox.Image = imgvbPicView.GetSelectRectImage();
            }
        }

        /// <summary>
        /// Offers a default name built from the current time down to milliseconds (17 digits); on a
        /// write failure the message is shown and Save stays enabled so the user can retry, and on
        /// success Save is disabled.
        /// </summary>
        private void tlsSave_Click(object sender, EventArgs e)
        {
            if (imgvbPicView.Image != null)
            {
                PhotoFileSaveDlg fileSaveDlg = new PhotoFileSaveDlg(DateTime.Now.ToString("yyyyMMddHHmmssfff"));
                DialogResult saveResult = fileSaveDlg.ShowDialog();
                fileSaveDlg.Dispose();
                if (saveResult == DialogResult.OK)
                {
                    try
                    {
                        PhotoFile.Save(imgvbPicView.Image, fileSaveDlg.PhotoFileName );
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("保存失败!原因:" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    tlsSave.Enabled = false;
                    MessageBox.Show("保存成功!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Records the imported file's name so Delete can offer to remove that file; Save is
        /// disabled because the image already exists on disk.
        /// </summary>
        private void tlsImport_Click(object sender, EventArgs e)
        {
            PhotoFileListDlg importDlg = new PhotoFileListDlg();
            if (importDlg.ShowDialog() == DialogResult.OK)
            {
                if (importDlg.Photo != null)
                {
                    SetPicViewImage(importDlg.Photo);
                    photoFileName = importDlg.PhotoName;
                    tlsSave.Enabled = false;
                }
            }
            importDlg.Dispose();
        }

        /// <summary>
        /// The prompt names the file only when photoFileName points to an existing file; after
        /// confirmation the view is cleared and that file is hard-deleted through DirFileIO.
        /// </summary>
        private void tlsClear_Click(object sender, EventArgs e)
        {
            if (imgvbPicView.Image != null)
            {
                string msg = "";
                if (photoFileName.Trim() != "" && File.Exists(photoFileName))
                {
                    msg = "您确实要清除该照片图像以及删除其对应的图片文件 " + Path.GetFileName(photoFileName) + " 吗？";
                }
                else
                {
                    msg = "您确实要清除该照片图像吗？";
                }

                if (MessageBox.Show(msg, "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    SetPicViewImage(null);
                    if (photoFileName.Trim() != "")
                    {
                        if (File.Exists(photoFileName))
                        {
                            DirFileIO.HardDeleteFile(photoFileName);
                        }
                    }
                    tlsSave.Enabled = false;
                }
            }
        }
        #endregion

        #region 加载扫描器
        /// <summary>
        /// 加载扫描器
        /// </summary>
        private void LoadScanner()
        {
            //清除原来加载的扫描菜单栏项
            for (int i = tsTool.Items.Count - 1; i > 0; i--)
            {
                // Only items whose names contain "tlsScanner" were added here, so the built-in
                // tools survive a reload; walking backwards keeps RemoveAt from shifting items not
                // yet checked.
                if (tsTool.Items[i].Name.IndexOf("tlsScanner") >= 0)
                {
                    tsTool.Items.RemoveAt(i);
                }
            }

            //重新加载
            int ScannerCount = CardIdentifyEquips.UseScanners.Count;
            if (ScannerCount > 0)
            {
                for (int i = 0; i < ScannerCount; i++)
                {
                    ICardIdentifyEquipment equ = CardIdentifyEquips.UseScanners[i];
                    // Scanners suggesting horizontal layout get one right-aligned button per
                    // operation; others get a single drop-down with one menu item per operation.
                    if (equ.SuggestHorizontal)
                    {
                        //以按钮形式加载
                        for (int j = 0; j < equ.OpItems.GetLength(0); j++)
                        {
                            ToolStripButton tlsbtn = new ToolStripButton();
                            tlsbtn.Tag = equ.OpItems[j];
                            tlsbtn.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                            tlsbtn.Alignment = ToolStripItemAlignment.Right;
                            tlsbtn.Image = equ.OpItems[j].Image;
                            tlsbtn.ImageTransparentColor = System.Drawing.Color.Magenta;
                            // Names follow scanner and operation position, e.g. scanner 2,
                            // operation 3 gives "tlsScanner2_3".
                            tlsbtn.Name = "tlsScanner" + (i + 1).ToString() + "_" + (j + 1).ToString();
                            tlsbtn.Text = equ.OpItems[j].Text;
                            tlsbtn.ToolTipText = equ.EquipmentName;
                            tlsbtn.Click += new EventHandler(tlsbtn_Click);


                            tsTool.Items.Add(tlsbtn);
                        }
                    }
                    else
                    {
                        ToolStripDropDownButton tlsddb = new ToolStripDropDownButton();
                        // The drop-down's Tag holds the equipment and it has no Click handler;
                        // only its menu items, tagged with an EquitOpItem, start a scan.
                        tlsddb.Tag = equ;
                        tlsddb.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                        tlsddb.Alignment = ToolStripItemAlignment.Right;
                        //加载扫描图标
                        tlsddb.Image = equ.LogoImage;
                        tlsddb.ImageTransparentColor = System.Drawing.Color.Magenta;

                        tlsddb.Name = "tlsScanner" + (i + 1).ToString();
                        tlsddb.Text = "扫描证件";
                        tlsddb.ToolTipText = equ.EquipmentName;
                        tsTool.Items.Add(tlsddb);
                        //加载菜单项
                        for (int j = 0; j < equ.OpItems.GetLength(0); j++)
                        {
                            ToolStripMenuItem tlsmi = new ToolStripMenuItem();
                            tlsmi.Tag = equ.OpItems[j];
                            tlsmi.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                            tlsmi.Image = equ.OpItems[j].Image;
                            tlsmi.ImageTransparentColor = System.Drawing.Color.Magenta;
                            tlsmi.Name = "tlsScanner" + (i + 1).ToString() + "_" + (j + 1).ToString();
                            tlsmi.Text = equ.OpItems[j].Text;
                            tlsmi.ToolTipText = equ.EquipmentName;
                            // Shortcut keys exist only on menu items, so they apply to drop-down
                            // scanners and not to horizontal buttons.
                            tlsmi.ShortcutKeys = equ.OpItems[j].ShortCut;
                            tlsmi.Click += new EventHandler(tlsbtn_Click);

                            tlsddb.DropDownItems.Add(tlsmi);
                        }
                    }
                }
            }
        }
        #endregion

        #region 扫描结果事件处理
        /// <summary>
        /// Scans with no result or arriving while ButtonSacnEnabled is false are dropped and leave
        /// the current image and result untouched.
        /// </summary>
        private void PhotoGather_ButtonSacn(object sender, ButtonScanEventArgs e)
        {
            //有效的扫描事件
            if (e.IdentifyResult != null && ButtonSacnEnabled)
            {
                cardIdentifyResult = e.IdentifyResult;
                SetPicViewImage(e.IdentifyResult.Image);
                // A scanned image has no backing file yet, so the name is cleared and Save is
                // enabled.
                photoFileName = "";
                tlsSave.Enabled = true;
                //发生扫描事件
                OnScanned();
            }
        }

        /// <summary>
        /// Reads the Tag from either a menu item or a button; only an EquitOpItem tag triggers a
        /// scan, which runs on the equipment that owns that operation.
        /// </summary>
        private void tlsbtn_Click(object sender,EventArgs e)
        {
            object TagVal = null;
            if (typeof(ToolStripMenuItem).IsInstanceOfType(sender))
            {
                ToolStripMenuItem tlsmi = sender as ToolStripMenuItem;
                TagVal = tlsmi.Tag ;
            }
            else if (typeof(ToolStripButton).IsInstanceOfType(sender))
            {
                ToolStripButton tlsbtn = sender as ToolStripButton;
                TagVal = tlsbtn.Tag ;
            }
            if (TagVal != null)
            {
                if (typeof(EquitOpItem).IsInstanceOfType(TagVal))
                {
                    EquitOpItem eqitem = TagVal as EquitOpItem;
                    cardIdentifyResult = eqitem.CardIdentifyEquipment.Scan(eqitem);
                    if (cardIdentifyResult != null)
                    {
                        SetPicViewImage(cardIdentifyResult.Image);
                        photoFileName = "";
                        tlsSave.Enabled = true;
                        //发生扫描事件
                        OnScanned();
                    }
                }
            }
        }
        #endregion

        #region 图像选择矩形保存和加载
        /// <summary>
        /// Stored in the application's startup folder, so the crop is shared by all instances of
        /// this control in the program.
        /// </summary>
        private readonly string imageSelectRectInfoFile = DirFileIO.GetValidPath(Application.StartupPath) + "photogatherbox.isr";
        /// <summary>
        /// Cache of the rectangle last written or read; Empty means it is not known yet.
        /// </summary>
        private RectangleF rectInSaveFile;
        /// <summary>
        /// 保存选择区域
        /// </summary>
        private void SaveImageSelectRect()
        {
            RectangleF rect = imgvbPicView.SelectRect;
            if (rectInSaveFile.IsEmpty)
            {
                rectInSaveFile = LoadImageSelectRect();
            }
            if (!rectInSaveFile.IsEmpty)
            {
                if (rect.X == rectInSaveFile.X && rect.Y == rectInSaveFile.Y && rect.Width == rectInSaveFile.Width && rect.Height == rectInSaveFile.Height)
                {
                    return;
                }
            }

            if (!rect.IsEmpty)
            {
                KeyValueXml kvxml = new KeyValueXml();
                kvxml["x"] = rect.X.ToString();
                kvxml["y"] = rect.Y.ToString();
                kvxml["width"] =  rect.Width.ToString();
                kvxml["height"] = rect.Height.ToString();

                kvxml.SaveToXmlFile(imageSelectRectInfoFile);
                rectInSaveFile = rect;
            }
        }
        /// <summary>
        /// 加载选择区域
        /// </summary>
        /// <returns>保存的选择区域</returns>
        private RectangleF LoadImageSelectRect()
        {
            // Returns the cache when set; otherwise reads the file, and a missing file or any of
            // the four values failing to parse gives RectangleF.Empty. This method does not fill
            // the cache itself.
            if (rectInSaveFile.IsEmpty)
            {

                if (!File.Exists(imageSelectRectInfoFile))
                {
                    return RectangleF.Empty;
                }
                KeyValueXml kvxml = new KeyValueXml();
                kvxml.LoadFromXmlFile(imageSelectRectInfoFile);

                float x, y, width, height;
                if(!float.TryParse(kvxml["x"] ,out x) )
                {
                    return RectangleF.Empty;
                }
                if (!float.TryParse(kvxml["y"] , out y))
                {
                    return RectangleF.Empty;
                }
                if (!float.TryParse(kvxml["width"], out width))
                {
                    return RectangleF.Empty;
                }
                if (!float.TryParse(kvxml["height"], out height))
                {
                    return RectangleF.Empty;
                }
                return new RectangleF(x, y, width, height);
            }
            else
            {
                return rectInSaveFile;
            }
        }
        #endregion

        #region 设置当前显示图片和图像选择区域
        /// <summary>
        /// A selection already on the view is kept across image changes; only when it is empty is
        /// the saved rectangle applied, and an empty saved one leaves the selection as it is.
        /// </summary>
        private void SetPicViewImage(Image img)
        {
            imgvbPicView.Image = img;
            if (img != null)
            {
                RectangleF rect;
                if (imgvbPicView.SelectRect.IsEmpty)
                {
                    rect = LoadImageSelectRect();
                }
                else
                {
                    rect = imgvbPicView.SelectRect;
                }
                if (!rect.IsEmpty)
                {
                    imgvbPicView.SelectRect = rect;
                }
            }
        }
        #endregion

        /// <summary>
        /// Scanner tools are built on Load, when the toolbar already holds the built-in buttons.
        /// </summary>
        private void PhotoGather_Load(object sender, EventArgs e)
        {
            LoadScanner();
        }


    }
}
