namespace itpak
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    partial class SetIndividualFuncdlg : global::System.Windows.Forms.Form
    {
        [global::System.Diagnostics.DebuggerNonUserCode()]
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

        private global::System.ComponentModel.IContainer components;
        private global::System.Windows.Forms.Button OK_Button;
        private global::System.Windows.Forms.Button Cancel_Button;
        private itpak.WPFUserControl.WpfOkCancelButton WpfOK_Button;
        private itpak.WPFUserControl.WpfOkCancelButton WpfCancel_Button;
        private itpak.ExComboBox combobox_SelectFSW;
        private global::System.Windows.Forms.Label label_FSWFunction;
        private global::System.Windows.Forms.Label label_SelectFSW;
        private itpak.ExComboBox combobox_FSWFunction;
        private itpak.Solronix.ExGroupBox GroupBox1;
        private global::System.Windows.Forms.Label label_COMPort;
        private global::System.Windows.Forms.Label label_COMPortRes;
        private global::System.Windows.Forms.Label label_Type;
        private global::System.Windows.Forms.Label label_TypeRes;
        private global::System.Windows.Forms.Label label_SerialNo;
        private global::System.Windows.Forms.Label label_SerialNoRes;
        private global::System.Windows.Forms.Panel panel1;
        private global::System.Windows.Forms.Integration.ElementHost EleHostOK_Button;
        private global::System.Windows.Forms.Integration.ElementHost EleHostCancel_Button;

        [global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new global::System.ComponentModel.ComponentResourceManager(typeof(SetIndividualFuncdlg));
            this.OK_Button = new global::System.Windows.Forms.Button();
            this.Cancel_Button = new global::System.Windows.Forms.Button();
            this.combobox_SelectFSW = new itpak.ExComboBox();
            this.label_FSWFunction = new global::System.Windows.Forms.Label();
            this.label_SelectFSW = new global::System.Windows.Forms.Label();
            this.combobox_FSWFunction = new itpak.ExComboBox();
            this.GroupBox1 = new itpak.Solronix.ExGroupBox();
            this.label_COMPort = new global::System.Windows.Forms.Label();
            this.label_COMPortRes = new global::System.Windows.Forms.Label();
            this.label_Type = new global::System.Windows.Forms.Label();
            this.label_TypeRes = new global::System.Windows.Forms.Label();
            this.label_SerialNo = new global::System.Windows.Forms.Label();
            this.label_SerialNoRes = new global::System.Windows.Forms.Label();
            this.panel1 = new global::System.Windows.Forms.Panel();
            this.EleHostOK_Button = new global::System.Windows.Forms.Integration.ElementHost();
            this.WpfOK_Button = new itpak.WPFUserControl.WpfOkCancelButton();
            this.EleHostCancel_Button = new global::System.Windows.Forms.Integration.ElementHost();
            this.WpfCancel_Button = new itpak.WPFUserControl.WpfOkCancelButton();
            this.GroupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // OK_Button
            // 
            resources.ApplyResources(this.OK_Button, "OK_Button");
            this.OK_Button.Name = "OK_Button";
            // 
            // Cancel_Button
            // 
            this.Cancel_Button.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.Cancel_Button, "Cancel_Button");
            this.Cancel_Button.Name = "Cancel_Button";
            // 
            // combobox_SelectFSW
            // 
            this.combobox_SelectFSW.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combobox_SelectFSW.FormattingEnabled = true;
            this.combobox_SelectFSW.Items.AddRange(new object[] { resources.GetString("combobox_SelectFSW.Items"), resources.GetString("combobox_SelectFSW.Items1") });
            resources.ApplyResources(this.combobox_SelectFSW, "combobox_SelectFSW");
            this.combobox_SelectFSW.Name = "combobox_SelectFSW";
            // 
            // label_FSWFunction
            // 
            resources.ApplyResources(this.label_FSWFunction, "label_FSWFunction");
            this.label_FSWFunction.Name = "label_FSWFunction";
            // 
            // label_SelectFSW
            // 
            resources.ApplyResources(this.label_SelectFSW, "label_SelectFSW");
            this.label_SelectFSW.Name = "label_SelectFSW";
            // 
            // combobox_FSWFunction
            // 
            this.combobox_FSWFunction.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combobox_FSWFunction.FormattingEnabled = true;
            resources.ApplyResources(this.combobox_FSWFunction, "combobox_FSWFunction");
            this.combobox_FSWFunction.Name = "combobox_FSWFunction";
            // 
            // GroupBox1
            // 
            this.GroupBox1.BorderColor = global::System.Drawing.Color.Transparent;
            this.GroupBox1.Controls.Add(this.label_COMPort);
            this.GroupBox1.Controls.Add(this.label_COMPortRes);
            this.GroupBox1.Controls.Add(this.label_Type);
            this.GroupBox1.Controls.Add(this.label_TypeRes);
            this.GroupBox1.Controls.Add(this.label_SerialNo);
            this.GroupBox1.Controls.Add(this.label_SerialNoRes);
            resources.ApplyResources(this.GroupBox1, "GroupBox1");
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.TabStop = false;
            // 
            // label_COMPort
            // 
            this.label_COMPort.BackColor = global::System.Drawing.Color.FromArgb(238, 238, 239);
            resources.ApplyResources(this.label_COMPort, "label_COMPort");
            this.label_COMPort.Name = "label_COMPort";
            // 
            // label_COMPortRes
            // 
            resources.ApplyResources(this.label_COMPortRes, "label_COMPortRes");
            this.label_COMPortRes.Name = "label_COMPortRes";
            // 
            // label_Type
            // 
            this.label_Type.BackColor = global::System.Drawing.Color.FromArgb(238, 238, 239);
            resources.ApplyResources(this.label_Type, "label_Type");
            this.label_Type.Name = "label_Type";
            // 
            // label_TypeRes
            // 
            resources.ApplyResources(this.label_TypeRes, "label_TypeRes");
            this.label_TypeRes.Name = "label_TypeRes";
            // 
            // label_SerialNo
            // 
            this.label_SerialNo.BackColor = global::System.Drawing.Color.FromArgb(238, 238, 239);
            resources.ApplyResources(this.label_SerialNo, "label_SerialNo");
            this.label_SerialNo.Name = "label_SerialNo";
            // 
            // label_SerialNoRes
            // 
            resources.ApplyResources(this.label_SerialNoRes, "label_SerialNoRes");
            this.label_SerialNoRes.Name = "label_SerialNoRes";
            // 
            // panel1
            // 
            this.panel1.BackColor = global::System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.label_SelectFSW);
            this.panel1.Controls.Add(this.combobox_SelectFSW);
            this.panel1.Controls.Add(this.label_FSWFunction);
            this.panel1.Controls.Add(this.GroupBox1);
            this.panel1.Controls.Add(this.combobox_FSWFunction);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // EleHostOK_Button
            // 
            resources.ApplyResources(this.EleHostOK_Button, "EleHostOK_Button");
            this.EleHostOK_Button.Name = "EleHostOK_Button";
            // 
            // WpfOK_Button
            // 
            this.EleHostOK_Button.Child = this.WpfOK_Button;
            // 
            // EleHostCancel_Button
            // 
            resources.ApplyResources(this.EleHostCancel_Button, "EleHostCancel_Button");
            this.EleHostCancel_Button.Name = "EleHostCancel_Button";
            // 
            // WpfCancel_Button
            // 
            this.EleHostCancel_Button.Child = this.WpfCancel_Button;
            // 
            // SetIndividualFuncdlg
            // 
            this.AcceptButton = this.OK_Button;
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = global::System.Drawing.Color.FromArgb(219, 219, 220);
            this.CancelButton = this.Cancel_Button;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.EleHostCancel_Button);
            this.Controls.Add(this.EleHostOK_Button);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.Cancel_Button);
            this.Controls.Add(this.OK_Button);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetIndividualFuncdlg";
            this.ShowInTaskbar = false;
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
