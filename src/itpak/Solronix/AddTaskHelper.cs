/*
 * Validates the measurement units and the function-switch settings of the devices registered for
 * an Add Task, and fills the assign-device dialog with values read from a device. A lazily created
 * shared instance holds the dialog, the pending port list and the two error-index lists, so
 * results stay readable after each check returns. The check methods pick one of three shared
 * device lists from CommonModule.m_nTaskProcess and the task type, compare each 2WAY device's unit
 * against an expected unit, and show at most one error dialog. SetAssignDevParam opens the first
 * pending port, reads preset data on a worker task, writes it into the dialog, then closes the
 * port.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Windows;

namespace itpak.Solronix
{
    /// <summary>
    /// Add Task全般のヘルパー関数を集めたクラス
    /// </summary>
    public class AddTaskHelper
    {
        /// <summary>
        /// Bound late through dynamic in SetAssignDevParam, so the form must expose
        /// SetPrepareEnable, PrepareSetInfoEnable, textBox_preset, textBox_kousaUp, textBox_kousaDn
        /// and label_unit to label_unit3, or the call fails at run time.
        /// </summary>
        public System.Windows.Forms.Form m_assignDevicedlg;
        /// <summary>
        /// Row indexes, within the device list that was checked, whose preset unit differs from the
        /// connected device's unit; cleared at the start of CheckUnitAndFwTaskForExcel.
        /// </summary>
        public List<int> UnitErrList = new List<int>();
        /// <summary>
        /// Holds at most one index, the first function-switch row with FSWFunction of 3 or more,
        /// because both check loops stop at the first hit.
        /// </summary>
        public List<int> FwErrList = new List<int>();
        /// <summary>
        /// Ports queued for SetAssignDevParam; only element 0 is read, and the whole list is
        /// cleared when that method finishes, including after early returns inside its try block.
        /// </summary>
        public List<string> m_getPortList = new List<string>();

        private static AddTaskHelper m_addTaskHelper;
        /// <summary>
        /// Created on first access and reused afterwards, so the public lists and the dialog
        /// reference are shared by every caller of this property.
        /// </summary>
        public static AddTaskHelper AddTaskHelperInstance
        {
            get
            {
                if (m_addTaskHelper == null)
                {
                    m_addTaskHelper = new AddTaskHelper();
                }
                return m_addTaskHelper;
            }
        }

#region 個別機種情報取得
        /// <summary>
        /// 個別機種登録の単位と、すでに登録したデバイスの単位をチェック
        /// </summary>
        /// <param name="formObj"></param>
        /// <param name="nTaskType">Add Taskのタイプ(待機計測・個別機種登録)</param>
        /// <param name="devId">デバイスID</param>
        /// <param name="inputUnit">登録単位</param>
        /// <param name="editFlag">Add跏rue,Edit跁alse</param>
        /// <param name="editIndex">Editの場合、Editした行番号</param>
        /// <returns></returns>
        public bool CheckUnitAllTask(object formObj, int nTaskType,
                                    string devId, string inputUnit, 
                                    bool editFlag, int editIndex)
        {
            // Stays true unless a 2WAY device with a different preset unit is found; the first
            // mismatch ends the scan.
            bool blRetCheck = true;
            int deviceCount;
            string taskUnit = string.Empty;

            // 2WAYだけ影響を受けるので、それ以外のポートの場合は何もしない
            if (!CommonModuleHelper.IsTwoWayComPortFromDevId(devId))
            {
                // Returns before any list is read, so a non-2WAY input device passes regardless of
                // the units already registered.
                return true;
            }

            // m_nTaskProcess 0 selects the individual list (task type 2) or the XL list; any other
            // value selects the key-emulation list, where no DeviceType rows are skipped.
            if (CommonModule.m_nTaskProcess == 0)
            {
                if (nTaskType == 2) // 個別機種登録
                {
                    deviceCount = CommonModule.m_IndividualDeviceInfo.Count;
                    for (int i = 0; i < deviceCount; i++)
                    {
                        // Rows of DeviceType 1, 3 and 99 take no part in the unit comparison.
                        if (CommonModule.m_IndividualDeviceInfo[i].DeviceType == 1) continue;
                        if (CommonModule.m_IndividualDeviceInfo[i].DeviceType == 3) continue;
                        if (CommonModule.m_IndividualDeviceInfo[i].DeviceType == 99) continue;

                        // Edit時は、自分自身の行はチェックしない
                        if ((editFlag == true) && (i == editIndex)) continue;

                        // 単位のチェック
                        taskUnit = CommonModule.m_IndividualDeviceInfo[i].PreSeUnit;
                        // Only the first ID of the row decides whether that row is a 2WAY device.
                        string chkDevId = CommonModule.m_IndividualDeviceInfo[i].DeviceID[0];
                        // Example: inputUnit "mm" against a 2WAY row whose PreSeUnit is "in" fails
                        // here, taskUnit keeps "in", and the message below is built from "mm" and
                        // "in".
                        if (CheckTaskInputUnit(chkDevId, taskUnit, inputUnit) == false)
                        {
                            blRetCheck = false;
                            break;
                        }
                    }
                }
                else
                {
                    deviceCount = CommonModule.m_XLDeviceInfo.Count;
                    for (int i = 0; i < deviceCount; i++)
                    {
                        if (CommonModule.m_XLDeviceInfo[i].DeviceType == 1) continue;
                        if (CommonModule.m_XLDeviceInfo[i].DeviceType == 3) continue;
                        if (CommonModule.m_XLDeviceInfo[i].DeviceType == 99) continue;

                        // Edit時は、自分自身の行はチェックしない
                        if ((editFlag == true) && (i == editIndex)) continue;

                        // 単位のチェック
                        taskUnit = CommonModule.m_XLDeviceInfo[i].PreSeUnit;
                        string chkDevId = CommonModule.m_XLDeviceInfo[i].DeviceID[0];
                        if (CheckTaskInputUnit(chkDevId, taskUnit, inputUnit) == false)
                        {
                            blRetCheck = false;
                            break;
                        }
                    }
                }
            }
            else
            {
                deviceCount = CommonModule.m_KeyEmuDeviceInfo.Count;
                for (int i = 0; i < deviceCount; i++)
                {
                    // Edit時は、自分自身の行はチェックしない
                    if ((editFlag == true) && (i == editIndex)) continue;

                    // 単位のチェック
                    taskUnit = CommonModule.m_KeyEmuDeviceInfo[i].PreSeUnit;
                    string chkDevId = CommonModule.m_KeyEmuDeviceInfo[i].DeviceID[0];
                    if (CheckTaskInputUnit(chkDevId, taskUnit, inputUnit) == false)
                    {
                        blRetCheck = false;
                        break;
                    }
                }
            }

            // Because the loops break on the first mismatch, taskUnit still holds the conflicting
            // row's unit when the message is formatted.
            if (blRetCheck == false)
            {
                string message = string.Format(ResourceModule.gErrMessage13,
                                        CommonModuleHelper.ConvertUnitNone(inputUnit),
                                        CommonModuleHelper.ConvertUnitNone(taskUnit));

                CommonModule.DisplayError(formObj, message, ResourceModule.gCaption1);
            }

            return blRetCheck;
        }

        /// <summary>
        /// 指定したタスクの単位と、Add Taskから単位をチェックする
        /// </summary>
        /// <param name="devId"></param>
        /// <param name="taskUnit"></param>
        /// <param name="inputUnit"></param>
        /// <returns></returns>
        private bool CheckTaskInputUnit(string devId, string taskUnit, string inputUnit)
        {
            // 2WAYだけ影響を受けるので、それ以外のポートの場合は何もしない
            if (!CommonModuleHelper.IsTwoWayComPortFromDevId(devId))
            {
                // Non-2WAY rows never conflict, so mixed lists are compared only among their 2WAY
                // entries.
                return true;
            }

            // チェック用に、Add Taskの単位（input）と、仮のタスクの単位（preset）が一致するか比較
            if (taskUnit.Equals(inputUnit))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Runs three phases in order: collect the distinct ports of the registered devices and
        /// confirm they respond, compare each 2WAY device's preset unit with the unit the device
        /// reports, and check the function-switch settings only when no 2WAY port was seen. Returns
        /// false on a connection failure without showing a unit or switch message.
        /// </summary>
        public bool CheckUnitAndFwTaskForExcel(object formObj, int nTaskType)
        {
            bool blStatus = true;
            bool blRetUnit = false;
            int deviceCount;
            string taskUnit = string.Empty;
            string com = string.Empty;
            // comList and openStatus are parallel lists: each distinct port gets one entry in
            // comList and a matching true in openStatus.
            List<string> comList = new List<string>();
            List<bool> openStatus = new List<bool>();
            UnitErrList.Clear();

            #region 接続確認
            if (CommonModule.m_nTaskProcess == 0)
            {
                if (nTaskType == 2)
                {
                    deviceCount = CommonModule.m_IndividualDeviceInfo.Count;
                    for (int i = 0; i < deviceCount; i++)
                    {
                        if (CommonModule.m_IndividualDeviceInfo[i].DeviceType == 1) continue;
                        if (CommonModule.m_IndividualDeviceInfo[i].DeviceType == 3) continue;
                        if (CommonModule.m_IndividualDeviceInfo[i].DeviceType == 99) continue;

                        com = CommonModuleHelper.GetUsbItDataFromDevid(CommonModule.m_IndividualDeviceInfo[i].DeviceID[0]).ComPort;
                        // Several rows can share a port; Contains keeps each port once so it is
                        // checked for connection only once.
                        if (!comList.Contains(com))
                        {
                            comList.Add(com);
                            openStatus.Add(true);
                        }
                    }
                }
                else
                {
                    deviceCount = CommonModule.m_XLDeviceInfo.Count;
                    for (int i = 0; i < deviceCount; i++)
                    {
                        if (CommonModule.m_XLDeviceInfo[i].DeviceType == 1) continue;
                        if (CommonModule.m_XLDeviceInfo[i].DeviceType == 3) continue;
                        if (CommonModule.m_XLDeviceInfo[i].DeviceType == 99) continue;

                        com = CommonModuleHelper.GetUsbItDataFromDevid(CommonModule.m_XLDeviceInfo[i].DeviceID[0]).ComPort;
                        if (!comList.Contains(com))
                        {
                            comList.Add(com);
                            openStatus.Add(true);
                        }
                    }
                }
            }
            else
            {
                deviceCount = CommonModule.m_KeyEmuDeviceInfo.Count;
                for (int i = 0; i < deviceCount; i++)
                {
                    com = CommonModuleHelper.GetUsbItDataFromDevid(CommonModule.m_KeyEmuDeviceInfo[i].DeviceID[0]).ComPort;
                    if (!comList.Contains(com))
                    {
                        comList.Add(com);
                        openStatus.Add(true);
                    }
                }
            }

            // Add Taskに登録された機種の接続確認
            if (FormGuidanceHelper.GetOutputInfoMulti(comList, openStatus, formObj, true) == false)
            {
                return false;
            }
            #endregion

            #region 単位チェック
            // 単位のチェック
            if (CommonModule.m_nTaskProcess == 0)
            {
                if (nTaskType == 2) // 個別機種登録
                {
                    deviceCount = CommonModule.m_IndividualDeviceInfo.Count;
                    for (int i = 0; i < deviceCount; i++)
                    {
                        if (CommonModule.m_IndividualDeviceInfo[i].DeviceType == 1) continue;
                        if (CommonModule.m_IndividualDeviceInfo[i].DeviceType == 3) continue;
                        if (CommonModule.m_IndividualDeviceInfo[i].DeviceType == 99) continue;

                        taskUnit = CommonModule.m_IndividualDeviceInfo[i].PreSeUnit;
                        com = CommonModuleHelper.GetUsbItDataFromDevid(CommonModule.m_IndividualDeviceInfo[i].DeviceID[0]).ComPort;
                        // Unlike CheckUnitAllTask, this loop does not break, so every mismatching
                        // row index is recorded in UnitErrList.
                        if (CheckDevUnit(taskUnit, com) == 1)
                        {
                            blStatus = false;
                            UnitErrList.Add(i);
                        }

                        // 2WAYかどうか
                        if (CommonModuleHelper.IsTwoWayComPort(com))
                        {
                            blRetUnit = true;
                        }
                    }
                }
                else
                {
                    deviceCount = CommonModule.m_XLDeviceInfo.Count;
                    for (int i = 0; i < deviceCount; i++)
                    {
                        if (CommonModule.m_XLDeviceInfo[i].DeviceType == 1) continue;
                        if (CommonModule.m_XLDeviceInfo[i].DeviceType == 3) continue;
                        if (CommonModule.m_XLDeviceInfo[i].DeviceType == 99) continue;

                        taskUnit = CommonModule.m_XLDeviceInfo[i].PreSeUnit;
                        com = CommonModuleHelper.GetUsbItDataFromDevid(CommonModule.m_XLDeviceInfo[i].DeviceID[0]).ComPort;
                        if (CheckDevUnit(taskUnit, com) == 1)
                        {
                            blStatus = false;
                            UnitErrList.Add(i);
                        }

                        // 2WAYかどうか
                        if (CommonModuleHelper.IsTwoWayComPort(com))
                        {
                            blRetUnit = true;
                        }
                    }
                }
            }
            else
            {
                deviceCount = CommonModule.m_KeyEmuDeviceInfo.Count;
                for (int i = 0; i < deviceCount; i++)
                {
                    taskUnit = CommonModule.m_KeyEmuDeviceInfo[i].PreSeUnit;
                    com = CommonModuleHelper.GetUsbItDataFromDevid(CommonModule.m_KeyEmuDeviceInfo[i].DeviceID[0]).ComPort;
                    if (CheckDevUnit(taskUnit, com) == 1)
                    {
                        blStatus = false;
                        UnitErrList.Add(i);
                    }

                    // 2WAYかどうか
                    if (CommonModuleHelper.IsTwoWayComPort(com))
                    {
                        blRetUnit = true;
                    }
                }
            }
            #endregion

            // ファンクションスイッチの機能チェック
            FwErrList.Clear();
            if (blRetUnit == false)
            {
                if (CommonModule.m_nTaskProcess == 0)
                {
                    // The individual registration path (task type 2) has no function-switch list
                    // here and is never marked as a switch error.
                    if (nTaskType != 2)
                    {
                        deviceCount = CommonModule.m_XLFSWInfo.Count;
                        for (int i = 0; i < deviceCount; i++)
                        {
                            // Only the first row with FSWFunction of 3 or more is recorded, after
                            // which the loop stops.
                            if (CommonModule.m_XLFSWInfo[i].FSWFunction >= 3)
                            {
                                FwErrList.Add(i);
                                blStatus = false;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    deviceCount = CommonModule.m_KeyEmuFSWInfo.Count;
                    for (int i = 0; i < deviceCount; i++)
                    {
                        if (CommonModule.m_KeyEmuFSWInfo[i].FSWFunction >= 3)
                        {
                            FwErrList.Add(i);
                            blStatus = false;
                            break;
                        }
                    }
                }
            }

            // エラーメッセージ表示
            if (UnitErrList.Count > 0)
            {
                // taskUnit holds the unit of the last row visited by the unit loop; "mm" maps to
                // "in" and any other value maps to "mm". Example: last unit "in" gives the
                // arguments "mm" and "in".
                string chgUnit = taskUnit.Equals("mm") ? "in" : "mm";

                string errMessage = string.Format(ResourceModule.gErrMessage12, chgUnit, taskUnit);
                CommonModule.DisplayError(formObj, errMessage, ResourceModule.gCaption1);
            }
            else if (FwErrList.Count > 0)
            {
                CommonModule.DisplayError(formObj, ResourceModule.gErrMessage18, ResourceModule.gCaption1);
            }
                
            return blStatus;
        }

        /// <summary>
        /// Single-port form of the Excel check, for one individual device: connection check, unit
        /// comparison against taskUnit, then the individual function-switch list when the port is
        /// not 2WAY. devIndex is accepted but not read.
        /// </summary>
        public bool CheckUnitAndFwTaskForIndividual(object formObj, int devIndex,
                                                    string taskUnit, string comPort)
        {
            bool blStatus = true;
            bool blUnitErr = false;
            bool blRetUnit = false;
            List<string> comList = new List<string>();
            List<bool> openStatus = new List<bool>();

            // One port with one true flag matches the parallel-list format that GetOutputInfoMulti
            // takes.
            comList.Add(comPort);
            openStatus.Add(true);

            // Add Taskに登録された機種の接続確認
            if (FormGuidanceHelper.GetOutputInfoMulti(comList, openStatus, formObj, true) == false)
            {
                return false;
            }

            // 異機種の場合は、単位チェックしない
            if (CheckDevUnit(taskUnit, comPort) == 1)
            {
                blStatus = false;
                blUnitErr = true;
            }

            // 2WAYかどうか
            if (CommonModuleHelper.IsTwoWayComPort(comPort))
            {
                blRetUnit = true;
            }

            // ファンクションスイッチの機能チェック
            FwErrList.Clear();
            // A 2WAY port skips the switch check, so for 2WAY devices only the unit comparison can
            // fail.
            if (blRetUnit == false)
            {
                int deviceCount = CommonModule.m_IndividualFSWInfo.Count;
                for (int i = 0; i < deviceCount; i++)
                {
                    if (CommonModule.m_IndividualFSWInfo[i].FSWFunction >= 3)
                    {
                        FwErrList.Add(i);
                        blStatus = false;
                        break;
                    }
                }
            }

            // エラーメッセージ表示
            if (blUnitErr == true)
            {
                string chgUnit = taskUnit.Equals("mm") ? "in" : "mm";

                string errMessage = string.Format(ResourceModule.gErrMessage12, chgUnit, taskUnit);
                CommonModule.DisplayError(formObj, errMessage, ResourceModule.gCaption1);
            }
            else if (FwErrList.Count > 0)
            {
                CommonModule.DisplayError(formObj, ResourceModule.gErrMessage18, ResourceModule.gCaption1);
            }

            return blStatus;
        }
#endregion

        /// <summary>
        /// 取り込んだ単位と引数で指定した単位を比較する
        /// </summary>
        /// <param name="taskUnit">タスクの単位（設定単位）</param>
        /// <param name="comPort"></param>
        /// <returns></returns>
        private int CheckDevUnit(string taskUnit, string comPort)
        {
            int retFlag = 0;

            // 対象が1WAYだった場合は、即return
            // 2WAYかどうか
            if (!CommonModuleHelper.IsTwoWayComPort(comPort))
            {
                return 0;
            }

            // 設置単位の確認
            USB_ST_DATA kikiDataEx = CommonModuleHelper.GetUsbSTData(comPort);

            // 異機種の場合は、単位チェックしない
            if (!taskUnit.Equals(kikiDataEx.Unit))
            {
                retFlag = 1;
            }

            return retFlag;
        }
        /// <summary>
        /// 設置プリセット値ヴォタン押下
        /// </summary>
        /// <param name="winObj"></param>
        public async void SetAssignDevParam(object winObj)
        {
            KikiGetter kikiGetter;
            string[] kikiInfoArray = { "", "", "" };
            // The assign-device dialog is used both as the parent of error messages and, through
            // dynamic, as the target of control updates.
            object formObj = m_assignDevicedlg;

            string comPort = string.Empty;
            dynamic dlg = formObj;

            // With nothing queued, the dialog is reset with an empty port and the method returns
            // before the try, so ComClose is not called.
            if (m_getPortList.Count == 0)
            {
                dlg.SetPrepareEnable(comPort);
                return;
            }

            try
            {
                comPort = m_getPortList[0];
                // 対象が1WAYだった場合は即return
                if (!CommonModuleHelper.IsTwoWayComPort(comPort))
                {
                    // Returning here still runs the finally block, which clears the queue, closes
                    // the port and re-enables the dialog.
                    return;
                }

                // Disabled before the port is opened; SetPrepareEnable in the finally block
                // restores the dialog whatever the outcome.
                dlg.PrepareSetInfoEnable(false);

                // 設置プリセット読込時は配線問わず接続確認
                int retVal = ComPortConnect.SimpleOpen(comPort, winObj);
                // A non-zero open result ends the method silently; the finally block still closes
                // the port.
                if (retVal != 0) return;

                kikiGetter = new KikiGetter();
                // Runs the blocking device read on a thread-pool task so the UI is not blocked;
                // the lambda writes kikiInfoArray through its out parameter, and the array is read
                // only after the await.
                retVal = await Task.Run(() => kikiGetter.GetAssignDevInfo(0, comPort, out kikiInfoArray));
                // -111 is accepted alongside 0 and the returned values are still shown; any other
                // code shows its status text and leaves the fields unchanged.
                if ((retVal != 0) && (retVal != -111))
                {
                    string errMessage = string.Format(ResourceModule.gErrMessage14, ComStatusCode.GetItemMessage(retVal));
                    CommonModule.DisplayError(formObj, errMessage, ResourceModule.gCaption1);
                    return;
                }

                // Element 0 goes to the preset box, elements 1 and 2 to the upper and lower
                // tolerance boxes, each converted by ConvertStanDardToCulturet.
                dlg.textBox_preset.Text = CommonModuleHelper.ConvertStanDardToCulturet(kikiInfoArray[0], "Preset1");

                USB_ST_DATA kikiDataEx = CommonModuleHelper.GetUsbSTData(comPort);
                // The unit label comes from the port's stored data, not from the values just read.
                dlg.label_unit.Text = kikiDataEx.Unit;

                // When both tolerance values are empty or zero the boxes are cleared rather than
                // showing zeros; the unit labels are set in both branches.
                if (IsZero(kikiInfoArray[1], kikiInfoArray[2]))
                {
                    dlg.textBox_kousaUp.Text = string.Empty;
                    dlg.textBox_kousaDn.Text = string.Empty;
                    dlg.label_unit2.Text = kikiDataEx.Unit;
                    dlg.label_unit3.Text = kikiDataEx.Unit;
                }
                else
                {
                    dlg.textBox_kousaUp.Text = CommonModuleHelper.ConvertStanDardToCulturet(kikiInfoArray[1], "KousaP1Up");
                    dlg.textBox_kousaDn.Text = CommonModuleHelper.ConvertStanDardToCulturet(kikiInfoArray[2], "KousaP1Dn");
                    dlg.label_unit2.Text = kikiDataEx.Unit;
                    dlg.label_unit3.Text = kikiDataEx.Unit;
                }
            }
            finally
            {
                // Clearing here means each queued request is handled once, whether it succeeded,
                // failed or returned early.
                m_getPortList.Clear();
                ComPortConnect.ComClose();
                dlg.SetPrepareEnable(comPort);
            }
        }

        #region 判定関連
        /// <summary>
        /// True when both strings are null or empty, or when both parse as zero. Example: "0.00"
        /// and "" give true, "0.1" and "" give false.
        /// </summary>
        private bool IsZero(string src1, string src2)
        {
            if ((string.IsNullOrEmpty(src1)) && (string.IsNullOrEmpty(src2)))
            {
                return true;
            }

            double tmp1 = 0.0;
            double tmp2 = 0.0;
            // A failed parse leaves 0, so text that does not parse counts as zero; parsing uses
            // the current culture's number format.
            double.TryParse(src1, out tmp1);
            double.TryParse(src2, out tmp2);

            if (tmp1 == 0.0)
            {
                if ((tmp2 == 0.0))
                {
                    return true;
                }
            }

            return false;
        }
        #endregion


    }//end of class AddTaskHelper
}
