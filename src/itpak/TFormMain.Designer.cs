using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace itpak
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class TFormMain : System.Windows.Forms.Form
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

        // The main form holds WinForms controls only: their texts are set from ResourceModule in
        // UpdateViewResourceString, so no layout resources are read here.
        // Menus. FormMainHelper.MenuStrip_MouseLeave reads Items[0] as the data input menu and
        // Items[1] as the setup menu, so the strip holds these two in this order.
        public System.Windows.Forms.MenuStrip MenuStrip1;
        public System.Windows.Forms.ToolStripMenuItem DataIFProcessStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AddProcedureStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem EditProcedureStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DeleteProcedureStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator DataIFSeparator1;
        private System.Windows.Forms.ToolStripMenuItem StartDaqToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator DataIFSeparator2;
        private System.Windows.Forms.ToolStripMenuItem ExportDataFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ExportExcelFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ExportTextFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SetupStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DeviceInfoStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem OptionStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator SetupSeparator1;
        private System.Windows.Forms.ToolStripMenuItem VersionInfoToolStripMenuItem;

        // Tool bars: the project file menu and the command buttons; the project description.
        private System.Windows.Forms.ToolStrip ToolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton FileToolStripDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem NewProjectStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem OpenProjectStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SaveProjectStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SaveAsProjectStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator FileSeparator1;
        private System.Windows.Forms.ToolStripMenuItem RecentProjectStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator FileSeparator2;
        private System.Windows.Forms.ToolStripMenuItem ExitStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator ToolSeparator1;
        private System.Windows.Forms.ToolStripButton NewToolStripButton;
        private System.Windows.Forms.ToolStripButton OpenToolStripButton;
        private System.Windows.Forms.ToolStripButton SaveToolStripButton;
        private System.Windows.Forms.ToolStripButton SaveAsToolStripButton;
        private System.Windows.Forms.ToolStripSeparator ToolSeparator2;
        private System.Windows.Forms.ToolStripButton AddProcedureToolStripButton;
        private System.Windows.Forms.ToolStripButton EditProcedureToolStripButton;
        private System.Windows.Forms.ToolStripButton DeleteProcedureToolStripButton;
        private System.Windows.Forms.ToolStripButton RunProjectToolStripButton;
        private System.Windows.Forms.ToolStripSeparator ToolSeparator3;
        private System.Windows.Forms.ToolStripButton ExportExcelFileToolStripButton;
        private System.Windows.Forms.ToolStripButton ExportTextFileToolStripButton;
        private System.Windows.Forms.ToolStrip ToolStrip2;
        private System.Windows.Forms.ToolStripLabel tsLabel_Description;
        public System.Windows.Forms.ToolStripTextBox tsTextBox_Description;

        // Body: how the data are put in, the task list and the devices of the selected task.
        private System.Windows.Forms.Panel MainPanel;
        private System.Windows.Forms.GroupBox groupbox_DataIFAction;
        public System.Windows.Forms.RadioButton radiobutton_ExcelInputProcess;
        private System.Windows.Forms.RadioButton radiobutton_KeyEmuInputProcess;
        private System.Windows.Forms.Label label_TaskList;
        private System.Windows.Forms.ListView listview_Task;
        private System.Windows.Forms.ColumnHeader ColumnHeader_TaskName;
        private System.Windows.Forms.ColumnHeader ColumnHeader_TaskType;
        private System.Windows.Forms.Label label_DeviceLinkInfo;
        private System.Windows.Forms.ListView listview_DeviceLinkInfo;
        private System.Windows.Forms.ColumnHeader ColumnHeader_DeviceNo;
        private System.Windows.Forms.ColumnHeader ColumnHeader_ComPort;
        private System.Windows.Forms.ColumnHeader ColumnHeader_Assign;

        // Status bar: the project file name.
        private System.Windows.Forms.StatusStrip StatusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tsStatusLabel_ProjectFile;

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MenuStrip1 = new System.Windows.Forms.MenuStrip();
            this.DataIFProcessStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddProcedureStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EditProcedureStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteProcedureStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DataIFSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.StartDaqToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DataIFSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ExportDataFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExportExcelFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExportTextFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SetupStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeviceInfoStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OptionStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SetupSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.VersionInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
            this.FileToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.NewProjectStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenProjectStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveProjectStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveAsProjectStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FileSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.RecentProjectStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FileSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ExitStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.NewToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.OpenToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.SaveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.SaveAsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ToolSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.AddProcedureToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.EditProcedureToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.DeleteProcedureToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.RunProjectToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ToolSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ExportExcelFileToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ExportTextFileToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ToolStrip2 = new System.Windows.Forms.ToolStrip();
            this.tsLabel_Description = new System.Windows.Forms.ToolStripLabel();
            this.tsTextBox_Description = new System.Windows.Forms.ToolStripTextBox();
            this.MainPanel = new System.Windows.Forms.Panel();
            this.groupbox_DataIFAction = new System.Windows.Forms.GroupBox();
            this.radiobutton_ExcelInputProcess = new System.Windows.Forms.RadioButton();
            this.radiobutton_KeyEmuInputProcess = new System.Windows.Forms.RadioButton();
            this.label_TaskList = new System.Windows.Forms.Label();
            this.listview_Task = new System.Windows.Forms.ListView();
            this.ColumnHeader_TaskName = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeader_TaskType = new System.Windows.Forms.ColumnHeader();
            this.label_DeviceLinkInfo = new System.Windows.Forms.Label();
            this.listview_DeviceLinkInfo = new System.Windows.Forms.ListView();
            this.ColumnHeader_DeviceNo = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeader_ComPort = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeader_Assign = new System.Windows.Forms.ColumnHeader();
            this.StatusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsStatusLabel_ProjectFile = new System.Windows.Forms.ToolStripStatusLabel();
            this.MenuStrip1.SuspendLayout();
            this.ToolStrip1.SuspendLayout();
            this.ToolStrip2.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.groupbox_DataIFAction.SuspendLayout();
            this.StatusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // MenuStrip1
            // 
            this.MenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DataIFProcessStripMenuItem,
            this.SetupStripMenuItem});
            this.MenuStrip1.Location = new System.Drawing.Point(0, 0);
            this.MenuStrip1.Name = "MenuStrip1";
            this.MenuStrip1.Size = new System.Drawing.Size(900, 24);
            this.MenuStrip1.TabIndex = 0;
            // 
            // DataIFProcessStripMenuItem
            // 
            this.DataIFProcessStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddProcedureStripMenuItem,
            this.EditProcedureStripMenuItem,
            this.DeleteProcedureStripMenuItem,
            this.DataIFSeparator1,
            this.StartDaqToolStripMenuItem,
            this.DataIFSeparator2,
            this.ExportDataFileToolStripMenuItem});
            this.DataIFProcessStripMenuItem.Name = "DataIFProcessStripMenuItem";
            this.AddProcedureStripMenuItem.Name = "AddProcedureStripMenuItem";
            this.EditProcedureStripMenuItem.Name = "EditProcedureStripMenuItem";
            this.DeleteProcedureStripMenuItem.Name = "DeleteProcedureStripMenuItem";
            this.DataIFSeparator1.Name = "DataIFSeparator1";
            this.StartDaqToolStripMenuItem.Name = "StartDaqToolStripMenuItem";
            this.DataIFSeparator2.Name = "DataIFSeparator2";
            this.ExportDataFileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ExportExcelFileToolStripMenuItem,
            this.ExportTextFileToolStripMenuItem});
            this.ExportDataFileToolStripMenuItem.Name = "ExportDataFileToolStripMenuItem";
            this.ExportExcelFileToolStripMenuItem.Name = "ExportExcelFileToolStripMenuItem";
            this.ExportTextFileToolStripMenuItem.Name = "ExportTextFileToolStripMenuItem";
            // 
            // SetupStripMenuItem
            // 
            this.SetupStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DeviceInfoStripMenuItem,
            this.OptionStripMenuItem,
            this.SetupSeparator1,
            this.VersionInfoToolStripMenuItem});
            this.SetupStripMenuItem.Name = "SetupStripMenuItem";
            this.DeviceInfoStripMenuItem.Name = "DeviceInfoStripMenuItem";
            this.OptionStripMenuItem.Name = "OptionStripMenuItem";
            this.SetupSeparator1.Name = "SetupSeparator1";
            this.VersionInfoToolStripMenuItem.Name = "VersionInfoToolStripMenuItem";
            // 
            // ToolStrip1
            // 
            this.ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileToolStripDropDownButton,
            this.ToolSeparator1,
            this.NewToolStripButton,
            this.OpenToolStripButton,
            this.SaveToolStripButton,
            this.SaveAsToolStripButton,
            this.ToolSeparator2,
            this.AddProcedureToolStripButton,
            this.EditProcedureToolStripButton,
            this.DeleteProcedureToolStripButton,
            this.RunProjectToolStripButton,
            this.ToolSeparator3,
            this.ExportExcelFileToolStripButton,
            this.ExportTextFileToolStripButton});
            this.ToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolStrip1.Location = new System.Drawing.Point(0, 24);
            this.ToolStrip1.Name = "ToolStrip1";
            this.ToolStrip1.Size = new System.Drawing.Size(900, 25);
            this.ToolStrip1.TabIndex = 1;
            // 
            // FileToolStripDropDownButton
            // 
            this.FileToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.FileToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NewProjectStripMenuItem,
            this.OpenProjectStripMenuItem,
            this.SaveProjectStripMenuItem,
            this.SaveAsProjectStripMenuItem,
            this.FileSeparator1,
            this.RecentProjectStripMenuItem,
            this.FileSeparator2,
            this.ExitStripMenuItem});
            this.FileToolStripDropDownButton.Name = "FileToolStripDropDownButton";
            this.NewProjectStripMenuItem.Name = "NewProjectStripMenuItem";
            this.OpenProjectStripMenuItem.Name = "OpenProjectStripMenuItem";
            this.SaveProjectStripMenuItem.Name = "SaveProjectStripMenuItem";
            this.SaveAsProjectStripMenuItem.Name = "SaveAsProjectStripMenuItem";
            this.FileSeparator1.Name = "FileSeparator1";
            this.RecentProjectStripMenuItem.Name = "RecentProjectStripMenuItem";
            this.FileSeparator2.Name = "FileSeparator2";
            this.ExitStripMenuItem.Name = "ExitStripMenuItem";
            this.ToolSeparator1.Name = "ToolSeparator1";
            this.NewToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.NewToolStripButton.Name = "NewToolStripButton";
            this.OpenToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.OpenToolStripButton.Name = "OpenToolStripButton";
            this.SaveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.SaveToolStripButton.Name = "SaveToolStripButton";
            this.SaveAsToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.SaveAsToolStripButton.Name = "SaveAsToolStripButton";
            this.ToolSeparator2.Name = "ToolSeparator2";
            this.AddProcedureToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.AddProcedureToolStripButton.Name = "AddProcedureToolStripButton";
            this.EditProcedureToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.EditProcedureToolStripButton.Name = "EditProcedureToolStripButton";
            this.DeleteProcedureToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.DeleteProcedureToolStripButton.Name = "DeleteProcedureToolStripButton";
            this.RunProjectToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.RunProjectToolStripButton.Name = "RunProjectToolStripButton";
            this.ToolSeparator3.Name = "ToolSeparator3";
            this.ExportExcelFileToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ExportExcelFileToolStripButton.Name = "ExportExcelFileToolStripButton";
            this.ExportTextFileToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ExportTextFileToolStripButton.Name = "ExportTextFileToolStripButton";
            // 
            // ToolStrip2
            // 
            this.ToolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLabel_Description,
            this.tsTextBox_Description});
            this.ToolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolStrip2.Location = new System.Drawing.Point(0, 49);
            this.ToolStrip2.Name = "ToolStrip2";
            this.ToolStrip2.Size = new System.Drawing.Size(900, 25);
            this.ToolStrip2.TabIndex = 2;
            this.tsLabel_Description.Name = "tsLabel_Description";
            // 
            // tsTextBox_Description
            // 
            // The project comment is read back through a 101-character buffer (DESCRIPTION_LENGTH).
            this.tsTextBox_Description.MaxLength = CommonModule.DESCRIPTION_LENGTH - 1;
            this.tsTextBox_Description.Name = "tsTextBox_Description";
            this.tsTextBox_Description.Size = new System.Drawing.Size(500, 25);
            // 
            // MainPanel
            // 
            this.MainPanel.BackColor = System.Drawing.SystemColors.Window;
            this.MainPanel.Controls.Add(this.groupbox_DataIFAction);
            this.MainPanel.Controls.Add(this.label_TaskList);
            this.MainPanel.Controls.Add(this.listview_Task);
            this.MainPanel.Controls.Add(this.label_DeviceLinkInfo);
            this.MainPanel.Controls.Add(this.listview_DeviceLinkInfo);
            this.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPanel.Location = new System.Drawing.Point(0, 74);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(900, 424);
            this.MainPanel.TabIndex = 3;
            // 
            // groupbox_DataIFAction
            // 
            this.groupbox_DataIFAction.Controls.Add(this.radiobutton_ExcelInputProcess);
            this.groupbox_DataIFAction.Controls.Add(this.radiobutton_KeyEmuInputProcess);
            this.groupbox_DataIFAction.Location = new System.Drawing.Point(12, 8);
            this.groupbox_DataIFAction.Name = "groupbox_DataIFAction";
            this.groupbox_DataIFAction.Size = new System.Drawing.Size(420, 48);
            this.groupbox_DataIFAction.TabIndex = 0;
            this.groupbox_DataIFAction.TabStop = false;
            // 
            // radiobutton_ExcelInputProcess
            // 
            this.radiobutton_ExcelInputProcess.Location = new System.Drawing.Point(16, 18);
            this.radiobutton_ExcelInputProcess.Name = "radiobutton_ExcelInputProcess";
            this.radiobutton_ExcelInputProcess.Size = new System.Drawing.Size(190, 22);
            this.radiobutton_ExcelInputProcess.TabIndex = 0;
            this.radiobutton_ExcelInputProcess.TabStop = true;
            this.radiobutton_ExcelInputProcess.UseVisualStyleBackColor = true;
            // 
            // radiobutton_KeyEmuInputProcess
            // 
            this.radiobutton_KeyEmuInputProcess.Location = new System.Drawing.Point(214, 18);
            this.radiobutton_KeyEmuInputProcess.Name = "radiobutton_KeyEmuInputProcess";
            this.radiobutton_KeyEmuInputProcess.Size = new System.Drawing.Size(190, 22);
            this.radiobutton_KeyEmuInputProcess.TabIndex = 1;
            this.radiobutton_KeyEmuInputProcess.UseVisualStyleBackColor = true;
            // 
            // label_TaskList
            // 
            this.label_TaskList.AutoSize = true;
            this.label_TaskList.Location = new System.Drawing.Point(12, 66);
            this.label_TaskList.Name = "label_TaskList";
            this.label_TaskList.TabIndex = 1;
            // 
            // listview_Task
            // 
            this.listview_Task.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listview_Task.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnHeader_TaskName,
            this.ColumnHeader_TaskType});
            this.listview_Task.FullRowSelect = true;
            this.listview_Task.HideSelection = false;
            this.listview_Task.Location = new System.Drawing.Point(12, 86);
            this.listview_Task.MultiSelect = false;
            this.listview_Task.Name = "listview_Task";
            this.listview_Task.Size = new System.Drawing.Size(420, 326);
            this.listview_Task.TabIndex = 2;
            this.listview_Task.UseCompatibleStateImageBehavior = false;
            this.listview_Task.View = System.Windows.Forms.View.Details;
            this.ColumnHeader_TaskName.Width = 260;
            this.ColumnHeader_TaskType.Width = 140;
            // 
            // label_DeviceLinkInfo
            // 
            this.label_DeviceLinkInfo.AutoSize = true;
            this.label_DeviceLinkInfo.Location = new System.Drawing.Point(444, 66);
            this.label_DeviceLinkInfo.Name = "label_DeviceLinkInfo";
            this.label_DeviceLinkInfo.TabIndex = 3;
            // 
            // listview_DeviceLinkInfo
            // 
            this.listview_DeviceLinkInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listview_DeviceLinkInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnHeader_DeviceNo,
            this.ColumnHeader_ComPort,
            this.ColumnHeader_Assign});
            this.listview_DeviceLinkInfo.FullRowSelect = true;
            this.listview_DeviceLinkInfo.Location = new System.Drawing.Point(444, 86);
            this.listview_DeviceLinkInfo.MultiSelect = false;
            this.listview_DeviceLinkInfo.Name = "listview_DeviceLinkInfo";
            this.listview_DeviceLinkInfo.Size = new System.Drawing.Size(444, 326);
            this.listview_DeviceLinkInfo.TabIndex = 4;
            this.listview_DeviceLinkInfo.UseCompatibleStateImageBehavior = false;
            this.listview_DeviceLinkInfo.View = System.Windows.Forms.View.Details;
            this.ColumnHeader_DeviceNo.Width = 160;
            this.ColumnHeader_ComPort.Width = 100;
            this.ColumnHeader_Assign.Width = 160;
            // 
            // StatusStrip1
            // 
            this.StatusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsStatusLabel_ProjectFile});
            this.StatusStrip1.Location = new System.Drawing.Point(0, 498);
            this.StatusStrip1.Name = "StatusStrip1";
            this.StatusStrip1.Size = new System.Drawing.Size(900, 22);
            this.StatusStrip1.TabIndex = 4;
            this.tsStatusLabel_ProjectFile.Name = "tsStatusLabel_ProjectFile";
            this.tsStatusLabel_ProjectFile.Spring = true;
            this.tsStatusLabel_ProjectFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TFormMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(900, 520);
            // The fill panel comes first: docking lays out the strips added after it before it.
            this.Controls.Add(this.MainPanel);
            this.Controls.Add(this.StatusStrip1);
            this.Controls.Add(this.ToolStrip2);
            this.Controls.Add(this.ToolStrip1);
            this.Controls.Add(this.MenuStrip1);
            this.MainMenuStrip = this.MenuStrip1;
            this.MinimumSize = new System.Drawing.Size(760, 400);
            this.Name = "TFormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.MenuStrip1.ResumeLayout(false);
            this.MenuStrip1.PerformLayout();
            this.ToolStrip1.ResumeLayout(false);
            this.ToolStrip1.PerformLayout();
            this.ToolStrip2.ResumeLayout(false);
            this.ToolStrip2.PerformLayout();
            this.MainPanel.ResumeLayout(false);
            this.MainPanel.PerformLayout();
            this.groupbox_DataIFAction.ResumeLayout(false);
            this.StatusStrip1.ResumeLayout(false);
            this.StatusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
