/*
 * Drives one WPF window that lists connected communication devices in two modes. On the
 * information page, device numbers and names can be edited, two-way devices can be powered on or
 * off, and a settings screen can be opened. On the selection page, one device is chosen together
 * with preset, tolerance and measure-count values before simple mode starts. Init fills PageItem's
 * fixed lists, a Show method sets PageTyp and shows the window, and LoadedCommandCommandFncAsync
 * then refreshes device data on a pool thread and rebuilds the rows. Each row is a KikiInfoVal
 * whose PropValList follows a fixed slot layout, indexed through VAL_E by every later handler.
 */
namespace MainApl.ViewModels
{
    using itpak;
    using itpak.Main_Module;
    using itpak.Solronix;
    using itpak.My_Project;
    using itpak.SetApl_Module;
    using itpak.SetApl_WPF;
    using MainApl.Views;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using static itpak.CommonModule;

    /// <summary>
    /// Init must run before anything else, because UpdateViewResourceString writes BtnNameList by
    /// ButtonNumberE index and SetFocus writes IsFocusList by position, and both lists get their
    /// entries only in Init.
    /// </summary>
    public class KikiIfoListWinModel
    {
        #region == 定数 ==
        public const int TYPE_INFO = 0;                                    // 機器情報画面
        public const int TYPE_SELECT = 1;                                  // 機器選択画面

        public const string ICON_POWER_ON = "/Resources/Kiki_PowerOn.png";
        public const string ICON_POWER_OFF = "/Resources/Kiki_PowerOff.png";

        public const string ICON_KIKI_PATH = "/Resources/";
        public const string ICON_KIKI_NO_IMG = "Kiki_NoImage.png";

        /// <summary>
        /// Row border colours: SelectCahange gives BORDER_COL_SELECT to the selected row only on
        /// the selection page, and every other row gets BORDER_COL_NORMAL.
        /// </summary>
        public const string BORDER_COL_NORMAL = "#FFFFFF";
        public const string BORDER_COL_SELECT = "#2CA6E0";
        #endregion

        #region == プロパティ ==
        /// <summary>有効な通信ポートの有無</summary>
        /// <remarks>バインド用</remarks>
        public Reactive.Bindings.ReactiveProperty<bool> IsDevExists { get; set; } =
            new Reactive.Bindings.ReactiveProperty<bool>();

        /// <summary>
        /// Bound page state read and written by almost every method here, without a null check, so
        /// it has to be assigned before Init runs.
        /// </summary>
        public KikiPageItem PageItem { set; get; }
        #endregion

        #region List順番の列挙対
        /// <summary>
        /// Slots of a row's PropValList. Slots 4 and 5 (battery, calibration) and 11 (status) have
        /// no member and are used as plain numbers, which is why the tool block starts at 6.
        /// CreateKikiInfo must add values in exactly this order, because the OK, sort, selection
        /// and power handlers read these indices.
        /// </summary>
        private enum VAL_E
        {
            // 機器情報
            KIKI_USER_MNGNO = 0,       // No
            KIKI_MODEL,                // 機種名(※)
            KIKI_CODE,                 // 品番(※)
            KIKI_SERIAL_NO,            // シリアル番号(※)
            // ツール情報
            ITN_DEV_NO = 6,            // 通信デバイスNo
            ITN_NAME,                  // デバイス名称
            ITN_SERIAL_NO,             // シリアル番号
            ITN_TYPE,                  // 機器タイプ
            ITN_PORT_NO,               // COMポート番号
        };
        #endregion

        #region == private 変数 ==
        /// <summary>
        /// Current mode, TYPE_INFO or TYPE_SELECT, set by ShowkikiInfoView and ShowkikiSelectView;
        /// row building, refresh, the OK button, closing and the title all branch on it.
        /// </summary>
        public int PageTyp = TYPE_INFO;

        /// <summary>
        /// False until the first LoadedCommandCommandFncAsync call, which only sets it and returns;
        /// each later call performs the full refresh.
        /// </summary>
        private bool m_isInitFlag = false;

        /// <summary>画面 WINオブジェクト</summary>
        private KikiIfoListWin m_winObj;

        /// <summary>ユーザー情報管理クラス</summary>
        private UserInfoMng m_userInfoMng;

        #endregion

        #region == public メソッド ==
        /// <summary> 初期化 </summary>
        public void Init()
        {
            // ボタン設定
            PageItem.BtnNameList.Add("OK");
            PageItem.BtnNameList.Add("Cancel");
            PageItem.BtnNameList.Add("ALL");
            PageItem.BtnNameList.Add("On");
            PageItem.BtnNameList.Add("Off");

            // 初期チェック設定
            PageItem.IsCheckedPreset.Value = false;
            PageItem.IsCheckedKousa.Value = false;

            // フォーカス設定
            PageItem.IsFocusList.Add(false);
            // IsFocusList gets three entries, which SetFocus addresses as 0 preset, 1 upper limit
            // and 2 lower limit.
            PageItem.IsFocusList.Add(false);
            PageItem.IsFocusList.Add(false);

            // グループ番号選択
            for (int i = 1; i <= 10; i++)
            {
                // The measure-count choices are the strings "1" to "10"; SetKikiSelect picks "1",
                // and SetKikiPrePareSet and the OK handler parse the choice back to an int.
                PageItem.MeasureNumList.Add(i.ToString());
            }

            // グループ番号　初期値設定
            PageItem.SelectKikiItemIndex.Value = -1;

            // SetKikiSelect and the selection-page OK branch use this manager to read and store
            // the user's last-used tool serial.
            m_userInfoMng = UserInfoMng.CreateInstance();
        }

