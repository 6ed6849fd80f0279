using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using itpak.WPFUserControl;

namespace itpak
{
    [DesignerGenerated]
    public partial class FormGuidance : Form
    {
        // Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private System.ComponentModel.IContainer components;

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.panel_Status = new System.Windows.Forms.Panel();
            this.label_Procedure = new System.Windows.Forms.Label();
            this.label_Target = new System.Windows.Forms.Label();
            this.label_DataTitle = new System.Windows.Forms.Label();
            this.label_Data = new System.Windows.Forms.Label();
            this.label_Timer = new System.Windows.Forms.Label();
            this.label_Message = new System.Windows.Forms.Label();
            this.element_Query = new System.Windows.Forms.Integration.ElementHost();
            this.button_Query = new itpak.WPFUserControl.WpfFrmGuidanceBtn();
            this.element_Cancel = new System.Windows.Forms.Integration.ElementHost();
            this.button_Cancel = new itpak.WPFUserControl.WpfFrmGuidanceBtn();
            this.element_Skip = new System.Windows.Forms.Integration.ElementHost();
            this.button_Skip = new itpak.WPFUserControl.WpfFrmGuidanceBtn();
            this.element_Pause = new System.Windows.Forms.Integration.ElementHost();
            this.button_Pause = new itpak.WPFUserControl.WpfFrmGuidanceBtn();
            this.element_ZeroSet = new System.Windows.Forms.Integration.ElementHost();
            this.button_ZeroSet = new itpak.WPFUserControl.WpfFrmGuidanceBtn();
            this.element_Preset = new System.Windows.Forms.Integration.ElementHost();
            this.button_Preset = new itpak.WPFUserControl.WpfFrmGuidanceBtn();
            this.element_PeakReset = new System.Windows.Forms.Integration.ElementHost();
            this.button_PeakReset = new itpak.WPFUserControl.WpfFrmGuidanceBtn();
            this.element_Stop = new System.Windows.Forms.Integration.ElementHost();
            this.button_Stop = new itpak.WPFUserControl.WpfFrmGuidanceBtn();
            this.panel_Status.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Status
            // 
            this.panel_Status.BackColor = System.Drawing.SystemColors.Window;
            this.panel_Status.Controls.Add(this.label_Procedure);
            this.panel_Status.Controls.Add(this.label_Target);
            this.panel_Status.Controls.Add(this.label_DataTitle);
            this.panel_Status.Controls.Add(this.label_Data);
            this.panel_Status.Controls.Add(this.label_Timer);
            this.panel_Status.Controls.Add(this.label_Message);
            this.panel_Status.Location = new System.Drawing.Point(6, 6);
            this.panel_Status.Name = "panel_Status";
            this.panel_Status.Size = new System.Drawing.Size(368, 150);
            this.panel_Status.TabIndex = 0;
            // 
            // label_Procedure
            // 
            this.label_Procedure.AutoEllipsis = true;
            this.label_Procedure.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.label_Procedure.Location = new System.Drawing.Point(6, 4);
            this.label_Procedure.Name = "label_Procedure";
            this.label_Procedure.Size = new System.Drawing.Size(356, 22);
            this.label_Procedure.TabIndex = 0;
            // 
            // label_Target
            // 
            this.label_Target.AutoEllipsis = true;
            this.label_Target.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label_Target.Location = new System.Drawing.Point(6, 28);
            this.label_Target.Name = "label_Target";
            this.label_Target.Size = new System.Drawing.Size(356, 46);
            this.label_Target.TabIndex = 1;
            // 
            // label_DataTitle
            // 
            this.label_DataTitle.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label_DataTitle.Location = new System.Drawing.Point(6, 80);
            this.label_DataTitle.Name = "label_DataTitle";
            this.label_DataTitle.Size = new System.Drawing.Size(70, 26);
            this.label_DataTitle.TabIndex = 2;
            this.label_DataTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_Data
            // 
            this.label_Data.AutoEllipsis = true;
            this.label_Data.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.label_Data.Location = new System.Drawing.Point(80, 76);
            this.label_Data.Name = "label_Data";
            this.label_Data.Size = new System.Drawing.Size(282, 30);
            this.label_Data.TabIndex = 3;
            this.label_Data.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_Timer
            // 
            this.label_Timer.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label_Timer.Location = new System.Drawing.Point(6, 108);
            this.label_Timer.Name = "label_Timer";
            this.label_Timer.Size = new System.Drawing.Size(356, 18);
            this.label_Timer.TabIndex = 4;
            // 
            // label_Message
            // 
            this.label_Message.AutoEllipsis = true;
            this.label_Message.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label_Message.ForeColor = System.Drawing.Color.FromArgb(161, 6, 4);
            this.label_Message.Location = new System.Drawing.Point(6, 128);
            this.label_Message.Name = "label_Message";
            this.label_Message.Size = new System.Drawing.Size(356, 18);
            this.label_Message.TabIndex = 5;
            // 
            // element_Query
            // 
            this.element_Query.Location = new System.Drawing.Point(6, 162);
            this.element_Query.Name = "element_Query";
            this.element_Query.Size = new System.Drawing.Size(182, 44);
            this.element_Query.TabIndex = 1;
            this.element_Query.Child = this.button_Query;
            // 
            // element_Cancel
            // 
            this.element_Cancel.Location = new System.Drawing.Point(192, 162);
            this.element_Cancel.Name = "element_Cancel";
            this.element_Cancel.Size = new System.Drawing.Size(182, 44);
            this.element_Cancel.TabIndex = 2;
            this.element_Cancel.Child = this.button_Cancel;
            // 
            // element_Skip
            // 
            this.element_Skip.Location = new System.Drawing.Point(6, 210);
            this.element_Skip.Name = "element_Skip";
            this.element_Skip.Size = new System.Drawing.Size(182, 44);
            this.element_Skip.TabIndex = 3;
            this.element_Skip.Child = this.button_Skip;
            // 
            // element_Pause
            // 
            this.element_Pause.Location = new System.Drawing.Point(192, 210);
            this.element_Pause.Name = "element_Pause";
            this.element_Pause.Size = new System.Drawing.Size(182, 44);
            this.element_Pause.TabIndex = 4;
            this.element_Pause.Child = this.button_Pause;
            // 
            // element_ZeroSet
            // 
            this.element_ZeroSet.Location = new System.Drawing.Point(6, 258);
            this.element_ZeroSet.Name = "element_ZeroSet";
            this.element_ZeroSet.Size = new System.Drawing.Size(120, 44);
            this.element_ZeroSet.TabIndex = 5;
            this.element_ZeroSet.Child = this.button_ZeroSet;
            // 
            // element_Preset
            // 
            this.element_Preset.Location = new System.Drawing.Point(130, 258);
            this.element_Preset.Name = "element_Preset";
            this.element_Preset.Size = new System.Drawing.Size(120, 44);
            this.element_Preset.TabIndex = 6;
            this.element_Preset.Child = this.button_Preset;
            // 
            // element_PeakReset
            // 
            this.element_PeakReset.Location = new System.Drawing.Point(254, 258);
            this.element_PeakReset.Name = "element_PeakReset";
            this.element_PeakReset.Size = new System.Drawing.Size(120, 44);
            this.element_PeakReset.TabIndex = 7;
            this.element_PeakReset.Child = this.button_PeakReset;
            // 
            // element_Stop
            // 
            this.element_Stop.Location = new System.Drawing.Point(6, 306);
            this.element_Stop.Name = "element_Stop";
            this.element_Stop.Size = new System.Drawing.Size(368, 44);
            this.element_Stop.TabIndex = 8;
            this.element_Stop.Child = this.button_Stop;
            // 
            // FormGuidance
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(219, 219, 220);
            this.ClientSize = new System.Drawing.Size(380, 356);
            this.Controls.Add(this.panel_Status);
            this.Controls.Add(this.element_Query);
            this.Controls.Add(this.element_Cancel);
            this.Controls.Add(this.element_Skip);
            this.Controls.Add(this.element_Pause);
            this.Controls.Add(this.element_ZeroSet);
            this.Controls.Add(this.element_Preset);
            this.Controls.Add(this.element_PeakReset);
            this.Controls.Add(this.element_Stop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGuidance";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.panel_Status.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Panel panel_Status;
        private Label label_Procedure;
        private Label label_Target;
        private Label label_DataTitle;
        private Label label_Data;
        private Label label_Timer;
        private Label label_Message;
        private System.Windows.Forms.Integration.ElementHost element_Query;
        private WpfFrmGuidanceBtn button_Query;
        private System.Windows.Forms.Integration.ElementHost element_Cancel;
        private WpfFrmGuidanceBtn button_Cancel;
        private System.Windows.Forms.Integration.ElementHost element_Skip;
        private WpfFrmGuidanceBtn button_Skip;
        private System.Windows.Forms.Integration.ElementHost element_Pause;
        private WpfFrmGuidanceBtn button_Pause;
        private System.Windows.Forms.Integration.ElementHost element_ZeroSet;
        private WpfFrmGuidanceBtn button_ZeroSet;
        private System.Windows.Forms.Integration.ElementHost element_Preset;
        private WpfFrmGuidanceBtn button_Preset;
        private System.Windows.Forms.Integration.ElementHost element_PeakReset;
        private WpfFrmGuidanceBtn button_PeakReset;
        private System.Windows.Forms.Integration.ElementHost element_Stop;
        private WpfFrmGuidanceBtn button_Stop;
    }
}
