/*
 * Validates a value for one device item by its key name, plus a rule that spans several items.
 * Check runs the text through a fixed sequence of tests, each applied only when the item's KeyName
 * is listed in the matching private array, and returns false at the first failing test after
 * logging it. MultiCheck takes the group list for the current COM port and compares the three
 * values of the calibration-day group. TYPE_PAGE and TYPE_FILE tell Check where the value came
 * from: the file kind adds the select-list and checkbox tests, and the value is also passed to the
 * number test.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using itpak.Solronix;
using itpak.SetApl_WPF;
using System.Windows.Shell;
// from Unit define

namespace itpak.SetApl_Module
{
    public class KikiItemChecker
    {

        /// <summary>
        /// Pass one of these as chkType; inside Check only TYPE_FILE enables extra tests.
        /// </summary>
        public const int TYPE_PAGE = 0;
        public const int TYPE_FILE = 1;


        //=========================================================================================
        // 複数項目にまたがるチェック
        //=========================================================================================
        public bool MultiCheck()
        {
            var retFlg = true;
            KikiGroupItem chkGruoup = null;

            ComPortManage cpm = new ComPortManage();
            List<string> errList = new List<string>();

            // The group list is looked up by the port name held in ViewComModel, so the check sees
            // the values stored for that port.
            KikiGroup kg = cpm.GetKikiGroup(ViewComModel.ComPortName);

            //
            // View固有の処理
            //

            // 校正期限理想日-現在設定値-現在日-理想値
            chkGruoup = kg.GetGroupKey("CalibeDay");
            // The three values are taken by position from the first three items of the CalibeDay
            // group, so that group must keep them in the order ComChecker.IsDateBigSmall expects.
            if (!ComChecker.IsDateBigSmall(
                chkGruoup.ItemList[0].Val
                ,chkGruoup.ItemList[1].Val
                ,chkGruoup.ItemList[2].Val
                ,errList))
            {
                return false;
            }


            //
            // 共通の処理
            //
            return retFlg;
        }


        //
        // Param1 大きいと想定される値
        // Param2 小さいと想定される値
        // ret bool
        public bool IsBigSmallNumber(string bigNum,string smallNum)
        {
            // Passes straight through to ComChecker.IsBigSmallNumber with the same argument order.
            return ComChecker.IsBigSmallNumber(bigNum, smallNum);
        }


        //=========================================================================================
        // 共通
        // 数値，半角，m_lenCheck[String]について文字列長をチェック
        //=========================================================================================
        public bool Check(KikiItem item, string chkStr, int chkType)
        {
            var ret = true;
            string errLoc = "KikiItemChecker.Check()";

            // An item with NotSupportCmd set passes at once, whatever the text.
            if(item.NotSupportCmd)
            {
                return true;
            }

            // 半角チェック
            if (Array.IndexOf(m_halfCheck, item.KeyName) != -1
                && !ComChecker.IsHalf(chkStr))
            {
                ComLogger.Log.Debug(errLoc,string.Format("IsHalf error item = {0} val = {1}",item.KeyName,chkStr));
                return false;
            }

            // 文字数チェック
            if (Array.IndexOf(m_lenCheck, item.KeyName) != -1)
            {
                // The length limit is the first entry of CheckValList; an empty list or a
                // non-numeric entry throws instead of returning false.
                int maxLen = int.Parse(item.CheckValList[0]);
                if (!ComChecker.IsStrLen(chkStr, maxLen))
                {
                    ComLogger.Log.Debug(errLoc,string.Format("IsStrLen error item = {0} val = {1}",item.KeyName,chkStr));
                    return false;
                }
            }
            // 数値単位付きチェック
            if (Array.IndexOf(m_numberExtCheck, item.KeyName) != -1)
            {
                // 数値，論理チェック
                if (!ComChecker.IsNumberExt(chkStr, chkType))
                {
                    ComLogger.Log.Debug(errLoc, string.Format("IsNumberExt error item = {0} val = {1}", item.KeyName, chkStr));
                    return false;
                }
                // 数値を表示値から標準に変換
                chkStr = CommonModuleHelper.ConvertCulturetToStanDard(chkStr, item.KeyName, null);
            }

            // 単純数値チェック(値域厳しい)
            if (Array.IndexOf(m_numMinMaxCheck, item.KeyName) != -1)
            {
                // This runs after the conversion above, so for a key in both lists the range test
                // sees the standard form.
                if (!ComChecker.IsNumMaxMin(chkStr, item))
                {
                    ComLogger.Log.Debug(errLoc, string.Format("IsNumMax error item = {0} val = {1}", item.KeyName, chkStr));
                    return false;
                }
            }
            // 単位付きの値は不可
            if (Array.IndexOf(m_unitNoneCheck, item.KeyName) != -1)
            {
                if (ComChecker.IsUnit(chkStr))
                {
                    ComLogger.Log.Debug(errLoc, string.Format("IsUnit error item = {0} val = {1}", item.KeyName, chkStr));
                    return false;
                }
            }
            // 値が周期
            if (Array.IndexOf(m_periodCheck,item.KeyName) != -1)
            {
                // 単位を付言して検査を考慮
                var numberValue = chkStr + item.ValUnit;
                // The unit is appended before the period test; for example, a value "5" with
                // ValUnit "s" is tested as "5s".
                if (!ComChecker.IsPeriod(numberValue, item))
                {
                    ComLogger.Log.Debug(errLoc, string.Format("IsPeriod error item = {0} val = {1}", item.KeyName, numberValue));
                    return false;
                }
            }

            // データ出力書式
            if(Array.IndexOf(CreateKikiItemConf.DATA_OUT_FORMAT_CMD,item.KeyName) != -1
                && !ComChecker.IsStrDatoutput(chkStr))
            {
                ComLogger.Log.Debug(errLoc, string.Format("IsStrDatoutput error item = {0} val = {1}", item.KeyName, chkStr));
                return false;
            }

            // 日付　ありえない日付だと駄目
            if (Array.IndexOf(m_dateCheck, item.KeyName) != -1
                && !ComChecker.IsDate(chkStr))
            {
                ComLogger.Log.Debug(errLoc, string.Format("IsDate error item = {0} val = {1}", item.KeyName, chkStr));
                return false;
            }
            // ファイル固有
            if (chkType == TYPE_FILE)
            {
                // 選択リスト
                // ロジック(選択リストアイテム選択リストは存在しない場合はNG)
                if (Array.IndexOf(m_selectIndex, item.KeyName) != -1
                    && !ComChecker.IsSelectIndex(chkStr, item))
                {
                    ComLogger.Log.Debug(errLoc, string.Format("IsSelectIndex error item = {0} val = {1}", item.KeyName, chkStr));
                    return false;
                }
                // チェックボックス
                // ロジック(チェックボックスアイテム選択リストは存在しない場合はNG)
                if (Array.IndexOf(m_chkBox, item.KeyName) != -1
                    && !ComChecker.IsChkbox(chkStr, item))
                {
                    ComLogger.Log.Debug(errLoc, string.Format("IsChkbox error item = {0} val = {1}", item.KeyName, chkStr));
                    return false;
                }
            }

            // ret is not changed anywhere, so reaching this line means every test that applied has
            // passed.
            return ret;
        }
        /// <summary>
        /// Membership in these arrays is tested with Array.IndexOf, which uses exact string
        /// equality. A key listed in several arrays faces every matching test: for example,
        /// CalculattionA is checked as half-width, as a number with unit, as having no unit and as
        /// a period.
        /// </summary>
        private string[] m_lenCheck = new string[]
        {
            "UserMngNo"
        };

        private string[] m_dateCheck = new string[]
        {
            "CalibeLastDay","CalibePreDay" ,"CalibeNextDay",
            "CurDay",
        };

        private string[] m_datePastCheck = new string[]
        {
            // 過去
            "CalibeLastDay",
        };

        private string[] m_dateFutureCheck = new string[]
        {
            "CalibePreDay"  ,"CalibeNextDay",
        };

        private string[] m_numMinMaxCheck = new string[]
        {
            "Batery","AutoOffTimeVal",
            "PresetNo","TotalMove",
        };


        /// <summary>
        /// Keys listed here are number-checked and then converted to standard form, which affects
        /// every later test on them.
        /// </summary>
        private string[] m_numberExtCheck = new string[]
        {
            "DataOutDisp",      // データ出力書式
            "CurPointOutput",   // 測定ごとの出力
            "Preset1",
            "Preset2",
            "Preset3",          // プリセット設定
            "OriginOffSetVal",
            "MinDisp",
            "KousaP1Up","KousaP1Dn",
            "KousaP2Up","KousaP2Dn",
            "KousaP3Up","KousaP3Dn",
            "KousaPIncUp","KousaPIncDn",
            "CalculattionA",        //計測方法A
            "CalculattionB",        //計測方法B
            "CalculattionC",        //計測方法C
            "AnalogVarVal",         // アナログ出力時設定
        };

        private string[] m_unitNoneCheck = new string[]
        {
            "CalculattionA"
        };

        /// <summary>
        /// These keys are tested with their ValUnit appended to the value.
        /// </summary>
        private string[] m_periodCheck = new string[]
        {
            "CalculattionA" ,        //計測方法A
            "CalculattionB" ,        //計測方法B
            "CalculattionC",         //計測方法C
        };

        // 半角で入力してください．
        private string[] m_halfCheck = new string[]
        {
            "UserMngNo",            // 制御用-ユーザID
            "Preset1","Preset2","Preset3",    // プリセット
            "OriginOffSetVal",
            "MinDisp",
            // 公差
            "KousaP1Up","KousaP1Dn",
            "KousaP2Up","KousaP2Dn",
            "KousaP3Up","KousaP3Dn",
            "KousaPIncUp","KousaPIncDn",
            "CalculattionA",        //計測方法A
            "CalculattionB",        //計測方法B
            "CalculattionC",        //計測方法C
            "AnalogVarVal",
            "AutoOffTimeVal",       // 制御用　オートオフ時間
            // 読み取り専用
            "SerialNo",             // 本体固有NO
            "CodeNo",               // ゲージ認証キー
            "Model",      // モデル名
            "FwVersion",      // フェームウェアVER
            "CompanyName",

        };
           

        //=========================================================================================
        // ファイル固有
        //=========================================================================================
        // 選択リストを有するアイテム
        private string[] m_selectIndex = new string[]
        {
            //  ExprothSettingsView
            // 標準機能
            "DispUnit",             //　表示単位と測定方法
            "MeasureSys",           //　変化率単位設定
            "CountDirec",           // カウント方向
            "Kousa",                // 公差機能
            "Calculattion",         // 計算機能
            // システム設定
            "CalibeDayAlarmSet",  // 校正期限アラーム設定

            // ToleranceSettingsView
            "OriginOffSet",         // 原点オフセット設定
            "OffSet",               // オフセット機能
            "AnalogVar",            // アナログ出力設定
            "FastSample",           // 高速サンプリングモード
            "AutoOffTime",          // オートオフ機能
            // samplingView
            "DigimaticChg",         // サンプリング設定

            // SetControl
            "SwPlaceF1",            // スイッチ配置
            "SwPlaceF2",            // スイッチ配置
            "SwPlaceF3",            // スイッチ配置
            "DispHold",             // 数値表示ホールド
            "KeyLock",              // キー操作ロック機能
            "ParamLock",            // パラメータ変更ロック機能
            "ActModeM1",            // アクティブパターン設定(1)
            "ActModeM2",            // アクティブパターン設定(2)
        };

        /// <summary>
        /// Only checked for TYPE_FILE input, through ComChecker.IsChkbox.
        /// </summary>
        private string[] m_chkBox = new string[]
        {
            // 制御用
            "KeyLockItem",          // キー操作ロック機能
            "ParamLockItem",        // パラメータ変更ロック機能
        };
    }
}