        /// <summary>
        /// 機器情報作成
        /// </summary>
        private void CreateKikiInfo()
        {
            // リストボックス情報の開放
            PageItemDispose();

            // With no entries, IsDevExists goes false and an error is shown; the list stays empty
            // because PageItemDispose has already cleared it.
            if (ListupVCP.gITVCPItemList.Count > 0)
            {
                // j is the 1-based row number shown to the user and counts only rows that are
                // listed. z is the index into ComPortManage.ConnectRetCodeArray, one entry per
                // device of m_VCPITDevicesInfo, skipped ones included.
                int j = 0;
                int z = 0;
                foreach (USBIT_DATA item in m_VCPITDevicesInfo)
                {
                    // 選択画面の場合は Specolの機器情報を表示しない
                    if (PageTyp == TYPE_SELECT && item.Type == "FSW")
                    {
                        // Only the selection page drops FSW devices. The information page lists
                        // every device, so there j - 1 equals z for each row.
                        z++;
                        continue;
                    }

                    // 有効な通信ポートが存在する
                    IsDevExists.Value = true;

                    USB_ST_DATA dataUsbSt;
                    // Status record for this port; it supplies the power state, the icon code and
                    // the device-side values when the port is two-way.
                    dataUsbSt = CommonModuleHelper.GetUsbSTData(item.ComPort);
                    
                    KikiInfoVal kvals = new KikiInfoVal();

                    kvals.BorderColor.Value = BORDER_COL_NORMAL;

                    // Incremented only after the filter, so numbering has no gaps. With devices A,
                    // FSW, B on the selection page, the rows read 1 and 2 while z takes 0 and 2.
                    j++;

                    // No
                    kvals.No.Value = j.ToString();

                    // 項目名
                    kvals.PropNameList.Add(string.Empty);               // No
                    // The names list gets twelve empty entries in all, slots 0 to 11, so
                    // UpdateViewResourceString can assign each slot by index; the group value in
                    // slot 12 has no name.
                    kvals.PropNameList.Add(string.Empty);               // 機種名
                    kvals.PropNameList.Add(string.Empty);               // 品番
                    kvals.PropNameList.Add(string.Empty);               // シリアル番号
                    kvals.PropNameList.Add(string.Empty);               // 電池
                    kvals.PropNameList.Add(string.Empty);               // 校正履歴
                    kvals.PropNameList.Add(string.Empty);               // ツールNo
                    kvals.PropNameList.Add(string.Empty);               // 機器名
                    kvals.PropNameList.Add(string.Empty);               // シリアル番号
                    kvals.PropNameList.Add(string.Empty);               // 機器タイプ
                    kvals.PropNameList.Add(string.Empty);               // COMポート番号
                    kvals.PropNameList.Add(string.Empty);               // 通信状態

                    // Only two-way ports carry the device-side data gathered by UpdateDeviceInfo;
                    // other ports get empty strings in slots 0 to 5, so the tool slots still start
                    // at 6.
                    if (CommonModuleHelper.IsTwoWayComPort(item.ComPort))
                    {
                        // 双方向デバイスの場合
                        // 電源OFF ON
                        if (!string.IsNullOrEmpty(dataUsbSt.PowerState) && dataUsbSt.PowerState.Equals("2"))
                        {
                            // Power state "2" shows the on icon; an empty, null or any other value
                            // shows the off icon.
                            kvals.PowerIcon.Value = ICON_POWER_ON;
                        }
                        else
                        {
                            kvals.PowerIcon.Value = ICON_POWER_OFF;
                        }

                        // Kikiアイコン設定
                        kvals.KikiIcon.Value = GetIconImg(dataUsbSt.ProductCode);

                        // 機器情報設定
                        kvals.PropValList.Add(dataUsbSt.UserMngNo);               // No.
                        // With the line above, these fill slots 0 to 5: management number, model,
                        // code and serial, followed by battery and calibration date.
                        kvals.PropValList.Add(dataUsbSt.Model);                   // 機種名
                        kvals.PropValList.Add(dataUsbSt.ProductCode);             // 品番
                        kvals.PropValList.Add(dataUsbSt.SerialNo);                // 機種
                        kvals.PropValList.Add(dataUsbSt.Batery);                  // 電池
                        kvals.PropValList.Add(dataUsbSt.CalibeDay);               // 校正履歴

                        // The settings-mode button is shown for two-way devices, and the selection
                        // page hides it again further down.
                        kvals.SetModeVisi.Value = Visibility.Visible;
                    }
                    else
                    {
                        kvals.KikiIcon.Value = ICON_KIKI_PATH + ICON_KIKI_NO_IMG;

                        kvals.PropValList.Add(string.Empty);                     // No.
                        kvals.PropValList.Add(string.Empty);                     // 機種名
                        kvals.PropValList.Add(string.Empty);                     // 品番
                        kvals.PropValList.Add(string.Empty);                     // 機種
                        kvals.PropValList.Add(string.Empty);                     // 電池
                        kvals.PropValList.Add(string.Empty);                     // 校正履歴

                        kvals.SetModeVisi.Value = Visibility.Hidden;
                    }

                    // Slot 6 (ITN_DEV_NO) holds the editable device number, which CheckDeviceInfo
                    // validates and the OK handler writes back.
                    kvals.PropValList.Add(item.DeviceID);                  // デバイスID
                    kvals.MarginList.Add(new Thickness(0, 0, 0, 5));
                    // One margin and one error-visibility entry per row, matching the single
                    // message CheckDeviceInfo keeps in each list; the margin is 5 without an error
                    // and 20 with one.
                    kvals.InputValErrVisi.Add(Visibility.Collapsed);

                    // ツール
                    kvals.PropValList.Add(item.Name);
                    // With the line above, these fill slots 7 to 10: name, tool serial, type and
                    // COM port. The port is the key the power, selection and OK handlers use to
                    // find the device again.
                    kvals.PropValList.Add(item.SerialNo);
                    kvals.PropValList.Add(item.Type);
                    kvals.PropValList.Add(item.ComPort);
                    // Adds slot 11, the connection status text, from the return code stored at
                    // position z.
                    SetStatus(z, kvals);

                    // Slot 12 holds the group ID padded to two digits, so 3 shows as "03".
                    kvals.PropValList.Add(item.GroupID.ToString("00"));      // グループ

                    // The row's settings button calls BtnSetModeCommandFnc with the command
                    // parameter.
                    kvals.BtnSetModeCommand.Subscribe(x => BtnSetModeCommandFnc(x));

                    // 機器選択の場合は 設定モード遷移ボタンは表示しない
                    if (PageTyp == TYPE_SELECT)
                    {
                        kvals.SetModeVisi.Value = Visibility.Hidden;
                    }

                    // 入力文字エラー
                    kvals.InputValErrList.Add(string.Empty);        // デバイスNo
                    // Rows are added in device order, and SetKikiSelect may later move one of them
                    // to the top.
                    PageItem.ListBoxItems.Add(kvals);
                    z++;
                }
            }
            else
            {
                IsDevExists.Value = false;
                DisplayError(ComFactory.KikiIfoListWin, ResourceModule.gMessage18, ResourceModule.gCaption1);
            }
        }

        /// <summary>
        /// 機器IMGを取得する
        /// </summary>
        /// <param name="code">機器コードの値</param>
        /// <returns>機器IMGのURL</returns>
        private string GetIconImg(string code)
        {
            // Default for each case that finds no entry.
            string path = ICON_KIKI_PATH + ICON_KIKI_NO_IMG;

            if (string.IsNullOrEmpty(code))
            {
                return path;
            }

            // The lookup key is the first three characters, so shorter codes cannot match. For
            // example, a code "AB" keeps the default, while "ABC12" looks up "ABC".
            if (code.Length < 3)
            {
                return path;
            }

            string grpCode = code.Substring(0, 3);
            if (m_kikiIconDicionary.ContainsKey(grpCode))
            {
                // The dictionary value is a file name, which is joined to the resources folder.
                path = ICON_KIKI_PATH + m_kikiIconDicionary[grpCode];
            }

            return path;
        }

        private void PageItemDispose()
        {
            // CreateKikiInfo builds fresh KikiInfoVal objects on each refresh, so the old rows are
            // disposed before Clear.
            foreach (var item in PageItem.ListBoxItems)
            {
                item.Dispose();
            }

            PageItem.ListBoxItems.Clear();
        }

        /// <summary>
        /// ToolStatus
        /// </summary>
        /// <param name="val"></param>
        /// <param name="index"></param>
        private void SetStatus(int index, KikiInfoVal val)
        {
            // The index counts every device, filtered ones included, so it is not the row number.
            // A code of 0 shows the OK text in black; any other code shows the NG text in red,
            // with that code's message in parentheses. Exactly one value is added, and it becomes
            // slot 11.
            int status = ComPortManage.ConnectRetCodeArray[index];
            if (status == 0)
            {
                val.PropValList.Add(ResourceModule.gConnectOK);
                val.StatusColor.Value = "#000000";
            }
            else
            {
                val.PropValList.Add(ResourceModule.gConnectNG + @"(" + ComStatusCode.GetItemMessage(status) + @")");
                val.StatusColor.Value = "#FF0000";
            }
        }

