/*
 * Handles the task dialog's key and input checks: three VFKey combo boxes that must not share a
 * key, editing of FSW entries in the spreadsheet and KeyEmu lists, enabling of the task type and
 * data-assignment controls, and validation of the chosen cell range against the open workbook.
 * Most logic reads and writes shared lists and flags on CommonModule, such as m_nTaskProcess,
 * m_XLDeviceInfo, m_XLFSWInfo and m_KeyEmuFSWInfo, so list contents and list view rows must stay
 * in step. Editing an entry releases its device with SetFSWDeviceUsed, opens the shared
 * SetExcelFuncdlg, and marks the device used again if the edit is cancelled. Switching to an
 * individual task either asks before discarding existing spreadsheet settings or resets them
 * outright.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;

namespace itpak
{
    public partial class AddTaskDlg : System.Windows.Forms.Form
    {



        /// <summary>
        /// Index 0 means no key chosen and is always allowed; any other index must differ from both
        /// the Cancel and Skip boxes. On a clash the error is shown and this box goes back to 0.
        /// For example, with Cancel at 3, setting Query to 3 leaves Query at 0. Setting
        /// SelectedIndex to 0 fires this handler again, which then returns at the first check.
        /// </summary>
        private void combobox_VFKey_Query_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            bool bExitsFlag = false;

            if ((combobox_VFKey_Query.SelectedIndex == 0))
            {
                return;
            }

            if ((combobox_VFKey_Query.SelectedIndex == combobox_VFKey_Cancel.SelectedIndex))
            {
                bExitsFlag = true;
            }

            if ((combobox_VFKey_Query.SelectedIndex == combobox_VFKey_Skip.SelectedIndex))
            {
                bExitsFlag = true;
            }

            if (bExitsFlag)
            {
                CommonModule.DisplayError(this, ResourceModule.gMessage40, ResourceModule.gCaption1);
                combobox_VFKey_Query.Focus();
                combobox_VFKey_Query.SelectedIndex = 0;
            }

        }

        /// <summary>
        /// Same rule as the Query handler, seen from the Cancel box: a nonzero index equal to Query
        /// or Skip is rejected and reset to 0, while the other boxes keep their values.
        /// </summary>
        private void combobox_VFKey_Cancel_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            bool bExitsFlag = false;

            if ((combobox_VFKey_Cancel.SelectedIndex == 0))
            {
                return;
            }

            if ((combobox_VFKey_Cancel.SelectedIndex == combobox_VFKey_Query.SelectedIndex))
            {
                bExitsFlag = true;
            }

            if ((combobox_VFKey_Cancel.SelectedIndex == combobox_VFKey_Skip.SelectedIndex))
            {
                bExitsFlag = true;
            }

            if (bExitsFlag)
            {
                CommonModule.DisplayError(this, ResourceModule.gMessage40, ResourceModule.gCaption1);
                combobox_VFKey_Cancel.Focus();
                combobox_VFKey_Cancel.SelectedIndex = 0;
            }

        }

        /// <summary>
        /// Mirror of the other two handlers for the Skip box, so together the three keep every
        /// nonzero index distinct among Query, Cancel and Skip.
        /// </summary>
        private void combobox_VFKey_Skip_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            bool bExitsFlag = false;

            if ((combobox_VFKey_Skip.SelectedIndex == 0))
            {
                return;
            }

            if ((combobox_VFKey_Skip.SelectedIndex == combobox_VFKey_Query.SelectedIndex))
            {
                bExitsFlag = true;
            }

            if ((combobox_VFKey_Skip.SelectedIndex == combobox_VFKey_Cancel.SelectedIndex))
            {
                bExitsFlag = true;
            }

            if (bExitsFlag)
            {
                CommonModule.DisplayError(this, ResourceModule.gMessage40, ResourceModule.gCaption1);
                combobox_VFKey_Skip.Focus();
                combobox_VFKey_Skip.SelectedIndex = 0;
            }

        }

        /// <summary>
        /// Opens SetExcelFuncdlg in edit mode for the FSW entry selected in listview_XLFSW. The
        /// list view row index is used directly as the index into CommonModule.m_XLFSWInfo, so the
        /// two must hold the same entries in the same order.
        /// </summary>
        private void button_XLDeviceFSWEdit_Click(object sender, System.EventArgs e)
        {

            string xlfswInfo;

            //USBキーの存在チェック 
            if ((!CommonModule.CheckUSBDongle(this)))
            {
                // Stops here when CheckUSBDongle returns false, before any list or device state is
                // touched.
                return;
            }

            // Only the first selected row is used; with no selection the click is ignored.
            if ((listview_XLFSW.SelectedItems.Count < 1))
            {
                return;
            }

            int selectIndex = listview_XLFSW.SelectedItems[0].Index;

            //使用が許可されていない機能をチェック 
            if ((!CommonModule.IsEnableFSW((CommonModule.m_XLFSWInfo[selectIndex].FSWID))))
            {
                // When IsEnableFSW rejects the entry's FSWID the two messages are joined on
                // separate lines and shown, and the method then carries on to the edit below.
                xlfswInfo = ResourceModule.gMessage57 + "\r\n" + ResourceModule.gMessage72;
                CommonModule.DisplayError(this, xlfswInfo, ResourceModule.gCaption1);
            }

            //すでに選択されているForm入力設定を使用可能に戻す 
            CommonModule.SetFSWDeviceUsed((CommonModule.m_XLFSWInfo[selectIndex].FSWID), false);

            // The edit dialog is opened only when m_nTaskProcess is 0.
            if ((CommonModule.m_nTaskProcess == 0))
            {

                // Hiding this form while the modal edit dialog runs keeps only one dialog visible;
                // ShowDialog(this) still uses it as owner.
                this.Hide();


                // Passes the edit flag, the selected row index and the IsTwoWayExits result, so
                // the dialog has them before ShowDialog is called.
                itpak.My_Project.FormFactory.SetExcelFuncdlg.SetExcelFuncEditMode(true, selectIndex, IsTwoWayExits());


                if ((itpak.My_Project.FormFactory.SetExcelFuncdlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK))
                {
                    // On OK, Delete and Edit are disabled because they wait for a fresh selection
                    // through listview_XLFSW_SelectedIndexChanged, and the list view is rebuilt
                    // from the shared data.
                    button_XLDeviceFSWDelete.Enabled = false;
                    button_XLDeviceFSWEdit.Enabled = false;
                    UpdateViewXLFSWInfo(null);
                }
                else
                {
                    //選択したForm入力設定を使用可能にする（キャンセル時） 
                    CommonModule.SetFSWDeviceUsed((CommonModule.m_XLFSWInfo[selectIndex].FSWID), true);
                }
                // Setting TopMost true and then false around Show raises the form to the front
                // when it reappears and then restores normal stacking.
                this.TopMost = true;
                Show();
                this.TopMost = false;
            }

        }

        /// <summary>
        /// Same flow as the spreadsheet edit button but for listview_KeyEmuFSW and
        /// CommonModule.m_KeyEmuFSWInfo, without the m_nTaskProcess check; it opens the same
        /// SetExcelFuncdlg.
        /// </summary>
        private void button_KeyEmuDeviceFSWEdit_Click(object sender, System.EventArgs e)
        {

            string deviceFSWInfo;

            //USBキーの存在チェック 
            if ((!CommonModule.CheckUSBDongle(this)))
            {
                return;
            }

            if ((listview_KeyEmuFSW.SelectedItems.Count < 1))
            {
                return;
            }

            // The row index doubles as the index into m_KeyEmuFSWInfo, so the list view and the
            // list must stay in the same order.
            int selectIndex = listview_KeyEmuFSW.SelectedItems[0].Index;

            //使用が許可されていない機能をチェック 
            if ((!CommonModule.IsEnableFSW((CommonModule.m_KeyEmuFSWInfo[selectIndex].FSWID))))
            {
                deviceFSWInfo = ResourceModule.gMessage57 + "\r\n" + ResourceModule.gMessage72;
                CommonModule.DisplayError(this, deviceFSWInfo, ResourceModule.gCaption1);
            }

            //すでに選択されているForm入力設定を使用可能に戻す 
            CommonModule.SetFSWDeviceUsed((CommonModule.m_KeyEmuFSWInfo[selectIndex].FSWID), false);

            this.Hide();


            itpak.My_Project.FormFactory.SetExcelFuncdlg.SetExcelFuncEditMode(true, selectIndex, IsTwoWayExits());


            // On OK the KeyEmu list view is refreshed; on cancel the device freed before editing
            // is marked used again so the entry keeps its claim.
            if ((itpak.My_Project.FormFactory.SetExcelFuncdlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK))
            {
                button_KeyEmuDeviceFSWDelete.Enabled = false;
                button_KeyEmuDeviceFSWEdit.Enabled = false;
                UpdateViewKeyEmuFSWInfo(null);
            }
            else
            {
                //選択したForm入力設定を使用可能にする（キャンセル時） 
                CommonModule.SetFSWDeviceUsed((CommonModule.m_KeyEmuFSWInfo[selectIndex].FSWID), true);
            }
            this.TopMost = true;
            Show();
            this.TopMost = false;

        }

        /// <summary>
        /// Returns true as soon as any m_XLDeviceInfo entry has a DeviceType other than 0, which
        /// the inline note marks as not being a no-conversion device; an empty list gives false.
        /// </summary>
        public bool IsStringInputFSW()
        {
            {
                int loopTo = CommonModule.m_XLDeviceInfo.Count - 1;
                for (int i = 0; i <= loopTo; i++)
                {
                    if ((CommonModule.m_XLDeviceInfo[i].DeviceType != 0))
                    {//無変換デバイスでは無い時
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Lets the user change the task type and data assignment only while the device list for
        /// the current mode is empty. For m_nTaskProcess 0 that is m_IndividualDeviceInfo for an
        /// individual task (type 2) and m_XLDeviceInfo for other types; for m_nTaskProcess 1 it is
        /// m_KeyEmuDeviceInfo. Any other m_nTaskProcess value leaves bEnable false, so the combo
        /// box is disabled.
        /// </summary>
        public void EnableProcedureConfig()
        {

            bool bEnable = false; ;

            if ((CommonModule.m_nTaskProcess == 0))
            {
                if ((m_nTaskType == 2))
                {//個別タスクの時
                    if ((CommonModule.m_IndividualDeviceInfo.Count > 0))
                    {
                        bEnable = false;
                    }
                    else
                    {
                        bEnable = true;
                    }
                }
                else
                {
                    if ((CommonModule.m_XLDeviceInfo.Count > 0))
                    {
                        bEnable = false;
                    }
                    else
                    {
                        bEnable = true;
                    }
                }
            }
            else if ((CommonModule.m_nTaskProcess == 1))
            {
                if ((CommonModule.m_KeyEmuDeviceInfo.Count > 0))
                {
                    bEnable = false;
                }
                else
                {
                    bEnable = true;
                }
            }

            // The items are rebuilt each time so the Individual choice appears only when allowed:
            // in dialog mode 0 with no group data, or in mode 1 with exactly one group entry.
            // Sequential, Batch and Individual fill indexes 0, 1 and 2, matching m_nTaskType.
            if ((bEnable))
            {
                comboBox_TaskType.Items.Clear();
                comboBox_TaskType.Items.Add(ResourceModule.gSequential);
                comboBox_TaskType.Items.Add(ResourceModule.gBatch);
                //個別タスクはグループデータが無い時のみ可能
                if ((m_nDialogMode == 0))
                {//処理手順の時
                    if ((CommonModule.m_GroupDataList.Length == 0))
                    {
                        comboBox_TaskType.Items.Add(ResourceModule.gIndividual);
                    }
                }
                else if ((m_nDialogMode == 1))
                {//処理内容の時
                    if ((CommonModule.m_GroupDataList.Length == 1))
                    {
                        comboBox_TaskType.Items.Add(ResourceModule.gIndividual);
                    }
                }
                // m_nTaskType is used as the index, so it must be below the number of items just
                // added.
                comboBox_TaskType.SelectedIndex = m_nTaskType;
            }

            comboBox_TaskType.Enabled = bEnable;

            // The assignment radio buttons are handled only for m_nTaskProcess 0. NoAssign is
            // offered only for task type 0, so other task types have it disabled even when the
            // list is empty.
            if ((CommonModule.m_nTaskProcess == 0))
            {

                if ((m_nTaskType == 0))
                {
                    radiobutton_NoAssign.Enabled = bEnable;
                }
                else
                {
                    radiobutton_NoAssign.Enabled = false;
                }
                radiobutton_AssignColumn.Enabled = bEnable;
                radiobutton_AssignRow.Enabled = bEnable;
            }

        }

        /// <summary>
        /// Checks the start cell, the end cell and the whole range against the chosen workbook and
        /// sheet, then checks that existing devices fit the range. Only m_nTaskProcess 0 with a
        /// non-individual task type is checked; every other case returns true. Each failure shows a
        /// message and returns false, and most of them also focus the field concerned.
        /// </summary>
        public bool IsValidCellRangeAssign()
        {
            bool bEnable = false;

            bEnable = true;

            bool bRtn;

            string strTmp;
            string strBase2;

            int nRtn3;
            int nRtn;
            int nRtn2;

            bool bTmp = false;
            bool bBase2 = false;
            bool bTmp2 = false;
            bool bBase = false;

            if ((CommonModule.m_nTaskProcess == 0))
            {
                if ((m_nTaskType != 2))
                {
                    string strSheet = Conversions.ToString(combobox_SheetName.SelectedItem);

                    // IsEnableWorkSheetWithCell returns 1 when the cell text is rejected and -1
                    // when the book or sheet cannot be used; any other value counts as valid.
                    nRtn = CommonModule.FormMain.IsEnableWorkSheetWithCell(textbox_MasterBookName.Text, strSheet, textbox_CellRangeStart.Text);
                    if ((nRtn == 1))
                    {
                        textbox_CellRangeStart.Focus();
                        strTmp = ResourceModule.gMessage51 + "\r\n" + ResourceModule.gMessage54;
                        CommonModule.DisplayError(this, strTmp, ResourceModule.gCaption1);
                        return false;
                    }
                    else if ((nRtn == -1))
                    {
                        // The book and sheet message includes both names so the user can see which
                        // pair failed.
                        strTmp = ResourceModule.gMessage36 + "\r\n" + ResourceModule.gMessage37 + "\r\n" + ResourceModule.gBookName + " = " + textbox_MasterBookName.Text + "\r\n" + ResourceModule.gSheetname + " = " + strSheet;
                        CommonModule.DisplayError(this, strTmp, ResourceModule.gCaption1);
                        return false;
                    }

                    nRtn2 = CommonModule.FormMain.IsEnableWorkSheetWithCell(textbox_MasterBookName.Text, strSheet, textbox_CellRangeEnd.Text);
                    if ((nRtn2 == 1))
                    {
                        textbox_CellRangeEnd.Focus();
                        strTmp = ResourceModule.gMessage52 + "\r\n" + ResourceModule.gMessage54;
                        CommonModule.DisplayError(this, strTmp, ResourceModule.gCaption1);
                        return false;
                    }
                    else if ((nRtn2 == -1))
                    {
                        strTmp = ResourceModule.gMessage36 + "\r\n" + ResourceModule.gMessage37 + "\r\n" + ResourceModule.gBookName + " = " + textbox_MasterBookName.Text + "\r\n" + ResourceModule.gSheetname + " = " + strSheet;
                        CommonModule.DisplayError(this, strTmp, ResourceModule.gCaption1);
                        return false;
                    }

                    // The joined form, for example A1:B10, is checked as a range only after each
                    // end has passed on its own.
                    string strCell = textbox_CellRangeStart.Text + ":" + textbox_CellRangeEnd.Text;
                    nRtn3 = CommonModule.FormMain.IsEnableWorkSheetWithCell(textbox_MasterBookName.Text, strSheet, strCell);
                    if ((nRtn3 == 1))
                    {
                        textbox_CellRangeStart.Focus();
                        strTmp = ResourceModule.gMessage53 + "\r\n" + ResourceModule.gMessage54;
                        CommonModule.DisplayError(this, strTmp, ResourceModule.gCaption1);
                        return false;
                    }
                    else if ((nRtn3 == -1))
                    {
                        strTmp = ResourceModule.gMessage36 + "\r\n" + ResourceModule.gMessage37 + "\r\n" + ResourceModule.gBookName + " = " + textbox_MasterBookName.Text + "\r\n" + ResourceModule.gSheetname + " = " + strSheet;
                        CommonModule.DisplayError(this, strTmp, ResourceModule.gCaption1);
                        return false;
                    }

                    // With data assigned by column or row (m_nDataAssign 1 or 2), every registered
                    // device must pass the intersection check against the range.
                    if ((m_nDataAssign != 0))
                    {
                        bBase2 = false;
                        bTmp2 = false;
                        bBase = false;
                        strBase2 = textbox_CellRangeStart.Text + ":" + textbox_CellRangeEnd.Text;
                        {
                            int loopTo = CommonModule.m_XLDeviceInfo.Count - 1;
                            for (int i = 0; i <= loopTo; i++)
                            {
                                // The device's start and end are tested separately, each written
                                // as a one-cell range such as C3:C3.
                                strTmp = CommonModule.m_XLDeviceInfo[i].StartRange + ":" + CommonModule.m_XLDeviceInfo[i].StartRange;
                                // bBase2 is passed by reference and read after the calls; when it
                                // is true for a device that passed both checks, bBase is set,
                                // recording that at least one device met that condition.
                                bRtn = CommonModule.FormMain.IsIntersectValidateCell(ref strTmp, ref strBase2, ref bBase2);
                                if ((bRtn))
                                {
                                    strTmp = CommonModule.m_XLDeviceInfo[i].EndRange + ":" + CommonModule.m_XLDeviceInfo[i].EndRange;
                                    // The end check only runs if the start check passed, so bRtn
                                    // reflects both.
                                    bRtn = CommonModule.FormMain.IsIntersectValidateCell(ref strTmp, ref strBase2, ref bTmp2);
                                }
                                if ((bRtn))
                                {
                                    if (bBase2)
                                    {
                                        bBase = true;
                                    }
                                }
                                else
                                {
                                    textbox_CellRangeStart.Focus();
                                    strTmp = ResourceModule.gMessage49 + "\r\n" + ResourceModule.gMessage50;
                                    CommonModule.DisplayError(this, strTmp, ResourceModule.gCaption1);
                                    return false;
                                }
                            }
                        }
                    }
                    // The NumericUpDown value is a decimal, converted here to int for the
                    // comparison below.
                    int nOffset = Conversions.ToInteger(NumericUpDown_CellOffset.Value);

                    // For a sequential task with an offset other than 1, the assignment and
                    // direction decide whether bBase is required: column assignment with direction
                    // 0, or row assignment with direction 1. For example, column assignment,
                    // direction 0, offset 2 and no device setting bBase gives the range error.
                    if ((((m_nTaskType == 0)) && ((nOffset != 1))))
                    {
                        switch (m_nDataAssign)
                        {
                            case 1:
                                {
                                    if ((m_nXLDirection == 0))
                                    {
                                        bTmp = true;
                                    }
                                    break;
                                }

                            case 2:
                                {
                                    if ((m_nXLDirection == 1))
                                    {
                                        bTmp = true;
                                    }
                                    break;
                                }
                        }
                        if (((bTmp) && (!bBase)))
                        {
                            textbox_CellRangeStart.Focus();
                            strTmp = ResourceModule.gMessage53 + "\r\n" + ResourceModule.gMessage54;
                            CommonModule.DisplayError(this, strTmp, ResourceModule.gCaption1);
                            return false;
                        }
                    }
                }
            }
            // bEnable is set to true at the start and never changed, so reaching here always means
            // the checks passed.
            return bEnable;
        }

        /// <summary>
        /// Enables or disables the VFKey group with its labels and combo boxes, and the spreadsheet
        /// FSW group with its list and Add button. Delete and Edit are always turned off because
        /// they need a list selection, which listview_XLFSW_SelectedIndexChanged turns back on.
        /// </summary>
        public void EnableControlNoAssignSelected(bool bEnable)
        {
            groupbox_VFKey.Enabled = bEnable;
            label_VFKeyDataQuery.Enabled = bEnable;
            label_VFKeyDataCancel.Enabled = bEnable;
            label_VFKeyDataSkip.Enabled = bEnable;
            combobox_VFKey_Query.Enabled = bEnable;
            combobox_VFKey_Cancel.Enabled = bEnable;
            combobox_VFKey_Skip.Enabled = bEnable;

            groupbox_FSWSetting.Enabled = bEnable;
            listview_XLFSW.Enabled = bEnable;
            button_XLDeviceFSWAdd.Enabled = bEnable;
            button_XLDeviceFSWDelete.Enabled = false;
            button_XLDeviceFSWEdit.Enabled = false;
        }

        /// <summary>
        /// KeyEmu counterpart of EnableControlNoAssignSelected, covering only the FSW group, its
        /// list and its buttons.
        /// </summary>
        public void EnableControlOptionalIndivisualSelected(bool bEnable)
        {
            groupbox_FSWSetting_KeyEmu.Enabled = bEnable;
            listview_KeyEmuFSW.Enabled = bEnable;
            button_KeyEmuDeviceFSWAdd.Enabled = bEnable;
            button_KeyEmuDeviceFSWDelete.Enabled = false;
            button_KeyEmuDeviceFSWEdit.Enabled = false;
        }

        /// <summary>
        /// Delete and Edit are usable only while a row is selected, which the edit handlers also
        /// rely on before indexing the list.
        /// </summary>
        private void listview_XLFSW_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if ((listview_XLFSW.SelectedItems.Count > 0))
            {
                button_XLDeviceFSWDelete.Enabled = true;
                button_XLDeviceFSWEdit.Enabled = true;
            }
            else
            {
                button_XLDeviceFSWDelete.Enabled = false;
                button_XLDeviceFSWEdit.Enabled = false;
            }
        }

        /// <summary>
        /// Same rule for the KeyEmu list and its buttons.
        /// </summary>
        private void listview_KeyEmuFSW_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if ((listview_KeyEmuFSW.SelectedItems.Count > 0))
            {
                button_KeyEmuDeviceFSWDelete.Enabled = true;
                button_KeyEmuDeviceFSWEdit.Enabled = true;
            }
            else
            {
                button_KeyEmuDeviceFSWDelete.Enabled = false;
                button_KeyEmuDeviceFSWEdit.Enabled = false;
            }
        }

        /// <summary>
        /// An empty text box is refilled with the control's Minimum so the value is never left
        /// blank.
        /// </summary>
        private void NumericUpDown_CellOffset_TextChanged(object sender, System.EventArgs e)
        {
            if (string.IsNullOrEmpty(NumericUpDown_CellOffset.Text))
            {
                NumericUpDown_CellOffset.Text = NumericUpDown_CellOffset.Minimum.ToString();
            }

            NumericUpDown_CellOffset.Value.ToString();
        }

        /// <summary>
        /// Swallows every key except the digits 0 to 9 and backspace (char 8), so letters, signs
        /// and separators never reach the control.
        /// </summary>
        private void NumericUpDown_CellOffset_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ((((e.KeyChar < '0') | (e.KeyChar > '9')) & (Conversions.ToString(e.KeyChar) != Convert.ToString((char)8))))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Decides whether switching to an individual task may go ahead. Settings count as present
        /// when m_nTaskProcess is 0 and there is a book name, an FSW entry or a nonzero VFKey, or,
        /// in the other mode, when there are KeyEmu FSW entries. If they are present the user is
        /// asked first and they are cleared on agreement. Returns true when nothing was set or the
        /// settings were cleared, and false when the book could not be closed or the user declined.
        /// </summary>
        private bool ConfirmOptionToIndivisual()
        {
            string strMsg;

            int nRtn;
            int i;
            bool bChanged = false;

            if ((CommonModule.m_nTaskProcess == 0))
            {//処理手順の時

                if ((!string.IsNullOrEmpty(textbox_MasterBookName.Text)))
                {
                    bChanged = true;
                }

                if ((CommonModule.m_XLFSWInfo.Count > 0))
                {
                    bChanged = true;
                }

                if ((combobox_VFKey_Query.SelectedIndex != 0))
                {
                    bChanged = true;
                }

                if ((combobox_VFKey_Cancel.SelectedIndex != 0))
                {
                    bChanged = true;
                }

                if ((combobox_VFKey_Skip.SelectedIndex != 0))
                {
                    bChanged = true;
                }
            }
            else
            {//処理内容の時
                if ((CommonModule.m_KeyEmuFSWInfo.Count > 0))
                {
                    bChanged = true;
                }
            }

            if ((bChanged))
            {
                //個別タスクに設定した場合、過去のExcelデータ入力設定等は破棄
                strMsg = ResourceModule.gMessage23;
                // A return of 1 is treated as agreement and 2 as refusal; any other value falls
                // through to the final return false.
                nRtn = CommonModule.DisplayQuestion(this, strMsg, ResourceModule.gCaption2, (int)MsgBoxStyle.OkOnly);

                if ((nRtn == 1))
                {

                    if ((CommonModule.m_nTaskProcess == 0))
                    {//処理手順の時

                        if ((!string.IsNullOrEmpty(textbox_MasterBookName.Text)))
                        {
                            // The workbook must close before the fields are cleared; if
                            // CloseWorkBook fails nothing is reset and the switch is refused.
                            if ((!CommonModule.FormMain.CloseWorkBook(textbox_MasterBookName.Text)))
                            {
                                return false;
                            }
                            textbox_MasterBookName.Text = "";
                            m_sToolTipMsg.SetToolTip(textbox_MasterBookName, "");
                        }

                        combobox_SheetName.Enabled = false;
                        combobox_SheetName.Items.Clear();
                        textbox_CellRangeStart.Text = "";
                        textbox_CellRangeEnd.Text = "";
                        button_SelectCellRange.Enabled = false;
                        EleHostButton_SelectCellRange.Enabled = false;
                        combobox_XLDirection.SelectedIndex = 0;
                        NumericUpDown_CellOffset.Value = 1;
                        // Resets assignment to column (1) and checks the matching radio button so
                        // m_nDataAssign and the buttons agree.
                        m_nDataAssign = 1;
                        radiobutton_NoAssign.Checked = false;
                        radiobutton_AssignColumn.Checked = true;
                        radiobutton_AssignRow.Checked = false;
                        EnableControlNoAssignSelected(true);

                        // Each entry's device is released with SetFSWDeviceUsed before the list is
                        // cleared, since the FSWIDs are no longer reachable afterwards.
                        if ((CommonModule.m_XLFSWInfo.Count > 0))
                        {//Form入力設定リスト内クリア
                            {
                                var withBlock = CommonModule.m_XLFSWInfo;
                                int loopTo1 = withBlock.Count - 1;
                                for (i = 0; i <= loopTo1; i++)
                                {
                                    CommonModule.SetFSWDeviceUsed(withBlock[i].FSWID, false);
                                }
                            }
                            // The list view and m_XLFSWInfo are cleared together to keep row
                            // indexes matching list indexes.
                            listview_XLFSW.Items.Clear();
                            CommonModule.m_XLFSWInfo.Clear();
                        }

                        combobox_VFKey_Query.SelectedIndex = 0;
                        combobox_VFKey_Cancel.SelectedIndex = 0;
                        combobox_VFKey_Skip.SelectedIndex = 0;

                        button_XLDeviceDelete.Enabled = false;
                        button_XLDeviceFSWDelete.Enabled = false;
                        button_XLDeviceEdit.Enabled = false;
                        button_XLDeviceFSWEdit.Enabled = false;
                    }
                    else
                    {//処理内容の時
                        // Same release-then-clear order for the KeyEmu entries and their list
                        // view.
                        if ((CommonModule.m_KeyEmuFSWInfo.Count > 0))
                        {//Form入力設定リスト内クリア

                            {
                                var withBlock1 = CommonModule.m_KeyEmuFSWInfo;
                                int loopTo2 = withBlock1.Count - 1;
                                for (i = 0; i <= loopTo2; i++)
                                {
                                    CommonModule.SetFSWDeviceUsed(withBlock1[i].FSWID, false);
                                }
                            }
                            listview_KeyEmuFSW.Items.Clear();
                            CommonModule.m_KeyEmuFSWInfo.Clear();
                        }

                    }
                    return true;
                }
                else if ((nRtn == 2))
                {//No 
                    // On refusal the radio buttons are set from m_nDataAssign (0 none, 1 column, 2
                    // row), so they again match the stored assignment.
                    switch (m_nDataAssign)
                    {
                        case 0:
                            {
                                radiobutton_NoAssign.Checked = true;
                                radiobutton_AssignColumn.Checked = false;
                                radiobutton_AssignRow.Checked = false;
                                break;
                            }

                        case 1:
                            {
                                radiobutton_NoAssign.Checked = false;
                                radiobutton_AssignColumn.Checked = true;
                                radiobutton_AssignRow.Checked = false;
                                break;
                            }

                        case 2:
                            {
                                radiobutton_NoAssign.Checked = false;
                                radiobutton_AssignColumn.Checked = false;
                                radiobutton_AssignRow.Checked = true;
                                break;
                            }
                    }
                    return false;
                }
            }
            else
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Resets all spreadsheet controls to their defaults and empties m_XLDeviceInfo,
        /// m_XLFSWInfo, m_IndividualDeviceInfo and m_XLDateTimeDeviceInfo along with both list
        /// views. It asks nothing, so callers must already have decided that the reset should
        /// happen.
        /// </summary>
        private void UpdateExcelControlsFromIndividual()
        {
            textbox_MasterBookName.Text = "";
            m_sToolTipMsg.SetToolTip(textbox_MasterBookName, "");

            combobox_SheetName.Enabled = false;
            combobox_SheetName.Items.Clear();
            textbox_CellRangeStart.Text = "";
            textbox_CellRangeEnd.Text = "";
            button_SelectCellRange.Enabled = false;
            EleHostButton_SelectCellRange.Enabled = false;
            combobox_XLDirection.SelectedIndex = 0;
            NumericUpDown_CellOffset.Value = 1;
            // Column assignment (1) is the default, matching the checked AssignColumn button.
            m_nDataAssign = 1;
            radiobutton_NoAssign.Checked = false;
            radiobutton_AssignColumn.Checked = true;
            radiobutton_AssignRow.Checked = false;

            listview_XLDevices.Items.Clear();
            listview_XLFSW.Items.Clear();

            // The Add buttons are enabled, while Delete and Edit stay off until a row is selected.
            button_XLDeviceAdd.Enabled = true;
            button_XLDeviceFSWAdd.Enabled = true;
            button_XLDeviceDelete.Enabled = false;
            button_XLDeviceFSWDelete.Enabled = false;
            button_XLDeviceEdit.Enabled = false;
            button_XLDeviceFSWEdit.Enabled = false;

            CommonModule.m_XLDeviceInfo.Clear();
            CommonModule.m_XLFSWInfo.Clear();
            CommonModule.m_IndividualDeviceInfo.Clear();
            CommonModule.m_XLDateTimeDeviceInfo.Clear();

            combobox_VFKey_Query.SelectedIndex = 0;
            combobox_VFKey_Cancel.SelectedIndex = 0;
            combobox_VFKey_Skip.SelectedIndex = 0;

            combobox_VFKey_Query_KeyEmu.SelectedIndex = 0;
            // Re-enables the VFKey and FSW groups to match the column assignment just set.
            EnableControlNoAssignSelected(true);
        }

        /// <summary>
        /// The date-time type and separator controls follow the check box and are enabled only
        /// while it is checked.
        /// </summary>
        private void CheckBox_DateTimeEnable_CheckedChanged(object sender, System.EventArgs e)
        {

            if ((CheckBox_DateTimeEnable.Checked))
            {
                ComboBox_DateTimeType.Enabled = true;
                label_DateTimeSeparator.Enabled = true;
                combobox_DateTimeSeparator.Enabled = true;
            }
            else
            {
                ComboBox_DateTimeType.Enabled = false;
                label_DateTimeSeparator.Enabled = false;
                combobox_DateTimeSeparator.Enabled = false;
            }

        }

        /// <summary>
        /// Picks the device list for the current mode, making the same choice as
        /// EnableProcedureConfig. Returns true at the first device whose type is 0, 10, 20, 2, 12
        /// or 22 and whose USB status data from GetUsbSTDataFromDevID has NewOldType 2. An empty
        /// list or no match gives false.
        /// </summary>
        private bool IsTwoWayExits()
        {

            bool bRtn = false;

            // Declared dynamic so one loop can walk any of the three lists; Count, DeviceType and
            // DeviceID are resolved at run time, so each list's items must expose those members.
            dynamic arrayDataList;

            Solronix.USB_ST_DATA rUSBSTData = default(Solronix.USB_ST_DATA);

            if ((CommonModule.m_nTaskProcess == 0))
            {//処理手順
                if ((m_nTaskType != 2))
                {//通常データの時
                    arrayDataList = CommonModule.m_XLDeviceInfo;
                }
                else
                {//個別データの時
                    arrayDataList = CommonModule.m_IndividualDeviceInfo;
                }
            }
            else
            {//処理内容
                arrayDataList = CommonModule.m_KeyEmuDeviceInfo;
            }

            // Count is read once, and the loop stops before it, covering indexes 0 to Count-1.
            int loopTo = arrayDataList.Count;
            for (int i = 0; i < loopTo; i++)
            {

                if ((((((((arrayDataList[i].DeviceType == 0) | (arrayDataList[i].DeviceType == 10)) | (arrayDataList[i].DeviceType == 20)) | (arrayDataList[i].DeviceType == 2)) | (arrayDataList[i].DeviceType == 12)) | (arrayDataList[i].DeviceType == 22))))
                {
                    // Only the first entry of DeviceID is looked up.
                    string devID = arrayDataList[i].DeviceID[0];
                    rUSBSTData = itpak.Solronix.CommonModuleHelper.GetUsbSTDataFromDevID(devID);
                    if (rUSBSTData != null && rUSBSTData.NewOldType == 2)
                    {
                        bRtn = true;
                        break;
                    }
                }
            }

            return bRtn;
        }
    }
}
