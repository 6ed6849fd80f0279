/*
 * Handles the OK button of a dialog that adds or edits a task, running checks in a fixed order and
 * stopping at the first failure. The order is USB dongle, the general settings, the ASSIGN cell
 * range (only when task process is 0), then the task name. After that the helper's Unit and FW
 * check runs. A failed Unit/FW check redraws the device and firmware lists with the helper's error
 * lists. Only after every check passes is the task added or updated and the dialog closed with OK.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace itpak
{
    public partial class AddTaskDlg : Form
    {
        /// <summary>
        /// Chooses which views get the helper's error lists by the global task process and, for
        /// process 0, by task type. Any other process value refreshes nothing.
        /// </summary>
        private void ChkAfterUpdateDevAndFwList()
        {
            if (CommonModule.m_nTaskProcess == 0) {

                if (m_nTaskType == 2)
                {
                    // 一品ロット
                    UpdateViewIndividualDeviceInfo(m_addTaskHelper.UnitErrList);
                }
                else
                {
                    // 大ロット
                    UpdateViewXLDeviceInfo(m_addTaskHelper.UnitErrList);
                    // Only the large-lot branch also shows firmware errors; a single-item lot
                    // shows device errors only.
                    UpdateViewXLFSWInfo(m_addTaskHelper.FwErrList);
                }
            } else if (CommonModule.m_nTaskProcess == 1) {
                UpdateViewKeyEmuDeviceInfo(m_addTaskHelper.UnitErrList);
                UpdateViewKeyEmuFSWInfo(m_addTaskHelper.FwErrList);
            }
        }

        // OKボタン
        private void OK_Button_Click(object sender, EventArgs e)
        {
            //----------------------------
            // USBドングルが刺さっているか
            if (CommonModule.CheckUSBDongle(this) == false)
            {
                return;
            }
            //------------------------
            // 設定項目が正しいか
            var nRet = IsSettingValid();
            // Only 0 continues. Codes 1 to 4 and 8 show a message, and 2 to 4 also focus the
            // offending text box. Codes 5 to 7 and any other value return here without a message.
            switch (nRet)
            {
                case 0:
                    break;
                case 1:
                    CommonModule.DisplayError(this, ResourceModule.gMessage33, ResourceModule.gCaption1);
                    return;
                case 2:
                    textbox_MasterBookName.Focus();
                    CommonModule.DisplayError(this, ResourceModule.gMessage45, ResourceModule.gCaption1);
                    return;
                case 3:
                    textbox_CellRangeStart.Focus();
                    CommonModule.DisplayError(this, ResourceModule.gMessage46, ResourceModule.gCaption1);
                    return;
                case 4:
                    textbox_CellRangeEnd.Focus();
                    CommonModule.DisplayError(this, ResourceModule.gMessage46, ResourceModule.gCaption1);
                    return;
                case 8:
                    CommonModule.DisplayError(this, ResourceModule.gMessage39, ResourceModule.gCaption1);
                    return;
                case 5:
                case 6:
                case 7:
                    return;
                default:
                    return;
            }

            //----------------------------------
            // ASSIGNファイルのCell範囲が正しいか
            if (CommonModule.m_nTaskProcess == 0)
            {
                // The ASSIGN cell range is checked only for task process 0; other processes skip
                // it.
                if (IsValidCellRangeAssign() == false)
                {
                    return;
                }
            }
            //--------------------------
            // タスク名が正しいか
            bool bIsSameGroupName;
            bIsSameGroupName = false;
            if (string.IsNullOrEmpty(textbox_TaskName.Text))
            {
                CommonModule.DisplayError(this, ResourceModule.gMessage2, ResourceModule.gCaption1);
                return;
            }

            // Without a group list, any non-empty name is accepted.
            if (CommonModule.m_bGroupListExist == true)
            {
                //----新規作成、編集時別
                for (int uCount = 0, loopTo1 = Information.UBound(CommonModule.m_editGroupNameList, 1); uCount <= loopTo1; uCount++)
                {
                    // && binds before ||. New mode compares every name, while edit mode skips the
                    // task's own index. So editing index 2 and keeping its name is not a
                    // duplicate. Any other mode never flags a duplicate.
                    if (m_nDialogMode == 0 || m_nDialogMode == 1 && m_nEditTaskIndex != uCount)
                    {
                        if ((CommonModule.m_editGroupNameList[uCount] ?? "") == (textbox_TaskName.Text ?? ""))
                        {
                            bIsSameGroupName = true;
                            break;
                        }
                    }
                }
                if (bIsSameGroupName == true)
                {
                    CommonModule.DisplayError(this, ResourceModule.gMessage3, ResourceModule.gCaption1);
                    return;
                }
            }

            //--------------------------
            // Unit番号、FW Ver
            if (!m_addTaskHelper.CheckUnitAndFwTaskForExcel(this, m_nTaskType))
            {
                // エラーの場合
                ChkAfterUpdateDevAndFwList();
                return;
            }

            //------------------------
            // OK時に登録/編集処理
            if (m_nDialogMode == 0)
            {
                // A dialog mode other than 0 or 1 saves nothing but still closes with OK.
                AddTaskInfo();
            }
            else if (m_nDialogMode == 1)
            {
                UpdateTaskInfo();
            }

            //------------------------
            // ダイアログ終了
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }
    }
}