        /// <summary> 機器情報表示 </summary>
        /// <param name="updateFlg">更新フラグ[false:画面表示の更新を行わない]</param>
        public void ShowkikiInfoView(bool updateFlg)
        {
            // PageTyp is set before Show, so a handler triggered by showing already sees the
            // information mode.
            PageTyp = TYPE_INFO;

            // The same window instance serves both modes; it is kept in m_winObj as the owner for
            // progress bars and error dialogs.
            ComFactory.KikiIfoListWin.Show();
            m_winObj = ComFactory.KikiIfoListWin;

            PageItem.KikiInfoVisi.Value = Visibility.Visible;
            PageItem.KikiSelectVisi.Value = Visibility.Collapsed;

            // Applies the mode's title and labels at once; rows are labelled again after the
            // refresh rebuilds them.
            UpdateViewResourceString();

            // The millisecond timestamp differs on each call, so the bound property changes and
            // raises its change notification each time the page is shown with updateFlg true.
            if (updateFlg)
            {
                // デバイス マウントアンマウントイベント
                PageItem.IsPageShowEvnet.Value = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            }
        }

        /// <summary> 機器選択表示 </summary>
        /// <param name="updateFlg">更新フラグ[false:画面表示の更新を行わない]</param>
        public void ShowkikiSelectView(bool updateFlg)
        {
            PageTyp = TYPE_SELECT;

            // Topmost is set around Show and cleared afterwards, so the window comes in front once
            // without staying above other windows.
            ComFactory.KikiIfoListWin.Topmost = true;
            ComFactory.KikiIfoListWin.Show();
            m_winObj = ComFactory.KikiIfoListWin;
            m_winObj.Topmost = false;

            PageItem.KikiInfoVisi.Value = Visibility.Collapsed;
            PageItem.KikiSelectVisi.Value = Visibility.Visible;

            UpdateViewResourceString();

            if (updateFlg)
            {
                // Values entered in an earlier selection are cleared only when the page is
                // refreshed.
                PageItem.IsCheckedPreset.Value = false;
                PageItem.IsCheckedKousa.Value = false;
                PageItem.Preset.Value = string.Empty;
                PageItem.KousaUp.Value = string.Empty;
                PageItem.KousaDn.Value = string.Empty;
                PageItem.LbUnit.Value = string.Empty;

                // デバイス マウントアンマウントイベント
                PageItem.IsPageShowEvnet.Value = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            }
        }

        /// <summary> 機器選択画面チェック </summary>
        private void SetKikiSelect()
        {
            // 機器選択画面の場合
            if (PageTyp == TYPE_SELECT)
            {
                // 測定回数の設定
                PageItem.MeasureNumSelectVal.Value = 1.ToString();

                // 前回使用したプローブを先頭にする
                if (!string.IsNullOrEmpty(LoginInfo.LoginUserId))
                {
                    // Runs only when someone is logged in; the user's last-used tool serial
                    // decides which row SortPageDevInfoList moves to the top.
                    UserInfo user = m_userInfoMng.GetUser(LoginInfo.LoginUserId);
                    SortPageDevInfoList(user.UseItnSerialno);
                }

                // 1つ目を選択状態にする
                if (PageItem.ListBoxItems.Count > 0)
                {
                    // Row 0 is selected; after sorting, that is the last-used device whenever it
                    // is listed.
                    PageItem.SelectKikiItemIndex.Value = 0;
                }
            }
        }

        /// <summary>
        /// 1つ前回使用したプローブを先頭に持ってくる
        /// </summary>
        /// <param name="serialNo"></param>
        /// <returns></returns>
        private int SortPageDevInfoList(string serialNo)
        {
            // Returns the new index of the matched row, which is always 0. When the serial is
            // empty, nothing matches, or the match is already first, no row moves.
            int target = 0;
            KikiInfoVal wkItem = null;

            if (string.IsNullOrEmpty(serialNo))
            {
                return target;
            }

            // 対象機器データの取得
            for (int lpCnt = 0; lpCnt < PageItem.ListBoxItems.Count; lpCnt++)
            {
                // Compares against the exact tool serial in slot 8.
                wkItem = PageItem.ListBoxItems[lpCnt];
                if (serialNo.Equals(wkItem.PropValList[(int)VAL_E.ITN_SERIAL_NO]))
                {
                    target = lpCnt;
                    break;
                }
            }

            // target stays 0 when nothing matched, so wkItem, which then holds the last row, is
            // never moved.
            if (target != 0)
            {
                PageItem.ListBoxItems.RemoveAt(target);
                PageItem.ListBoxItems.Insert(0, wkItem);

                for (int lpCnt = 0; lpCnt < PageItem.ListBoxItems.Count; lpCnt++)
                {
                    wkItem = PageItem.ListBoxItems[lpCnt];
                    // Rows are renumbered from 1 after the move. For rows A, B, C where C matches,
                    // the order becomes C, A, B, numbered 1, 2, 3.
                    wkItem.No.Value = (lpCnt + 1).ToString();
                }

                target = 0;
            }

            return target;
        }
        #endregion

        #region == コマンド ==
        #region ＜初期化＞
        public async void LoadedCommandCommandFncAsync()
        {
            string fnc = "KikiIfoListWinModel.LoadedCommandCommandFncAsync";
            // The first call returns without refreshing.
            if (!m_isInitFlag)
            {
                m_isInitFlag = true;
                return;
            }

            // スプラッシュ中は Winを 操作禁止とする
            ComFactory.KikiIfoListWin.IsEnabled = false;

            // The progress bar is sized to the gITVCPItemList count; UpdateDeviceInfo advances it
            // once per open port.
            var barModel = ComFactory.WinProgressBarModel;
            try
            {
                // プログレスバー表示
                barModel.ProgressShow(m_winObj, ListupVCP.gITVCPItemList.Count, ResourceModule.gGetDevInfo);

                // Ports are closed before the refresh queries the devices.
                CloseCom();

                // Device queries run through Task.Run on a pool thread, so the window does not
                // wait on each device's answer.
                await Task.Run(() =>
                {
                    // デバイス情報アップデート
                    UpdateDeviceInfo();
                });
            }
            catch (Exception e)
            {
                // A failed refresh is logged and reported, but the code below still runs, so the
                // list is rebuilt from whatever data the refresh left behind.
                ComLogger.Log.Exception(fnc, e);
                DisplayError(
                    ComFactory.KikiIfoListWin,
                    string.Format(ResourceModule.gErrMessage14, e.Message),
                    ResourceModule.gCaption1);
            }
            // プログレスバー終了
            barModel.ProgressFinish();

            // Order matters: rows must exist before SetKikiSelect can sort and select them, and
            // UpdateViewResourceString then labels the new rows.
            CreateKikiInfo();
            SetKikiSelect();
            UpdateViewResourceString();

            // The window is enabled again on both the normal and the error path.
            ComFactory.KikiIfoListWin.IsEnabled = true;
        }

