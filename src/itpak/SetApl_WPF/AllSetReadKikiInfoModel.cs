/*
 * Static model behind a page that writes, reads, saves and loads a whole set of device settings
 * through the KikiGroup that ComPortManage returns for the current port name. Init fills the four
 * button captions and one KikiViewValue per key of m_viewItemKeyList, and GetItemList later finds
 * a key's view value by its position in that same array, so Init must run first. SendAll and
 * GetAllExecute walk SortKeyList, sending command "50" or "51" per item. Once a code from
 * ComPortManage.SendErrStopList comes back, they stop talking to the device and only mark the
 * remaining items with that error. SaveFile and ReadFile go through file dialogs and
 * SetAplFileMng. UpdateViewResourceString redraws fonts, captions and every item view.
 * BtnNameList, ItemList and PageItem have no initializer and must be assigned from outside before
 * Init.
 */
using itpak.SetApl_Module;
using itpak.Solronix;
using System;
using Reactive.Bindings;
using System.Reactive.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Windows;

namespace itpak.SetApl_WPF
{
    public class AllSetReadKikiInfoModel
    {
        /// <summary>
        /// Holds exactly four captions in the order all-set, all-read, file-save, file-read;
        /// UpdateViewResourceString overwrites them by index 0 to 3.
        /// </summary>
        public static ReactiveCollection<string>　BtnNameList { get; set; } 
        public static ReactiveCollection<KikiViewValue> ItemList { get; set; }
        public static AllSetPageItem PageItem { get; set; }

        /// <summary>
        /// The position of each key here is the index of its view value in ItemList. It holds the
        /// same 33 keys as SortKeyList, in a different order.
        /// </summary>
        private static string[] m_viewItemKeyList = new string[]
        {
            "Batery", "DataOutDisp", "FwVersion", "CurPointOutput", "TotalMove", "UserMngNo", "MinDisp",
            "CurDay", "OffSet", "DispHold", "FastSample", "OriginOffSet", "AnalogVar", "AutoOffTime",
            "Calculattion", "Kousa", "DispUnit", "MeasureSys", "CountDirec", "DigimaticChg", "SwPlace",
            "Preset", "CalibeDay", "KeyLock", "ParamLock", "ActMode", "SerialNo", "CodeNo", "DispError",
            "CompanyName", "Model", "CalibeDayAlarmSet", "CalibeDayAlarm"
        };

        /// <summary>
        /// Date keys that SendAll holds back when date alignment is needed, and that are redrawn
        /// after a failed date check.
        /// </summary>
        private static string[] m_viewItemDayKeyList = new string[] { "CurDay", "CalibeDay" };

        /// <summary>
        /// Order in which items are sent, read, checked and drawn; GetItemList maps each key back
        /// to its ItemList slot.
        /// </summary>
        public static string[] SortKeyList = new string[]
        {
            "SerialNo", "CodeNo", "Model", "Batery", "DataOutDisp", "UserMngNo", "DispUnit", "CountDirec",
            "MinDisp", "ActMode", "Preset", "MeasureSys", "Kousa", "Calculattion", "CurDay",
            "CalibeDayAlarmSet", "CalibeDayAlarm", "CalibeDay", "OriginOffSet", "OffSet", "AnalogVar",
            "FastSample", "AutoOffTime", "DigimaticChg", "SwPlace", "DispHold", "KeyLock", "ParamLock",
            "CurPointOutput", "TotalMove", "FwVersion", "CompanyName", "DispError"
        };

        /// <summary>
        /// ユーザIDを現在値取得ボタンに入力(取得)情報を画面表示（ビュー作成初回のみ呼び出し）
        /// 表示フォントも含む
        /// </summary>
        public static void Init()
        {
            // These Adds fix the indexes that UpdateViewResourceString assigns to later.
            BtnNameList.Add(ResourceModule.gBtnNameAllSet);
            BtnNameList.Add(ResourceModule.gBtnNameAllRead);
            BtnNameList.Add(ResourceModule.gBtnNameFileSave);
            BtnNameList.Add(ResourceModule.gBtnNameFileRead);

            ComPortManage comPortMng = new ComPortManage();
            KikiGroup keekiGroup = comPortMng.GetKikiGroup(ViewComModel.ComPortName);

            // One view value is appended per key, in m_viewItemKeyList order, which is the order
            // GetItemList relies on.
            foreach (string keyName in m_viewItemKeyList)
            {
                KikiGroupItem curItem = keekiGroup.GetGroupKey(keyName);
                KikiViewValue viewItem = new KikiViewValue();
                ItemList.Add(viewItem);
                ViewComModel.ViewItemToView(0, curItem, viewItem);
            }

            // Passing true clears every item's error state before drawing it.
            UpdateViewResourceString(true);
        }

