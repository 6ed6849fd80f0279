using System.Drawing;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Collections.Generic;
using itpak;
using System.Windows.Forms;

namespace itpak
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class Devicedlg : System.Windows.Forms.Form
	{

		//Form는 System.Windows.Forms.Form을 덮어씁니다.
		//Dispose를 사용하여 구성 요소 목록을 정리합니다.
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try {
				if (disposing && components != null) {
					components.Dispose();
				}
			} finally {
				base.Dispose(disposing);
			}
		}

		//Windows Form 디자이너에 필요합니다.
		private System.ComponentModel.IContainer components;

        //참고: 다음 프로시저는 Windows Form 디자이너에 필요합니다.
        //수정하려면 Windows Form 디자이너를 사용하십시오.
        //코드 편집기를 사용하여 수정하지 마십시오.
        [System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(itpak.Devicedlg));
            this.OK_Button = new System.Windows.Forms.Button();
            this.Cancel_Button = new System.Windows.Forms.Button();
            this.listview_DeviceInfo = new System.Windows.Forms.ListView();
            this.ColumnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.Label1 = new System.Windows.Forms.Label();
            this.MainPanel = new System.Windows.Forms.Panel();
            this.EleHostBtn_editDeviceInfo = new System.Windows.Forms.Integration.ElementHost();
            this.btn_editDeviceInfo = new itpak.WPFUserControl.WpfCurveButton();
            this.EleHostCancel_Button = new System.Windows.Forms.Integration.ElementHost();
            this.WpfCancel_Button = new itpak.WPFUserControl.WpfOkCancelButton();
            this.EleHostOK_Button = new System.Windows.Forms.Integration.ElementHost();
            this.WpfOK_Button = new itpak.WPFUserControl.WpfOkCancelButton();
            this.MainPanel.SuspendLayout();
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
            // listview_DeviceInfo
            // 
            this.listview_DeviceInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnHeader6,
            this.ColumnHeader1,
            this.ColumnHeader3,
            this.ColumnHeader2,
            this.ColumnHeader5,
            this.ColumnHeader4});
            this.listview_DeviceInfo.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listview_DeviceInfo.HideSelection = false;
            this.listview_DeviceInfo.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listview_DeviceInfo.Items")))});
            resources.ApplyResources(this.listview_DeviceInfo, "listview_DeviceInfo");
            this.listview_DeviceInfo.MultiSelect = false;
            this.listview_DeviceInfo.Name = "listview_DeviceInfo";
            this.listview_DeviceInfo.ShowItemToolTips = true;
            this.listview_DeviceInfo.UseCompatibleStateImageBehavior = false;
            this.listview_DeviceInfo.View = System.Windows.Forms.View.Details;
            // 
            // ColumnHeader6
            // 
            resources.ApplyResources(this.ColumnHeader6, "ColumnHeader6");
            // 
            // ColumnHeader1
            // 
            resources.ApplyResources(this.ColumnHeader1, "ColumnHeader1");
            // 
            // ColumnHeader3
            // 
            resources.ApplyResources(this.ColumnHeader3, "ColumnHeader3");
            // 
            // ColumnHeader2
            // 
            resources.ApplyResources(this.ColumnHeader2, "ColumnHeader2");
            // 
            // ColumnHeader5
            // 
            resources.ApplyResources(this.ColumnHeader5, "ColumnHeader5");
            // 
            // ColumnHeader4
            // 
            resources.ApplyResources(this.ColumnHeader4, "ColumnHeader4");
            // 
            // Label1
            // 
            resources.ApplyResources(this.Label1, "Label1");
            this.Label1.Name = "Label1";
            // 
            // MainPanel
            // 
            this.MainPanel.BackColor = System.Drawing.SystemColors.Window;
            this.MainPanel.Controls.Add(this.listview_DeviceInfo);
            this.MainPanel.Controls.Add(this.Label1);
            resources.ApplyResources(this.MainPanel, "MainPanel");
            this.MainPanel.Name = "MainPanel";
            // 
            // EleHostBtn_editDeviceInfo
            // 
            resources.ApplyResources(this.EleHostBtn_editDeviceInfo, "EleHostBtn_editDeviceInfo");
            this.EleHostBtn_editDeviceInfo.Name = "EleHostBtn_editDeviceInfo";
            this.EleHostBtn_editDeviceInfo.Child = this.btn_editDeviceInfo;
            // 
            // EleHostCancel_Button
            // 
            resources.ApplyResources(this.EleHostCancel_Button, "EleHostCancel_Button");
            this.EleHostCancel_Button.Name = "EleHostCancel_Button";
            this.EleHostCancel_Button.Child = this.WpfCancel_Button;
            // 
            // EleHostOK_Button
            // 
            resources.ApplyResources(this.EleHostOK_Button, "EleHostOK_Button");
            this.EleHostOK_Button.Name = "EleHostOK_Button";
            this.EleHostOK_Button.Child = this.WpfOK_Button;
            // 
            // Devicedlg
            // 
            this.AcceptButton = this.OK_Button;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(220)))));
            this.CancelButton = this.Cancel_Button;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.EleHostOK_Button);
            this.Controls.Add(this.EleHostCancel_Button);
            this.Controls.Add(this.EleHostBtn_editDeviceInfo);
            this.Controls.Add(this.MainPanel);
            this.Controls.Add(this.Cancel_Button);
            this.Controls.Add(this.OK_Button);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Devicedlg";
            this.ShowInTaskbar = false;
            this.MainPanel.ResumeLayout(false);
            this.MainPanel.PerformLayout();
            this.ResumeLayout(false);

		}
        private Button OK_Button;
        private Button Cancel_Button;
        private WPFUserControl.WpfOkCancelButton WpfOK_Button;
        private WPFUserControl.WpfOkCancelButton WpfCancel_Button;
        private ListView listview_DeviceInfo;
        private ColumnHeader ColumnHeader1;
        private ColumnHeader ColumnHeader2;
        private ColumnHeader ColumnHeader3;
        private ColumnHeader ColumnHeader4;
        private Label Label1;
        private ColumnHeader ColumnHeader5;
        private WPFUserControl.WpfCurveButton btn_editDeviceInfo;
        private ColumnHeader ColumnHeader6;
        private Panel MainPanel;
        private System.Windows.Forms.Integration.ElementHost EleHostBtn_editDeviceInfo;
        private System.Windows.Forms.Integration.ElementHost EleHostCancel_Button;
        private System.Windows.Forms.Integration.ElementHost EleHostOK_Button;
    }
}