        /// <summary>
        /// デバイス情報の更新
        /// </summary>
        private void UpdateDeviceInfo()
        {
            string fnc = "KikiIfoListWinModel.UpdateDeviceInfo";
            ComLogger.Log.Debug(fnc, "Start");

            var barModel = ComFactory.WinProgressBarModel;

            CheckITVCPDevices(false, true, true);

            // The selection page needs no device-side details, so it skips the per-port queries
            // and does not advance the progress bar.
            if (PageTyp == TYPE_SELECT)
            {
                return;
            }

            KikiGetter kikiGetter = new KikiGetter();
            // The same lpCnt indexes OpenComNameArray, ConnectRetCodeArray and the progress value,
            // so progress ends at the open-port count.
            for (int lpCnt = 0; lpCnt < ComPortManage.OpenComNameArray.Length; lpCnt++)
            {
                string comPort = ComPortManage.OpenComNameArray[lpCnt];

                // 双方向デバイス以外はスキップする
                if (!CommonModuleHelper.IsTwoWayComPort(comPort))
                {
                    barModel.ProgressUpdate(lpCnt + 1);
                    continue;
                }

                // 機器情報取得
                string[] vals;
                // Queries one two-way port; a nonzero return is kept as that port's connect code,
                // which SetStatus later shows as NG.
                int ret = kikiGetter.GetKikiListInfo(lpCnt, comPort, out vals);
                if (ret != 0)
                {
                    ComPortManage.ConnectRetCodeArray[lpCnt] = ret;
                }
                else
                {
                    USB_ST_DATA data = CommonModuleHelper.GetUsbSTData(comPort);
                    // vals holds four values in order: management number, battery, calibration
                    // date and power state; CreateKikiInfo shows them in slots 0, 4, 5 and as the
                    // power icon.
                    data.UserMngNo = vals[0];
                    data.Batery = vals[1];
                    data.CalibeDay = vals[2];
                    data.PowerState = vals[3];
                }

                barModel.ProgressUpdate(lpCnt + 1);
            }

            ComLogger.Log.Debug(fnc, "End");
        }
        #endregion

        #region ＜決定ボタン＞
        public void BtnOkCommandFnc()
        {
            // Ports are closed first on both pages, even when validation fails below.
            CloseCom();

            // 通常画面
            if (PageTyp == TYPE_INFO)
            {
                // All device numbers are checked before anything is written; on failure the rows
                // show their messages and nothing is saved.
                if (!CheckDeviceInfo())
                {
                    DisplayError(m_winObj, ResourceModule.gMes122, ResourceModule.gCaption1);
                    return;
                }

                // テーブル更新
                foreach (KikiInfoVal kikiIfoVal in PageItem.ListBoxItems)
                {
                    // Type and tool serial identify the device, while the device number and name
                    // hold the user's edits.
                    string type = kikiIfoVal.PropValList[(int)VAL_E.ITN_TYPE];
                    string serialNo = kikiIfoVal.PropValList[(int)VAL_E.ITN_SERIAL_NO];
                    string devNo = kikiIfoVal.PropValList[(int)VAL_E.ITN_DEV_NO];

                    for (int lpCnt = 0; lpCnt < m_VCPITDevicesInfo.Length; lpCnt++)
                    {
                        USBIT_DATA data = m_VCPITDevicesInfo[lpCnt];
                        // Matched case-insensitively; every matching entry, not only the first,
                        // gets the edited number and name.
                        if (data.Type.ToUpper() == type.ToUpper() &&
                            data.SerialNo.ToUpper() == serialNo.ToUpper())
                        {
                            m_VCPITDevicesInfo[lpCnt].DeviceID = kikiIfoVal.PropValList[(int)VAL_E.ITN_DEV_NO];
                            m_VCPITDevicesInfo[lpCnt].Name = kikiIfoVal.PropValList[(int)VAL_E.ITN_NAME];
                        }
                    }

                    // Only the first stored entry already using this device number is examined. If
                    // its type or serial differ, it is marked Deleted; an entry for the same
                    // device is left as it is.
                    for (int i = 0; i < m_USBITInfo.Length; i++)
                    {
                        USBIT_DATA data = m_USBITInfo[i];
                        if (data.DeviceID.Equals(devNo))
                        {
                            if (data.Type.ToUpper() == type.ToUpper() &&
                                data.SerialNo.ToUpper() == serialNo.ToUpper())
                            {
                                break;
                            }
                            else
                            {
                                m_USBITInfo[i].Deleted = true;
                                break;
                            }
                        }
                    }
                }

                // データの更新
                FormFactory.TFormMain.UpdateITVCPDevicesInfo();

                // メイン画面更新
                FormFactory.TFormMenu.ShowCommand();
                // The window hides only after a valid save; on a validation failure it stays open.
                ComFactory.KikiIfoListWin.Hide();
            }
            // 機器選択画面
            else
            {
                // With no device listed (none connected, or all filtered out) no row is
                // selected, and there is nothing to choose.
                if (!CheckDeviceInfoForSelectPage() || PageItem.SelectKikiItemIndex.Value < 0)
                {
                    return;
                }

                // SetKikiSelect selects row 0 whenever rows exist.
                KikiInfoVal kikiIfo = PageItem.ListBoxItems[PageItem.SelectKikiItemIndex.Value];

                // Defaults for devices other than UWR: no channel, no unit ID and drive mode "0".
                string channel = string.Empty;
                string unitId = string.Empty;
                string driveMode = "0";

                // A UWR device needs a channel chosen in a dialog, and the channel, unit ID and
                // drive mode are read from the dialog model after ShowView returns.
                if (kikiIfo.PropValList[(int)VAL_E.ITN_TYPE].Equals("UWR"))
                {
                    // 通信チャンネル選択
                    ComFactory.SelectUWaveChannelModel.ShowView(kikiIfo);
                    channel = ComFactory.SelectUWaveChannelModel.SelectChannel;

                    // 選択キャンセルの場合
                    if (string.IsNullOrEmpty(channel))
                    {
                        // Nothing is stored and the window stays open.
                        return;
                    }

                    // 通信ユニットID
                    unitId = ComFactory.SelectUWaveChannelModel.UwaveTDeviceID;

                    // 動作モード
                    driveMode = ComFactory.SelectUWaveChannelModel.UWaveTDriveMode;
                }

                // 前回使用したプローブの保持
                if (!string.IsNullOrEmpty(LoginInfo.LoginUserId))
                {
                    // ユーザーマスタ情報取得
                    UserInfo user = m_userInfoMng.GetUser(LoginInfo.LoginUserId);
                    // The chosen tool serial (slot 8) is what SortPageDevInfoList matches next
                    // time, which puts this device first.
                    user.UseItnSerialno = kikiIfo.PropValList[(int)VAL_E.ITN_SERIAL_NO];

                    // シリアル番号の更新
                    m_userInfoMng.UpdateUserInfo(user, false);
                }
                // MeasureNumSelectVal holds one of "1" to "10" from Init's list.
                CommonModuleHelper.SimplModewGrpNum = int.Parse(PageItem.MeasureNumSelectVal.Value);

                // パラメータ生成
                string[] inValue = new string[14];
                // Slots 0 to 4 carry preset and tolerance only when SetKikiPrePareSet enabled
                // them, and each is "0" otherwise. The values are converted from the culture's
                // number format before being passed.
                if (PageItem.IsEnablePreset.Value)
                {
                    inValue[0] = PageItem.IsCheckedPreset.Value ? "1" : "0";                                             // プリセット有無
                    inValue[1] = CommonModuleHelper.ConvertCulturetToStanDard(PageItem.Preset.Value, "Preset1");          // プリセット値
                }
                else
                {
                    inValue[0] = "0";
                    inValue[1] = "0";
                }

                if (PageItem.IsEnableKousa.Value)
                {
                    inValue[2] = PageItem.IsCheckedKousa.Value ? "1" : "0";                                              // 公差有無
                    inValue[3] = CommonModuleHelper.ConvertCulturetToStanDard(PageItem.KousaUp.Value, "KousaP1Up");       // 上限値
                    inValue[4] = CommonModuleHelper.ConvertCulturetToStanDard(PageItem.KousaDn.Value, "KousaP1Dn");       // 下限値
                }
                else
                {
                    inValue[2] = "0";
                    inValue[3] = "0";
                    inValue[4] = "0";
                }

                // The unit SelectCahange set for the chosen device, which is empty for non-two-way
                // ports.
                inValue[5] = PageItem.LbUnit.Value;                                      // 単位
                inValue[6] = kikiIfo.PropValList[(int)VAL_E.ITN_TYPE];                   // 機器タイプ
                inValue[7] = channel;                                                    // 通信チャンネル
                inValue[8] = unitId;                                                     // 通信ユニットID
                inValue[9] = driveMode;                                                  // 動作モード
                // Slots 10 to 13 copy the device-side values, which are empty strings for
                // non-two-way ports.
                inValue[10] = kikiIfo.PropValList[(int)VAL_E.KIKI_SERIAL_NO];            // シリアル番号
                inValue[11] = kikiIfo.PropValList[(int)VAL_E.KIKI_CODE];                 // 品番
                inValue[12] = kikiIfo.PropValList[(int)VAL_E.KIKI_MODEL];                // 機種名
                inValue[13] = kikiIfo.PropValList[(int)VAL_E.KIKI_USER_MNGNO];           // No

                try
                {
                    ComFactory.KikiIfoListWin.IsEnabled = false;

                    // The window stays disabled while ExecuteSimpleMode runs with the COM port
                    // from slot 10.
                    bool ret = FormMainHelper.ExecuteSimpleMode(kikiIfo.PropValList[(int)VAL_E.ITN_PORT_NO], inValue);

                    // 実行できなかった場合は画面を閉じない
                    if (!ret)
                    {
                        return;
                    }
                }
                finally
                {
                    // Runs on every exit from the try, including the early return, so the window
                    // is not left disabled.
                    ComFactory.KikiIfoListWin.IsEnabled = true;
                }

                // The window is hidden only after ExecuteSimpleMode reports success.
                ComFactory.KikiIfoListWin.Hide();
            }
        }
        #endregion

