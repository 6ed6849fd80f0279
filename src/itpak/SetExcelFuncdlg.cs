/*
 * Lets the user pick one connected, not-yet-assigned device and one function for it, then stores
 * that pairing in a shared CommonModule list chosen by CommonModule.m_nTaskProcess: m_XLFSWInfo
 * when it is 0 and m_KeyEmuFSWInfo when it is 1. A caller sets add or edit mode through
 * SetExcelFuncEditMode before the form is shown. Load then clears the local device list, and Shown
 * rebuilds both combo boxes from CommonModule.m_sFSWComPortArray. On OK the chosen device is
 * flagged Used in the shared port array, and the record is appended or replaced in place. Hosted
 * WPF buttons mirror the WinForms OK and Cancel buttons, and their focus callbacks move the
 * highlight between them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;

namespace itpak
{
    /// <summary>
    /// Fixed dialog whose AcceptButton and CancelButton are the WinForms OK and Cancel buttons, so
    /// Enter and Esc reach the same handlers as the WPF buttons.
    /// </summary>
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class SetExcelFuncdlg : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button OK_Button;
        private System.Windows.Forms.Button Cancel_Button;
        private WPFUserControl.WpfOkCancelButton WpfOK_Button;
        private WPFUserControl.WpfOkCancelButton WpfCancel_Button;
        private ExComboBox combobox_SelectFSW;
        private System.Windows.Forms.Label label_FSWFunction;
        private System.Windows.Forms.Label label_SelectFSW;
        private ExComboBox combobox_FSWFunction;
        private itpak.Solronix.ExGroupBox GroupBox1;
        private System.Windows.Forms.Label label_COMPort;
        private System.Windows.Forms.Label label_COMPortRes;
        private System.Windows.Forms.Label label_Type;
        private System.Windows.Forms.Label label_TypeRes;
        private System.Windows.Forms.Label label_SerialNo;
        private System.Windows.Forms.Label label_SerialNoRes;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Integration.ElementHost EleHostOK_Button;
        private System.Windows.Forms.Integration.ElementHost EleHostCancel_Button;

        /// <summary>
        /// True when the dialog edits the record at m_nDataEditIndex instead of adding one; set
        /// only through SetExcelFuncEditMode.
        /// </summary>
        private bool m_bDataEdit;
        /// <summary>
        /// Position of the edited record in m_XLFSWInfo or m_KeyEmuFSWInfo, depending on
        /// m_nTaskProcess; read only when m_bDataEdit is true.
        /// </summary>
        private int m_nDataEditIndex;
        /// <summary>
        /// Selected function as a raw combobox_FSWFunction position; in key emulation mode
        /// OK_Button_Click converts it with GetKeyEmuFuncSelIndexToSave before storing.
        /// </summary>
        private int m_nFSWFunctionType;
        /// <summary>
        /// Adds the Zero, Preset and Peekreset entries to the function list, and in key emulation
        /// mode decides whether the function combo can be used.
        /// </summary>
        private bool m_isTwoWay;

        /// <summary>
        /// Free devices in the order they were found; entry n describes combobox_SelectFSW item n.
        /// It is cleared only in Load, so the fill methods rely on Load having run first.
        /// </summary>
        private System.Collections.Generic.List<CommonModule.USBIT_DATA> m_fSWDeviceInfo = new System.Collections.Generic.List<CommonModule.USBIT_DATA>();

        /// <summary>
        /// Disposes the designer container, and the finally block still lets the base Form release
        /// its resources if that throws.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && this.components != null)
                {
                    this.components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Builds the controls, applies localized layout and text from the form's resources, and
        /// places the WPF OK/Cancel buttons inside ElementHost controls. The two designer items in
        /// combobox_SelectFSW are discarded later by Load and the fill methods.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetExcelFuncdlg));
            this.OK_Button = new System.Windows.Forms.Button();
            this.Cancel_Button = new System.Windows.Forms.Button();
            this.label_FSWFunction = new System.Windows.Forms.Label();
            this.label_SelectFSW = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.GroupBox1 = new itpak.Solronix.ExGroupBox();
            this.label_COMPort = new System.Windows.Forms.Label();
            this.label_COMPortRes = new System.Windows.Forms.Label();
            this.label_Type = new System.Windows.Forms.Label();
            this.label_TypeRes = new System.Windows.Forms.Label();
            this.label_SerialNo = new System.Windows.Forms.Label();
            this.label_SerialNoRes = new System.Windows.Forms.Label();
            this.combobox_SelectFSW = new ExComboBox();
            this.combobox_FSWFunction = new ExComboBox();
            this.EleHostCancel_Button = new System.Windows.Forms.Integration.ElementHost();
            this.WpfCancel_Button = new WPFUserControl.WpfOkCancelButton();
            this.EleHostOK_Button = new System.Windows.Forms.Integration.ElementHost();
            this.WpfOK_Button = new WPFUserControl.WpfOkCancelButton();
            this.panel1.SuspendLayout();
            this.GroupBox1.SuspendLayout();
            this.SuspendLayout();
            //
            // OK_Button
            //
            resources.ApplyResources(this.OK_Button, "OK_Button");
            this.OK_Button.Name = "OK_Button";
            //
            // Cancel_Button
            //
            this.Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.Cancel_Button, "Cancel_Button");
            this.Cancel_Button.Name = "Cancel_Button";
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
            // panel1
            //
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.label_SelectFSW);
            this.panel1.Controls.Add(this.GroupBox1);
            this.panel1.Controls.Add(this.combobox_SelectFSW);
            this.panel1.Controls.Add(this.label_FSWFunction);
            this.panel1.Controls.Add(this.combobox_FSWFunction);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            //
            // GroupBox1
            //
            this.GroupBox1.BorderColor = System.Drawing.Color.Transparent;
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
            this.label_COMPort.BackColor = System.Drawing.Color.FromArgb(238, 238, 239);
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
            this.label_Type.BackColor = System.Drawing.Color.FromArgb(238, 238, 239);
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
            this.label_SerialNo.BackColor = System.Drawing.Color.FromArgb(238, 238, 239);
            resources.ApplyResources(this.label_SerialNo, "label_SerialNo");
            this.label_SerialNo.Name = "label_SerialNo";
            //
            // label_SerialNoRes
            //
            resources.ApplyResources(this.label_SerialNoRes, "label_SerialNoRes");
            this.label_SerialNoRes.Name = "label_SerialNoRes";
            //
            // combobox_SelectFSW
            //
            this.combobox_SelectFSW.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combobox_SelectFSW.FormattingEnabled = true;
            this.combobox_SelectFSW.Items.AddRange(new object[] {
                resources.GetString("combobox_SelectFSW.Items"),
                resources.GetString("combobox_SelectFSW.Items1")});
            resources.ApplyResources(this.combobox_SelectFSW, "combobox_SelectFSW");
            this.combobox_SelectFSW.Name = "combobox_SelectFSW";
            //
            // combobox_FSWFunction
            //
            this.combobox_FSWFunction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combobox_FSWFunction.FormattingEnabled = true;
            resources.ApplyResources(this.combobox_FSWFunction, "combobox_FSWFunction");
            this.combobox_FSWFunction.Name = "combobox_FSWFunction";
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
            // SetExcelFuncdlg
            //
            this.AcceptButton = this.OK_Button;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(219, 219, 220);
            this.CancelButton = this.Cancel_Button;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.EleHostCancel_Button);
            this.Controls.Add(this.EleHostOK_Button);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.Cancel_Button);
            this.Controls.Add(this.OK_Button);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetExcelFuncdlg";
            this.ShowInTaskbar = false;
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Load and Shown are subscribed before InitializeComponent. The WinForms and WPF buttons
        /// then share the same click handlers, so either pair accepts or cancels in the same way.
        /// </summary>
        public SetExcelFuncdlg()
        {
            this.Load += new System.EventHandler(this.SetExcelFuncdlg_Load);
            this.Shown += new System.EventHandler(this.SetExcelFuncdlg_Shown);
            this.InitializeComponent();
            this.OK_Button.Click += new System.EventHandler(this.OK_Button_Click);
            this.Cancel_Button.Click += new System.EventHandler(this.Cancel_Button_Click);

            this.WpfOK_Button.g_clickDelegate = new WPFUserControl.WpfOkCancelButton.BtnDelegate(OK_Button_Click);
            this.WpfCancel_Button.g_clickDelegate = new WPFUserControl.WpfOkCancelButton.BtnDelegate(Cancel_Button_Click);
            // SetKeyName tags each WPF button; GetForcus and LostForcus compare the view model's
            // KeyName with "CANCEL" to tell the two apart.
            this.WpfOK_Button.g_getFocusDelgate = new WPFUserControl.WpfOkCancelButton.BtnDelegate(GetForcus);
            this.WpfOK_Button.g_getLostFocusDelgate = new WPFUserControl.WpfOkCancelButton.BtnDelegate(LostForcus);
            this.WpfOK_Button.SetKeyName("OK");
            this.WpfCancel_Button.g_getFocusDelgate = new WPFUserControl.WpfOkCancelButton.BtnDelegate(GetForcus);
            this.WpfCancel_Button.g_getLostFocusDelgate = new WPFUserControl.WpfOkCancelButton.BtnDelegate(LostForcus);
            this.WpfCancel_Button.SetKeyName("CANCEL");

            // These handlers are attached after InitializeComponent, so the designer's item setup
            // cannot invoke them.
            this.combobox_SelectFSW.SelectedIndexChanged += new System.EventHandler(this.combobox_SelectFSW_SelectedIndexChanged);
            this.combobox_FSWFunction.SelectedIndexChanged += new System.EventHandler(this.combobox_FSWFunction_SelectedIndexChanged);
        }

        /// <summary>
        /// Runs before Shown: empties the device combo and list so the fill starts from nothing,
        /// resets the function choice, and shows OK as the highlighted default.
        /// </summary>
        private void SetExcelFuncdlg_Load(object sender, System.EventArgs e)
        {
            combobox_SelectFSW.Items.Clear();
            this.m_fSWDeviceInfo.Clear();
            this.m_nFSWFunctionType = 0;
            this.SetOKCancelBtnColor(true, false);
        }

        private void SetExcelFuncdlg_Shown(object sender, System.EventArgs e)
        {
            // Refreshes the form's localized resources before the controls are filled;
            // UpdateViewResourceString later overwrites the captions.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetExcelFuncdlg));
            CommonModule.FormMain.UpdateControlCultureUI(this, resources);

            // SetExcelFuncEditMode must be called before the dialog is shown; otherwise
            // m_bDataEdit stays false and the dialog opens in add mode.
            if(this.m_bDataEdit)
            {
                this.EditDeviceSettingdlgControl();
            }
            else
            {
                InitDeviceSettingdlgControl();
            }

            // Update View next to property changing 
            this.UpdateViewResourceString();
            // Brings the dialog to the front once it is fully populated.
            this.Activate();
        }

        /// <summary>
        /// Add mode: lists every port entry that is enabled and not yet Used, then preselects the
        /// first device and the first function (Query).
        /// </summary>
        private void InitDeviceSettingdlgControl()
        {
            combobox_SelectFSW.Items.Clear();

            int i, loopTo, j;
            string str;
            int loopTo1;
            // UBound returns the inclusive last index of the first dimension, so the loop visits
            // every element of the shared array.
            loopTo = Information.UBound(CommonModule.m_sFSWComPortArray, 1);
            for (i = 0; i <= loopTo; i++)
            {
                // Entries already marked Used by another record are skipped, so one device cannot
                // be assigned twice.
                if (CommonModule.m_sFSWComPortArray[i].Enabled & !CommonModule.m_sFSWComPortArray[i].Used)
                {
                    CommonModule.USBIT_DATA fswDeviceData = new CommonModule.USBIT_DATA();
                    fswDeviceData.DeviceID = CommonModule.m_sFSWComPortArray[i].DeviceID;
                    fswDeviceData.SerialNo = CommonModule.m_sFSWComPortArray[i].SerialNo;
                    fswDeviceData.Type = CommonModule.m_sFSWComPortArray[i].Type;
                    fswDeviceData.ComPort = CommonModule.m_sFSWComPortArray[i].ComPort;
                    fswDeviceData.Enabled = CommonModule.m_sFSWComPortArray[i].Enabled;
                    this.m_fSWDeviceInfo.Add(fswDeviceData);
                }
            }

            // Combo item j is the DeviceID of m_fSWDeviceInfo[j]; every index lookup in this
            // dialog depends on this shared order.
            loopTo1 = this.m_fSWDeviceInfo.Count - 1;
            for (j = 0; j <= loopTo1; j++)
            {
                str = m_fSWDeviceInfo[j].DeviceID;
                combobox_SelectFSW.Items.Add(str);
            }

            // With no free device the combo stays empty and the value labels keep their text;
            // OK_Button_Click then returns early because SelectedIndex is -1.
            if (combobox_SelectFSW.Items.Count > 0)
            {
                combobox_SelectFSW.SelectedIndex = 0;
                this.label_SerialNo.Text = this.m_fSWDeviceInfo[0].SerialNo;
                this.label_Type.Text = this.m_fSWDeviceInfo[0].Type;
                this.label_COMPort.Text = this.m_fSWDeviceInfo[0].ComPort;
            }

            // SetFuncCombolist already selects index 0; the explicit assignments keep
            // m_nFSWFunctionType at 0 even if no change event fired.
            this.SetFuncCombolist();
            combobox_FSWFunction.SelectedIndex = 0;
            this.m_nFSWFunctionType = 0;

            // In mode 0 a function can always be chosen. In mode 1 a one-way device has only
            // Query, so the combo is locked. Other values leave the designer's enabled state.
            if (CommonModule.m_nTaskProcess == 0)
                combobox_FSWFunction.Enabled = true;
            else if(CommonModule.m_nTaskProcess == 1)
            {
                if(this.m_isTwoWay)
                    combobox_FSWFunction.Enabled = true;
                else
                    combobox_FSWFunction.Enabled = false;
            }
        }

        /// <summary>
        /// Edit mode: rebuilds the same free-device list, then selects the stored device and
        /// function of the record at m_nDataEditIndex, falling back to index 0 for either when the
        /// stored value no longer fits.
        /// </summary>
        private void EditDeviceSettingdlgControl()
        {
            combobox_SelectFSW.Items.Clear();

            int i, loopTo, j;
            string str;
            int loopTo1, deviceSelIndex;
            loopTo = Information.UBound(CommonModule.m_sFSWComPortArray, 1);
            for (i = 0; i <= loopTo; i++)
            {
                if (CommonModule.m_sFSWComPortArray[i].Enabled & !CommonModule.m_sFSWComPortArray[i].Used)
                {
                    CommonModule.USBIT_DATA fswDeviceData = new CommonModule.USBIT_DATA();
                    fswDeviceData.DeviceID = CommonModule.m_sFSWComPortArray[i].DeviceID;
                    fswDeviceData.SerialNo = CommonModule.m_sFSWComPortArray[i].SerialNo;
                    fswDeviceData.Type = CommonModule.m_sFSWComPortArray[i].Type;
                    fswDeviceData.ComPort = CommonModule.m_sFSWComPortArray[i].ComPort;
                    fswDeviceData.Enabled = CommonModule.m_sFSWComPortArray[i].Enabled;
                    this.m_fSWDeviceInfo.Add(fswDeviceData);
                }
            }

            loopTo1 = this.m_fSWDeviceInfo.Count - 1;
            for (j = 0; j <= loopTo1; j++)
            {
                str = m_fSWDeviceInfo[j].DeviceID;
                combobox_SelectFSW.Items.Add(str);
            }

            // With no free device, neither the stored record nor m_fSWDeviceInfo is indexed.
            if (combobox_SelectFSW.Items.Count > 0)
            {
                if(CommonModule.m_nTaskProcess == 0)
                {
                    // The edit button marks the stored device unused before this dialog opens, so
                    // the search returns -1 only when that device is not connected.
                    deviceSelIndex = this.combobox_SelectFSW.FindStringExact(CommonModule.m_XLFSWInfo[m_nDataEditIndex].FSWID);
                    // when device disconnected from PC
                    if(deviceSelIndex == -1)
                    {
                        // Example: the stored device is unplugged and the list is [A, B], so A is
                        // selected and OK would rebind the record to A.
                        deviceSelIndex = 0;
                    }

                    combobox_SelectFSW.SelectedIndex = deviceSelIndex;
                    this.label_SerialNo.Text = this.m_fSWDeviceInfo[deviceSelIndex].SerialNo;
                    this.label_Type.Text = this.m_fSWDeviceInfo[deviceSelIndex].Type;
                    this.label_COMPort.Text = this.m_fSWDeviceInfo[deviceSelIndex].ComPort;
                }
                else if (CommonModule.m_nTaskProcess == 1)
                {
                    // Same lookup in the key emulation list; FindStringExact matches the whole
                    // item text, ignoring case.
                    deviceSelIndex = this.combobox_SelectFSW.FindStringExact(CommonModule.m_KeyEmuFSWInfo[m_nDataEditIndex].FSWID);
                    // when device disconnected from PC
                    if (deviceSelIndex == -1)
                    {
                        deviceSelIndex = 0;
                    }

                    combobox_SelectFSW.SelectedIndex = deviceSelIndex;
                    this.label_SerialNo.Text = this.m_fSWDeviceInfo[deviceSelIndex].SerialNo;
                    this.label_Type.Text = this.m_fSWDeviceInfo[deviceSelIndex].Type;
                    this.label_COMPort.Text = this.m_fSWDeviceInfo[deviceSelIndex].ComPort;
                }
            }

            // Rebuilds the function items from m_isTwoWay and the task mode before the stored
            // function is applied to them.
            this.SetFuncCombolist();

            if (CommonModule.m_nTaskProcess == 0)
            {
                combobox_FSWFunction.Enabled = true;
                // Excel records store the combo position directly. Example: the stored value is 4
                // (Preset) but the device is now one-way, so the list has 3 items and the
                // selection falls back to 0 (Query).
                this.m_nFSWFunctionType = CommonModule.m_XLFSWInfo[m_nDataEditIndex].FSWFunction;
                // It is for when functions difference between connected machine and stored machine
                if (combobox_FSWFunction.Items.Count > m_nFSWFunctionType)
                {
                    combobox_FSWFunction.SelectedIndex = this.m_nFSWFunctionType;
                }
                else
                {
                    this.m_nFSWFunctionType = 0;
                    combobox_FSWFunction.SelectedIndex = 0;
                }
                    
            }
            else if (CommonModule.m_nTaskProcess == 1)
            {
                if (this.m_isTwoWay)
                {
                    combobox_FSWFunction.Enabled = true;
                    // Key emulation records store the Excel-style number, so it is mapped back to
                    // a combo position first; for example, stored 4 becomes 2.
                    this.m_nFSWFunctionType = GetKeyEmuFuncSelIndexToDisplpay(CommonModule.m_KeyEmuFSWInfo[m_nDataEditIndex].FSWFunction);
                    // It is for when functions difference between connected machine and stored machine
                    if (combobox_FSWFunction.Items.Count > m_nFSWFunctionType)
                    {
                        combobox_FSWFunction.SelectedIndex = this.m_nFSWFunctionType;
                    }
                    else
                    {
                        this.m_nFSWFunctionType = 0;
                        combobox_FSWFunction.SelectedIndex = 0;
                    }
                }
                else
                {
                    // For a one-way device in key emulation only Query exists, so the stored
                    // function is ignored and the combo is locked.
                    this.m_nFSWFunctionType = 0;
                    combobox_FSWFunction.SelectedIndex = 0;
                    combobox_FSWFunction.Enabled = false;
                }
            }                
        }

        /// <summary>
        /// Converts a stored key emulation function number to its combo position. The key emulation
        /// list omits Cancel and Skip, so values above 0 shift down by 2: 3→1, 4→2, 5→3, while 0
        /// stays 0.
        /// </summary>
        private int GetKeyEmuFuncSelIndexToDisplpay(int index)
        {
            int ret = index;    // index = 0 (Query)

            if (index > 0) // index = 3(Zero), 4(Preset), 5(Peekreset)
            {
                ret = index - 2;
            }
            return ret;
        }

        /// <summary>
        /// Inverse of GetKeyEmuFuncSelIndexToDisplpay: combo positions 1, 2 and 3 become 3, 4 and
        /// 5. These match where Zero, Preset and Peekreset sit in the Excel-mode list, so both
        /// modes store one numbering.
        /// </summary>
        private int GetKeyEmuFuncSelIndexToSave(int index)
        {
            int ret = index;    // index = 0 (Query)

            if (index > 0) // index = 1(Zero), 2(Preset), 3(Peekreset)
            {
                ret = index + 2;
            }
            return ret;
        }

        /// <summary>
        /// Call before showing the dialog: sets add or edit mode, the record to edit, and whether
        /// two-way functions are offered. nIndex is read only when bEdit is true.
        /// </summary>
        public void SetExcelFuncEditMode(bool bEdit, int nIndex, bool twoway)
        {
            this.m_bDataEdit = bEdit;
            this.m_nDataEditIndex = nIndex;
            this.m_isTwoWay = twoway;
        }

        /// <summary>
        /// Writes the choice to shared state, then closes with DialogResult.OK.
        /// </summary>
        private void OK_Button_Click(object sender, System.EventArgs e)
        {
            int device_index = this.combobox_SelectFSW.SelectedIndex;
            // If no device is selected because none is free, nothing is stored and the dialog
            // stays open.
            if (device_index < 0) return;
            int  loop_to, i;
            loop_to = Information.UBound(CommonModule.m_sFSWComPortArray, 1);
            for (i = 0; i <= loop_to; i++)
            {
                // Null DeviceIDs compare as empty strings. Every port entry with the same ID is
                // flagged Used, so later dialogs leave it out.
                if ((this.m_fSWDeviceInfo[device_index].DeviceID ?? "") == (CommonModule.m_sFSWComPortArray[i].DeviceID ?? ""))
                {
                    CommonModule.m_sFSWComPortArray[i].Used = true;
                }
            }

            if (CommonModule.m_nTaskProcess == 0) // Excel Mode
            {
                CommonModule.FSWFUNCTION_LIST fninfo = new CommonModule.FSWFUNCTION_LIST();
                fninfo.FSWID = this.m_fSWDeviceInfo[device_index].DeviceID;
                fninfo.FSWFunction = this.m_nFSWFunctionType;

                if (this.m_bDataEdit)
                {
                    // RemoveAt followed by Insert replaces the record at the same position, so the
                    // order of the list is kept.
                    CommonModule.m_XLFSWInfo.RemoveAt(this.m_nDataEditIndex);
                    CommonModule.m_XLFSWInfo.Insert(this.m_nDataEditIndex, fninfo);
                }
                else
                {
                    CommonModule.m_XLFSWInfo.Add(fninfo);
                }
            }
            else if (CommonModule.m_nTaskProcess == 1) // Key Emulation
            {
                CommonModule.FSWFUNCTION_LIST fninfo = new CommonModule.FSWFUNCTION_LIST();
                fninfo.FSWID = this.m_fSWDeviceInfo[device_index].DeviceID;
                // Stores the Excel-style numbering; for example, combo position 2 (Preset) is
                // saved as 4.
                fninfo.FSWFunction = GetKeyEmuFuncSelIndexToSave(this.m_nFSWFunctionType);
                
                if (this.m_bDataEdit)
                {
                    CommonModule.m_KeyEmuFSWInfo.RemoveAt(this.m_nDataEditIndex);
                    CommonModule.m_KeyEmuFSWInfo.Insert(this.m_nDataEditIndex, fninfo);
                }
                else
                {
                    CommonModule.m_KeyEmuFSWInfo.Add(fninfo);
                }
            }            

            // For m_nTaskProcess values other than 0 and 1 nothing is stored, but the result is
            // still OK.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Leaves every shared list and Used flag untouched.
        /// </summary>
        private void Cancel_Button_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Shows the details of the entry at the same index in m_fSWDeviceInfo; this depends on
        /// combo items and list entries sharing one order.
        /// </summary>
        private void combobox_SelectFSW_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int device_index = combobox_SelectFSW.SelectedIndex;
            label_SerialNo.Text =  this.m_fSWDeviceInfo[device_index].SerialNo;
            label_Type.Text = m_fSWDeviceInfo[device_index].Type;
            label_COMPort.Text = m_fSWDeviceInfo[device_index].ComPort;
        }

        /// <summary>
        /// Keeps the raw combo position; key emulation conversion happens only in OK_Button_Click.
        /// </summary>
        private void combobox_FSWFunction_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.m_nFSWFunctionType = this.combobox_FSWFunction.SelectedIndex;
        }

        /// <summary>
        /// Each flag chooses the highlight colour (true) or the normal colour for its WPF button.
        /// </summary>
        private void SetOKCancelBtnColor(bool ok, bool cancel)
        {
            if (ok)
            {
                this.WpfOK_Button.SetSelectColor();
            }
            else
            {
                this.WpfOK_Button.SetNormalColor();
            }

            if (cancel)
            {
                this.WpfCancel_Button.SetSelectColor();
            }
            else
            {
                this.WpfCancel_Button.SetNormalColor();
            }
        }

        /// <summary>
        /// Focus callback from the WPF buttons. A WinForms Button clears both highlights. The WPF
        /// Cancel button highlights only Cancel. The WPF OK button changes nothing, so OK keeps its
        /// default highlight. Any other WPF button clears both highlights.
        /// </summary>
        private void GetForcus(object sender, System.EventArgs e)
        {
            if (sender.GetType() == typeof(Button))
            {
                SetOKCancelBtnColor(false, false);
            }
            else if (sender.GetType() == typeof(System.Windows.Controls.Button))
            {
                var senderBtn = (System.Windows.Controls.Button)sender;
                if(senderBtn.Name.Equals("WpfOkCanceklBtn"))
                {
                    if(((WPFUserControl.WpfOkCancelButtonViewModel)senderBtn.DataContext).KeyName.Equals("CANCEL"))
                    {
                        SetOKCancelBtnColor(false, true);
                    }
                }
                else
                {
                    SetOKCancelBtnColor(false, false);
                }
            }
        }

        /// <summary>
        /// Reverses GetForcus: each branch that changes colour restores the default of OK
        /// highlighted and Cancel normal.
        /// </summary>
        private void LostForcus(object sender, System.EventArgs e)
        {
            if (sender.GetType() == typeof(Button))
            {
                SetOKCancelBtnColor(true, false);
            }
            else if (sender.GetType() == typeof(System.Windows.Controls.Button))
            {
                var senderBtn = (System.Windows.Controls.Button)sender;
                if (senderBtn.Name.Equals("WpfOkCanceklBtn"))
                {
                    if (((WPFUserControl.WpfOkCancelButtonViewModel)senderBtn.DataContext).KeyName.Equals("CANCEL"))
                    {
                        SetOKCancelBtnColor(true, false);
                    }
                }
                else
                {
                    SetOKCancelBtnColor(true, false);
                }
            }
        }

        /// <summary>
        /// Rebuilds the function list. In Excel mode the positions are 0 Query, 1 Cancel, 2 Skip,
        /// then 3 Zero, 4 Preset and 5 Peekreset when two-way. Key emulation drops Cancel and Skip,
        /// giving 0 Query and then positions 1 to 3.
        /// </summary>
        private void SetFuncCombolist()
        {
            this.combobox_FSWFunction.Items.Clear();
                       
            this.combobox_FSWFunction.Items.Add( ResourceModule.gDataQuery);
            if(CommonModule.m_nTaskProcess == 0)
            {
                this.combobox_FSWFunction.Items.Add(ResourceModule.gDataCancel);
                this.combobox_FSWFunction.Items.Add(ResourceModule.gDataSkip);
            }

            if (this.m_isTwoWay)
            {
                combobox_FSWFunction.Items.Add(ResourceModule.gZeroset);
                combobox_FSWFunction.Items.Add(ResourceModule.gPreset);
                combobox_FSWFunction.Items.Add(ResourceModule.gPeekreset);
            }
                
            // When the index changes, this fires combobox_FSWFunction_SelectedIndexChanged and
            // resets m_nFSWFunctionType to 0; edit mode sets the value again afterwards.
            combobox_FSWFunction.SelectedIndex = 0;
        }

        // Update control resource
        private void UpdateViewResourceString()
        {
            // Captions come from ResourceModule and override the designer text. The label_*Res
            // labels hold captions, while label_COMPort, label_Type and label_SerialNo hold device
            // values.
            this.Text = ResourceModule.gFSWSetting;
            OK_Button.Text = ResourceModule.gOKButton;
            Cancel_Button.Text = ResourceModule.gCancelButton;
            this.WpfOK_Button.SetProperty(ResourceModule.gOKButton);
            this.WpfCancel_Button.SetProperty(ResourceModule.gCancelButton);
            this.label_FSWFunction.Text = ResourceModule.gFunction + " :";
            this.label_SelectFSW.Text = ResourceModule.gFSWSelect + " :";
            this.GroupBox1.Text = ResourceModule.gDeviceInformation;
            this.label_COMPortRes.Text = ResourceModule.gComPortNumber + " :";
            this.label_TypeRes.Text = ResourceModule.gToolType + " :";
            this.label_SerialNoRes.Text = ResourceModule.gToolSerialNo + " :";
        }
    }
}
