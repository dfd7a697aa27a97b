/*
 * Lists the card scanning and identification devices currently in use, and lets the user add one,
 * remove one, or open a device's own parameter dialog. Every change goes through
 * CardIdentifyEquips, which rewrites the in-use XML file and reloads its device list. LoadList
 * then rebuilds the rows from CardIdentifyEquips.UseScanners. IsUseEquipChanged records whether an
 * add or a confirmed removal happened while the dialog was open.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TELRAVIK.Data;
using TELRAVIK.Forms ;

namespace TELRAVIK.Hardware.CardIdentify
{
	/// <summary>
	/// CardEquipSetDlg 的摘要说明。
	/// </summary>
	public class CardEquipSetDlg : DialogBase
	{
		/// <summary>
		/// Set only after an add or a confirmed removal; opening a device's parameter dialog leaves
		/// it false.
		/// </summary>
		private bool isUseEquipChanged=false;

		public bool IsUseEquipChanged
		{
			get {return isUseEquipChanged;}
		}

		public CardEquipSetDlg()
		{
			InitializeComponent();
		}

		private void LoadList()
		{
			this.lvwEquips.BeginUpdate ();
			this.lvwEquips.Items.Clear ();
			this.ilsEquipIcons.Images.Clear ();

			ListViewItem item;

			int n=0;
			// Image index n matches the icon just added, because the image list is cleared with
			// the items and gets exactly one image per device, in the same order.
			foreach(ICardIdentifyEquipment se in CardIdentifyEquips.UseScanners)
			{
				if(se.LogoImage !=null)
					ilsEquipIcons.Images.Add (se.LogoImage);
				else
					ilsEquipIcons.Images.Add (this.picDefaultIcon.Image );
				item = new ListViewItem (se.EquipmentName,n);
				item.SubItems.Add (se.EquipmentRemark);
				// A device whose version lookup throws still gets a row, with the unknown-version
				// text in the third column.
				try
				{
					item.SubItems.Add (se.EquipVersion);
				}
				catch
				{
					item.SubItems.Add ("未知版本");
				}
				// The device object is kept in Tag so the button handlers can get it back from the
				// selected row.
				item.Tag = se;
				this.lvwEquips.Items.Add (item);
				n++;
			}

			this.lvwEquips.EndUpdate ();
		}

		/// <summary>
		/// 设置参数。
		/// </summary>
		private void btnSetParam_Click(object sender, System.EventArgs e)
		{
			// Only the first selected row is used; with none selected, a message is shown and
			// nothing else happens.
			if(lvwEquips.SelectedItems.Count <=0)
			{
				MessageBox.Show ("请选择一个设备！");
				return;
			}
			ICardIdentifyEquipment se=lvwEquips.SelectedItems[0].Tag as ICardIdentifyEquipment;
			se.ShowParamDlg();
		}

		/// <summary>
		/// 加载列表框。
		/// </summary>
		private void CardEquipSetDlg_Load(object sender, System.EventArgs e)
		{
			LoadList();
		}

		/// <summary>
		/// 关闭对话窗体。
		/// </summary>
		private void btnCloseWin_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult closes the modal dialog. The button's designer value is Cancel,
			// and Esc also reaches this handler through CancelButton.
			this.DialogResult =DialogResult.OK;
		}

		private void btnRemoveEquip_Click(object sender, System.EventArgs e)
		{
			ICardIdentifyEquipment se;
			
			if(lvwEquips.SelectedItems.Count <=0)
			{
				MessageBox.Show ("请选择一个设备！");
				return;
			}
			se=lvwEquips.SelectedItems[0].Tag as ICardIdentifyEquipment;

			// Button2 (No) is the default, so pressing Enter declines the removal.
			if(MessageBox.Show("您确实不再使用 "+se.EquipmentName+" 设备吗？","移除确认",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2)!=DialogResult.Yes)
				return;

			// This rewrites the in-use file and reloads the shared device list before LoadList
			// reads it again.
			CardIdentifyEquips.RemoveUsing(se);
			
			isUseEquipChanged=true;
			LoadList ();
		}

		private void btnAddEquip_Click(object sender, System.EventArgs e)
		{
			AllCardEquipDlg dlg=new AllCardEquipDlg ();
			DialogResult result=dlg.ShowDialog ();
			dlg.Dispose ();
			if(result!=DialogResult.OK)
				return;

			// Reached only when the picker dialog closed with OK.
			CardIdentifyEquips.AddUsing(dlg.SelectEquipInfo);
			isUseEquipChanged=true;
			LoadList ();
		}

		#region Dispose portion of a component designer generated code
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing&&components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnAddEquip;
		private System.Windows.Forms.Button btnRemoveEquip;
		private System.Windows.Forms.Button btnSetParam;
		private System.Windows.Forms.Button btnCloseWin;
		private System.Windows.Forms.ListView lvwEquips;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.PictureBox picDefaultIcon;
		private System.Windows.Forms.ImageList ilsEquipIcons;
		private System.ComponentModel.IContainer components = null;

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 設計器支持所需的方法 - 不要使用代碼編輯器修改
		/// 此方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CardEquipSetDlg));
            this.label1 = new System.Windows.Forms.Label();
            this.btnAddEquip = new System.Windows.Forms.Button();
            this.btnRemoveEquip = new System.Windows.Forms.Button();
            this.btnSetParam = new System.Windows.Forms.Button();
            this.btnCloseWin = new System.Windows.Forms.Button();
            this.lvwEquips = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.ilsEquipIcons = new System.Windows.Forms.ImageList(this.components);
            this.picDefaultIcon = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picDefaultIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(155, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "当前使用证件扫描/识别设备";
            // 
            // btnAddEquip
            // 
            this.btnAddEquip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAddEquip.Image = ((System.Drawing.Image)(resources.GetObject("btnAddEquip.Image")));
            this.btnAddEquip.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddEquip.Location = new System.Drawing.Point(523, 43);
            this.btnAddEquip.Name = "btnAddEquip";
            this.btnAddEquip.Size = new System.Drawing.Size(120, 28);
            this.btnAddEquip.TabIndex = 2;
            this.btnAddEquip.Text = "   增加设备[&A]...";
            this.btnAddEquip.UseVisualStyleBackColor = true;
            this.btnAddEquip.Click += new System.EventHandler(this.btnAddEquip_Click);
            // 
            // btnRemoveEquip
            // 
            this.btnRemoveEquip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRemoveEquip.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveEquip.Image")));
            this.btnRemoveEquip.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRemoveEquip.Location = new System.Drawing.Point(523, 77);
            this.btnRemoveEquip.Name = "btnRemoveEquip";
            this.btnRemoveEquip.Size = new System.Drawing.Size(120, 28);
            this.btnRemoveEquip.TabIndex = 3;
            this.btnRemoveEquip.Text = "移除设备[&R]";
            this.btnRemoveEquip.UseVisualStyleBackColor = true;
            this.btnRemoveEquip.Click += new System.EventHandler(this.btnRemoveEquip_Click);
            // 
            // btnSetParam
            // 
            this.btnSetParam.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSetParam.Image = ((System.Drawing.Image)(resources.GetObject("btnSetParam.Image")));
            this.btnSetParam.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSetParam.Location = new System.Drawing.Point(523, 111);
            this.btnSetParam.Name = "btnSetParam";
            this.btnSetParam.Size = new System.Drawing.Size(120, 28);
            this.btnSetParam.TabIndex = 4;
            this.btnSetParam.Text = "   设备参数[&S]...";
            this.btnSetParam.UseVisualStyleBackColor = true;
            this.btnSetParam.Click += new System.EventHandler(this.btnSetParam_Click);
            // 
            // btnCloseWin
            // 
            this.btnCloseWin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCloseWin.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCloseWin.Image = ((System.Drawing.Image)(resources.GetObject("btnCloseWin.Image")));
            this.btnCloseWin.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCloseWin.Location = new System.Drawing.Point(523, 215);
            this.btnCloseWin.Name = "btnCloseWin";
            this.btnCloseWin.Size = new System.Drawing.Size(120, 28);
            this.btnCloseWin.TabIndex = 5;
            this.btnCloseWin.Text = "   关  闭";
            this.btnCloseWin.UseVisualStyleBackColor = true;
            this.btnCloseWin.Click += new System.EventHandler(this.btnCloseWin_Click);
            // 
            // lvwEquips
            // 
            this.lvwEquips.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lvwEquips.FullRowSelect = true;
            this.lvwEquips.GridLines = true;
            this.lvwEquips.Location = new System.Drawing.Point(12, 29);
            this.lvwEquips.Name = "lvwEquips";
            this.lvwEquips.Size = new System.Drawing.Size(501, 227);
            this.lvwEquips.SmallImageList = this.ilsEquipIcons;
            this.lvwEquips.TabIndex = 6;
            this.lvwEquips.UseCompatibleStateImageBehavior = false;
            this.lvwEquips.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "名称";
            this.columnHeader1.Width = 158;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "描述";
            this.columnHeader2.Width = 244;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "版本";
            this.columnHeader3.Width = 71;
            // 
            // ilsEquipIcons
            // 
            this.ilsEquipIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.ilsEquipIcons.ImageSize = new System.Drawing.Size(16, 16);
            this.ilsEquipIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // picDefaultIcon
            // 
            this.picDefaultIcon.Image = ((System.Drawing.Image)(resources.GetObject("picDefaultIcon.Image")));
            this.picDefaultIcon.Location = new System.Drawing.Point(562, 11);
            this.picDefaultIcon.Name = "picDefaultIcon";
            this.picDefaultIcon.Size = new System.Drawing.Size(18, 18);
            this.picDefaultIcon.TabIndex = 7;
            this.picDefaultIcon.TabStop = false;
            this.picDefaultIcon.Visible = false;
            // 
            // CardEquipSetDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCloseWin;
            this.ClientSize = new System.Drawing.Size(656, 268);
            this.Controls.Add(this.picDefaultIcon);
            this.Controls.Add(this.lvwEquips);
            this.Controls.Add(this.btnCloseWin);
            this.Controls.Add(this.btnSetParam);
            this.Controls.Add(this.btnRemoveEquip);
            this.Controls.Add(this.btnAddEquip);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CardEquipSetDlg";
            this.Text = "系统正在使用的扫描/识别设备";
            this.Load += new System.EventHandler(this.CardEquipSetDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picDefaultIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
