/*
 * Provides static helpers for the main form. It covers owner-drawn WinForms list-view headers, the
 * columns and rows of a WPF device list, and opening and closing COM ports through the shared
 * ComPortManage arrays. It also turns received measurement strings into value/display pairs with
 * an optional date suffix, and runs a one-shot simple mode that builds a single dummy group,
 * creates a new timestamped workbook and starts acquisition. Init must run first, because the
 * simple-mode, Excel, menu and timer helpers dereference the stored form and Excel wrapper. The
 * open methods size ComPortManage's per-port arrays to the COM list, and CloseCom shrinks them
 * back to empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Dynamic;
using System.Threading.Tasks;

using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Threading;

using WinForm = System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

using itpak.SetApl_WPF;
using itpak.WPFUserControl;
using itpak.Main_Module;


namespace itpak.Solronix
{
    /// <summary>
    /// Every member is static and state lives in static fields, so all callers share one form
    /// reference, one Excel wrapper and one wait dialog.
    /// </summary>
    public class FormMainHelper
    {
        #region ### 定数 ###
        /// <summary>
        /// Folder and extension used by ExecuteSimpleMode to build the new workbook path, which
        /// takes the form &lt;current directory&gt;\Excel\yyyyMMddHHmmss.xlsx.
        /// </summary>
        private const string DIR_NAME = "Excel";
        private const string FILE_EXT = ".xlsx";
        #endregion

        #region ### 変数宣言 ###
        /// <summary>
        /// The single dialog shared by FormProgresssStart, FormProgressUpdate and
        /// FormProgressFinish. It is null before Start and again after Finish, so Start must come
        /// before Update or Finish.
        /// </summary>
        static WaitDlg m_frmWaitDlg;

        /// <summary>
        /// Set only by Init. The simple-mode, Excel, menu and timer helpers dereference these, so
        /// Init must run before any of them.
        /// </summary>
        static TFormMain        m_formMain = null;
        static ComExcel         m_comExcel = null;
        #endregion

        #region ### メソッド ###
        //-------------------------------------------------------------------------------------------
        public static void Init(TFormMain formMain, ComExcel comExce)
        {
            // Only stores the references without checking them. A later Init replaces both for
            // every caller.
            m_formMain = formMain;
            m_comExcel = comExce;
        }

        //-------------------------------------------------------------------------------------------
        public static void ComListview_DrawColumnHeaderEvent(object sender, WinForm.DrawListViewColumnHeaderEventArgs e)
        {
            // The cast assumes this handler is attached only to WinForms ListView controls. The
            // control's Name then selects the header style.
            WinForm.ListView listView = (WinForm.ListView)sender;

            // The default background is drawn first, so the fills below paint over it.
            e.DrawBackground();

            // nOffset leaves a 2-pixel strip of the default background visible at the left edge.
            // nTextOffset moves the text 4 pixels right (2 + 2) in that style and stays 0 for the
            // task list.
            int nOffset = 2;
            int nTextOffset = 0;
            // The task list gets a plain window-colour fill across the full bounds with no inset.
            if (listView.Name == "listview_Task")
            {
                e.Graphics.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.SystemColors.Window), e.Bounds);
            }
            else
            {
                // Other lists get a light grey fill that starts 2 pixels in. For example, bounds
                // X=100 and Width=80 give a fill at X=102 with width 78.
                e.Graphics.FillRectangle(
                    new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(0xee, 0xee, 0xef)),
                    e.Bounds.X + nOffset, e.Bounds.Y,
                    e.Bounds.Width - nOffset, e.Bounds.Height);
                nTextOffset = nOffset + 2;
            }

            // Text is vertically centred and left-aligned unless changed below. It stays on one
            // line and ends in an ellipsis when the column is too narrow.
            System.Drawing.StringFormat strFormat = new System.Drawing.StringFormat();
            strFormat.LineAlignment = System.Drawing.StringAlignment.Center;
            // Only the device-link list centres its header text horizontally.
            if (listView.Name == "listview_DeviceLinkInfo")
            {
                strFormat.Alignment = System.Drawing.StringAlignment.Center;
            }
            strFormat.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            strFormat.FormatFlags |= System.Drawing.StringFormatFlags.NoWrap;

            // Rectangle is a struct, so moving X here changes this copy and leaves e.Bounds as it
            // was.
            System.Drawing.Rectangle rectangle = e.Bounds;
            rectangle.X = rectangle.X + nTextOffset;

            // 10ptでいいが、文字サイズがリストビューで異なるため設定
            System.Drawing.Font font = new System.Drawing.Font(listView.Font.OriginalFontName, 10);

            // Header text is always black and always 10pt in the list's own font family, whatever
            // size the list itself uses.
            e.Graphics.DrawString(e.Header.Text, font, System.Drawing.Brushes.Black, rectangle, strFormat);
        }

        //-------------------------------------------------------------------------------------------
        public static void ComListview_DrawSubItem(object sender, WinForm.DrawListViewSubItemEventArgs e)
        {
            // デフォルト描画
            e.DrawDefault = true;
        }

        //-------------------------------------------------------------------------------------------
        public static void ComListview_DrawItem(object sender, WinForm.DrawListViewItemEventArgs e)
        {
            // デフォルト描画
            e.DrawDefault = true;
        }

        //-------------------------------------------------------------------------------------------
        public static void InitDeviceList(WpfListView devList)
        {
            //列見出し
            var grpHeaderList = new List<string>() { ResourceModule.gInputTool, ResourceModule.gKiki };
            // Headers and widths are paired by position. Both lists must keep the same length
            // (nine) and order, or columns get the wrong width.
            var colHeaderList = new List<string>() { ResourceModule.gDeviceNo, ResourceModule.gDeviceName, ResourceModule.gDeviceComPort, ResourceModule.gRange, ResourceModule.gStatus, ResourceModule.gUserMngNo, ResourceModule.gModel, ResourceModule.gCode, ResourceModule.gSerialNo };
            var colWidthList = new List<double>() { ResourceModule.gItemWidth0, ResourceModule.gItemWidth1, ResourceModule.gItemWidth2, ResourceModule.gItemWidth3, ResourceModule.gItemWidth4, ResourceModule.gItemWidth5, ResourceModule.gItemWidth6, ResourceModule.gItemWidth7, ResourceModule.gItemWidth8 };

            // Unlike SetDevListHeader, this neither clears existing items nor hides the range
            // column.
            devList.SetHeaderNameList(grpHeaderList, colHeaderList, colWidthList);
        }

        //-------------------------------------------------------------------------------------------
        public static void SetDevListHeader(WpfListView devList)
        {
            //列見出し
            devList.ClearItemList();

            // The two lists are built in step, so entry i of colHeaderList is sized by entry i of
            // colWidthList. Both branches below add two entries, keeping nine columns either way.
            var colHeaderList = new List<string>();
            var colWidthList = new List<double>();

            colHeaderList.Add(ResourceModule.gDeviceNo);
            colWidthList.Add(ResourceModule.gItemWidth0);
            colHeaderList.Add(ResourceModule.gDeviceName);
            colWidthList.Add(ResourceModule.gItemWidth1);
            colHeaderList.Add(ResourceModule.gDeviceComPort);
            colWidthList.Add(ResourceModule.gItemWidth2);
            // With m_nTaskProcess 0 the range column is shown. Otherwise an empty header of width
            // 0 takes its slot, hiding it while Status and the later columns keep their positions.
            if (CommonModule.m_nTaskProcess == 0)
            {
                colHeaderList.Add(ResourceModule.gRange);
                colWidthList.Add(ResourceModule.gItemWidth3);
                colHeaderList.Add(ResourceModule.gStatus);
                colWidthList.Add(ResourceModule.gItemWidth4);
            }
            else
            {
                colHeaderList.Add("");
                colWidthList.Add(0);
                colHeaderList.Add(ResourceModule.gStatus);
                colWidthList.Add(ResourceModule.gItemWidth4);
            }
            colHeaderList.Add(ResourceModule.gUserMngNo);
            colWidthList.Add(ResourceModule.gItemWidth5);
            colHeaderList.Add(ResourceModule.gModel);
            colWidthList.Add(ResourceModule.gItemWidth6);
            colHeaderList.Add(ResourceModule.gCode);
            colWidthList.Add(ResourceModule.gItemWidth7);
            colHeaderList.Add(ResourceModule.gSerialNo);
            colWidthList.Add(ResourceModule.gItemWidth8);

            // Same two group headers as InitDeviceList.
            var grpHeaderList = new List<string>() { ResourceModule.gInputTool, ResourceModule.gKiki };
            devList.SetHeaderNameList(grpHeaderList, colHeaderList, colWidthList);
        }

        //-------------------------------------------------------------------------------------------
        public static bool AddDevListItem(WpfListView devList, WinForm.ListViewItem item, ref CommonModule.GROUP_DATA grpData, int grpIndex)
        {
            // Copies the leading subitems of the WinForms row into a new DeviceInfo and adds it to
            // the WPF list. Only ID, name, COM port, the optional range and status come from the
            // row; IsCheckTwoDevice may fill the ST fields.
            DeviceInfo devInfo = new DeviceInfo();

            // index walks the subitems in order, so the range subitem is read only when
            // m_nTaskProcess is 0. With 0 the status comes from subitem 4; otherwise it comes from
            // subitem 3.
            int index = 0;
            devInfo.ItnDeviceID = item.SubItems[index++].Text;
            devInfo.ItnDeviceName = item.SubItems[index++].Text;
            devInfo.ItnCom = item.SubItems[index++].Text;
            if (CommonModule.m_nTaskProcess == 0)
            {
                devInfo.ItnExCell = item.SubItems[index++].Text;
            }
            // The check runs before the status is read, because a mismatch rewrites the row's last
            // subitem and that text can then become the status.
            bool ngFlag = IsCheckTwoDevice(devInfo, ref grpData, grpIndex);
            if (!ngFlag)
            {
                // The last subitem is dropped and the NG text appended, so the row length stays
                // the same. The status read next picks up this text when the status is the row's
                // last subitem.
                var subCnt = item.SubItems.Count;
                item.SubItems.RemoveAt(subCnt-1);
                item.SubItems.Add(ResourceModule.gConnectNG);
            }
            devInfo.ItnStatus = item.SubItems[index++].Text;

            // The item is added whether or not the check passed; only the return value tells the
            // caller.
            devList.AddItem(devInfo);

            // true when the check passed or was skipped, false on a mismatch.
            return ngFlag;
        }

        //-------------------------------------------------------------------------------------------
        public static bool IsCheckTwoDevice(DeviceInfo devInfo, ref CommonModule.GROUP_DATA grpData, int grpIndex)
        {
            // Starts true, so a port with no ST data counts as a pass. So does an empty slot
            // combined with a device that reports no serial.
            bool ret = true;
            string methodName = "FormMainHelper.IsCheckTwoDevice";

            // A null result means no ST data is known for this COM port. Nothing is changed and
            // the check passes.
            var usbSTData = CommonModuleHelper.GetUsbSTData(devInfo.ItnCom);
            if (usbSTData != null)
            {
                // An empty stored serial means no reference exists for this slot yet. The first
                // device with a serial fills the slot from its own ST data and becomes the
                // reference for later calls.
                if (String.IsNullOrEmpty(grpData.ST_Serial[grpIndex]))
                {
                    // Only a device that reports a serial is adopted. Without one, the slot stays
                    // empty and the device passes.
                    if (!String.IsNullOrEmpty(usbSTData.SerialNo))
                    {
                        grpData.ST_UserMngNo[grpIndex] = usbSTData.UserMngNo;
                        grpData.ST_Model[grpIndex] = usbSTData.Model;
                        grpData.ST_Code[grpIndex] = usbSTData.ProductCode;
                        grpData.ST_Serial[grpIndex] = usbSTData.SerialNo;
                        grpData.PreSeUnit[grpIndex] = usbSTData.Unit;

                        // ST_FileNone records that the slot was filled from a device rather than
                        // from stored data, so later checks on this slot are skipped.
                        grpData.ST_FileNone[grpIndex] = true;

                        // The row shows the values just adopted.
                        devInfo.StUserMngNo = grpData.ST_UserMngNo[grpIndex];
                        devInfo.StModel = grpData.ST_Model[grpIndex];
                        devInfo.StProductCode = grpData.ST_Code[grpIndex];
                        devInfo.StSerialNo = grpData.ST_Serial[grpIndex];
                    }
                }
                else
                {
                    // A slot filled from a device earlier is not compared again. The method
                    // returns true at once and leaves devInfo's ST fields unset.
                    if (grpData.ST_FileNone[grpIndex])
                    {
                        ComLogger.Log.Debug(methodName, "機器情報チェックをスキップ");
                        return ret;
                    }

                    // xlsxに記載のUserMng-Model-Codeをデバイスリストにセットして差異を確認
                    devInfo.StUserMngNo = grpData.ST_UserMngNo[grpIndex];
                    devInfo.StModel = grpData.ST_Model[grpIndex];
                    devInfo.StProductCode = grpData.ST_Code[grpIndex];
                    devInfo.StSerialNo = grpData.ST_Serial[grpIndex];

                    // A device reporting no serial fails against a slot that has one.
                    if (!String.IsNullOrEmpty(usbSTData.SerialNo))
                    {
                        // Model, product code and serial must each match exactly, using
                        // case-sensitive ordinal Equals; the user management number is shown but
                        // not compared. For example, a stored serial "A1" against a device "a1"
                        // fails.
                        if (!grpData.ST_Model[grpIndex].Equals(usbSTData.Model) ||
                            !grpData.ST_Code[grpIndex].Equals(usbSTData.ProductCode) ||
                            !grpData.ST_Serial[grpIndex].Equals(usbSTData.SerialNo))
                        {
                            ret = false;
                        }
                    }
                    else
                    {
                        ret = false;
                    }
                }
            }

            return ret;
        }

        //-------------------------------------------------------------------------------------------
        public static void RemakeDevListItem(WpfListView devList, WpfListView srcList)
        {
            DeviceInfo devInfo = new DeviceInfo();

            // Copies every item of srcList into devList by index, then empties srcList, so the
            // items move rather than being duplicated. SetItemListCount is read on each pass as
            // the loop bound.
            for (int lp = 0; lp < srcList.SetItemListCount(); lp++)
            {
                devList.AddItem(srcList.GetItem(lp));
            }

            // Cleared only after the copy, since GetItem reads by index from the list being moved.
            srcList.ClearItemList();
        }

        //-------------------------------------------------------------------------------------------
        public static void FormProgresssStart(System.Windows.Forms.Form sender)
        {
            // Each call creates a new dialog. The 0-100 range means callers pass percentages to
            // FormProgressUpdate.
            m_frmWaitDlg = new WaitDlg();
            m_frmWaitDlg.Owner = sender;
            m_frmWaitDlg.ProgressMax = 100;
            m_frmWaitDlg.ProgressMin = 0;
            m_frmWaitDlg.ProgressValue = 0;
            // TopMost is true only while Show runs, so the dialog first appears in front. It is
            // then cleared so the dialog does not stay above other windows.
            m_frmWaitDlg.TopMost = true;
            m_frmWaitDlg.Show();
            m_frmWaitDlg.TopMost = false;
            m_frmWaitDlg.Refresh();
            // Sets the wait cursor so it shows while the caller keeps the UI thread busy.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
        }

        //-------------------------------------------------------------------------------------------
        public static void FormProgressUpdate(int val)
        {
            // val should lie in the 0-100 range set in FormProgresssStart. DoEvents pumps pending
            // messages so the bar repaints even though the caller holds the UI thread.
            m_frmWaitDlg.ProgressValue = val;
            System.Windows.Forms.Application.DoEvents();
        }

        //-------------------------------------------------------------------------------------------
        /// <summary>
        /// 進捗ボックスを閉じる
        /// </summary>
        public static void FormProgressFinish()
        {
            // Forces the bar to full and waits 100 ms so it can be seen before closing. The field
            // is then cleared, so another Start is needed before further updates.
            m_frmWaitDlg.ProgressValue = 100;
            System.Windows.Forms.Application.DoEvents();   //Force Update
            System.Threading.Thread.Sleep(100);
            m_frmWaitDlg.Close();
            m_frmWaitDlg = null;
        }

        // コマンド無し、設定値無し、データ読み取り条件なし
        // 識別タスク用
        //-------------------------------------------------------------------------------------------
        public static bool CheckOepnCom(bool closeFlag, bool progresFlag)
        {
            // Builds a port list from m_VCPITDevicesInfo with every entry enabled and opens them
            // all in parallel without messages. With closeFlag set, the ports are closed again
            // straight away.
            List<string> comList = new List<string>();
            List<bool> enableList = new List<bool>();
            bool retFlag = true;
            string methodName = "FormMainHelper.CheckOepnCom";
            ComLogger.Log.Debug(methodName, "Start");

            // With no device info, nothing is opened or closed and the method returns true.
            if (CommonModule.m_VCPITDevicesInfo != null)
            {
                // 要求発行しているCOMの実態を取得
                ComPortManage.CurEnableCOMPortStrArray = CommonModuleHelper.CreateNinshikiComPortList();

                // COMポートの要求を実施
                for (int lp = 0; lp < CommonModule.m_VCPITDevicesInfo.Length; lp++)
                {
                    // Every port is enabled, so OpenComMulti starts a connection task for each
                    // one.
                    comList.Add(CommonModule.m_VCPITDevicesInfo[lp].ComPort);
                    enableList.Add(true);
                }

                // sender is null and msgFlag false, so no dialogs come from here. OpenComMulti's
                // result is passed straight back.
                retFlag = OpenComMulti(comList, enableList, null, false, progresFlag);

                if (closeFlag)
                {
                    // CloseCom also rebuilds CurEnableCOMPortStrArray and empties the per-port
                    // arrays.
                    CloseCom();
                }
            }

            ComLogger.Log.Debug(methodName, "End");
            return retFlag;
        }

        //-------------------------------------------------------------------------------------------
        // 前回をなるべく踏襲
        //
        public static bool OpenCom(List<string> comList, List<bool> comEnableList, object sender, bool msgFlag, bool progresFlag)
        {
            // listCnt sizes every ComPortManage array below, so slot lp in each of them belongs to
            // comList[lp].
            int listCnt = comList.Count;
            int connectRetCode = 0;
            string msg = "";
            string comName;
            string methodName = "FormMainHelper.OpenCom";
            ComLogger.Log.Debug(methodName, "Start");

            // Progress goes through the shared progress model, not through this class's wait
            // dialog.
            var progress = ComFactory.WinProgressBarModel;
            //１：オープンするポートのInititalize！
            ComPortManage.IsOpenCom = new bool[listCnt];
            // Each call replaces the previous per-port arrays with new ones, so earlier entries
            // are no longer reachable through ComPortManage.
            ComPortManage.OpenComNameArray = new string[listCnt];
            ComPortManage.SerialPortArray = new System.IO.Ports.SerialPort[listCnt];
            // コネクトに失敗しても、SerialPortのオブジェクトはあるが怪しくなるので、リセットが必要
            ComPortManage.RecieveData = new string[listCnt];
            ComPortManage.QueryData = new bool[listCnt];     //ADD 01/08/2016
            // エラー分を見れるように拡張
            ComPortManage.ConnectRetCodeArray = new int[listCnt+1];
            // 受信を管理
            ComPortManage.CreateRecvDateTime(listCnt+1);

            if (progresFlag)
            {
                // The maximum is twice the port count, while this loop reports only positions 1 to
                // listCnt.
                progress.UpdateMax(listCnt*2);
            }

            //２：ＭＡＸ16ポート分
            for (int lp = 0; lp < listCnt; lp++)
            {
                // Each slot is reset before its connect attempt. A port that fails still has its
                // name recorded, an empty receive buffer and IsOpenCom false.
                comName = comList[lp];
                ComPortManage.QueryData[lp] = false;
                ComPortManage.IsOpenCom[lp] = false;
                ComPortManage.OpenComNameArray[lp] = comName;
                ComPortManage.RecieveData[lp] = "";
                ComPortManage.RecvDateTimeList[lp] = DateTime.Now;

                // In the debug request mode no port is opened and only progress advances.
                // ConnectRetCodeArray keeps its default 0 for that slot.
                if (CommonModuleHelper.IsDebugReqSend)
                {
                    if (progresFlag)
                    {
                        progress.ProgressUpdate(lp + 1);
                    }
                    continue;
                }

                //３：Com openして、要求書投げましょ
                if (comEnableList[lp])
                {
                    // Opens port lp synchronously. Its return code is stored per port so callers
                    // can inspect failures after the loop.
                    ComPortConnect cpcon = new ComPortConnect(lp, comName);
                    connectRetCode = cpcon.Start();
                    ComPortManage.ConnectRetCodeArray[lp] = connectRetCode;
                    //----------------------------
                    //エラーメッセージ
                    if (connectRetCode != 0)
                    {
                        // With msgFlag set, the first failing port shows an error and returns
                        // false, so later ports are never opened. Without it, failures are only
                        // recorded and the loop goes on.
                        if (msgFlag)
                        {
                            // Code -11 gets the same message pair as a disabled port; any other
                            // nonzero code names the port in its message.
                            if (connectRetCode == -11)
                            {
                                msg = ResourceModule.gMessage71 + "\r\n" + ResourceModule.gMessage73;
                                CommonModule.DisplayError(sender, msg, ResourceModule.gCaption1);
                            }
                            else
                            {
                                msg = ResourceModule.gOpenComErr1 + "[ " + comName + " ]" + "\r\n" + ResourceModule.gOpenComErr2;
                                CommonModule.DisplayError(sender, msg, ResourceModule.gCaption1);
                            }
                            return false;
                        }
                    }
                }
                else
                {
                    // A disabled port is not opened and gets code 919 recorded.
                    ComPortManage.ConnectRetCodeArray[lp] = 919;
                    if (msgFlag)
                    {
                        //デバイスドライバーエラー 919
                        msg = ResourceModule.gMessage71 + "\r\n" + ResourceModule.gMessage73;
                        CommonModule.DisplayError(sender, msg, ResourceModule.gCaption1);
                        return false;
                    }
                }

                if (progresFlag)
                {
                    progress.ProgressUpdate(lp + 1);
                }

                ComLogger.Log.Debug(methodName, "End");
            }

            // Returns true whenever msgFlag is false, even if ports failed. Callers then have to
            // read ConnectRetCodeArray.
            return true;
        }

        //-------------------------------------------------------------------------------------------
        public static bool OpenOnlyTaskCom(List<string> comList, List<bool> comEnableList, object sender)
        {
            // Uses the same array setup as OpenCom but connects with SimpleStart. It always shows
            // errors, has no progress or debug-skip path, and returns false at the first failure.
            int listCnt = comList.Count;
            int connectRetCode = 0;
            string msg = "";
            string comName;
            string methodName = "FormMainHelper.OpenOnlyTaskCom";
            ComLogger.Log.Debug(methodName, "Start");

            //１：オープンするポートのInititalize！
            ComPortManage.IsOpenCom = new bool[listCnt];
            ComPortManage.OpenComNameArray = new string[listCnt];
            ComPortManage.SerialPortArray = new System.IO.Ports.SerialPort[listCnt];
            ComPortManage.RecieveData = new string[listCnt];
            ComPortManage.QueryData = new bool[listCnt];     //ADD 01/08/2016
            ComPortManage.ConnectRetCodeArray = new int[listCnt + 1];
            // 受信を管理
            ComPortManage.CreateRecvDateTime(listCnt + 1);

            //２：ＭＡＸ16ポート分
            for (int lp = 0; lp < listCnt; lp++)
            {
                comName = comList[lp];
                ComPortManage.QueryData[lp] = false;
                ComPortManage.IsOpenCom[lp] = false;
                ComPortManage.OpenComNameArray[lp] = comName;
                ComPortManage.RecieveData[lp] = "";
                ComPortManage.RecvDateTimeList[lp] = DateTime.Now;

                //３：Com openして、要求書投げましょ
                if (comEnableList[lp])
                {
                    ComPortConnect cpcon = new ComPortConnect(lp, comName);
                    // SimpleStart's code is not stored in ConnectRetCodeArray; it only chooses the
                    // message and the return value.
                    connectRetCode = cpcon.SimpleStart();
                    //----------------------------
                    //エラーメッセージ
                    if (connectRetCode != 0)
                    {
                        if (connectRetCode == -11)
                        {
                            //デバイスドライバーエラー 919
                            msg = ResourceModule.gMessage71 + "\r\n" + ResourceModule.gMessage73;
                            CommonModule.DisplayError(sender, msg, ResourceModule.gCaption1);
                        }
                        else
                        {
                            msg = ResourceModule.gOpenComErr1 + "[ " + comName + " ]" + "\r\n" + ResourceModule.gOpenComErr2;
                            CommonModule.DisplayError(sender, msg, ResourceModule.gCaption1);
                        }
                        return false;
                    }
                }
                else
                {
                    //デバイスドライバーエラー 919
                    ComPortManage.ConnectRetCodeArray[lp] = 919;
                    // A disabled port fails the whole call at once and is shown as an error,
                    // whereas OpenComMulti only records 919.
                    msg = ResourceModule.gMessage71 + "\r\n" + ResourceModule.gMessage73;
                    CommonModule.DisplayError(sender, msg, ResourceModule.gCaption1);
                    return false;
                }

                ComLogger.Log.Debug(methodName, "End");
            }

            // true only when every listed port is enabled and SimpleStart returned 0 for each; an
            // empty list also gives true.
            return true;
        }

        //-------------------------------------------------------------------------------------------
        public static bool OpenComMulti(List<string> comList, List<bool> comEnableList, object sender, bool msgFlag, bool progresFlag)
        {
            // Starts one connection task per enabled port on the thread pool and collects results
            // in completion order. sender and msgFlag are not used, so no message is shown and the
            // method never returns false.
            int listCnt = comList.Count;
            string comName = "";
            string methodName = "FormMainHelper.OpenComMulti";

            // The two lists stay aligned: indexList[i] is the port index whose connection
            // taskList[i] runs, and both lose the same entry as tasks finish.
            List<Task<int>> taskList = new List<Task<int>>();
            List<int> indexList = new List<int>();

            int retIndex;
            // progIndex counts progress steps across both loops, one per port. For example, 4
            // ports reach step 4 of a maximum of 8.
            int progIndex = 1;

            ComLogger.Log.Debug(methodName, "Start");

            var progress = ComFactory.WinProgressBarModel;
            //１：オープンするポートのInititalize！
            ComPortManage.IsOpenCom = new bool[listCnt];
            ComPortManage.OpenComNameArray = new string[listCnt];
            ComPortManage.SerialPortArray = new System.IO.Ports.SerialPort[listCnt];
            ComPortManage.RecieveData = new string[listCnt];
            ComPortManage.QueryData = new bool[listCnt];     //ADD 01/08/2016
            ComPortManage.ConnectRetCodeArray = new int[listCnt + 1];
            // 受信を管理
            ComPortManage.CreateRecvDateTime(listCnt + 1);

            if (progresFlag )
            {
                progress.UpdateMax(listCnt * 2);
            }

            //２：Comポートのインスタンス作成及び、初期化のみ先に実施
            for (int lp = 0; lp < listCnt; lp++)
            {
                comName = comList[lp];
                ComPortManage.QueryData[lp] = false;
                ComPortManage.IsOpenCom[lp] = false;
                ComPortManage.OpenComNameArray[lp] = comName;
                ComPortManage.RecieveData[lp] = "";
                ComPortManage.RecvDateTimeList[lp] = DateTime.Now;

                //３：Com openして、要求書投げましょ
                if (comEnableList[lp])
                {
                    // cpcon is declared inside the loop body, so each lambda captures its own
                    // connection object rather than the last one created.
                    ComPortConnect cpcon = new ComPortConnect(lp, comName);
                    // Start runs on a pool thread, so the enabled ports connect concurrently
                    // instead of one after another.
                    var task = Task.Run(() => 
                        {
                            return cpcon.Start();
                        }
                    );
                    taskList.Add(task);
                    indexList.Add(lp);
                }
                else
                {
                    // A disabled port records 919 and takes its progress step immediately, since
                    // it has no task to wait for.
                    ComPortManage.ConnectRetCodeArray[lp] = 919;
                    if (progresFlag)
                    {
                        progress.ProgressUpdate(progIndex++);
                    }
                }

            }

            //３：全てのTask完了待ち
            int taskCnt = taskList.Count;
            // Runs once per task; each pass waits for whichever remaining task finishes first.
            for (int lp = 0; lp < taskCnt; lp++)
            {
                // The array is rebuilt on each pass because finished tasks are removed from
                // taskList. WaitAny's index therefore refers to the current, shorter list.
                var tasksArray = taskList.ToArray();
                retIndex = Task.WaitAny(tasksArray);
                int comIndex = indexList[retIndex];
                // Result does not block, because WaitAny has just returned this task. An exception
                // thrown inside Start would surface here as an AggregateException.
                int connectRetCode = taskList[retIndex].Result;
                ComPortManage.ConnectRetCodeArray[comIndex] = connectRetCode;
                if (progresFlag)
                {
                    progress.ProgressUpdate(progIndex++);
                }

                ComLogger.Log.Debug(methodName, string.Format("{0} = Result = {1}", ComPortManage.OpenComNameArray[comIndex], taskList[retIndex].Result));

                // Removing the finished entry from both lists keeps them aligned for the next
                // WaitAny.
                taskList.RemoveAt(retIndex);
                indexList.RemoveAt(retIndex);
            }

            ComLogger.Log.Debug(methodName, "End");
            // Always true. Per-port outcomes exist only in ConnectRetCodeArray, which holds each
            // task's code, or 919 for a disabled port.
            return true;
        }

        /// <summary>
        /// COMポートを閉じる
        /// </summary>
        /// <returns></returns>
        //-------------------------------------------------------------------------------------------
        public static bool CloseCom()
        {
            //要求発行しているCOMの実態を取得
            ComPortManage.CurEnableCOMPortStrArray = CommonModuleHelper.CreateNinshikiComPortList();

            //COMポートの要求を実施
            if (ComPortManage.IsOpenCom.Length > 0)
            {
                // Closes by index over the names recorded at open time. The open methods give
                // IsOpenCom and OpenComNameArray the same length.
                for (int lp = 0; lp < ComPortManage.OpenComNameArray.Length; lp++)
                {
                    // In debug request mode the open methods never opened the ports, so none are
                    // closed here.
                    if (CommonModuleHelper.IsDebugReqSend)
                    {
                        continue;
                    }

                    // Every slot is passed to Close, whether or not its connection succeeded.
                    ComPortManage.Close(lp, ComPortManage.OpenComNameArray[lp]);
                }
            }

            // The arrays are replaced with empty ones rather than null, so a second CloseCom finds
            // length 0 and skips the close loop.
            ComPortManage.SerialPortArray = new System.IO.Ports.SerialPort[0];
            ComPortManage.RecieveData = new string[0];
            ComPortManage.QueryData = new bool[0];     //ADD 01/08/2016
            ComPortManage.IsOpenCom = new bool[0];
            ComPortManage.OpenComNameArray = new string[0];

            // The receive-time list is cleared in place; the open methods rebuild it through
            // CreateRecvDateTime.
            ComPortManage.RecvDateTimeList.Clear();

            return true;
        }

        /// <summary>
        /// エミュ用としてセットするデータに変換する
        /// </summary>
        /// <param name="nTaskID"></param>
        /// <param name="strComPort"></param>
        /// <param name="strRecvData"></param>
        /// <returns></returns>
        //-------------------------------------------------------------------------------------------
        public static string[] ConvertMesureDataForKeyEmu(int nTaskID, string strComPort, string strRecvData, DateTime dtNow)
        {
            // ret[0] is the value string with the optional date suffix and ret[1] is the display
            // string without it.
            string[] ret = new string[2];
            string strValueData = string.Empty;
            string strDispData = string.Empty;
            // The decimal point stays '.' unless m_nReplaceDecimalSeparator is 1. In that case the
            // separator comes from GetNumberDecimalSeparatorOSDef.
            string strMeasureDataSeparator = ".";
            string strMeasureUnit = string.Empty;

            if (CommonModule.m_nReplaceDecimalSeparator == 1)
            {
                strMeasureDataSeparator = CommonModuleHelper.GetNumberDecimalSeparatorOSDef();
            }

            //--------------------
            // 単位込みの測定を分離
            //--------------------
            var spData = CommonModuleHelper.UnitSplit(strRecvData);
            // UnitSplit's result is used as [value, unit]. The unit is appended back onto the
            // display string in most branches below.
            strRecvData = spData[0];
            strMeasureUnit = spData[1];

            // Only formats 0, 1 and 2 are handled. Any other value leaves both strings empty, and
            // the value gets only the date suffix.
            int nDataFormat = CommonModule.m_GroupDataList[nTaskID].DataFormat;
            if (nDataFormat == 0)
            {
                // In format 0, two-way ports convert the whole string. Other data is converted
                // only when it starts with "01A", passing start 3 and length Length - 3; shorter
                // strings or other prefixes leave both strings empty.
                if (CommonModuleHelper.IsTwoWayComPort(strComPort))
                {
                    strValueData = CommonModuleHelper.ConvertDecimalForTwoWay(strRecvData);
                    strDispData = strValueData + strMeasureUnit;
                }
                else if (strRecvData.Length > 2)
                {
                    if (strRecvData.Substring(0, 3) == "01A")
                    {
                        int nLength = strRecvData.Length - 3;
                        strValueData = CommonModuleHelper.ConvertDecimalForDigimatic(strRecvData, 3, nLength);
                        strDispData = strValueData + strMeasureUnit;
                    }
                }
            }
            else if (nDataFormat == 1)
            {
                if (CommonModuleHelper.IsTwoWayComPort(strComPort))
                {
                    // For two-way ports the received text is ignored. The value comes from the
                    // port's stored ST data, and no unit is added.
                    strValueData = CommonModuleHelper.GetUsbSTData(strComPort).RecvData;
                    strDispData = strValueData;
                }
                else
                {
                    // Only '.' is replaced, so a value without '.' passes through unchanged.
                    strValueData = strRecvData.Replace(".", strMeasureDataSeparator);
                    strDispData = strValueData + strMeasureUnit;
                }
            }
            else if (nDataFormat == 2)
            {
                // The port name is assumed to be three characters followed by a number. For
                // example, "COM7" gives "7", which becomes "007" and is prefixed to the data; a
                // name shorter than 3 characters makes Substring throw.
                string strTemp = strComPort.Substring(3, strComPort.Length - 3);
                if (CommonModuleHelper.IsTwoWayComPort(strComPort))
                {
                    USB_ST_DATA usbSTData = CommonModuleHelper.GetUsbSTData(strComPort);
                    strValueData = Conversions.ToInteger(strTemp).ToString("000") + usbSTData.RecvData;
                    strDispData = strValueData;
                }
                else
                {
                    strRecvData = strRecvData.Replace(".", strMeasureDataSeparator);
                    strValueData = Conversions.ToInteger(strTemp).ToString("000") + strRecvData;
                    strDispData = strValueData + strMeasureUnit;
                }
            }

            // The date is appended only to the value string, never to the display string.
            strValueData = AddDateStr(nTaskID, strValueData, dtNow);
            ret[0] = strValueData;
            ret[1] = strDispData;
            return ret;
        }

        /// <summary>
        /// エミュ用としてセットするデータに変換する
        /// </summary>
        /// <param name="nTaskID"></param>
        /// <param name="strComPort"></param>
        /// <param name="strRecvData"></param>
        /// <returns></returns>
        //-------------------------------------------------------------------------------------------
        public static string[] ConvertMesureDataForUWaveKeyEmu(int nTaskID, string strComPort, string strRecvData, DateTime dtNow)
        {
            // Unlike ConvertMesureDataForKeyEmu, ret[0] here is the display string with the date
            // suffix and ret[1] is the value string without it. The received text is not split
            // into value and unit.
            string[] ret = new string[2];
            string strValueData = string.Empty;
            string strDispData = string.Empty;
            string strTemp;
            string strMeasureDataSeparator = ".";

            if (CommonModule.m_nReplaceDecimalSeparator == 1)
            {
                strMeasureDataSeparator = CommonModuleHelper.GetNumberDecimalSeparatorOSDef();
            }

            int nDataFormat = CommonModule.m_GroupDataList[nTaskID].DataFormat;
            if (nDataFormat == 0)
            {
                // Format 0 accepts two prefixes. "DT1" converts with start 7 and count 12, and the
                // unit from ConvertUWaveUnit goes onto the value only; "ST1" gives "Err:" followed
                // by the character at index 2. Anything else leaves both strings empty.
                if (strRecvData.Length > 2)
                {
                    if (strRecvData.Substring(0, 3) == "DT1")
                    {
                        strDispData = CommonModuleHelper.ConvertDecimalForDigimatic(strRecvData, 7, 12);
                        strValueData = strDispData + CommonModuleHelper.ConvertUWaveUnit(strRecvData);
                    }
                    else if (strRecvData.Substring(0, 3) == "ST1")
                    {
                        strDispData = "Err:" + strRecvData.Substring(2, 1);
                        strValueData = strDispData;
                    }
                }
            }
            else if (nDataFormat == 1)
            {
                // Format 1 takes ST data for two-way ports, or else the received text with its
                // decimal point replaced. Display and value are identical.
                if (CommonModuleHelper.IsTwoWayComPort(strComPort))
                {
                    strDispData = CommonModuleHelper.GetUsbSTData(strComPort).RecvData;
                    strValueData = strDispData;
                }
                else
                {
                    strDispData = strRecvData.Replace(".", strMeasureDataSeparator);
                    strValueData = strDispData;
                }
            }
            else if (nDataFormat == 2)
            {
                // Uses the same port-number prefix as the other converters: "COM12" gives "012".
                strTemp = strComPort.Substring(3, strComPort.Length - 3);
                if (CommonModuleHelper.IsTwoWayComPort(strComPort))
                {
                    USB_ST_DATA usbSTData = CommonModuleHelper.GetUsbSTData(strComPort);
                    strDispData = Conversions.ToInteger(strTemp).ToString("000") + usbSTData.RecvData;
                    strValueData = strDispData;
                }
                else
                {
                    strRecvData = strRecvData.Replace(".", strMeasureDataSeparator);
                    strDispData = Conversions.ToInteger(strTemp).ToString("000") + strRecvData;
                    strValueData = strDispData;
                }
            }

            // The date goes onto the display string here, the reverse of
            // ConvertMesureDataForKeyEmu.
            strDispData = AddDateStr(nTaskID, strDispData, dtNow);
            ret[0] = strDispData;
            ret[1] = strValueData;
            return ret;
        }

        /// <summary>
        /// Emu設定されている場合の測定種類変換
        /// </summary>
        /// <param name="nDeviceType"></param>
        /// <param name="strMsg"></param>
        /// <param name="strComPort"></param>
        /// <returns></returns>
        //-------------------------------------------------------------------------------------------
        public static string[] ConvertMesureDataForKeyEmuRecved(int nDeviceType, string strMsg, string strComPort, DateTime dtNow)
        {
            // The format comes from the current group rather than a task index. Group IDs are
            // 1-based, hence m_nCurGroupID - 1. ret[0] is the value with the date suffix and
            // ret[1] is the display string.
            string[] ret = new string[2];
            string strValueData = string.Empty;
            string strDispData = string.Empty;
            string strMeasureDataSeparator = ".";

            if (CommonModule.m_nReplaceDecimalSeparator == 1)
            {
                strMeasureDataSeparator = CommonModuleHelper.GetNumberDecimalSeparatorOSDef();
            }

            int nDataFormat = CommonModule.m_GroupDataList[(CommonModule.m_nCurGroupID - 1)].DataFormat;
            if (nDataFormat == 0)
            {
                // Device types 0 and 20 are handled as plain data. Every other type uses the
                // start-7, count-12 layout, with the unit added to the display only.
                if ((nDeviceType == 0) | (nDeviceType == 20))
                {
                    // For two-way ports, the display is the converted message and the value is
                    // extracted from it by GetMeasureData. Otherwise everything from index 3 on is
                    // converted, with no prefix check here.
                    if (CommonModuleHelper.IsTwoWayComPort(strComPort))
                    {
                        strDispData = CommonModuleHelper.ConvertDecimalForTwoWay(strMsg);
                        strValueData = CommonModuleHelper.GetMeasureData(strDispData);
                    }
                    else
                    {
                        int nLength = strMsg.Length - 3;
                        strValueData = CommonModuleHelper.ConvertDecimalForDigimatic(strMsg, 3, nLength);
                        strDispData = strValueData;
                    }
                }
                else
                {
                    // UPD 2018/11/23: dev Toolのアクセプトデータにあわせ、EmuコメにUnitつけると二重になる。
                    strValueData = CommonModuleHelper.ConvertDecimalForDigimatic(strMsg, 7, 12);
                    // Only the display string carries the unit, so the value passed onward has
                    // none.
                    strDispData = strValueData + CommonModuleHelper.ConvertUWaveUnit(strMsg);
                }
            }
            else if (nDataFormat == 1)
            {
                if (CommonModuleHelper.IsTwoWayComPort(strComPort))
                {
                    strValueData = CommonModuleHelper.GetUsbSTData(strComPort).RecvData;
                    strDispData = strValueData;
                }
                else
                {
                    strValueData = strMsg.Replace(".", strMeasureDataSeparator);
                    strDispData = strValueData;
                }
            }
            else if (nDataFormat == 2)
            {
                // Uses the same three-character port prefix rule as the other converters, turning
                // e.g. "COM3" into "003".
                string strTemp = strComPort.Substring(3, strComPort.Length - 3);
                if (CommonModuleHelper.IsTwoWayComPort(strComPort))
                {
                    USB_ST_DATA usbSTData = CommonModuleHelper.GetUsbSTData(strComPort);
                    strValueData = Conversions.ToInteger(strTemp).ToString("000") + usbSTData.RecvData;
                    strDispData = strValueData;
                }
                else
                {
                    strMsg = strMsg.Replace(".", strMeasureDataSeparator);
                    strValueData = Conversions.ToInteger(strTemp).ToString("000") + strMsg;
                    strDispData = strValueData;
                }
            }

            // The date format is read from the same current-group index as the format lookup
            // above.
            strValueData = AddDateStr((CommonModule.m_nCurGroupID - 1), strValueData, dtNow);

            ret[0] = strValueData;
            ret[1] = strDispData;
            return ret;
        }

        /// <summary>
        /// データIFデータに日時データ付加
        /// </summary>
        /// <param name="nTaskID"></param>
        /// <param name="strValueData"></param>
        /// <param name="dtNow"></param>
        /// <returns></returns>
        //-------------------------------------------------------------------------------------------
        private static string AddDateStr(int nTaskID, string strValueData, DateTime dtNow)
        {
            // A separator and a date/time are appended only when DateTimeEnable is 1; any other
            // value returns the input unchanged.
            if (CommonModule.m_GroupDataList[nTaskID].DateTimeEnable == 1)
            {
                int nDateTimeType = CommonModule.m_GroupDataList[nTaskID].DateTimeType;
                int nDataTimeSeparator = CommonModule.m_GroupDataList[nTaskID].DataTimeSeparator;

                // Separator codes 0-3 map to space, tab, comma and semicolon. Any other code
                // appends nothing, so the date follows the data directly.
                switch (nDataTimeSeparator)
                {
                    case 0:         // スペース
                        strValueData += " ";
                        break;
                    case 1:         // タブ
                        strValueData += "\t";
                        break;
                    case 2:         // カンマ
                        strValueData += ",";
                        break;
                    case 3:         // セミコロン
                        strValueData += ";";
                        break;
                }
                // Uses the current culture's standard patterns: "G" for general date with long
                // time, "d" for short date, "T" for long time. An unknown type leaves only the
                // separator. For example, value "12.5" with separator 2 and type 1 becomes "12.5,"
                // followed by the short date.
                switch (nDateTimeType)
                {
                    case 0:         // 年月日時分秒
                        strValueData += dtNow.ToString("G");
                        break;
                    case 1:         // 年月日
                        strValueData += dtNow.ToString("d");
                        break;
                    case 2:         // 時分秒
                        strValueData += dtNow.ToString("T");
                        break;
                    default:
                        break;
                }
            }
            return strValueData;
        }

        /// <summary>
        /// シンプルモードでの一括計測
        /// </summary>
        /// <returns></returns>
        //-------------------------------------------------------------------------------------------
        public static bool ExecuteSimpleMode(string comPortStr, string[] paramList)
        {
            // Runs simple mode end to end: build one dummy group from paramList, show a wait
            // dialog, start Excel and create a new workbook, prepare task info, then start
            // acquisition. Each failure closes the dialog, shows a message and returns false.
            string strMsg;
            string methodName = "FormMainHelper.ExecuteSimpleMode";

            // ガイダンスをシンプルモードにする
            itpak.My_Project.FormFactory.FormGuidance.SetMode(ComConstant.SCR_MODE.eSimple);

            // The form's book name is cleared; the new workbook path is stored in group 0's
            // ExcelBookName instead.
            m_formMain.m_bookName = String.Empty;

            //===================
            // ダミーのTaskを準備
            //===================
            MakeDummyTask(comPortStr, paramList);

            //---------------------------------
            // *** ExcelGroupDatblockを準備 ***
            //---------------------------------
            int[] nGroupCnt = new int[1];
            // Block tables for one group with one Excel block whose count is 100. They are put
            // into CommonModule before PrepareTaskInfo runs.
            int[][] nExcelCnt = new int[1][];

            CommonModule.nGroupCountBlock = nGroupCnt;
            CommonModule.nExcelCountBlock = nExcelCnt;

            CommonModule.nGroupCountBlock[0] = 0;
            CommonModule.nExcelCountBlock[0] = new int[1];
            CommonModule.nExcelCountBlock[0][0] = 100;

            // This dialog is CommonModule.frmWaitDlg, separate from this class's m_frmWaitDlg.
            // Every exit path below closes it with the same full-bar, 100 ms pause sequence.
            CommonModule.frmWaitDlg = new WaitDlg();
            CommonModule.frmWaitDlg.Owner = m_formMain;
            CommonModule.frmWaitDlg.ProgressMax = 100;
            CommonModule.frmWaitDlg.ProgressMin = 0;
            CommonModule.frmWaitDlg.ProgressValue = 0;
            CommonModule.frmWaitDlg.TopMost = true;
            CommonModule.frmWaitDlg.Show();
            CommonModule.frmWaitDlg.TopMost = false;
            CommonModule.frmWaitDlg.Refresh();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            System.Windows.Forms.Application.DoEvents();

            //--------------
            // 機器情報リスト
            //--------------
            var kikiListWin = ComFactory.KikiIfoListWin;

            //-------------------
            // --- Excel関係 ---
            //-------------------
            try
            {
                // Excel起動
                StartExcel();

                // 新規ブック作成
                StringBuilder pathBld = new StringBuilder();
                // The path starts from the current working directory, giving <current
                // directory>\Excel\yyyyMMddHHmmss.xlsx.
                pathBld.Append(Environment.CurrentDirectory);
                pathBld.Append(Path.DirectorySeparatorChar);
                pathBld.Append(DIR_NAME);
                pathBld.Append(Path.DirectorySeparatorChar);
                pathBld.Append(DateTime.Now.ToString("yyyyMMddHHmmss"));
                pathBld.Append(FILE_EXT);
                var strFileName = pathBld.ToString();

                // A NewBook failure ends simple mode before SetTargetCommPortInfo or
                // PrepareTaskInfo run.
                bool retBool = m_comExcel.NewBook(strFileName);
                if (!retBool)
                {
                    strMsg = string.Format(ResourceModule.gErrMessage16, strFileName);
                    CommonModule.DisplayError(kikiListWin, strMsg, ResourceModule.gCaption1);
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    CommonModule.frmWaitDlg.ProgressValue = 100;
                    System.Windows.Forms.Application.DoEvents();   //Force Update
                    System.Threading.Thread.Sleep(100);
                    CommonModule.frmWaitDlg.Close();

                    return false;
                }

                // MakeDummyTask left the book name empty. The created file path is filled in here,
                // before the port association and task preparation steps.
                CommonModule.m_GroupDataList[0].ExcelBookName[0] = strFileName;

                //-----------------------------
                //***対象機器のCOMを関連付け***
                //-----------------------------
                CommonModule.SetTargetCommPortInfo();

                //--------------
                // 計測準備処理
                //--------------
                int nRet = 0;
                string nErrBook = "";
                string nErrSheet = "";
                // Prepares group 0. A nonzero result from 1 to 4 picks one of the messages below;
                // any other nonzero code closes the dialog and returns false without a message.
                nRet = m_formMain.PrepareTaskInfo(0, ref nErrBook,ref nErrSheet, 1);
                if (nRet != 0)
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    CommonModule.frmWaitDlg.ProgressValue = 100;
                    System.Windows.Forms.Application.DoEvents();   //Force Update
                    System.Threading.Thread.Sleep(100);
                    CommonModule.frmWaitDlg.Close();

                    switch (nRet)
                    {
                        case 1:  //ブック名が設定されていない。
                            strMsg = ResourceModule.gMessage25 + "\r\n" + ResourceModule.gBookName + " = " + nErrBook + "\r\n";
                            CommonModule.DisplayError(kikiListWin, strMsg, ResourceModule.gCaption1);
                            break;
                        case 2:  //シート名が設定されていない。
                            strMsg = ResourceModule.gMessage26 + "\r\n" + ResourceModule.gBookName + " = " + nErrBook + "\r\n" + ResourceModule.gSheetname + " = " + nErrSheet;
                            CommonModule.DisplayError(kikiListWin, strMsg, ResourceModule.gCaption1);
                            break;
                        case 3:  //Excel起動エラー
                            CommonModule.DisplayError(kikiListWin, ResourceModule.gMessage27, ResourceModule.gCaption1);
                            break;
                        case 4:  //測定値セットエラー
                            strMsg = ResourceModule.gMessage36 + "\r\n" + ResourceModule.gMessage37 + "\r\n" + ResourceModule.gBookName + " = " + nErrBook + "\r\n" + ResourceModule.gSheetname + " = " + nErrSheet;
                            CommonModule.DisplayError(kikiListWin, strMsg, ResourceModule.gCaption1);
                            break;
                    }

                    return false;
                }

                //-------
                // 開始
                //-------
                if (CommonModule.m_bRunExcel)
                {
                    // Only when Excel is running: SetScreenUpdating is called with true after
                    // StartExcel called it with false, and a hidden Excel window is made visible.
                    m_comExcel.SetScreenUpdating(0, true, true);

                    // 非表示ならExcelを表示する
                    var exWork = m_formMain.m_oExcel;
                    if (Conversions.ToBoolean(!exWork.Visible))
                    {
                        exWork.Visible = true;
                    }
                }
            }
            catch (Exception excep)
            {
                // Any exception from Excel start, book creation or task preparation is logged and
                // reported with the same message pair as result code 4.
                ComLogger.Log.Exception(methodName, excep);

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                CommonModule.frmWaitDlg.ProgressValue = 100;
                System.Windows.Forms.Application.DoEvents();   //Force Update
                System.Threading.Thread.Sleep(100);
                CommonModule.frmWaitDlg.Close();

                strMsg = ResourceModule.gMessage36 + "\r\n" + ResourceModule.gMessage37;
                CommonModule.DisplayError(kikiListWin, strMsg, ResourceModule.gCaption1);

                return false;
            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            CommonModule.frmWaitDlg.ProgressValue = 100;
            System.Windows.Forms.Application.DoEvents();   //Force Update
            System.Threading.Thread.Sleep(100);
            CommonModule.frmWaitDlg.Close();

            CommonModule.m_bGroupListExist = true;  //アクテイブなグループＩＤが存在する／しないのフラグ
            bool bUnitTask = false;      // 単位メニューを行う場合
            // paramList[0] or paramList[2] equal to "1" turns on the unit check, which
            // ExecuteDataAcqForSimple runs through FormGuidanceHelper.IsUnitTaskDev.
            if (paramList[0] == "1" || paramList[2] == "1")
            {
                bUnitTask = true;
            }

            // データ取込
            if (!ExecuteDataAcqForSimple(kikiListWin, bUnitTask))
            {
                // The failure paths inside ExecuteDataAcqForSimple have already restored the
                // window and shown any message, so this only returns.
                return false;
            }

            // Reached only when acquisition started successfully.
            itpak.My_Project.FormFactory.TFormMain.PostSimpleMode();

            return true;
        }

        /// <summary>
        /// ダミーのタスクを作成する
        /// </summary>
        /// <param name="comPortStr"></param>
        /// <param name="paramList"></param>
        //-------------------------------------------------------------------------------------------
        private static void MakeDummyTask(string comPortStr, string[] paramList)
        {
            // Overwrites the global project settings with one group, one device and one Excel
            // block. Exceptions inside the try are logged and swallowed, so ExecuteSimpleMode
            // continues with whatever was set up to that point.
            string methodName = "FormMainHelper.MakeDummyTask";
            // The single block writes to Sheet1, from A1 down to A1000.
            string sheetName = "Sheet1";
            string cellEnd = "A1000";
            int deviceCnt = 1;
            string deviceID = "";
            // Device type and ID are resolved before the try block, so a failure here propagates
            // to ExecuteSimpleMode instead of being logged.
            int deviceType = ComPortManage.GetDeviceTypeFromType(paramList[(int)ParamMode.DEV_TYPE]);
            deviceID = CommonModuleHelper.GetUsbItData(comPortStr).DeviceID;

            try
            {
                //------------
                // 全体設定
                //------------
                CommonModule.m_sProjectComment = System.String.Empty;
                int grpCnt = 1;
                // m_nTaskProcess 0 makes SetDevListHeader and AddDevListItem include the range
                // column. A repeat count of 1 also sizes each cell's ColorIndex to one entry in
                // ExecuteDataAcqForExcelSimple.
                CommonModule.m_nTaskProcess = 0;
                CommonModule.m_nProjectRepeatEnable = 0;
                CommonModule.m_nProjectRepeatCount = 1;
                CommonModule.m_nProjectRepeatDirection = 0;
                CommonModule.m_nProjectRepeatOffset = 0;
                CommonModule.m_nIgnoreDaqError = 0;
                CommonModule.m_nElapsedTimerEnable = 0;
                CommonModule.m_nElapsedTimerMaxCount = 5;
                CommonModule.m_nTimeIntervalHH = 0;
                CommonModule.m_nTimeIntervalMM = 0;
                CommonModule.m_nTimeIntervalSS = 0;
                CommonModule.m_nTimeIntervalFF = 0;

                // The live and edit group tables are recreated with one entry each, discarding any
                // groups loaded earlier. The edit entry keeps default values.
                CommonModule.m_GroupNameList = new string[grpCnt];
                CommonModule.m_GroupDataList = new CommonModule.GROUP_DATA[grpCnt];

                CommonModule.m_editGroupNameList = new string[grpCnt];
                CommonModule.m_editGroupDataList = new CommonModule.GROUP_DATA[grpCnt];

                // Group IDs are 1-based, so ID 1 refers to index 0.
                // ConvertMesureDataForKeyEmuRecved and UpdateGuidanceButtonView calls subtract 1
                // for this.
                CommonModule.m_nCurGroupID = 1;
                CommonModule.m_nPreGroupID = CommonModule.m_nCurGroupID;

                //-------------
                // 機器情報
                //-------------
                int grp_id = 0;
                CommonModule.m_GroupDataList[grp_id].State = true;
                CommonModule.m_GroupNameList[grp_id] = System.String.Empty;
                CommonModule.m_GroupDataList[grp_id].TaskType = 0;

                // Excel*block[x]連結リスト
                int excel_cnt = 1;
                // ExcelCount and every per-block array share the length excel_cnt (1), and index 0
                // is filled below.
                CommonModule.m_GroupDataList[grp_id].ExcelCount = excel_cnt;
                CommonModule.m_GroupDataList[grp_id].ExcelBookName = new string[excel_cnt];
                CommonModule.m_GroupDataList[grp_id].ExcelSheetName = new string[excel_cnt];
                CommonModule.m_GroupDataList[grp_id].CellRangeStart = new string[excel_cnt];
                CommonModule.m_GroupDataList[grp_id].CellRangeEnd = new string[excel_cnt];
                CommonModule.m_GroupDataList[grp_id].CellDirection = new int[excel_cnt];
                CommonModule.m_GroupDataList[grp_id].CellOffset = new int[excel_cnt];

                CommonModule.m_GroupDataList[grp_id].ExcelBookName[0] = System.String.Empty;
                CommonModule.m_GroupDataList[grp_id].ExcelSheetName[0] = sheetName;
                CommonModule.m_GroupDataList[grp_id].CellRangeStart[0] = "A1";
                CommonModule.m_GroupDataList[grp_id].CellRangeEnd[0] = cellEnd;
                CommonModule.m_GroupDataList[grp_id].CellDirection[0] = 1;      // 1:下方向
                CommonModule.m_GroupDataList[grp_id].CellOffset[0] = 1;         // 1:1列移動

                //データ連結を使用しない
                CommonModule.m_GroupDataList[grp_id].DeviceAssign = 1;
                // DeviceCount sizes all the per-device arrays that follow.
                // CreateMeaseureInfoInstance gets the same count and the group by ref, and runs
                // before PreSetFlg, PresetVal, KousaUpVal, ST_Serial and the other [0]-indexed
                // fields below are written.
                CommonModule.m_GroupDataList[grp_id].DeviceCount = deviceCnt;

                CommonModule.m_GroupDataList[grp_id].AssignDateTimeDevice = new int[deviceCnt];
                CommonModule.m_GroupDataList[grp_id].DeviceType = new int[deviceCnt];
                CommonModule.m_GroupDataList[grp_id].DeviceIDCount = new int[deviceCnt];
                CommonModule.m_GroupDataList[grp_id].DeviceID = new string[deviceCnt][];
                CommonModule.m_GroupDataList[grp_id].TextData = new string[deviceCnt][];
                CommonModule.m_GroupDataList[grp_id].CellAssignStart = new string[deviceCnt];
                CommonModule.m_GroupDataList[grp_id].CellAssignEnd = new string[deviceCnt];
                CommonModule.m_GroupDataList[grp_id].UWaveGroupID = new int[deviceCnt][];
                CommonModule.m_GroupDataList[grp_id].UWaveTChannel = new string[deviceCnt][];
                CommonModule.m_GroupDataList[grp_id].UWaveTDeviceID = new string[deviceCnt][];
                CommonModule.m_GroupDataList[grp_id].UWaveTDriveMode = new int[deviceCnt][];
                CommonModule.CreateMeaseureInfoInstance(ref CommonModule.m_GroupDataList[grp_id], deviceCnt);

                CommonModule.m_GroupDataList[grp_id].DeviceIDCount[0] = 1;
                CommonModule.m_GroupDataList[grp_id].AssignDateTimeDevice[0] = 0;
                CommonModule.m_GroupDataList[grp_id].DeviceType[0] = deviceType;

                // Types 0, 2, 20 and 22 keep the device ID in DeviceID and get placeholder uWave
                // entries: group 0, channel "00", empty ID and drive mode 0.
                if ((deviceType == 0) | (deviceType == 2) | (deviceType == 20) | (deviceType == 22))
                {
                    // ***** アナログの場合はD-IDはExCellBock.DeviceIDに入れる
                    CommonModule.m_GroupDataList[grp_id].DeviceID[0] = new string[1];
                    CommonModule.m_GroupDataList[grp_id].TextData[0] = new string[1];
                    CommonModule.m_GroupDataList[grp_id].DeviceID[0][0] = deviceID;
                    // uWaveは空配列
                    CommonModule.m_GroupDataList[grp_id].UWaveGroupID[0] = new int[1];
                    CommonModule.m_GroupDataList[grp_id].UWaveTChannel[0] = new string[1];
                    CommonModule.m_GroupDataList[grp_id].UWaveTDeviceID[0] = new string[1];
                    CommonModule.m_GroupDataList[grp_id].UWaveTDriveMode[0] = new int[1];
                    CommonModule.m_GroupDataList[grp_id].UWaveGroupID[0][0] = 0;
                    CommonModule.m_GroupDataList[grp_id].UWaveTChannel[0][0] = "00";
                    CommonModule.m_GroupDataList[grp_id].UWaveTDeviceID[0][0] = "";
                    CommonModule.m_GroupDataList[grp_id].UWaveTDriveMode[0][0] = 0;
                }
                else if ((deviceType == 10) | (deviceType == 12))
                {
                    // ***** uWaveの場合はD-IDはUWaveGroupID(Array)に入れる
                    CommonModule.m_GroupDataList[grp_id].DeviceID[0] = new string[1];
                    CommonModule.m_GroupDataList[grp_id].TextData[0] = new string[1];
                    CommonModule.m_GroupDataList[grp_id].DeviceID[0][0] = deviceID;

                    CommonModule.m_GroupDataList[grp_id].UWaveGroupID[0] = new int[1];
                    CommonModule.m_GroupDataList[grp_id].UWaveTChannel[0] = new string[1];
                    CommonModule.m_GroupDataList[grp_id].UWaveTDeviceID[0] = new string[1];
                    CommonModule.m_GroupDataList[grp_id].UWaveTDriveMode[0] = new int[1];
                    CommonModule.m_GroupDataList[grp_id].UWaveGroupID[0][0] = CommonModule.GetGroupIDFromDeviceID(deviceID);
                    CommonModule.m_GroupDataList[grp_id].UWaveTChannel[0][0] = paramList[(int)ParamMode.U_CH];
                    CommonModule.m_GroupDataList[grp_id].UWaveTDeviceID[0][0] = paramList[(int)ParamMode.U_T_DEV_ID];
                    CommonModule.m_GroupDataList[grp_id].UWaveTDriveMode[0][0] = int.Parse(paramList[(int)ParamMode.U_T_DRV]);
                }
                // The device's assigned range is the block's whole range, A1 to A1000.
                CommonModule.m_GroupDataList[grp_id].CellAssignStart[0] = CommonModule.m_GroupDataList[grp_id].CellRangeStart[0];
                CommonModule.m_GroupDataList[grp_id].CellAssignEnd[0] = CommonModule.m_GroupDataList[grp_id].CellRangeEnd[0];
                // FSWCount, FSWID and FSWFunction get one slot each, with FSWID[0] and
                // FSWFunction[0] left null. FunctionKeyOption gets three zeros.
                CommonModule.m_GroupDataList[grp_id].FSWCount = new int[1];
                CommonModule.m_GroupDataList[grp_id].FSWID = new string[1][];
                CommonModule.m_GroupDataList[grp_id].FSWFunction = new int[1][];
                CommonModule.m_GroupDataList[grp_id].FunctionKeyOption = new int[3];

                // プリセット
                CommonModule.m_GroupDataList[grp_id].PreSetFlg[0] = false;   // false:「＊」なし
                CommonModule.m_GroupDataList[grp_id].PreCommand[0] = String.Empty;   // 空配列
                // Preset and tolerance values are written only when their enable entry in
                // paramList is exactly "1"; otherwise nothing is written to them here.
                if (paramList[(int)ParamMode.PT_ENBL] == "1")  // プリセットを使用
                {
                    // プリセット値
                    CommonModule.m_GroupDataList[grp_id].PresetVal[0] = paramList[(int)ParamMode.PT_VAL];
                }

                // 公差比較
                if (paramList[(int)ParamMode.KS_ENBL] == "1")  // 公差比較を使用
                {
                    // 公差上限値・下限値
                    CommonModule.m_GroupDataList[grp_id].KousaUpVal[0] = paramList[(int)ParamMode.KS_UP];
                    CommonModule.m_GroupDataList[grp_id].KousaDnVal[0] = paramList[(int)ParamMode.KS_DN];
                }

                // 標準の単位コード
                CommonModule.m_GroupDataList[grp_id].PreSeUnit[0] = paramList[(int)ParamMode.SASX_SASU];

                // 機器情報
                var stData = CommonModuleHelper.GetUsbSTData(comPortStr);
                // The reference ST values come from paramList. A non-empty serial here therefore
                // makes IsCheckTwoDevice compare the connected device against them instead of
                // adopting its data.
                CommonModule.m_GroupDataList[grp_id].ST_Serial[0] = paramList[(int)ParamMode.KI_SERIAL];
                CommonModule.m_GroupDataList[grp_id].ST_Code[0] = paramList[(int)ParamMode.KI_CODE];
                CommonModule.m_GroupDataList[grp_id].ST_Model[0] = paramList[(int)ParamMode.KI_MODEL];
                CommonModule.m_GroupDataList[grp_id].ST_UserMngNo[0] = paramList[(int)ParamMode.KI_USER_MNG];
            }
            catch (Exception excep)
            {
                ComLogger.Log.Exception(methodName, excep);
            }
        }

        #region Excel

        //-------------------------------------------------------------------------------------------
        /// <summary>
        /// Excelプロセスを起動する
        /// </summary>
        private static void StartExcel()
        {
            // Excel is started only if it is not already running. Alerts are turned off either
            // way, and the window is shown only when StartExcel reports success.
            if (!CommonModule.m_bRunExcel)
            {
                bool retBool = m_comExcel.StartExcel();
                m_formMain.m_oExcel.DisplayAlerts = false;
                m_formMain.m_oExcel.Visible = retBool;
            }

            // Checked separately from the branch above, so it applies both when Excel was already
            // running and when it has just been started and m_bRunExcel is now true.
            // ExecuteSimpleMode later calls SetScreenUpdating again with true.
            if (CommonModule.m_bRunExcel)
            {
                //  Off時は、DisplayAlerts=false(警告文を出さない) (ON 時は、□にする)
                //  勝手にFalseにする
                m_comExcel.SetScreenUpdating(0, false, true);
            }
        }

        //-------------------------------------------------------------------------------------------
        /// <summary>
        ///  簡略化モードのデータ取込
        /// </summary>
        /// <returns></returns>
        private static bool ExecuteDataAcqForSimple(object sender, bool isUnitCheck)
        {
            // Runs the checks in order: open port, device info, optional unit check, log files,
            // device connect, then Excel preparation. Each failure undoes what the earlier steps
            // set up before returning false.
            bool retFlag = false;

            // オープンされたシリアルポートの存在チェック
            retFlag = m_formMain.IsValidOpenComPort(sender);
            if (!retFlag)
            {
                // Only the window state is restored here. Later failures also close task
                // communication, and after the log files are open they close those too.
                ExecuteDataAcqFinishSimple(sender, false);
                return false;
            }

            // 機器情報＆測定可能デバイスチェック
            if (!FormGuidanceHelper.IsChekItnAndMeasuretDev(false, false))
            {
                string strMsg = ResourceModule.gMessage71;
                CommonModule.DisplayError(sender, strMsg, ResourceModule.gCaption1);
                ExecuteDataAcqFinishSimple(sender, false);
                m_formMain.CloseTaskComm();
                return false;
            }

            // シンプルモード単位チェック
            if (isUnitCheck)
            {
                if(!FormGuidanceHelper.IsUnitTaskDev(sender))
                {
                    ExecuteDataAcqFinishSimple(sender, false);
                    m_formMain.CloseTaskComm();
                    return false;
                }
            }

            // Logファイルチェック
            if (!MeasureLog.CreateOpenFiles())
            {
                CommonModule.DisplayError(sender, string.Format(ResourceModule.gErrMessage17, MeasureLog.ErrLogFileName), ResourceModule.gCaption1);
                ExecuteDataAcqFinishSimple(sender, false);
                m_formMain.CloseTaskComm();
                return false;
            }

            // デバイスコネクト (グループ対応)
            int intRet = KikiSetter.SetDataConnectModeMulti(1, ComPortManage.OpenComNameArray);
            // A nonzero code is turned into text by ComStatusCode.GetItemMessage. The log files
            // are already open at this point, so they are closed as well.
            if (intRet != 0)
            {
                string strMsg = String.Format(ResourceModule.gErrMessage15, ComStatusCode.GetItemMessage(intRet));
                CommonModule.DisplayError(sender, strMsg, ResourceModule.gCaption1);
                ExecuteDataAcqFinishSimple(sender, false);
                m_formMain.CloseTaskComm();
                MeasureLog.CloseFiles(true);
                return false;
            }

            #region 測定開始前の初期化
            // These form flags are reset after the device connect succeeds and before the Excel
            // preparation.
            m_formMain.m_bOnErrorDaq = false;
            m_formMain.m_bFSWTextInput = false;
            m_formMain.m_bNextTaskWating = false;  // 測定値セット非同期待ちフラグ
            #endregion

            // retFlag is always true here, because a false result has already returned.
            if (!ExecuteDataAcqForExcelSimple(sender, retFlag))
            {
                ExecuteDataAcqFinishSimple(sender, false);
                m_formMain.CloseTaskComm();
                MeasureLog.CloseFiles(true);
                return false;
            }

            // Comm events are enabled only after Excel preparation succeeds; the window is then
            // hidden.
            m_formMain.EnableCommEvent(true);   // ピーリングの場合はRXイベント処理開始
            ExecuteDataAcqFinishSimple(sender, true);
            return true;
        }

        //-------------------------------------------------------------------------------------------
        /// <summary>
        /// 簡略化モードのデータ取込開始後の画面処理
        /// </summary>
        /// <param name="winObj"></param>
        /// <param name="retFlag"></param>
        private static void ExecuteDataAcqFinishSimple(dynamic winObj, bool retFlag)
        {
            // winObj is dynamic, so Hide and Show bind at run time to whatever window is passed;
            // ExecuteSimpleMode passes the device-info list window.
            CommonModuleHelper.SetTopMost(winObj, false);
            // Success hides the window. Failure quits the Excel object, brings the window back in
            // front and releases the quick menu trigger mode.
            if (retFlag)
            {
                // 起動時のクィックメニューの変更阻止
                CommonModule.m_bQuickMenuTriggerMode = true;
                winObj.Hide();
            }
            else
            {
                CommonModule.FormMain.QuitExcelObject();

                // TopMost is set only around Show so the window comes to the front, then cleared.
                CommonModuleHelper.SetTopMost(winObj, true);
                winObj.Show();

                CommonModuleHelper.SetTopMost(winObj, false);

                // 起動時のクイックメニューの変更を許可
                CommonModule.m_bQuickMenuTriggerMode = false;

            }
        }

        //-------------------------------------------------------------------------------------------
        /// <summary>
        ///  簡略化モードのデータ取込
        /// </summary>
        /// <returns></returns>
        private static bool ExecuteDataAcqForExcelSimple(object sender, bool bComOpen)
        {
            // ガイダンスのPauseも解除
            itpak.My_Project.FormFactory.FormGuidance.SetDataAcqPauseMode(false);
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            // For every group and block, resets TargetIndex and resizes each cell's ColorIndex to
            // m_nProjectRepeatCount entries, copying as many old entries as fit. For example, an
            // old array of 3 with a repeat count of 1 keeps only the first entry.
            if (CommonModule.m_GroupNameList.Length > 0)
            {
                for (int lp = 0; lp <= CommonModule.m_GroupNameList.GetUpperBound(0); lp++)
                {
                    for (int lp2 = 0; lp2 <= CommonModule.m_GroupDataList[lp].ExcelCellAddressBuf.Length - 1; lp2++)
                    {
                        CommonModule.m_GroupDataList[lp].TargetIndex[lp2] = 0;
                        for (int lp3 = 0; lp3 <= CommonModule.m_GroupDataList[lp].ExcelCellAddressBuf[lp2].Length - 1; lp3++)
                        {
                            int[] intWork = CommonModule.m_GroupDataList[lp].ExcelCellAddressBuf[lp2][lp3].ColorIndex;
                            CommonModule.m_GroupDataList[lp].ExcelCellAddressBuf[lp2][lp3].ColorIndex = new int[CommonModule.m_nProjectRepeatCount];
                            // A cell with no previous ColorIndex keeps the new zero-filled array.
                            if (!(intWork == null))
                            {
                                System.Array.Copy(intWork, CommonModule.m_GroupDataList[lp].ExcelCellAddressBuf[lp2][lp3].ColorIndex, Math.Min(CommonModule.m_nProjectRepeatCount, intWork.Length));
                            }
                        }
                    }
                    // LastCellIndex restarts at 0 before SetRepeatCellOffset recomputes the repeat
                    // offsets for this group.
                    CommonModule.m_GroupDataList[lp].LastCellIndex = 0;
                    // リピート回数、方向、オフセット設定をチェックして、追加されたリピートデータのベースとなるExcelのセル番地形成
                    m_formMain.SetRepeatCellOffset(lp);
                }
            }

            // Repeat numbers are 1-based; current, previous and last all start at the first
            // repeat.
            CommonModule.m_nCurProjectRepeatNo = 1;
            CommonModule.m_nPreProjectRepeatNo = CommonModule.m_nCurProjectRepeatNo;
            CommonModule.m_nLastProjectRepeatNo = CommonModule.m_nCurProjectRepeatNo;
            CommonModule.m_nPreExcelBufIndex[0] = 0;
            CommonModule.m_bDataAcqComplete = false;
            CommonModule.m_bElapsedTimerOn = false;     // 経過時間タイマ停止

            // The guidance buttons are updated for the 0-based index of the current group.
            m_formMain.UpdateGuidanceButtonView(CommonModule.m_nCurGroupID - 1);

            MeasureLog.ChangeWriteFileList(null);       //どっからでも呼び出し可

            // ***** ブックの保護設定（計測記録用シートの挿入を行っているため、ブック全体）
            if (!m_comExcel.SetExcelProtect(true))
            {
                // A protection failure returns false, and ExecuteDataAcqForSimple then closes task
                // communication and the log files.
                return false;
            }

            return true;
        }

        //-------------------------------------------------------------------------------------------
        //***デバイスデバッグ用*** シンプルモード用：無条件にデータを受け取り測定値を反映させる
        public static void QueryDataAcqExcelForSimple()
        {
            string strData;
            string strPort;

            // Feeds a fixed sample string and port straight into UpdateRecieveData, without
            // touching the serial ports. The string starts with the "01A" prefix that format 0
            // checks for in ConvertMesureDataForKeyEmu.
            strData = "01A+00123.123";
            strPort = "COM11";

            itpak.My_Project.FormFactory.TFormMain.UpdateRecieveData(strData, strPort);
        }

        //-------------------------------------------------------------------------------------------
        /// <summary>
        /// UWaveデータのチェック
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        static public bool IsCheckUWaveFormat(string data)
        {
            // Returns the format check result unchanged. An error is shown only when the check
            // fails and m_nIgnoreDaqError is not 1, with the guidance buttons disabled before the
            // message and re-enabled after it.
            bool retFlg = CommonModuleHelper.IsUWaveFormat(data);
            if ((retFlg) == false && CommonModule.m_nIgnoreDaqError != 1)
            {
                itpak.My_Project.FormFactory.FormGuidance.EnableViewButtonStatus(false);
                CommonModule.DisplayError(m_formMain, ResourceModule.gMes113, ResourceModule.gCaption1);
                itpak.My_Project.FormFactory.FormGuidance.EnableViewButtonStatus(true);
            }

            return retFlg;
        }

        //-------------------------------------------------------------------------------------------
        /// <summary>
        /// メニュー制御(認識タスクのMove時の処理)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void MenuStrip_MouseLeave(object sender, EventArgs e)
        {
            // Does nothing while the data I/F menu item is enabled. ToolStripMenuItemEnable
            // subscribes this handler whenever it disables an item.
            if (!m_formMain.DataIFProcessStripMenuItem.Enabled)
            {
                // *** Enabled状態で途中でキャンセルする場合がある。
                // *** -> 認識タスクでMOVEしているときはキャンセルしない
                var menu = (System.Windows.Forms.MenuStrip)sender;

                // 1:データＩ／Ｆメニュー 2:適用メニュー
                if (!(menu.Items[0].Pressed || menu.Items[1].Pressed))
                {
                    // If neither of the first two top-level items is open, focus moves to the menu
                    // and then to the description box, off the menu strip. The cast assumes sender
                    // is a MenuStrip with at least two items.
                    menu.Focus();
                    m_formMain.tsTextBox_Description.Focus();
                }
            }
        }

        //-------------------------------------------------------------------------------------------
        /// <summary>
        /// メニューの無効/有効設定
        /// </summary>
        /// <param name="item"></param>
        /// <param name="flg"></param>
        public static void ToolStripMenuItemEnable(System.Windows.Forms.ToolStripMenuItem item, bool flg)
        {
            // Removing before adding keeps at most one subscription of this handler, however many
            // items get disabled. Enabling any item removes it, even if another item is still
            // disabled.
            item.Enabled = flg;
            m_formMain.MenuStrip1.MouseLeave -= new EventHandler(MenuStrip_MouseLeave);
            if (!flg)
            {
                m_formMain.MenuStrip1.MouseLeave += new EventHandler(MenuStrip_MouseLeave);
            }
        }

        //-------------------------------------------------------------------------------------------
        /// <summary>
        /// Timer用のカウンター上げ
        /// </summary>
        static public void TimerCountUp()
        {
            // The count climbs to m_timerCountMax + 1, then wraps to 0 on the next call and
            // restarts the start time. For example, with a maximum of 3 the count goes 0, 1, 2, 3,
            // 4, then 0.
            if (m_formMain.m_timerCount > m_formMain.m_timerCountMax)
            {
                m_formMain.m_timerCount = 0;
                m_formMain.m_dStartTime = System.DateTime.Now;
                m_formMain.m_timerInit = true;
            }
            else
            {
                m_formMain.m_timerCount += 1;
            }

            m_formMain.m_timerInterval = true;            // トリガでSetExcelNextData通過OKサイン
        }

        //-------------------------------------------------------------------------------------------
        /// <summary>
        /// Timer用のカウンターリセット
        /// </summary>
        static public void TimerReset(bool curCntFlg)
        {
            // curCntFlg also clears CommonModule's elapsed-timer count. The form's counter, start
            // time and both flags are reset on every call.
            if (curCntFlg == true)
            {
                CommonModule.m_nCurElapsedTimerCount = 0;
            }

            m_formMain.m_timerCount = 0;
            m_formMain.m_dStartTime = System.DateTime.Now;
            m_formMain.m_timerInit = false;
            m_formMain.m_timerInterval = false;
        }
        #endregion
        #endregion
    }
}
