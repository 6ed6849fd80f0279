/*
 * Runs a dialog that assigns a function to one FSW device chosen from the shared
 * CommonModule.m_sTempFSWComPortArray. The caller sets the mode with SetIndividualFuncEditMode
 * before showing the form. Load then resets the lists, and Shown builds the device and function
 * combo boxes either fresh or from an existing m_IndividualFSWInfo entry. The device combo and
 * m_fSWDeviceInfo are filled in the same order, so the handlers index the list by the combo's
 * SelectedIndex. On OK the chosen device is marked Used in the shared array and, when
 * m_nTaskProcess is 0, its entry is added to or replaced in m_IndividualFSWInfo; focus callbacks
 * from the hosted WPF buttons recolor OK and Cancel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace itpak
{
    public partial class SetIndividualFuncdlg
    {
        /// <summary>
        /// True when Shown should load an existing entry of CommonModule.m_IndividualFSWInfo
        /// instead of starting a new one; it is set only through SetIndividualFuncEditMode.
        /// </summary>
        private bool m_bDataEdit;
        /// <summary>
        /// Position in CommonModule.m_IndividualFSWInfo that edit mode reads on Shown and
        /// overwrites on OK.
        /// </summary>
        private int m_nDataEditIndex;
        /// <summary>
        /// Selected index of combobox_FSWFunction, kept in step by its SelectedIndexChanged handler
        /// and saved as FSWFunction on OK.
        /// </summary>
        private int m_nFSWFunctionType;
        /// <summary>
        /// When true, SetFuncCombolist adds three extra function entries, giving six choices
        /// instead of three.
        /// </summary>
        private bool m_isTwoWay;

        /// <summary>
        /// Copies of the enabled, unused devices, in the same order as the items of
        /// combobox_SelectFSW.
        /// </summary>
        List<CommonModule.USBIT_DATA> m_fSWDeviceInfo = new List<CommonModule.USBIT_DATA>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SetIndividualFuncdlg()
        {
            // Load and Shown are hooked before InitializeComponent, but the button and combo
            // handlers come after it, because those controls only exist once it has run.
            Load += SetIndividualFuncdlg_Load;
            Shown += SetIndividualFuncdlg_Shown;
            InitializeComponent();
            OK_Button.Click += OK_Button_Click;
            Cancel_Button.Click += Cancel_Button_Click;

            //WPFボタンクリックされたときにForms側のOKボタンClickが呼び出されるようにする
            WpfOK_Button.g_clickDelegate = OK_Button_Click;
            WpfCancel_Button.g_clickDelegate = Cancel_Button_Click;
            //ボタンにフォーカスが当たったとき呼ばれるコールバックを登録
            WpfOK_Button.g_getFocusDelgate = GetForcus;
            WpfOK_Button.g_getLostFocusDelgate = LostForcus;
            // GetForcus and LostForcus compare a view-model KeyName with "CANCEL", the same text
            // set here for the Cancel button.
            WpfOK_Button.SetKeyName("OK");
            WpfCancel_Button.g_getFocusDelgate = GetForcus;
            WpfCancel_Button.g_getLostFocusDelgate = LostForcus;
            WpfCancel_Button.SetKeyName("CANCEL");
            combobox_SelectFSW.SelectedIndexChanged += combobox_SelectFSW_SelectedIndexChanged;
            combobox_FSWFunction.SelectedIndexChanged += combobox_FSWFunction_SelectedIndexChanged;
        }

        private void SetIndividualFuncdlg_Load(object sender, EventArgs e)
        {
            // Clearing m_fSWDeviceInfo here keeps it empty before Shown appends to it, so its
            // indices stay aligned with the device combo.
            combobox_SelectFSW.Items.Clear();
            m_fSWDeviceInfo.Clear();

            m_nFSWFunctionType = 0;
            combobox_FSWFunction.Items.Clear();
            // These three entries are replaced when Shown calls SetFuncCombolist; selecting index
            // 0 also fires the change handler, which sets m_nFSWFunctionType to 0 again.
            combobox_FSWFunction.Items.Add(ResourceModule.gDataQuery);
            combobox_FSWFunction.Items.Add(ResourceModule.gDataCancel);
            combobox_FSWFunction.Items.Add(ResourceModule.gDataSkip);
            combobox_FSWFunction.SelectedIndex = 0;

            // Starting state is OK highlighted and Cancel normal, the same colors LostForcus
            // restores.
            SetOKCancelBtnColor(true, false);
        }

        private void SetIndividualFuncdlg_Shown(object sender, EventArgs e)
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(SetIndividualFuncdlg));

            // Applies the culture resources first, so the texts set later by
            // UpdateViewResourceString are the ones that remain.
            CommonModule.FormMain.UpdateControlCultureUI(this, resources);

            // m_bDataEdit must already be set by SetIndividualFuncEditMode, because Shown runs
            // only after the caller has opened the form.
            if (m_bDataEdit == true)
            {
                EditDeviceSettingdlgControl();
            }
            else
            {
                InitDeviceSettingdlgControl();
            }
            UpdateViewResourceString();

            Activate();
        }

        private void InitDeviceSettingdlgControl()
        {
            int i = 0;

            combobox_SelectFSW.Items.Clear();
            // GetUpperBound(0) is the last index, so the loop covers the whole array, leaving out
            // devices that are disabled or already Used.
            for (i = 0; i <= CommonModule.m_sTempFSWComPortArray.GetUpperBound(0); i++)
            {
                if (CommonModule.m_sTempFSWComPortArray[i].Enabled == true
                        && CommonModule.m_sTempFSWComPortArray[i].Used == false)
                {

                    CommonModule.USBIT_DATA item = new CommonModule.USBIT_DATA();
                    item.DeviceID = CommonModule.m_sTempFSWComPortArray[i].DeviceID;
                    item.SerialNo = CommonModule.m_sTempFSWComPortArray[i].SerialNo;
                    item.Type = CommonModule.m_sTempFSWComPortArray[i].Type;
                    item.ComPort = CommonModule.m_sTempFSWComPortArray[i].ComPort;
                    item.Enabled = CommonModule.m_sTempFSWComPortArray[i].Enabled;
                    m_fSWDeviceInfo.Add(item);
                }
            }

            // Only DeviceID is shown in the combo; combo item i corresponds to m_fSWDeviceInfo[i].
            for (i = 0; i <= m_fSWDeviceInfo.Count - 1; i++)
            {
                string strData = m_fSWDeviceInfo[i].DeviceID;

                combobox_SelectFSW.Items.Add(strData);
            }
            // With no free switch nothing is selected and SelectedIndex stays -1; OK then does
            // nothing.
            if (combobox_SelectFSW.Items.Count > 0)
            {
                // Setting SelectedIndex fires the change handler, which fills the same labels; the
                // explicit assignments below repeat that for index 0.
                combobox_SelectFSW.SelectedIndex = 0;

                label_SerialNo.Text = m_fSWDeviceInfo[0].SerialNo;
                label_Type.Text = m_fSWDeviceInfo[0].Type;
                label_COMPort.Text = m_fSWDeviceInfo[0].ComPort;
            }

            // Refills the function list, with six entries when m_isTwoWay is true, and selects
            // entry 0.
            SetFuncCombolist();

            // With m_nTaskProcess 1 the function is fixed at entry 0 and the combo is disabled; OK
            // then writes no list entry.
            if (CommonModule.m_nTaskProcess == 1)
            {
                combobox_FSWFunction.SelectedIndex = 0;
                combobox_FSWFunction.Enabled = false;
                m_nFSWFunctionType = 0;
            }
        }

        private void EditDeviceSettingdlgControl()
        {
            int i = 0;

            combobox_SelectFSW.Items.Clear();

            for (i = 0; i <= CommonModule.m_sTempFSWComPortArray.GetUpperBound(0); i++)
            {
                if (CommonModule.m_sTempFSWComPortArray[i].Enabled == true
                        && CommonModule.m_sTempFSWComPortArray[i].Used == false)
                {
                    CommonModule.USBIT_DATA item = new CommonModule.USBIT_DATA();
                    item.DeviceID = CommonModule.m_sTempFSWComPortArray[i].DeviceID;
                    item.SerialNo = CommonModule.m_sTempFSWComPortArray[i].SerialNo;
                    item.Type = CommonModule.m_sTempFSWComPortArray[i].Type;
                    item.ComPort = CommonModule.m_sTempFSWComPortArray[i].ComPort;
                    item.Enabled = CommonModule.m_sTempFSWComPortArray[i].Enabled;
                    m_fSWDeviceInfo.Add(item);
                }
            }

            for (i = 0; i <= m_fSWDeviceInfo.Count - 1; i++)
            {
                string strData = m_fSWDeviceInfo[i].DeviceID;
                combobox_SelectFSW.Items.Add(strData);
            }

            if (combobox_SelectFSW.Items.Count > 0)
            {
                // Reselects the device stored for the edited entry by exact DeviceID match; if
                // that ID is not among the listed devices, the first device is shown instead.
                int index = combobox_SelectFSW.FindStringExact(CommonModule.m_IndividualFSWInfo[m_nDataEditIndex].FSWID);
                if (index == -1)
                {
                    index = 0;
                }
                combobox_SelectFSW.SelectedIndex = index;
                label_SerialNo.Text = m_fSWDeviceInfo[index].SerialNo;
                label_Type.Text = m_fSWDeviceInfo[index].Type;
                label_COMPort.Text = m_fSWDeviceInfo[index].ComPort;
            }

            // This must run before the saved function is restored, because it resets the selection
            // and, through the handler, sets m_nFSWFunctionType to 0.
            SetFuncCombolist();

            if (CommonModule.m_nTaskProcess == 0)
            {
                combobox_FSWFunction.Enabled = true;
                // Worked case: with a stored function of 4 and m_isTwoWay false, the combo has
                // three items, so the check fails. Entry 0 stays selected while m_nFSWFunctionType
                // still holds 4 until the user changes the combo.
                m_nFSWFunctionType = CommonModule.m_IndividualFSWInfo[m_nDataEditIndex].FSWFunction;
                if (combobox_FSWFunction.Items.Count > m_nFSWFunctionType)
                {
                    combobox_FSWFunction.SelectedIndex = m_nFSWFunctionType;
                }
            }
            else if (CommonModule.m_nTaskProcess == 1)
            {
                // Same lock as for a new entry: function 0, combo disabled.
                m_nFSWFunctionType = 0;
                combobox_FSWFunction.SelectedIndex = m_nFSWFunctionType;
                combobox_FSWFunction.Enabled = false;
            }
        }

        /// <summary>
        /// 測定データ編集時,初期ゲージ設定時の編集
        /// </summary>
        /// <param name="bEdit"></param>
        /// <param name="nIndex"></param>
        public void SetIndividualFuncEditMode(bool bEdit, int nIndex,bool twoway)
        {
            // Call this before the form is shown; nIndex is read only when bEdit is true.
            m_bDataEdit = bEdit;
            m_nDataEditIndex = nIndex;
            m_isTwoWay = twoway;
        }

        private void OK_Button_Click(Object sender, EventArgs e)
        {
            int index = combobox_SelectFSW.SelectedIndex;
            if (index < 0)
            {
                return;
            }
            int i = 0;
            // Marks every array entry whose DeviceID matches as Used, treating null and empty IDs
            // as equal, which keeps the device out of the list the next time the dialog builds it.
            for (i = 0; i <= CommonModule.m_sTempFSWComPortArray.GetUpperBound(0); i++)
            {
                if ((m_fSWDeviceInfo[index].DeviceID ?? "") == (CommonModule.m_sTempFSWComPortArray[i].DeviceID ?? ""))
                {
                    CommonModule.m_sTempFSWComPortArray[i].Used = true;
                }
            }

            // An entry is written only when m_nTaskProcess is 0; otherwise OK just marks the
            // device as Used.
            if (CommonModule.m_nTaskProcess == 0)
            {
                CommonModule.FSWFUNCTION_LIST item = new CommonModule.FSWFUNCTION_LIST();
                item.FSWID = m_fSWDeviceInfo[index].DeviceID;
                item.FSWFunction = m_nFSWFunctionType;
                item.SerialNo = m_fSWDeviceInfo[index].SerialNo;
                item.Type = m_fSWDeviceInfo[index].Type;
                item.ComPort = m_fSWDeviceInfo[index].ComPort;
                if (m_bDataEdit == true)
                {
                    // RemoveAt followed by Insert at the same index replaces the entry in place,
                    // so the order of the list is kept.
                    CommonModule.m_IndividualFSWInfo.RemoveAt(m_nDataEditIndex);
                    CommonModule.m_IndividualFSWInfo.Insert(m_nDataEditIndex, item);
                }
                else
                {
                    CommonModule.m_IndividualFSWInfo.Add(item);
                }
            }

            // Setting DialogResult before Close lets the caller of ShowDialog see OK; the hosted
            // WPF OK button reaches this same method through its delegate.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void Cancel_Button_Click(Object sender, EventArgs e)
        {
            // Cancel leaves both shared lists untouched.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void combobox_FSWFunction_SelectedIndexChanged(Object sender, EventArgs e)
        {
            int index = 0;

            index = combobox_FSWFunction.SelectedIndex;
            // The saved function code is therefore a list position: 0 to 2 in both modes, and 3 to
            // 5 only when m_isTwoWay is true.
            m_nFSWFunctionType = index;
        }

        private void combobox_SelectFSW_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // Relies on combo items and m_fSWDeviceInfo sharing indices, so the three labels
            // follow the chosen device.
            int index = combobox_SelectFSW.SelectedIndex;
            label_SerialNo.Text = m_fSWDeviceInfo[index].SerialNo;
            label_Type.Text = m_fSWDeviceInfo[index].Type;
            label_COMPort.Text = m_fSWDeviceInfo[index].ComPort;
        }

        /// <summary>
        /// OK,Cancelボタンの色を更新する
        /// </summary>
        /// <param name="ok">true:OKが選択色、false:OKが通常色</param>
        /// <param name="cancel">true:Cancelが選択色、false:Cancelが通常色</param>
        private void SetOKCancelBtnColor(bool ok, bool cancel)
        {
            // Each flag picks select or normal color on its own, so (false, false) clears both
            // highlights.
            if (ok == true)
            {
                WpfOK_Button.SetSelectColor();
            }
            else
            {
                WpfOK_Button.SetNormalColor();
            }

            if (cancel == true)
            {
                WpfCancel_Button.SetSelectColor();
            }
            else
            {
                WpfCancel_Button.SetNormalColor();
            }
        }

        /// <summary>
        /// ボタンにフォーカスが当たったとき、色を変更するメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetForcus(object sender, EventArgs e)
        {
            // Exact type test: when a Forms Button gains focus, both highlights are removed.
            if (sender.GetType() == typeof(Button))
            {
                //Formsの既存ボタンにフォーカスが当たったときは
                //OKボタンもCancelボタンも通常色
                SetOKCancelBtnColor(false, false);
            }
            //WPF側のキャンセルボタンにフォーカスが当たったときは
            //OKボタンは通常色、Cancelボタンは選択色
            else if (sender.GetType() == typeof(System.Windows.Controls.Button))
            {
                System.Windows.Controls.Button button = (System.Windows.Controls.Button)sender;

                // The hosted buttons carry this name. Only the one whose view-model KeyName is
                // "CANCEL" changes colors, so focus on the hosted OK button keeps the current
                // colors, while any other WPF button clears both.
                if (button.Name.Equals("WpfOkCanceklBtn") == true)
                {
                    if (((WPFUserControl.WpfOkCancelButtonViewModel)button.DataContext).KeyName.Equals("CANCEL") == true)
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
        /// ボタンにフォーカスが外れたとき、色を変更するメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LostForcus(object sender, EventArgs e)
        {
            // Leaving a Forms button, the hosted Cancel button or any other WPF button restores
            // the default OK highlight; leaving the hosted OK button changes nothing.
            if (sender.GetType() == typeof(Button))
            {
                //Formsの既存ボタンにフォーカスが外れたときは
                //OKボタンが選択色、Cancelボタンが通常色
                SetOKCancelBtnColor(true, false);
            }
            //WPF側のキャンセルボタンにフォーカスが外れたときは
            //OKボタンが選択色、Cancelボタンが通常色
            else if (sender.GetType() == typeof(System.Windows.Controls.Button))
            {
                System.Windows.Controls.Button button = (System.Windows.Controls.Button)sender;

                if (button.Name.Equals("WpfOkCanceklBtn") == true)
                {
                    if (((WPFUserControl.WpfOkCancelButtonViewModel)button.DataContext).KeyName.Equals("CANCEL") == true)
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
        /// function Set
        /// </summary>
        private void SetFuncCombolist()
        {

            // Clearing first means repeated calls never duplicate entries; positions 0 to 2 are
            // the same in both modes, which UpdateViewResourceString relies on.
            combobox_FSWFunction.Items.Clear();
            combobox_FSWFunction.Items.Add(ResourceModule.gDataQuery);
            combobox_FSWFunction.Items.Add(ResourceModule.gDataCancel);
            combobox_FSWFunction.Items.Add(ResourceModule.gDataSkip);
            if (m_isTwoWay)
            {
                combobox_FSWFunction.Items.Add(ResourceModule.gZeroset);
                combobox_FSWFunction.Items.Add(ResourceModule.gPreset);
                combobox_FSWFunction.Items.Add(ResourceModule.gPeekreset);
            }
            // This fires combobox_FSWFunction_SelectedIndexChanged, so m_nFSWFunctionType becomes
            // 0 after every refill.
            combobox_FSWFunction.SelectedIndex = 0;
        }

        /// <summary>
        /// リソース文字列のUI変更
        /// </summary>
        private void UpdateViewResourceString()
        {
            // Runs after the combos are filled because it rewrites function entries 0 to 2 in
            // place; entries 3 to 5 keep the text given in SetFuncCombolist.
            Text = ResourceModule.gFSWSetting;
            OK_Button.Text = ResourceModule.gOKButton;
            Cancel_Button.Text = ResourceModule.gCancelButton;

            WpfOK_Button.SetProperty(ResourceModule.gOKButton);
            WpfCancel_Button.SetProperty(ResourceModule.gCancelButton);

            combobox_FSWFunction.Items[0] = ResourceModule.gDataQuery;
            combobox_FSWFunction.Items[1] = ResourceModule.gDataCancel;
            combobox_FSWFunction.Items[2] = ResourceModule.gDataSkip;
            // Each caption is the resource text with " :" appended.
            label_FSWFunction.Text = ResourceModule.gFunction + " :";
            label_SelectFSW.Text = ResourceModule.gFSWSelect + " :";
            GroupBox1.Text = ResourceModule.gDeviceInformation;
            label_COMPortRes.Text = ResourceModule.gComPortNumber + " :";
            label_TypeRes.Text = ResourceModule.gToolType + " :";
            label_SerialNoRes.Text = ResourceModule.gToolSerialNo + " :";
        }
    }
}