        /// <summary>
        ///  ビューで入力された設定値を書込
        /// </summary>
        /// <param name="btnName"></param>
        /// <returns></returns>
        public static int SendAll(string btnName)
        {
            KikiGroupItem curItem;

            // errRet keeps the most recent nonzero code. isStop turns the rest of the loop into
            // marking items only, with no sends.
            int errRet = 0;
            int ret = 0;
            bool isStop = false;

            WinProgressBarModel progressModel = ComFactory.WinProgressBarModel;

            ComPortManage comPortMng = new ComPortManage();
            KikiGroup keekiGroup = comPortMng.GetKikiGroup(ViewComModel.ComPortName);

            int progCount = 1;
            ViewComModel viewComModel = new ViewComModel();
            // When true, CurDay and CalibeDay are skipped in the loop and written together
            // afterwards by SetCurCalibeDay.
            bool isCalibeDateSend = ViewComModel.IsMultiCalibeDayCurDay();

            foreach (string keyName in SortKeyList)
            {
                curItem = keekiGroup.GetGroupKey(keyName);

                //TextBlockでは実行しない。
                if (curItem.LayoutName.Equals("UTextBlock") ||
                    curItem.LayoutName.Equals("UMuTextBlock"))
                {
                    // Display-only items have their error cleared and are never sent.
                    ViewComModel.InitViewItemError(curItem);
                    continue;
                }

                //変更された項目がなければ実行しない
                if (!ViewComModel.Diff(curItem))
                {
                    // Unchanged items are neither sent nor counted on the progress bar.
                    continue;
                }

                //ストップ指定した場合
                if (isStop)
                {
                    // After a stop code, each remaining changed item shows the message for that
                    // code without being sent.
                    viewComModel.SetErrorStatus(curItem, ComStatusCode.GetItemMessage(errRet));
                    continue;
                }

                //校正日とCURの日付合わせが必要な場合、CURは校正日合わせに特別扱い 
                if (isCalibeDateSend && Array.IndexOf(m_viewItemDayKeyList, keyName) != -1)
                {
                    continue;
                }

                int sendRet;
                // SendCmd returns false only for a code in SendErrStopList; that item does not
                // advance the progress bar.
                if (!SendCmd(keyName, out sendRet))
                {
                    isStop = true;
                    errRet = sendRet;
                }
                else
                {
                    // A nonzero code that is not a stop code is recorded, and sending goes on with
                    // the next item.
                    if (sendRet != 0)
                    {
                        errRet = sendRet;
                    }

                    //校正済み設定変更
                    if (ViewComModel.KikiLatestCalibeAlarm.Equals("01") ||
                        ViewComModel.KikiLatestCalibeAlarm.Equals("02"))
                    {
                        //校正日合わせは5秒以上待たないとエラーになる
                        if (keyName.Equals("CalibeDay") || keyName.Equals("CurDay"))
                        {
                            // Blocks the calling thread for five seconds. Reaching this with
                            // CalibeDay or CurDay is only possible when isCalibeDateSend is false,
                            // since otherwise those keys were skipped above.
                            Thread.Sleep(5000);
                        }
                    }

                    progressModel.ProgressUpdate(progCount++);
                }
            }

            //カレンダー日付指定
            if (!isStop & isCalibeDateSend)
            {
                // The combined date write runs only if no stop code occurred, and it also advances
                // the progress bar.
                int dateRet = ViewComModel.SetCurCalibeDay();
                if (dateRet != 0)
                {
                    errRet = dateRet;
                }
                progressModel.ProgressUpdate(progCount++);
            }

            if (errRet != 0)
            {
                ret = errRet;

                // Only the last recorded code is returned, with -111 reported as -110; for
                // example, a final error of -111 yields -110, while no error yields 0.
                if (ret == -111)
                {
                    ret = -110;
                }
            }

            return ret;
        }

