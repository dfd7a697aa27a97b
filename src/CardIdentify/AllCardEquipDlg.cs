/*
 * A modal dialog that lists the supported card identification devices that are not yet in use and
 * hands back the one the user picks. On load it fills the list from
 * CardIdentifyEquips.AllScannerInfos. OK stores the selected Explanation and closes with
 * DialogResult.OK, so callers should read SelectEquipInfo only after ShowDialog returns OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TELRAVIK.Forms;

namespace TELRAVIK.Hardware.CardIdentify
{
    public class AllCardEquipDlg : DialogBase
    {
        private ListBox lstAllEquips;
        private Label label1;
        private Button btnOnOk;
        private Button btnOnCancel;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AllCardEquipDlg));
            this.lstAllEquips = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOnOk = new System.Windows.Forms.Button();
            this.btnOnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstAllEquips
            // 
            this.lstAllEquips.FormattingEnabled = true;
            this.lstAllEquips.HorizontalScrollbar = true;
            this.lstAllEquips.ItemHeight = 12;
            this.lstAllEquips.Location = new System.Drawing.Point(12, 24);
            this.lstAllEquips.Name = "lstAllEquips";
            this.lstAllEquips.Size = new System.Drawing.Size(487, 148);
            this.lstAllEquips.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(161, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "请选择要增加的证件识别设备";
            // 
            // btnOnOk
            // 
            this.btnOnOk.Image = ((System.Drawing.Image)(resources.GetObject("btnOnOk.Image")));
            this.btnOnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOnOk.Location = new System.Drawing.Point(314, 187);
            this.btnOnOk.Name = "btnOnOk";
            this.btnOnOk.Size = new System.Drawing.Size(80, 28);
            this.btnOnOk.TabIndex = 2;
            this.btnOnOk.Text = "    确  定";
            this.btnOnOk.UseVisualStyleBackColor = true;
            this.btnOnOk.Click += new System.EventHandler(this.btnOnOk_Click);
            // 
            // btnOnCancel
            // 
            this.btnOnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnOnCancel.Image")));
            this.btnOnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOnCancel.Location = new System.Drawing.Point(405, 187);
            this.btnOnCancel.Name = "btnOnCancel";
            this.btnOnCancel.Size = new System.Drawing.Size(80, 28);
            this.btnOnCancel.TabIndex = 3;
            this.btnOnCancel.Text = "   取  消";
            this.btnOnCancel.UseVisualStyleBackColor = true;
            this.btnOnCancel.Click += new System.EventHandler(this.btnOnCancel_Click);
            // 
            // AllCardEquipDlg
            // 
            this.AcceptButton = this.btnOnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnOnCancel;
            this.ClientSize = new System.Drawing.Size(513, 232);
            this.Controls.Add(this.btnOnCancel);
            this.Controls.Add(this.btnOnOk);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lstAllEquips);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AllCardEquipDlg";
            this.Text = "系统支持设备列表";
            this.Load += new System.EventHandler(this.AllCardEquipDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private IContainer components = null;
        public AllCardEquipDlg()
        {
            InitializeComponent();
        }

        private void AllCardEquipDlg_Load(object sender, EventArgs e)
        {
            this.lstAllEquips.BeginUpdate();
            this.lstAllEquips.Items.Clear();
            foreach (Explanation equipInfo in CardIdentifyEquips.AllScannerInfos)
            {
                // Devices whose name IsUsing reports as in use are skipped, so the list can be
                // empty; OK then only shows the prompt.
                if (CardIdentifyEquips.IsUsing(equipInfo.Name))
                    continue;
               this.lstAllEquips.Items.Add(equipInfo);
            }
            this.lstAllEquips.EndUpdate();
        }
        private void btnOnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnOnOk_Click(object sender, EventArgs e)
        {
            if (this.lstAllEquips.SelectedIndex < 0)
            {
                MessageBox.Show("请选择一个证件扫描/识别设备。");
                return;
            }

            // The list items are the Explanation objects themselves, so the cast recovers the
            // chosen entry; the field stays null when the dialog is cancelled.
            this.selectEquipInfo = this.lstAllEquips.SelectedItem as Explanation;

            this.DialogResult = DialogResult.OK;
        }

        private Explanation selectEquipInfo;
        public Explanation SelectEquipInfo
        {
            get { return this.selectEquipInfo; }
        }
    }
}
