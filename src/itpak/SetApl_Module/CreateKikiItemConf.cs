/*
 * Builds, in code, the catalogue of device settings that the settings screens show and that the
 * device protocol reads and writes. Create assembles a list of groups. Each group is one screen
 * row with a layout name, and it holds items that carry display labels, radio flags, bit masks and
 * query and write codes, which are mostly two hex digits. While it builds the rows, Create also
 * sorts item keys into five command groups and collects per-key byte tables for the combo boxes.
 * It stores these in the static fields only while each field is still null. CreateKikiItem
 * rebuilds four of those items on their own and reads the static date lists, so Create must run
 * before it. The constants supply protocol codes, bit masks, and the key and layout strings used
 * by both methods.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace itpak.SetApl_Module
{
    /// <summary>
    /// Has only static members, so all of its state lives in the public static arrays, lists and
    /// dictionary below. Those fields are not readonly, and every caller in the process shares
    /// them.
    /// </summary>
    public class CreateKikiItemConf
    {
        #region 定数
        /// <summary>
        /// Two-character hex strings in the same form as the item codes. "9F", "AF" and "8F" equal
        /// the write codes for tolerance, key lock and operating mode in Create. Create uses H_9F
        /// and H_AF by name but writes "8F" out as a literal.
        /// </summary>
        public const string H_AF = "AF";
        public const string H_9F = "9F";
        public const string H_FF = "FF";
        public const string H_8F = "8F";
        public const string Q_INFO = "51";

        /// <summary>
        /// In ASCII, 0x50 is "P" and 0x53 is "S", so P_SET and S_SET are the hex-text forms of
        /// P_SET_STR and S_SET_STR. If one member of a pair changes, change the other to match.
        /// </summary>
        public const string P_SET = "50";
        public const string P_SET_STR = "P";
        public const string S_SET = "53";
        public const string S_SET_STR = "S";
        /// <summary>
        /// S_GET_STR has no hex-text partner in this class, unlike the two set letters above it.
        /// </summary>
        public const string S_GET_STR = "G";
        /// <summary>
        /// ACK, NACK and CR are the ASCII control codes 0x06, 0x15 and 0x0D, written as two hex
        /// digits in the same text form as the item codes.
        /// </summary>
        public const string ACK = "06";
        public const string NACK = "15";
        public const string CR = "0D";

        /// <summary>
        /// These masks split one byte into parts. DEC_POINT covers the low four bits, so it holds 0
        /// to 15, while UNIT_IN, UNIT_NONE and FUGO_MINUS are the single bits 0x10, 0x20 and 0x40
        /// and never overlap it. For example, 0x40 | 0x10 | 0x03 gives 0x53, and masking that with
        /// DEC_POINT gives back 3.
        /// </summary>
        public const Byte FUGO_MINUS = 0x40;
        public const Byte UNIT_IN = 0x10;
        public const Byte UNIT_NONE = 0x20;
        public const Byte DEC_POINT = 0x0F;

        // ステータスビット
        public const Byte ST_DIFF_NG = 0x08;
        /// <summary>
        /// With ST_DIFF_NG, the four status masks are 0x08, 0x04, 0x02 and 0x01, one bit each. A
        /// status byte can therefore carry any mix of them, and each is tested with a bitwise AND;
        /// 0x0B, for example, has 0x08, 0x02 and 0x01 set.
        /// </summary>
        public const Byte ST_CALB_AL = 0x04;
        public const Byte ST_DISP_ER = 0x02;
        public const Byte ST_POW_DW = 0x01;


        public const string UNIT_STR_IN = "in";
        public const string UNIT_STR_MM = "mm";
        public const string STR_PERCENT = "%";

        public const string STR_M = "m";

        /// <summary>
        /// SET_OFF, SET_ON and SET2_ON are the single bits 0x01, 0x02 and 0x04. Create puts SET_ON
        /// and SET_OFF into the power combo table, so changing either one changes the byte sent for
        /// power on or off.
        /// </summary>
        public const Byte SET2_ON = 0x04;
        public const Byte SET_ON = 0x02;
        public const byte SET_OFF = 0x01;

        #endregion
        /// <summary>
        /// Command groups hold keys in the order Create added them. They stay null until the first
        /// Create call, so anything that reads them earlier gets null.
        /// </summary>
        public static  string[] DATA_ASCII_CMD;
        public static  string[] DATA_DATE_CMD;
        public static  string[] DATA_ONOFF_CMD;
        public static  string[] DATA_BIT_CMD;
        public static  string[] DATA_OUT_FORMAT_CMD;

        /// <summary>
        /// Maps a combo item's key to its byte table, where index i holds the byte for NameList
        /// entry i. The first Create call stores the very dictionary it built, not a copy.
        /// </summary>
        public static Dictionary<string, Byte[]> DATA_COMBOX_VALList;

        /// <summary>
        /// These lists are public and mutable. A value added to one after Create has run reaches
        /// only combos built later, because each combo copies the list when it is created.
        /// </summary>
        public static List<string> DATA_COMBOX_YEAR_LSIT;
        public static List<string> DATA_COMBOX_MONTH_LSIT;
        public static List<string> DATA_COMBOX_DAY_LSIT;

        #region 共通

        public const string GROUP_PAGE = "GROUP_PAGE";

        /// <summary>
        /// A KEY_ string is an item's KeyName, its entry in the command groups and its key in the
        /// combo byte table. Two items given the same key cannot both have byte tables, because
        /// Dictionary.Add throws on a duplicate key.
        /// </summary>
        public const string KEY_COMPANY_NAME = "CompanyName";
        public const string KEY_SERIALNO = "SerialNo";
        public const string KEY_CODENO = "CodeNo";
        public const string KEY_MODEL = "Model";
        public const string KEY_BATERY = "Batery";
        public const string KEY_DATAOUTDISP = "DataOutDisp";
        public const string KEY_FWVERSION = "FwVersion";
        public const string KEY_CURPOINTOUTPUT = "CurPointOutput";
        public const string KEY_TOTALMOVE = "TotalMove";
        public const string KEY_CALIBEDAYALARM = "CalibeDayAlarm";
        public const string KEY_CALIBEDAY_ALARM_SET = "CalibeDayAlarmSet";
        public const string KEY_CALIBEDAY_ALARM_FORCE = "CalibeDayAlarmForce";

        public const string KEY_USERMNGNO = "UserMngNo";
        public const string KEY_MINDISP = "MinDisp";
        public const string KEY_CURDAY = "CurDay";
        public const string KEY_OFFSET = "OffSet";
        public const string KEY_DISPHOLD = "DispHold";
        public const string KEY_FASTSAMPLE = "FastSample";
        public const string KEY_ORIGINOFFSET = "OriginOffSet";
        public const string KEY_ORIGINOFFSETVAL = "OriginOffSetVal";
        public const string KEY_ANALOGVAR = "AnalogVar";
        public const string KEY_ANALOGVARVAL = "AnalogVarVal";
        public const string KEY_AUTOOFFTIME = "AutoOffTime";
        public const string KEY_AUTOOFFTIME_VAL = "AutoOffTimeVal";
        public const string KEY_CALCULATTION = "Calculattion";
        public const string KEY_CALCULATTION_A = "CalculattionA";
        public const string KEY_CALCULATTION_B = "CalculattionB";
        public const string KEY_CALCULATTION_C = "CalculattionC";

        /// <summary>
        /// Tolerance keys come in upper and lower pairs, and Create builds items only for the P1
        /// pair and the INC pair.
        /// </summary>
        public const string KEY_KOUSA = "Kousa";
        public const string KEY_KOUSAP1UP = "KousaP1Up";
        public const string KEY_KOUSAP1DN = "KousaP1Dn";
        public const string KEY_KOUSAP2UP = "KousaP2Up";
        public const string KEY_KOUSAP2DN = "KousaP2Dn";
        public const string KEY_KOUSAP3UP = "KousaP3Up";
        public const string KEY_KOUSAP3DN = "KousaP3Dn";
        public const string KEY_KOUSAPINCUP = "KousaPIncUp";
        public const string KEY_KOUSAPINCDN = "KousaPIncDn";
        public const string KEY_DISPUNIT = "DispUnit";
        public const string KEY_MEASURESYS = "MeasureSys";
        public const string KEY_COUNTDIREC = "CountDirec";
        public const string KEY_DIGIMATICCHG = "DigimaticChg";
        public const string KEY_SWPLACE = "SwPlace";
        public const string KEY_SWPLACEF1 = "SwPlaceF1";
        public const string KEY_SWPLACEF2 = "SwPlaceF2";
        public const string KEY_SWPLACEF3 = "SwPlaceF3";
        public const string KEY_ACTMODE = "ActMode";
        public const string KEY_ACTMODE1 = "ActModeM1";
        public const string KEY_ACTMODE2 = "ActModeM2";
        public const string KEY_PRESET = "Preset";
        public const string KEY_PRESETNO = "PresetNo";
        public const string KEY_PRESET1 = "Preset1";
        public const string KEY_PRESET2 = "Preset2";
        public const string KEY_PRESET3 = "Preset3";
        public const string KEY_CALIBEDAY = "CalibeDay";
        public const string KEY_CALIBELASTDAY = "CalibeLastDay";
        public const string KEY_CALIBENEXTDAY = "CalibeNextDay";
        public const string KEY_CALIBEPREDAY = "CalibePreDay";
        public const string KEY_KEYLOCK = "KeyLock";
        public const string KEY_KEYLOCKITEM = "KeyLockItem";
        public const string KEY_PARAMLOCK = "ParamLock";
        public const string KEY_PARAMLOCKITEM = "ParamLockItem";




        public const string KEY_DISPERROR = "DispError";
        public const string KEY_DISPERRORITEM = "DispErrorItem";

        /// <summary>
        /// Keys for the button rows. Their items carry a write code, and most carry no query code.
        /// </summary>
        public const string KEY_ORIGINPRESET = "OriginPreset";
        public const string KEY_ZEROSET = "ZeroSet";
        public const string KEY_PEEKRESET = "PeakReset";
        public const string KEY_FORCEERRDISP = "ForceErrDisp";
        public const string KEY_ERRCANCEL = "ErrCancel";
        public const string KEY_SETINIT = "SetInit";
        public const string KEY_EMPLOYMODESET = "EmployModeSet";
        public const string KEY_POWERCONTROL = "PowerControl";
        public const string KEY_SERIALCONMODE = "SerialConMode";
        public const string KEY_ANALOGVARCENTER = "AnalogVarCenter";

        /// <summary>
        /// Keys for the two groups that Create gives an empty LayoutName.
        /// </summary>
        public const string KEY_ITN_Z = "Z";
        public const string KEY_ITN_HIDMODE = "ItnHidMode";
        #endregion

        /// <summary>
        /// Each group in Create carries one of these layout names, and its items are built in the
        /// shape that name needs. For example, a UDATETCOMBOX item has year, month and day
        /// children, and a UKEYLOCK row has a radio followed by a bit item with BitFlagNum.
        /// </summary>
        public const string UKOUSA = "UKOUSA";
        public const string UCALIBE_TEXTCOMBOX = "UCalibeTextCombox";
        public const string UCOMBOBOX = "UComboBox";
        public const string UKEYLOCK = "UKeyLock";
        public const string UMUTEXT_MUCOMBOX = "UMuTextMuCombox";
        public const string UCOMBOBOX_MUTEXTBOX = "UComboBoxMuTextbox";
        public const string URADIO = "URadio";
        public const string URADIO_MUTEXTBOX = "URadioMuTextBox";
        public const string URADIO_TEXTBOX = "URadioTextBox";
        public const string UTEXTBLOCK = "UTextBlock";
        public const string UTEXTBOX = "UTextBox";
        public const string UCHECKBOX = "UCheckbox";
        public const string UDATETCOMBOX = "UDatetCombox";
        public const string UMUTEXTBLOCK = "UMuTextBlock";
        public const string UBUTTON = "UButton";
        public const string UCOMBOX_BUTTON = "UComboxButton";

        /// <summary>
        /// Builds the full settings catalogue in screen order and, on the first call only, fills
        /// the static command groupings and the combo-box byte table. Each group is one screen row;
        /// its items carry the device query code (InfoCode) and write code (SetCode). Across this
        /// table a write code is the query code with the top bit set, for example "17" gives "97"
        /// and "2C" gives "AC"; keep that pairing when adding an entry. Every call returns a new
        /// list, but the static arrays keep whatever the first call produced.
        /// </summary>
        public static List<KikiGroupItem> Create()
        {
            // Result list with one group per row, in the order the rows are added below; the
            // command groups can list the same keys in a different order.
            List<KikiGroupItem> kikiList = new List<KikiGroupItem>();

            // Both variables are reused for every row, but each row assigns a new instance before
            // it touches them, so a row never alters the previous row's objects.
            KikiGroupItem kikiGroupItem;
            KikiItem _KikiItem;

            // Keys are gathered here while the rows are built and reach the static arrays only on
            // the first call. One key can sit in more than one group, as KEY_CURDAY does in both
            // the ASCII and date groups.
            List<string> asciiCmdList = new List<string>();
            List<string> dateCmdList = new List<string>();
            List<string> onOffCmdList = new List<string>();
            List<string> bitCmdList = new List<string>();
            List<string> outFormatCmdList = new List<string>();

            // Dictionary.Add throws ArgumentException if the same key is added twice, so each
            // combo key can have only one byte table.
            Dictionary<string, Byte[]> comboxValList = new Dictionary<string, Byte[]>();


            // The date pick lists are built once and shared. Each date combo below takes its own
            // copy through ToList, so changing one combo's list never changes another or these
            // originals. CreateKikiItem also reads these lists, so Create must run before it or
            // its date item will fail on a null list.
            if (DATA_COMBOX_YEAR_LSIT == null)
            {
                DATA_COMBOX_YEAR_LSIT = new List<string>();
                // Index 0 is a blank entry meaning "not chosen"; the year list then holds 2020 to
                // 2099, so 81 entries in all.
                DATA_COMBOX_YEAR_LSIT.Add(string.Empty);
                // 2020 to 2099 inclusive is 80 years; with the blank at index 0, year 2020 is
                // index 1 and 2099 is index 80.
                for (int i = 2020; i <= 2099; i++)
                {
                    DATA_COMBOX_YEAR_LSIT.Add(i.ToString());
                }
            }
            if (DATA_COMBOX_MONTH_LSIT == null)
            {
                var list = new List<string>();
                // A blank first entry keeps month index equal to month number, so "Jan" is index 1
                // and "Dec" is index 12.
                list.Add("");
                list.Add("Jan");
                list.Add("Feb");
                list.Add("Mar");
                list.Add("Apr");
                list.Add("May");
                list.Add("Jun");
                list.Add("Jul");
                list.Add("Aug");
                list.Add("Sep");
                list.Add("Oct");
                list.Add("Nov");
                list.Add("Dec");

                DATA_COMBOX_MONTH_LSIT = list;
            }

            if (DATA_COMBOX_DAY_LSIT == null)
            {
                DATA_COMBOX_DAY_LSIT = new List<string>();
                // Blank at index 0, then two-digit days "01" to "31", so day index equals day
                // number; 32 entries in all.
                DATA_COMBOX_DAY_LSIT.Add("");
                for (int i = 1; i <= 31; i++)
                {
                    // The {0:D2} format pads to two digits, so 5 becomes "05" and 31 stays "31".
                    DATA_COMBOX_DAY_LSIT.Add(string.Format("{0:D2}", i));
                }
            }

            // Fixed readout rows like this one carry only a query code and no SetCode, so the
            // write-code pairing does not apply to them.
            kikiGroupItem = new KikiGroupItem() { Name = "社名", KeyName = KEY_COMPANY_NAME, LayoutName = UTEXTBLOCK };

            kikiGroupItem.ItemList.Add(new KikiItem() { Name = "社名", KeyName = KEY_COMPANY_NAME, InfoCode = "00" });
            kikiList.Add(kikiGroupItem);
            // The company name, serial number, code number and model keys all go to the ASCII
            // group.
            asciiCmdList.Add(KEY_COMPANY_NAME);
            //////////////////////////

            kikiGroupItem = new KikiGroupItem() { Name = "製品シリアル番号", KeyName = KEY_SERIALNO, LayoutName = UTEXTBLOCK };

            kikiGroupItem.ItemList.Add(new KikiItem() { Name = "製品シリアル番号", KeyName = KEY_SERIALNO, InfoCode = "01" });
            kikiList.Add(kikiGroupItem);
            asciiCmdList.Add(KEY_SERIALNO);
            ////////////////////////
            kikiGroupItem = new KikiGroupItem() { Name = "製品コード番号", KeyName = KEY_CODENO, LayoutName = UTEXTBLOCK };

            kikiGroupItem.ItemList.Add(new KikiItem() { Name = "製品コード番号", KeyName = KEY_CODENO, InfoCode = "02" });
            kikiList.Add(kikiGroupItem);
            asciiCmdList.Add(KEY_CODENO);
            ////////////////////////
            kikiGroupItem = new KikiGroupItem() { Name = "製品符号", KeyName = KEY_MODEL, LayoutName = UTEXTBLOCK };

            kikiGroupItem.ItemList.Add(new KikiItem() { Name = "製品符号", KeyName = KEY_MODEL, InfoCode = "3D" });
            kikiList.Add(kikiGroupItem);
            asciiCmdList.Add(KEY_MODEL);
            ////////////////////////
            kikiGroupItem = new KikiGroupItem() { Name = "電池残量", KeyName = KEY_BATERY, LayoutName = UTEXTBLOCK };

            // Two check values, "0" and "100", are attached to the battery reading.
            var ki = new KikiItem() { Name = "電池残量", KeyName = KEY_BATERY, InfoCode = "04" };
            ki.CheckValList.Add("0");
            ki.CheckValList.Add("100");
            kikiGroupItem.ItemList.Add(ki);
            // No command group receives the battery key, and the same holds for the alarm state
            // row further down.
            kikiList.Add(kikiGroupItem);
            ////////////////////////
            kikiGroupItem = new KikiGroupItem() { Name = "データ出力", KeyName = KEY_DATAOUTDISP, LayoutName = UTEXTBLOCK };

            kikiGroupItem.ItemList.Add(new KikiItem() { Name = "データ出力", KeyName = KEY_DATAOUTDISP, InfoCode = "0A" });
            kikiList.Add(kikiGroupItem);
            // The data output and current position readouts go to the output-format group rather
            // than the ASCII group.
            outFormatCmdList.Add(KEY_DATAOUTDISP);
            ////////////////////////
            kikiGroupItem = new KikiGroupItem() { Name = "F/Wバージョン", KeyName = KEY_FWVERSION, LayoutName = UTEXTBLOCK };

            kikiGroupItem.ItemList.Add(new KikiItem() { Name = "F/Wバージョン", KeyName = KEY_FWVERSION, InfoCode = "15" });
            kikiList.Add(kikiGroupItem);
            asciiCmdList.Add(KEY_FWVERSION);
            ////////////////////////
            kikiGroupItem = new KikiGroupItem() { Name = "現在位置データ出力", KeyName = KEY_CURPOINTOUTPUT, LayoutName = UTEXTBLOCK };

            kikiGroupItem.ItemList.Add(new KikiItem() { Name = "現在位置データ出力", KeyName = KEY_CURPOINTOUTPUT, InfoCode = "16" });
            kikiList.Add(kikiGroupItem);
            outFormatCmdList.Add(KEY_CURPOINTOUTPUT);
            ////////////////////////
            kikiGroupItem = new KikiGroupItem() { Name = "総移動距離", KeyName = KEY_TOTALMOVE, LayoutName = UTEXTBLOCK };

            // Two check values, "0" and "-1", are attached to the total distance reading.
            var k = new KikiItem() { Name = "総移動距離", KeyName = KEY_TOTALMOVE, InfoCode = "3A" };
            k.CheckValList.Add("0");
            k.CheckValList.Add("-1");
            kikiGroupItem.ItemList.Add(k);
            kikiList.Add(kikiGroupItem);
            asciiCmdList.Add(KEY_TOTALMOVE);
            ////////////////////////
            kikiGroupItem = new KikiGroupItem() { Name = "校正時期警告表示", KeyName = KEY_CALIBEDAYALARM, LayoutName = UTEXTBLOCK };

            // The three labels are indexed by the alarm state the device reports; their order must
            // match that state numbering.
            kikiGroupItem.ItemList.Add(new KikiItem() { Name = "校正時期警告表示", KeyName = KEY_CALIBEDAYALARM, InfoCode = "09", NameList = { "アラーム無し", "事前警告日", "校正日" } });
            kikiList.Add(kikiGroupItem);
            /////////////////////////
            kikiGroupItem = new KikiGroupItem() { Name = "ユーザ管理番号", KeyName = KEY_USERMNGNO, LayoutName = UTEXTBOX };

            // One check value, "10", is attached to the user number.
            k = new KikiItem() { Name = "ユーザ管理番号", KeyName = KEY_USERMNGNO, InfoCode = "03", SetCode = "83" };//ユーザ管理番号
            k.CheckValList.Add("10");
            kikiGroupItem.ItemList.Add(k);
            kikiList.Add(kikiGroupItem);
            asciiCmdList.Add(KEY_USERMNGNO);
            /////////////////////////
            kikiGroupItem = new KikiGroupItem() { Name = "最小表示量", KeyName = KEY_MINDISP, LayoutName = UTEXTBOX };

            // Minimum display is editable text with codes 1E and 9E (0x1E + 0x80 = 0x9E), and its
            // key goes to the output-format group.
            kikiGroupItem.ItemList.Add(new KikiItem() { Name = "最小表示量", KeyName = KEY_MINDISP, InfoCode = "1E", SetCode = "9E" }); //最小表示量
            kikiList.Add(kikiGroupItem);
            outFormatCmdList.Add(KEY_MINDISP);
            ////////////////////////
            kikiGroupItem = new KikiGroupItem() { Name = "現在日", KeyName = KEY_CURDAY, LayoutName = UDATETCOMBOX };
            // A date item holds three child combos in year, month, day order; code reading this
            // item relies on that order.
            _KikiItem = new KikiItem() { KeyName = KEY_CURDAY, Name = "現在日", InfoCode = "08", SetCode = "88" };
            _KikiItem.KikiItemList.Add(new KikiItem() { NameList = DATA_COMBOX_YEAR_LSIT.ToList() });
            _KikiItem.KikiItemList.Add(new KikiItem() { NameList = DATA_COMBOX_MONTH_LSIT.ToList() });
            _KikiItem.KikiItemList.Add(new KikiItem() { NameList = DATA_COMBOX_DAY_LSIT.ToList() });
            kikiGroupItem.ItemList.Add(_KikiItem);//現在日
            kikiList.Add(kikiGroupItem);
            // The current date key is in both the ASCII and date groups; the three calibration
            // dates below are handled the same way.
            asciiCmdList.Add(KEY_CURDAY);
            dateCmdList.Add(KEY_CURDAY);
            ////////////////////////////////////
            kikiGroupItem = new KikiGroupItem() { Name = "オフセット", KeyName = KEY_OFFSET, LayoutName = URADIO };

            // Radio items list two labels with two matching flags; NameList and BoolList must stay
            // the same length, and both flags start false so nothing is shown as selected before
            // the device is read.
            var kItem = new KikiItem() { Name = "オフセット", KeyName = KEY_OFFSET };
            kItem.NameList.Add("設定ON");
            kItem.NameList.Add("設定OFF");
            kItem.BoolList.Add(false);
            kItem.BoolList.Add(false);
            kItem.InfoCode = "17";
            kItem.SetCode = "97";
            kikiGroupItem.ItemList.Add(kItem);
            kikiList.Add(kikiGroupItem);
            // Each plain on/off radio key goes to the on/off group. The value items that sit
            // beside some of these radios go to the output-format group instead.
            onOffCmdList.Add(KEY_OFFSET);
            ////////////////////////
            kikiGroupItem = new KikiGroupItem() { Name = "表示ホールド", KeyName = KEY_DISPHOLD, LayoutName = URADIO };

            // This row has the same two-choice shape as offset but with plain ON/OFF labels; its
            // codes follow the top-bit rule, 0x34 + 0x80 = 0xB4.
            kItem = new KikiItem() { Name = "表示ホールド", KeyName = KEY_DISPHOLD };
            kItem.NameList.Add("ON");
            kItem.NameList.Add("OFF");
            kItem.BoolList.Add(false);
            kItem.BoolList.Add(false);
            kItem.InfoCode = "34";
            kItem.SetCode = "B4";
            kikiGroupItem.ItemList.Add(kItem);
            kikiList.Add(kikiGroupItem);
            onOffCmdList.Add(KEY_DISPHOLD);
            ////////////////////////
            kikiGroupItem = new KikiGroupItem() { Name = "高速サンプリング", KeyName = KEY_FASTSAMPLE, LayoutName = URADIO };

            // Only the wording of the second label differs from the rows around it; both flags
            // still start false, and the codes are 35 and B5.
            kItem = new KikiItem() { Name = "高速サンプリング", KeyName = KEY_FASTSAMPLE };
            kItem.NameList.Add("ON");
            kItem.NameList.Add("OFF(通常サンプリング設定)");
            kItem.BoolList.Add(false);
            kItem.BoolList.Add(false);
            kItem.InfoCode = "35";
            kItem.SetCode = "B5";
            kikiGroupItem.ItemList.Add(kItem);
            kikiList.Add(kikiGroupItem);
            onOffCmdList.Add(KEY_FASTSAMPLE);
            ////////////////////////
            kikiGroupItem = new KikiGroupItem() { Name = "校正時期警告機能", KeyName = KEY_CALIBEDAY_ALARM_SET, LayoutName = URADIO };

            // The calibration alarm switch uses 3B and BB. It is a separate row from the alarm
            // state readout at 09 and from the force-display row written with 89.
            kItem = new KikiItem() { Name = "校正時期警告機能", KeyName = KEY_CALIBEDAY_ALARM_SET };
            kItem.NameList.Add("ON");
            kItem.NameList.Add("OFF");
            kItem.BoolList.Add(false);
            kItem.BoolList.Add(false);
            kItem.InfoCode = "3B";
            kItem.SetCode = "BB";
            kikiGroupItem.ItemList.Add(kItem);
            kikiList.Add(kikiGroupItem);
            onOffCmdList.Add(KEY_CALIBEDAY_ALARM_SET);
            ////////////////////////
            kikiGroupItem = new KikiGroupItem() { Name = "オリジンオフセット", KeyName = KEY_ORIGINOFFSET, LayoutName = URADIO_TEXTBOX };


            // The on/off radio (18/98) is added to ItemList first and the value item (19/99)
            // second, so the radio is always item 0 of this group.
            kItem = new KikiItem() { Name = "オリジンオフセット", KeyName = KEY_ORIGINOFFSET };
            kItem.NameList.Add("設定ON");
            kItem.NameList.Add("設定OFF");
            kItem.BoolList.Add(false);
            kItem.BoolList.Add(false);
            kItem.InfoCode = "18";
            kItem.SetCode = "98";
            kikiGroupItem.ItemList.Add(kItem);

            // The value text box is a second item in the same group with its own query and write
            // codes, separate from the on/off item.
            var kItem1 = new KikiItem() { Name = "オリジンオフセット", KeyName = KEY_ORIGINOFFSETVAL, InfoCode = "19", SetCode = "99" };
            kikiGroupItem.ItemList.Add(kItem1);
            kikiList.Add(kikiGroupItem);
            // Keys are split by item: the switch goes to the on/off group and the value goes to
            // the output-format group.
            onOffCmdList.Add(KEY_ORIGINOFFSET);
            outFormatCmdList.Add(KEY_ORIGINOFFSETVAL);
            ////////////////////////
            kikiGroupItem = new KikiGroupItem() { Name = "アナログバー表示", KeyName = KEY_ANALOGVAR, LayoutName = URADIO_TEXTBOX };

            kItem = new KikiItem() { Name = "アナログバー表示", KeyName = KEY_ANALOGVAR };
            kItem.NameList.Add("設定ON");
            kItem.NameList.Add("設定OFF");
            kItem.BoolList.Add(false);
            kItem.BoolList.Add(false);
            kItem.InfoCode = "2C";
            kItem.SetCode = "AC";
            kikiGroupItem.ItemList.Add(kItem);
            // Analog bar repeats the origin offset pattern with consecutive codes: switch 2C/AC
            // and scale 2D/AD.
            kItem1 = new KikiItem() { Name = "アナログバー目量", KeyName = KEY_ANALOGVARVAL, InfoCode = "2D", SetCode = "AD" };
            kikiGroupItem.ItemList.Add(kItem1);
            kikiList.Add(kikiGroupItem);
            onOffCmdList.Add(KEY_ANALOGVAR);
            outFormatCmdList.Add(KEY_ANALOGVARVAL);
            ////////////////////////
            kikiGroupItem = new KikiGroupItem() { Name = "オートオフ時間", KeyName = KEY_AUTOOFFTIME, LayoutName = URADIO_TEXTBOX };

            // Auto-off packs both fields into one byte: BitFlag 0x80 is the on/off bit and the
            // child's 0x7F mask is the time. For example 0x85 reads as on with time 5. The check
            // values 0 and 127 match the largest number that fits in 7 bits.
            _KikiItem = new KikiItem() { Name = "オートオフ時間", KeyName = KEY_AUTOOFFTIME };
            _KikiItem.NameList.Add("設定ON");
            _KikiItem.NameList.Add("設定OFF");
            _KikiItem.BoolList.Add(false);
            _KikiItem.BoolList.Add(false);
            _KikiItem.InfoCode = "33";
            _KikiItem.SetCode = "B3";
            _KikiItem.BitFlag = 0x80;
            // The 0x7F mask keeps values 0 to 127, so 0x85 & 0x7F = 0x05. The child has no codes
            // of its own and travels in the parent's 33/B3 byte.
            var _kiAutoOffVal = new KikiItem() { Name = "オートオフ時間", KeyName = KEY_AUTOOFFTIME_VAL, BitFlag = 0x7F };
            _kiAutoOffVal.CheckValList.Add("0");
            _kiAutoOffVal.CheckValList.Add("127");
            _KikiItem.KikiItemList.Add(_kiAutoOffVal);
            // Unlike the other radio rows, the time here is a child in KikiItemList rather than a
            // second ItemList entry, and no key from this row is added to any command group.
            kikiGroupItem.ItemList.Add(_KikiItem);
            kikiList.Add(kikiGroupItem);
            ////////////////////////
            kikiGroupItem = new KikiGroupItem() { Name = "演算", KeyName = KEY_CALCULATTION, LayoutName = URADIO_MUTEXTBOX };
            // The calculation switch is 28/A8, and coefficient A follows at 29/A9. The switch key
            // goes to the on/off group and the coefficient key to the output-format group.
            kItem = new KikiItem() { Name = "演算", KeyName = KEY_CALCULATTION };
            kItem.NameList.Add("設定ON");
            kItem.NameList.Add("設定OFF");
            kItem.BoolList.Add(false);
            kItem.BoolList.Add(false);
            kItem.InfoCode = "28";
            kItem.SetCode = "A8";
            kikiGroupItem.ItemList.Add(kItem);

            kItem1 = new KikiItem() { Name = "演算係数A", KeyName = KEY_CALCULATTION_A, InfoCode = "29", SetCode = "A9" };
            kikiGroupItem.ItemList.Add(kItem1);
            kikiList.Add(kikiGroupItem);
            onOffCmdList.Add(KEY_CALCULATTION);
            outFormatCmdList.Add(KEY_CALCULATTION_A);
            ////////////////////////
            kikiGroupItem = new KikiGroupItem() { Name = "公差判定", KeyName = KEY_KOUSA, LayoutName = UKOUSA };
            // Tolerance has three radio choices, so it has three flags. The limits below each have
            // their own code pair: upper and lower for P1 and for INC.
            kItem = new KikiItem() { Name = "公差判定設定", KeyName = KEY_KOUSA };
            kItem.NameList.Add("設定ON(通常表示)");
            kItem.NameList.Add("設定ON(拡大表示)");
            kItem.NameList.Add("設定OFF");

            kItem.BoolList.Add(false);
            kItem.BoolList.Add(false);
            kItem.BoolList.Add(false);
            kItem.InfoCode = "1F";
            // H_9F holds "9F", the write form of query 1F.
            kItem.SetCode = H_9F;
            kikiGroupItem.ItemList.Add(kItem);

            //公差判定/////
            kItem1 = new KikiItem() { Name = "P1", KeyName = KEY_KOUSAP1UP, InfoCode = "20", SetCode = "A0" };
            kikiGroupItem.ItemList.Add(kItem1);
            kItem1 = new KikiItem() { Name = "P1", KeyName = KEY_KOUSAP1DN, InfoCode = "21", SetCode = "A1" };
            kikiGroupItem.ItemList.Add(kItem1);
            kItem1 = new KikiItem() { Name = "INC", KeyName = KEY_KOUSAPINCUP, InfoCode = "26", SetCode = "A6" };
            kikiGroupItem.ItemList.Add(kItem1);
            kItem1 = new KikiItem() { Name = "INC", KeyName = KEY_KOUSAPINCDN, InfoCode = "27", SetCode = "A7" };
            kikiGroupItem.ItemList.Add(kItem1);
            //////////////////

            kikiList.Add(kikiGroupItem);
            onOffCmdList.Add(KEY_KOUSA);
            // Every tolerance limit is listed in the output-format group so it is handled like the
            // other measured values.
            outFormatCmdList.Add(KEY_KOUSAP1UP);
            outFormatCmdList.Add(KEY_KOUSAP1DN);
            outFormatCmdList.Add(KEY_KOUSAPINCUP);
            outFormatCmdList.Add(KEY_KOUSAPINCDN);
            ////////////////////////
            kikiGroupItem = new KikiGroupItem() { Name = "表示単位", KeyName = KEY_DISPUNIT, LayoutName = UCOMBOBOX };
            kItem = new KikiItem() { Name = "表示単位", KeyName = KEY_DISPUNIT };
            // Combo NameLists start with a blank label so that index 0 means nothing is chosen.
            // Every byte table in Create has 0x00 at index 0 for that blank.
            kItem.NameList.Add("");
            kItem.NameList.Add("mm表示 ");
            kItem.NameList.Add("in表示");
            kItem.NameList.Add("無単位表示");
            // Unit uses codes 10 and 90; the byte written for the chosen label comes from the
            // table under KEY_DISPUNIT.
            kItem.InfoCode = "10";
            kItem.SetCode = "90";
            kikiGroupItem.ItemList.Add(kItem);
            kikiList.Add(kikiGroupItem);
            // Combo byte tables run parallel to NameList, including its blank entry at index 0.
            // Here "mm" at index 1 sends 0x00, "in" sends 0x01 and "no unit" sends 0x02. Adding a
            // label without adding a byte at the same index breaks that mapping.
            comboxValList.Add(KEY_DISPUNIT, new Byte[] { 0x00, 0x00, 0x01, 0x02 });//mm,インチ,無単位

            ////////////////////////
            kikiGroupItem = new KikiGroupItem() { Name = "測定系", KeyName = KEY_MEASURESYS, LayoutName = UCOMBOBOX };
            kItem = new KikiItem() { Name = "測定系", KeyName = KEY_MEASURESYS };
            kItem.NameList.Add("");
            kItem.NameList.Add("ABS座標系 ");
            kItem.NameList.Add("INC座標系");
            kItem.InfoCode = "1D";
            kItem.SetCode = "9D";
            kikiGroupItem.ItemList.Add(kItem);
            kikiList.Add(kikiGroupItem);
            // Index 0 (blank) maps to 0x00; ABS sends 0x01 and INC sends 0x02.
            comboxValList.Add(KEY_MEASURESYS, new Byte[] { 0x00, 0x01, 0x02 });
            ////////////////////////
            kikiGroupItem = new KikiGroupItem() { Name = "計数方向", KeyName = KEY_COUNTDIREC, LayoutName = UCOMBOBOX };
            // Measure system, count direction and Digimatic all repeat one shape: a blank, then
            // two choices that send 0x01 and 0x02.
            kItem = new KikiItem() { Name = "計数方向", KeyName = KEY_COUNTDIREC };
            kItem.NameList.Add("");
            kItem.NameList.Add("正ディレクション設定");
            kItem.NameList.Add("逆ディレクション設定");
            kItem.InfoCode = "2E";
            kItem.SetCode = "AE";
            kikiGroupItem.ItemList.Add(kItem);
            kikiList.Add(kikiGroupItem);
            comboxValList.Add(KEY_COUNTDIREC, new Byte[] { 0x00, 0x01, 0x02 });
            ////////////////////////
            kikiGroupItem = new KikiGroupItem() { Name = "デジマチック1/2 切替", KeyName = KEY_DIGIMATICCHG, LayoutName = UCOMBOBOX };
            kItem = new KikiItem() { Name = "デジマチック1/2 切替", KeyName = KEY_DIGIMATICCHG };
            kItem.NameList.Add("");
            kItem.NameList.Add("デジマチック設定");
            kItem.NameList.Add("デジマチック2設定");
            kItem.InfoCode = "36";
            kItem.SetCode = "B6";
            kikiGroupItem.ItemList.Add(kItem);
            kikiList.Add(kikiGroupItem);
            // Each combo group above holds a single item that carries both codes, and that item's
            // KeyName is also its byte-table key.
            comboxValList.Add(KEY_DIGIMATICCHG, new Byte[] { 0x00, 0x01, 0x02 });


            ////////////////////////MU_TEXT/COMBOX_ITEM
            ///////////

            kikiGroupItem = new KikiGroupItem() { Name = "スイッチ配置", KeyName = KEY_SWPLACE, LayoutName = UMUTEXT_MUCOMBOX };
            // One query and write code covers all three switch combos; each child keeps its own
            // key so each can look up its own byte table.
            _KikiItem = new KikiItem() { KeyName = KEY_SWPLACE, InfoCode = "11", SetCode = "91" };


            var _kiSw1 = new KikiItem() { Name = "F1", KeyName = KEY_SWPLACEF1 };
            _kiSw1.NameList.Add("");
            _kiSw1.NameList.Add("機能無し");
            _kiSw1.NameList.Add("in/mm 切替え");
            _kiSw1.NameList.Add("ディレクション切替え");
            _kiSw1.NameList.Add("アナログバー目量切替え");
            _kiSw1.NameList.Add("アナログバーセンタリング");
            _KikiItem.KikiItemList.Add(_kiSw1);

            var _kiSw2 = new KikiItem() { Name = "F2", KeyName = KEY_SWPLACEF2 };
            _kiSw2.NameList.Add("");
            _kiSw2.NameList.Add("機能無し");
            _kiSw2.NameList.Add("ゼロセット（INC 切替え）");
            _kiSw2.NameList.Add("プリセットリコール");
            _KikiItem.KikiItemList.Add(_kiSw2);
            // F1 and F3 share four function labels, but their first real choices differ: the unit
            // switch on F1 and DATA/HOLD on F3, both mapped to 0x01. The same byte therefore names
            // different functions on different switches.
            var _kiSw3 = new KikiItem() { Name = "F3", KeyName = KEY_SWPLACEF3 };
            _kiSw3.NameList.Add("");
            _kiSw3.NameList.Add("機能無し");
            _kiSw3.NameList.Add("DATA/HOLD ");
            _kiSw3.NameList.Add("ディレクション切替え");
            _kiSw3.NameList.Add("アナログバー目量切替え");
            _kiSw3.NameList.Add(" アナログバーセンタリング");
            _KikiItem.KikiItemList.Add(_kiSw3);
            // Only the parent goes into ItemList, and the three switches are reached through its
            // KikiItemList. No switch key is added to any command group.
            kikiGroupItem.ItemList.Add(_KikiItem);
            kikiList.Add(kikiGroupItem);
            // F1 and F3 have six entries and F2 has four. In each table the blank and "no
            // function" entries both give 0x00.
            comboxValList.Add(KEY_SWPLACEF1, new Byte[] { 0x00, 0x00, 0x01, 0x02, 0x03, 0x04 });
            comboxValList.Add(KEY_SWPLACEF2, new Byte[] { 0x00, 0x00, 0x01, 0x02 });
            comboxValList.Add(KEY_SWPLACEF3, new Byte[] { 0x00, 0x00, 0x01, 0x02, 0x03, 0x04 });

            ////////////////////////
            kikiGroupItem = new KikiGroupItem() { Name = "動作モード", KeyName = KEY_ACTMODE, LayoutName = UMUTEXT_MUCOMBOX };
            // Both combos share code 0F/8F. Serial mode uses the high nibble (0x10, 0x20) and
            // operating mode uses the low nibble (0x01 to 0x08), so their values never overlap
            // within one byte.
            _KikiItem = new KikiItem() { KeyName = KEY_ACTMODE, InfoCode = "0F", SetCode = "8F" };

            // Because the serial bytes sit in the high nibble and the mode bytes in the low
            // nibble, OR-ing one choice from each gives a single byte. For example, two-way mode
            // 0x20 | peak current-value mode 0x04 = 0x24.
            var _kiACT1 = new KikiItem() { Name = "シリアル通信モード", KeyName = KEY_ACTMODE1 };
            _kiACT1.NameList.Add("");
            _kiACT1.NameList.Add("データ出力モード");
            _kiACT1.NameList.Add("双方向通信モード");
            _KikiItem.KikiItemList.Add(_kiACT1);

            // Seven real choices follow the blank, giving eight labels to match the eight bytes in
            // the KEY_ACTMODE2 table.
            var _kiACT2 = new KikiItem() { Name = "動作モード", KeyName = KEY_ACTMODE2 };
            _kiACT2.NameList.Add("");
            _kiACT2.NameList.Add("通常測定モード");
            _kiACT2.NameList.Add("スイッチカスタムモード");
            _kiACT2.NameList.Add("ピークモード(現在値表示)");
            _kiACT2.NameList.Add("ピークモード(TIR)");
            _kiACT2.NameList.Add("ピークモード(Max)");
            _kiACT2.NameList.Add("ピークモード(Min)");
            _kiACT2.NameList.Add("設定モード");
            _KikiItem.KikiItemList.Add(_kiACT2);

            kikiGroupItem.ItemList.Add(_KikiItem);
            kikiList.Add(kikiGroupItem);
            comboxValList.Add(KEY_ACTMODE1, new Byte[] { 0x00, 0x10, 0x20 });
            // Operating mode bytes by index: normal 0x01, switch custom 0x02, peak current 0x04,
            // TIR 0x05, Max 0x06, Min 0x07, setting 0x08. 0x03 does not appear in this table.
            comboxValList.Add(KEY_ACTMODE2, new Byte[] { 0x00, 0x01, 0x02, 0x04, 0x05, 0x06, 0x07, 0x08 });

            ////////////////////////
            kikiGroupItem = new KikiGroupItem() { Name = "プリセット", KeyName = KEY_PRESET, LayoutName = UCOMBOBOX_MUTEXTBOX };
            // The preset number combo has no byte table; the check values "1" and "3" cover P1 to
            // P3. The number is grouped with the ASCII commands, while the preset value is grouped
            // with the output-format commands.
            var _kiPreset = new KikiItem() { Name = "プリセット番号", KeyName = KEY_PRESETNO };
            // The preset number item sits directly in ItemList with its own 1A/9A codes, and the
            // preset 1 value item at 0C/8C follows it.
            _kiPreset.NameList.Add("");
            _kiPreset.NameList.Add("P1 ");
            _kiPreset.NameList.Add("P2");
            _kiPreset.NameList.Add("P3");
            _kiPreset.InfoCode = "1A";
            _kiPreset.SetCode = "9A";
            _kiPreset.CheckValList.Add("1");
            _kiPreset.CheckValList.Add("3");
            kikiGroupItem.ItemList.Add(_kiPreset);
            // Preset 1 is the only preset value built here, with the same codes and label that
            // CreateKikiItem uses for KEY_PRESET1.
            var _kiPreset1 = new KikiItem() { Name = "プリセット 1 値", KeyName = KEY_PRESET1, InfoCode = "0C", SetCode = "8C" };
            kikiGroupItem.ItemList.Add(_kiPreset1);
            kikiList.Add(kikiGroupItem);
            asciiCmdList.Add(KEY_PRESETNO);
            outFormatCmdList.Add(KEY_PRESET1);
            ///////////////////////

            kikiGroupItem = new KikiGroupItem() { Name = "校正日", KeyName = KEY_CALIBEDAY, LayoutName = UCALIBE_TEXTCOMBOX };
            // The three calibration dates appear on screen in the order last, warning, next. The
            // command group lists below use the order last, next, warning.
            _KikiItem = new KikiItem() { KeyName = KEY_CALIBELASTDAY, Name = "前回校正日", InfoCode = "05", SetCode = "85" };
            // Each of the three calibration dates gets its own three combo copies, so editing the
            // year of one date leaves the other two unchanged.
            _KikiItem.KikiItemList.Add(new KikiItem() { NameList = DATA_COMBOX_YEAR_LSIT.ToList() });
            _KikiItem.KikiItemList.Add(new KikiItem() { NameList = DATA_COMBOX_MONTH_LSIT.ToList() });
            _KikiItem.KikiItemList.Add(new KikiItem() { NameList = DATA_COMBOX_DAY_LSIT.ToList() });
            kikiGroupItem.ItemList.Add(_KikiItem);
            // The warning date's codes 07/87 come after the next date's 06/86 in number, even
            // though the warning date is added to ItemList second.
            _KikiItem = new KikiItem() { KeyName = KEY_CALIBEPREDAY, Name = "事前警告日", InfoCode = "07", SetCode = "87" };
            _KikiItem.KikiItemList.Add(new KikiItem() { NameList = DATA_COMBOX_YEAR_LSIT.ToList() });
            _KikiItem.KikiItemList.Add(new KikiItem() { NameList = DATA_COMBOX_MONTH_LSIT.ToList() });
            _KikiItem.KikiItemList.Add(new KikiItem() { NameList = DATA_COMBOX_DAY_LSIT.ToList() });
            kikiGroupItem.ItemList.Add(_KikiItem);//事前警告日
            _KikiItem = new KikiItem() { KeyName = KEY_CALIBENEXTDAY, Name = "次回校正日", InfoCode = "06", SetCode = "86" };
            _KikiItem.KikiItemList.Add(new KikiItem() { NameList = DATA_COMBOX_YEAR_LSIT.ToList() });
            _KikiItem.KikiItemList.Add(new KikiItem() { NameList = DATA_COMBOX_MONTH_LSIT.ToList() });
            _KikiItem.KikiItemList.Add(new KikiItem() { NameList = DATA_COMBOX_DAY_LSIT.ToList() });
            kikiGroupItem.ItemList.Add(_KikiItem);//次回校正日

            kikiList.Add(kikiGroupItem);
            // Each calibration date key goes to both the ASCII and the date groups, as the current
            // date key does.
            asciiCmdList.Add(KEY_CALIBELASTDAY);//前回校正日
            asciiCmdList.Add(KEY_CALIBENEXTDAY);//次回校正日
            asciiCmdList.Add(KEY_CALIBEPREDAY);//事前警告日
            dateCmdList.Add(KEY_CALIBELASTDAY);
            dateCmdList.Add(KEY_CALIBENEXTDAY);
            dateCmdList.Add(KEY_CALIBEPREDAY);
            ////////////////////////
            kikiGroupItem = new KikiGroupItem() { Name = "キーロック", KeyName = KEY_KEYLOCK, LayoutName = UKEYLOCK };
            // The lock switch is 2F with H_AF as its write code. This radio is separate from the
            // bit item that follows, which uses 30/B0.
            kItem = new KikiItem() { Name = "キーロック", KeyName = KEY_KEYLOCK };
            kItem.NameList.Add("設定ON");
            kItem.NameList.Add("設定OFF");
            kItem.BoolList.Add(false);
            kItem.BoolList.Add(false);
            kItem.InfoCode = "2F";
            kItem.SetCode = H_AF;


            kikiGroupItem.ItemList.Add(kItem);

            // The bit item has two labels, for select all and clear all, and adds no flags to
            // BoolList. Each of its children names a single bit.
            var _kiKEYLOCK = new KikiItem() { KeyName = KEY_KEYLOCKITEM };
            _kiKEYLOCK.NameList.Add("全選択");
            _kiKEYLOCK.NameList.Add("全解除");
            // BitFlagNum gives the number of bit items in each byte: 8 + 5 + 0 = 13, matching the
            // 13 children below. BitFlag restarts at 0x01 for each new byte, so the ninth child
            // (peak mode) is bit 0x01 of the second byte. The counts must change together with the
            // children.
            _kiKEYLOCK.BitFlagNum = new int[] { 8, 5, 0 };
            _kiKEYLOCK.InfoCode = "30";
            _kiKEYLOCK.SetCode = "B0";
            _KikiItem = _kiKEYLOCK;
            // Bits 0x01 to 0x80 fill the first byte, the eight counted in BitFlagNum[0]; a first
            // byte of 0x03 means the first two children are set.
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "in/mm 切替え", BitFlag = 0x01 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "ゼロセット", BitFlag = 0x02 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "プリセットリコール（オリジンセット）", BitFlag = 0x04 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "表示値ホールド", BitFlag = 0x08 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "アナログバー目量切替え", BitFlag = 0x10 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "アナログバーセンタリング", BitFlag = 0x20 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "ABS/INC 切替え", BitFlag = 0x40 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "ディレクション切替え", BitFlag = 0x80 });
            // The second byte restarts at 0x01. Its five items use 0x01 to 0x10, matching
            // BitFlagNum[1] = 5, and BitFlagNum[2] = 0 leaves the third byte with no items.
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "ピークモード切替え", BitFlag = 0x01 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "プリセット値表示", BitFlag = 0x02 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "設定モード切替え", BitFlag = 0x04 });
            // These two bits are still counted in the byte layout but are flagged IsNotUse.
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "オフセット", BitFlag = 0x08, IsNotUse = true });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "倍読み", BitFlag = 0x10, IsNotUse = true });
            kikiGroupItem.ItemList.Add(_KikiItem);
            kikiList.Add(kikiGroupItem);
            // The lock switch goes to the on/off group and the bit item to the bit group, so this
            // one row spans two groups.
            onOffCmdList.Add(KEY_KEYLOCK);//ロック
            bitCmdList.Add(KEY_KEYLOCKITEM);
            ////////////////////////
            kikiGroupItem = new KikiGroupItem() { Name = "パラメータロック", KeyName = KEY_PARAMLOCK, LayoutName = UKEYLOCK };
            kItem = new KikiItem() { Name = "パラメータロック", KeyName = KEY_PARAMLOCK };
            kItem.NameList.Add("設定ON");
            kItem.NameList.Add("設定OFF");
            kItem.BoolList.Add(false);
            kItem.BoolList.Add(false);
            kItem.InfoCode = "31"; //ロック
            kItem.SetCode = "B1";
            kikiGroupItem.ItemList.Add(kItem);

            // _kiKEYLOCK now points to a new object, so the key lock bit item built above keeps
            // its own thirteen children.
            _kiKEYLOCK = new KikiItem() { KeyName = KEY_PARAMLOCKITEM };
            _kiKEYLOCK.NameList.Add("全選択");
            _kiKEYLOCK.NameList.Add("全解除");
            // 8 + 8 + 1 = 17 children, so the third byte carries only the calibration date lock
            // bit.
            _kiKEYLOCK.BitFlagNum = new int[] { 8, 8, 1 };
            _kiKEYLOCK.InfoCode = "32";
            _kiKEYLOCK.SetCode = "B2";
            _KikiItem = _kiKEYLOCK;
            // The first byte holds eight settings at 0x01 to 0x80, and from the ninth child on the
            // second byte repeats 0x01 to 0x80.
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "測定モード設定", BitFlag = 0x01 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "in/mm 設定", BitFlag = 0x02 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "ディレクション設定", BitFlag = 0x04 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "最小表示量設定", BitFlag = 0x08 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "公差判定機能設定", BitFlag = 0x10 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "演算機能設定", BitFlag = 0x20 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "アナログバー表示設定", BitFlag = 0x40 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "スイッチ機能設定", BitFlag = 0x80 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "ファンクションロック設定", BitFlag = 0x01 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "校正時期警告機能設定", BitFlag = 0x02 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "デジマチック出力方式設定", BitFlag = 0x04 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "オートオフ設定", BitFlag = 0x08 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "オールリセット", BitFlag = 0x10 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "プリセット値置数設定", BitFlag = 0x20 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "公差上下限値置数設定", BitFlag = 0x40 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "演算係数置数設定", BitFlag = 0x80 });
            // The seventeenth child is the only one in the third byte, at bit 0x01.
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "校正時期警告機能日付設定", BitFlag = 0x01 });
            kikiGroupItem.ItemList.Add(_KikiItem);
            kikiList.Add(kikiGroupItem);
            onOffCmdList.Add(KEY_PARAMLOCK);//ロック
            bitCmdList.Add(KEY_PARAMLOCKITEM);
            ////////////////////////
            kikiGroupItem = new KikiGroupItem() { Name = "表示エラー", KeyName = KEY_DISPERROR, LayoutName = UMUTEXTBLOCK };

            // The error row has only a bit item, with no radio and no select-all labels.
            _kiKEYLOCK = new KikiItem() { KeyName = KEY_DISPERRORITEM };
            // Read only: there is no SetCode. 8 + 8 + 4 = 20 error bits across three bytes; the
            // third byte uses bits 0x01 to 0x08.
            _kiKEYLOCK.BitFlagNum = new int[] { 8, 8, 4 };
            _kiKEYLOCK.InfoCode = "37";
            _KikiItem = _kiKEYLOCK;
            // Children 1 to 8 are bits 0x01 to 0x80 of the first byte, children 9 to 16 the same
            // bits of the second byte, and children 17 to 20 bits 0x01 to 0x08 of the third byte.
            // A third byte of 0x05 marks the seventeenth and nineteenth children.
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "電圧低下エラー（正常動作不能時）", BitFlag = 0x01 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "表示値オーバーフローエラー", BitFlag = 0x02 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "センサ汚染検出エラー", BitFlag = 0x04 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "内部接続エラー", BitFlag = 0x08 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "シリアル通信強制エラー", BitFlag = 0x10 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "フラッシュ書換え異常エラー", BitFlag = 0x20 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "フラッシュ保存データ異常エラー", BitFlag = 0x40 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "内部プログラム異常エラー", BitFlag = 0x80 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "公差値設定エラー", BitFlag = 0x01 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "演算係数設定エラー", BitFlag = 0x02 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "校正日設定エラー", BitFlag = 0x04 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "公差上限値オーバーフローエラー", BitFlag = 0x08 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "公差下限値オーバーフローエラー", BitFlag = 0x10 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "プリセット値オーバーフローエラー", BitFlag = 0x20 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "オートゲインエラー", BitFlag = 0x40 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "オートディレイエラー", BitFlag = 0x80 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "回路補正値エラー", BitFlag = 0x01 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "オーバースピードエラー", BitFlag = 0x02 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "信号強度エラー", BitFlag = 0x04 });
            _KikiItem.KikiItemList.Add(new KikiItem() { Name = "広範囲補正エラー", BitFlag = 0x08 });

            kikiGroupItem.ItemList.Add(_KikiItem);
            kikiList.Add(kikiGroupItem);

            // This key goes only to the bit group.
            bitCmdList.Add(KEY_DISPERRORITEM);
            ////////////////////////
            kikiGroupItem = new KikiGroupItem() { Name = "オリジンセット/プリセットリコール", KeyName = KEY_ORIGINPRESET, LayoutName = UBUTTON };
            // Button items send only a write code; SetControlFlg marks them as commands rather
            // than stored settings, and those with Val send that fixed value.
            kItem = new KikiItem() { Name = "オリジンセット/プリセットリコール", KeyName = KEY_ORIGINPRESET, BtnName = "設定", SetCode = "8B", SetControlFlg = true };
            // None of the button rows adds a key to a command group, except the in-house mode
            // button.
            kikiGroupItem.ItemList.Add(kItem);
            kikiList.Add(kikiGroupItem);

            kikiGroupItem = new KikiGroupItem() { Name = "ゼロセット", KeyName = KEY_ZEROSET, LayoutName = UBUTTON };
            kItem = new KikiItem() { Name = "ゼロセット", KeyName = KEY_ZEROSET, BtnName = "設定", SetCode = "8D", SetControlFlg = true };
            kikiGroupItem.ItemList.Add(kItem);
            kikiList.Add(kikiGroupItem);

            kikiGroupItem = new KikiGroupItem() { Name = "ピークリセット", KeyName = KEY_PEEKRESET, LayoutName = UBUTTON };
            kItem = new KikiItem() { Name = "ピークリセット", KeyName = KEY_PEEKRESET, BtnName = "設定", SetCode = "8E", SetControlFlg = true };
            kikiGroupItem.ItemList.Add(kItem);
            kikiList.Add(kikiGroupItem);

            kikiGroupItem = new KikiGroupItem() { Name = "強制エラー表示", KeyName = KEY_FORCEERRDISP, LayoutName = UBUTTON };
            // With its top bit cleared, B7 becomes 37, which is the query code of the error bit
            // item above.
            kItem = new KikiItem() { Name = "強制エラー表示", KeyName = KEY_FORCEERRDISP, BtnName = "設定", Val = "000010", SetCode = "B7", SetControlFlg = true };
            kikiGroupItem.ItemList.Add(kItem);
            kikiList.Add(kikiGroupItem);

            kikiGroupItem = new KikiGroupItem() { Name = "エラー解除", KeyName = KEY_ERRCANCEL, LayoutName = UBUTTON };
            // Neither B8 nor the B9 that follows has a matching query code, 38 or 39, anywhere in
            // this table.
            kItem = new KikiItem() { Name = "エラー解除", KeyName = KEY_ERRCANCEL, Val = "01", BtnName = "設定", SetCode = "B8", SetControlFlg = true };
            kikiGroupItem.ItemList.Add(kItem);
            kikiList.Add(kikiGroupItem);

            kikiGroupItem = new KikiGroupItem() { Name = "設定初期化", KeyName = KEY_SETINIT, LayoutName = UBUTTON };
            kItem = new KikiItem() { Name = "設定初期化", KeyName = KEY_SETINIT, Val = "", BtnName = "設定", SetCode = "B9", SetControlFlg = true };
            kikiGroupItem.ItemList.Add(kItem);
            kikiList.Add(kikiGroupItem);

            kikiGroupItem = new KikiGroupItem() { Name = "社内モード設定", KeyName = KEY_EMPLOYMODESET, LayoutName = UBUTTON };
            // This value is sent as it stands, and the item is grouped with the ASCII commands.
            kItem = new KikiItem() { Name = "社内モード設定", KeyName = KEY_EMPLOYMODESET, Val = "<EMPLOY_MODE_CODE>", BtnName = "設定", SetCode = "FE", SetControlFlg = true };
            kikiGroupItem.ItemList.Add(kItem);
            kikiList.Add(kikiGroupItem);
            asciiCmdList.Add(KEY_EMPLOYMODESET);

            kikiGroupItem = new KikiGroupItem() { Name = "アナログバーセンタリング", KeyName = KEY_ANALOGVARCENTER, LayoutName = UBUTTON };
            // BC is the last button. Its label is the same as the centring choice in the F1 and F3
            // switch combos, but it is a separate row with its own write code.
            kItem = new KikiItem() { Name = "アナログバーセンタリング", KeyName = KEY_ANALOGVARCENTER, BtnName = "設定", SetCode = "BC", SetControlFlg = true };
            kikiGroupItem.ItemList.Add(kItem);
            kikiList.Add(kikiGroupItem);
            /////////////////////////////MCOMBOX/BUTTON_ITEM
            kikiGroupItem = new KikiGroupItem() { Name = "電源 ON/OFF", KeyName = KEY_POWERCONTROL, LayoutName = UCOMBOX_BUTTON };
            // Power has both codes, 12 and 92, while the serial mode and alarm force rows below
            // have only a write code.
            kItem = new KikiItem() { Name = "電源 ON/OFF", KeyName = KEY_POWERCONTROL, BtnName = "設定", InfoCode = "12", SetCode = "92" };
            kItem.NameList.Add("");
            kItem.NameList.Add("電源ON");
            kItem.NameList.Add("電源OFF");
            kikiGroupItem.ItemList.Add(kItem);
            // Power uses the SET_ON (0x02) and SET_OFF (0x01) constants at indexes 1 and 2 behind
            // the blank entry.
            comboxValList.Add(KEY_POWERCONTROL, new Byte[] { 0x00, SET_ON, SET_OFF });
            kikiList.Add(kikiGroupItem);

            kikiGroupItem = new KikiGroupItem() { Name = "シリアル通信モード", KeyName = KEY_SERIALCONMODE, LayoutName = UCOMBOX_BUTTON };
            // This row has the same two labels as the serial combo in the operating mode row, but
            // it is written through 93 with bytes 0x01 and 0x02 rather than through 8F with 0x10
            // and 0x20. The two byte tables are therefore not interchangeable.
            kItem = new KikiItem() { Name = "シリアル通信モード", KeyName = KEY_SERIALCONMODE, BtnName = "設定", SetCode = "93" };
            kItem.NameList.Add("");
            kItem.NameList.Add("データ出力モード ");
            kItem.NameList.Add("双方向通信モード");
            kikiGroupItem.ItemList.Add(kItem);
            // 01 and 02 are decimal literals here, equal to 0x01 and 0x02.
            comboxValList.Add(KEY_SERIALCONMODE, new Byte[] { 0x00, 01, 02 });
            kikiList.Add(kikiGroupItem);

            kikiGroupItem = new KikiGroupItem() { Name = "校正時期警告強制表示", KeyName = KEY_CALIBEDAY_ALARM_FORCE, LayoutName = UCOMBOX_BUTTON };
            // With its top bit cleared, write code 89 becomes 09, the query code of the alarm
            // state readout near the top, so one row writes this pair and another row reads it.
            kItem = new KikiItem() { Name = "校正時期警告強制表示", KeyName = KEY_CALIBEDAY_ALARM_FORCE, BtnName = "設定", SetCode = "89" };
            
            kItem.NameList.Add("");
            kItem.NameList.Add("表示解除 ");
            kItem.NameList.Add("強制表示");
            kikiGroupItem.ItemList.Add(kItem);
            comboxValList.Add(KEY_CALIBEDAY_ALARM_FORCE, new Byte[] { 0x00, 01, 02 });
            kikiList.Add(kikiGroupItem);
            /////////////////////////説明だけの　未使用
            kikiGroupItem = new KikiGroupItem() { Name = "Zコマンド", KeyName = KEY_ITN_Z, LayoutName = "" };
            // An empty LayoutName marks groups that get no screen layout. "Z" is kept as written
            // and is flagged ItnOnly.
            _KikiItem = new KikiItem() { Name = "Zコマンド", KeyName = KEY_ITN_Z, InfoCode = "Z", ItnOnly = true };
            kikiGroupItem.ItemList.Add(_KikiItem);
            kikiList.Add(kikiGroupItem);
            // These groups get no screen layout, but their keys are still added to the ASCII
            // group.
            asciiCmdList.Add(KEY_ITN_Z);

            kikiGroupItem = new KikiGroupItem() { Name = "HID スキャンモード", KeyName = KEY_ITN_HIDMODE, LayoutName = "" };
            // The HID mode item carries neither a query code nor a write code.
            _KikiItem = new KikiItem() { Name = "HID スキャンモード", KeyName = KEY_ITN_HIDMODE };
            kikiGroupItem.ItemList.Add(_KikiItem);
            kikiList.Add(kikiGroupItem);
            asciiCmdList.Add(KEY_ITN_HIDMODE);

            // The guards fill each group array only once; later calls leave existing arrays in
            // place even if the table above has changed.
            if (DATA_ASCII_CMD == null)
            {
                // ToArray copies the local list into a new array, and the local lists are dropped
                // once Create returns.
                DATA_ASCII_CMD = asciiCmdList.ToArray();
            }
            if (DATA_DATE_CMD == null)
            {
                DATA_DATE_CMD = dateCmdList.ToArray();
            }
            if (DATA_ONOFF_CMD == null)
            {
                DATA_ONOFF_CMD = onOffCmdList.ToArray();
            }
            if (DATA_BIT_CMD == null)
            {
                DATA_BIT_CMD = bitCmdList.ToArray();
            }
            if (DATA_OUT_FORMAT_CMD == null)
            {
                DATA_OUT_FORMAT_CMD = outFormatCmdList.ToArray();

            }
            if (DATA_COMBOX_VALList == null)
            {
                // The dictionary itself is stored here, not a copy. On later calls the newly built
                // comboxValList is dropped and the first call's tables stay in place.
                DATA_COMBOX_VALList = comboxValList;
            }
            // The returned groups and items are new objects on every call, so two callers never
            // share item state such as the BoolList flags.
            return kikiList;
        }

        /// <summary>
        /// Builds a single item for the four keys handled here. Any other key returns null, and a
        /// null key throws. Codes and labels copy those in Create and must be kept the same.
        /// </summary>
        public static KikiItem CreateKikiItem(string key)
        {
            // string.Equals(string) compares ordinally and is case-sensitive, so a key such as
            // "preset1" does not match KEY_PRESET1.
            KikiItem kItem = null;
            if (key.Equals(KEY_PRESET1))
            {
                // This item has the same fields as the preset 1 value item that Create adds to the
                // preset group.
                kItem = new KikiItem() { Name = "プリセット 1 値", KeyName = KEY_PRESET1, InfoCode = "0C", SetCode = "8C" };
            }
            else if (key.Equals(KEY_KOUSAP1UP))
            {
                kItem = new KikiItem() { Name = "P1", KeyName = KEY_KOUSAP1UP, InfoCode = "20", SetCode = "A0" };
            }
            else if (key.Equals(KEY_CURDAY))
            {
                kItem = new KikiItem() { KeyName = KEY_CURDAY, Name = "現在日", InfoCode = "08", SetCode = "88" };
                // If Create has never run, these static lists are null and ToList throws
                // ArgumentNullException.
                kItem.KikiItemList.Add(new KikiItem() { NameList = DATA_COMBOX_YEAR_LSIT.ToList() });
                kItem.KikiItemList.Add(new KikiItem() { NameList = DATA_COMBOX_MONTH_LSIT.ToList() });
                kItem.KikiItemList.Add(new KikiItem() { NameList = DATA_COMBOX_DAY_LSIT.ToList() });

            }
            else if (key.Equals(KEY_CALIBEDAYALARM))
            {
                // The labels are in the same order as in Create's alarm readout, but this item is
                // returned on its own, without a group or layout.
                kItem = new KikiItem() { Name = "校正時期警告表示", KeyName = KEY_CALIBEDAYALARM, InfoCode = "09", NameList = { "アラーム無し", "事前警告日", "校正日" } };

            }
            return kItem;
        }
    }
}
