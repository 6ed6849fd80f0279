using System.Windows.Forms;
using System.Diagnostics;

namespace itpak
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class AddTaskDlg : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button OK_Button;
        private System.Windows.Forms.Button Cancel_Button;
        private itpak.WPFUserControl.WpfOkCancelButton WpfOK_Button;
        private itpak.WPFUserControl.WpfOkCancelButton WpfCancel_Button;
        private System.Windows.Forms.Panel panel_ExcelTask;
        private System.Windows.Forms.Label label_SheetName;
        private System.Windows.Forms.Label label_MasterBookName;
        private System.Windows.Forms.Button button_ExcelFileRef;
        private System.Windows.Forms.TextBox textbox_MasterBookName;
        private System.Windows.Forms.TextBox textbox_CellRangeEnd;
        private System.Windows.Forms.TextBox textbox_CellRangeStart;
        private System.Windows.Forms.Label label_CellRange;
        private System.Windows.Forms.Label label_XlDirection;
        private System.Windows.Forms.Label label_CellRangeEnd;
        private System.Windows.Forms.Label label_CellRangeStart;
        private ExComboBox combobox_XLDirection;
        private itpak.Solronix.ExGroupBox groupbox_XLFileSetting;
        private System.Windows.Forms.Label label_CellOffset;
        private itpak.Solronix.ExGroupBox groupbox_XLDeviceSetting;
        private System.Windows.Forms.ListView listview_XLDevices;
        private System.Windows.Forms.Button button_XLDeviceDelete;
        private System.Windows.Forms.Button button_XLDeviceAdd;
        private System.Windows.Forms.Panel panel_KeyEmuTask;
        private itpak.Solronix.ExGroupBox groupbox_KeyEmuSetting;
        private ExComboBox combobox_KeyEmuDataFormat;
        private System.Windows.Forms.Label label_KeyEmuDataFormat;
        private ExComboBox combobox_KeyEmuControlCode;
        private System.Windows.Forms.Label label_KeyEmuControlCode;
        private System.Windows.Forms.Label label_DataFormatDetail;
        private System.Windows.Forms.Label label_TaskName;
        private System.Windows.Forms.TextBox textbox_TaskName;
        private itpak.Solronix.ExGroupBox groupbox_Assign;
        private System.Windows.Forms.RadioButton radiobutton_AssignRow;
        private System.Windows.Forms.RadioButton radiobutton_NoAssign;
        private System.Windows.Forms.ColumnHeader ColumnHeader1;
        private System.Windows.Forms.ColumnHeader ColumnHeader2;
        private System.Windows.Forms.ColumnHeader ColumnHeader3;
        private System.Windows.Forms.Panel panel_IndiVidualTask;
        private itpak.Solronix.ExGroupBox groupbox_IndividualDeviceSetting;
        private System.Windows.Forms.Button button_IndividualDeviceDelete;
        private System.Windows.Forms.Button button_IndividualDeviceAdd;
        private System.Windows.Forms.ListView listview_IndividualDevice;
        private System.Windows.Forms.ColumnHeader ColumnHeader4;
        private System.Windows.Forms.ColumnHeader ColumnHeader5;
        private System.Windows.Forms.ColumnHeader ColumnHeader6;
        private System.Windows.Forms.ColumnHeader ColumnHeader7;
        private System.Windows.Forms.ColumnHeader ColumnHeader8;
        private System.Windows.Forms.ColumnHeader ColumnHeader12;
        private System.Windows.Forms.ListView listview_IndividualFSW;
        private System.Windows.Forms.ColumnHeader ColumnHeader9;
        private System.Windows.Forms.ColumnHeader ColumnHeader10;
        private System.Windows.Forms.ColumnHeader ColumnHeader11;
        private ExComboBox comboBox_TaskType;
        private System.Windows.Forms.Label label_Recipetype;
        private itpak.Solronix.ExGroupBox groupbox_KeyEmuDevices;
        private System.Windows.Forms.Button button_KeyEmuDeviceDelete;
        private System.Windows.Forms.Button button_KeyEmuDeviceAdd;
        private System.Windows.Forms.ListView listview_KeyEmuDevices;
        private System.Windows.Forms.ColumnHeader ColumnHeader13;
        private System.Windows.Forms.ColumnHeader ColumnHeader15;
        private itpak.Solronix.ExGroupBox groupbox_FSWSetting;
        private System.Windows.Forms.Button button_XLDeviceFSWDelete;
        private System.Windows.Forms.ListView listview_XLFSW;
        private System.Windows.Forms.ColumnHeader ColumnHeader16;
        private System.Windows.Forms.ColumnHeader ColumnHeader17;
        private System.Windows.Forms.ColumnHeader ColumnHeader18;
        private itpak.Solronix.ExGroupBox groupbox_FSWSetting_KeyEmu;
        private System.Windows.Forms.ListView listview_KeyEmuFSW;
        private System.Windows.Forms.ColumnHeader ColumnHeader19;
        private System.Windows.Forms.ColumnHeader ColumnHeader20;
        private System.Windows.Forms.ColumnHeader ColumnHeader21;
        private System.Windows.Forms.Button button_KeyEmuDeviceFSWDelete;
        private ExComboBox combobox_SheetName;
        private itpak.WPFUserControl.WpfCurveButton button_SelectCellRange;
        private System.Windows.Forms.RadioButton radiobutton_AssignColumn;
        private System.Windows.Forms.NumericUpDown NumericUpDown_CellOffset;
        private System.Windows.Forms.Label label_VFKeyDataQuery;
        private System.Windows.Forms.Label label_VFKeyDataSkip;
        private System.Windows.Forms.Label label_VFKeyDataCancel;
        private ExComboBox combobox_VFKey_Skip;
        private ExComboBox combobox_VFKey_Cancel;
        private ExComboBox combobox_VFKey_Query;
        private System.Windows.Forms.GroupBox groupbox_VFKey_Keyemu;
        private ExComboBox combobox_VFKey_Query_KeyEmu;
        private System.Windows.Forms.Label label_VFKeyDataQuery_Keyemu;
        private System.Windows.Forms.Button button_XLDeviceFSWEdit;
        private System.Windows.Forms.Button button_XLDeviceEdit;
        private System.Windows.Forms.Button button_KeyEmuDeviceFSWEdit;
        private System.Windows.Forms.Button button_KeyEmuDeviceEdit;
        private System.Windows.Forms.Button button_IndividualDeviceEdit;
        private itpak.Solronix.ExGroupBox groupbox_VFKey;
        private System.Windows.Forms.Button button_XLDeviceFSWAdd;
        private System.Windows.Forms.Button button_KeyEmuDeviceFSWAdd;
        private System.Windows.Forms.CheckBox CheckBox_DateTimeEnable;
        private ExComboBox ComboBox_DateTimeType;
        private System.Windows.Forms.Label label_DateTimeSeparator;
        private ExComboBox combobox_DateTimeSeparator;
        private itpak.Solronix.ExGroupBox GroupBox1;
        private System.Windows.Forms.Integration.ElementHost EleHostButton_SelectCellRange;
        private System.Windows.Forms.Integration.ElementHost EleHostOK_Button;
        private System.Windows.Forms.Integration.ElementHost EleCancel_Button;
        private System.Windows.Forms.Label label_IndividualFSW;
        private System.Windows.Forms.ListView listview_XLMesures;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.ColumnHeader columnHeader22;
        private System.Windows.Forms.ColumnHeader columnHeader23;
        private System.Windows.Forms.ColumnHeader columnHeader24;
        private System.Windows.Forms.Label lbMeaseure;
        private System.Windows.Forms.Label lbInputTool;
        private System.Windows.Forms.Label lbMeaseureKey;
        private System.Windows.Forms.Label lbInputToolKey;
        private System.Windows.Forms.ListView listview_KeyMesures;
        private System.Windows.Forms.ColumnHeader columnHeader25;
        private System.Windows.Forms.ColumnHeader columnHeader26;
        private System.Windows.Forms.ColumnHeader columnHeader27;
        private System.Windows.Forms.ColumnHeader columnHeader28;
        private System.Windows.Forms.ListView listview_IndiviMesures;
        private System.Windows.Forms.ColumnHeader columnHeader29;
        private System.Windows.Forms.ColumnHeader columnHeader30;
        private System.Windows.Forms.ColumnHeader columnHeader31;
        private System.Windows.Forms.ColumnHeader columnHeader32;
        private System.Windows.Forms.Label lbMeaseureIndivi;
        private System.Windows.Forms.Label lbInputToolIndivi;

        private int m_nTaskType;
        private int m_nXLDirection;
        private int m_nDataAssign;
        private int m_nDialogMode;
        private int m_nEditTaskIndex;
        private int m_nExcelExistState;
        private string m_preXLBookName;
        private string m_preXLSheetName;
        private bool[] m_nVFKeyUsed;
        private bool m_bReplaceDeviceListEnable;
        private itpak.Solronix.AddTaskHelper m_addTaskHelper;

        // Form overrides dispose to clean up the component list.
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
    }
}