        /// <summary>
        /// 1項目の設定値を書込
        /// </summary>
        /// <param name="itemKeyName"></param>
        /// <param name="errCode"></param>
        /// <returns>処理を継続する場合true</returns>
        private static bool SendCmd(string itemKeyName, out int errCode)
        {
            // Reports whether SendAll may keep sending; errCode carries the code to record, 0
            // meaning nothing to report.
            bool isContinue = true;

            ComPortManage comPortMng = new ComPortManage();
            ViewComModel viewComModel = new ViewComModel();

            errCode = 0;

            // The item is looked up again from the port's group by its key.
            KikiGroupItem curItem = comPortMng.GetKikiGroup(ViewComModel.ComPortName).GetGroupKey(itemKeyName);
            // The previous error text is cleared before each write.
            viewComModel.SetErrorStatus(curItem, string.Empty);

            if (curItem.KeyName.Equals("Kousa"))
            {
                // For the Kousa item only, the send is bracketed by KousaSortStart and
                // KousaSortReset.
                ViewComModel.KousaSortStart(curItem);
            }

            // Command "50" writes the item's value to the device.
            int ret = comPortMng.SendRecvTwoWay(ViewComModel.ComPortIndex, curItem, "50");

            if (curItem.KeyName.Equals("Kousa"))
            {
                ViewComModel.KousaSortReset(curItem);
            }

            if (ret == 0)
            {
                // Only a zero result updates the stored item.
                ViewComModel.UpdateItem(curItem, true);
            }
            else
            {
                // A code in the stop list is reported and ends the sending in SendAll.
                if (Array.IndexOf(ComPortManage.SendErrStopList, ret) != -1)
                {
                    errCode = ret;
                    isContinue = false;
                }

                // Every other code except 999 is reported, so 999 comes back as errCode 0 unless
                // it is also a stop code.
                if (ret != 999)
                {
                    errCode = ret;
                }
            }

            // Runs after every attempt, whether it succeeded or failed.
            ViewComModel.SetViewItemNotSupport(curItem);

            return isContinue;
        }

        /// <summary>
        /// 現在値取得情報をview画面表示
        /// </summary>
        /// <param name="btnName"></param>
        /// <returns></returns>
        public static int GetAll(string btnName)
        {
            // Thin wrapper; all work is in GetAllExecute.
            return GetAllExecute(btnName);
        }

        //ボタンイベント（現在値取得）
        private static int GetAllExecute(string btnName)
        {
            // Starts as null so the finally block can tell whether the group was ever obtained.
            KikiGroup keekiGroup = null;
            KikiGroupItem curItem;

            int ret = 0;
            int errRet = 0;
            bool isStop = false;

            WinProgressBarModel progressModel = ComFactory.WinProgressBarModel;

            // Item change notification is off for the whole read and is switched back on in
            // finally, even if an exception escapes.
            try
            {
                //変更通知停止
                ViewComModel.IsItemUpdateChg = false;

                ViewComModel viewComModel = new ViewComModel();

                ComPortManage comPortMng = new ComPortManage();
                keekiGroup = comPortMng.GetKikiGroup(ViewComModel.ComPortName);

                //出力設定値を一旦保存する
                keekiGroup.InitMasterGroup();
                // The group is reset and stored as master before reading; finally switches it back
                // through MasterGroupToSolronixGroup and SetSolronixGroup.
                keekiGroup.SetMasterGroup();

                ResourceModule.SetModeResourceString(keekiGroup);

                int progCount = 1;
                foreach (string keyName in SortKeyList)
                {
                    curItem = keekiGroup.GetGroupKey(keyName);

                    if (isStop)
                    {
                        viewComModel.SetErrorStatus(curItem, ComStatusCode.GetItemMessage(errRet));
                        continue;
                    }

                    // The old error is cleared before each read.
                    viewComModel.SetErrorStatus(curItem,string.Empty);

                    // Command "51" reads the item's current value from the device.
                    ret = comPortMng.SendRecvTwoWay(ViewComModel.ComPortIndex, curItem, "51");
                    if(ret != 0)
                    {
                        // A stop-list code ends the reading; the remaining items only show its
                        // message.
                        if (Array.IndexOf(ComPortManage.SendErrStopList, ret) != -1)
                        {
                            errRet = ret;
                            isStop = true;
                        }

                        // -111 and 999 are not recorded unless they are stop codes, so a lone -111
                        // read still returns 0.
                        if (ret != -111 &&
                            ret != 999)
                        {
                            errRet = ret;
                        }
                    }
                    // Unlike SendAll, the progress bar advances for every attempted read, even a
                    // failed one.
                    progressModel.ProgressUpdate(progCount++);
                }

            }
            finally
            {
                //マスター情報つなぎ変え
                if (keekiGroup != null)
                {
                    // Skipped when GetKikiGroup never returned.
                    keekiGroup.MasterGroupToSolronixGroup();
                    keekiGroup.SetSolronixGroup();
                }

                //エラー情報があった場合は特別エラーのみ送る
                if (errRet != 0)
                {
                    // The returned value is the last recorded code, or 0 when there was none.
                    ret = errRet;
                }
                else
                {
                    ret = 0;
                }

                //変更通知再開
                ViewComModel.IsItemUpdateChg = true;
            }

            return ret;
        }

