/*
 * A user control that gets a card recognition result from one of the registered scanners, shows
 * its photo, and lets the user import, edit and save that photo. At construction the control
 * subscribes to each scanner's button event. On Load, LoadScanner builds context-menu and
 * side-toolbar entries for each scanner operation. A result from either path sets identifyInfo,
 * picPhoto and OriginalImage, then raises Scanned. Editing always starts from OriginalImage; the
 * edited picture goes to StretchedImage and, if set, to the external HeadImage box. Dispose
 * unhooks the scanner events.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.ComponentModel;


namespace TELRAVIK.Hardware.CardIdentify
{
    /// <summary>
    /// 证件识别控件
    /// </summary>
    [ToolboxBitmap("TELRAVIK.Hardware.Resources.photosel.ico")]
    public class ICIdentify : UserControl
    {
        #region 字段
        #region 证件识别、采集事件
        /// <summary>
        /// 扫描后,
        /// 应用证件识别信息
        /// </summary>  
        [Category("新事件"), 
        Description("扫描后发生,应用证件识别信息")] 
        public event EventHandler Scanned;
        /// <summary>
        /// 引发"扫描后事件"
        /// </summary>
        public void OnScanned()
        {
            // Subscribers run synchronously on the calling thread with this control as sender;
            // nothing happens when no handler is attached.
            if(Scanned!=null)
            {
                Scanned(this,new EventArgs());
            }
        }
        #endregion

        /// <summary>
        /// 识别信息(为了照片,附加了影像,使用前需要判断不为null)
        /// </summary>
        private CardIdentifyResult identifyInfo;

        #region ICIdentify
        /// <summary>
        /// 编辑后的头像
        /// </summary>
        private Image stretchedImage;
        /// <summary>
        /// 原始照片
        /// </summary>
        private Image originalImage;
        /// <summary>
        /// 照片是否来自识别的头像
        /// </summary>
        private bool isFromHeadImage=false;
        /// <summary>
        /// 编辑后头像的显示控件
        /// </summary>
        private PictureBox headImage;
        /// <summary>
        /// 是否仅识别
        /// </summary>
        private bool onlyIdentify=false;
        #endregion
        #endregion

        #region 属性
        #region 证件识别控件
        /// <summary>
        ///  获取或者设置证件识别内容
        /// </summary>
        [Category("新属性"),
        Description("保存证件采集识别内容"),
        DefaultValue(null)]
        public CardIdentifyResult IdentifyInfo
        {
            get
            {
                return identifyInfo;
            }
            set
            {
                // Only stores the reference; the displayed picture, OriginalImage and the save
                // button are left as they are.
                identifyInfo=value;
            }
        }
        /// <summary>
        /// 获取或者设置证件识别照片
        /// </summary>
        [Category("新属性"),
        Description("获取或者设置证件识别照片"),
        DefaultValue(null)]
        public Image Photo
        {
            get
            {
                return picPhoto.Image;
            }
            set
            {
                // Setting the picture directly leaves OriginalImage unchanged, so a later edit
                // still starts from the previously stored original.
                picPhoto.Image=value;
            }
        }
        /// <summary>
        /// 获取或者设置编辑过的图片
        /// </summary>
        [Category("新属性"),
        Description("获取或者设置编辑后的图片"),
        DefaultValue(null)]
        public Image StretchedImage
        {
            get
            {
                return stretchedImage;
            }
            set
            {
                stretchedImage=value;
            }
        }
        /// <summary>
        /// 获取或者设置原始图片
        /// </summary>
        [Category("新属性"),
        Description("获取或者设置原始图片"),
        DefaultValue(null)]
        public Image OriginalImage
        {
            get
            {
                return originalImage;
            }
            set
            {
                originalImage=value;
            }
        }
        /// <summary>
        /// 获取或者设置照片是否来自识别的头像
        /// </summary>
        [Category("新属性"),
        Description("获取或者设置照片是否来自识别的头像"),
        DefaultValue(false)]
        public bool IsFromHeadImage
        {
            get
            {
                return isFromHeadImage;
            }
            set
            {
                isFromHeadImage=value;
            }
        }
        /// <summary>
        /// 获取或者设置右边识别按钮是否可见
        /// </summary>
        [Category("新属性"),
        Description("获取或者设置右边识别按钮是否可见"),
        DefaultValue(true)]
        public bool IdentifyItemVisible
        {
            get
            {
                return tsTool.Visible;
            }
            set
            {
                tsTool.Visible=value;
                // Adds or removes the side toolbar's width. Setting the same value twice changes
                // the width twice.
                if(value)
                    this.Width+=tsTool.Width;
                else
                    this.Width-=tsTool.Width;
            }
        }
        /// <summary>
        /// 获取或者设置识别功能是否可用
        /// </summary>
        [Category("新属性"),
        Description("获取或者设置识别功能是否可用"),
        DefaultValue(true)]
        public bool IdentifyEnable
        {
            get
            {
                return cmsImage.Enabled;
            }
            set
            {
                // Disabling the context menu turns off all of its entries, including the
                // per-scanner ones from LoadScanner; the side toolbar buttons are not affected.
                cmsImage.Enabled=value;
            }
        }
        /// <summary>
        /// 获取或者设置照片显示模式
        /// </summary>
        [Category("新属性"),
        Description("获取或者设置照片显示模式"),
        DefaultValue(PictureBoxSizeMode.CenterImage)]
        public PictureBoxSizeMode PhotoMode
        {
            get
            {
                return picPhoto.SizeMode;
            }
            set
            {
                // Same setting that the hover size-mode buttons change, so the last of either
                // wins.
                picPhoto.SizeMode=value;
            }
        }
        /// <summary>
        /// 获取或者设置用该控件功能模式（识别，识别编辑）
        /// </summary>
        [Category("新属性"),
        Description("获取或者设置功能模式（识别=true（不显示照片及编辑按钮）;识别编辑=false）"),
        DefaultValue(false)]
        public bool OnlyIdentify
        {
            get
            {
                return onlyIdentify;
            }
            set
            {
                // The width values follow the designer sizes: 142 is the 110-pixel picture plus
                // the 32-pixel toolbar, and in identify-only mode the control shrinks to the
                // toolbar alone.
                onlyIdentify=value;
                picPhoto.Visible=!onlyIdentify;
                tlsImport.Visible=picPhoto.Visible;
                tlsEditPhoto.Visible=picPhoto.Visible;
                if(picPhoto.Visible)
                    this.Width=142;
                else
                {
                    this.Width=tsTool.Width;
                }
            }
        }
        /// <summary>
        /// 获取或者设置图片框控件）
        /// </summary>
        [Category("新属性"),
        Description("获取或者设置图片框控件）"),
        DefaultValue(false)]
        public PictureBox HeadImage
        {
            get
            {
                return headImage;
            }
            set
            {
                // An external picture box that receives the edited photo in tlsEditPhoto_Click; it
                // may stay null.
                headImage=value;
            }
        }
        #endregion
        
        #endregion

        #region 构造析构
        /// <summary>
        /// 构造
        /// </summary>
        public ICIdentify()
        {
            InitializeComponent();
            // The scanner list is read once here; LoadScanner reads it again on Load to build the
            // menus.
            for(int i=0;i<CardIdentifyEquips.UseScanners.Count;i++)
            { 
                CardIdentifyEquips.UseScanners[i].ButtonSacn+=new ButtonScanEventHandler(ICIdentify_ButtonSacn);
            }
        }
        /// <summary>
        /// 析构
        /// </summary>
        ~ICIdentify()
        {
            for(int i=0;i<CardIdentifyEquips.UseScanners.Count;i++)
            { 
                // Each subscription made in the constructor is matched by a removal here and in
                // Dispose.
                CardIdentifyEquips.UseScanners[i].ButtonSacn-=new ButtonScanEventHandler(ICIdentify_ButtonSacn);
            }
        }
        #endregion

        #region 证件识别
        #region 方法
        #region 将扫描照片映射并加载到picPhoto控件
        private void ICIdentify_Load(object sender, EventArgs e)
        {
            // Runs on Load so the menus reflect CardIdentifyEquips.UseScanners as it stands when
            // the control is first shown.
            LoadScanner();    
            // Moves the hidden size-mode strip from its designer position (0,9) to the top-left
            // corner of the picture.
            tsSizeMode.Location=new Point(0,0);
        }
        #region LoadScanner() 加载扫描仪
        private void LoadScanner()
        {
            int i;
            // Walks backwards so each RemoveAt does not shift items not yet visited. The loop
            // stops before index 0, which holds the fixed Open item, and removes only entries
            // whose names carry the scanner prefix, so calling this again does not duplicate them.
            for (i=cmsImage.Items.Count-1;i>0;i--)
            {
                if (cmsImage.Items[i].Name.IndexOf("tlsmnuitmScanner")>=0)
                    cmsImage.Items.RemoveAt(i);
            }
            int ScannerCount=CardIdentifyEquips.UseScanners.Count;
            if(ScannerCount>0)
            {
                for(i=0;i<ScannerCount;i++)
                {
                    // Each scanner gets one context-menu entry tagged with the equipment; its
                    // sub-items are tagged with the operation items, and only those sub-items
                    // trigger a scan.
                    ICardIdentifyEquipment obj=CardIdentifyEquips.UseScanners[i];
                    ToolStripMenuItem tsmi=new ToolStripMenuItem();
                    tsmi.Tag=obj;
                    tsmi.Image=obj.LogoImage;
                    tsmi.ImageTransparentColor=System.Drawing.Color.Magenta;
                    // Names are one-based: scanner i=0 becomes "tlsmnuitmScanner1" and its second
                    // operation "tlsmnuitmScanner1_2". The shared prefix is what the removal loop
                    // above matches.
                    tsmi.Name="tlsmnuitmScanner"+(i+1);
                    tsmi.ToolTipText=obj.EquipmentName;
                    tsmi.Text=obj.EquipmentName;
                    cmsImage.Items.Add(tsmi);
                    // GetLength(0) is the number of operation items; a scanner with none still
                    // gets an empty parent entry.
                    for(int j=0;j<obj.OpItems.GetLength(0);j++)
                    {
                        ToolStripMenuItem sub=new ToolStripMenuItem();
                        sub.Tag=obj.OpItems[j];
                        sub.Image=obj.OpItems[j].Image;
                        sub.ImageTransparentColor=System.Drawing.Color.Magenta;
                        sub.Name="tlsmnuitmScanner"+(i+1)+"_"+(j+1);
                        sub.Text=obj.OpItems[j].Text;
                        sub.ToolTipText=obj.EquipmentName;
                        sub.ShortcutKeys=obj.OpItems[j].ShortCut;
                        sub.Click+=new EventHandler(tlsbtn_Click);
                        tsmi.DropDownItems.Add(sub);
                    }
                }
            }                    
            #region 右边识别按钮
            // Same reverse removal as above; index 0 is the fixed Import button, so it is never
            // checked or removed.
            for (i=tsTool.Items.Count-1;i>0;i--)
            {
                if (tsTool.Items[i].Name.IndexOf("tlsScanner")>=0)
                {
                    tsTool.Items.RemoveAt(i);
                }
            }
            if(ScannerCount>0)
            {
                for(int i1=0;i1<ScannerCount;i1++)
                {
                    ICardIdentifyEquipment em=CardIdentifyEquips.UseScanners[i1];
                    // Equipment that suggests horizontal layout gets one toolbar button per
                    // operation. Other equipment gets a single drop-down button showing its logo,
                    // with the operations as menu items.
                    if(em.SuggestHorizontal)
                    {
                        for(int j=0;j<em.OpItems.GetLength(0);j++)
                        {
                            ToolStripButton tb=new ToolStripButton();
                            tb.Tag=em.OpItems[j];
                            tb.DisplayStyle=ToolStripItemDisplayStyle.ImageAndText;
                            tb.Alignment=ToolStripItemAlignment.Left;
                            tb.Image=em.OpItems[j].Image;
                            tb.ImageTransparentColor=System.Drawing.Color.Magenta;
                            tb.Name="tlsScanner"+(i1+1)+"_"+(j+1);
                            tb.Text=em.OpItems[j].Text;
                            tb.ToolTipText=em.OpItems[j].Text;
                            // This second DisplayStyle assignment is the one that takes effect, so
                            // these buttons show only the image and the text appears only as a
                            // tooltip.
                            tb.DisplayStyle=ToolStripItemDisplayStyle.Image;
                            tb.Click+=new EventHandler(tlsbtn_Click);
                            tsTool.Items.Add(tb);
                        }                       
                    }
                    else
                    {
                        ToolStripDropDownButton ddb=new ToolStripDropDownButton();
                        // The drop-down itself is tagged with the equipment and has no Click
                        // handler; only its child items start a scan.
                        ddb.Tag=em;
                        ddb.DisplayStyle=ToolStripItemDisplayStyle.Image;
                        ddb.Alignment=ToolStripItemAlignment.Left;
                        ddb.Image=em.LogoImage;
                        ddb.ImageTransparentColor=System.Drawing.Color.Magenta;
                        ddb.Name="tlsScanner"+(i1+1);
                        ddb.ToolTipText=em.EquipmentName;
                        tsTool.Items.Add(ddb);
                        for(int j=0;j<em.OpItems.GetLength(0);j++)
                        {
                            ToolStripMenuItem mi=new ToolStripMenuItem();
                            mi.Tag=em.OpItems[j];
                            mi.DisplayStyle=ToolStripItemDisplayStyle.ImageAndText;
                            mi.Image=em.OpItems[j].Image;
                            mi.ImageTransparentColor=System.Drawing.Color.Magenta;
                            mi.Name="tlsScanner"+(i1+1)+"_"+(j+1);
                            mi.Text=em.OpItems[j].Text;
                            mi.ToolTipText=em.OpItems[j].Text;
                            mi.ShortcutKeys=em.OpItems[j].ShortCut;
                            mi.Click+=new EventHandler(tlsbtn_Click);
                            ddb.DropDownItems.Add(mi);
                        }     
                    }                     
                }
            }
			#endregion
        }
        #endregion

        /// <summary>
        /// Handles a scan started from the scanner's own button rather than from this control's
        /// menus.
        /// </summary>
        private void ICIdentify_ButtonSacn (object sender, ButtonScanEventArgs e)
        {
            // A null result keeps the previous recognition result, picture and OriginalImage.
            if(e.IdentifyResult!=null)
            {
                identifyInfo=e.IdentifyResult;
                // In head-image mode the cropped head picture is preferred. If the result has
                // none, the full card image is shown instead.
                if(IsFromHeadImage)
                {
                    picPhoto.Image=e.IdentifyResult.HeadImage;
                    if(picPhoto.Image==null)
                    {
                        picPhoto.Image=e.IdentifyResult.Image;
                    }
                }
                else
                {
                    picPhoto.Image=e.IdentifyResult.Image;
                }
                // The full card image, not the head picture, becomes the source for later edits.
                OriginalImage=e.IdentifyResult.Image;
                // Only results that come from a scanner's button event enable Save; the menu path
                // and file import do not.
                tlsSave.Enabled=true;

                OnScanned();
            }
        }
        #region 调用识别
        /// <summary>
        /// Shared Click handler for every scan entry built in LoadScanner. Those entries are either
        /// menu items (context sub-items and drop-down items) or plain toolbar buttons, so both
        /// sender types are checked to read the Tag.
        /// </summary>
        private void tlsbtn_Click (object sender, EventArgs e)
        {
            object tag=null;
            if(typeof(ToolStripMenuItem).IsInstanceOfType(sender))
            {
                ToolStripMenuItem tmi=sender as ToolStripMenuItem;
                tag=tmi.Tag;
            }
            else if (typeof(ToolStripButton).IsInstanceOfType(sender))
            {
                ToolStripButton tb=sender as ToolStripButton;
                tag=tb.Tag;
            }
            if(tag!=null)
            {
                // Only operation items carry an EquitOpItem tag; any other tag is ignored.
                if(typeof(EquitOpItem).IsInstanceOfType(tag))
                {
                    EquitOpItem eoi=(EquitOpItem)tag;
                    // The scan runs synchronously on the UI thread. A null result still replaces
                    // identifyInfo but leaves the picture, OriginalImage and Scanned untouched.
                    identifyInfo=eoi.CardIdentifyEquipment.Scan(eoi); 

                    if(identifyInfo!=null)
                    {
                        if(IsFromHeadImage)
                        {
                            picPhoto.Image=identifyInfo.HeadImage;
                            if(picPhoto.Image==null)
                            {
                                picPhoto.Image=identifyInfo.Image;
                            }
                        }
                        else
                        {
                            picPhoto.Image=identifyInfo.Image;
                        }
                        OriginalImage=identifyInfo.Image;
                        OnScanned();
                    }  
                }
            }
        }
        #endregion
        #region 导入图片
        private void tlsImport_Click (object sender, EventArgs e)
        {
            OpenFileDialog ofd=new OpenFileDialog();
            ofd.CheckFileExists=true;
            ofd.CheckPathExists=true;
            ofd.Filter="图片文件(*.BMP;*.JPG;*.GIF)|*.BMP;*.JPG;*.GIF|All files (*.*)|*.*";
            ofd.FilterIndex=1;
            ofd.Multiselect=false;
            ofd.Title="请选择图片";
            // The dialog opens in PhotoFile.Path. CheckFileExists and CheckPathExists make the
            // dialog reject names that do not exist.
            ofd.InitialDirectory=PhotoFile.Path;

            if(ofd.ShowDialog()==DialogResult.OK)
            {
                // After a failed load ShowPhoto has cleared the picture, so OriginalImage below
                // becomes null and editing is unavailable until a new photo arrives.
                ShowPhoto(ofd.FileName);
                OriginalImage=picPhoto.Image;
                // Imported pictures leave Save disabled, and any earlier scan's Save state is
                // turned off.
                tlsSave.Enabled=false;
            }
        }
        /// <summary>
        /// Returns true only when the file was read and decoded into picPhoto. Every failure path
        /// clears the picture. A blank or whitespace-only name fails silently, while a missing file
        /// or an undecodable image shows a message first.
        /// </summary>
        private bool ShowPhoto(string file)
        {
            if(file.Trim()!="")
            {
                if(File.Exists(file))
                {
                    try
                    {
                        // The whole file is copied into memory and the file stream closed before
                        // decoding, so the file is not held open while the picture is shown.
                        FileStream fs=new FileStream(file,FileMode.Open,FileAccess.Read);
                        byte[] Bytes=new byte[fs.Length];
                        fs.Read(Bytes,0,Bytes.GetLength(0));
                        fs.Close();
                        fs.Dispose();
                        // The MemoryStream is left open because a GDI+ image built from a stream
                        // reads from that stream for as long as the image lives.
                        MemoryStream ms = new MemoryStream(Bytes);
                        picPhoto.Image=Image.FromStream(ms);
                        return true;
                    }
                    catch
                    {
                        // Catches any exception from reading or decoding, not only format errors;
                        // Image.FromStream throws ArgumentException for data it cannot decode.
                        MessageBox.Show("图片文件格式错误！","无法显示图片");
                        picPhoto.Image=null;
                        return false;
                    }
                }
                else
                {
                    MessageBox.Show("图片文件不存在！","无法显示图片");
                    picPhoto.Image=null;
                    return false;
                }
            }
            else
            {
                picPhoto.Image=null;
                return false;
            }
        }
        #endregion
        #region 编辑图片
        private void tlsEditPhoto_Click (object sender, EventArgs e)
        {
            // With no original image, from a scan or an import, the edit command does nothing.
            if(OriginalImage!=null)
            {
                // Editing always starts from OriginalImage, so repeated edits do not build on an
                // earlier edited result.
                EditPhoto ep=new EditPhoto(OriginalImage);
                if(ep.ShowDialog()==DialogResult.OK)
                {
                    StretchedImage=ep.Photo;

                    if(HeadImage!=null)
                    {
                        HeadImage.Image=ep.Photo;
                    }

                    // Only in head-image mode does the control show the edited photo; otherwise it
                    // goes back to showing the full original image.
                    if(IsFromHeadImage)
                    {
                        picPhoto.Image=ep.Photo;
                    }
                    else
                    {
                        picPhoto.Image=OriginalImage;
                    }
                }
            }
        }
        #endregion
        #endregion
        #region 图片显示模式
        private void picPhoto_MouseHover (object sender, EventArgs e)
        {
            // The size-mode strip overlays the picture when the pointer rests on it. It is hidden
            // again when the pointer leaves the strip or moves over the side toolbar.
            tsSizeMode.Visible=true;
        }
        private void tlsbtnNormal_Click (object sender, EventArgs e)
        {
            picPhoto.SizeMode=PictureBoxSizeMode.Normal;
        }

        private void tlsbtnStretch_Click (object sender, EventArgs e)
        {
            picPhoto.SizeMode=PictureBoxSizeMode.StretchImage;
        }

        private void tlsbtnAutoSize_Click (object sender, EventArgs e)
        {
            picPhoto.SizeMode=PictureBoxSizeMode.AutoSize;
        }

        private void tlsbtnCenter_Click (object sender, EventArgs e)
        {
            picPhoto.SizeMode=PictureBoxSizeMode.CenterImage;
        }

        private void tlsbtnZoom_Click (object sender, EventArgs e)
        {
            picPhoto.SizeMode=PictureBoxSizeMode.Zoom;
        }

        private void tsSizeMode_MouseLeave (object sender, EventArgs e)
        {
            tsSizeMode.Visible=false;
        }

        private void tsTool_MouseMove (object sender, MouseEventArgs e)
        {
            tsSizeMode.Visible=false;
        }
        #endregion
        #region 保存图片

        private void tlsSave_Click(object sender, EventArgs e)
        {
            if(picPhoto.Image!=null)
            {
                // The dialog is seeded with a 17-digit timestamp down to milliseconds
                // (yyyyMMddHHmmssfff), which serves as a default name.
                PhotoFileSaveDlg savePhotoDlg=new PhotoFileSaveDlg(DateTime.Now.ToString("yyyyMMddHHmmssfff"));
                DialogResult saveResult=savePhotoDlg.ShowDialog();
                // The dialog is disposed right after it closes; only its PhotoFileName is read
                // afterwards.
                savePhotoDlg.Dispose();
                if(saveResult==DialogResult.OK)
                {
                    try
                    {
                        // Saves whatever picPhoto currently shows, which in head-image mode may be
                        // the head picture or an edited photo.
                        PhotoFile.Save(picPhoto.Image,savePhotoDlg.PhotoFileName);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("保存失败!原因:"+ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);	
                        // On failure Save stays enabled so the user can try again.
                        return;
                    }
                    // After a successful save the button is disabled until the next scanner button
                    // event enables it.
                    tlsSave.Enabled=false;
                    MessageBox.Show("保存成功!","提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                }
            }
        }
        #endregion
        #endregion

        #region 组件设计器生成的代码
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components=null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components!=null))
            {
                components.Dispose();
            }
            // The scanners in use hold this control through their button event until it is
            // unhooked here.
            if(disposing)
            {
                // Uses the same scanner list the constructor used.
                for(int i=0;i<CardIdentifyEquips.UseScanners.Count;i++)
                    CardIdentifyEquips.UseScanners[i].ButtonSacn-=new ButtonScanEventHandler(ICIdentify_ButtonSacn);
            }
            // The base class then disposes child controls and releases the window handle.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 142x144 layout: a 32-pixel toolbar docked right, the picture filling the
        /// remaining 110 pixels, and the hidden size-mode strip on top. The Save button starts
        /// disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components=new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources=new System.ComponentModel.ComponentResourceManager(typeof(ICIdentify));
            this.cmsImage=new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tlsmnuitmOpen=new System.Windows.Forms.ToolStripMenuItem();
            this.tlsmnuitmEditPhoto=new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1=new System.Windows.Forms.ToolStripSeparator();
            this.tsTool=new System.Windows.Forms.ToolStrip();
            this.tlsImport=new System.Windows.Forms.ToolStripButton();
            this.tlsEditPhoto=new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2=new System.Windows.Forms.ToolStripSeparator();
            this.picPhoto=new System.Windows.Forms.PictureBox();
            this.tsSizeMode=new System.Windows.Forms.ToolStrip();
            this.tlsbtnNormal=new System.Windows.Forms.ToolStripButton();
            this.tlsbtnStretch=new System.Windows.Forms.ToolStripButton();
            this.tlsbtnAutoSize=new System.Windows.Forms.ToolStripButton();
            this.tlsbtnCenter=new System.Windows.Forms.ToolStripButton();
            this.tlsbtnZoom=new System.Windows.Forms.ToolStripButton();
            this.tlsSave=new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3=new System.Windows.Forms.ToolStripSeparator();
            this.cmsImage.SuspendLayout();
            this.tsTool.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPhoto)).BeginInit();
            this.tsSizeMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmsImage
            // 
            this.cmsImage.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlsmnuitmOpen,
            this.tlsmnuitmEditPhoto,
            this.toolStripSeparator1});
            this.cmsImage.Name="cmsImage";
            this.cmsImage.Size=new System.Drawing.Size(126,54);
            // 
            // tlsmnuitmOpen
            // 
            this.tlsmnuitmOpen.Image=((System.Drawing.Image)(resources.GetObject("tlsmnuitmOpen.Image")));
            this.tlsmnuitmOpen.Name="tlsmnuitmOpen";
            this.tlsmnuitmOpen.Size=new System.Drawing.Size(125,22);
            this.tlsmnuitmOpen.Text="浏览(&B)...";
            this.tlsmnuitmOpen.Click+=new System.EventHandler(this.tlsImport_Click);
            // 
            // tlsmnuitmEditPhoto
            // 
            this.tlsmnuitmEditPhoto.Image=((System.Drawing.Image)(resources.GetObject("tlsmnuitmEditPhoto.Image")));
            this.tlsmnuitmEditPhoto.Name="tlsmnuitmEditPhoto";
            this.tlsmnuitmEditPhoto.Size=new System.Drawing.Size(125,22);
            this.tlsmnuitmEditPhoto.Text="编辑(&E)";
            this.tlsmnuitmEditPhoto.Click+=new System.EventHandler(this.tlsEditPhoto_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name="toolStripSeparator1";
            this.toolStripSeparator1.Size=new System.Drawing.Size(122,6);
            // 
            // tsTool
            // 
            this.tsTool.Dock=System.Windows.Forms.DockStyle.Right;
            this.tsTool.GripStyle=System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsTool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlsImport,
            this.tlsEditPhoto,
            this.toolStripSeparator2,
            this.tlsSave,
            this.toolStripSeparator3});
            this.tsTool.Location=new System.Drawing.Point(110,0);
            this.tsTool.Name="tsTool";
            this.tsTool.Size=new System.Drawing.Size(32,144);
            this.tsTool.TabIndex=11;
            this.tsTool.Text="证件识别按钮";
            this.tsTool.MouseMove+=new System.Windows.Forms.MouseEventHandler(this.tsTool_MouseMove);
            // 
            // tlsImport
            // 
            this.tlsImport.DisplayStyle=System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tlsImport.Image=((System.Drawing.Image)(resources.GetObject("tlsImport.Image")));
            this.tlsImport.ImageTransparentColor=System.Drawing.Color.Magenta;
            this.tlsImport.Name="tlsImport";
            this.tlsImport.Size=new System.Drawing.Size(29,20);
            this.tlsImport.Text="浏览(&B)";
            this.tlsImport.Click+=new System.EventHandler(this.tlsImport_Click);
            // 
            // tlsEditPhoto
            // 
            this.tlsEditPhoto.DisplayStyle=System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tlsEditPhoto.Image=((System.Drawing.Image)(resources.GetObject("tlsEditPhoto.Image")));
            this.tlsEditPhoto.ImageTransparentColor=System.Drawing.Color.Magenta;
            this.tlsEditPhoto.Name="tlsEditPhoto";
            this.tlsEditPhoto.Size=new System.Drawing.Size(29,20);
            this.tlsEditPhoto.Text="编辑(&E)";
            this.tlsEditPhoto.Click+=new System.EventHandler(this.tlsEditPhoto_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name="toolStripSeparator2";
            this.toolStripSeparator2.Size=new System.Drawing.Size(29,6);
            // 
            // picPhoto
            // 
            this.picPhoto.BorderStyle=System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPhoto.ContextMenuStrip=this.cmsImage;
            this.picPhoto.Dock=System.Windows.Forms.DockStyle.Fill;
            this.picPhoto.Location=new System.Drawing.Point(0,0);
            this.picPhoto.Name="picPhoto";
            this.picPhoto.Size=new System.Drawing.Size(110,144);
            this.picPhoto.TabIndex=12;
            this.picPhoto.TabStop=false;
            this.picPhoto.MouseHover+=new System.EventHandler(this.picPhoto_MouseHover);
            // 
            // tsSizeMode
            // 
            this.tsSizeMode.Dock=System.Windows.Forms.DockStyle.None;
            this.tsSizeMode.GripMargin=new System.Windows.Forms.Padding(1);
            this.tsSizeMode.GripStyle=System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsSizeMode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlsbtnNormal,
            this.tlsbtnStretch,
            this.tlsbtnAutoSize,
            this.tlsbtnCenter,
            this.tlsbtnZoom});
            this.tsSizeMode.LayoutStyle=System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.tsSizeMode.Location=new System.Drawing.Point(0,9);
            this.tsSizeMode.Name="tsSizeMode";
            this.tsSizeMode.Size=new System.Drawing.Size(24,117);
            this.tsSizeMode.TabIndex=13;
            this.tsSizeMode.Text="图片显示模式";
            this.tsSizeMode.Visible=false;
            this.tsSizeMode.MouseLeave+=new System.EventHandler(this.tsSizeMode_MouseLeave);
            // 
            // tlsbtnNormal
            // 
            this.tlsbtnNormal.DisplayStyle=System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tlsbtnNormal.Image=((System.Drawing.Image)(resources.GetObject("tlsbtnNormal.Image")));
            this.tlsbtnNormal.ImageTransparentColor=System.Drawing.Color.Magenta;
            this.tlsbtnNormal.Name="tlsbtnNormal";
            this.tlsbtnNormal.Size=new System.Drawing.Size(22,20);
            this.tlsbtnNormal.Text="正常";
            this.tlsbtnNormal.Click+=new System.EventHandler(this.tlsbtnNormal_Click);
            // 
            // tlsbtnStretch
            // 
            this.tlsbtnStretch.DisplayStyle=System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tlsbtnStretch.Image=((System.Drawing.Image)(resources.GetObject("tlsbtnStretch.Image")));
            this.tlsbtnStretch.ImageTransparentColor=System.Drawing.Color.Magenta;
            this.tlsbtnStretch.Name="tlsbtnStretch";
            this.tlsbtnStretch.Size=new System.Drawing.Size(22,20);
            this.tlsbtnStretch.Text="拉伸";
            this.tlsbtnStretch.Click+=new System.EventHandler(this.tlsbtnStretch_Click);
            // 
            // tlsbtnAutoSize
            // 
            this.tlsbtnAutoSize.DisplayStyle=System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tlsbtnAutoSize.Image=((System.Drawing.Image)(resources.GetObject("tlsbtnAutoSize.Image")));
            this.tlsbtnAutoSize.ImageTransparentColor=System.Drawing.Color.Magenta;
            this.tlsbtnAutoSize.Name="tlsbtnAutoSize";
            this.tlsbtnAutoSize.Size=new System.Drawing.Size(22,20);
            this.tlsbtnAutoSize.Text="自动";
            this.tlsbtnAutoSize.Click+=new System.EventHandler(this.tlsbtnAutoSize_Click);
            // 
            // tlsbtnCenter
            // 
            this.tlsbtnCenter.DisplayStyle=System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tlsbtnCenter.Image=((System.Drawing.Image)(resources.GetObject("tlsbtnCenter.Image")));
            this.tlsbtnCenter.ImageTransparentColor=System.Drawing.Color.Magenta;
            this.tlsbtnCenter.Name="tlsbtnCenter";
            this.tlsbtnCenter.Size=new System.Drawing.Size(22,20);
            this.tlsbtnCenter.Text="居中";
            this.tlsbtnCenter.Click+=new System.EventHandler(this.tlsbtnCenter_Click);
            // 
            // tlsbtnZoom
            // 
            this.tlsbtnZoom.DisplayStyle=System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tlsbtnZoom.Image=((System.Drawing.Image)(resources.GetObject("tlsbtnZoom.Image")));
            this.tlsbtnZoom.ImageTransparentColor=System.Drawing.Color.Magenta;
            this.tlsbtnZoom.Name="tlsbtnZoom";
            this.tlsbtnZoom.Size=new System.Drawing.Size(22,20);
            this.tlsbtnZoom.Text="缩放";
            this.tlsbtnZoom.Click+=new System.EventHandler(this.tlsbtnZoom_Click);
            // 
            // tlsSave
            // 
            this.tlsSave.DisplayStyle=System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tlsSave.Enabled=false;
            this.tlsSave.Image=((System.Drawing.Image)(resources.GetObject("tlsSave.Image")));
            this.tlsSave.ImageTransparentColor=System.Drawing.Color.Magenta;
            this.tlsSave.Name="tlsSave";
            this.tlsSave.Size=new System.Drawing.Size(29,20);
            this.tlsSave.Text="toolStripButton1";
            this.tlsSave.Click+=new System.EventHandler(this.tlsSave_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name="toolStripSeparator3";
            this.toolStripSeparator3.Size=new System.Drawing.Size(29,6);
            // 
            // ICIdentify
            // 
            this.AutoScaleDimensions=new System.Drawing.SizeF(6F,12F);
            this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tsSizeMode);
            this.Controls.Add(this.picPhoto);
            this.Controls.Add(this.tsTool);
            this.Name="ICIdentify";
            this.Size=new System.Drawing.Size(142,144);
            this.Load+=new System.EventHandler(this.ICIdentify_Load);
            this.cmsImage.ResumeLayout(false);
            this.tsTool.ResumeLayout(false);
            this.tsTool.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPhoto)).EndInit();
            this.tsSizeMode.ResumeLayout(false);
            this.tsSizeMode.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Context menu attached to picPhoto. It holds the fixed Open and Edit entries, a
        /// separator, and the scanner entries appended by LoadScanner.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cmsImage;
        private System.Windows.Forms.ToolStripMenuItem tlsmnuitmOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        /// <summary>
        /// Side toolbar docked right. Its width is what IdentifyItemVisible and OnlyIdentify add,
        /// subtract or use as the whole control width.
        /// </summary>
        private System.Windows.Forms.ToolStrip tsTool;
        private System.Windows.Forms.ToolStripButton tlsImport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// Shows the current photo and provides the context menu and the hover that reveals
        /// tsSizeMode.
        /// </summary>
        private System.Windows.Forms.PictureBox picPhoto;
        private System.Windows.Forms.ToolStripButton tlsEditPhoto;
        private System.Windows.Forms.ToolStripMenuItem tlsmnuitmEditPhoto;
        /// <summary>
        /// Vertical strip of picture size-mode buttons. It is added to Controls first, so it sits
        /// in front of picPhoto and overlays it.
        /// </summary>
        private System.Windows.Forms.ToolStrip tsSizeMode;
        private System.Windows.Forms.ToolStripButton tlsbtnNormal;
        private System.Windows.Forms.ToolStripButton tlsbtnStretch;
        private System.Windows.Forms.ToolStripButton tlsbtnAutoSize;
        private System.Windows.Forms.ToolStripButton tlsbtnCenter;
        private System.Windows.Forms.ToolStripButton tlsbtnZoom;
        /// <summary>
        /// Enabled only after a scanner button result and disabled after import or a successful
        /// save.
        /// </summary>
        private System.Windows.Forms.ToolStripButton tlsSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        #endregion
        #endregion
    }
}
