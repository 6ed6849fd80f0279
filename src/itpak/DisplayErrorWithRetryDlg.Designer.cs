using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace itpak
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class DisplayErrorWithRetryDlg : System.Windows.Forms.Form
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private IContainer components;
        private System.Windows.Forms.Button OK_Button;
        private System.Windows.Forms.Button Cancel_Button;
        private System.Windows.Forms.PictureBox PictureBox1;
        private System.Windows.Forms.Label label_ErrorDeviceNo;

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayErrorWithRetryDlg));
            this.OK_Button = new System.Windows.Forms.Button();
            this.Cancel_Button = new System.Windows.Forms.Button();
            this.PictureBox1 = new System.Windows.Forms.PictureBox();
            this.label_ErrorDeviceNo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)this.PictureBox1).BeginInit();
            this.SuspendLayout();
            // 
            // OK_Button
            // 
            resources.ApplyResources(this.OK_Button, "OK_Button");
            this.OK_Button.Name = "OK_Button";
            // 
            // Cancel_Button
            // 
            resources.ApplyResources(this.Cancel_Button, "Cancel_Button");
            this.Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel_Button.Name = "Cancel_Button";
            // 
            // PictureBox1
            // 
            resources.ApplyResources(this.PictureBox1, "PictureBox1");
            this.PictureBox1.Name = "PictureBox1";
            this.PictureBox1.TabStop = false;
            // 
            // label_ErrorDeviceNo
            // 
            resources.ApplyResources(this.label_ErrorDeviceNo, "label_ErrorDeviceNo");
            this.label_ErrorDeviceNo.Name = "label_ErrorDeviceNo";
            // 
            // DisplayErrorWithRetryDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.label_ErrorDeviceNo);
            this.Controls.Add(this.PictureBox1);
            this.Controls.Add(this.Cancel_Button);
            this.Controls.Add(this.OK_Button);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DisplayErrorWithRetryDlg";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)this.PictureBox1).EndInit();
            this.ResumeLayout(false);
        }


        public DisplayErrorWithRetryDlg()
        {
            this.Shown += ErrorConfirmDlg_Shown;
            InitializeComponent();
            OK_Button.Click += OK_Button_Click;
            Cancel_Button.Click += Cancel_Button_Click;
        }

        private void OK_Button_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void Cancel_Button_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void UpdateViewResourceString()
        {
            Text = ResourceModule.gCaption1;
            OK_Button.Text = ResourceModule.gOKButton;
            Cancel_Button.Text = ResourceModule.gRetryButton;
        }

        private void ErrorConfirmDlg_Shown(object sender, EventArgs e)
        {
            var bm = new Bitmap(32, 32);
            var g = Graphics.FromImage(bm);
            g.DrawIcon(SystemIcons.Error, 0, 0);
            g.Dispose();
            PictureBox1.Image = bm;
            UpdateViewResourceString();
        }

        public void SetErrorStatusInfo(string sSTPacketData, string sStatusCode)
        {
            label_ErrorDeviceNo.Text = sSTPacketData + " (" + ResourceModule.gStatusCode + "=" + sStatusCode + ")";
        }
    }
}
