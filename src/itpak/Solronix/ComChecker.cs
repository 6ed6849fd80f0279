/*
 * Validates text typed into KikiItem settings: half-width characters, lengths, integers and
 * ranges, decimals with an mm or in suffix, selection indexes, checkbox bit strings and chains of
 * dates that must run in order. It also converts three-part dates between the culture's display
 * order and a fixed year/month/day order. Each ComChecker method is static and returns true when
 * the text passes, and many of them treat empty text as passing. The date-order checks write error
 * text into fixed slots of a list the caller passes in. ComDateTimeCulture keeps the positions and
 * separators as instance state: ConvertCultureYMD fills them, and the display methods call it
 * first, while ConvertStanDard and ConvertStanDardFile use whatever an earlier call left.
 */
using itpak.SetApl_Module;
using itpak.SetApl_WPF;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace itpak.Solronix
{
    /// <summary>
    /// Comクラスのチェックメソッド
    /// </summary>
    public class ComChecker
    {
        #region 文字チェック
        /// <summary>
        /// 半角チェック
        /// </summary>
        public static bool IsHalf(string src)
        {
            bool ret = true;

            // Null or empty counts as passing, as in most checks here.
            if (string.IsNullOrEmpty(src))
            {
                return true;
            }

            // The class allows ASCII letters and digits, the punctuation ranges !-/, :-@, [-` and
            // {-~, the ¥ sign and any \s whitespace, so "ab-1" passes and a full-width letter
            // fails.
            if (!Regex.IsMatch(src, "^[a-zA-Z0-9!-/:-@¥[-`{-~\\s]*$"))
            {
                ret = false;
            }

            // In .NET, \s also matches the full-width ideographic space, so the regex alone would
            // let it through; this extra test rejects it.
            if (src.Contains("　"))
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// 半角チェック
        /// </summary>
        public static bool IsHalfNotSp(string src)
        {
            bool ret = true;

            if (string.IsNullOrEmpty(src))
            {
                return true;
            }

            if (!Regex.IsMatch(src, "^[a-zA-Z0-9!-/:-@¥[-`{-~\\s]*$"))
            {
                ret = false;
            }

            // Same regex as IsHalf, but an ASCII or full-width space also fails; tabs and line
            // breaks still get through \s.
            if (src.Contains("　") || src.Contains(" "))
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// 文字長チェック
        /// </summary>
        public static bool IsStrlen(int min, int max, string src)
        {
            // src must not be null, because Length is read directly. Both bounds are inclusive, so
            // min 1 and max 3 accept "a" and "abc" but not "".
            int nLen = src.Length;

            if (nLen >= min && nLen <= max)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region 数値チェック
        /// <summary>
        /// 確認 数値のみ
        /// </summary>
        public static bool IsNumber(string src)
        {
            bool ret = true;
            if (string.IsNullOrEmpty(src))
            {
                return true;
            }

            // Only ASCII digits are allowed, so a sign, point or separator fails: "-1" and "1.0"
            // both return false.
            if (!Regex.IsMatch(src, "^[0-9]*$"))
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// 確認 数値のみ
        /// </summary>
        public static bool IsNumberExt(string src, int chkType)
        {
            bool ret = true;

            if (string.IsNullOrEmpty(src))
            {
                return true;
            }

            // By default the decimal separator is "." and there is no group separator. When
            // m_nReplaceDecimalSeparator is 1, both come from the OS helpers, and they drive both
            // the regexes below and the parse.
            string dot = ".";
            string group = string.Empty;
            if (CommonModule.m_nReplaceDecimalSeparator == 1)
            {
                dot = CommonModuleHelper.GetNumberDecimalSeparatorOSDef();
                group = CommonModuleHelper.GetNumberGroupSeparatorOSDef();
            }

            // A trailing unit is removed first, so "12.5mm" is checked as "12.5"; the class
            // [in]{2} removes any two-letter run of i and n at the end.
            src = Regex.Replace(src, "[mm]{2}$", string.Empty);
            src = Regex.Replace(src, "[in]{2}$", string.Empty);

            // A trailing ".", a trailing "," or a trailing active decimal separator fails, so
            // "12." is rejected.
            if (Regex.IsMatch(src, "[.]{1}$"))
            {
                return false;
            }

            if (Regex.IsMatch(src, "[,]{1}$"))
            {
                return false;
            }

            // The format call fills {1} with the literal text "{1}", giving "[.]{1}$" for the
            // default separator.
            if (Regex.IsMatch(src, string.Format("[{0}]{1}$", dot, "{1}")))
            {
                return false;
            }

            // A leading plus sign fails here, even though AllowLeadingSign would let it parse.
            if (Regex.IsMatch(src, "^[+]{1}"))
            {
                return false;
            }

            // A leading zero followed by more characters fails unless the first two characters are
            // zeros or separators. "05" fails and "0.5" passes; "00" passes this step but is
            // caught by the zero check below.
            if (Regex.IsMatch(src, "^[0]{1}") && src.Length >= 2 && !Regex.IsMatch(src, string.Format("^[0{0}]{1}", dot, "{2}")))
            {
                return false;
            }

            double checkVal;
            // The configured culture is copied with user overrides off, and its separators are
            // replaced. AllowThousands is not among the styles, so any group separator in the text
            // makes the parse fail.
            CultureInfo culture = new CultureInfo(CommonModule.m_strCulture, false);
            culture.NumberFormat.NumberDecimalSeparator = dot;
            culture.NumberFormat.NumberGroupSeparator = group;

            // Either chkType value parses with the same styles.
            if (chkType == 1)
            {
                if (!double.TryParse(src, NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, culture, out checkVal))
                {
                    ret = false;
                }
            }
            else
            {
                if (!double.TryParse(src, NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, culture, out checkVal))
                {
                    ret = false;
                }
            }

            // A value that parses to zero but starts with "-0" or "00" fails, so "-0", "-0.0" and
            // "00" are rejected while "0" and "0.0" pass. After a failed parse checkVal is 0, and
            // the result is false either way.
            if (checkVal == 0d && Regex.IsMatch(src, "^[-0]{2}"))
            {
                return false;
            }

            return ret;
        }

        /// <summary>
        /// 確認 文字チェック
        /// </summary>
        public static bool IsStrLen(string src, int checkLen)
        {
            bool ret = true;
            if (string.IsNullOrEmpty(src))
            {
                return true;
            }

            // Only the upper limit is checked: with checkLen 5, "abcde" passes and "abcdef" fails.
            if (src.Length > checkLen)
            {
                ret = false;
            }

            return ret;
        }
        #endregion

        #region 数値入力チェック
        /// <summary>
        /// 確認 数値のみ 上限下限
        /// </summary>
        public static bool IsNumMaxMin(string src, KikiItem item)
        {
            bool ret = true;

            //方法：NotSupportCmdがtrueなら、そのまま、処理を止める。
            if (item.NotSupportCmd)
            {
                return true;
            }

            if (string.IsNullOrEmpty(src))
            {
                return true;
            }
            // IsNumber rejects signs, so negative text never reaches the range test.
            if (!IsNumber(src))
            {
                return false;
            }

            // 範囲チェック
            int val;
            // Text that is all digits but too large for int is rejected.
            if (!int.TryParse(src, out val))
            {
                return false;
            }

            // CheckValList[0] is the inclusive lower bound and [1] the inclusive upper bound, with
            // -1 meaning no upper bound. Both entries must parse as int, or int.Parse throws.
            int chkVal1 = int.Parse(item.CheckValList[0]);
            int chkVal2 = int.Parse(item.CheckValList[1]);

            // For example, bounds 1 and -1 accept "500", while bounds 1 and 10 accept "10" but
            // reject "11" and "0".
            if (chkVal2 == -1)
            {
                if (val >= chkVal1)
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
            else
            {
                if (val >= chkVal1 && val <= chkVal2)
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }

            return ret;
        }

        public static bool IsBigSmallNumber(string bigNum, string smallNum)
        {
            // Both strings go through DoubleParseStandard and the test is strict, so "5" against
            // "3" is true and "3" against "3" is false.
            if (CommonModuleHelper.DoubleParseStandard(bigNum).CompareTo(CommonModuleHelper.DoubleParseStandard(smallNum)) > 0)
            {
                return true;
            }

            return false;
        }

        public static bool IsUnit(string src)
        {
            bool ret = true;

            // Unlike most checks here, empty input fails.
            if (string.IsNullOrEmpty(src))
            {
                return false;
            }

            // A digit must sit directly before the unit: "10mm", "1.5mm" and "2in" pass, while
            // "mm" and "1.5 mm" fail.
            if (Regex.IsMatch(src, "[0-9]{1}[mm]{2}$") || Regex.IsMatch(src, "[0-9]{1}[in]{2}$"))
            {
                ret = true;
            }
            else
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// 確認 数値のみ 指定された小数点の数
        /// </summary>
        public static bool IsPeriod(string src, KikiItem item)
        {
            bool ret = true;

            if (string.IsNullOrEmpty(src))
            {
                return true;
            }

            // The required number of digits after the point is 4 when no list is set or the text
            // has no unit. Otherwise CheckValList[0] applies to mm and CheckValList[1] to in.
            int chkVal = 0;
            string unitStr = string.Empty;
            if (item.CheckValList == null || item.CheckValList.Count == 0)
            {
                chkVal = 4;
                unitStr = string.Empty;
            }
            else if (Regex.IsMatch(src, "[mm]{2}$"))
            {
                chkVal = int.Parse(item.CheckValList[0]);
                unitStr = "mm";
            }
            else if (Regex.IsMatch(src, "[in]{2}$"))
            {
                chkVal = int.Parse(item.CheckValList[1]);
                unitStr = "in";
            }
            else
            {
                chkVal = 4;
                unitStr = string.Empty;
            }

            if (!string.IsNullOrEmpty(unitStr))
            {
                // The pattern is a character class, so Replace removes every m, or every i and n,
                // anywhere in src and not just in the suffix.
                string pStr = string.Format("[{0}]", unitStr);
                src = Regex.Replace(src, pStr, "");
            }

            // 小数点の後
            string dot = ".";
            // The digits after the point number Length - 1 - index: "12.345" gives 6 - 1 - 2 = 3.
            // With no point, IndexOf returns -1 and the count becomes the whole length, so "1234"
            // counts as 4 and passes the default.
            int i = src.IndexOf(dot);
            if ((src.Length - 1 - i) == chkVal)
            {
                ret = true;
            }
            else
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// 確認 日時データ出力のみ
        /// </summary>
        public static bool IsStrDatoutput(string src)
        {
            bool ret = true;
            string dot = ".";

            if (string.IsNullOrEmpty(src))
            {
                return true;
            }
            // All non-digits are removed first, and more than eight digits in total fails, as with
            // "123456789".
            string powStr = string.Format("[^0-9]");
            string num = Regex.Replace(src, powStr, "");
            if (num.Length > 8)
            {
                return false;
            }

            // パターン 単位
            if (Regex.IsMatch(src, "[m]{1}[m]{1}$"))
            {
                // Only an exact "mm" or "in" suffix is removed here, unlike the character classes
                // in IsNumberExt.
                src = Regex.Replace(src, "[m]{1}[m]{1}$", "");
            }
            if (Regex.IsMatch(src, "[i]{1}[n]{1}$"))
            {
                src = Regex.Replace(src, "[i]{1}[n]{1}$", "");
            }

            // パターン ぜんぶ数値
            if (Regex.Replace(src, "[0-9\\.,-]", "").Length > 0)
            {
                // Anything left besides digits, '.', ',' and '-' fails, so "12a" or "1 2" is
                // rejected.
                return false;
            }
            // パターン 小数点
            powStr = string.Format("[^\\{0}]", dot);
            // Removing every character that is not a point leaves only the points; more than one,
            // as in "1.2.3", fails.
            if (Regex.Replace(src, powStr, "").Length > 1)
            {
                return false;
            }

            // Minus signs are dropped before the leading-zero checks, so "-05.1" is judged like
            // "05.1".
            src = Regex.Replace(src, "[-]", "");

            // 頭が０で小数点が続く場合は、以降のチェックをしない
            powStr = string.Format("^[0]{{1}}[\\{0}]", dot);
            // Text that starts with 0 and then a point, such as "0.25", ends the checks. Otherwise
            // two or more digits before a point must not start with 0, so "05.1" fails while
            // "15.1" and "5.1" pass. The doubled braces become literal quantifiers after
            // formatting.
            if (!Regex.IsMatch(src, powStr))
            {
                // 入力が、10以上の場合、頭が０を入力が不可
                powStr = string.Format("[0-9]{{2,}}[\\{0}]", dot);
                if (Regex.IsMatch(src, powStr) && !Regex.IsMatch(src, "^[1-9]"))
                {
                    return false;
                }
            }

            return ret;
        }

        /// <summary>
        /// 日付か確認
        /// </summary>
        /// <param name="src">文字列</param>
        public static bool IsDate(string src)
        {
            bool ret = true;
            if (string.IsNullOrEmpty(src))
            {
                return true;
            }

            DateTime date;
            // TryParse uses the current culture, so the same text can pass under one culture and
            // fail under another.
            if (!DateTime.TryParse(src.ToString(), out date))
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// 日付 今日以上
        /// </summary>
        /// <param name="src">文字列</param>
        /// <returns> YYYY/MM/DDフォーマット、今日より大きかったら、Trueが返す。そうでなければ、Falseが返す。</returns>
        public static bool IsCurDateBig(string src)
        {
            bool ret = true;
            if (string.IsNullOrEmpty(src))
            {
                return true;
            }

            // Parse throws on text it cannot read, so this needs a passing IsDate first. The test
            // is strict, so today itself returns false.
            DateTime date = DateTime.Parse(src);
            if (date.Date.CompareTo(DateTime.Today) > 0)
            {
                ret = true;
            }
            else
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// 日付 今日以下
        /// </summary>
        /// <param name="src">文字列</param>
        /// <returns> YYYY/MM/DDフォーマット、今日より小さかったら、Trueが返す。そうでなければ、Falseが返す。</returns>
        public static bool IsCurDateSmall(string src)
        {
            bool ret = true;
            if (string.IsNullOrEmpty(src))
            {
                return true;
            }

            // Parsing works as in IsCurDateBig, and only dates before today pass.
            DateTime date = DateTime.Parse(src);
            if (date.Date.CompareTo(DateTime.Today) < 0)
            {
                ret = true;
            }
            else
            {
                ret = false;
            }

            return ret;
        }

        public static bool IsDateBigSmall(string date1, string date2, string date3, List<string> errList)
        {
            bool ret = true;

            //記録日 < 前回校正日 < 次回校正日
            if (string.IsNullOrEmpty(date1) && string.IsNullOrEmpty(date2) && string.IsNullOrEmpty(date3))
            {
                // When all three dates are empty, the method returns before adding anything, so
                // errList stays empty in this case only.
                return true;
            }

            // One slot per date is appended and then written by index 0 to 2, so errList must
            // arrive empty for the slots to line up; an empty string means that date has no error.
            errList.Add(string.Empty);
            errList.Add(string.Empty);
            errList.Add(string.Empty);
            DateTime dt1, dt2, dt3;

            if (!string.IsNullOrEmpty(date1) && !string.IsNullOrEmpty(date2) && !string.IsNullOrEmpty(date3))
            {
                // The dates must parse, or Parse throws. Each pair must be strictly increasing,
                // and on failure both dates of the failing pair are marked.
                dt1 = DateTime.Parse(date1);
                dt2 = DateTime.Parse(date2);
                dt3 = DateTime.Parse(date3);

                if (dt1.Date.CompareTo(dt2) >= 0)
                {
                    errList[0] = ResourceModule.gInputError;
                    errList[1] = ResourceModule.gInputError;
                    return false;
                }

                if (dt2.Date.CompareTo(dt3) >= 0)
                {
                    errList[1] = ResourceModule.gInputError;
                    errList[2] = ResourceModule.gInputError;
                    return false;
                }

                return true;
            }
            else if (!string.IsNullOrEmpty(date1) && string.IsNullOrEmpty(date2) && string.IsNullOrEmpty(date3))
            {
                // 何もしない
                return true;
            }
            else if (string.IsNullOrEmpty(date1) && !string.IsNullOrEmpty(date2) && string.IsNullOrEmpty(date3))
            {
                // 何もしない
                return true;
            }
            else if (string.IsNullOrEmpty(date1) && string.IsNullOrEmpty(date2) && !string.IsNullOrEmpty(date3))
            {
                // 何もしない
                return true;
            }
            else if (!string.IsNullOrEmpty(date1) && !string.IsNullOrEmpty(date2) && string.IsNullOrEmpty(date3))
            {
                // With only one date there is nothing to compare; with two, only that pair is
                // checked, as here where date3 is missing.
                dt1 = DateTime.Parse(date1);
                dt2 = DateTime.Parse(date2);

                if (dt1.Date.CompareTo(dt2) >= 0)
                {
                    errList[0] = ResourceModule.gInputError;
                    errList[1] = ResourceModule.gInputError;
                    return false;
                }

                return true;
            }
            else if (string.IsNullOrEmpty(date1) && !string.IsNullOrEmpty(date2) && !string.IsNullOrEmpty(date3))
            {
                dt2 = DateTime.Parse(date2);
                dt3 = DateTime.Parse(date3);

                if (dt2.Date.CompareTo(dt3) >= 0)
                {
                    errList[1] = ResourceModule.gInputError;
                    errList[2] = ResourceModule.gInputError;
                    return false;
                }

                return true;
            }
            else if (!string.IsNullOrEmpty(date1) && string.IsNullOrEmpty(date2) && !string.IsNullOrEmpty(date3))
            {
                // When the middle date is missing, the first and last must still be in order, and
                // slots 0 and 2 are marked.
                dt1 = DateTime.Parse(date1);
                dt3 = DateTime.Parse(date3);

                if (dt1.Date.CompareTo(dt3) >= 0)
                {
                    errList[0] = ResourceModule.gInputError;
                    errList[2] = ResourceModule.gInputError;
                    return false;
                }

                return true;
            }

            return ret;
        }

        /// <summary>
        /// 確認 数値のみ
        /// </summary>
        public static bool IsSelectIndex(string src, KikiItem item)
        {
            bool ret = true;

            if (string.IsNullOrEmpty(src))
            {
                return true;
            }

            if (!IsNumber(src))
            {
                return false;
            }

            // Valid indexes run from 0 to NameList.Count - 1, and keys listed in DATA_ONOFF_CMD
            // get one more. So three names allow 0 to 2, or 0 to 3 for such a key.
            int maxVal = item.NameList.Count - 1;
            if (Array.IndexOf(CreateKikiItemConf.DATA_ONOFF_CMD, item.KeyName) != -1)
            {
                maxVal++;
            }

            // Many digits overflow int; such text is rejected.
            int val;
            if (!int.TryParse(src, out val))
            {
                return false;
            }
            if (val >= 0 && val <= maxVal)
            {
                ret = true;
            }
            else
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// 確認 数値のみ
        /// </summary>
        public static bool IsChkbox(string src, KikiItem item)
        {
            bool ret = true;
            if (string.IsNullOrEmpty(src))
            {
                return true;
            }

            // Each character is one 0 or 1 flag, and the length must equal the number of
            // sub-items: with three sub-items "101" passes, while "10" and "1010" fail.
            if (!Regex.IsMatch(src, "^[01]*$"))
            {
                return false;
            }

            int maxVal = item.KikiItemList.Count;
            if (src.Length != maxVal)
            {
                ret = false;
            }

            return ret;
        }

        public static bool IsCurAndCalibeDay(List<string> dayList, List<string> retList)
        {
            // dayList must hold at least four entries, in the order matching the CurDay,
            // CalibeLastDay, CalibePreDay and CalibeNextDay items read below.
            string cur = dayList[0];
            string calibeLast = dayList[1];
            string calibeBefore = dayList[2];
            string calibeNext = dayList[3];

            // When the latest alarm value is "01" or "02", both dates of a failing pair are marked
            // whether or not they were updated.
            bool udpcalibe = false;
            if (ViewComModel.KikiLatestCalibeAlarm.Equals("01")
                || ViewComModel.KikiLatestCalibeAlarm.Equals("02"))
            {
                udpcalibe = true;
            }

            // Four slots are appended in dayList order and written by index 0 to 3, so retList
            // must arrive empty. Unlike IsDateBigSmall, the slots are added even when every date
            // is empty.
            retList.Add("");
            retList.Add("");
            retList.Add("");
            retList.Add("");

            if (string.IsNullOrEmpty(cur) && string.IsNullOrEmpty(calibeLast) && string.IsNullOrEmpty(calibeBefore) && string.IsNullOrEmpty(calibeNext))
            {
                return true;
            }

            // Once any date is given, every date is required, and only the first missing one in
            // order is marked.
            if (string.IsNullOrEmpty(cur))
            {
                retList[0] = ResourceModule.gInputError;
                return false;
            }

            if (string.IsNullOrEmpty(calibeLast))
            {
                retList[1] = ResourceModule.gInputError;
                return false;
            }

            if (string.IsNullOrEmpty(calibeBefore))
            {
                retList[2] = ResourceModule.gInputError;
                return false;
            }

            if (string.IsNullOrEmpty(calibeNext))
            {
                retList[3] = ResourceModule.gInputError;
                return false;
            }

            DateTime dtCur;
            // Parse failures are caught and turned into a marked slot, so bad text here returns
            // false instead of throwing.
            try
            {
                dtCur = DateTime.Parse(cur);
            }
            catch (Exception)
            {
                retList[0] = ResourceModule.gInputError;
                return false;
            }

            DateTime dtCalibeLast;
            try
            {
                dtCalibeLast = DateTime.Parse(calibeLast);
            }
            catch (Exception)
            {
                retList[1] = ResourceModule.gInputError;
                return false;
            }

            DateTime dtCalibeBefore;
            try
            {
                dtCalibeBefore = DateTime.Parse(calibeBefore);
            }
            catch (Exception)
            {
                retList[2] = ResourceModule.gInputError;
                return false;
            }

            DateTime dtCalibeNext;
            try
            {
                dtCalibeNext = DateTime.Parse(calibeNext);
            }
            catch (Exception)
            {
                retList[3] = ResourceModule.gInputError;
                return false;
            }

            // Viewデータ
            ComPortManage portManage = new ComPortManage();
            // The item definitions come from the group of the current ViewComModel port, and their
            // IsUpdate flags decide which slots are marked.
            KikiGroup kikiGroup = portManage.GetKikiGroup(ViewComModel.ComPortName);
            KikiItem kProCur = kikiGroup.GetKikiItemKey("CurDay");
            KikiItem kProLast = kikiGroup.GetKikiItemKey("CalibeLastDay");
            KikiItem kProBefore = kikiGroup.GetKikiItemKey("CalibePreDay");
            KikiItem kProNext = kikiGroup.GetKikiItemKey("CalibeNextDay");

            // 前回校正日 <= 記録日
            if (dtCalibeLast.Date.CompareTo(dtCur) > 0)
            {
                // The rules run in a fixed order and stop at the first broken pair: calibeLast <=
                // cur, calibeLast < calibeBefore, calibeLast < calibeNext, cur < calibeBefore, cur
                // < calibeNext, calibeBefore < calibeNext. A date is marked only if its item was
                // updated or the alarm flag is set, so false can come back with every slot still
                // empty.
                if (kProCur.IsUpdate | udpcalibe)
                {
                    retList[0] = ResourceModule.gInputError;
                }

                if (kProLast.IsUpdate | udpcalibe)
                {
                    retList[1] = ResourceModule.gInputError;
                }

                return false;
            }

            // 前回校正日 < 校正終了日
            if (dtCalibeLast.Date.CompareTo(dtCalibeBefore) >= 0)
            {
                if (kProLast.IsUpdate | udpcalibe)
                {
                    retList[1] = ResourceModule.gInputError;
                }

                if (kProBefore.IsUpdate | udpcalibe)
                {
                    retList[2] = ResourceModule.gInputError;
                }

                return false;
            }

            // 前回校正日 < 次回校正日
            if (dtCalibeLast.Date.CompareTo(dtCalibeNext) >= 0)
            {
                if (kProLast.IsUpdate | udpcalibe)
                {
                    retList[1] = ResourceModule.gInputError;
                }

                if (kProNext.IsUpdate | udpcalibe)
                {
                    retList[3] = ResourceModule.gInputError;
                }

                return false;
            }

            //記録日 < 校正終了日
            if (dtCur.Date.CompareTo(dtCalibeBefore) >= 0)
            {
                if (kProCur.IsUpdate | udpcalibe)
                {
                    retList[0] = ResourceModule.gInputError;
                }

                if (kProBefore.IsUpdate | udpcalibe)
                {
                    retList[2] = ResourceModule.gInputError;
                }

                return false;
            }

            // Only the first rule allows equal days; this one needs cur strictly before
            // calibeNext.
            if (dtCur.Date.CompareTo(dtCalibeNext) >= 0)
            {
                if (kProCur.IsUpdate | udpcalibe)
                {
                    retList[0] = ResourceModule.gInputError;
                }

                if (kProNext.IsUpdate | udpcalibe)
                {
                    retList[3] = ResourceModule.gInputError;
                }

                return false;
            }

            // The last rule requires calibeBefore strictly before calibeNext, and passing all six
            // rules returns true.
            if (dtCalibeBefore.Date.CompareTo(dtCalibeNext) >= 0)
            {
                if (kProBefore.IsUpdate | udpcalibe)
                {
                    retList[2] = ResourceModule.gInputError;
                }

                if (kProNext.IsUpdate | udpcalibe)
                {
                    retList[3] = ResourceModule.gInputError;
                }

                return false;
            }

            return true;
        }
        #endregion
    }
    #region 日付表示、カルチャ変換
    /// <summary>
    /// Holds where year, month and day sit in a culture's short date and which separators it uses.
    /// Positions 0 to 2 index both the three combo slots and the parts of a split date string, and
    /// ConvertCultureYMD fills them.
    /// </summary>
    public class ComDateTimeCulture
    {
        /// <summary>
        /// 年の位置
        /// </summary>
        public int PosYear = 0;
        /// <summary>
        /// 月の位置
        /// </summary>
        public int PosMonth = 1;
        /// <summary>
        /// 日の位置
        /// </summary>
        public int PosDay = 2;
        /// <summary>
        /// /* ファイル内データの年月日の区切りの文字 */
        /// </summary>
        public string Separete = "/";
        /// <summary>
        /// 年フォーマットのセパレート
        /// </summary>
        public string Separete2 = "";

        /// <summary>
        /// GUIのカルチャに変換
        /// </summary>
        /// <param name="val"></param>
        /// <param name="item"></param>
        public void ConvertCulture(WpfItemValue val, KikiItem item)
        {
            // Positions are refreshed from the current thread culture on every call, before any
            // mapping.
            ConvertCultureYMD(null);
            // KikiItemList must hold the year, month and day sub-items at 0, 1 and 2, and each
            // goes to the first, second or third combo by its position. For a month/day/year
            // order, the month list fills ComboxList.
            switch (PosYear)
            {
                case 0:
                    val.ComboxList = item.KikiItemList[0].NameList;
                    val.ComboxSelected = item.KikiItemList[0].SelectIndex;
                    break;
                case 1:
                    val.ComboxList2 = item.KikiItemList[0].NameList;
                    val.ComboxSelected2 = item.KikiItemList[0].SelectIndex;
                    break;
                case 2:
                    val.ComboxList3 = item.KikiItemList[0].NameList;
                    val.ComboxSelected3 = item.KikiItemList[0].SelectIndex;
                    break;
            }
            switch (PosMonth)
            {
                case 0:
                    val.ComboxList = item.KikiItemList[1].NameList;
                    val.ComboxSelected = item.KikiItemList[1].SelectIndex;
                    break;
                case 1:
                    val.ComboxList2 = item.KikiItemList[1].NameList;
                    val.ComboxSelected2 = item.KikiItemList[1].SelectIndex;
                    break;
                case 2:
                    val.ComboxList3 = item.KikiItemList[1].NameList;
                    val.ComboxSelected3 = item.KikiItemList[1].SelectIndex;
                    break;
            }
            switch (PosDay)
            {
                case 0:
                    val.ComboxList = item.KikiItemList[2].NameList;
                    val.ComboxSelected = item.KikiItemList[2].SelectIndex;
                    break;
                case 1:
                    val.ComboxList2 = item.KikiItemList[2].NameList;
                    val.ComboxSelected2 = item.KikiItemList[2].SelectIndex;
                    break;
                case 2:
                    val.ComboxList3 = item.KikiItemList[2].NameList;
                    val.ComboxSelected3 = item.KikiItemList[2].SelectIndex;
                    break;
            }

            val.PropSep = Separete;
            // The trailing separator is chosen from CommonModule.m_strCulture, while the positions
            // and Separete come from the thread culture.
            if (CommonModule.m_strCulture.Equals("hu-HU"))
            {
                val.PropSep2 = Separete;
            } 
            else
            {
                val.PropSep2 = string.Empty;
            }           
        }

        /// <summary>
        /// GUIのカルチャに変換
        /// </summary>
        /// <param name="item"></param>
        public string ConvertCultureStr(KikiItem item)
        {
            ConvertCultureYMD(null);

            StringBuilder sbdata = new StringBuilder();

            int pos = 0;
            int selstr;
            string str;
            string[] retStrArr = new string[3];
            // The year's selected name is read first, and an empty one returns an empty string
            // before month and day are read. Each SelectIndex must lie within its NameList, or the
            // indexer throws.
            selstr = item.KikiItemList[pos].SelectIndex;
            str = item.KikiItemList[pos].NameList[selstr];
            retStrArr[PosYear] = str;
            pos++;
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }

            selstr = item.KikiItemList[pos].SelectIndex;
            str = item.KikiItemList[pos].NameList[selstr];
            retStrArr[PosMonth] = str;
            pos++;

            selstr = item.KikiItemList[pos].SelectIndex;
            str = item.KikiItemList[pos].NameList[selstr];
            retStrArr[PosDay] = str;
            // Parts are written in display order: with month 0, day 1, year 2 and "/", the result
            // is "M/D/Y", followed by Separete2, which is non-empty only for hu-HU.
            sbdata.Append(retStrArr[0]);
            sbdata.Append(Separete);
            sbdata.Append(retStrArr[1]);
            sbdata.Append(Separete);
            sbdata.Append(retStrArr[2]);
            sbdata.Append(Separete2);

            return sbdata.ToString();
        }

        /// <summary>
        /// /* ロケール設定された年月日順に返します */
        /// </summary>
        public void ConvertCultureYMD(string culture)
        {
            // With culture null or empty, the thread's current culture is used; the false argument
            // turns off user overrides.
            CultureInfo cInfo = new CultureInfo(Thread.CurrentThread.CurrentCulture.Name, false);
            if (!string.IsNullOrEmpty(culture))
            {
                cInfo = new CultureInfo(culture, false);
            }

            Separete = cInfo.DateTimeFormat.DateSeparator;
            if (cInfo.Name.Equals("hu-HU"))
            {
                Separete2 = Separete;
            }
            else
            {
                Separete2 = string.Empty;
            }

            // The sample date has year, month and day values that all differ, so each split part
            // identifies one field. A part that matches none of them leaves that position at its
            // previous value.
            DateTime dt = new DateTime(2020, 10, 20);
            string pDateString = dt.ToString("d", cInfo);

            // For example, "10/20/2020" split on "/" gives month 0, day 1 and year 2, while
            // "20.10.2020" split on "." gives day 0, month 1 and year 2.
            string[] spText = pDateString.Split(new string[] { Separete }, StringSplitOptions.None);

            for (int i = 0; i < spText.Length; i++)
            {
                if (spText[i].Equals("2020"))
                {
                    PosYear = i;
                }
                else if (spText[i].Equals("10"))
                {
                    PosMonth = i;
                }
                else if (spText[i].Equals("20"))
                {
                    PosDay = i;
                }
            }
        }

        /// <summary>
        /// GUIのカルチャからOSのカルチャに変換
        /// </summary>
        /// <param name="val"></param>
        /// <param name="item"></param>
        public void ConvertStanDard(WpfItemValue val, KikiItem item)
        {
            // This is the reverse of ConvertCulture: each combo's selection goes back to the year,
            // month or day sub-item. It does not refresh the positions, so it relies on those left
            // by the last ConvertCulture or ConvertCultureYMD call.
            switch (PosYear)
            {
                case 0:
                    item.KikiItemList[0].SelectIndex = val.ComboxSelected;
                    break;
                case 1:
                    item.KikiItemList[0].SelectIndex = val.ComboxSelected2;
                    break;
                case 2:
                    item.KikiItemList[0].SelectIndex = val.ComboxSelected3;
                    break;
            }
            switch (PosMonth)
            {
                case 0:
                    item.KikiItemList[1].SelectIndex = val.ComboxSelected;
                    break;
                case 1:
                    item.KikiItemList[1].SelectIndex = val.ComboxSelected2;
                    break;
                case 2:
                    item.KikiItemList[1].SelectIndex = val.ComboxSelected3;
                    break;
            }
            switch (PosDay)
            {
                case 0:
                    item.KikiItemList[2].SelectIndex = val.ComboxSelected;
                    break;
                case 1:
                    item.KikiItemList[2].SelectIndex = val.ComboxSelected2;
                    break;
                case 2:
                    item.KikiItemList[2].SelectIndex = val.ComboxSelected3;
                    break;
            }
        }

        /// <summary>
        /// GUIのカルチャからOSのカルチャに変換
        /// スタートアップ用のファイル版（GUIの状態関係なく、データのみ変更）
        /// </summary>
        /// <param name="readDataStr"></param>
        /// <returns></returns>
        public string ConvertStanDardFile(string readDataStr)
        {
            StringBuilder sbdata = new StringBuilder();

            // Null or empty text, and text with fewer than three parts, come back unchanged.
            if (string.IsNullOrEmpty(readDataStr))
            {
                return readDataStr;
            }
            
            // The text is split on the current Separete, so ConvertCultureYMD must have run for
            // the culture the text was written in. Extra parts, such as an empty one after a
            // trailing Separete2, are ignored.
            string[] spText = readDataStr.Split(new string[] { Separete }, StringSplitOptions.None);
            if (spText.Length < 3)
            {
                return readDataStr;
            }

            // The parts are reordered to year/month/day joined by "/": with day 0, month 1, year 2
            // and ".", the text "D.M.Y" becomes "Y/M/D".
            sbdata.Append(spText[PosYear]);
            sbdata.Append("/");
            sbdata.Append(spText[PosMonth]);
            sbdata.Append("/");
            sbdata.Append(spText[PosDay]);

            return sbdata.ToString();
        }

        /// <summary>
        /// /* OSのカルチャの年月日順に返します */
        /// </summary>
        private void ConvertStanDardYMD()
        {
            // Restores the field defaults: year, month, day order with "/" and no trailing
            // separator, which makes ConvertStanDardFile keep the part order.
            this.PosYear = 0;
            this.PosMonth = 1;
            this.PosDay = 2;            
            this.Separete = "/";
            this.Separete2 = "";
        }
    }
    #endregion
}
