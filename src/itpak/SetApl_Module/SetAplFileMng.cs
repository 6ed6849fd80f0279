/*
 * Saves the settings of the device group attached to the current COM port to a file and loads them
 * back. Writing builds a flat key/value dictionary in m_fileItem and serializes it with
 * BinaryFormatter; the dictionary holds the language, the decimal-separator mode, then each key of
 * m_fileKeyList encoded by CreateReqItemDetail. Reading deserializes that dictionary through
 * FileItemBinder, then for each key looks it up with GetPrivateProfileStringFnc, range-checks it
 * with KikiItemChecker and decodes it into the file-side items with ParseItemDetail. m_fileItem is
 * the only state shared between these steps, so the getters work only after BinaryFileRead or
 * WriteKikiInfo has set it. Reading stops at the first failing key and leaves that key's name in
 * Message for the caller.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.FileIO;
using System.Windows.Controls;

using itpak.Solronix;
using itpak.SetApl_WPF;

namespace itpak.SetApl_Module
{
    /// <summary>
    /// ファイルの読み書きクラス
    /// </summary>
    public class SetAplFileMng
    {
        #region 定数

        /// <summary>
        /// Keys never stored in the file; ReadKikiInfo still copies the master's unsupported flag
        /// onto their file-side items after the main loop.
        /// </summary>
        private string[] m_notFileKeyList = new string[] { "CalibeDayAlarm", "DispError" };

        /// <summary>ファイル書込・読込順序</summary>
        private static string[] m_fileKeyList = new string[] { "SerialNo", "CodeNo","Model",
            "Batery", "DataOutDisp", "UserMngNo","DispUnit","MeasureSys", "CountDirec", "MinDisp",
            "ActMode" , "Preset" , "Kousa" , "Calculattion",
            "CurDay", "CalibeDayAlarmSet", "CalibeDay", "OriginOffSet", "OffSet", "AnalogVar","FastSample", "AutoOffTime", "DigimaticChg", "SwPlace" , "DispHold" , "KeyLock" , "ParamLock",
            "CurPointOutput" ,"TotalMove" ,"FwVersion","CompanyName"};

        #endregion

        /// <summary>
        /// Section name handed to the profile helpers, which ignore it, so every key lives in one
        /// flat dictionary and key names must be unique across the whole file.
        /// </summary>
        private const string SEC_SETTING = "Setting";
        /// <summary>
        /// Key of the culture name; it is the first entry written, and reading falls back to
        /// "en-US" when the key is absent.
        /// </summary>
        private const string KEY_LANG = "Lang";

        /// <summary>
        /// Key/value content of the file being read or written. BinaryFileRead replaces it,
        /// WriteKikiInfo recreates it empty, and GetPrivateProfileStringFnc and
        /// GetPrivateProfileIntFnc dereference it without a null test.
        /// </summary>
        private Dictionary<string, string> m_fileItem;
        
        /// <summary>エラーメッセージ</summary>
        public string Message = string.Empty;
        /// <summary>チェッカー</summary>
        private KikiItemChecker m_checker = new KikiItemChecker();

        /// <summary>
        /// ファイル内容のデシリアライズで許可する型の制限
        /// </summary>
        private sealed class FileItemBinder : SerializationBinder
        {
            /// <summary>
            /// Exactly the types that make up a serialized Dictionary&lt;string, string&gt; graph:
            /// the dictionary, its key/value pairs and their array, strings and the runtime type of
            /// the default string comparer.
            /// </summary>
            private static readonly Type[] m_allowTypes = new Type[]
            {
                typeof(Dictionary<string, string>),
                typeof(KeyValuePair<string, string>),
                typeof(KeyValuePair<string, string>[]),
                typeof(string),
                EqualityComparer<string>.Default.GetType()
            };

            /// <summary>
            /// Called by BinaryFormatter for every type named in the stream, before an object of
            /// that type is created.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Resolves the name as an assembly-qualified type; a name that cannot be resolved
                // gives null and is rejected by the next test, just like an unlisted type.
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type == null || Array.IndexOf(m_allowTypes, type) == -1)
                {
                    // The exception aborts Deserialize, so BinaryFileRead logs it and returns
                    // -121.
                    throw new SerializationException(typeName);
                }
                return type;
            }
        }


        /// <summary>
        /// キキ情報読込
        /// </summary>
        /// <param name="filePath">読込み対象ファイル</param>
        /// <returns>0:成功、-120：ファイルアクセスエラー、-121:ファイル形式エラー、-122:機種違いエラー、-123:内容エラー</returns>
        public int ReadKikiInfo(string filePath)
        {
            // Stays 0 unless a step fails; the codes follow the summary, and -121 also comes from
            // any exception thrown while decoding values.
            int result = 0;

            ComPortManage comPortManage = new ComPortManage();
            // File-side and master items of the group attached to the current COM port; the master
            // items decide which keys the device supports.
            KikiGroup kikiGroup = comPortManage.GetKikiGroup(ViewComModel.ComPortName);

            // Shared date/culture converter; ConvertCultureYMD(null) is called before the values
            // are parsed and again in finally.
            ComDateTimeCulture clsCulture = ComFactory.ComDateTimeCulture;
            StringBuilder sb = null;
            string langValColor = string.Empty;
            string funcName = "SetAplFileMng.ReadKikiInfo";
            string filecultureStr;
            // Saved so the global separator mode can be put back in finally, because the file's
            // own mode replaces it while values are parsed.
            int replaceDecimalSeparator = CommonModule.m_nReplaceDecimalSeparator;

            try
            {
                // ﾊﾞｲﾅﾘ変換
                result = this.BinaryFileRead(filePath);

                // Returning here still runs the finally block, so the group is reset and the view
                // refreshed even when the file could not be deserialized.
                if (result != 0)
                {
                    return (result);
                }

                // キキ項目初期化
                kikiGroup.SetFileGroup();

                //BaudRate名前登録
                ResourceModule.SetModeResourceString(kikiGroup);

                //取得
                sb = new StringBuilder(256);
                // A missing Lang key yields the default en-US, so only a key that is present with
                // a blank value reaches the -123 branch below.
                GetPrivateProfileStringFnc(SEC_SETTING, KEY_LANG, "en-US", sb, sb.Capacity, filePath);
                langValColor = sb.ToString().Trim();
                if (string.IsNullOrEmpty(langValColor))
                {
                    ComLogger.Log.Error(funcName, "Lang Key None");
                    // Message names the Lang key so the caller can report which entry is blank.
                    this.Message = KEY_LANG;
                    return (-123);
                }

                clsCulture.ConvertCultureYMD(null);
                filecultureStr = langValColor;
                // The file's mode takes effect for the culture conversions in the loop. A missing
                // key gives 1, and a stored value that is not numeric gives 0.
                CommonModule.m_nReplaceDecimalSeparator = GetPrivateProfileIntFnc(SEC_SETTING, "ReplaceDecimalSeparator", 1, filePath);

                if (result == 0)
                {
                    // Keys are processed in the order WriteKikiInfo wrote them; each group is
                    // decoded by one of three branches, chosen by key name or layout.
                    foreach (string addKey in m_fileKeyList)
                    {
                        KikiGroupItem setKikiGroupItem = kikiGroup.GetGroupKey(addKey);

                        KikiItem setKikiItem = null;

                        // The master group of the same key tells whether the connected device
                        // supports each command; unsupported items are flagged and their file
                        // value is skipped.
                        KikiGroupItem masterKikiGroupItem = kikiGroup.GetMasterGroupKey(setKikiGroupItem.KeyName);
                        KikiItem masterKikiItem = null;

                        //ファイル内容解析・設定
                        if (setKikiGroupItem.KeyName.Equals("AutoOffTime"))
                        {
                            #region AutoOffTime


                            // AutoOffTime uses only the first item: its on/off state comes from
                            // the parent key and its numeric value from the first child's key.
                            setKikiItem = setKikiGroupItem.ItemList[0];
                            masterKikiItem = masterKikiGroupItem.ItemList[0];

                            //サポートのみ
                            if (masterKikiItem.NotSupportCmd)
                            {
                                setKikiItem.NotSupportCmd = true;
                                setKikiItem.ValError = ResourceModule.gMes111;
                                // Moves to the next key without reading this one, leaving result
                                // at 0.
                                continue;
                            }


                            //１次項目取得
                            sb = new StringBuilder(256);
                            GetPrivateProfileStringFnc(SEC_SETTING, setKikiItem.KeyName, string.Empty, sb, sb.Capacity, filePath);
                            langValColor = sb.ToString().Trim();

                            if (!string.IsNullOrEmpty(langValColor))
                            {
                                // Decodes the code written by WriteKikiInfo: "1" gives [false,
                                // true], "2" gives [true, false] and "0" clears both; an empty
                                // value leaves the list as it was.
                                if (langValColor.Equals("1"))
                                {
                                    setKikiItem.BoolList[0] = false;
                                    setKikiItem.BoolList[1] = true;
                                }
                                else if (langValColor.Equals("2"))
                                {
                                    setKikiItem.BoolList[0] = true;
                                    setKikiItem.BoolList[1] = false;
                                }
                                else if (langValColor.Equals("0"))
                                {
                                    setKikiItem.BoolList[0] = false;
                                    setKikiItem.BoolList[1] = false;
                                }
                                else
                                {
                                    // Any other code is invalid. This break is not inside an inner
                                    // loop, so it leaves the key loop directly.
                                    this.Message = setKikiItem.KeyName;
                                    result = -123;
                                    break;
                                }
                            }

                            //２次項目取得                        
                            KikiItem setChildKikiItem = setKikiItem.KikiItemList[0];
                            KikiItem masterChildKikiItem = masterKikiItem.KikiItemList[0];

                            sb = new StringBuilder(256);
                            GetPrivateProfileStringFnc(SEC_SETTING, setChildKikiItem.KeyName, string.Empty, sb, sb.Capacity, filePath);
                            langValColor = sb.ToString().Trim();

                            //値範囲チェック
                            if (!Check(setChildKikiItem, langValColor))
                            {
                                // The child value is range-checked before it is used, and Check
                                // has already stored the child's key in Message.
                                result = -123;
                                break;
                            }

                            //１次項目取得                    
                            if (!string.IsNullOrEmpty(langValColor))
                            {
                                // The value read from the child's key is stored on the parent
                                // item, not on the child; an empty value keeps the parent's
                                // previous Val.
                                setKikiItem.Val = langValColor;
                            }

                            #endregion
                        }
                        else if (setKikiGroupItem.LayoutName.Equals("UMuTextMuCombox"))
                        {
                            #region UMuTextMuCombox(OutPut、NormalOutput)

                            // Multi-channel layout: one parent item whose children each have their
                            // own key, decoded one by one with ParseItemDetail.
                            setKikiItem = setKikiGroupItem.ItemList[0];
                            masterKikiItem = masterKikiGroupItem.ItemList[0];

                            //サポートのみ
                            if (masterKikiItem.NotSupportCmd)
                            {
                                setKikiItem.NotSupportCmd = true;
                                setKikiItem.ValError = ResourceModule.gMes111;
                                continue;
                            }

                            KikiItem setChildKikiItem = null;
                            KikiItem masterChildKikiItem = null;

                            for (int setPos = 0; setPos < setKikiItem.KikiItemList.Count; setPos++)
                            {
                                setChildKikiItem = setKikiItem.KikiItemList[setPos];
                                // Master and file-side children are paired by index, so both lists
                                // are expected to have the same length.
                                masterChildKikiItem = masterKikiItem.KikiItemList[setPos];

                                //サポートのみ
                                if (masterChildKikiItem.NotSupportCmd)
                                {
                                    setChildKikiItem.NotSupportCmd = true;
                                    // Only the child is flagged; no ValError is set for it here.
                                    continue;
                                }

                                sb = new StringBuilder(256);
                                GetPrivateProfileStringFnc(SEC_SETTING, setChildKikiItem.KeyName, string.Empty, sb, sb.Capacity, filePath);
                                langValColor = sb.ToString().Trim();

                                //値範囲チェック
                                if (!Check(setChildKikiItem, langValColor))
                                {
                                    result = -123;
                                    // This break leaves only the channel loop. The channel check
                                    // below still runs, and the key loop ends at the result test
                                    // further down.
                                    break;
                                }

                                if (!string.IsNullOrEmpty(langValColor))
                                {
                                    ParseItemDetail(langValColor, setChildKikiItem);
                                }

                            }

                            //１～４チャネルチェック
                            if (ViewComModel.CheckCmbBox(setKikiGroupItem) != 0)
                            {
                                // When the combined channel check fails, Message is replaced by
                                // the key of the first child that carries a ValError, or left
                                // empty if none does. This overrides any key that Check set above.
                                result = -123;
                                this.Message = string.Empty;

                                for (int setPos = 0; setPos < setKikiItem.KikiItemList.Count; setPos++)
                                {
                                    setChildKikiItem = setKikiItem.KikiItemList[setPos];
                                    if (!string.IsNullOrEmpty(setChildKikiItem.ValError))
                                    {
                                        this.Message = setChildKikiItem.KeyName;
                                        break;
                                    }
                                }
                                // Leaves the key loop.
                                break;

                            }

                            #endregion
                        }
                        else
                        {
                            // Every other group: each item has its own key and is range-checked,
                            // converted from the file's culture to the standard form and then
                            // decoded.
                            for (int setPos = 0; setPos < setKikiGroupItem.ItemList.Count; setPos++)
                            {
                                // Master and file-side items are paired by index within the group.
                                masterKikiItem = masterKikiGroupItem.ItemList[setPos];
                                setKikiItem = setKikiGroupItem.ItemList[setPos];

                                //サポートのみ
                                if (masterKikiItem.NotSupportCmd)
                                {
                                    setKikiItem.NotSupportCmd = true;
                                    // Unsupported items get a ValError text and keep their
                                    // previous values.
                                    setKikiItem.ValError = ResourceModule.gMes111;
                                    continue;
                                }

                                sb = new StringBuilder(256);
                                langValColor = string.Empty;

                                GetPrivateProfileStringFnc(SEC_SETTING, setKikiItem.KeyName, string.Empty, sb, sb.Capacity, filePath);
                                langValColor = sb.ToString().Trim();

                                //値範囲チェック
                                if (!Check(setKikiItem, langValColor))
                                {
                                    result = -123;
                                    break;
                                }

                                // Check ran first, on the raw text as written in the file's
                                // culture. The conversion then returns the standard form, or the
                                // literal "ERROR" when it cannot convert the value.
                                string proVal = CommonModuleHelper.ConvertCulturetToStanDard(langValColor, setKikiItem.KeyName, filecultureStr);
                                if (!proVal.Equals("ERROR"))
                                {
                                    langValColor = proVal;
                                }
                                else
                                {
                                    this.Message = setKikiItem.KeyName;
                                    result = -123;
                                    break;
                                }

                                //キー比較(日付)
                                if (Array.IndexOf(CreateKikiItemConf.DATA_DATE_CMD, setKikiItem.KeyName) != -1)
                                {
                                    // Date values get one more conversion before ParseItemDetail
                                    // splits them on '/'.
                                    langValColor = clsCulture.ConvertStanDardFile(langValColor);
                                }

                                // An empty value leaves the item's existing content unchanged.
                                if (!string.IsNullOrEmpty(langValColor))
                                {
                                    ParseItemDetail(langValColor, setKikiItem);
                                }

                            }

                        }

                        // Stops at the first failing key; items of later keys in m_fileKeyList
                        // keep whatever SetFileGroup gave them.
                        if (result != 0)
                        {
                            break;
                        }

                    }

                }

                // Cross-item consistency is checked only once every key has been read and accepted
                // on its own.
                if (result == 0)
                {
                    //複合チェック
                    result = MultiCheck();
                }                

                // Runs whatever the result so far, keeping the unsupported markers of keys the
                // file does not carry.
                foreach (string addKey in m_notFileKeyList)
                {
                    KikiGroupItem setKikiGroupItem = kikiGroup.GetGroupKey(addKey);

                    KikiItem setKikiItem = null;

                    KikiGroupItem masterKikiGroupItem = kikiGroup.GetMasterGroupKey(setKikiGroupItem.KeyName);
                    KikiItem masterKikiItem = null;

                    //サポートのみ
                    for (int setPos = 0; setPos < setKikiGroupItem.ItemList.Count; setPos++)
                    {
                        masterKikiItem = masterKikiGroupItem.ItemList[setPos];
                        setKikiItem = setKikiGroupItem.ItemList[setPos];

                        if (masterKikiItem.NotSupportCmd)
                        {
                            setKikiItem.NotSupportCmd = true;
                            setKikiItem.ValError = ResourceModule.gMes111;
                        }
                    }
                }

                // The file-side values are copied into the live group only on full success; on any
                // failure this call is skipped.
                if (result == 0)
                {
                    //キキ情報を読込
                    kikiGroup.FileGroupToSolronixGroup();   
                }

            }
            catch (System.Exception ex)
            {
                //エラーログ出力
                itpak.Solronix.ComLogger.Log.Exception(funcName, ex);
                // A file whose contents cannot be read (e.g. a value that does not parse, or a
                // root that is not a dictionary) is refused; nothing of it was applied.
                result = -121;
            }
            finally
            {
                // Every exit path, including the early returns, restores the saved separator mode,
                // calls SetSolronixGroup, resets the date culture conversion and refreshes view 0.
                CommonModule.m_nReplaceDecimalSeparator = replaceDecimalSeparator;
                kikiGroup.SetSolronixGroup();
                clsCulture.ConvertCultureYMD(null);
                AllSetReadKikiInfoModel.ItemToView(0);
            }

            return (result);
        }

        /// <summary>
        /// ファイル内容読込み
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns>内容文字列</returns>
        private int BinaryFileRead(string fileName)
        {

            string funcName = "SetAplFileMng.BinaryFileRead";

            // Assigning the binder before Deserialize makes every type in the stream pass through
            // FileItemBinder.BindToType.
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new FileItemBinder();
            FileStream fs = null;
            int result = 0;

            try
            {

                // Opened for reading only, so a read-only file can be loaded. Any failure to open
                // it, including a missing file, gives -121 rather than -120.
                fs = new FileStream(fileName, System.IO.FileMode.Open, FileAccess.Read);

                //BinaryFormatter で指定した FileStream をデシリアライズ
                if (this.m_fileItem != null)
                {
                    // Discards the previous content first, so a failed read leaves m_fileItem null
                    // rather than holding the keys of an older file.
                    this.m_fileItem.Clear();
                    this.m_fileItem = null;

                }
                // m_fileItem becomes null with result 0 if the root object is an allowed type
                // other than Dictionary<string, string>; ReadKikiInfo then fails on its first key
                // and gives -121.
                this.m_fileItem = bf.Deserialize(fs) as Dictionary<string, string>;



            }
            catch (System.Exception ex)
            {

                //エラーログ出力
                itpak.Solronix.ComLogger.Log.Exception(funcName, ex);
                // Open, deserialization and binder failures are all reported alike.
                result = -121;
            }
            finally
            {

                if (fs != null)
                {
                    // Closed in finally so the file handle is released on both success and
                    // failure.
                    fs.Close();
                    fs = null;
                }

            }

            return result;

        }

        /// <summary>
        ///文字列の取得
        /// </summary>
        /// <param name="lpAppName"></param>
        /// <param name="lpKeyName"></param>
        /// <param name="lpDefault"></param>
        /// <param name="lpReturnedString"></param>
        /// <param name="nSize"></param>
        /// <param name="lpFileName"></param>
        /// <returns></returns>
        public void GetPrivateProfileStringFnc(string lpAppName, string lpKeyName,
           string lpDefault, System.Text.StringBuilder lpReturnedString, int nSize,
           string lpFileName)
        {

            // The section, buffer size and file path parameters are not used. Only the key is
            // looked up in m_fileItem, and the default is returned when the key is absent.
            string valStr = lpDefault;

            if (m_fileItem.ContainsKey(lpKeyName))
            {
                valStr = m_fileItem[lpKeyName];
            }

            // Appends instead of replacing, which is why every caller passes a newly created
            // StringBuilder; reusing one would join two values together.
            lpReturnedString.Append(valStr);
        }

        /// <summary>
        /// 整数の取得
        /// </summary>
        /// <param name="lpAppName"></param>
        /// <param name="lpKeyName"></param>
        /// <param name="nDefault"></param>
        /// <param name="lpFileName"></param>
        /// <returns></returns>
        public int GetPrivateProfileIntFnc(string lpAppName, string lpKeyName, int nDefault, string lpFileName)
        {

            int valInt = nDefault;

            if (m_fileItem.ContainsKey(lpKeyName))
            {
                // If the key is present but its text is not an integer, TryParse sets valInt to 0,
                // so the result is 0 rather than nDefault. For example, "abc" gives 0, while a
                // missing key gives nDefault.
                int.TryParse(m_fileItem[lpKeyName], out valInt);
            }

            return valInt;

        }

        /// <summary>
        /// キキアイテムへの値設定
        /// </summary>
        /// <param name="readDataStr">入力値</param>
        /// <param name="item">キキアイテム</param>
        private void ParseItemDetail(string readDataStr, KikiItem item)
        {

            // The decoding is chosen by the first list that contains the key, tested in this
            // order: output format, ASCII, on/off, combo index, bit string, then plain text.
            // CreateReqItemDetail produces the matching text on write.
            if (Array.IndexOf(CreateKikiItemConf.DATA_OUT_FORMAT_CMD, item.KeyName) != -1)
            {
                // Separates the number from its unit using "mm" or "in". Element 0 becomes the
                // value and element 1 the unit, so the result must have at least two entries.
                string[] strValue = ViewComModel.SplitUnit(readDataStr, new string[] { "mm", "in" });

                item.Val = strValue[0];
                item.ValUnit = strValue[1];

            }
            else if (Array.IndexOf(CreateKikiItemConf.DATA_ASCII_CMD, item.KeyName) != -1)
            {

                item.Val = readDataStr;
                item.ValUnit = string.Empty;

                if (Array.IndexOf(CreateKikiItemConf.DATA_DATE_CMD, item.KeyName) != -1)
                {

                    // Dates are stored as year/month/day. Each part is looked up in its combo list
                    // and, when found, selects that entry in child 0, 1 or 2. Fewer than three
                    // parts throw, and ReadKikiInfo reports that as -121.
                    string[] strValue = item.Val.Split('/');

                    int num;
                    int pos = 0;

                    num = CreateKikiItemConf.DATA_COMBOX_YEAR_LSIT.IndexOf(strValue[pos]);
                    if (num != -1)
                    {
                        // A part not found in its list keeps the child's current selection.
                        item.KikiItemList[pos].SelectIndex = num;
                    }

                    pos++;
                    num = CreateKikiItemConf.DATA_COMBOX_MONTH_LSIT.IndexOf(strValue[pos]);
                    if (num != -1)
                    {
                        item.KikiItemList[pos].SelectIndex = num;
                    }

                    pos++;
                    num = CreateKikiItemConf.DATA_COMBOX_DAY_LSIT.IndexOf(strValue[pos]);
                    if (num != -1)
                    {
                        item.KikiItemList[pos].SelectIndex = num;
                    }
                }
                else
                {
                    item.Val = readDataStr;
                }

            }
            else if (Array.IndexOf(CreateKikiItemConf.DATA_ONOFF_CMD, item.KeyName) != -1)
            {

                // Inverse of the on/off encoding in CreateReqItemDetail. With two flags, "1" gives
                // [false, true] and "2" gives [true, false]. With three, "1" gives [false, false,
                // true], "2" gives [true, false, false] and "3" gives [false, true, false].
                // Anything else clears all flags.
                int listLen = item.BoolList.Count;

                if (readDataStr.Equals("1"))
                {
                    item.BoolList[0] = false;
                    if (listLen == 2)
                    {
                        item.BoolList[1] = true;
                    }
                    else if (listLen == 3)
                    {
                        item.BoolList[1] = false;
                        item.BoolList[2] = true;
                    }

                }
                else if (readDataStr.Equals("2"))
                {
                    item.BoolList[0] = true;
                    item.BoolList[1] = false;

                    if (listLen == 3)
                    {
                        item.BoolList[2] = false;
                    }
                }
                else if (readDataStr.Equals("3"))
                {
                    // Writes index 2, so "3" assumes three flags; on a two-flag item it throws,
                    // and the read ends with -121.
                    item.BoolList[0] = false;
                    item.BoolList[1] = true;
                    item.BoolList[2] = false;
                }
                else
                {
                    for (int i = 0; i < listLen; i++)
                    {
                        item.BoolList[i] = false;
                    }
                }

            }
            else if (CreateKikiItemConf.DATA_COMBOX_VALList.ContainsKey(item.KeyName))
            {
                //チェック値
                item.SelectIndex = int.Parse(readDataStr);
            }
            else if (Array.IndexOf(CreateKikiItemConf.DATA_BIT_CMD, item.KeyName) != -1)
            {

                // BitFlagNum holds the number of bits in each group. The string is read one
                // character per bit from left to right, and character n maps to child n across all
                // groups. Example: BitFlagNum {3, 2} with "10110" sets children 0 to 4 to true,
                // false, true, true, false. A string shorter than the total count throws in
                // Substring.
                int valLen = item.BitFlagNum.Length;
                int bitNum = 0;
                int bitCnt = 0;

                for (int setPos = 0; setPos < valLen; setPos++)
                {
                    bitNum = item.BitFlagNum[setPos];

                    for (int setPos2 = 0; setPos2 < bitNum; setPos2++)
                    {
                        KikiItem allSetKikiItem = item.KikiItemList[bitCnt];
                        string readVal = readDataStr.Substring(bitCnt++, 1);

                        // A child marked unused is set to false whatever its character is.
                        if (!allSetKikiItem.IsNotUse && readVal.Equals("1"))
                        {
                            allSetKikiItem.IsBool = true;
                        }
                        else
                        {
                            allSetKikiItem.IsBool = false;
                        }
                    }

                }
            }
            else
            {
                // Any other key keeps the raw text with no unit.
                item.Val = readDataStr;
                item.ValUnit = string.Empty;
            }

        }

        /// <summary>
        /// 値範囲チェック
        /// </summary>
        /// <param name="item"></param>
        /// <param name="chkStr"></param>
        /// <returns></returns>
        private bool Check(KikiItem item, string chkStr)
        {
            bool result = true;

            // Unsupported items are not validated, since their file value is not used.
            if (item.NotSupportCmd)
            {
                return true;
            }

            // On failure the item's key becomes Message, so the caller can name the setting that
            // was rejected.
            if (!this.m_checker.Check(item, chkStr, 1))
            {
                result = false;
                this.Message = item.KeyName;
            }

            return result;
        }

        /// <summary>
        /// 複合設定値チェック
        /// </summary>
        /// <returns></returns>
        private int MultiCheck()
        {
            int result = 0;

            // Checks combinations of the values already loaded into the file-side items; any
            // failure is reported under the CalibeDay key.
            if (!this.m_checker.MultiCheck())
            {
                result = -123;
                this.Message = "CalibeDay";
            }

            return result;
        }

        /// <summary>
        /// キキ情報書込
        /// </summary>
        /// <param name="filePath">書込み対象ファイル</param>
        /// <returns>0:成功、-120：ファイルアクセスエラー</returns>
        public int WriteKikiInfo(string filePath)
        {
            ComPortManage comPortManage = new ComPortManage();
            // The values written are the current file-side items of the group attached to the
            // current COM port.
            KikiGroup kikiGroup = comPortManage.GetKikiGroup(ViewComModel.ComPortName);

            //ファイル削除
            if (Microsoft.VisualBasic.FileIO.FileSystem.FileExists(filePath))
            {
                //コピー先のファイルが存在していたら、削除する
                Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(filePath);
            }

            // A new dictionary for each write. WritePrivateProfileString only adds to it, and
            // nothing reaches the disk until BinaryFileWrite at the end.
            this.m_fileItem = new Dictionary<string, string>();

            //言語保存
            if (WritePrivateProfileString(SEC_SETTING, KEY_LANG, CommonModule.m_strCulture, filePath) == 0)
            {
                return (-120);
            }

            // Stored as text so that ReadKikiInfo can restore the separator mode with
            // GetPrivateProfileIntFnc.
            string strValue = CommonModule.m_nReplaceDecimalSeparator.ToString();
            WritePrivateProfileString(SEC_SETTING, "ReplaceDecimalSeparator", strValue, filePath);

            //キキ内容保存
            foreach (string addKey in m_fileKeyList)
            {
                KikiGroupItem kikiItemGroup = kikiGroup.GetGroupKey(addKey);
                // Only the first item of the group is used for AutoOffTime; the other branches
                // reassign kikiItem.
                KikiItem kikiItem = kikiItemGroup.ItemList[0];

                string val = string.Empty;

                List<byte> valByteList = new List<byte>();

                //キー比較(自動OFF)
                if (kikiItemGroup.KeyName.Equals("AutoOffTime"))
                {

                    // An empty Val stores both the state key and AutoOffTimeVal as empty strings.
                    if(string.IsNullOrEmpty(kikiItem.Val))
                    {
                        //ファイルの値設定
                        if (WritePrivateProfileString(SEC_SETTING, kikiItem.KeyName, string.Empty, filePath) == 0)
                        {
                            return (-120);
                        }

                        //ファイルの値設定
                        if(WritePrivateProfileString(SEC_SETTING, "AutoOffTimeVal", string.Empty, filePath) == 0)
                        {
                            return (-120);
                        }
                    }
                    else
                    {
                        // Encodes the two flags as "2" when the first is set, "1" when only the
                        // second is set and "0" otherwise, which are the codes ReadKikiInfo
                        // decodes.
                        if (kikiItem.BoolList[0])
                        {
                            val = "2";
                        }
                        else if (kikiItem.BoolList[1])
                        {
                            val = "1";
                        }
                        else
                        {
                            val = "0";
                        }

                        //ファイルの値設定
                        if (WritePrivateProfileString(SEC_SETTING, kikiItem.KeyName, val, filePath) == 0)
                        {
                            return (-120);
                        }

                        val = kikiItem.Val;

                        //ファイルの値設定
                        if (WritePrivateProfileString(SEC_SETTING, "AutoOffTimeVal", val, filePath) == 0)
                        {
                            return (-120);
                        }

                    }                    

                    // The AutoOffTime group is fully written here. The generic branches below must
                    // not write it again, because a repeated key makes Dictionary.Add throw.
                    continue;
                }

                //キー比較(Iポート/Oポート)
                if (kikiItemGroup.LayoutName.Equals("UMuTextMuCombox"))
                {
                    kikiItem = kikiItemGroup.ItemList[0];

                    // Each channel child is stored under its own key.
                    int len = kikiItem.KikiItemList.Count;
                    for (int setPos = 0; setPos < len; setPos++)
                    {

                        val = string.Empty;

                        KikiItem childKikiItem = kikiItem.KikiItemList[setPos];
                        val = CreateReqItemDetail(childKikiItem);

                        //ファイルの値設定
                        if (WritePrivateProfileString(SEC_SETTING, childKikiItem.KeyName, val, filePath) == 0)
                        {
                            return (-120);
                        }
                    }
                }
                else
                {
                    // Every item of the group is stored under its own key.
                    int len = kikiItemGroup.ItemList.Count;
                    for (int setPos = 0; setPos < len; setPos++)
                    {
                        val = string.Empty;

                        kikiItem = kikiItemGroup.ItemList[setPos];

                        val = CreateReqItemDetail(kikiItem);

                        //ファイルの値設定
                        if (WritePrivateProfileString(SEC_SETTING, kikiItem.KeyName, val, filePath) == 0)
                        {
                            return (-120);
                        }

                    }

                }

            }

            //ファイル書込
            return(BinaryFileWrite(filePath));

        }

        /// <summary>
        /// 入力値からキキ記載用書式に変換
        /// </summary>
        /// <param name="item">キキアイテム名</param>
        /// <returns></returns>
        private string CreateReqItemDetail(KikiItem item)
        {

            string value = string.Empty;

            #region キー比較
            // Encodes an item as the text that ParseItemDetail decodes. A key found in several
            // lists takes the first branch that matches, tested in the order ASCII, on/off, output
            // format, combo index, bit string.
            if (Array.IndexOf(CreateKikiItemConf.DATA_ASCII_CMD, item.KeyName) != -1)
            {

                value = item.Val + item.ValUnit;

                //Normal型
                //キー比較(日付)
                if (Array.IndexOf(CreateKikiItemConf.DATA_DATE_CMD, item.KeyName) != -1)
                {
                    StringBuilder dateBuilder = new StringBuilder();
                    // For date keys, the joined text is replaced by the culture-formatted date
                    // built from the item.
                    value = ComFactory.ComDateTimeCulture.ConvertCultureStr(item);
                }


                if (item.KeyName.Equals("TotalMove"))
                {
                    // TotalMove is converted from the standard form to the culture format before
                    // its unit is appended.
                    value =  CommonModuleHelper.ConvertStanDardToCulturet(item.Val, item.KeyName) + item.ValUnit;
                }

            }
            else if (Array.IndexOf(CreateKikiItemConf.DATA_ONOFF_CMD, item.KeyName) != -1)
            {
                //OnOff型
                int len = item.BoolList.Count;

                // Two flags: the first set gives "2", else the second gives "1", else "0". Three
                // flags: the first gives "2", the second "3", the third "1" and none "0". Any
                // other flag count leaves the value empty.
                if (len == 2)
                {
                    if (item.BoolList[0])
                    {
                        value = "2";
                    }
                    else if (item.BoolList[1])
                    {
                        value = "1";
                    }
                    else
                    {
                        value = "0";
                    }
                }
                else if (len == 3)
                {
                    if (item.BoolList[0])
                    {
                        value = "2";
                    }
                    else if (item.BoolList[1])
                    {
                        value = "3";
                    }
                    else if (item.BoolList[2])
                    {
                        value = "1";
                    }
                    else
                    {
                        value = "0";
                    }
                }


            }
            else if (Array.IndexOf(CreateKikiItemConf.DATA_OUT_FORMAT_CMD, item.KeyName) != -1)
            {
                // The number is converted from the standard form into the culture format and
                // followed by the unit that ParseItemDetail splits off again.
                value = CommonModuleHelper.ConvertStanDardToCulturet(item.Val, item.KeyName) + item.ValUnit;
            }
            else if (CreateKikiItemConf.DATA_COMBOX_VALList.ContainsKey(item.KeyName))
            {
                // Stored as the numeric index that ParseItemDetail reads back with int.Parse.
                value = item.SelectIndex.ToString();
            }
            else if (Array.IndexOf(CreateKikiItemConf.DATA_BIT_CMD, item.KeyName) != -1)
            {

                // One character per child in order: '1' for a set flag that is not unused, '0'
                // otherwise. For example, BitFlagNum {3, 2} with flags true, false, true, true,
                // false gives "10110".
                int valLen = item.BitFlagNum.Length;
                StringBuilder sb = new StringBuilder();
                int bitNum = 0;
                int bitCnt = 0;

                for (int setPos = 0; setPos < valLen; setPos++)
                {
                    bitNum = item.BitFlagNum[setPos];

                    for (int setPos2 = 0; setPos2 < bitNum; setPos2++)
                    {
                        KikiItem allSetKikiItem = item.KikiItemList[bitCnt++];

                        if (!allSetKikiItem.IsNotUse && allSetKikiItem.IsBool)
                        {
                            sb.Append("1");
                        }
                        else
                        {
                            sb.Append("0");
                        }
                    }

                }

                value = sb.ToString();

            }
            else
            {
                value = item.Val + item.ValUnit;
            }


            #endregion

            return (value);
        }


        /// <summary>
        /// 書込み処理
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="filePath"></param>
        /// <returns>0：エラー</returns>
        private int WritePrivateProfileString(string section, string key, string value, string filePath)
        {

            // Never changed below, so this method returns 1 on every path that returns; a failure
            // surfaces as an exception from Add instead.
            int result = 1;

            // A null value becomes an empty string, so every stored value is a non-null string.
            if (string.IsNullOrEmpty(value))
            {
                value = string.Empty;
            }

            // Add throws ArgumentException if the key is already present. WriteKikiInfo does not
            // catch it, so each key may be written only once per file.
            this.m_fileItem.Add(key, value);

            return (result);

        }

        /// <summary>
        /// ファイル書き込み
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns>処理内容</returns>
        private int BinaryFileWrite(string fileName)
        {

            string funcName = "SetAplFileMng.BinaryFileWrite";

            BinaryFormatter bf = new BinaryFormatter();
            FileStream fs = null;
            int result = 0;

            try
            {

                // FileMode.Create replaces any existing file of this name.
                fs = new FileStream(fileName, System.IO.FileMode.Create);

                // Serializes the whole dictionary built by WriteKikiInfo; on the write path, only
                // this step can produce -120.
                bf.Serialize(fs, m_fileItem);

            }
            catch (System.Exception ex)
            {

                //エラーログ出力
                itpak.Solronix.ComLogger.Log.Exception(funcName, ex);
                // Any open or serialization failure is reported as the file access error.
                result = -120;
            }
            finally
            {

                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }

            }

            return result;

        }

    }
}
