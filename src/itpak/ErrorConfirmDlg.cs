/*
 * Presents a device error dialog whose two buttons are WPF WpfCurveButton controls hosted in
 * ElementHost containers, wired through their g_clickDelegate rather than WinForms Click events. A
 * caller fills in the device line with SetErrorDeviceNoInfo. When the form is shown, the texts are
 * loaded from ResourceModule and the checkbox is ticked from the shared
 * CommonModule.m_nIgnoreDaqError flag. Either button writes the checkbox back into that flag and
 * closes the dialog, with OK meaning Ignore and Cancel meaning Retry.
 */
using itpak.Solronix;
using itpak.WPFUserControl;
using My;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Microsoft.VisualBasic.CompilerServices;

namespace itpak
{
    /// <summary>
    /// Device error dialog, always on top: OK is labelled Ignore and Cancel Retry, and the checkbox
    /// is kept in CommonModule.m_nIgnoreDaqError between showings.
    /// </summary>
    [DesignerGenerated]
    public class ErrorConfirmDlg : Form
    {
        private IContainer components;
        /// <summary>
        /// These are not WinForms controls: each is the Child of an ElementHost (EleHostOK_Button,
        /// EleHostCancel_Button), and their clicks arrive through g_clickDelegate, which the
        /// constructor sets.
        /// </summary>
        private WpfCurveButton OK_Button;
        private WpfCurveButton Cancel_Button;
        private Label label_ErrorMessage1;
        private PictureBox PictureBox1;
        private Label label_ErrorMessage2;
        private Label label_ErrorDeviceNo;
        private ExGroupBox groupbox_errorrecovery;
        private CheckBox checkbox_IgnoreError;
        private ElementHost EleHostOK_Button;
        private ElementHost EleHostCancel_Button;

        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && this.components != null)
                    this.components.Dispose();
            }
            finally
            {
                // In finally so the base form is disposed even when disposing the components
                // throws.
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// The WPF buttons are attached as ElementHost children before the hosts are added to the
        /// form's Controls. Layout and default texts come from the form's resources under each
        /// control's name, and UpdateViewResourceString later replaces those texts.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ErrorConfirmDlg));
            this.label_ErrorMessage1 = new Label();
            this.PictureBox1 = new PictureBox();
            this.label_ErrorMessage2 = new Label();
            this.label_ErrorDeviceNo = new Label();
            this.groupbox_errorrecovery = new ExGroupBox();
            this.checkbox_IgnoreError = new CheckBox();
            this.EleHostOK_Button = new ElementHost();
            this.OK_Button = new WpfCurveButton();
            this.EleHostCancel_Button = new ElementHost();
            this.Cancel_Button = new WpfCurveButton();
            ((ISupportInitialize)this.PictureBox1).BeginInit();
            this.groupbox_errorrecovery.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources((object)this.label_ErrorMessage1, "label_ErrorMessage1");
            this.label_ErrorMessage1.Name = "label_ErrorMessage1";
            resources.ApplyResources((object)this.PictureBox1, "PictureBox1");
            this.PictureBox1.Name = "PictureBox1";
            this.PictureBox1.TabStop = false;
            this.label_ErrorMessage2.AutoEllipsis = true;
            resources.ApplyResources((object)this.label_ErrorMessage2, "label_ErrorMessage2");
            this.label_ErrorMessage2.Name = "label_ErrorMessage2";
            resources.ApplyResources((object)this.label_ErrorDeviceNo, "label_ErrorDeviceNo");
            this.label_ErrorDeviceNo.Name = "label_ErrorDeviceNo";
            this.groupbox_errorrecovery.BackColor = SystemColors.Window;
            this.groupbox_errorrecovery.BorderColor = Color.Transparent;
            this.groupbox_errorrecovery.Controls.Add((Control)this.checkbox_IgnoreError);
            resources.ApplyResources((object)this.groupbox_errorrecovery, "groupbox_errorrecovery");
            this.groupbox_errorrecovery.Name = "groupbox_errorrecovery";
            this.groupbox_errorrecovery.TabStop = false;
            this.checkbox_IgnoreError.AutoEllipsis = true;
            resources.ApplyResources((object)this.checkbox_IgnoreError, "checkbox_IgnoreError");
            this.checkbox_IgnoreError.Name = "checkbox_IgnoreError";
            this.checkbox_IgnoreError.UseVisualStyleBackColor = true;
            resources.ApplyResources((object)this.EleHostOK_Button, "EleHostOK_Button");
            this.EleHostOK_Button.Name = "EleHostOK_Button";
            this.EleHostOK_Button.Child = (System.Windows.UIElement)this.OK_Button;
            resources.ApplyResources((object)this.EleHostCancel_Button, "EleHostCancel_Button");
            this.EleHostCancel_Button.Name = "EleHostCancel_Button";
            this.EleHostCancel_Button.Child = (System.Windows.UIElement)this.Cancel_Button;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(219, 219, 220);
            resources.ApplyResources((object)this, "$this");
            this.Controls.Add((Control)this.EleHostCancel_Button);
            this.Controls.Add((Control)this.EleHostOK_Button);
            this.Controls.Add((Control)this.groupbox_errorrecovery);
            this.Controls.Add((Control)this.label_ErrorDeviceNo);
            this.Controls.Add((Control)this.label_ErrorMessage2);
            this.Controls.Add((Control)this.PictureBox1);
            this.Controls.Add((Control)this.label_ErrorMessage1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = nameof(ErrorConfirmDlg);
            this.ShowInTaskbar = false;
            this.TopMost = true;
            ((ISupportInitialize)this.PictureBox1).EndInit();
            this.groupbox_errorrecovery.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public ErrorConfirmDlg()
        {
            // Hooked before InitializeComponent. Shown is raised once the form is visible, so the
            // checkbox reflects the flag's value at display time, not at construction.
            this.Shown += new EventHandler(this.ErrorConfirmDlg_Shown);
            this.InitializeComponent();
            // The WPF buttons are created inside InitializeComponent, so their click delegates can
            // be set only after it.
            this.OK_Button.g_clickDelegate = new WpfCurveButton.BtnDelegate(this.OK_Button_Click);
            this.Cancel_Button.g_clickDelegate = new WpfCurveButton.BtnDelegate(this.Cancel_Button_Click);
        }

        private void OK_Button_Click(object sender, EventArgs e)
        {
            // Both buttons store the checkbox as 1 or 0 before closing, so the choice is saved
            // whether the user ignores or retries.
            if (checkbox_IgnoreError.Checked)
                CommonModule.m_nIgnoreDaqError = 1;
            else
                CommonModule.m_nIgnoreDaqError = 0;
            // OK is the Ignore button (gIgnoreButton).
            DialogResult = DialogResult.OK;
            Close();
        }

        private void Cancel_Button_Click(object sender, EventArgs e)
        {
            if (checkbox_IgnoreError.Checked)
                CommonModule.m_nIgnoreDaqError = 1;
            else
                CommonModule.m_nIgnoreDaqError = 0;
            // Cancel is the Retry button (gRetryButton).
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void UpdateViewResourceString()
        {
            this.Text = ResourceModule.gErrorOption;
            // The WPF buttons take their caption through SetProperty rather than a Text property.
            this.OK_Button.SetProperty(ResourceModule.gIgnoreButton);
            this.Cancel_Button.SetProperty(ResourceModule.gRetryButton);
            this.label_ErrorMessage1.Text = ResourceModule.gMessage34;
            this.label_ErrorMessage2.Text = ResourceModule.gMessage35;
            this.checkbox_IgnoreError.Text = ResourceModule.gIgnoreDaqError;
            this.groupbox_errorrecovery.Text = ResourceModule.gErrorOption;
        }

        private void ErrorConfirmDlg_Shown(object sender, EventArgs e)
        {
            // Texts are reloaded on every show; any nonzero flag ticks the box, zero clears it.
            this.UpdateViewResourceString();
            if (Conversions.ToBoolean((object)CommonModule.m_nIgnoreDaqError))
                this.checkbox_IgnoreError.Checked = true;
            else
                this.checkbox_IgnoreError.Checked = false;
        }

        /// <summary>
        /// Sets only label_ErrorDeviceNo. UpdateViewResourceString never touches that label, so
        /// text set here before showing survives the Shown refresh.
        /// </summary>
        public void SetErrorDeviceNoInfo(string sDeviceNo, string strRecvData, string strStatusCode)
        {
            // With a status code the label reads, e.g., "<gDeviceNo> = 3    <data>
            // (<gStatusCode>=5)"; with a null or empty code it shows only the device number.
            if (!string.IsNullOrEmpty(strStatusCode))
            {
                // strRecvData and sDeviceNo are concatenated as they are; a null value contributes
                // an empty string.
                this.label_ErrorDeviceNo.Text = ResourceModule.gDeviceNo + " = " + sDeviceNo + "    " + strRecvData + " (" + ResourceModule.gStatusCode + "=" + strStatusCode + ")";
            }
            else
            {
                this.label_ErrorDeviceNo.Text = ResourceModule.gDeviceNo + " = " + sDeviceNo;
            }
        }
    }
}
