using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace itpak
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class WaitDlg : System.Windows.Forms.Form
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
        private System.Windows.Forms.Label labelMainMsg;
        private itpak.PercentProgressBar progBarMeter;

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(WaitDlg));
            this.labelMainMsg = new System.Windows.Forms.Label();
            this.progBarMeter = new itpak.PercentProgressBar();
            this.SuspendLayout();
            // 
            // labelMainMsg
            // 
            resources.ApplyResources(this.labelMainMsg, "labelMainMsg");
            this.labelMainMsg.Name = "labelMainMsg";
            // 
            // progBarMeter
            // 
            resources.ApplyResources(this.progBarMeter, "progBarMeter");
            this.progBarMeter.Name = "progBarMeter";
            this.progBarMeter.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // WaitDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.labelMainMsg);
            this.Controls.Add(this.progBarMeter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaitDlg";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }


        public WaitDlg()
        {
            this.Load += WaitDlg_Load;
            this.Shown += WaitDlg_Shown;
            this.FormClosing += WaitDlg_FormClosing;
            InitializeComponent();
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

        public string MainMsg
        {
            set
            {
                labelMainMsg.Text = value;
            }
        }

        public int ProgressValue
        {
            set
            {
                progBarMeter.Value = value;
            }
        }

        public int ProgressMax
        {
            set
            {
                progBarMeter.Maximum = value;
            }
        }

        public int ProgressMin
        {
            set
            {
                progBarMeter.Minimum = value;
            }
        }

        public int ProgressStep
        {
            set
            {
                progBarMeter.Step = value;
            }
        }

        public void PerformStep()
        {
            progBarMeter.PerformStep();
        }

        private void WaitDlg_Load(object sender, EventArgs e)
        {
        }

        private void WaitDlg_Shown(object sender, EventArgs e)
        {
            var resources = new ComponentResourceManager(typeof(WaitDlg));
            CommonModule.FormMain.UpdateControlCultureUI(this, resources);
            UpdateViewResourceString();
            CommonModule.FormMain.Enabled = false;
            CommonModule.FormMenu.Enabled = false;
        }

        private void WaitDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            CommonModule.FormMain.Enabled = true;
            CommonModule.FormMenu.Enabled = true;
        }

        private void UpdateViewResourceString()
        {
            Text = ResourceModule.gWaitDlgCaption;
            MainMsg = ResourceModule.gWaitDlgMessage1 + "\r\n" + ResourceModule.gWaitDlgMessage2;
        }
    }
}
