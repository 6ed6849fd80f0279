/*
 * Moves setting values between the screen view models (KikiViewValue, WpfItemValue) and the device
 * item trees (KikiGroupItem holding KikiItem entries and their child items), choosing behaviour by
 * the group's LayoutName. ViewToItem copies and checks what was entered into the working group;
 * Diff compares that group with the master group for the current ComPortName; UpdateItem copies
 * the working values into the master so it becomes the new baseline; ViewItemToView and
 * ItemErrorToView fill the view back from the items. Calibration and current-day dates have extra
 * helpers: sorting and restoring item order, cross-date checks, and a two-pass write in
 * SetCurCalibeDay that uses the device values GetPrekikiInfo stores in KikiLatestCurDay and
 * KikiLatestCalibeAlarm. Shared static state (MainPageItem, ComPortName, ComPortIndex) must be set
 * before the methods that read it, since master lookups, device sends and main-page updates all go
 * through these fields.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;

using itpak.Solronix;
using itpak.SetApl_Module;

namespace itpak.SetApl_WPF
{
    /// <summary>
    /// ComModel
    /// </summary>
    public class ViewComModel
    {
        /// <summary>
        /// MainPageItem
        /// </summary>
        public static SetAplMainPageItem MainPageItem { get; set; }

        /// <summary>
        /// 通信PortName
        /// </summary>
        public static string ComPortName { get; set; }

        /// <summary>
        /// 通信PortIndex
        /// </summary>
        public static int ComPortIndex { get; set; }

        /// <summary>
        /// ItemUpdateChg flg
        /// </summary>
        public static bool IsItemUpdateChg { get; set; } = true;

        /// <summary>
        /// Kikiから取得した最新の現在日時
        /// </summary>
        public static string KikiLatestCurDay = string.Empty;

        /// <summary>
        /// Kikiから取得した最新の校正アラーム
        /// </summary>
        public static string KikiLatestCalibeAlarm = string.Empty;

        /// <summary>
        /// ViewItemをItemに反映する
        /// </summary>
        /// <param name="groupItem">gropItem</param>
        /// <param name="viewVal">view data</param>
        /// <returns>error status。 &gt;=0 : noerror。&lt;0 : error</returns>
        public static int ViewToItem(KikiGroupItem groupItem, KikiViewValue viewVal)
        {
            // Item 0 is the head item of every layout. Multi-value layouts keep their value items
            // from index 1 onward.
            KikiItem item = groupItem.ItemList[0];
            // ret starts at 0, so layouts that run no check at all (URadio, UComboBox, UKeyLock,
            // UCheckbox) and groups that return early through SetSkip report success to the
            // caller.
            int ret = 0;

            // Errors are cleared first, so an error left from an earlier entry does not block this
            // one.
            ViewComModel.InitViewItemError(groupItem);

            // LayoutName is matched with a case-sensitive Equals. A name that matches no branch
            // changes nothing beyond what InitViewItemError just reset, and the method returns 0.
            if (groupItem.LayoutName.Equals("UTextBox"))
            {
                // Val first holds the raw text as typed, so Check tests the input in the user's
                // culture form. Only when the check passes is Val replaced by the standard form
                // further down.
                item.Val = viewVal.PropVal.Value;

                // A unit is stored only together with a value. An empty entry stores an empty unit
                // as well, so Diff and UpdateItem see both fields blank rather than a unit with no
                // number.
                if (!string.IsNullOrEmpty(item.Val))
                {
                    item.ValUnit = viewVal.PropValUnit.Value;
                }
                else
                {
                    item.ValUnit = string.Empty;
                }

                // Check tests item.Val with the shared checker and returns -1 on failure, having
                // already put gInputError on the item. The assignment in the failure branch below
                // therefore sets the same text again.
                ret = ViewComModel.Check(item);

                // View側にセット
                item.SetVal = viewVal.PropVal.Value;
                // On failure Val keeps the raw typed text and SetVal keeps it too. ViewItemToView
                // shows SetVal instead of reconverting Val whenever ValError is set, so the user
                // sees exactly what they entered.
                if (ret == -1)
                {
                    item.ValError = ResourceModule.gInputError;
                }
                else
                {
                    // 標準の値に変換する
                    item.Val = CommonModuleHelper.ConvertCulturetToStanDard(viewVal.PropVal.Value, item.KeyName, null);
                }
            }
            else if (groupItem.LayoutName.Equals("URadio"))
            {
                // Radio states are copied for as many entries as the item holds, so
                // viewVal.BoolList must hold at least that many. Extra entries in the view are
                // ignored.
                for (int i = 0; i < item.BoolList.Count; i++)
                {
                    item.BoolList[i] = viewVal.BoolList[i];
                }
            }
            else if (groupItem.LayoutName.Equals("URadioTextBox"))
            {
                // The radio part is copied before SetSkip runs, because SetSkip decides from the
                // head's BoolList whether the value fields are used at all.
                for (int i = 0; i < item.BoolList.Count; i++)
                {
                    item.BoolList[i] = viewVal.BoolList[i];
                }

                // When SetSkip returns true the value fields are not read or checked, and their
                // items are marked not to send.
                if (ViewComModel.SetSkip(groupItem))
                {
                    return ret;
                }

                // AutoOffTime keeps its number in the head item itself, not in ItemList[1]. No
                // unit is stored for it and no culture conversion is applied.
                if (item.KeyName.Equals("AutoOffTime"))
                {
                    // The allowed range comes from the head's first child item, so that child must
                    // exist for this key.
                    KikiItem itemTemp = item.KikiItemList[0];
                    // AutoOffTime is checked only against the range of its first child item. Val
                    // is stored even when the check fails.
                    if (!ComChecker.IsNumMaxMin(viewVal.PropVal.Value, itemTemp))
                    {
                        item.ValError = ResourceModule.gInputError;
                        ret = -1;
                    }
                    item.Val = viewVal.PropVal.Value;
                }
                else
                {
                    // Other radio-text groups keep their value in ItemList[1], so item is rebound
                    // before the value is read, checked and converted. The head keeps only the
                    // radio state.
                    item = groupItem.ItemList[1];
                    item.Val = viewVal.PropVal.Value;
                    if (!string.IsNullOrEmpty(item.Val))
                    {
                        item.ValUnit = viewVal.PropValUnit.Value;
                    }
                    else
                    {
                        item.ValUnit = string.Empty;
                    }

                    // A failed check leaves Val as typed; a passed check replaces it with the
                    // standard form, which is what UpdateItem later copies into the master.
                    ret = ViewComModel.Check(item);

                    // View側にセット
                    item.SetVal = viewVal.PropVal.Value;
                    if (ret == -1)
                    {
                        item.ValError = ResourceModule.gInputError;
                    }
                    else
                    {
                        // 標準の値に変換する
                        item.Val = CommonModuleHelper.ConvertCulturetToStanDard(viewVal.PropVal.Value, item.KeyName, null);
                    }
                }
            }
            else if (groupItem.LayoutName.Equals("URadioMuTextBox"))
            {
                for (int i = 0; i < item.BoolList.Count; i++)
                {
                    item.BoolList[i] = viewVal.BoolList[i];
                }

                if (ViewComModel.SetSkip(groupItem))
                {
                    return ret;
                }

                // Value items are every entry after the head, and view entry ValList[i] feeds
                // ItemList[i + 1]. For example, a group of 3 items reads two values, from
                // ValList[0] and ValList[1].
                int itemCount = groupItem.ItemList.Count - 1;
                int pos = 1;
                bool errFlg = false;
                for (int i = 0; i < itemCount; i++)
                {
                    // viewVal.ValList must hold at least one entry per value item; it is built in
                    // the same order by ViewItemToView.
                    WpfItemValue wpfVal = viewVal.ValList[i];
                    item = groupItem.ItemList[pos++];
                    item.Val = wpfVal.PropVal;
                    if (!string.IsNullOrEmpty(item.Val))
                    {
                        item.ValUnit = wpfVal.PropValUnit;
                    }
                    else
                    {
                        item.ValUnit = string.Empty;
                    }

                    // CalculattionA is always stored with an empty unit, even when the view
                    // supplied one, so Diff never sees a unit change for it.
                    if (item.KeyName.Equals("CalculattionA"))
                    {
                        item.ValUnit = string.Empty;
                    }

                    // ret is overwritten for each item, so errFlg keeps any earlier failure in
                    // this group.
                    ret = ViewComModel.Check(item);

                    // View側にセット
                    item.SetVal = wpfVal.PropVal;
                    if (ret == -1)
                    {
                        item.ValError = ResourceModule.gInputError;
                        errFlg = true;
                    }
                    else
                    {
                        // 標準の値に変換する
                        item.Val = CommonModuleHelper.ConvertCulturetToStanDard(wpfVal.PropVal, item.KeyName, null);
                    }
                }

                // Any failed item in the group makes the whole call return -1, even if the last
                // item checked passed.
                if (errFlg)
                {
                    ret = -1;
                }
            }
            else if (groupItem.LayoutName.Equals("UKOUSA"))
            {
                for (int i = 0; i < item.BoolList.Count; i++)
                {
                    item.BoolList[i] = viewVal.BoolList[i];
                }

                if (ViewComModel.SetSkip(groupItem))
                {
                    return ret;
                }

                // The items after the head come in (up, down) pairs. For example, 5 items give 2
                // pairs.
                int itemCount = groupItem.ItemList.Count - 1;
                // Integer division drops a leftover item: 4 items after the head give 2 pairs, and
                // so do 5. A fifth value item would never be read or checked.
                itemCount = itemCount / 2;
                int pos = 1;
                bool errFlg = false;
                for (int i = 0; i < itemCount; i++)
                {
                    // One view row carries both halves of a pair: PropVal and PropValUnit for the
                    // first item, PropVal2 and PropValUnit2 for the second.
                    WpfItemValue wpfVal = viewVal.ValList[i];
                    item = groupItem.ItemList[pos++];
                    item.Val = wpfVal.PropVal;
                    if (!string.IsNullOrEmpty(item.Val))
                    {
                        item.ValUnit = wpfVal.PropValUnit;
                    }
                    else
                    {
                        item.ValUnit = string.Empty;
                    }

                    ret = ViewComModel.Check(item);

                    // View側にセット
                    item.SetVal = wpfVal.PropVal;
                    if (ret == -1)
                    {
                        item.ValError = ResourceModule.gInputError;
                        errFlg = true;
                    }
                    else
                    {
                        // 標準の値に変換する
                        item.Val = CommonModuleHelper.ConvertCulturetToStanDard(wpfVal.PropVal, item.KeyName, null);
                    }

                    // pos now points at the second item of the pair, and it is filled from the
                    // second set of view fields and checked exactly like the first.
                    item = groupItem.ItemList[pos++];
                    item.Val = wpfVal.PropVal2;
                    if (!string.IsNullOrEmpty(item.Val))
                    {
                        item.ValUnit = wpfVal.PropValUnit2;
                    }
                    else
                    {
                        item.ValUnit = string.Empty;
                    }

                    ret = ViewComModel.Check(item);

                    // View側にセット
                    item.SetVal = wpfVal.PropVal2;
                    if (ret == -1)
                    {
                        item.ValError = ResourceModule.gInputError;
                        errFlg = true;
                    }
                    else
                    {
                        // 標準の値に変換する
                        item.Val = CommonModuleHelper.ConvertCulturetToStanDard(wpfVal.PropVal2, item.KeyName, null);
                    }
                }

                if (errFlg)
                {
                    ret = -1;
                }

            }
            else if (groupItem.LayoutName.Equals("UComboBox"))
            {
                // Only the selection index is stored; nothing is checked here.
                item.SelectIndex = viewVal.SelectIndex.Value;

            }
            else if (groupItem.LayoutName.Equals("UMuTextMuCombox"))
            {
                // Each child of the head takes the combo selection of the view row at the same
                // index, so ValList must have at least as many rows as the head has children.
                int cnt = item.KikiItemList.Count;
                for (int i = 0; i < cnt; i++)
                {
                    item.KikiItemList[i].SelectIndex = viewVal.ValList[i].ComboxSelected;
                }

                ret = ViewComModel.CheckCmbBox(groupItem);

            }
            else if (groupItem.LayoutName.Equals("UComboBoxMuTextbox"))
            {
                // The selected index is kept as text in the head's Val; ViewItemToView turns it
                // back into an index with int.TryParse.
                string str = viewVal.SelectIndex.Value.ToString();
                // Combo index 0 is stored as an empty Val. Other indexes are stored as their
                // number text.
                if (str.Equals("0"))
                {
                    item.Val = string.Empty;
                }
                else
                {
                    item.Val = str;
                }
                bool errFlg = false;
                {
                    // This layout has no radio head and no SetSkip call, so every value item after
                    // the head is read and checked on each call.
                    int itemCount = groupItem.ItemList.Count - 1;
                    int pos = 1;
                    for (int i = 0; i < itemCount; i++)
                    {
                        item = groupItem.ItemList[pos++];
                        WpfItemValue wpfVal = viewVal.ValList[i];
                        item.Val = wpfVal.PropVal;
                        if (!string.IsNullOrEmpty(item.Val))
                        {
                            item.ValUnit = wpfVal.PropValUnit;
                        }
                        else
                        {
                            item.ValUnit = string.Empty;
                        }

                        ret = ViewComModel.Check(item);

                        // View側にセット
                        item.SetVal = wpfVal.PropVal;
                        if (ret == -1)
                        {
                            item.ValError = ResourceModule.gInputError;
                            errFlg = true;
                        }
                        else
                        {
                            // 標準の値に変換する
                            item.Val = CommonModuleHelper.ConvertCulturetToStanDard(wpfVal.PropVal, item.KeyName, null);
                        }
                    }
                }

                if (errFlg)
                {
                    ret = -1;
                }
            }
            else if (groupItem.LayoutName.Equals("UCalibeTextCombox"))
            {
                // Unlike the other layouts, this loop starts at the head: every ItemList entry is
                // a full date with its own view row at the same position.
                int pos = 0;
                bool isErr = false;
                ComDateTimeCulture comDateTimeCulture = ComFactory.ComDateTimeCulture;
                foreach (KikiItem temp in groupItem.ItemList)
                {
                    // CheckDate reads the item's three child selection indexes (year, month, day),
                    // so it sees whatever ConvertStanDard has left in them from the view row.
                    comDateTimeCulture.ConvertStanDard(viewVal.ValList[pos++], temp);
                    // Every date is checked even after one is rejected, so each rejected date gets
                    // its own error mark in a single pass.
                    if (CheckDate(temp) == -1)
                    {
                        isErr = true;
                    }
                }

                // The range check across dates runs only when every single date has passed its own
                // check.
                if (isErr)
                {
                    ret = -1;
                }
                else
                {
                    // 日時Min Max check
                    ret = ViewComModel.MultiCheck(groupItem);
                }
            }
            else if (groupItem.LayoutName.Equals("UKeyLock"))
            {
                for (int i = 0; i < item.BoolList.Count; i++)
                {
                    item.BoolList[i] = viewVal.BoolList[i];
                }

                if (ViewComModel.SetSkip(groupItem))
                {
                    return ret;
                }

                // The lock checkboxes are children of ItemList[1] and are matched to the view rows
                // by position.
                item = groupItem.ItemList[1];
                int pos = 0;
                foreach (KikiItem temp in item.KikiItemList)
                {
                    temp.IsBool = viewVal.ValList[pos++].IsChecked;
                }
            }
            else if (groupItem.LayoutName.Equals("UCheckbox"))
            {
                // UCheckbox keeps its checkboxes as children of the head item, one per view row in
                // order. No check is run, so the result stays 0.
                int pos = 0;
                foreach (KikiItem temp in item.KikiItemList)
                {
                    temp.IsBool = viewVal.ValList[pos++].IsChecked;
                }
            }
            else if (groupItem.LayoutName.Equals("UDatetCombox"))
            {
                // The single date comes from the first view row and is checked the same way as one
                // entry of the calibration date layout.
                ComFactory.ComDateTimeCulture.ConvertStanDard(viewVal.ValList[0], item);
                ret = ViewComModel.CheckDate(item);
            }

            // Returns 0 on success and -1 when any checked value was rejected; the error texts are
            // left on the items for ItemErrorToView to show.
            return ret;
        }

        /// <summary>
        /// InitViewItemError
        /// </summary>
        /// <param name="groupItem">groupItem</param>
        public static void InitViewItemError(KikiGroupItem groupItem)
        {
            // Errors on unsupported items are kept so that the not-supported message stays
            // visible. SetCommandFlg is reset to true on every item.
            foreach (KikiItem temp in groupItem.ItemList)
            {
                // This clear runs at the start of every ViewToItem call, so a group re-entered
                // after an error starts without its old input error.
                if (!temp.NotSupportCmd)
                {
                    temp.ValError = string.Empty;
                }
                temp.SetCommandFlg = true;
                // SetVal is cleared here and set again by ViewToItem only for the items it reads,
                // so a stale typed value is not shown back for an item this pass did not touch.
                temp.SetVal = string.Empty;

                // The same reset runs one level down, on the children used by the checkbox, combo
                // and date layouts. Deeper levels are not visited.
                foreach (KikiItem temp2 in temp.KikiItemList)
                {
                    if (!temp2.NotSupportCmd)
                    {
                        temp2.ValError = string.Empty;
                    }
                    temp2.SetCommandFlg = true;
                    temp2.SetVal = string.Empty;
                }
            }
        }

        /// <summary>
        /// SetViewItemNotSupport
        /// </summary>
        /// <param name="groupItem">groupItem</param>
        public static void SetViewItemNotSupport(KikiGroupItem groupItem)
        {
            // Puts gMes111 on every unsupported item and child. InitViewItemError keeps this text,
            // and SetErrColor and SetErrColorWpf show it in gray under type 0.
            foreach (KikiItem temp in groupItem.ItemList)
            {
                if (temp.NotSupportCmd)
                {
                    temp.ValError = ResourceModule.gMes111;
                }

                foreach (KikiItem temp2 in temp.KikiItemList)
                {
                    if (temp2.NotSupportCmd)
                    {
                        temp2.ValError = ResourceModule.gMes111;
                    }
                }
            }
        }

        /// <summary>
        /// SetSkip
        /// </summary>
        /// <param name="groupItem">groupItem</param>
        /// <returns>true: Skip flg</returns>
        private static bool SetSkip(KikiGroupItem groupItem)
        {
            // Returns false for groups outside the list below, so their value items are always
            // read and checked.
            bool ret = false;
            // Only these group keys can skip their values.
            string[] skipArray = { "Kousa", "Calculattion", "OriginOffSet", "AnalogVar", "KeyLock", "ParamLock" };
            int pos = 0;
            // Array.IndexOf on a string array compares by value, so the group key must match one
            // entry exactly, case included.
            if (Array.IndexOf(skipArray, groupItem.KeyName) != -1)
            {
                // The head holds the radio choices; pos moves to 1 here, so the marking loop below
                // starts at the first value item.
                KikiItem temp = groupItem.ItemList[pos++];

                // An unsupported head never skips.
                if (temp.NotSupportCmd)
                {
                    return false;
                }

                int setBitNo = -1;
                // Only the first set radio counts; any later set entry is ignored when deciding
                // whether to skip.
                for (int j = 0; j < temp.BoolList.Count; j++)
                {
                    if (temp.BoolList[j])
                    {
                        setBitNo = j;
                        break;
                    }
                }

                // Skips when no radio button is selected or the last one is selected. All value
                // items after the head then get SetCommandFlg false.
                if (setBitNo == -1
                    || setBitNo == temp.BoolList.Count - 1)
                {
                    // Example: a head with three radios where the third is set gives setBitNo 2,
                    // which equals Count - 1, so in a group of 4 items the three value items all
                    // get SetCommandFlg false.
                    int itemConcut = groupItem.ItemList.Count - 1;
                    for (int i = 0; i < itemConcut; i++)
                    {
                        temp = groupItem.ItemList[pos++];
                        temp.SetCommandFlg = false;
                    }

                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// checker
        /// </summary>
        private static KikiItemChecker m_checker = new KikiItemChecker();

        /// <summary>
        /// Check
        /// </summary>
        /// <param name="item">item</param>
        /// <returns>0&gt;=:OK　＜0:NG</returns>
        private static int Check(KikiItem item)
        {
            int ret = 0;
            // The checker is given the item and the text to test as separate arguments, which is
            // how CheckDate can test a built date string instead of Val.
            if (!ViewComModel.m_checker.Check(item, item.Val, 0))
            {
                item.ValError = ResourceModule.gInputError;
                ret = -1;
            }
            return ret;
        }

        /// <summary>
        /// Check
        /// </summary>
        /// <param name="groupItem">groupItem</param>
        /// <returns>0&gt;=:OK　＜0:NG</returns>
        public static int CheckCmbBox(KikiGroupItem groupItem)
        {
            int ret = 0;
            return ret;
        }

        /// <summary>
        /// CheckDate
        /// </summary>
        /// <param name="item">item</param>
        /// <returns>0&gt;=:OK　＜0:NG</returns>
        private static int CheckDate(KikiItem item)
        {
            int ret = 0;
            StringBuilder strBuilder = new StringBuilder();
            // The selection indexes pick entries from the configured year, month and day lists, so
            // each index must lie within its list or the lookup throws.
            string year = CreateKikiItemConf.DATA_COMBOX_YEAR_LSIT[item.KikiItemList[0].SelectIndex];
            string month = CreateKikiItemConf.DATA_COMBOX_MONTH_LSIT[item.KikiItemList[1].SelectIndex];
            string day = CreateKikiItemConf.DATA_COMBOX_DAY_LSIT[item.KikiItemList[2].SelectIndex];

            // A date with year, month and day all blank counts as valid. A partly blank date is
            // passed to the checker as it is.
            if (string.IsNullOrEmpty(year)
                && string.IsNullOrEmpty(month)
                && string.IsNullOrEmpty(day))
            {
                return ret;
            }

            // The date text is year, month and day joined with "/". For example, a set year with
            // blank month and day becomes the year followed by "//".
            strBuilder.Append(year);
            strBuilder.Append("/");
            strBuilder.Append(month);
            strBuilder.Append("/");
            strBuilder.Append(day);

            // The checker receives the item for its rules and the joined date; on rejection the
            // item gets gInputError and -1 is returned.
            if (!ViewComModel.m_checker.Check(item, strBuilder.ToString(), 0))
            {
                item.ValError = ResourceModule.gInputError;
                ret = -1;
            }

            return ret;
        }

        /// <summary>
        /// MultiCheck
        /// </summary>
        /// <param name="groupItem">groupItem</param>
        /// <returns>0&gt;=:OK　＜0:NG</returns>
        private static int MultiCheck(KikiGroupItem groupItem)
        {
            int ret = 0;
            // Three slots filled by item position. Only items before the first unsupported item
            // are stored; the loop returns as soon as it meets one.
            string[] dateTimeArray = new string[3];
            string name = "ViewComModel.MultiCheck";

            int cnt = 0;
            // Returns 0 as soon as an unsupported item is found, without comparing dates. Expects
            // at most three items.
            foreach (KikiItem item in groupItem.ItemList)
            {
                // The date is built before the unsupported test, so an unsupported item still
                // fills its slot, but the method returns 0 right after it.
                dateTimeArray[cnt++] = BuildDateStr(item);
                if (item.NotSupportCmd)
                {
                    return ret;
                }
            }

            List<string> retList = new List<string>();
            // IsDateBigSmall gets the three dates in list order, which can be the order produced
            // by CalibeSortStart. The loop below reads retList by item position, so on failure it
            // must hold an entry for every position that has a date.
            if (!ComChecker.IsDateBigSmall(dateTimeArray[0], dateTimeArray[1], dateTimeArray[2], retList))
            {
                ComLogger.Log.Debug(name, string.Format("IsDateBigSmall error day1 = {0} day2 = {1} day3 = {2}", dateTimeArray[0], dateTimeArray[1], dateTimeArray[2]));

                cnt = 0;
                foreach (KikiItem item in groupItem.ItemList)
                {
                    // Error text is taken by position from retList and only placed on items with a
                    // date.
                    if (!string.IsNullOrEmpty(dateTimeArray[cnt]))
                    {
                        item.ValError = retList[cnt];
                    }
                    cnt++;
                }
                // Any ordering failure returns -1 after the messages are placed, so ViewToItem
                // reports the whole calibration group as rejected.
                ret = -1;
            }

            return ret;

        }

        /// <summary>
        /// Year/Month/Day成日期字符串
        /// </summary>
        /// <param name="item">KikiItem</param>
        /// <returns>日期字符串</returns>
        public static string BuildDateStr(KikiItem item)
        {
            // The result is used as the master Val in UpdateItem, as the compared dates in
            // MultiCheck, and as input to DateTime.Parse in CalibeSortStart.
            StringBuilder strBuilder = new StringBuilder();
            string year = CreateKikiItemConf.DATA_COMBOX_YEAR_LSIT[item.KikiItemList[0].SelectIndex];
            string month = CreateKikiItemConf.DATA_COMBOX_MONTH_LSIT[item.KikiItemList[1].SelectIndex];
            string day = CreateKikiItemConf.DATA_COMBOX_DAY_LSIT[item.KikiItemList[2].SelectIndex];

            // The result is empty only when the year is blank. A blank month or day still gives a
            // string with empty parts.
            if (string.IsNullOrEmpty(year))
            {
                return string.Empty;
            }

            strBuilder.Append(year);
            strBuilder.Append("/");
            strBuilder.Append(month);
            strBuilder.Append("/");
            strBuilder.Append(day);

            return strBuilder.ToString();
        }

        /// <summary>
        /// Diff groupItem
        /// </summary>
        /// <param name="groupItem">groupItem</param>
        /// <returns>true&gt;diff false&gt;not diff</returns>
        public static bool Diff(KikiGroupItem groupItem)
        {
            // Compares the screen values with the stored master group of the same key on the
            // current port.
            ComPortManage comPortManage = new ComPortManage();
            // The master group is looked up by key on the current port each call. Master and view
            // items are compared by position, so both lists must hold the same items in the same
            // order.
            KikiGroupItem item = comPortManage.GetKikiGroup(ViewComModel.ComPortName).GetMasterGroupKey(groupItem.KeyName);
            KikiItem itemItem = item.ItemList[0];
            KikiItem viewItem = groupItem.ItemList[0];
            bool ret = false;

            if (groupItem.LayoutName.Equals("UTextBox"))
            {
                // Comparison is called on the master's fields, so the master's Val and ValUnit
                // must not be null for this layout.
                if (!itemItem.Val.Equals(viewItem.Val)
                    || !itemItem.ValUnit.Equals(viewItem.ValUnit))
                {
                    ret = true;
                }
            }
            else if (groupItem.LayoutName.Equals("URadio"))
            {
                // Any one differing radio marks the group changed; the loop runs on, but ret
                // cannot go back to false.
                for (int i = 0; i < itemItem.BoolList.Count; i++)
                {
                    if (itemItem.BoolList[i] != viewItem.BoolList[i])
                    {
                        ret = true;
                    }
                }
            }
            else if (groupItem.LayoutName.Equals("URadioTextBox"))
            {
                for (int i = 0; i < itemItem.BoolList.Count; i++)
                {
                    if (itemItem.BoolList[i] != viewItem.BoolList[i])
                    {
                        ret = true;
                    }
                }

                // Values are compared only when the radios are equal, because a radio change alone
                // already makes the group changed.
                if (!ret)
                {
                    // AutoOffTime keeps its value in the head, so only Val is compared and the
                    // unit is not.
                    if (viewItem.KeyName.Equals("AutoOffTime"))
                    {
                        if (!itemItem.Val.Equals(viewItem.Val))
                        {
                            ret = true;
                        }
                    }
                    else
                    {
                        viewItem = groupItem.ItemList[1];
                        itemItem = item.ItemList[1];

                        if (!itemItem.Val.Equals(viewItem.Val)
                            || !itemItem.ValUnit.Equals(viewItem.ValUnit))
                        {
                            ret = true;
                        }
                    }
                }
            }
            else if (groupItem.LayoutName.Equals("URadioMuTextBox")
                || groupItem.LayoutName.Equals("UKOUSA"))
            {
                // For UKOUSA every item after the head is compared, both halves of each pair, in
                // the present order of the view list.
                for (int i = 0; i < viewItem.BoolList.Count; i++)
                {
                    if (itemItem.BoolList[i] != viewItem.BoolList[i])
                    {
                        ret = true;
                    }
                }

                if (!ret)
                {
                    int itemCount = groupItem.ItemList.Count - 1;
                    int pos = 1;

                    for (int i = 0; i < itemCount; i++)
                    {
                        viewItem = groupItem.ItemList[pos];
                        itemItem = item.ItemList[pos++];

                        if (!itemItem.Val.Equals(viewItem.Val)
                            || !itemItem.ValUnit.Equals(viewItem.ValUnit))
                        {
                            ret = true;
                        }
                    }
                }
            }
            else if (groupItem.LayoutName.Equals("UComboBox"))
            {
                // Only the selected index is compared; the choice texts are not.
                if (itemItem.SelectIndex != viewItem.SelectIndex)
                {
                    ret = true;
                }

            }
            else if (groupItem.LayoutName.Equals("UMuTextMuCombox"))
            {
                // Compares each child's combo selection; the master head must have at least as
                // many children as the view head.
                int itemCount = viewItem.KikiItemList.Count;
                for (int i = 0; i < itemCount; i++)
                {
                    KikiItem itemTemp = viewItem.KikiItemList[i];
                    {
                        if (itemItem.KikiItemList[i].SelectIndex != itemTemp.SelectIndex)
                        {
                            ret = true;
                        }
                    }
                }
            }
            else if (groupItem.LayoutName.Equals("UComboBoxMuTextbox"))
            {
                // The head Val holds the combo index as text, so this compares those texts by
                // value; index 0 was stored as an empty string by ViewToItem.
                if (itemItem.Val != viewItem.Val)
                {
                    ret = true;
                }

                if (!ret)
                {
                    // Values are compared only when the combo is unchanged, the same rule as for
                    // the radio layouts.
                    int itemCount = groupItem.ItemList.Count - 1;
                    int pos = 1;
                    for (int i = 0; i < itemCount; i++)
                    {
                        viewItem = groupItem.ItemList[pos];
                        itemItem = item.ItemList[pos++];

                        if (!itemItem.Val.Equals(viewItem.Val)
                            || !itemItem.ValUnit.Equals(viewItem.ValUnit))
                        {
                            ret = true;
                        }
                    }
                }

            }
            else if (groupItem.LayoutName.Equals("UCalibeTextCombox"))
            {
                for (int i = 0; i < groupItem.ItemList.Count; i++)
                {
                    KikiItem view = groupItem.ItemList[i];
                    KikiItem itemTemp = item.ItemList[i];

                    // IsUpdate is reset on every item, so only the dates that changed in this pass
                    // are marked.
                    view.IsUpdate = false;

                    // An all-zero selection means none, so that date never counts as changed.
                    if (view.KikiItemList[0].SelectIndex == 0
                        && view.KikiItemList[1].SelectIndex == 0
                        && view.KikiItemList[2].SelectIndex == 0)
                    {
                        // none選択時は処理しない
                        continue;
                    }

                    // Any one of year, month or day differing marks the date changed. For example,
                    // only the day index moving from 3 to 4 sets IsUpdate on that item and makes
                    // the group changed.
                    if (itemTemp.KikiItemList[0].SelectIndex != view.KikiItemList[0].SelectIndex
                        || itemTemp.KikiItemList[1].SelectIndex != view.KikiItemList[1].SelectIndex
                        || itemTemp.KikiItemList[2].SelectIndex != view.KikiItemList[2].SelectIndex)
                    {
                        view.IsUpdate = true;
                        ret = true;
                    }
                }
            }
            else if (groupItem.LayoutName.Equals("UKeyLock"))
            {
                // Unlike the radio-text layouts, the checkbox states are compared even when the
                // radios already differ; the result is the same either way.
                for (int i = 0; i < viewItem.BoolList.Count; i++)
                {
                    if (itemItem.BoolList[i] != viewItem.BoolList[i])
                    {
                        ret = true;
                    }
                }

                // The lock checkboxes live under ItemList[1] on both sides, matched by position.
                viewItem = groupItem.ItemList[1];
                itemItem = item.ItemList[1];

                for (int i = 0; i < viewItem.KikiItemList.Count; i++)
                {
                    KikiItem temp = viewItem.KikiItemList[i];
                    if (itemItem.KikiItemList[i].IsBool != temp.IsBool)
                    {
                        ret = true;
                    }
                }
            }
            else if (groupItem.LayoutName.Equals("UCheckbox"))
            {
                for (int i = 0; i < viewItem.KikiItemList.Count; i++)
                {
                    KikiItem temp = viewItem.KikiItemList[i];
                    if (itemItem.KikiItemList[i].IsBool != temp.IsBool)
                    {
                        ret = true;
                    }
                }
            }
            else if (groupItem.LayoutName.Equals("UDatetCombox"))
            {

                // IsUpdate is cleared first, so an all-zero selection leaves it false and returns
                // false.
                viewItem.IsUpdate = false;

                if (viewItem.KikiItemList[0].SelectIndex == 0
                    && viewItem.KikiItemList[1].SelectIndex == 0
                    && viewItem.KikiItemList[2].SelectIndex == 0)
                {
                    ret = false;
                }
                else if (itemItem.KikiItemList[0].SelectIndex != viewItem.KikiItemList[0].SelectIndex
                   || itemItem.KikiItemList[1].SelectIndex != viewItem.KikiItemList[1].SelectIndex
                   || itemItem.KikiItemList[2].SelectIndex != viewItem.KikiItemList[2].SelectIndex)
                {
                    // Only a date that differs from the master is marked, which later lets the
                    // send logic tell which date was edited.
                    viewItem.IsUpdate = true;
                    ret = true;
                }
            }

            // The result is true when any compared part differs and false otherwise, including for
            // layouts with no branch here.
            return ret;
        }

        /// <summary>
        /// UpdateItem
        /// </summary>
        /// <param name="groupItem">groupItem</param>
        /// <param name="updateFlg">true&gt;upateto　false&gt;revert</param>
        public static void UpdateItem(KikiGroupItem groupItem, bool updateFlg)
        {

            // Each branch copies only while updateFlg is true; with false every branch leaves the
            // master as it is.
            KikiItem viewItem = groupItem.ItemList[0];
            ComPortManage comPortManage = new ComPortManage();
            // The master is the copy Diff compares against, so after this copy the current view
            // values become the new baseline and Diff reports no change for them.
            KikiGroupItem grpMasterItem = comPortManage.GetKikiGroup(ViewComModel.ComPortName).GetMasterGroupKey(groupItem.KeyName);

            KikiItem masterItem = grpMasterItem.ItemList[0];
            if (groupItem.LayoutName.Equals("UTextBox"))
            {
                if (updateFlg)
                {
                    masterItem.Val = viewItem.Val;
                    masterItem.ValUnit = viewItem.ValUnit;
                    // NotSupportCmd is copied along with the value, so a support state found while
                    // sending is kept in the master too.
                    masterItem.NotSupportCmd = viewItem.NotSupportCmd;
                }
            }
            else if (groupItem.LayoutName.Equals("URadio"))
            {
                for (int i = 0; i < viewItem.BoolList.Count; i++)
                {
                    if (updateFlg)
                    {
                        masterItem.BoolList[i] = viewItem.BoolList[i];
                        masterItem.NotSupportCmd = viewItem.NotSupportCmd;
                    }
                }
            }
            else if (groupItem.LayoutName.Equals("URadioTextBox"))
            {
                for (int i = 0; i < viewItem.BoolList.Count; i++)
                {
                    if (updateFlg)
                    {
                        masterItem.BoolList[i] = viewItem.BoolList[i];
                        masterItem.NotSupportCmd = viewItem.NotSupportCmd;
                    }
                }

                // AutoOffTime copies the head's Val and ValUnit again below; other keys rebind
                // both sides to ItemList[1] first.
                if (!viewItem.KeyName.Equals("AutoOffTime"))
                {
                    viewItem = groupItem.ItemList[1];
                    masterItem = grpMasterItem.ItemList[1];
                }

                if (updateFlg)
                {
                    masterItem.Val = viewItem.Val;
                    masterItem.ValUnit = viewItem.ValUnit;
                    masterItem.NotSupportCmd = viewItem.NotSupportCmd;
                }
            }
            else if (groupItem.LayoutName.Equals("URadioMuTextBox")
                || groupItem.LayoutName.Equals("UKOUSA"))
            {
                for (int i = 0; i < viewItem.BoolList.Count; i++)
                {
                    if (updateFlg)
                    {
                        masterItem.BoolList[i] = viewItem.BoolList[i];
                        masterItem.NotSupportCmd = viewItem.NotSupportCmd;
                    }
                }

                // Every item after the head is copied by position, so the view and master lists
                // must line up item by item.
                int itemCount = groupItem.ItemList.Count - 1;
                int masterPos = 1;

                for (int i = 0; i < itemCount; i++)
                {
                    viewItem = groupItem.ItemList[masterPos];
                    masterItem = grpMasterItem.ItemList[masterPos++];
                    if (updateFlg)
                    {
                        masterItem.Val = viewItem.Val;
                        masterItem.ValUnit = viewItem.ValUnit;
                        masterItem.NotSupportCmd = viewItem.NotSupportCmd;
                    }
                }
            }
            else if (groupItem.LayoutName.Equals("UComboBox"))
            {
                if (updateFlg)
                {
                    masterItem.SelectIndex = viewItem.SelectIndex;
                    masterItem.NotSupportCmd = viewItem.NotSupportCmd;
                }
            }
            else if (groupItem.LayoutName.Equals("UMuTextMuCombox"))
            {
                // Only the children's selections and support flags are copied; the head's own
                // fields are not.
                int itemCount = viewItem.KikiItemList.Count;
                for (int i = 0; i < itemCount; i++)
                {
                    KikiItem viewItemTemp = viewItem.KikiItemList[i];
                    KikiItem masterItemTemp = masterItem.KikiItemList[i];
                    if (updateFlg)
                    {
                        masterItemTemp.SelectIndex = viewItemTemp.SelectIndex;
                        masterItemTemp.NotSupportCmd = viewItemTemp.NotSupportCmd;
                    }
                }
            }
            else if (groupItem.LayoutName.Equals("UComboBoxMuTextbox"))
            {
                // The head's Val is the combo index text set by ViewToItem, copied so that Diff's
                // text comparison sees no change next time.
                if (updateFlg)
                {
                    masterItem.Val = viewItem.Val;
                    masterItem.ValUnit = viewItem.ValUnit;
                    masterItem.NotSupportCmd = viewItem.NotSupportCmd;
                }

                int itemCount = groupItem.ItemList.Count - 1;
                int masterPos = 1;
                for (int i = 0; i < itemCount; i++)
                {
                    viewItem = groupItem.ItemList[masterPos];
                    masterItem = grpMasterItem.ItemList[masterPos++];
                    if (updateFlg)
                    {
                        masterItem.Val = viewItem.Val;
                        masterItem.ValUnit = viewItem.ValUnit;
                        masterItem.NotSupportCmd = viewItem.NotSupportCmd;
                    }
                }

            }
            else if (groupItem.LayoutName.Equals("UCalibeTextCombox"))
            {
                for (int i = 0; i < groupItem.ItemList.Count; i++)
                {
                    KikiItem view = groupItem.ItemList[i];
                    KikiItem master = grpMasterItem.ItemList[i];

                    if (updateFlg)
                    {
                        // The three selection indexes are copied one by one into the master's
                        // existing children; the child objects themselves are not replaced.
                        master.KikiItemList[0].SelectIndex = view.KikiItemList[0].SelectIndex;
                        master.KikiItemList[1].SelectIndex = view.KikiItemList[1].SelectIndex;
                        master.KikiItemList[2].SelectIndex = view.KikiItemList[2].SelectIndex;
                        // Val is rebuilt from the selected indexes, so a blank year stores an
                        // empty string.
                        master.Val = BuildDateStr(view);
                        master.NotSupportCmd = view.NotSupportCmd;
                    }
                }
            }
            else if (groupItem.LayoutName.Equals("UKeyLock"))
            {
                for (int i = 0; i < viewItem.BoolList.Count; i++)
                {
                    if (updateFlg)
                    {
                        masterItem.BoolList[i] = viewItem.BoolList[i];
                        masterItem.NotSupportCmd = viewItem.NotSupportCmd;
                    }
                }

                viewItem = groupItem.ItemList[1];
                masterItem = grpMasterItem.ItemList[1];

                // The lock checkbox states under ItemList[1] are copied child by child by
                // position.
                for (int i = 0; i < viewItem.KikiItemList.Count; i++)
                {
                    KikiItem viewItemTemp = viewItem.KikiItemList[i];
                    KikiItem masterItemTemp = masterItem.KikiItemList[i];
                    if (updateFlg)
                    {
                        masterItemTemp.IsBool = viewItemTemp.IsBool;
                        masterItem.NotSupportCmd = viewItem.NotSupportCmd;
                    }
                }
            }
            else if (groupItem.LayoutName.Equals("UCheckbox"))
            {
                for (int i = 0; i < viewItem.KikiItemList.Count; i++)
                {
                    KikiItem viewItemTemp = viewItem.KikiItemList[i];
                    KikiItem masterItemTemp = masterItem.KikiItemList[i];
                    if (updateFlg)
                    {
                        masterItemTemp.IsBool = viewItemTemp.IsBool;
                        masterItem.NotSupportCmd = viewItem.NotSupportCmd;
                    }
                }
            }
            else if (groupItem.LayoutName.Equals("UDatetCombox"))
            {
                if (updateFlg)
                {
                    masterItem.KikiItemList[0].SelectIndex = viewItem.KikiItemList[0].SelectIndex;
                    masterItem.KikiItemList[1].SelectIndex = viewItem.KikiItemList[1].SelectIndex;
                    masterItem.KikiItemList[2].SelectIndex = viewItem.KikiItemList[2].SelectIndex;
                    // As with the calibration dates, the master Val is rebuilt from the view's
                    // selection indexes.
                    masterItem.Val = BuildDateStr(viewItem);
                    masterItem.NotSupportCmd = viewItem.NotSupportCmd;
                }
            }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="groupItem">groupItem</param>
        public static void InitItem(KikiGroupItem groupItem)
        {
            // Clears values, units, errors, selection and radio states on each item and on its
            // direct children. IsBool, SetVal, NotSupportCmd and SetCommandFlg are left as they
            // are.
            foreach (KikiItem item in groupItem.ItemList)
            {
                item.Val = string.Empty;
                item.ValUnit = string.Empty;
                item.ValError = string.Empty;
                item.SelectIndex = 0;
                for (int i = 0; i < item.BoolList.Count; i++)
                {
                    item.BoolList[i] = false;
                }

                foreach (KikiItem itemTemp in item.KikiItemList)
                {
                    itemTemp.Val = string.Empty;
                    itemTemp.ValUnit = string.Empty;
                    itemTemp.ValError = string.Empty;
                    itemTemp.SelectIndex = 0;
                    for (int i = 0; i < itemTemp.BoolList.Count; i++)
                    {
                        itemTemp.BoolList[i] = false;
                    }
                }
            }
        }

        /// <summary>
        /// viewValの初期化
        /// </summary>
        /// <param name="viewVal">ViewValue</param>
        public static void InitViewItem(KikiViewValue viewVal)
        {
            // Resets the shared text and error fields and empties both row lists before the view
            // is filled again.
            viewVal.PropVal.Value = string.Empty;
            viewVal.PropValUnit.Value = string.Empty;
            viewVal.PropError.Value = string.Empty;
            viewVal.RadioError.Value = string.Empty;
            viewVal.ValList.Clear();
            viewVal.ValList2.Clear();
            // SelectIndex -1 leaves a bound combo with no selection. NameList and BoolList are not
            // cleared, so SetNameBoolList later overwrites them by index.
            viewVal.SelectIndex.Value = -1;
        }

        /// <summary>
        /// ItemをviewModelにコピーする
        /// </summary>
        /// <param name="type">0:Normal 1:Adj ResultPage Err表示用</param>
        /// <param name="groupItem">groupItem</param>
        /// <param name="viewVal">ViewValue</param>
        public static void ViewItemToView(int type, KikiGroupItem groupItem, KikiViewValue viewVal)
        {
            // Head fields and the default black text and red error colors are set for every layout
            // before the branch; the branches then change PropError and the colors where they need
            // to.
            viewVal.KeyName.Value = groupItem.KeyName;
            viewVal.PropName.Value = groupItem.Name;
            viewVal.PropFontColor.Value = "#000000";
            viewVal.ErrorColor.Value = "#FF0000";
            viewVal.ErrorColor2.Value = "#FF0000";

            // The head item's error is shown first; layouts with value items replace PropError
            // below with the value item's error.
            KikiItem item = groupItem.ItemList[0];
            viewVal.PropError.Value = item.ValError;
            // Index 0 selects ErrorColor; index 1 is used for the second error field, ErrorColor2.
            ViewComModel.SetErrColor(type, viewVal, item, 0);

            if (groupItem.LayoutName.Equals("UTextBlock"))
            {
                // The battery text may carry "%". If it does, SplitUnit separates the number, for
                // example "80%" gives "80" and "%"; otherwise the whole Val is the number and "%"
                // is used as the unit.
                if (groupItem.KeyName.Equals("Batery"))
                {
                    string chkunit = "%";
                    if (item.Val.Contains(chkunit))
                    {
                        string[] splitStr = SplitUnit(item.Val, new string[] { chkunit });
                        viewVal.PropVal.Value = splitStr[0];
                        viewVal.PropValUnit.Value = splitStr[1];
                    }
                    else
                    {
                        viewVal.PropVal.Value = item.Val;
                        viewVal.PropValUnit.Value = chkunit;
                    }
                    // A battery value of "0" is shown as a dash.
                    viewVal.PropVal.Value = ViewComModel.GetBateryDispStr(viewVal.PropVal.Value);
                }
                else if (groupItem.KeyName.Equals("TotalMove"))
                {
                    // Split the same way with "m" as the only unit; the number is then converted
                    // to the user's culture format, which the battery branch does not do.
                    string chkunit = "m";
                    if (item.Val.Contains(chkunit))
                    {
                        string[] splitStr = SplitUnit(item.Val, new string[] { chkunit });
                        viewVal.PropVal.Value = splitStr[0];
                        viewVal.PropValUnit.Value = splitStr[1];
                    }
                    else
                    {
                        viewVal.PropVal.Value = item.Val;
                        viewVal.PropValUnit.Value = chkunit;
                    }

                    viewVal.PropVal.Value = CommonModuleHelper.ConvertStanDardToCulturet(viewVal.PropVal.Value, item.KeyName);
                }
                else if (groupItem.KeyName.Equals("CalibeDayAlarm"))
                {

                    // Both fields are cleared first, so a value other than "00", "01" or "02"
                    // shows an empty text. The head's NameList must hold at least three entries.
                    viewVal.PropValUnit.Value = string.Empty;
                    viewVal.PropVal.Value = string.Empty;
                    // Only "01" and "02" are shown in red with their names. Any other value leaves
                    // the text empty.
                    if (item.Val.Equals("01"))
                    {
                        viewVal.PropFontColor.Value = "#FF0000";
                        viewVal.PropVal.Value = item.NameList[1];
                    }
                    else if (item.Val.Equals("02"))
                    {
                        viewVal.PropFontColor.Value = "#FF0000";
                        viewVal.PropVal.Value = item.NameList[2];
                    }
                    else if (item.Val.Equals("00"))
                    {
                        viewVal.PropFontColor.Value = "#000000";
                        viewVal.PropVal.Value = item.NameList[0];
                    }
                }
                else
                {
                    // Other text blocks show Val converted to the user's culture format together
                    // with the stored unit.
                    viewVal.PropVal.Value = CommonModuleHelper.ConvertStanDardToCulturet(item.Val, item.KeyName);
                    viewVal.PropValUnit.Value = item.ValUnit;
                }
            }
            else if (groupItem.LayoutName.Equals("UTextBox"))
            {
                // An unsupported item disables its text box, so the user cannot type a value that
                // the device would not accept.
                if (item.NotSupportCmd)
                {
                    viewVal.PropEnable.Value = false;
                }
                else
                {
                    viewVal.PropEnable.Value = true;
                }

                // With no error the standard Val is converted to culture format; with an error
                // SetVal shows the text exactly as typed.
                if (string.IsNullOrEmpty(item.ValError))
                {
                    viewVal.PropVal.Value = CommonModuleHelper.ConvertStanDardToCulturet(item.Val, item.KeyName);
                }
                else
                {
                    viewVal.PropVal.Value = item.SetVal;
                }

                // The unit shown is the one stored on the item, so an empty value also shows an
                // empty unit.
                viewVal.PropValUnit.Value = item.ValUnit;
                // UserMngNo allows 10 characters and the other text boxes allow 15.
                if (groupItem.KeyName.Equals("UserMngNo"))
                {
                    viewVal.MaxLength.Value = 10;
                }
                else
                {
                    viewVal.MaxLength.Value = 15;
                }
            }
            else if (groupItem.LayoutName.Equals("URadio"))
            {
                if (item.NotSupportCmd)
                {
                    viewVal.PropEnable.Value = false;
                }
                else
                {
                    viewVal.PropEnable.Value = true;
                }

                // SetNameBoolList copies the radio names and states and sets the radio error from
                // the head.
                ViewComModel.SetNameBoolList(viewVal, item, type);
            }
            else if (groupItem.LayoutName.Equals("URadioTextBox"))
            {
                // AutoOffTime uses one support flag, the head's, for both the radios and the text
                // box.
                if (item.KeyName.Equals("AutoOffTime"))
                {
                    if (item.NotSupportCmd)
                    {
                        viewVal.RadioEnable.Value = false;
                        viewVal.PropEnable.Value = false;
                    }
                    else
                    {
                        viewVal.RadioEnable.Value = true;
                        viewVal.PropEnable.Value = true;
                    }

                    ViewComModel.SetNameBoolList(viewVal, item, type);
                    // Only the not-supported message is kept on the radio. Other radio errors are
                    // cleared for AutoOffTime.
                    if (viewVal.RadioError.Value != null
                        && !viewVal.RadioError.Value.Equals(ResourceModule.gMes111))
                    {
                        viewVal.RadioError.Value = string.Empty;
                    }

                    // The value is shown without culture conversion, matching ViewToItem, which
                    // stores it as typed. The unit is the fixed minutes label, not ValUnit.
                    viewVal.PropVal.Value = item.Val;
                    viewVal.PropValUnit.Value = ResourceModule.gLabelMin;
                    viewVal.PropError.Value = item.ValError;
                    ViewComModel.SetErrColor(type, viewVal, item, 1);
                    viewVal.MaxLength.Value = 3;
                }
                else
                {
                    // Other radio-text groups take the radio state and radio enable from the head,
                    // and the text box state from ItemList[1].
                    ViewComModel.SetNameBoolList(viewVal, item, type);
                    if (item.NotSupportCmd)
                    {
                        viewVal.RadioEnable.Value = false;
                    }
                    else
                    {
                        viewVal.RadioEnable.Value = true;
                    }

                    // From here on item is the value item, so the error, SetVal and enable state
                    // below all belong to it.
                    item = groupItem.ItemList[1];
                    if (!item.NotSupportCmd)
                    {
                        viewVal.PropEnable.Value = true;
                    }
                    else
                    {
                        viewVal.PropEnable.Value = false;
                    }

                    if (string.IsNullOrEmpty(item.ValError))
                    {
                        viewVal.PropVal.Value = CommonModuleHelper.ConvertStanDardToCulturet(item.Val, item.KeyName);
                    }
                    else
                    {
                        viewVal.PropVal.Value = item.SetVal;
                    }
                    viewVal.PropValUnit.Value = item.ValUnit;
                    viewVal.PropError.Value = item.ValError;
                    viewVal.MaxLength.Value = 15;
                    ViewComModel.SetErrColor(type, viewVal, item, 1);
                }
            }
            else if (groupItem.LayoutName.Equals("URadioMuTextBox"))
            {
                ViewComModel.SetNameBoolList(viewVal, item, type);
                if (item.NotSupportCmd)
                {
                    viewVal.RadioEnable.Value = false;
                }
                else
                {
                    viewVal.RadioEnable.Value = true;
                }

                // The DispUnit item is fetched once for all rows and passed to
                // GetFuncConmaComment.
                ComPortManage comPortManage = new ComPortManage();
                KikiItem item2 = comPortManage.GetKikiGroup(ViewComModel.ComPortName).GetKikiItemKey("DispUnit");
                // The rows are rebuilt from scratch in ItemList order starting at index 1;
                // ViewToItem and ItemErrorToView rely on row i matching item i + 1.
                viewVal.ValList.Clear();
                int itemCount = groupItem.ItemList.Count - 1;
                int pos = 1;

                for (int i = 0; i < itemCount; i++)
                {
                    WpfItemValue wpfVal = new WpfItemValue();
                    wpfVal.PropName = groupItem.ItemList[pos].Name;
                    if (string.IsNullOrEmpty(groupItem.ItemList[pos].ValError))
                    {
                        wpfVal.PropVal = CommonModuleHelper.ConvertStanDardToCulturet(groupItem.ItemList[pos].Val, groupItem.ItemList[pos].KeyName);
                    }
                    else
                    {
                        wpfVal.PropVal = groupItem.ItemList[pos].SetVal;
                    }
                    wpfVal.PropValUnit = groupItem.ItemList[pos].ValUnit;
                    // The row comment depends on the item's unit and error; a NACK error or an
                    // unhandled unit leaves it empty.
                    wpfVal.PropValComment = ViewComModel.GetFuncConmaComment(groupItem.ItemList[pos], item2);
                    wpfVal.PropError = groupItem.ItemList[pos].ValError;
                    ViewComModel.SetErrColorWpf(type, wpfVal, groupItem.ItemList[pos], 0);
                    if (groupItem.ItemList[pos].NotSupportCmd)
                    {
                        wpfVal.PropEnable = false;
                    }
                    else
                    {
                        wpfVal.PropEnable = true;
                    }
                    pos++;

                    viewVal.ValList.Add(wpfVal);
                }
            }
            else if (groupItem.LayoutName.Equals("UKOUSA"))
            {
                ViewComModel.SetNameBoolList(viewVal, item, type);
                // The two column captions are fixed labels, the same for every row.
                viewVal.PropName2.Value = ResourceModule.gKousaUpLimit;
                viewVal.PropName3.Value = ResourceModule.gKousaDnLimit;
                if (item.NotSupportCmd)
                {
                    viewVal.RadioEnable.Value = false;
                }
                else
                {
                    viewVal.RadioEnable.Value = true;
                }

                // Each row covers two consecutive items; the first fills the first set of fields
                // and the second fills the fields ending in 2.
                int itemCount = groupItem.ItemList.Count - 1;
                itemCount = itemCount / 2;
                int pos = 1;
                viewVal.ValList.Clear();

                for (int i = 0; i < itemCount; i++)
                {
                    WpfItemValue wpfVal = new WpfItemValue();
                    wpfVal.PropName = groupItem.ItemList[pos].Name;
                    if (string.IsNullOrEmpty(groupItem.ItemList[pos].ValError))
                    {
                        wpfVal.PropVal = CommonModuleHelper.ConvertStanDardToCulturet(groupItem.ItemList[pos].Val, groupItem.ItemList[pos].KeyName);
                    }
                    else
                    {
                        wpfVal.PropVal = groupItem.ItemList[pos].SetVal;
                    }
                    wpfVal.PropValUnit = groupItem.ItemList[pos].ValUnit;
                    wpfVal.PropError = groupItem.ItemList[pos].ValError;
                    ViewComModel.SetErrColorWpf(type, wpfVal, groupItem.ItemList[pos], 0);
                    if (groupItem.ItemList[pos].NotSupportCmd)
                    {
                        wpfVal.PropEnable = false;
                    }
                    else
                    {
                        wpfVal.PropEnable = true;
                    }
                    pos++;

                    if (string.IsNullOrEmpty(groupItem.ItemList[pos].ValError))
                    {
                        wpfVal.PropVal2 = CommonModuleHelper.ConvertStanDardToCulturet(groupItem.ItemList[pos].Val, groupItem.ItemList[pos].KeyName);
                    }
                    else
                    {
                        wpfVal.PropVal2 = groupItem.ItemList[pos].SetVal;
                    }
                    wpfVal.PropValUnit2 = groupItem.ItemList[pos].ValUnit;
                    wpfVal.PropError2 = groupItem.ItemList[pos].ValError;
                    // Index 1 makes SetErrColorWpf color and rewrite the second error field of the
                    // row.
                    ViewComModel.SetErrColorWpf(type, wpfVal, groupItem.ItemList[pos], 1);
                    if (groupItem.ItemList[pos].NotSupportCmd)
                    {
                        wpfVal.PropEnable2 = false;
                    }
                    else
                    {
                        wpfVal.PropEnable2 = true;
                    }
                    pos++;

                    viewVal.ValList.Add(wpfVal);
                }
            }
            else if (groupItem.LayoutName.Equals("UComboBox"))
            {
                // The choice texts are copied fresh each time so the combo list follows the item's
                // NameList.
                viewVal.NameList.Clear();
                int itemCount = item.NameList.Count;
                for (int i = 0; i < itemCount; i++)
                {
                    viewVal.NameList.Add(item.NameList[i]);
                }
                viewVal.SelectIndex.Value = item.SelectIndex;
                if (item.NotSupportCmd)
                {
                    viewVal.PropEnable.Value = false;
                }
                else
                {
                    viewVal.PropEnable.Value = true;
                }
            }
            else if (groupItem.LayoutName.Equals("UMuTextMuCombox"))
            {
                // One row per child of the head; each row gets its own combo choices from that
                // child's NameList.
                viewVal.ValList.Clear();
                int itemCount = item.KikiItemList.Count;
                for (int i = 0; i < itemCount; i++)
                {
                    KikiItem tempItem = item.KikiItemList[i];
                    WpfItemValue wpfVal = new WpfItemValue();
                    wpfVal.PropName = tempItem.Name;
                    wpfVal.ComboxSelected = tempItem.SelectIndex;

                    // A head error wins over a child error, so a group-wide message such as
                    // gMes111 appears on every row.
                    if (!string.IsNullOrEmpty(item.ValError))
                    {
                        wpfVal.PropError = item.ValError;
                    }
                    else if (!string.IsNullOrEmpty(tempItem.ValError))
                    {
                        wpfVal.PropError = tempItem.ValError;
                    }
                    else
                    {
                        wpfVal.PropError = string.Empty;
                    }

                    // The head item is passed for every row, so under type 1 it is the head's
                    // NotSupportCmd that decides gray.
                    ViewComModel.SetErrColorWpf(type, wpfVal, item, 0);

                    if (item.NotSupportCmd)
                    {
                        wpfVal.PropEnable = false;
                    }
                    else
                    {
                        wpfVal.PropEnable = true;
                    }

                    // Choices are appended to the new row's ComboxList, which starts from a fresh
                    // WpfItemValue on each pass.
                    int comboxLen = tempItem.NameList.Count;
                    for (int j = 0; j < comboxLen; j++)
                    {
                        wpfVal.ComboxList.Add(tempItem.NameList[j]);
                    }

                    viewVal.ValList.Add(wpfVal);
                }
            }
            else if (groupItem.LayoutName.Equals("UComboBoxMuTextbox"))
            {
                // The head's name goes to the second caption, above the combo, while PropName
                // keeps the group name.
                viewVal.PropName2.Value = item.Name;
                viewVal.NameList.Clear();
                int itemCount = item.NameList.Count;
                for (int i = 0; i < itemCount; i++)
                {
                    viewVal.NameList.Add(item.NameList[i]);
                }

                // The stored index text is parsed back; ViewToItem stored index 0 as an empty
                // string, which parses to 0 here.
                int selectVal = 0;
                // A Val that does not parse, including an empty one, selects index 0.
                int.TryParse(item.Val, out selectVal);
                viewVal.SelectIndex.Value = selectVal;
                viewVal.PropError.Value = item.ValError;
                ViewComModel.SetErrColor(type, viewVal, item, 0);

                if (item.NotSupportCmd)
                {
                    viewVal.PropEnable.Value = false;
                }
                else
                {
                    viewVal.PropEnable.Value = true;
                }

                viewVal.ValList.Clear();

                // The value rows start after the head and are numbered from 0 in ValList, as
                // ViewToItem expects.
                itemCount = groupItem.ItemList.Count - 1;
                int pos = 1;
                for (int i = 0; i < itemCount; i++)
                {
                    item = groupItem.ItemList[pos++];
                    WpfItemValue wpfVal = new WpfItemValue();
                    wpfVal.PropName = item.Name;
                    if (string.IsNullOrEmpty(item.ValError))
                    {
                        wpfVal.PropVal = CommonModuleHelper.ConvertStanDardToCulturet(item.Val, item.KeyName);
                    }
                    else
                    {
                        wpfVal.PropVal = item.SetVal;
                    }
                    wpfVal.PropValUnit = item.ValUnit;
                    wpfVal.PropError = item.ValError;
                    ViewComModel.SetErrColorWpf(type, wpfVal, item, 0);

                    if (item.NotSupportCmd)
                    {
                        wpfVal.PropEnable = false;
                    }
                    else
                    {
                        wpfVal.PropEnable = true;
                    }

                    viewVal.ValList.Add(wpfVal);
                }
            }
            else if (groupItem.LayoutName.Equals("UCalibeTextCombox"))
            {
                // Every ItemList entry, head included, is a date and gets its own row.
                ComDateTimeCulture comDateTimeCulture = ComFactory.ComDateTimeCulture;

                viewVal.ValList.Clear();
                for (int i = 0; i < groupItem.ItemList.Count; i++)
                {
                    item = groupItem.ItemList[i];

                    WpfItemValue wpfVal = new WpfItemValue();
                    wpfVal.PropName = item.Name;
                    wpfVal.PropError = item.ValError;
                    ViewComModel.SetErrColorWpf(type, wpfVal, item, 0);

                    if (item.NotSupportCmd)
                    {
                        wpfVal.PropEnable = false;
                    }
                    else
                    {
                        wpfVal.PropEnable = true;
                    }

                    // ConvertCulture fills the row's date fields from the item, for the user's
                    // culture.
                    comDateTimeCulture.ConvertCulture(wpfVal, item);

                    viewVal.ValList.Add(wpfVal);
                }
            }
            else if (groupItem.LayoutName.Equals("UKeyLock"))
            {
                ViewComModel.SetNameBoolList(viewVal, item, type);
                if (item.NotSupportCmd)
                {
                    viewVal.RadioEnable.Value = false;
                }
                else
                {
                    viewVal.RadioEnable.Value = true;
                }

                // The checkbox rows come from ItemList[1]'s children, the same item ViewToItem
                // writes back to.
                item = groupItem.ItemList[1];
                viewVal.ValList.Clear();
                foreach (KikiItem itemTemp in item.KikiItemList)
                {
                    WpfItemValue wpfVal = new WpfItemValue();
                    wpfVal.PropName = itemTemp.Name;
                    wpfVal.IsChecked = itemTemp.IsBool;

                    // A collapsed checkbox still gets a row, so row positions keep matching the
                    // children.
                    if (itemTemp.IsNotUse)
                    {
                        wpfVal.IsVisible = Visibility.Collapsed;
                    }

                    viewVal.ValList.Add(wpfVal);
                }
                // The two button captions come from ItemList[1]'s NameList, which must hold at
                // least two entries.
                viewVal.BtnName.Value = item.NameList[0];
                viewVal.BtnName2.Value = item.NameList[1];
                viewVal.PropError.Value = item.ValError;
                ViewComModel.SetErrColor(type, viewVal, item, 1);
                if (item.NotSupportCmd)
                {
                    viewVal.PropEnable.Value = false;
                }
                else
                {
                    viewVal.PropEnable.Value = true;
                }
            }
            else if (groupItem.LayoutName.Equals("UCheckbox"))
            {
                // The checkbox rows are the head's children in order, with the two button captions
                // taken from the head.
                viewVal.ValList.Clear();
                foreach (KikiItem itemTemp in item.KikiItemList)
                {
                    WpfItemValue wpfVal = new WpfItemValue();
                    wpfVal.PropName = itemTemp.Name;
                    wpfVal.IsChecked = itemTemp.IsBool;
                    viewVal.ValList.Add(wpfVal);
                }
                viewVal.BtnName.Value = item.NameList[0];
                viewVal.BtnName2.Value = item.NameList[1];
                viewVal.PropError.Value = item.ValError;
                ViewComModel.SetErrColor(type, viewVal, item, 0);
            }
            else if (groupItem.LayoutName.Equals("UDatetCombox"))
            {
                // A single date row is built and filled by ConvertCulture; the error stays on the
                // shared PropError.
                WpfItemValue wpfVal = new WpfItemValue();
                ComDateTimeCulture comDateTimeCulture = ComFactory.ComDateTimeCulture;

                viewVal.ValList.Clear();
                comDateTimeCulture.ConvertCulture(wpfVal, item);
                viewVal.PropError.Value = item.ValError;
                ViewComModel.SetErrColor(type, viewVal, item, 0);
                if (item.NotSupportCmd)
                {
                    wpfVal.PropEnable = false;
                }
                else
                {
                    wpfVal.PropEnable = true;
                }

                viewVal.ValList.Add(wpfVal);
            }
            else if (groupItem.LayoutName.Equals("UMuTextBlock"))
            {
                // wpfVal stays null when no child is set. SetErrColorWpf then returns without
                // doing anything.
                WpfItemValue wpfVal = null;
                viewVal.ValList.Clear();
                // Only children whose IsBool is set produce a row, each showing the child's name.
                foreach (KikiItem itemTemp in item.KikiItemList)
                {
                    if (itemTemp.IsBool)
                    {
                        wpfVal = new WpfItemValue();
                        wpfVal.PropVal = itemTemp.Name;
                        viewVal.ValList.Add(wpfVal);
                    }
                }
                viewVal.PropError.Value = item.ValError;
                ViewComModel.SetErrColorWpf(type, wpfVal, item, 0);
            }

            // Runs last for every layout, after PropVal has its final display text, because it
            // copies PropVal into the main page header.
            ViewComModel.ItemToViewHead(groupItem, viewVal);
        }

        /// <summary>
        /// Builds the comment for a value row by formatting gFuncConmaComment with a number chosen
        /// from the item's unit.
        /// </summary>
        private static string GetFuncConmaComment(KikiItem item, KikiItem dispUnitItem)
        {
            string retVal = string.Empty;

            // The default is 4. mm uses CheckValList[0] and in uses CheckValList[1]. A parse or
            // index failure is logged and falls back to the value already set.
            int num = 4;
            string unit = item.ValUnit;
            string name = "ViewComModel.GetFuncConmaComment";
            // A NACK error gives no comment at all; other errors still let the comment be built.
            if (!string.IsNullOrEmpty(item.ValError))
            {
                if (item.ValError.Equals("NACK"))
                {
                    return retVal;
                }
            }

            try
            {
                if (unit.Equals("mm"))
                {
                    num = int.Parse(item.CheckValList[0]);
                    unit = "mm";
                }
                else if (unit.Equals("in"))
                {
                    num = int.Parse(item.CheckValList[1]);
                }
                else if (!item.KeyName.Equals("CalculattionA"))
                {
                    // Units other than mm and in give no comment, except for CalculattionA, which
                    // uses the default.
                    return retVal;
                }
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(name, ex);
            }

            // For example, an mm item whose CheckValList[0] is "3" gives the message formatted
            // with 3; an unparsable entry leaves the default 4.
            retVal = string.Format(ResourceModule.gFuncConmaComment, num);

            return retVal;
        }

        /// <summary>
        /// mainpageitemをviewModelにコピーする
        /// </summary>
        /// <param name="groupItem">groupItem</param>
        /// <param name="viewVal">ViewValue</param>
        private static void ItemToViewHead(KikiGroupItem groupItem, KikiViewValue viewVal)
        {
            // 型式
            if (groupItem.KeyName.Equals("SerialNo"))
            {
                // These keys copy the text already prepared for display into the main page header
                // fields.
                ViewComModel.MainPageItem.SerialNoVal.Value = viewVal.PropVal.Value;
            }
            else if (groupItem.KeyName.Equals("CodeNo"))
            {
                ViewComModel.MainPageItem.CodeNoVal.Value = viewVal.PropVal.Value;
            }
            else if (groupItem.KeyName.Equals("Model"))
            {
                ViewComModel.MainPageItem.ModelVal.Value = viewVal.PropVal.Value;
            }

            // This chain is separate from the one above, so a key could update both a header field
            // and a mark.
            if (groupItem.KeyName.Equals("Batery"))
            {
                // MainBattery Low flg
                KikiItem item = groupItem.ItemList[0];
                // The low-battery mark is shown only when the head's error is exactly the
                // low-battery message; any other error hides it.
                if (!string.IsNullOrEmpty(item.ValError)
                    && item.ValError.Equals(ResourceModule.gLbMainBatteryLow))
                {
                    ViewComModel.MainPageItem.BatteryLow.Value = System.Windows.Visibility.Visible;
                }
                else
                {
                    ViewComModel.MainPageItem.BatteryLow.Value = System.Windows.Visibility.Hidden;
                }
            }
            else if (groupItem.KeyName.Equals("CalibeDayAlarm"))
            {
                KikiItem item = groupItem.ItemList[0];
                // The alarm mark is shown only for an error-free "01" or "02"; any error or an
                // empty value hides it.
                if (string.IsNullOrEmpty(item.ValError)
                    && !string.IsNullOrEmpty(item.Val))
                {
                    if (item.Val.Equals("01")
                        || item.Val.Equals("02"))
                    {
                        ViewComModel.MainPageItem.KouseiAlm.Value = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        ViewComModel.MainPageItem.KouseiAlm.Value = System.Windows.Visibility.Hidden;
                    }
                }
                else
                {
                    ViewComModel.MainPageItem.KouseiAlm.Value = System.Windows.Visibility.Hidden;
                }
            }
            else if (groupItem.KeyName.Equals("DataOutDisp"))
            {
                foreach (KikiItem item in groupItem.ItemList)
                {
                    // Only items whose key is in DATA_OUT_FORMAT_CMD take part; an item with an
                    // error is skipped and leaves the mark as it was.
                    if (Array.IndexOf(CreateKikiItemConf.DATA_OUT_FORMAT_CMD, item.KeyName) != -1)
                    {
                        if (!string.IsNullOrEmpty(item.ValError))
                        {
                            continue;
                        }

                        // Bit value 2 of the state flag shows the error mark. When several items
                        // match, the last one decides.
                        if ((item.StateBitFlag & 2) > 0)
                        {
                            ViewComModel.MainPageItem.Error.Value = System.Windows.Visibility.Visible;
                        }
                        else
                        {
                            ViewComModel.MainPageItem.Error.Value = System.Windows.Visibility.Hidden;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// IsViewEnable
        /// </summary>
        /// <returns>false &gt; Lockflg</returns>
        public static bool IsViewEnable()
        {
            // Reads the main page flag, so MainPageItem must be set before the first call.
            if (ViewComModel.MainPageItem.IsViewEnable.Value)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// SetViewEnable
        /// </summary>
        /// <param name="val">Lock flg</param>
        public static void SetViewEnable(bool val)
        {
            // Writes the shared flag that IsViewEnable reads.
            ViewComModel.MainPageItem.IsViewEnable.Value = val;
        }

        /// <summary>
        /// ItemのエラーをViewにコピーする
        /// </summary>
        /// <param name="groupItem">groupItem</param>
        /// <param name="viewVal">ViewValue</param>
        public static void ItemErrorToView(KikiGroupItem groupItem, KikiViewValue viewVal)
        {
            // Refreshes only the error texts without rebuilding the rows, so for the multi-row
            // layouts ViewItemToView must already have built ValList.
            KikiItem item = groupItem.ItemList[0];
            viewVal.PropError.Value = item.ValError;
            // Both the text error and the radio error start as the head's error, and the branches
            // below replace them.
            viewVal.RadioError.Value = item.ValError;
            if (groupItem.LayoutName.Equals("URadioTextBox"))
            {
                if (item.KeyName.Equals("AutoOffTime"))
                {
                    // AutoOffTime shows its error only beside the text box, so the radio error is
                    // cleared.
                    viewVal.RadioError.Value = string.Empty;
                }
                else
                {
                    item = groupItem.ItemList[1];
                    viewVal.PropError.Value = item.ValError;
                }
            }
            else if (groupItem.LayoutName.Equals("URadioMuTextBox"))
            {
                int itemCount = groupItem.ItemList.Count - 1;
                int pos = 1;
                for (int i = 0; i < itemCount; i++)
                {
                    // Row i gets the error of item i + 1, matching how the rows were built.
                    viewVal.ValList[i].PropError = groupItem.ItemList[pos++].ValError;
                }
            }
            else if (groupItem.LayoutName.Equals("UKOUSA"))
            {
                int itemCount = groupItem.ItemList.Count - 1;
                itemCount = itemCount / 2;
                int pos = 1;
                for (int i = 0; i < itemCount; i++)
                {
                    WpfItemValue wpfVal = viewVal.ValList[i];

                    // Each row takes two errors in order, the first and second item of its pair.
                    wpfVal.PropError = groupItem.ItemList[pos++].ValError;
                    wpfVal.PropError2 = groupItem.ItemList[pos++].ValError;
                }
            }
            else if (groupItem.LayoutName.Equals("UMuTextMuCombox"))
            {
                int itemCount = item.KikiItemList.Count;
                for (int i = 0; i < itemCount; i++)
                {
                    KikiItem tempItem = item.KikiItemList[i];

                    WpfItemValue wpfVal = viewVal.ValList[i];

                    // A head error wins over a child error, as in ViewItemToView.
                    if (!string.IsNullOrEmpty(item.ValError))
                    {
                        wpfVal.PropError = item.ValError;
                    }
                    else if (!string.IsNullOrEmpty(tempItem.ValError))
                    {
                        wpfVal.PropError = tempItem.ValError;
                    }
                    else
                    {
                        wpfVal.PropError = string.Empty;
                    }
                }
            }
            else if (groupItem.LayoutName.Equals("UComboBoxMuTextbox"))
            {
                // The combo error comes from the head; each text row then takes the error of its
                // own item.
                viewVal.PropError.Value = item.ValError;
                int itemCount = groupItem.ItemList.Count - 1;
                int pos = 1;
                for (int i = 0; i < itemCount; i++)
                {
                    item = groupItem.ItemList[pos++];
                    viewVal.ValList[i].PropError = item.ValError;
                }
            }
            else if (groupItem.LayoutName.Equals("UCalibeTextCombox"))
            {
                for (int i = 0; i < groupItem.ItemList.Count; i++)
                {
                    item = groupItem.ItemList[i];
                    // Every item, head included, has a row here, so rows and items share the same
                    // index.
                    viewVal.ValList[i].PropError = item.ValError;
                }
            }
            else if (groupItem.LayoutName.Equals("UKeyLock"))
            {
                // For the key lock layout the shown error is that of the checkbox item, not the
                // radio head.
                item = groupItem.ItemList[1];
                viewVal.PropError.Value = item.ValError;
            }
        }

        /// <summary>
        /// エラーのある場合はcolorを更新
        /// </summary>
        /// <param name="type">0:Normal 1:ResultPage</param>
        /// <param name="viewVal">ViewValue</param>
        /// <param name="item">item</param>
        /// <param name="index">0 or 1</param>
        private static void SetErrColor(int type, KikiViewValue viewVal, KikiItem item, int index)
        {
            // A null error leaves the colors as they are; an empty string still goes through the
            // rules below.
            if (viewVal.PropError.Value == null)
            {
                return;
            }

            // Type 0 changes the color only for the not-supported message, to gray; any other
            // error keeps the red set by ViewItemToView.
            if (type == 0)
            {
                if (viewVal.PropError.Value.Equals(ResourceModule.gMes111))
                {
                    if (index == 0)
                    {
                        viewVal.ErrorColor.Value = "Gray";
                    }
                    else if (index == 1)
                    {
                        viewVal.ErrorColor2.Value = "Gray";
                    }
                }
            }
            else
            {
                // Type 1 decides by the item's support flag rather than by the message text.
                if (item.NotSupportCmd)
                {
                    if (index == 0)
                    {
                        viewVal.ErrorColor.Value = "Gray";
                    }
                    else if (index == 1)
                    {
                        viewVal.ErrorColor2.Value = "Gray";
                    }
                }
                else
                {
                    // On the result page, any error other than input error or low battery is
                    // replaced by the general result message.
                    if (!string.IsNullOrEmpty(viewVal.PropError.Value)
                        && !viewVal.PropError.Value.Equals(ResourceModule.gInputError)
                        && !viewVal.PropError.Value.Equals(ResourceModule.gLbMainBatteryLow))
                    {
                        viewVal.PropError.Value = ResourceModule.gResultPageErrInfo;
                    }

                    // Supported items are always shown red under type 1, whatever the message.
                    if (index == 0)
                    {
                        viewVal.ErrorColor.Value = "#FF0000";
                    }
                    else if (index == 1)
                    {
                        viewVal.ErrorColor2.Value = "#FF0000";
                    }
                }
            }
        }

        /// <summary>
        /// エラーのある場合はcolorを更新Muti用
        /// </summary>
        /// <param name="type">0:Normal 1:ResultPage</param>
        /// <param name="wpfItem">WpfItemValue</param>
        /// <param name="item">item</param>
        /// <param name="index">0 or 1</param>
        private static void SetErrColorWpf(int type, WpfItemValue wpfItem, KikiItem item, int index)
        {
            // A null row, which the multi-text-block layout can pass, is left alone.
            if (wpfItem == null)
            {
                return;
            }

            // Index 0 checks and colors the first error field, any other index the second.
            if (index == 0)
            {
                if (wpfItem.PropError == null)
                {
                    return;
                }
            }
            else
            {
                if (wpfItem.PropError2 == null)
                {
                    return;
                }
            }

            // Under type 0 any non-null error, even an empty one, sets red unless it is the
            // not-supported message, which sets gray.
            if (type == 0)
            {
                if (index == 0)
                {
                    if (wpfItem.PropError.Equals(ResourceModule.gMes111))
                    {
                        wpfItem.ErrorColor = "Gray";
                    }
                    else
                    {
                        wpfItem.ErrorColor = "#FF0000";
                    }
                }
                else
                {
                    if (wpfItem.PropError2.Equals(ResourceModule.gMes111))
                    {
                        wpfItem.ErrorColor2 = "Gray";
                    }
                    else
                    {
                        wpfItem.ErrorColor2 = "#FF0000";
                    }
                }
            }
            else
            {
                // Under type 1 an unsupported item is gray whatever its message.
                if (item.NotSupportCmd)
                {
                    if (index == 0)
                    {
                        wpfItem.ErrorColor = "Gray";
                    }
                    else
                    {
                        wpfItem.ErrorColor2 = "Gray";
                    }
                }
                else
                {
                    if (index == 0)
                    {
                        // Supported rows are red, and any message other than gInputError becomes
                        // gResultPageErrInfo.
                        wpfItem.ErrorColor = "#FF0000";
                        if (!string.IsNullOrEmpty(wpfItem.PropError)
                            && !wpfItem.PropError.Equals(ResourceModule.gInputError))
                        {
                            wpfItem.PropError = ResourceModule.gResultPageErrInfo;
                        }
                    }
                    else
                    {
                        wpfItem.ErrorColor2 = "#FF0000";
                        if (!string.IsNullOrEmpty(wpfItem.PropError2)
                            && !wpfItem.PropError2.Equals(ResourceModule.gInputError))
                        {
                            wpfItem.PropError2 = ResourceModule.gResultPageErrInfo;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// グループ内の全項目にエラーを設定する
        /// </summary>
        /// <param name="grpItem">KikiGroupItem</param>
        /// <param name="errcode">set errcode</param>
        public void SetErrorStatus(KikiGroupItem grpItem, string errcode)
        {
            // Puts the same error code on every item and direct child, replacing a not-supported
            // message too.
            foreach (KikiItem item in grpItem.ItemList)
            {
                item.ValError = errcode;

                foreach (KikiItem itemTemp in item.KikiItemList)
                {
                    itemTemp.ValError = errcode;
                }
            }
        }

        /// <summary>
        /// ステータスバーのメッセージ表示
        /// </summary>
        /// <param name="retCode">ErrorCode</param>
        /// <param name="msg">If need set msg doesn't need else ""</param>
        public static void ViewSetStatusBar(int retCode, string msg)
        {
            // The color goes back to black first, so a red message from an earlier call does not
            // carry over.
            ViewComModel.MainPageItem.StateMsgColor.Value = "#000000";
            // Negative codes are shown in red.
            if (retCode < 0)
            {
                ViewComModel.MainPageItem.StateMsgColor.Value = "#FF0000";
            }

            // The message text comes from ComStatusCode, given msg as its extra argument.
            ViewComModel.MainPageItem.StateMsg.Value = ComStatusCode.GetMessage(retCode, new string[] { msg }, 1);
        }

        /// <summary>
        /// ShowMessageDialog
        /// </summary>
        /// <param name="retcode">error code</param>
        public static void ShowMessageDialog(int retcode)
        {
            // The dialog title is the status bar text, so it shows whatever ViewSetStatusBar last
            // set.
            string title = ViewComModel.MainPageItem.StateMsg.Value;

            // The code only chooses between the normal and the error dialog; the text is the same
            // either way.
            if (retcode >= 0)
            {
                CommonModuleHelper.DisplayNormal(ComFactory.SetAplMainWindow, title, string.Empty);
            }
            else
            {
                CommonModuleHelper.DisplayError(ComFactory.SetAplMainWindow, title, string.Empty);
            }
        }

        /// <summary>
        /// SetRadioBtn
        /// </summary>
        /// <param name="viewVal">ViewValue</param>
        /// <param name="item">KikiItem</param>
        /// <param name="type">0: Normal 1:ResultPage</param>
        private static void SetNameBoolList(KikiViewValue viewVal, KikiItem item, int type)
        {
            // The first call fills the lists. Later calls overwrite them by index, which assumes
            // the same count.
            if (viewVal.NameList.Count == 0)
            {
                // The loop runs over the item's NameList, so the item's BoolList must hold at
                // least as many entries.
                for (int i = 0; i < item.NameList.Count; i++)
                {
                    viewVal.NameList.Add(item.NameList[i]);
                    viewVal.BoolList.Add(item.BoolList[i]);
                }
            }
            else
            {
                for (int i = 0; i < item.NameList.Count; i++)
                {
                    viewVal.NameList[i] = item.NameList[i];
                    viewVal.BoolList[i] = item.BoolList[i];
                }
            }

            // The radio error mirrors the item's error before the result-page rule below may
            // replace it.
            viewVal.RadioError.Value = item.ValError;

            // On the result page, errors on supported items are replaced by the general result
            // message.
            if (!string.IsNullOrEmpty(viewVal.RadioError.Value)
                && type == 1
                && !item.NotSupportCmd)
            {
                viewVal.RadioError.Value = ResourceModule.gResultPageErrInfo;
            }
        }

        /// <summary>
        /// ItemをView.CheckBoxにコピーする
        /// </summary>
        /// <param name="groupItem">KikiGroupItem</param>
        /// <param name="viewVal">ViewValue</param>
        /// <param name="selectFlg">AllSelectBtn All Unselect false true</param>
        public static void ItemToCheckBox(KikiGroupItem groupItem, KikiViewValue viewVal, bool selectFlg)
        {
            // Sets every checkbox in both the item tree and the view, so screen and data agree
            // without another ViewToItem pass.
            if (groupItem.LayoutName.Equals("UKeyLock"))
            {
                KikiItem item = groupItem.ItemList[1];
                int pos = 0;
                foreach (KikiItem temp in item.KikiItemList)
                {
                    // ValList must hold a row for every child; rows are taken by position.
                    WpfItemValue wpfVal = viewVal.ValList[pos++];
                    temp.IsBool = selectFlg;
                    wpfVal.IsChecked = selectFlg;
                }
            }
            else if (groupItem.LayoutName.Equals("UCheckbox"))
            {
                // UCheckbox's boxes hang directly under the head item.
                KikiItem item = groupItem.ItemList[0];
                int pos = 0;
                foreach (KikiItem temp in item.KikiItemList)
                {
                    WpfItemValue wpfVal = viewVal.ValList[pos++];
                    temp.IsBool = selectFlg;
                    wpfVal.IsChecked = selectFlg;
                }
            }
        }

        /// <summary>
        /// src値を単位分割
        /// </summary>
        /// <param name="src">src string</param>
        /// <param name="unitArray">unit string array</param>
        /// <returns>value &amp; unit</returns>
        public static string[] SplitUnit(string src, string[] unitArray)
        {
            // Always returns two strings, the number first and the unit second; empty input gives
            // two empty strings.
            string[] retStr = new string[2] { "", "" };
            string unitStr = string.Empty;
            if (string.IsNullOrEmpty(src))
            {
                return retStr;
            }

            // Keeps only digits, dots and minus signs for the value, and everything else for the
            // unit. For example, "12.5m" with {"m"} gives "12.5" and "m".
            retStr[0] = Regex.Replace(src, @"[^0-9.-]", "");

            // Digits, dots and minus signs are removed anywhere in the text, so the unit is
            // everything else joined, spaces included. For example "-3.0 %" gives " %", which does
            // not match "%" and so falls back below.
            unitStr = Regex.Replace(src, @"[0-9.-]", "");

            bool find = false;
            foreach (string unit in unitArray)
            {
                // The match is exact and case-sensitive; the first matching entry wins.
                if (unitStr.Equals(unit))
                {
                    retStr[1] = unitStr;
                    find = true;
                    break;
                }
            }

            // An unknown unit falls back to the single given unit. With several units it stays
            // empty.
            if (!find)
            {
                if (unitArray.Length == 1)
                {
                    retStr[1] = unitArray[0];
                }
            }

            return retStr;
        }

        /// <summary>
        /// CalibeDayをCurDayの日付が存在する場合は比較して、同じ場合はutcにセットしない
        /// 違う場合はutcにセットする
        /// </summary>
        /// <returns>false &gt; CalibeDayはCurDayの日付を変える場合はset失敗を鳴らない</returns>
        public static bool IsMultiCalibeDayCurDay()
        {
            // Returns true when two or more calibration dates changed, or when exactly one changed
            // together with CurDay. An all-zero date selection means none and is never counted.
            ComPortManage comPortManage = new ComPortManage();
            KikiGroup group = comPortManage.GetKikiGroup(ViewComModel.ComPortName);

            KikiGroupItem groupItem;
            KikiGroupItem groupItemMaster;
            KikiItem item;
            KikiItem itemMaster;

            int cnt = 0;
            bool isCurDayChg = false;
            // Compares each calibration date with its master like Diff does, but counts the
            // changes instead of setting IsUpdate.
            groupItem = group.GetGroupKey("CalibeDay");
            groupItemMaster = group.GetMasterGroupKey(groupItem.KeyName);

            // Master and view are compared by position, so both lists must hold the same dates in
            // the same order.
            for (int i = 0; i < groupItem.ItemList.Count; i++)
            {
                KikiItem view = groupItem.ItemList[i];
                KikiItem itemTemp = groupItemMaster.ItemList[i];

                if (view.KikiItemList[0].SelectIndex == 0
                    && view.KikiItemList[1].SelectIndex == 0
                    && view.KikiItemList[2].SelectIndex == 0)
                {
                    // none選択時は処理しない
                    continue;
                }

                if (itemTemp.KikiItemList[0].SelectIndex != view.KikiItemList[0].SelectIndex
                    || itemTemp.KikiItemList[1].SelectIndex != view.KikiItemList[1].SelectIndex
                    || itemTemp.KikiItemList[2].SelectIndex != view.KikiItemList[2].SelectIndex)
                {
                    cnt++;
                }
            }

            groupItem = group.GetGroupKey("CurDay");
            groupItemMaster = group.GetMasterGroupKey(groupItem.KeyName);
            itemMaster = groupItemMaster.ItemList[0];
            item = groupItem.ItemList[0];

            // The current day follows the same rule: an all-zero selection counts as unchanged.
            if (item.KikiItemList[0].SelectIndex == 0
                && item.KikiItemList[1].SelectIndex == 0
                && item.KikiItemList[2].SelectIndex == 0)
            {
                // none選択時は処理しない
                isCurDayChg = false;
            }
            else
            {
                if (itemMaster.KikiItemList[0].SelectIndex != item.KikiItemList[0].SelectIndex
                    || itemMaster.KikiItemList[1].SelectIndex != item.KikiItemList[1].SelectIndex
                    || itemMaster.KikiItemList[2].SelectIndex != item.KikiItemList[2].SelectIndex)
                {
                    isCurDayChg = true;
                }
            }

            // Calibe変更
            if (cnt == 0)
            {
                // Example: one changed calibration date with an unchanged current day returns
                // false; the same with a changed current day returns true; two changed dates
                // return true either way.
                return false;
            }

            // Calibe 1項目変更
            if (cnt == 1)
            {
                // cur changeの場合はtrueを返す
                if (isCurDayChg)
                {
                    return true;
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// CalibeSortStart
        /// </summary>
        /// <param name="grpItem">GourpItem</param>
        /// <returns>false &gt;　calibe datetime 廃棄日付の為sort処理対象外</returns>
        public static bool CalibeSortStart(KikiGroupItem grpItem)
        {
            bool ret = false;
            ComPortManage comPortManage = new ComPortManage();
            // The date compared is the master's stored item 2, not the view's item 2, and it is
            // parsed from its Val.
            KikiItem kikiItem = comPortManage.GetKikiGroup(ViewComModel.ComPortName).GetMasterGroupKey(grpItem.KeyName).ItemList[2];
            string date1Str = BuildDateStr(grpItem.ItemList[1]);

            if (string.IsNullOrEmpty(kikiItem.Val))
            {
                return ret;
            }

            if (string.IsNullOrEmpty(date1Str))
            {
                return ret;
            }

            // DateTime.Parse uses the current culture and throws FormatException for text it
            // cannot read, so both strings must be in a form it accepts.
            DateTime kikiItemDT = DateTime.Parse(kikiItem.Val);
            DateTime calibe1DT = DateTime.Parse(date1Str);

            // The calibration items are reordered only when item 1's date is not earlier than the
            // stored item 2's date. If either date is empty, the order is left as it is.
            if (calibe1DT.Date.CompareTo(kikiItemDT) < 0)
            {
                // Returning false here tells the caller that no swap happened, so CalibeSortReset
                // must not be called for this pass.
                return ret;
            }

            ret = true;

            // Swaps items 1 and 2 and keeps item 0 in front. CalibeSortReset does the same swap,
            // so calling it afterwards restores the order.
            KikiItem itemTmp1 = grpItem.ItemList[0];
            KikiItem itemTmp2 = grpItem.ItemList[1];
            KikiItem itemTmp3 = grpItem.ItemList[2];
            grpItem.ItemList.Clear();
            grpItem.ItemList.Add(itemTmp1);
            grpItem.ItemList.Add(itemTmp3);
            grpItem.ItemList.Add(itemTmp2);

            return ret;
        }

        /// <summary>
        /// CalibeSortReset
        /// </summary>
        /// <param name="grpItem">GourpItem</param>
        public static void CalibeSortReset(KikiGroupItem grpItem)
        {
            // Uses the same 1↔2 swap as CalibeSortStart, so it only restores the order after a
            // start that actually swapped.
            KikiItem itemTmp1 = grpItem.ItemList[0];
            // Rebuilds the list as item 0, then items 2 and 1, which is the same swap as in
            // CalibeSortStart.
            KikiItem itemTmp2 = grpItem.ItemList[1];
            KikiItem itemTmp3 = grpItem.ItemList[2];
            grpItem.ItemList.Clear();
            grpItem.ItemList.Add(itemTmp1);
            grpItem.ItemList.Add(itemTmp3);
            grpItem.ItemList.Add(itemTmp2);
        }

        /// <summary>
        /// CheckCurAndCalibeDay
        /// </summary>
        /// <param name="dayList">CurDayCalibeNextDay CalibePreDay CalibeLastDay</param>
        /// <param name="retList">result</param>
        /// <returns>true &lt; Right flg</returns>
        public static bool CheckCurAndCalibeDay(List<string> dayList, List<string> retList)
        {
            // Looks up the whole device group of the current port; both date groups come from it.
            ComPortManage comPortManage = new ComPortManage();
            KikiGroup group = comPortManage.GetKikiGroup(ViewComModel.ComPortName);

            KikiGroupItem curDayGroupItem;
            KikiGroupItem calibeDayGroupItem;
            List<string> tempList;
            // The Diff calls also set IsUpdate on the changed date items.
            bool isCurDayChg = ViewComModel.Diff(group.GetGroupKey("CurDay"));

            ViewComModel.Diff(group.GetGroupKey("CalibeDay"));

            // With an unchanged current day the value last read from the device is used, which is
            // empty if GetPrekikiInfo did not succeed.
            if (isCurDayChg)
            {
                curDayGroupItem = group.GetGroupKey("CurDay");
                tempList = GetDayStr(group, curDayGroupItem);
                dayList.Add(tempList[0]);
            }
            else
            {
                dayList.Add(ViewComModel.KikiLatestCurDay);
            }

            calibeDayGroupItem = group.GetGroupKey("CalibeDay");
            // GetDayStr returns one entry per calibration item in list order, so the group must
            // hold at least three items.
            tempList = GetDayStr(group, calibeDayGroupItem);
            dayList.Add(tempList[0]);
            dayList.Add(tempList[1]);
            dayList.Add(tempList[2]);

            // dayList now holds four entries: the current day, then the three calibration dates.
            // The checker fills retList with its results.
            return ComChecker.IsCurAndCalibeDay(dayList, retList);
        }

        /// <summary>
        /// 日付のStringListを取得する
        /// </summary>
        /// <param name="kikiGroup">KikiGroup</param>
        /// <param name="grpItem">KikiGroupItem</param>
        /// <returns>StringList</returns>
        private static List<string> GetDayStr(KikiGroup kikiGroup, KikiGroupItem grpItem)
        {
            // The master group of the same key is used both as a fallback source and for the
            // support flags.
            KikiGroupItem kikiItem = kikiGroup.GetMasterGroupKey(grpItem.KeyName);
            StringBuilder strBilder = new StringBuilder();
            List<string> retList = new List<string>();

            string year;
            string month;
            string day;
            for (int i = 0; i < grpItem.ItemList.Count; i++)
            {
                KikiItem item = grpItem.ItemList[i];
                KikiItem itemKiki = kikiItem.ItemList[i];

                // An unsupported item gives an empty entry, so the list keeps one entry per item
                // position.
                if (itemKiki.NotSupportCmd)
                {
                    retList.Add(string.Empty);
                    continue;
                }

                // A fresh builder per item keeps one date from running into the next.
                strBilder = new StringBuilder();
                year = CreateKikiItemConf.DATA_COMBOX_YEAR_LSIT[item.KikiItemList[0].SelectIndex];
                month = CreateKikiItemConf.DATA_COMBOX_MONTH_LSIT[item.KikiItemList[1].SelectIndex];
                day = CreateKikiItemConf.DATA_COMBOX_DAY_LSIT[item.KikiItemList[2].SelectIndex];

                // 未設定の場合はマスターの日付を使う
                if (string.IsNullOrEmpty(year))
                {
                    year = CreateKikiItemConf.DATA_COMBOX_YEAR_LSIT[itemKiki.KikiItemList[0].SelectIndex];
                    month = CreateKikiItemConf.DATA_COMBOX_MONTH_LSIT[itemKiki.KikiItemList[1].SelectIndex];
                    day = CreateKikiItemConf.DATA_COMBOX_DAY_LSIT[itemKiki.KikiItemList[2].SelectIndex];
                }

                if (!string.IsNullOrEmpty(year)
                    && !string.IsNullOrEmpty(month)
                    && !string.IsNullOrEmpty(day))
                {
                    strBilder.Append(year);
                    strBilder.Append("/");
                    strBilder.Append(month);
                    strBilder.Append("/");
                    strBilder.Append(day);
                    retList.Add(strBilder.ToString());
                }
                else
                {
                    retList.Add(string.Empty);
                    continue;
                }
            }

            return retList;
        }

        /// <summary>
        /// get kiki day(itemkey)
        /// </summary>
        /// <param name="kikiGroup">kikiGroup</param>
        /// <param name="grpName">grpName</param>
        /// <param name="keyName">keyName</param>
        /// <returns>day</returns>
        public static string GetKikiDayStr(KikiGroup kikiGroup, string grpName, string keyName)
        {
            // Reads only the master group, never the view, so the result is the date last stored
            // for that key.
            KikiGroupItem kikiGroupItem = kikiGroup.GetMasterGroupKey(grpName);
            StringBuilder strBilder = new StringBuilder();
            string retStr = string.Empty;

            string year;
            string month;
            string day;

            // Items are searched by key name, so the position of the wanted date in the group does
            // not matter.
            for (int i = 0; i < kikiGroupItem.ItemList.Count; i++)
            {
                KikiItem item = kikiGroupItem.ItemList[i];
                if (keyName.Equals(item.KeyName))
                {
                    year = CreateKikiItemConf.DATA_COMBOX_YEAR_LSIT[item.KikiItemList[0].SelectIndex];
                    month = CreateKikiItemConf.DATA_COMBOX_MONTH_LSIT[item.KikiItemList[1].SelectIndex];
                    day = CreateKikiItemConf.DATA_COMBOX_DAY_LSIT[item.KikiItemList[2].SelectIndex];
                    // Returns empty if any date part is blank or the key is not found.
                    if (string.IsNullOrEmpty(year)
                        || string.IsNullOrEmpty(month)
                        || string.IsNullOrEmpty(day))
                    {
                        break;
                    }
                    strBilder.Append(year);
                    strBilder.Append("/");
                    strBilder.Append(month);
                    strBilder.Append("/");
                    strBilder.Append(day);
                    retStr = strBilder.ToString();
                    break;
                }
            }

            return retStr;
        }

        /// <summary>
        /// 現在日時と満了日時を設定する
        /// </summary>
        /// <returns>実行結果</returns>
        public static int SetCurCalibeDay()
        {
            // Writes the current and calibration dates in two passes. The first pass sends the
            // setCmdList entries, which hold placeholder dates. The second pass sends the real
            // dates in setCmdList2, but only after the first pass succeeds.
            int ret = 0;

            ComPortManage comPortManage = new ComPortManage();
            KikiGroup group = comPortManage.GetKikiGroup(ViewComModel.ComPortName);
            KikiItem kikiItem;
            KikiSetter kikiSetter = new KikiSetter();

            string cmdStr;

            // This Diff call also sets IsUpdate on the current day item when it changed.
            bool isCurDayChg = ViewComModel.Diff(group.GetGroupKey("CurDay"));

            List<string> retDayList = new List<string>();
            List<string> dispDayErrList = new List<string>();

            // retDayList holds the current day first, then the three CalibeDay group dates in the
            // group's present item order. Below, index 3 is written to CalibeNextDay, index 2 to
            // CalibePreDay and index 1 to CalibeLastDay.
            CheckCurAndCalibeDay(retDayList, dispDayErrList);

            // The first-pass slots are: [0] CurDay set to the stored CalibeLastDay, [1] a
            // CalibeLastDay placeholder, [2] a CurDay placeholder, [3] a CalibePreDay placeholder,
            // and [4] a CalibeNextDay placeholder. Empty slots stay empty strings.
            List<string> setCmdList = new List<string>() { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
            List<string> setCmdList2 = new List<string>() { string.Empty, string.Empty, string.Empty, string.Empty };
            // The setCmdList2 entries and the second-pass results are indexed in the order of this
            // list. So iRetList[2] is always the CurDay result, and the UpdateItem checks below
            // depend on that order.
            List<string> dayKeyList = new List<string>() { "CalibeNextDay", "CalibePreDay", "CurDay", "CalibeLastDay" };
            {
                kikiItem = group.GetKikiItemKey(dayKeyList[0]);

                // CalibeNextDay comes from retDayList[3]. If that entry is empty, or CreateCmdStr
                // gives nothing, neither pass writes this key.
                if (!string.IsNullOrEmpty(retDayList[3]))
                {
                    cmdStr = kikiSetter.CreateCmdStr(kikiItem.SetCode, retDayList[3]);
                    if (!string.IsNullOrEmpty(cmdStr))
                    {
                        // When the current day is unchanged, retDayList[0] is the device's latest
                        // current day, so ConvertDateFromStr must accept that form.
                        if (!isCurDayChg)
                        {
                            // If the current day is unchanged, the CalibeNextDay placeholder is
                            // two days after it. For example, a current day of the 10th gives the
                            // 12th.
                            DateTime ldt = CommonModuleHelper.ConvertDateFromStr(retDayList[0]);
                            ldt = ldt.AddDays(2);
                            string str = CommonModuleHelper.ConvertStrFromDate(ldt);

                            setCmdList[4] = kikiSetter.CreateCmdStr(kikiItem.SetCode, str);
                            setCmdList2[0] = cmdStr;
                        }
                        else
                        {
                            // With a changed current day a fixed placeholder is sent instead of
                            // one derived from the current day.
                            setCmdList[4] = kikiSetter.CreateCmdStr(kikiItem.SetCode, "2020/Jan/03");
                            setCmdList2[0] =  cmdStr;
                        }
                    }
                }

                kikiItem = group.GetKikiItemKey(dayKeyList[1]);
                // CalibePreDay comes from retDayList[2] and goes into the second slot of the
                // second pass.
                if (!string.IsNullOrEmpty(retDayList[2]))
                {
                    cmdStr = kikiSetter.CreateCmdStr(kikiItem.SetCode, retDayList[2]);
                    if (!string.IsNullOrEmpty(cmdStr))
                    {
                        if (!isCurDayChg)
                        {
                            // The CalibePreDay placeholder is one day after the unchanged current
                            // day. For example, the 10th gives the 11th.
                            DateTime ldt = CommonModuleHelper.ConvertDateFromStr(retDayList[0]);
                            ldt = ldt.AddDays(1);
                            string str = CommonModuleHelper.ConvertStrFromDate(ldt);

                            setCmdList[3] = kikiSetter.CreateCmdStr(kikiItem.SetCode, str);
                            setCmdList2[1] = cmdStr;
                        }
                        else
                        {
                            setCmdList[3] = kikiSetter.CreateCmdStr(kikiItem.SetCode, "2020/Jan/02");
                            setCmdList2[1] = cmdStr;
                        }
                    }
                }

                // CalibeLastDay is the fourth key in dayKeyList, fed from retDayList[1]; its
                // first-pass placeholder is fixed whatever the current day is.
                kikiItem = group.GetKikiItemKey(dayKeyList[3]);
                if (!string.IsNullOrEmpty(retDayList[1]))
                {
                    cmdStr = kikiSetter.CreateCmdStr(kikiItem.SetCode, retDayList[1]);
                    if (!string.IsNullOrEmpty(cmdStr))
                    {
                        setCmdList[1] = kikiSetter.CreateCmdStr(kikiItem.SetCode, "2020/Jan/01");
                        setCmdList2[3] = cmdStr;
                    }
                }

                // The current day is written only in the case below; otherwise its slots in both
                // passes stay empty.
                bool setLastFlg = false;

                // currday更新したときは強制的に書く
                if (isCurDayChg || ViewComModel.KikiLatestCalibeAlarm.Equals("01")
                    || ViewComModel.KikiLatestCalibeAlarm.Equals("02"))
                {
                    // When the current day changed, or the last alarm read was "01" or "02", the
                    // first pass starts by setting the current day to the stored CalibeLastDay.
                    kikiItem = group.GetKikiItemKey(dayKeyList[2]);
                    setCmdList[0] = kikiSetter.CreateCmdStr(kikiItem.SetCode, ViewComModel.GetKikiDayStr(group, "CalibeDay", "CalibeLastDay"));
                    setLastFlg = true;
                }

                if (setLastFlg)
                {
                    kikiItem = group.GetKikiItemKey(dayKeyList[2]);
                    if (!string.IsNullOrEmpty(retDayList[0]))
                    {
                        cmdStr = kikiSetter.CreateCmdStr(kikiItem.SetCode, retDayList[0]);
                        if (!string.IsNullOrEmpty(cmdStr))
                        {
                            // The current day then also gets a first-pass placeholder, and its
                            // real value goes into the third slot of the second pass.
                            setCmdList[2] = kikiSetter.CreateCmdStr(kikiItem.SetCode, "2020/Jan/01");
                            setCmdList2[2] = cmdStr;
                        }
                    }
                }
            }

            List<int> iRetList = new List<int>();
            // SendCmdStr is given all five first-pass slots, empty ones included, and fills
            // iRetList with the result codes.
            bool ret2 = kikiSetter.SendCmdStr(ViewComModel.ComPortIndex, setCmdList, iRetList);
            if (!ret2)
            {
                // Retries at most five more times, and only while some result code is -8. Each
                // retry waits 5 s and blocks the calling thread, so the worst case adds 25 s.
                for (int i = 0; i < 5; i++)
                {
                    bool isRetry = false;
                    foreach (int iRet in iRetList)
                    {
                        if (iRet == -8)
                        {
                            isRetry = true;
                            break;
                        }
                    }

                    if (!isRetry)
                    {
                        break;
                    }

                    // retry 5second
                    System.Threading.Thread.Sleep(5000);

                    // The result list is replaced on every retry, so the check above only sees
                    // codes from the latest attempt.
                    iRetList = new List<int>();
                    ret2 = kikiSetter.SendCmdStr(ViewComModel.ComPortIndex, setCmdList, iRetList);
                    if (ret2)
                    {
                        break;
                    }
                }
            }

            if (ret2)
            {
                // The errors on the four date items are cleared before the second pass, so only
                // its results are left on them.
                iRetList.Clear();
                foreach (string tempStr in dayKeyList)
                {
                    kikiItem = group.GetKikiItemKey(tempStr);
                    kikiItem.ValError = string.Empty;
                }

                // The second pass sends the real dates in the order of dayKeyList.
                ret2 = kikiSetter.SendCmdStr(ViewComModel.ComPortIndex, setCmdList2, iRetList);
            }

            if (ret2)
            {
                // iRetList is read by dayKeyList position, so the second pass must return one code
                // per setCmdList2 entry in that order.
                int pos = 0;
                foreach (string tempStr in dayKeyList)
                {
                    // Codes 0 and 999 both leave the item without an error. Any other code puts
                    // its message on the matching dayKeyList item, and a non-empty message becomes
                    // the return value.
                    if (iRetList[pos] != 0
                        && iRetList[pos] != 999)
                    {
                        string errMsg = ComStatusCode.GetItemMessage(iRetList[pos]);
                        kikiItem = group.GetKikiItemKey(tempStr);
                        kikiItem.ValError = errMsg;
                        if (!string.IsNullOrEmpty(errMsg))
                        {
                            ret = iRetList[pos];
                        }
                    }
                    pos++;
                }

                // 現在日時
                if (iRetList[2] == 0)
                {
                    ViewComModel.UpdateItem(group.GetGroupKey("CurDay"), true);
                }

                // 満了日時
                if ((iRetList[0] == 0 || iRetList[0] == 999)
                    && (iRetList[1] == 0 || iRetList[1] == 999)
                    && (iRetList[3] == 0 || iRetList[3] == 999))
                {
                    ViewComModel.UpdateItem(group.GetGroupKey("CalibeDay"), true);
                }

            }
            else
            {
                // When a send fails, the last code received is applied to all four date items.
                ret = iRetList[iRetList.Count - 1];
                string errMsg = ComStatusCode.GetItemMessage(ret);
                foreach (string tempStr in dayKeyList)
                {
                    kikiItem = group.GetKikiItemKey(tempStr);
                    kikiItem.ValError = errMsg;
                }
            }

            // Puts the not-supported message back on unsupported date items, which may have been
            // cleared above.
            ViewComModel.SetViewItemNotSupport(group.GetGroupKey("CurDay"));
            ViewComModel.SetViewItemNotSupport(group.GetGroupKey("CalibeDay"));

            return ret;
        }

        /// <summary>
        /// premodeの情報を取得する
        /// </summary>
        /// <returns>実行結果</returns>
        public static int GetPrekikiInfo()
        {
            // Returns 0 when both reads succeed, or the first nonzero code, which stops the method
            // at once.
            int ret = 0;

            // The latest values are cleared first, so a failed read leaves them empty.
            ViewComModel.KikiLatestCurDay = string.Empty;
            ViewComModel.KikiLatestCalibeAlarm = string.Empty;

            KikiGetter kikiGetter = new KikiGetter();
            string strDateTime;
            // The current day is read first; a failure here leaves both stored values empty.
            ret = kikiGetter.GetCurrentDayStr(ViewComModel.ComPortIndex, out strDateTime);
            if (ret != 0)
            {
                return ret;
            }

            ViewComModel.KikiLatestCurDay = strDateTime;

            // The same out variable is reused for the alarm; a failure here keeps the current day
            // but leaves the alarm empty.
            ret = kikiGetter.GetCalibeAlarm(ViewComModel.ComPortIndex, out strDateTime);
            if (ret != 0)
            {
                return ret;
            }

            ViewComModel.KikiLatestCalibeAlarm = strDateTime;

            return ret;
        }

        /// <summary>
        /// Kousa StartSend
        /// </summary>
        /// <param name="grpItem">GourpItem</param>
        public static void KousaSortStart(KikiGroupItem grpItem)
        {
            // The list is item 0 followed by (up, down) pairs. A pair is swapped when the typed up
            // value is below the stored down value of the same pair. For example, up 5 with stored
            // down 8 gives down, up.
            List<KikiItem> itemList = new List<KikiItem>();
            ComPortManage comPortManage = new ComPortManage();

            KikiItem item1;
            KikiItem item2;
            // The master group of the same key supplies the stored down values used for the
            // comparison.
            KikiGroupItem masterItem = comPortManage.GetKikiGroup(ViewComModel.ComPortName).GetMasterGroupKey(grpItem.KeyName);
            int pos = 0;

            // The head always stays first.
            itemList.Add(grpItem.ItemList[pos++]);

            // Integer division means an odd item after the pairs is dropped from the rebuilt list.
            int len = grpItem.ItemList.Count - 1;
            len = len / 2;
            for (int i = 0; i < len; i++)
            {
                // item1 is the typed up value of the pair, taken from the view list.
                item1 = grpItem.ItemList[pos++];
                // pos already points at this pair's down item, so this reads the stored down
                // value.
                item2 = masterItem.ItemList[pos];

                // An empty up value keeps the pair in its original order.
                if (string.IsNullOrEmpty(item1.Val))
                {
                    pos--;
                    itemList.Add(grpItem.ItemList[pos++]);
                    itemList.Add(grpItem.ItemList[pos++]);
                }
                else if (CommonModuleHelper.DoubleParseStandard(item1.Val) < CommonModuleHelper.DoubleParseStandard(item2.Val))
                {
                    // Trace for the first pair: pos is 2 here, the down item is added and pos
                    // drops to 1, the up item is added, then pos becomes 3, ready for the next
                    // pair.
                    itemList.Add(grpItem.ItemList[pos--]);
                    itemList.Add(grpItem.ItemList[pos]);
                    pos += 2;
                }
                else
                {
                    // pos steps back to the up item so the pair is added unchanged, leaving pos at
                    // the next pair.
                    pos--;
                    itemList.Add(grpItem.ItemList[pos++]);
                    itemList.Add(grpItem.ItemList[pos++]);
                }
            }

            // The view list is rebuilt in place; the master list keeps its order.
            grpItem.ItemList.Clear();
            for (int i = 0; i < itemList.Count; i++)
            {
                grpItem.ItemList.Add(itemList[i]);
            }
        }

        /// <summary>
        /// Kousa Reset
        /// </summary>
        /// <param name="grpItem">GourpItem</param>
        public static void KousaSortReset(KikiGroupItem grpItem)
        {
            // Rebuilds the fixed order from item 0 and the four keys, whatever the sort start did.
            List<KikiItem> itemList = new List<KikiItem>();
            // The result always has five items, the head followed by these four keys, whatever the
            // list held before.
            itemList.Add(grpItem.ItemList[0]);
            ComPortManage comPortManage = new ComPortManage();
            KikiGroup group = comPortManage.GetKikiGroup(ViewComModel.ComPortName);

            string[] itemKeyNameArray = { "KousaP1Up", "KousaP1Dn", "KousaPIncUp", "KousaPIncDn" };
            foreach (string str in itemKeyNameArray)
            {
                // The items are looked up from the whole device group by key, so they are the same
                // objects the group holds elsewhere.
                itemList.Add(group.GetKikiItemKey(str));
            }

            grpItem.ItemList.Clear();
            for (int i = 0; i < itemList.Count; i++)
            {
                grpItem.ItemList.Add(itemList[i]);
            }
        }

        /// <summary>
        /// GetBateryDispStr
        /// </summary>
        /// <param name="item">item</param>
        /// <returns>str</returns>
        public static string GetBateryDispStr(string item)
        {
            // Null, empty and any other text, including "0.0", are returned unchanged.
            string strVal = item;

            if (!string.IsNullOrEmpty(item))
            {
                if (item.Equals("0"))
                {
                    strVal = "－";
                }
            }

            return strVal;
        }
    }
}