        #region ＜キャンセルボタン＞
        /// <summary> キャンセルボタン </summary>
        public void BtnCancelCommandFnc()
        {
            // Cancel shares the close path: ports are closed, the window is hidden and the menu is
            // shown.
            FormClse();
        }
        #endregion

        #region ＜電源ボタン＞
        /// <summary> 電源ボタン </summary>
        /// <param name="param">"ON"：電源ON, "OFF":電源OFF</param>
        public async void BtnPowerCommandFnc(string param)
        {
            string fnc = "KikiIfoListWinModel.BtnPowerCommandFnc";
            // 設定結果リスト
            List<USB_ST_DATA> okList = new List<USB_ST_DATA>();
            // These lists collect each row's status record by outcome and are passed to the result
            // window.
            List<USB_ST_DATA> ngList = new List<USB_ST_DATA>();
            List<USB_ST_DATA> noList = new List<USB_ST_DATA>();

            // 電源制御成功時にアイコンを差し替えた結果をリスト化する
            List<string> powerImgList = new List<string>();

            // スプラッシュ中は Winを 操作禁止とする
            ComFactory.KikiIfoListWin.IsEnabled = false;

            // The bar is sized to the row count; PowerControlMulti advances it once per row.
            var barModel = ComFactory.WinProgressBarModel;

            // プログレスバー表示
            barModel.ProgressShow(m_winObj, PageItem.ListBoxItems.Count, ResourceModule.gPrepareSetting);

            try
            {
                // PowerControlMulti runs on a pool thread, starts one task per two-way device and
                // waits for each of them.
                await Task.Run(() =>
                {
                    PowerControlMulti(param, powerImgList, okList, ngList, noList);
                });
            }
            catch (Exception e)
            {
                ComLogger.Log.Exception(fnc, e);
                DisplayError(
                    ComFactory.KikiIfoListWin,
                    string.Format(ResourceModule.gErrMessage15, e.Message),
                    ResourceModule.gCaption1);
            }

            // プログレスバー終了
            barModel.ProgressFinish();

            // 結果表示
            ComFactory.ResultMessageWinModel.ShowView(ResourceModule.gPowerControl, okList, ngList, noList);

            ComFactory.KikiIfoListWin.IsEnabled = true;

            // powerImgList holds one image per row in list order, so row i gets entry i: the new
            // power icon on success, and a blank image for failed and non-two-way rows.
            int i = 0;
            foreach (KikiInfoVal val in PageItem.ListBoxItems)
            {
                val.PowerIcon.Value = powerImgList[i++];
            }
        }

        /// <summary> 順次設定処理 </summary>
        /// <param name="param">ON：電源ON OFF: 電源OFF</param>
        /// <param name="powerImg">電源制御結果のImgリスト</param>
        /// <param name="okList">正常設定リスト</param>
        /// <param name="ngList">異常設定リスト</param>
        /// <param name="noList">無効設定リスト</param>
        private void PowerControl(string param, List<string> powerImg, List<USB_ST_DATA> okList, List<USB_ST_DATA> ngList, List<USB_ST_DATA> noList)
        {
            // Sequential variant: mode 1 for "ON" and 2 for any other text, passed to KikiSetter
            // together with the matching icon.
            int mode = 0;
            string img;
            if (param.Equals("ON"))
            {
                mode = 1;
                img = ICON_POWER_ON;
            }
            else
            {
                mode = 2;
                img = ICON_POWER_OFF;
            }

            var barModel = ComFactory.WinProgressBarModel;
            int index = 1;
            USB_ST_DATA data;
            string CON_NAME_POWER_CONTROL = "PowerControl";

            foreach (KikiInfoVal kikiIfo in PageItem.ListBoxItems)
            {
                // ポート番号情報
                string wkdata = kikiIfo.PropValList[(int)VAL_E.ITN_PORT_NO];
                data = CommonModuleHelper.GetUsbSTData(wkdata);

                // Rows whose port IsNewItn rejects go to noList with a blank icon, and they do not
                // advance the progress bar.
                if (!CommonModuleHelper.IsNewItn(wkdata))
                {
                    powerImg.Add("/Resources/Blank.png");
                    noList.Add(data);
                    continue;
                }

                // パラメータ生成
                KikiSetter kikiSetter = new KikiSetter(wkdata, null, CON_NAME_POWER_CONTROL, mode);
                // A zero return counts as success; icons and results are collected row by row in
                // list order.
                if (kikiSetter.SetAplIndexPrram() == 0)
                {
                    powerImg.Add(img);
                    okList.Add(data);
                }
                else
                {
                    // 異常の場合はエラー情報を取得する
                    ComPortManage pm = new ComPortManage();
                    // On failure, the error code is read from the first item of the port's
                    // PowerControl group.
                    KikiGroupItem group = pm.GetKikiGroup(wkdata).GetGroupKey(CON_NAME_POWER_CONTROL);
                    data.ErrCode = group.ItemList[0].ValError;
                    powerImg.Add("/Resources/Blank.png");
                    ngList.Add(data);
                }

                // プログレスバー更新
                barModel.ProgressUpdate(index++);
            }
        }

