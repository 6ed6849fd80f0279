using Microsoft.VisualBasic.CompilerServices;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using itpak.Solronix;
using itpak.WPFUserControl;
namespace itpak
{
    [DesignerGenerated()]
    public partial class SetDeviceInfodlg : Form
    {
        //Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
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
        private System.Windows.Forms.Button OK_Button;
        private System.Windows.Forms.Button Cancel_Button;
        private WpfOkCancelButton WpfOK_Button;
        private WpfOkCancelButton WpfCancel_Button;
        private ExGroupBox GroupBox1;
        private System.Windows.Forms.Label label_CommPort;
        private System.Windows.Forms.Label Label6;
        private System.Windows.Forms.Label label_Type;
        private System.Windows.Forms.Label Label4;
        private System.Windows.Forms.Label label_Serial;
        private System.Windows.Forms.Label Label1;
        private System.Windows.Forms.Label Label7;
        private System.Windows.Forms.TextBox textbox_DeviceName;
        private System.Windows.Forms.TextBox textbox_DeviceNumber;
        private System.Windows.Forms.Label Label2;
        private Panel MainPanal;
        private ElementHost EleHostOK_Button;
        private ElementHost EleHostCancel_Button;
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetDeviceInfodlg));
            this.OK_Button = new System.Windows.Forms.Button();
            this.Cancel_Button = new System.Windows.Forms.Button();
            this.GroupBox1 = new ExGroupBox();
            this.label_CommPort = new System.Windows.Forms.Label();
            this.Label6 = new System.Windows.Forms.Label();
            this.label_Type = new System.Windows.Forms.Label();
            this.Label4 = new System.Windows.Forms.Label();
            this.label_Serial = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.Label7 = new System.Windows.Forms.Label();
            this.textbox_DeviceName = new System.Windows.Forms.TextBox();
            this.textbox_DeviceNumber = new System.Windows.Forms.TextBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.MainPanal = new System.Windows.Forms.Panel();
            this.EleHostOK_Button = new System.Windows.Forms.Integration.ElementHost();
            this.WpfOK_Button = new WpfOkCancelButton();
            this.EleHostCancel_Button = new System.Windows.Forms.Integration.ElementHost();
            this.WpfCancel_Button = new WpfOkCancelButton();
            this.GroupBox1.SuspendLayout();
            this.MainPanal.SuspendLayout();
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
            resources.ApplyResources(this.Cancel_Button, "Cancel_Button");
            this.Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel_Button.Name = "Cancel_Button";
            this.Cancel_Button.TabStop = false;
            // 
            // GroupBox1
            // 
            this.GroupBox1.BackColor = System.Drawing.SystemColors.Window;
            this.GroupBox1.BorderColor = System.Drawing.Color.Transparent;
            this.GroupBox1.Controls.Add(this.label_CommPort);
            this.GroupBox1.Controls.Add(this.Label6);
            this.GroupBox1.Controls.Add(this.label_Type);
            this.GroupBox1.Controls.Add(this.Label4);
            this.GroupBox1.Controls.Add(this.label_Serial);
            this.GroupBox1.Controls.Add(this.Label1);
            resources.ApplyResources(this.GroupBox1, "GroupBox1");
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.TabStop = false;
            // 
            // label_CommPort
            // 
            this.label_CommPort.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label_CommPort, "label_CommPort");
            this.label_CommPort.Name = "label_CommPort";
            // 
            // Label6
            // 
            resources.ApplyResources(this.Label6, "Label6");
            this.Label6.Name = "Label6";
            // 
            // label_Type
            // 
            this.label_Type.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label_Type, "label_Type");
            this.label_Type.Name = "label_Type";
            // 
            // Label4
            // 
            resources.ApplyResources(this.Label4, "Label4");
            this.Label4.Name = "Label4";
            // 
            // label_Serial
            // 
            this.label_Serial.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label_Serial, "label_Serial");
            this.label_Serial.Name = "label_Serial";
            // 
            // Label1
            // 
            resources.ApplyResources(this.Label1, "Label1");
            this.Label1.Name = "Label1";
            // 
            // Label7
            // 
            resources.ApplyResources(this.Label7, "Label7");
            this.Label7.Name = "Label7";
            // 
            // textbox_DeviceName
            // 
            resources.ApplyResources(this.textbox_DeviceName, "textbox_DeviceName");
            this.textbox_DeviceName.Name = "textbox_DeviceName";
            // 
            // textbox_DeviceNumber
            // 
            resources.ApplyResources(this.textbox_DeviceNumber, "textbox_DeviceNumber");
            this.textbox_DeviceNumber.Name = "textbox_DeviceNumber";
            // 
            // Label2
            // 
            resources.ApplyResources(this.Label2, "Label2");
            this.Label2.Name = "Label2";
            // 
            // MainPanal
            // 
            this.MainPanal.BackColor = System.Drawing.SystemColors.Window;
            this.MainPanal.Controls.Add(this.textbox_DeviceNumber);
            this.MainPanal.Controls.Add(this.Label7);
            this.MainPanal.Controls.Add(this.textbox_DeviceName);
            this.MainPanal.Controls.Add(this.GroupBox1);
            this.MainPanal.Controls.Add(this.Label2);
            resources.ApplyResources(this.MainPanal, "MainPanal");
            this.MainPanal.Name = "MainPanal";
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
            // SetDeviceInfodlg
            // 
            this.AcceptButton = this.OK_Button;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(220)))));
            this.CancelButton = this.Cancel_Button;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.EleHostCancel_Button);
            this.Controls.Add(this.EleHostOK_Button);
            this.Controls.Add(this.MainPanal);
            this.Controls.Add(this.Cancel_Button);
            this.Controls.Add(this.OK_Button);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetDeviceInfodlg";
            this.ShowInTaskbar = false;
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            this.MainPanal.ResumeLayout(false);
            this.MainPanal.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
