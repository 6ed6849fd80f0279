/*
 * Shows an About dialog whose texts are filled in when it loads: the window title comes from the
 * My resources, the version from the executing assembly, and the company, button and link texts
 * from ResourceModule. InitializeComponent first lays out the controls from the form's resources,
 * so the Load handler's assignments replace any texts those resources supplied. A single button
 * acts as both accept and cancel button and closes the dialog with OK. Clicking the link hands off
 * to ComFactory's licence view without closing the dialog.
 */
using itpak.Solronix;
using Microsoft.VisualBasic.CompilerServices;
using My;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace itpak
{
    /// <summary>
    /// About dialog: version from the executing assembly, texts from ResourceModule, and a link
    /// that opens the licence view.
    /// </summary>
    [DesignerGenerated]
    public sealed class AboutBox : System.Windows.Forms.Form
    {
        private Label LabelProductName;
        private Label LabelVersion;
        private Label LabelCompanyName;
        /// <summary>
        /// This button is set as both AcceptButton and CancelButton, so Enter and Escape both click
        /// it and run OKButton_Click.
        /// </summary>
        private Button OKButton;
        private IContainer components;
        private LinkLabel linkLabelLicenseInfo;
        private PictureBox PictureBox1;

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

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AboutBox));
            this.LabelProductName = new Label();
            this.LabelVersion = new Label();
            this.LabelCompanyName = new Label();
            this.OKButton = new Button();
            this.linkLabelLicenseInfo = new LinkLabel();
            this.PictureBox1 = new PictureBox();
            ((ISupportInitialize)this.PictureBox1).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources((object)this.LabelProductName, "LabelProductName");
            this.LabelProductName.Name = "LabelProductName";
            resources.ApplyResources((object)this.LabelVersion, "LabelVersion");
            this.LabelVersion.Name = "LabelVersion";
            resources.ApplyResources((object)this.LabelCompanyName, "LabelCompanyName");
            this.LabelCompanyName.Name = "LabelCompanyName";
            resources.ApplyResources((object)this.OKButton, "OKButton");
            this.OKButton.DialogResult = DialogResult.Cancel;
            this.OKButton.Name = "OKButton";
            resources.ApplyResources((object)this.linkLabelLicenseInfo, "linkLabelLicenseInfo");
            this.linkLabelLicenseInfo.Name = "linkLabelLicenseInfo";
            this.linkLabelLicenseInfo.TabStop = true;
            this.linkLabelLicenseInfo.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelLicenseInfo_LinkClicked);
            resources.ApplyResources((object)this.PictureBox1, "PictureBox1");
            this.PictureBox1.Name = "PictureBox1";
            this.PictureBox1.TabStop = false;
            this.AcceptButton = (IButtonControl)this.OKButton;
            resources.ApplyResources((object)this, "$this");
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = (IButtonControl)this.OKButton;
            this.Controls.Add((Control)this.linkLabelLicenseInfo);
            this.Controls.Add((Control)this.PictureBox1);
            this.Controls.Add((Control)this.LabelProductName);
            this.Controls.Add((Control)this.LabelVersion);
            this.Controls.Add((Control)this.OKButton);
            this.Controls.Add((Control)this.LabelCompanyName);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = nameof(AboutBox);
            this.ShowInTaskbar = false;
            ((ISupportInitialize)this.PictureBox1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public AboutBox()
        {
            // Load can be hooked before InitializeComponent, but the Click handler needs OKButton,
            // which exists only after it.
            this.Load += new EventHandler(this.AboutBox_Load);
            this.InitializeComponent();
            this.OKButton.Click += new EventHandler(this.OKButton_Click);
        }

        /// <summary>
        /// Runs after the constructor's InitializeComponent, so these assignments override the
        /// texts the form's resources applied.
        /// </summary>
        private void AboutBox_Load(object sender, EventArgs e)
        {
            this.Text = global::My.Resources.Resources.sVersionInfo;
            DateTime now = DateTime.Now;
            now.ToString("yyyy/MM/dd");
            string str1 = "";
            FileInfo fileInfo = new FileInfo( GetAppPath() + "\\" + "itpak" + ".exe" );
                       
            fileInfo.LastWriteTime.ToString("yyyy/MM/dd");
            AssemblyName name = Assembly.GetExecutingAssembly().GetName();
            str1 = name.Version.Major.ToString() + "." + name.Version.Minor.ToString() + name.Version.Build.ToString() + name.Version.Revision.ToString();
            this.LabelVersion.Text = "Ver. " + str1;
            this.LabelCompanyName.Text = ResourceModule.gCompanyName;
            this.OKButton.Text = ResourceModule.gOKButton;
            this.linkLabelLicenseInfo.Text = ResourceModule.gLicensInfo;
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // Sets OK on click, overriding the Cancel value the designer gave the button.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Directory of the executing assembly, without a trailing separator, so callers append
        /// "\\" themselves.
        /// </summary>
        public static string GetAppPath()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        private void linkLabelLicenseInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Only opens the licence view through ComFactory; the About dialog itself stays open.
            ComFactory.LicensInfoWinModel.ShowView();
        }
    }
}