        /// <summary> 並行電源制御設定処理 </summary>
        /// <param name="param">ON：電源ON OFF: 電源OFF</param>
        /// <param name="powerImg">電源制御結果のImgリスト</param>
        /// <param name="okList">正常設定リスト</param>
        /// <param name="ngList">異常設定リスト</param>
        /// <param name="noList">無効設定リスト</param>
        private void PowerControlMulti(string param, List<string> powerImg, List<USB_ST_DATA> okList, List<USB_ST_DATA> ngList, List<USB_ST_DATA> noList)
        {
            string fnc = "KikiIfoListWinModel.PowerControlMulti";
            ComLogger.Log.Debug(fnc, "Start");

            // Same mode and icon choice as PowerControl.
            int mode = 0;
            string img;
            if (param.Equals("ON"))
            {
                mode = 1;
                img = ICON_POWER_ON;
            }
            else
            {
                mode = 2;
                img = ICON_POWER_OFF;
            }

            var barModel = ComFactory.WinProgressBarModel;
            USB_ST_DATA data;
            string CON_NAME_POWER_CONTROL = "PowerControl";

            // 起動タスクリスト
            List<Task<int>> tasks = new List<Task<int>>();

            // 機器リスト位置情報
            List<int> taskArrayNum = new List<int>();

            // プログレスバー制御
            int index = 1;

            // リストIndex
            int taskRetAryNum = 0;

           // 送信情報作成
            foreach (KikiInfoVal kikiIfo in PageItem.ListBoxItems)
            {
                // ポート番号情報
                string wkdata = kikiIfo.PropValList[(int)VAL_E.ITN_PORT_NO];
                data = CommonModuleHelper.GetUsbSTData(wkdata);

                // Each row first gets a blank image, so powerImg has one entry per row in list
                // order, and only successes overwrite theirs later.
                powerImg.Add("/Resources/Blank.png");

                // 双方向デバイスではないので処理対象より除外
                if (!CommonModuleHelper.IsTwoWayComPort(wkdata))
                {
                    // Non-two-way rows are counted before any task ends, and taskRetAryNum still
                    // advances so later rows map to their own index.
                    noList.Add(data);

                    // プログレスバー更新
                    barModel.ProgressUpdate(index++);
                    taskRetAryNum++;

                    continue;
                }

                // パラメータ生成
                KikiSetter kikiSetter = new KikiSetter(wkdata, null, CON_NAME_POWER_CONTROL, mode);

                // One task per two-way device; kikiSetter is declared inside the loop, so each
                // lambda captures its own instance.
                Task<int> task = Task.Run(() =>
                {
                    return kikiSetter.SetAplIndexPrram();
                });

                tasks.Add(task);
                // taskArrayNum[k] is the row index for tasks[k]; the two lists are always trimmed
                // together below, so this stays true.
                taskArrayNum.Add(taskRetAryNum++);
            }

            int totalTaskNum = tasks.Count;
            ComPortManage cpm = new ComPortManage();
            // Results are handled in completion order, once per started task. Example: rows 0 (not
            // two-way), 1 and 2 give tasks [t1, t2] with rows [1, 2]; if t2 ends first, WaitAny
            // returns 1, row 2 is handled, and the lists shrink to [t1] and [1].
            for (int taskAllCnt = 0; taskAllCnt < totalTaskNum; taskAllCnt++)
            {
                Task[] taskAry = tasks.ToArray();
                // The array is rebuilt each pass from only the unhandled tasks, since a finished
                // task left in it would be returned again.
                int taskPtr = Task.WaitAny(taskAry);
                int taskRealAryNum = taskArrayNum[taskPtr];

                string taskKiki = PageItem.ListBoxItems[taskRealAryNum].PropValList[(int)VAL_E.ITN_PORT_NO];
                data = CommonModuleHelper.GetUsbSTData(taskKiki);

                // 送信に成功した場合のみ
                if (tasks[taskPtr].Result == 0)
                {
                    // Writes by row index, so the icon lands on the right row whatever the
                    // completion order.
                    powerImg[taskRealAryNum] = img;
                    okList.Add(data);
                }
                else
                {
                    // エラーコード取得
                    KikiGroupItem group = cpm.GetKikiGroup(taskKiki).GetGroupKey(CON_NAME_POWER_CONTROL);
                    // Same error-code lookup as PowerControl, through one ComPortManage instance.
                    data.ErrCode = group.ItemList[0].ValError;
                    ngList.Add(data);
                }

                // プログレスバー更新
                barModel.ProgressUpdate(index++);
                ComLogger.Log.Debug(fnc, string.Format("{0} = Result = {1}", taskKiki, tasks[taskPtr].Result));

                tasks.RemoveAt(taskPtr);
                taskArrayNum.RemoveAt(taskPtr);
            }

            ComLogger.Log.Debug(fnc, "End");
        }
        #endregion

        #region ＜更新ボタン＞
        /// <summary> 更新ボタン </summary>
        public void BtnUpdateCommandFnc(string param)
        {
            // Reruns the load handler; after the first load its flag is set, so this call performs
            // the full refresh.
            LoadedCommandCommandFncAsync();
        }
        #endregion

        #region ＜設定モード遷移ボタン＞
        /// <summary> 設定モード遷移ボタン </summary>
        private void BtnSetModeCommandFnc(string param)
        {
            // param is read as a 1-based row number. The button is visible only on the information
            // page, where rows are not filtered, so the number minus one indexes
            // m_VCPITDevicesInfo.
            int index = int.Parse(param) - 1;
            USBIT_DATA data = m_VCPITDevicesInfo[index];

            // 対象CommPort情報保存
            ViewComModel.ComPortName = data.ComPort;
            // The settings window gets both the port name and its serial-port index.
            ViewComModel.ComPortIndex = ComPortManage.GetSerialPortIndexFromComName(data.ComPort);

            // This window is hidden before the settings window opens.
            ComFactory.KikiIfoListWin.Hide();
            ComFactory.SetAplMainWindowModel.ShowViewAndGetAll();
        }
        #endregion
        #endregion

