/*
 * Static view model behind the single-item set/read panel. Init creates one control slot (a
 * KikiViewValue plus a Hidden visibility) for each layout name in m_viewItemKeyList, so a slot's
 * index in ItemList and ItemVisbleList equals that name's position in the array, which
 * GetItemIndex relies on. The select list and m_selecetKeyNameList are filled in SortKeyList order
 * with the same items left out, so a combo-box index maps back to a key name. Send and Get run a
 * "50" (set) or "51" (get) exchange for one item over the current COM port and update the shared
 * item data on success, while CreateSendRequestCmd and CommnadStrSend build and send raw command
 * text one line at a time. PageItem, ItemList and ItemVisbleList must be assigned before Init,
 * which adds to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using itpak.Solronix;
using itpak.SetApl_Module;
using itpak.SetApl_WPF;
using Reactive.Bindings;

namespace SetApl.ViewModels
{
    /// <summary>
    /// 単体設定・読込ViewModelクラス
    /// </summary>
    public class OneSetReadKikiInfoModel
    {
        /// <summary>ページデータ</summary>
        public static OneSetPageItem PageItem { get; set; }

        /// <summary>コントロールデータ</summary>
        public static List<KikiViewValue> ItemList { get; set; }

        /// <summary>コントロールViewデータ</summary>
        public static ReactiveCollection<System.Windows.Visibility> ItemVisbleList { get; set; }

        /// <summary>セレクトリスト機器項目ディレクトリー名</summary>
        private static List<string> m_selecetKeyNameList { get; set; }

        /// <summary>表示用IView配列</summary>
        private static string[] m_viewItemKeyList = new string[]
            {
                    "UTextBlock",
                    "UTextBox",
                    "URadio",
                    "URadioTextBox",
                    "URadioMuTextBox",
                    "UKOUSA",
                    "UComboBox",
                    "UMuTextMuCombox",
                    "UComboBoxMuTextbox",
                    "UCalibeTextCombox",
                    "UKeyLock",
                    "UCheckbox",
                    "UDatetCombox",
                    "UMuTextBlock"
            };

        #region 表示用キー配列データ定義(表示順)

        /// <summary>
        /// 表示順キー配列
        /// </summary>
        private static string[] SortKeyList = new string[]
            {
                    "SerialNo",
                    "CodeNo",
                    "Model",
                    "DataOutDisp",
                    "UserMngNo",
                    "DispUnit",
                    "MeasureSys",
                    "CountDirec",
                    "MinDisp",
                    "ActMode",
                    "Preset",
                    "Kousa",
                    "Calculattion",
                    "CurDay",
                    "CalibeDayAlarmSet",
                    "CalibeDayAlarm",
                    "CalibeDay",
                    "AnalogVar",
                    "AutoOffTime",
                    "DigimaticChg",
                    "SwPlace",
                    "DispHold",
                    "KeyLock",
                    "ParamLock",
                    "CurPointOutput",
                    "FwVersion",
                    "CompanyName",
                    "DispError"
            };

        /// <summary>
        /// 設定しないキー配列
        /// </summary>
        private static string[] m_notDispKeyList = new string[]
            {
                "PresetNo"
            };

        #endregion 表示用キー配列データ定義(表示順)

        #region 基本処理

        /// <summary>
        /// ViewModel初期化処理
        /// </summary>
        public static void Init()
        {
            // Slot i belongs to m_viewItemKeyList[i]; for example, an item whose LayoutName is
            // "URadio" uses slot 2 and "UMuTextBlock" uses slot 13.
            foreach (var item in m_viewItemKeyList)
            {
                // Each slot starts with three empty names and three false flags, and every slot
                // starts hidden.
                KikiViewValue viewTmp = new KikiViewValue()
                {
                    NameList = new ReactiveCollection<string>() { string.Empty, string.Empty, string.Empty },
                    BoolList = new ReactiveCollection<bool>() {false,false,false }
                };
                ItemList.Add(viewTmp);
                ItemVisbleList.Add(System.Windows.Visibility.Hidden);
            }

            //機器項目を取得
            ComPortManage comMng = new ComPortManage();
            // Item definitions come from the group registered for the COM port name currently held
            // in ViewComModel; the later methods look this group up again each time instead of
            // caching it.
            KikiGroup kikiGroup = comMng.GetKikiGroup(ViewComModel.ComPortName);

            // セレクトリスト初期化
            m_selecetKeyNameList = new List<string>();
            // Items laid out as UButton or UComboxButton are skipped here and in
            // UpdateViewResourceString, so position n in this key list and in PageItem.SelectList
            // is the same item.
            foreach (var key in SortKeyList)
            {
                KikiGroupItem kikiGroupItem = kikiGroup.GetGroupKey(key);

                // 除外項目を追加しない
                if (kikiGroupItem.LayoutName.Equals("UButton") ||
                    kikiGroupItem.LayoutName.Equals("UComboxButton"))
                {
                    continue;
                }

                m_selecetKeyNameList.Add(kikiGroupItem.KeyName);
            }

            // -1 means no selection: GetSelectKikiGroupItem returns null for it, and
            // RefrshSelectItemView then leaves every slot hidden.
            PageItem.SelectListSelected.Value = -1;

            #region UIリソース情報設定

            // Sets the labels, refills the select list and resets the item view, so it needs
            // m_selecetKeyNameList built above.
            UpdateViewResourceString();
            #endregion UIリソース情報設定
        }

        #endregion 基本処理

        /// <summary>
        /// 伝文送信処理
        /// </summary>
        /// <param name="btnName">ボタン番号</param>
        /// <returns>0:正常終了</returns>
        public static int Send(string btnName)
        {
            // Returns the result code of the exchange; only a zero code leads to the item being
            // updated.
            int retcode = 0;
            KikiGroupItem group = GetSelectKikiGroupItem();
            ViewComModel viewCommon = new ViewComModel();
            // Clears the item's earlier error display before sending, so any error shown
            // afterwards comes from this send.
            viewCommon.SetErrorStatus(group, string.Empty);  // エラー情報表示クリア

            if (!group.KeyName.Equals("CalibeDay"))
            {
                ComPortManage comMng = new ComPortManage();
                // "50" is the set request type, the same code CreateSendRequestCmd treats as a set
                // command.
                retcode = comMng.SendRecvTwoWay(ViewComModel.ComPortIndex, group, "50");

                // 校正日アラーム中に現在日を設定した場合
                if (ViewComModel.KikiLatestCalibeAlarm.Equals("01") ||
                    ViewComModel.KikiLatestCalibeAlarm.Equals("02"))
                {
                    // When the last calibration alarm state read from the device is "01" or "02",
                    // setting CurDay is followed by a 5 second wait on the calling thread before
                    // the item is updated.
                    if (group.KeyName.Equals("CurDay"))
                    {
                        System.Threading.Thread.Sleep(5000);
                    }
                }
            }
            else
            {
                // CalibeDay is not sent as a plain set request; ViewComModel.SetCurCalibeDay
                // produces its result code instead.
                retcode = ViewComModel.SetCurCalibeDay();
            }

            if (retcode == 0)
            {
                // ｺﾝﾄﾛｰﾙｺﾏﾝﾄﾞSET
                ViewComModel.UpdateItem(group, true);
            }

            // Runs whether or not the send succeeded.
            ViewComModel.SetViewItemNotSupport(group);

            return retcode;
        }

        /// <summary>
        /// ViewModel⇒機器項目チェック
        /// </summary>
        /// <param name="grpItem">機器項目</param>
        /// <returns>変更あり:true</returns>
        public static bool ViewToItemCheck(KikiGroupItem grpItem)
        {
            // Starts as true and is set to false if ViewToItem returns -1 for the item's control
            // slot or, for CalibeDay and CurDay, if the shared date check called with 0 fails.
            // Either failure alone gives false.
            bool chanced = true;

            int itemIndex = GetItemIndex(grpItem);
            if (ViewComModel.ViewToItem(grpItem, ItemList[itemIndex]) == -1)
            {
                chanced = false;
            }
            
            if (grpItem.KeyName.Equals("CalibeDay") ||
                grpItem.KeyName.Equals("CurDay"))
            {
                if (!AllSetReadKikiInfoModel.ViewToItemCheckCurAndCalibeDay(0))
                {
                    chanced = false;
                }
            }
            
            return chanced;
        }

        /// <summary>
        ///  機器項目名からコントロールインデックス取得
        /// </summary>
        /// <param name="grpItem">機器項目データ</param>
        /// <returns>コントロールインデックス</returns>
        public static int GetItemIndex(KikiGroupItem grpItem)
        {
            // Gives -1 when the layout name is not in m_viewItemKeyList; callers use the result
            // directly as an index into ItemList and ItemVisbleList.
            return Array.IndexOf(m_viewItemKeyList, grpItem.LayoutName);
        }

        /// <summary>
        /// 個別読込処理
        /// </summary>
        /// <param name="keyName">機器項目ディレクトルー名</param>
        /// <returns>0:正常終了</returns>
        public static int Get(string keyName)
        {
            // A null keyName reads the item selected in the combo box; any other value reads that
            // key from the current port's group.
            int retcode = 0;
            ComPortManage comMng = new ComPortManage();
            KikiGroupItem group = null;
            if (keyName == null)
            {
                // コンボボックスで選択されている機器項目
                group = GetSelectKikiGroupItem();
            }
            else
            {
                KikiGroup kikiGroup = comMng.GetKikiGroup(ViewComModel.ComPortName);
                group = kikiGroup.GetGroupKey(keyName);
            }

            try
            {
                // The item is reset before the "51" get request, so the values shown after the
                // read come from this read.
                ViewComModel.InitItem(group);
                retcode = comMng.SendRecvTwoWay(ViewComModel.ComPortIndex, group, "51");
            }
            finally
            {
                // Codes -111 and 999 are turned into 0, so the item is still updated and the
                // caller sees success; any other non-zero code is returned as is. If InitItem or
                // the exchange throws, retcode is still 0, so UpdateItem runs here before the
                // exception passes on.
                if (retcode == -111 || retcode == 999)
                {
                    retcode = 0;
                }
                if (retcode == 0)
                {
                    // ｺﾝﾄﾛｰﾙｺﾏﾝﾄﾞ読込
                    ViewComModel.UpdateItem(group, true);
                }
            }

            return retcode;
        }

        /// <summary>
        /// 送信文字列取得
        /// </summary>
        /// <param name="groupItem">機器項目</param>
        /// <param name="reqType">50:SET 51:GET 53:OTHER</param>
        /// <returns>送信文字列</returns>
        public static string CreateSendRequestCmd(KikiGroupItem groupItem, String reqType)
        {
            // A null group gives an empty string.
            if (groupItem == null)
            {
                return string.Empty;
            }

            StringBuilder buf = new StringBuilder();
            ComPortManage comMng = new ComPortManage();

            // Builds one text line per item of the group, each ending in Environment.NewLine.
            foreach (KikiItem item in groupItem.ItemList)
            {
                // 設定・読込表示対象外
                bool isNotDisp = false;
                // Keys in m_notDispKeyList (only PresetNo) are never put into the text.
                foreach (var keyName in m_notDispKeyList)
                {
                    if (keyName.Equals(item.KeyName))
                    {
                        isNotDisp = true;
                        break;
                    }
                }
                if (isNotDisp)
                {
                    continue;    // 対象外
                }

                // セットコマンド
                if (reqType.Equals("50"))
                {
                    // ⑦テーブルのセットできないキーなら抜ける
                    if (string.IsNullOrEmpty(item.SetCode))
                    {
                        // For a set request, an item with no SetCode ends the whole loop, so it
                        // and every item after it are left out, while NotSupportCmd items are only
                        // skipped one by one.
                        break;
                    }
                    // コマンド未対応キー
                    if (item.NotSupportCmd)
                    {
                        continue;
                    }
                }

                // The request bytes come from ComPortManage for the given request type; a null
                // result adds no line.
                byte[] sendByte = comMng.CreateSendRequest(item, reqType);  // ｺﾏﾝﾄﾞ文字列作成

                if (sendByte != null)
                {
                    // The last byte of each request is left out of the text; CommnadStrSend adds a
                    // CR byte back to each line when it sends.
                    buf.Append(CommonModuleHelper.ConvertAscii(sendByte, 0, sendByte.Length - 1));
                    buf.Append(Environment.NewLine);
                }
            }

            return buf.ToString();
        }

        /// <summary>
        /// 機器通信送信
        /// </summary>
        /// <param name="commandStr">送信文字列</param>
        /// <param name="recvStr">受信文字列</param>
        /// <returns>int:0:正常 int:0以外:異常</returns>
        public static int CommnadStrSend(string commandStr, out string recvStr)
        {
            // Returns 0 on success and writes the joined replies to recvStr.
            StringBuilder buf = new StringBuilder();
            bool addFlg = false;
            int ret = 0;

            // 送信用文字列配列
            string[] commandStrs = commandStr.Split(
                        new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);


            byte[] recvByte;
            byte[] sendByte;
            ComPortManage comMng = new ComPortManage();

            // 送信用文字列文送信
            foreach (string str in commandStrs)
            {
                List<byte> sendList = new List<byte>();
                CommonModuleHelper.AddAscii(str, sendList);
                // Each line goes out as its ASCII bytes followed by CR (0x0D).
                sendList.Add(Convert.ToByte("0D", 16));    // 「CR」追加

                sendByte = sendList.ToArray();

                // 送信
                if (comMng.SendToway(ViewComModel.ComPortIndex, sendByte) != 0)
                {
                    // Stops at the first failed send with -100 or the first failed receive with
                    // -101; replies already collected are still returned in recvStr.
                    ret = -100;
                    break;
                }

                // 受信
                if (comMng.RecvTwoWay(ViewComModel.ComPortIndex, out recvByte, 1) != 0)
                {
                    ret = -101;
                    break;
                }

                // Replies are joined with newlines, one per line sent, and each drops its last
                // received byte in the same way CreateSendRequestCmd does.
                if (addFlg)
                {
                    buf.Append(Environment.NewLine);
                }
                buf.Append(CommonModuleHelper.ConvertAscii(recvByte, 0, recvByte.Length - 1));
                addFlg = true;
            }

            recvStr = buf.ToString();

            return ret;
        }

        #region VIEW関連処理

        /// <summary>
        /// リソース情報反映処理
        /// </summary>
        public static void UpdateViewResourceString()
        {
            // Copies the current resource strings into the page labels and buttons, so calling
            // this again relabels the panel.
            PageItem.DefFontFamily.Value = itpak.ResourceModule.gDefaultFontFamily;
            PageItem.DefFontSize.Value = itpak.ResourceModule.gDefaultFontSize ;
            PageItem.BtnSetClickCommandName.Value = itpak.ResourceModule.gBtnNameSet;
            PageItem.BtnGetClickCommandName.Value = itpak.ResourceModule.gBtnNameGet;
            PageItem.BtnSaveClickCommandName.Value = itpak.ResourceModule.gBtnNameFileSave;
            PageItem.BtnReadClickCommandName.Value = itpak.ResourceModule.gBtnNameFileRead;
            PageItem.BtnCopySetClickCommandName.Value = itpak.ResourceModule.gBtnNameCopySet;
            PageItem.BtnCopyGetClickCommandName.Value = itpak.ResourceModule.gBtnNameCopyGet;
            PageItem.BtnClearSendClickCommandName.Value = itpak.ResourceModule.gBtnNameClear;
            PageItem.BtnSendClickCommandName.Value = itpak.ResourceModule.gBtnNameSend;
            PageItem.BtnClearRecvClickCommandName.Value = itpak.ResourceModule.gBtnNameClear;
            PageItem.SelectListName.Value = itpak.ResourceModule.gLbDispSetSelect;
            PageItem.ComSendTitle.Value = itpak.ResourceModule.gLbComSendData;
            PageItem.ComRecvTitle.Value = itpak.ResourceModule.gLbRecvData;

            // セレクトリスト初期化
            ComPortManage comMng = new ComPortManage();
            KikiGroup kikiGroup = comMng.GetKikiGroup(ViewComModel.ComPortName);
            #region 機器項目にリソース情報を反映
            // Resource names are applied to the group's items first, because the select list below
            // shows each item's Name.
            itpak.ResourceModule.SetModeResourceString(kikiGroup);

            #endregion 機器項目にリソース情報を反映

            // Refilled in the same order and with the same exclusions as m_selecetKeyNameList,
            // which keeps the two lists aligned by index.
            PageItem.SelectList.Clear();
            foreach (var key in SortKeyList)
            {
                KikiGroupItem kikiGroupItem = kikiGroup.GetGroupKey(key);

                // 除外項目を追加しない
                if (kikiGroupItem.LayoutName.Equals("UButton") ||
                    kikiGroupItem.LayoutName.Equals("UComboxButton"))
                {
                    continue;
                }

                PageItem.SelectList.Add(kikiGroupItem.Name);
            }

            // Passing null redisplays the selected item, if any, and clears the send and receive
            // text.
            RefrshSelectItemView(null);
        }

        /// <summary>
        /// コンボボックスで選択されている機器項目
        /// </summary>
        /// <returns></returns>
        public static KikiGroupItem GetSelectKikiGroupItem()
        {
            // セレクトリストで選択されている機器項目
            int comIndex = PageItem.SelectListSelected.Value;
            // Any index other than -1 is looked up in m_selecetKeyNameList, so Init must already
            // have built that list.
            if (comIndex == -1)
            {
                return null;
            }

            string keyName = m_selecetKeyNameList[comIndex];
            
            ComPortManage comMng = new ComPortManage();
            KikiGroup kikiGroup = comMng.GetKikiGroup(ViewComModel.ComPortName);
            return kikiGroup.GetGroupKey(keyName);
        }

        /// <summary>
        /// 選択項目Viewを初期化
        /// </summary>
        /// <param name="group">機器項目 null可</param>
        public static void RefrshSelectItemView(KikiGroupItem group)
        {
            // Every slot is hidden first, so at most one slot is visible when this returns.
            for (int i = 0; i < ItemVisbleList.Count; i++)
            {
                ItemVisbleList[i] = System.Windows.Visibility.Hidden;
            }

            // 送受信文字 クリア
            PageItem.ComSendStr.Value = string.Empty;
            PageItem.ComRecvStr.Value = string.Empty;

            KikiGroupItem kikiGroupItem = group;
            if (kikiGroupItem == null)
            {
                // コンボボックスで選択されている機器項目
                kikiGroupItem = GetSelectKikiGroupItem();
            }

            // 未選択
            if (kikiGroupItem == null)
            {
                return;
            }

            // Viewの表示
            int viewIndex = GetItemIndex(kikiGroupItem);
            // Shows only the slot that matches the item's layout name, resets it, then fills it
            // from the item in mode 0; RefrshSelectItemErrorView uses mode 1 on the same slot to
            // show errors.
            ItemVisbleList[viewIndex] = System.Windows.Visibility.Visible;
            ViewComModel.InitViewItem(ItemList[viewIndex]);
            ViewComModel.ViewItemToView(0, kikiGroupItem, ItemList[viewIndex]);
        }

        /// <summary>
        /// エラー情報表示処理
        /// </summary>
        /// <param name="groupItem">機器情報</param>
        public static void RefrshSelectItemErrorView(KikiGroupItem groupItem)
        {
            if (groupItem == null)
                return;

            // A null group returns early; otherwise only the matching slot is refreshed, and
            // nothing is shown or hidden.
            int viewIndex = GetItemIndex(groupItem);
            ViewComModel.ViewItemToView(1, groupItem, ItemList[viewIndex]);
        }
        #endregion VIEW関連処理
    }
}
