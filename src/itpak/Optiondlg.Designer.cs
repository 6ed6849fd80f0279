namespace itpak
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class Optiondlg : System.Windows.Forms.Form
	{

		//Form overrides dispose to clean up the component list.
		[System.Diagnostics.DebuggerNonUserCode()]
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

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Optiondlg));
			this.OK_Button = new System.Windows.Forms.Button();
			this.Cancel_Button = new System.Windows.Forms.Button();
			this.MainPanal1 = new System.Windows.Forms.Panel();
			this.GroupBox1 = new itpak.Solronix.ExGroupBox();
			this.combobox_CultureUI = new itpak.ExComboBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.GroupBox3 = new itpak.Solronix.ExGroupBox();
			this.checkbox_ReloadLastProject = new System.Windows.Forms.CheckBox();
			this.MainPanel2 = new System.Windows.Forms.Panel();
			this.GroupBox2 = new itpak.Solronix.ExGroupBox();
			this.checkbox_ReplaceDecPoint = new System.Windows.Forms.CheckBox();
			this.LoginPanel = new System.Windows.Forms.Panel();
			this.chkBox_Login = new System.Windows.Forms.CheckBox();
			this.LabelLoginSet = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.cmbbox_ItnHidMode = new itpak.ExComboBox();
			this.labelITNSet = new System.Windows.Forms.Label();
			this.EleHostOK_Button = new System.Windows.Forms.Integration.ElementHost();
			this.WpfOK_Button = new itpak.WPFUserControl.WpfOkCancelButton();
			this.EleHostCancel_Button = new System.Windows.Forms.Integration.ElementHost();
			this.WpfCancel_Button = new itpak.WPFUserControl.WpfOkCancelButton();
			this.MainPanal1.SuspendLayout();
			this.GroupBox1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.GroupBox3.SuspendLayout();
			this.MainPanel2.SuspendLayout();
			this.GroupBox2.SuspendLayout();
			this.LoginPanel.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// OK_Button
			// 
			resources.ApplyResources(this.OK_Button, "OK_Button");
			this.OK_Button.Name = "OK_Button";
			this.OK_Button.TabStop = false;
			// 
			// Cancel_Button
			// 
			this.Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.Cancel_Button, "Cancel_Button");
			this.Cancel_Button.Name = "Cancel_Button";
			this.Cancel_Button.TabStop = false;
			// 
			// MainPanal1
			// 
			this.MainPanal1.BackColor = System.Drawing.SystemColors.Window;
			this.MainPanal1.Controls.Add(this.GroupBox1);
			resources.ApplyResources(this.MainPanal1, "MainPanal1");
			this.MainPanal1.Name = "MainPanal1";
			// 
			// GroupBox1
			// 
			this.GroupBox1.BorderColor = System.Drawing.Color.Transparent;
			this.GroupBox1.Controls.Add(this.combobox_CultureUI);
			resources.ApplyResources(this.GroupBox1, "GroupBox1");
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.TabStop = false;
			// 
			// combobox_CultureUI
			// 
			this.combobox_CultureUI.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.combobox_CultureUI, "combobox_CultureUI");
			this.combobox_CultureUI.FormattingEnabled = true;
			this.combobox_CultureUI.Items.AddRange(new object[] {
			resources.GetString("combobox_CultureUI.Items"),
			resources.GetString("combobox_CultureUI.Items1")});
			this.combobox_CultureUI.Name = "combobox_CultureUI";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.Window;
			this.panel1.Controls.Add(this.GroupBox3);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// GroupBox3
			// 
			this.GroupBox3.BorderColor = System.Drawing.Color.Transparent;
			this.GroupBox3.Controls.Add(this.checkbox_ReloadLastProject);
			resources.ApplyResources(this.GroupBox3, "GroupBox3");
			this.GroupBox3.Name = "GroupBox3";
			this.GroupBox3.TabStop = false;
			// 
			// checkbox_ReloadLastProject
			// 
			resources.ApplyResources(this.checkbox_ReloadLastProject, "checkbox_ReloadLastProject");
			this.checkbox_ReloadLastProject.Name = "checkbox_ReloadLastProject";
			this.checkbox_ReloadLastProject.UseVisualStyleBackColor = true;
			// 
			// MainPanel2
			// 
			this.MainPanel2.BackColor = System.Drawing.SystemColors.Window;
			this.MainPanel2.Controls.Add(this.GroupBox2);
			resources.ApplyResources(this.MainPanel2, "MainPanel2");
			this.MainPanel2.Name = "MainPanel2";
			// 
			// GroupBox2
			// 
			this.GroupBox2.BorderColor = System.Drawing.Color.Transparent;
			this.GroupBox2.Controls.Add(this.checkbox_ReplaceDecPoint);
			resources.ApplyResources(this.GroupBox2, "GroupBox2");
			this.GroupBox2.Name = "GroupBox2";
			this.GroupBox2.TabStop = false;
			// 
			// checkbox_ReplaceDecPoint
			// 
			resources.ApplyResources(this.checkbox_ReplaceDecPoint, "checkbox_ReplaceDecPoint");
			this.checkbox_ReplaceDecPoint.Name = "checkbox_ReplaceDecPoint";
			this.checkbox_ReplaceDecPoint.UseVisualStyleBackColor = true;
			// 
			// LoginPanel
			// 
			this.LoginPanel.BackColor = System.Drawing.SystemColors.Window;
			this.LoginPanel.Controls.Add(this.chkBox_Login);
			this.LoginPanel.Controls.Add(this.LabelLoginSet);
			resources.ApplyResources(this.LoginPanel, "LoginPanel");
			this.LoginPanel.Name = "LoginPanel";
			// 
			// chkBox_Login
			// 
			resources.ApplyResources(this.chkBox_Login, "chkBox_Login");
			this.chkBox_Login.Name = "chkBox_Login";
			this.chkBox_Login.UseVisualStyleBackColor = true;
			// 
			// LabelLoginSet
			// 
			resources.ApplyResources(this.LabelLoginSet, "LabelLoginSet");
			this.LabelLoginSet.Name = "LabelLoginSet";
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.SystemColors.Window;
			this.panel2.Controls.Add(this.cmbbox_ItnHidMode);
			this.panel2.Controls.Add(this.labelITNSet);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// cmbbox_ItnHidMode
			// 
			this.cmbbox_ItnHidMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cmbbox_ItnHidMode, "cmbbox_ItnHidMode");
			this.cmbbox_ItnHidMode.FormattingEnabled = true;
			this.cmbbox_ItnHidMode.Items.AddRange(new object[] {
			resources.GetString("cmbbox_ItnHidMode.Items"),
			resources.GetString("cmbbox_ItnHidMode.Items1")});
			this.cmbbox_ItnHidMode.Name = "cmbbox_ItnHidMode";
			// 
			// labelITNSet
			// 
			resources.ApplyResources(this.labelITNSet, "labelITNSet");
			this.labelITNSet.Name = "labelITNSet";
			// 
			// EleHostOK_Button
			// 
			resources.ApplyResources(this.EleHostOK_Button, "EleHostOK_Button");
			this.EleHostOK_Button.Name = "EleHostOK_Button";
			this.EleHostOK_Button.Child = this.WpfOK_Button;
			// 
			// EleHostCancel_Button
			// 
			resources.ApplyResources(this.EleHostCancel_Button, "EleHostCancel_Button");
			this.EleHostCancel_Button.Name = "EleHostCancel_Button";
			this.EleHostCancel_Button.Child = this.WpfCancel_Button;
			// 
			// Optiondlg
			// 
			this.AcceptButton = this.OK_Button;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb((219), (219), (220));
			this.CancelButton = this.Cancel_Button;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.LoginPanel);
			this.Controls.Add(this.EleHostCancel_Button);
			this.Controls.Add(this.EleHostOK_Button);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.MainPanal1);
			this.Controls.Add(this.MainPanel2);
			this.Controls.Add(this.Cancel_Button);
			this.Controls.Add(this.OK_Button);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Optiondlg";
			this.ShowInTaskbar = false;
			this.MainPanal1.ResumeLayout(false);
			this.GroupBox1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.GroupBox3.ResumeLayout(false);
			this.GroupBox3.PerformLayout();
			this.MainPanel2.ResumeLayout(false);
			this.GroupBox2.ResumeLayout(false);
			this.GroupBox2.PerformLayout();
			this.LoginPanel.ResumeLayout(false);
			this.LoginPanel.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.ResumeLayout(false);

		}
		private System.Windows.Forms.Button OK_Button;
		private System.Windows.Forms.Button Cancel_Button;
		private itpak.WPFUserControl.WpfOkCancelButton WpfOK_Button;
		private itpak.WPFUserControl.WpfOkCancelButton WpfCancel_Button;
		private itpak.Solronix.ExGroupBox GroupBox1;
		private ExComboBox combobox_CultureUI;
		private itpak.Solronix.ExGroupBox GroupBox2;
		private System.Windows.Forms.CheckBox checkbox_ReplaceDecPoint;
		private System.Windows.Forms.CheckBox checkbox_ReloadLastProject;
		private itpak.Solronix.ExGroupBox GroupBox3;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel MainPanel2;
		private System.Windows.Forms.Panel MainPanal1;
		private System.Windows.Forms.Integration.ElementHost EleHostOK_Button;
		private System.Windows.Forms.Integration.ElementHost EleHostCancel_Button;
		private System.Windows.Forms.Panel LoginPanel;
		private System.Windows.Forms.CheckBox chkBox_Login;
		private System.Windows.Forms.Label LabelLoginSet;
		private System.Windows.Forms.Panel panel2;
		private ExComboBox cmbbox_ItnHidMode;
		private System.Windows.Forms.Label labelITNSet;
	}
}