        #region == private メソッド ==
        #region ＜正常性チェック＞
        /// <summary>
        /// 機器情報チェック
        /// </summary>
        /// <returns>true:正常 false:異常</returns>
        private bool CheckDeviceInfo()
        {
            bool ret = true;
            bool isErr = false;
            string errMsg;

            int itemNo = 0;
            int index = 0;

            // Snapshot of each row's device number, so each row can be compared with all the
            // others by position.
            List<string> devNoList = new List<string>();
            foreach (KikiInfoVal kikiIfo in PageItem.ListBoxItems)
            {
                devNoList.Add(kikiIfo.PropValList[(int)VAL_E.ITN_DEV_NO]);
            }

            foreach (KikiInfoVal kikiIfo in PageItem.ListBoxItems)
            {
                // チェック対象値
                string wkTargetVal = kikiIfo.PropValList[(int)VAL_E.ITN_DEV_NO];             // デバイスNo

                // 初期化
                isErr = false;
                errMsg = string.Empty;


                // エラー表示の初期化
                kikiIfo.MarginList.Clear();
                kikiIfo.InputValErrList.Clear();
                kikiIfo.InputValErrVisi.Clear();

                // 半角記号・スペース
                if (string.IsNullOrEmpty(wkTargetVal))
                {
                    errMsg = ResourceModule.gMessage1;
                    isErr = true;
                }

                // When both checks fail, this message replaces the empty-value one.
                if (!ComChecker.IsHalfNotSp(wkTargetVal))
                {
                    errMsg = ResourceModule.gErrMessage22;
                    isErr = true;
                }

                // 入力項目の横方向の重複チェック
                if (!isErr)
                {
                    // The row's own position (itemNo) is skipped, so a value is not compared with
                    // itself. Example: numbers "1", "2", "1" flag rows 0 and 2 as duplicates, and
                    // row 1 passes.
                    index = 0;
                    foreach (string val in devNoList)
                    {
                        if (itemNo == index)
                        {
                            index++;
                            continue;
                        }

                        // Exact, case-sensitive comparison.
                        if (val == wkTargetVal)
                        {
                            errMsg = ResourceModule.gMessage28;
                            isErr = true;
                            break;
                        }

                        index++;
                    }
                }

                // エラー設定
                if (isErr)
                {
                    // A failing row gets a margin of 20 instead of 5. The loop keeps checking the
                    // remaining rows, so every message appears at once.
                    kikiIfo.MarginList.Add(new Thickness(0, 0, 0, 20));
                    kikiIfo.InputValErrList.Add(errMsg);
                    kikiIfo.InputValErrVisi.Add(Visibility.Visible);
                    ret = false;
                }
                else
                {
                    kikiIfo.MarginList.Add(new Thickness(0, 0, 0, 5));
                    kikiIfo.InputValErrVisi.Add(Visibility.Collapsed);
                    kikiIfo.InputValErrList.Add(errMsg);
                }

                // itemNo tracks the row position for the duplicate check.
                itemNo++;
            }

            return ret;
        }

        /// <summary>
        /// 機器情報チェック
        /// </summary>
        /// <returns>true:正常 false:異常</returns>
        private bool CheckDeviceInfoForSelectPage()
        {
            // Validation stops at the first failure: it focuses the matching text box, shows a
            // message and returns false. Only fields that are both enabled and checked are
            // validated.
            KikiItemChecker checker = new KikiItemChecker();

            // true:正常 false:異常
            if (PageItem.IsEnablePreset.Value && PageItem.IsCheckedPreset.Value)
            {
                // プリセット初期値チェック
                string val = PageItem.Preset.Value;
                string label = PageItem.LbPreset.Value;
                // An empty value is reported separately from an invalid one, with the field label
                // in the message.
                if (string.IsNullOrEmpty(val))
                {
                    SetFocus(0);
                    DisplayError(m_winObj, string.Format(ResourceModule.gErrMessage2, label), ResourceModule.gCaption1);
                    return false;
                }

                if (!checker.Check(CreateKikiItemConf.CreateKikiItem("Preset1"), val, 0))
                {
                    SetFocus(0);
                    DisplayError(m_winObj, string.Format(ResourceModule.gErrMessage3, label), ResourceModule.gCaption1);
                    return false;
                }
            }

            // true:正常 false:異常
            if (PageItem.IsEnableKousa.Value && PageItem.IsCheckedKousa.Value)
            {
                // 上限値チェック
                string up = PageItem.KousaUp.Value;
                string lbUp = PageItem.LbKousaUp.Value;

                // 下限値チェック
                string down = PageItem.KousaDn.Value;
                string lbDown = PageItem.LbKousaDn.Value;

                // Both limits are checked first for presence, then each for a valid value, and
                // finally as a pair.
                if (string.IsNullOrEmpty(up))
                {
                    SetFocus(1);
                    DisplayError(m_winObj, string.Format(ResourceModule.gErrMessage2, lbUp), ResourceModule.gCaption1);
                    return false;
                }

                if (string.IsNullOrEmpty(down))
                {
                    SetFocus(2);
                    DisplayError(m_winObj, string.Format(ResourceModule.gErrMessage2, lbDown), ResourceModule.gCaption1);
                    return false;
                }

                if (!checker.Check(CreateKikiItemConf.CreateKikiItem("KousaP1Up"), up, 0))
                {
                    SetFocus(1);
                    DisplayError(m_winObj, string.Format(ResourceModule.gErrMessage3, lbUp), ResourceModule.gCaption1);

                    return false;
                }

                if (!checker.Check(CreateKikiItemConf.CreateKikiItem("KousaP1Up"), down, 0))
                {
                    SetFocus(2);
                    DisplayError(m_winObj, string.Format(ResourceModule.gErrMessage3, lbDown), ResourceModule.gCaption1);
                    return false;
                }

                // 上限値と下限値のチェック
                up = CommonModuleHelper.ConvertCulturetToStanDard(up, "KousaP1Up");
                down = CommonModuleHelper.ConvertCulturetToStanDard(down, "KousaP1Dn");
                // The limits are compared after conversion from the culture's number format; when
                // the comparison fails, focus goes to the upper-limit box.
                if (!checker.IsBigSmallNumber(up, down))
                {
                    SetFocus(1);
                    DisplayError(m_winObj, ResourceModule.gErrMessage4, ResourceModule.gCaption1);
                    return false;
                }
            }



            return true;
        }
        #endregion

        /// <summary>
        /// フォーカスを当てる
        /// </summary>
        /// <remarks>テキストボックス使用時のみ使用する</remarks>
        /// <param name="itemNum">フォーカスを当てるテキストボックスの番号</param>
        private void SetFocus(int itemNum)
        {
            // Setting false first makes the value change even when it is already true, so the
            // bound focus is applied again.
            PageItem.IsFocusList[itemNum] = false;
            PageItem.IsFocusList[itemNum] = true;
        }

        /// <summary>機器情報 選択内容の変更</summary>
        public void SelectCahange()
        {
            // The index is -1 after Init, and when the user takes the selection off the row
            // (Ctrl+click).
            if (PageItem.ListBoxItems.Count == 0 || PageItem.SelectKikiItemIndex.Value < 0)
            {
                return;
            }

            // 選択対象
            KikiInfoVal select = PageItem.ListBoxItems[PageItem.SelectKikiItemIndex.Value];

            if (select != null)
            {
                foreach (KikiInfoVal kikiIfoV in PageItem.ListBoxItems)
                {
                    // Highlighting applies only on the selection page; on the information page
                    // every border is reset to normal.
                    if (PageTyp.Equals(TYPE_SELECT))
                    {
                        if (kikiIfoV.Equals(select))
                        {
                            kikiIfoV.BorderColor.Value = BORDER_COL_SELECT;
                        }
                        else
                        {
                            kikiIfoV.BorderColor.Value = BORDER_COL_NORMAL;
                        }
                    }
                    else
                    {
                        kikiIfoV.BorderColor.Value = BORDER_COL_NORMAL;
                    }
                }

                // 対象ツール情報
                string comPort = select.PropValList[(int)VAL_E.ITN_PORT_NO];
                // The unit comes from the port's status record only for two-way ports; other ports
                // show no unit.
                if (CommonModuleHelper.IsTwoWayComPort(comPort))
                {
                    USB_ST_DATA dataUsbSt = CommonModuleHelper.GetUsbSTData(comPort);
                    PageItem.LbUnit.Value = dataUsbSt.Unit;
                }
                else
                {
                    PageItem.LbUnit.Value = string.Empty;
                }

                // 測定回数
                SetKikiPrePareSet(comPort, PageItem.MeasureNumSelectVal.Value);
            }
        }