        /// <summary>
        /// 設定値の内容をビューに反映
        /// </summary>
        /// <param name="type"></param>
        public static void ItemToView(int type)
        {
            // Draws every key, using the given type, into the view value that GetItemList pairs it
            // with.
            ComPortManage comPortMng = new ComPortManage();
            KikiGroup keekiGroup = comPortMng.GetKikiGroup(ViewComModel.ComPortName);

            KikiGroupItem curItem;

            foreach (string keyName in SortKeyList)
            {
                curItem = keekiGroup.GetGroupKey(keyName);
                ViewComModel.ViewItemToView(type, curItem, GetItemList(keyName));
            }
        }

        /// <summary>
        /// TabitemのOpen/Close時にデータをスクロールの初期値にもどす
        /// </summary>
        public static void SetInitScroll()
        {
            // Delegates to the shared AllSetReadKikiInfo instance held by ComFactory.
            ComFactory.AllSetReadKikiInfo.InitScroll();
        }

        //ボタンイベント（ファイル書込）
        public static int SaveFile(string btnName)
        {
            int ret = 0;
            // Status 200 is shown with the button name before anything else happens.
            ViewComModel.ViewSetStatusBar(200, btnName);

            // ビュー入力チェック
            if (!ViewToItemCheck(1))
            {
                // If any input fails the check, -122 is returned and no dialog is opened.
                ret = -122;
                ViewComModel.ViewSetStatusBar(ret, btnName);
                return ret;
            }

            //ダイヤログファイル情報取得　やめた時　置く
            string path = CommonModuleHelper.SaveFileDialog(string.Empty);
            // An empty path, for example from a cancelled dialog, gives status 201.
            if (!string.IsNullOrEmpty(path))
            {
                SetAplFileMng fileMng = new SetAplFileMng();
                // The status bar shows the code returned by WriteKikiInfo.
                ret = fileMng.WriteKikiInfo(path);

                ViewComModel.ViewSetStatusBar(ret, btnName);
            }
            else
            {
                ret = 201;
                ViewComModel.ViewSetStatusBar(ret, btnName);
            }
            return ret;
        }

        /// <summary>
        /// ビュー入力値チェック
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool ViewToItemCheck(int type)
        {
            bool isOk = true;

            ComPortManage comPortMng = new ComPortManage();
            KikiGroupItem curItem;
            KikiGroup keekiGroup = comPortMng.GetKikiGroup(ViewComModel.ComPortName);

            foreach (string keyName in SortKeyList)
            {
                curItem = keekiGroup.GetGroupKey(keyName);

                // Only UTextBlock items are skipped here, whereas SendAll also skips UMuTextBlock.
                // An item fails when ViewToItem returns -1 and is then redrawn with type 1 to show
                // its error.
                if (!curItem.LayoutName.Equals("UTextBlock") &&
                    ViewComModel.ViewToItem(curItem, GetItemList(keyName)) == -1)
                {
                    isOk = false;
                    ViewComModel.ViewItemToView(1, curItem, GetItemList(keyName));
                }
            }

            // The date check runs even after item failures, so all errors are shown together; with
            // type 1 it always passes.
            if (!ViewToItemCheckCurAndCalibeDay(type))
            {
                isOk = false;
            }

            return isOk;
        }

