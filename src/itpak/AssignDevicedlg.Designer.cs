using itpak.Solronix;
using itpak.WPFUserControl;
namespace itpak
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated]
    public partial class AssignDevicedlg : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button OK_Button;
        private System.Windows.Forms.Button Cancel_Button;
        private WpfOkCancelButton WpfOK_Button;
        private WpfOkCancelButton WpfCancel_Button;
        private ExComboBox combobox_DeviceList;
        private System.Windows.Forms.Label label_DataAssign;
        private System.Windows.Forms.TextBox textbox_AssignStart;
        private System.Windows.Forms.TextBox textbox_AssignEnd;
        private System.Windows.Forms.Label Label1;
        private ExGroupBox groupbox_ExcelCellSetting;
        private WpfCurveButton button_CellRangeSelect;
        private ExGroupBox groupbox_DeviceSetting;
        private System.Windows.Forms.ListView listview_FSWInputFunction;
        private System.Windows.Forms.ColumnHeader ColumnHeader1;
        private System.Windows.Forms.ColumnHeader ColumnHeader2;
        private System.Windows.Forms.Button button_AddFSWInput;
        private System.Windows.Forms.Button button_DeleteFSWInput;
        private System.Windows.Forms.Label label_DeviceList;
        private ExGroupBox groupbox_SelectedDeviceInfo;
        private System.Windows.Forms.Label label_COMPort;
        private System.Windows.Forms.Label label_COMPortRes;
        private System.Windows.Forms.Label label_Type;
        private System.Windows.Forms.Label label_TypeRes;
        private System.Windows.Forms.Label label_SerialNo;
        private System.Windows.Forms.Label label_SerialNoRes;
        private System.Windows.Forms.ColumnHeader ColumnHeader3;
        private System.Windows.Forms.Button button_EditFSWInput;
        private System.Windows.Forms.Panel Panel1;
        private System.Windows.Forms.RadioButton radiobutton_String;
        private System.Windows.Forms.RadioButton radiobutton_Data;
        private ExComboBox comboBox_UWaveTChannelList;
        private System.Windows.Forms.Label label_UWaveTDeviceID;
        private System.Windows.Forms.Label Label_Channel;
        private ExComboBox combobox_DateTimeDevice;
        private System.Windows.Forms.Label label_DateTimeDevice;
        private System.Windows.Forms.RadioButton radiobutton_DateTime;
        private System.Windows.Forms.Integration.ElementHost EleHostButton_CellRangeSelect;
        private System.Windows.Forms.Integration.ElementHost EleHostOK_Button;
        private System.Windows.Forms.Integration.ElementHost EleHostCancek_Button;
        private System.Windows.Forms.Label LineLabel;
        private System.Windows.Forms.Label LineLabal2;
        private System.Windows.Forms.Label label_CodeNo;
        private System.Windows.Forms.Label label_CodeNoRes;
        private System.Windows.Forms.Label label_Model;
        private System.Windows.Forms.Label label_ModelRes;
        private System.Windows.Forms.Label label_KikiSerialNo;
        private System.Windows.Forms.Label label_KikiSerialNoRes;
        private System.Windows.Forms.Panel PanalLeft;
        private System.Windows.Forms.RadioButton radio_peekreset;
        private System.Windows.Forms.RadioButton radio_preset;
        private System.Windows.Forms.RadioButton radio_zeroset;
        private System.Windows.Forms.CheckBox checkbox_EnableSet;
        private System.Windows.Forms.Label LineLabel3;
        public System.Windows.Forms.Label label_unit2;
        public System.Windows.Forms.TextBox textBox_kousaUp;
        private System.Windows.Forms.Label label_kousaUp;
        public System.Windows.Forms.Label label_unit3;
        public System.Windows.Forms.TextBox textBox_kousaDn;
        private System.Windows.Forms.Label label_kousaDn;
        public System.Windows.Forms.Label label_unit;
        public System.Windows.Forms.TextBox textBox_preset;
        private System.Windows.Forms.Label label_preset;
        private System.Windows.Forms.Panel PanalItnInfo;
        private System.Windows.Forms.Label label_ItnTitle;
        private System.Windows.Forms.Panel PanalSTInfo;
        private System.Windows.Forms.Label label_KikiTitle;
        private bool m_bITNEnable;
        private bool m_bFSWEnable;
        private bool m_bDataEdit;
        private int m_nDataEditIndex;
        private int m_nTaskType;
        private int m_nDataAssign;
        private string m_sCellRange;
        private int m_nDataDeviceType;
        private string m_strCurBookName;
        private string m_strCurkSheetName;
        private int m_nUWaveTDriveMode;
        private bool m_bCheckUWaveT;
        private int m_groupbox_DeviceSettingTop;
        private int m_groupbox_DeviceSettingHeight;
        private int m_groupbox_SelectedDeviceInfoTop;
        private int m_ok_ButtonTop;
        private int m_cancel_ButtonTop;
        private int m_height;
        private int m_groupbox_ExcelCellSettingHeight;
        private int m_top;
        private int m_LineLabelTop;
        private int m_PanelKikiTop;
        private int m_PanelLeftHeight;
        private int m_LineLabal2Top;
        private AddTaskHelper m_addTaskHelper;
        private bool m_devChange;
        private string m_userMngNo;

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