        /// <summary>
        /// 測定回数 選択内容の変更
        /// </summary>
        public void GrpNumSelectCahange()
        {
            // An empty choice, or a state with no selected row, is ignored.
            if (!string.IsNullOrEmpty(PageItem.MeasureNumSelectVal.Value))
            {
                if (PageItem.ListBoxItems.Count > 0 && PageItem.SelectKikiItemIndex.Value >= 0)
                {
                    string comPort = PageItem.ListBoxItems[PageItem.SelectKikiItemIndex.Value].PropValList[(int)VAL_E.ITN_PORT_NO];
                    SetKikiPrePareSet(comPort, PageItem.MeasureNumSelectVal.Value);
                }
            }
        }

        private void SetKikiPrePareSet(string comPort, string grpNumStr)
        {
            // An empty count leaves grpNum at 0, which disables preset and tolerance.
            int grpNum = 0;
            if (!string.IsNullOrEmpty(grpNumStr))
            {
                grpNum = int.Parse(grpNumStr);
            }

            // Two-way ports enable preset and tolerance only for a count of 1. Other ports never
            // allow a preset and allow tolerance only for 1. Example: a two-way port with "2"
            // disables both, while a non-two-way port with "1" enables tolerance only.
            if (CommonModuleHelper.IsTwoWayComPort(comPort))
            {
                if (grpNum == 1)
                {
                    PageItem.IsEnablePreset.Value = true;
                    PageItem.IsEnableKousa.Value = true;
                }
                else
                {
                    PageItem.IsEnablePreset.Value = false;
                    PageItem.IsEnableKousa.Value = false;
                }
            }
            else
            {
                PageItem.IsEnablePreset.Value = false;
                if (grpNum == 1)
                {
                    PageItem.IsEnableKousa.Value = true;
                }
                else
                {
                    PageItem.IsEnableKousa.Value = false;
                }
            }
        }

        /// <summary>画面を閉じる</summary>
        public void FormClse()
        {
            CloseCom();

            // Leaving the selection page without choosing starts a new project and turns the
            // quick-save buttons off.
            if (PageTyp == TYPE_SELECT)
            {
                CommonModule.m_bGroupListExist = false;
                FormFactory.TFormMain.NewProjectFile();
                FormFactory.TFormMenu.EnableQuickSaveFileButtons(false);
            }

            // Each close returns to the menu.
            ComFactory.KikiIfoListWin.Hide();
            FormFactory.TFormMenu.ShowCommand();
        }

        /// <summary>
        /// COMポートを閉じる
        /// </summary>
        private void CloseCom()
        {
            FormMainHelper.CloseCom();
        }
        #endregion

        #region == 表示内容の更新 ==
        /// <summary> 表示内容の更新 </summary>
        public void UpdateViewResourceString()
        {
            PageItem.DefFontFamily.Value = ResourceModule.gDefaultFontFamily;
            PageItem.DefFontSize.Value = ResourceModule.gDefaultFontSize;

            // ボタン
            PageItem.BtnNameList[(int)KikiPageItem.ButtonNumberE.OK] = ResourceModule.gOKButton;
            // These indexed writes need Init's five button entries, and the row loop below needs
            // the twelve name entries per row that CreateKikiInfo adds.
            PageItem.BtnNameList[(int)KikiPageItem.ButtonNumberE.CANCEL] = ResourceModule.gCancelButton;
            PageItem.BtnNameList[(int)KikiPageItem.ButtonNumberE.ALL] = ResourceModule.gAll;
            PageItem.BtnNameList[(int)KikiPageItem.ButtonNumberE.ON] = ResourceModule.gOn;
            PageItem.BtnNameList[(int)KikiPageItem.ButtonNumberE.OFF] = ResourceModule.gOff;

            // キキ情報
            PageItem.Label_Kiki.Value = ResourceModule.gKiki;
            PageItem.Label_InputTool.Value = ResourceModule.gInputTool;

            // Rows take the page's current visibility for the mode, which is why the Show methods
            // call this after changing it.
            foreach (var item in PageItem.ListBoxItems)
            {
                // 機器情報の表示切替
                item.KikiInfoVisi.Value = PageItem.KikiInfoVisi.Value;
                item.KikiSelectVisi.Value = PageItem.KikiSelectVisi.Value;

                item.Label_No.Value = ResourceModule.gNumber;
                item.PropNameList[(int)VAL_E.KIKI_USER_MNGNO] = ResourceModule.gUserMngNo;
                item.PropNameList[(int)VAL_E.KIKI_MODEL] = ResourceModule.gModel;
                item.PropNameList[(int)VAL_E.KIKI_CODE] = ResourceModule.gCode;
                item.PropNameList[(int)VAL_E.KIKI_SERIAL_NO] = ResourceModule.gSerialNo;
                // Slots 4, 5 and 11 have no VAL_E member and are named by number.
                item.PropNameList[4] = ResourceModule.gBatery;                       // 電池残量
                item.PropNameList[5] = ResourceModule.gKousei;                       // 校正情報
                item.PropNameList[(int)VAL_E.ITN_DEV_NO] = ResourceModule.gDeviceNo;
                item.PropNameList[(int)VAL_E.ITN_NAME] = ResourceModule.gDeviceName;
                item.PropNameList[(int)VAL_E.ITN_SERIAL_NO] = ResourceModule.gToolSerialNo;
                item.PropNameList[(int)VAL_E.ITN_TYPE] = ResourceModule.gToolType;
                item.PropNameList[(int)VAL_E.ITN_PORT_NO] = ResourceModule.gComPortNumber;
                item.PropNameList[11] = ResourceModule.gStatus;                      // 通信状態
            }

            // 画面タイトル
            if (PageTyp == TYPE_INFO)
            {
                PageItem.Title.Value = ResourceModule.gProductsName + " " + ResourceModule.gkikiInfoTitle;
            }
            else
            {
                // Only the selection page sets its count, preset and tolerance labels;
                // CheckDeviceInfoForSelectPage puts these labels into its messages.
                PageItem.Title.Value = ResourceModule.gProductsName + " " + ResourceModule.gkikiSelectTitle;
                // ラベル
                PageItem.TitleSelectNum.Value = ResourceModule.gMeasureNumTitle;
                PageItem.Label_MeasureNum.Value = ResourceModule.gMeasureNum;
                PageItem.Label_SelectUseKiki.Value = ResourceModule.gKikiSelect;

                PageItem.LbPreset.Value = ResourceModule.gPreset;
                PageItem.LbKousa.Value = ResourceModule.gKousa;
                PageItem.LbKousaUp.Value = ResourceModule.gKousaUpLimit;
                PageItem.LbKousaDn.Value = ResourceModule.gKousaDnLimit;
            }
        }
        #endregion
    }
}