        //ボタンイベント（ファイル読出）
        public static int ReadFile(string btnName)
        {
            string fileName;
            int ret = 0;
            try
            {
                ViewComModel.ViewSetStatusBar(200, btnName);
                // Change notification stays off while the file is loaded and is restored in
                // finally, even on the early return.
                ViewComModel.IsItemUpdateChg = false;

                //ダイアログ情報取得
                fileName = CommonModuleHelper.OpenFileDialog(string.Empty);
                if (!string.IsNullOrEmpty(fileName))
                {
                    SetAplFileMng fileMng = new SetAplFileMng();
                    ret = fileMng.ReadKikiInfo(fileName);

                    if (ret != 0)
                    {
                        // On a read failure the file manager's message replaces the button name,
                        // and the view is not refreshed.
                        ViewComModel.ViewSetStatusBar(ret, fileMng.Message);
                        return ret;
                    }

                    // Passing false keeps the existing error states while redrawing the loaded
                    // values.
                    UpdateViewResourceString(false);
                    ret = 0;
                    ViewComModel.ViewSetStatusBar(ret, btnName);
                }
                else
                {
                    // Cancelling the dialog gives status 201.
                    ret = 201;
                    ViewComModel.ViewSetStatusBar(ret, btnName);
                }
            }
            finally
            {
                ViewComModel.IsItemUpdateChg = true;
            }
            return ret;
        }

        /// <summary>
        /// 言語切替
        /// </summary>
        public static void UpdateViewResourceString(bool initErrFlg)
        {
            //デフォルトフォント
            PageItem.DefFontFamily.Value = ResourceModule.gDefaultFontFamily;
            PageItem.DefFontSize.Value = ResourceModule.gDefaultFontSize;

            //言語リソース（ボタン）
            BtnNameList[0] = ResourceModule.gBtnNameAllSet;
            // Needs the four entries added in Init; assigning by index would fail on a shorter
            // list.
            BtnNameList[1] = ResourceModule.gBtnNameAllRead;
            BtnNameList[2] = ResourceModule.gBtnNameFileSave;
            BtnNameList[3] = ResourceModule.gBtnNameFileRead;

            ComPortManage comPortMng = new ComPortManage();
            KikiGroup keekiGroup = comPortMng.GetKikiGroup(ViewComModel.ComPortName);

            ResourceModule.SetModeResourceString(keekiGroup);

            KikiGroupItem curItem;
            foreach (string keyName in SortKeyList)
            {
                curItem = keekiGroup.GetGroupKey(keyName);

                // True only when called from Init.
                if (initErrFlg)
                {
                    ViewComModel.InitViewItemError(curItem);
                }

                ViewComModel.ViewItemToView(0, curItem, GetItemList(keyName));
            }
        }

        /// <summary>
        /// キー1要素の情報を返す。
        /// </summary>
        /// <param name="keyName"></param>
        /// <returns></returns>
        public static KikiViewValue GetItemList(string keyName)
        {
            // A key missing from m_viewItemKeyList gives -1, and the collection indexer then
            // throws ArgumentOutOfRangeException.
            int index = Array.IndexOf(m_viewItemKeyList, keyName);
            return ItemList[index];
        }

        /// <summary>
        /// 現在日付と校正日の入力値チェック
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool ViewToItemCheckCurAndCalibeDay(int type)
        {
            bool isOk = true;

            ComPortManage comPortMng = new ComPortManage();
            KikiGroupItem curItem;
            KikiGroup keekiGroup = comPortMng.GetKikiGroup(ViewComModel.ComPortName);

            // These four keys take the first four entries of errorList in this order, so a failed
            // check must fill at least four.
            List<string> dayKeyList = new List<string>() { "CurDay", "CalibeLastDay", "CalibePreDay", "CalibeNextDay" };
            bool isDayOk = true;
            List<string> valueList = new List<string>();
            List<string> errorList = new List<string>();

            // Type 1, used by SaveFile, skips the date check entirely.
            if (type == 1)
            {
                return true;
            }

            if (!ViewComModel.CheckCurAndCalibeDay(valueList, errorList))
            {
                isDayOk = false;

                int errIdx = 0;
                foreach (string dayKey in dayKeyList)
                {
                    // Errors go onto the individual items via GetKikiItemKey, not onto group
                    // items.
                    keekiGroup.GetKikiItemKey(dayKey).ValError = errorList[errIdx++];
                }
            }

            if (!isDayOk)
            {
                isOk = false;

                // Only the CurDay and CalibeDay views are redrawn with type 1 to show the date
                // errors.
                foreach (string keyName in m_viewItemDayKeyList)
                {
                    curItem = keekiGroup.GetGroupKey(keyName);
                    ViewComModel.ViewItemToView(1, curItem, GetItemList(keyName));
                }
            }

            return isOk;
        }
    }
}
