/*
 * Defines the shared return codes of the communication layer and turns them into text. Zero and
 * the 200-range values mean success or flow states, and 998/999 mean no output or retry later. -1
 * to -9 stand for the device receive errors 911 to 919 by their last digit, and larger negative
 * values are port, transfer, file and input errors. GetMessage builds a single-line message from
 * resource strings for showing to the user. GetItemMessage yields the short code placed in
 * telegram results, falling back to 919.
 */
using System.Text.RegularExpressions;

namespace itpak.Solronix
{
    /// <summary>
    /// 共通処理のリターンコード定義
    /// </summary>
    public class ComStatusCode
    {
        public const int TYPE_DIALOG = 0;     // メッセージ出力区分：ダイアログ
        public const int TYPE_STATUS_BAR = 1; // メッセージ出力区分：ステータスバー

        public const int RET_OK = 0;      // 処理成功
        public const int RET_RUNNING = 200;     // 処理成功 メッセージ処理中
        public const int RET_CANCEL = 201;     // 処理成功 メッセージキャンセル
        public const int RET_DATA_RECVED = 202;     // 処理成功 データ受信済
        public const int RET_BLANK = 998;     // 処理成功 出力なし
        public const int RET_SKIP = 999;     // 次回実行
        public const int RET_ERR = -999;     // 予期せぬエラー
        //900番台：装置判断可能な受信データエラー
        public const int RET_911 = -1;     // 受信データエラー 911
        public const int RET_912 = -2;     // 受信データエラー 912
        public const int RET_913 = -3;     // 受信データエラー 913
        public const int RET_914 = -4;     // 受信データエラー 914
        public const int RET_918 = -8;     // 受信データエラー 918
        public const int RET_919 = -9;     // 受信データエラー 919

        public const int RET_ERR_OPEN = -10;   // ポートオープンエラー
        public const int RET_ERR_OPEN_NIN = -11;   // ポートオープンエラー
        public const int RET_ERR_OPEN_OTH = -12;   // ポートオープンエラー
        public const int RET_ERR_SEND = -100;  // 送信エラー
        public const int RET_ERR_RECV = -101;  // 受信エラー
        public const int RET_ERR_RETRY = -102;  // リトライオーバー
        public const int RET_ERR_RECVED_NG = -110;  // 受信エラー
        public const int RET_ERR_RECVED_NACK = -111;  // 受信エラー(NACK)
        public const int RET_ERR_RECVED_CHECKSUM = -112;  // 受信エラー(チェックサム)
        public const int RET_ERR_RECVED_FORMAT = -113;  // 受信エラー(電文フォーマット)
        public const int RET_ERR_SAVE_FILE = -120;  // ファイル保存エラー
        public const int RET_ERR_READ_FILE = -121;  // ファイル読込みエラー
        public const int RET_ERR_INTPUT = -122;  // 入力エラー
        public const int RET_ERR_FORMAT = -123;  // 入力エラー
        public const int RET_ERR_SETTING = -124;  // 設定エラー
        public const int RET_ERR_WRITE_MEASURE_LOG = -125;  // 設定エラー(測定ログ書き込みエラー)

        /// <summary>
        /// Text returned by GetItemMessage for RET_ERR_RECVED_NACK in place of a 91x code.
        /// </summary>
        public const string RET_STR_NACK = "NACK";

        /// <summary>
        /// エラーメッセージ取得
        /// </summary>
        /// <param name="retcode">エラーコード</param>
        /// <param name="strList">引数</param>
        /// <param name="type">エラー出力区分</param>
        /// <returns>エラーメッセージ</returns>
        public static string GetMessage(int retcode, string[] strList, int type)
        {
            string retMessage;
            // strList supplies format arguments only to the resource strings passed to
            // string.Format; for the other codes it is ignored.
            switch (retcode)
            {
                case RET_OK:
                    retMessage = string.Format(ResourceModule.gMes000, strList);
                    break;

                case RET_RUNNING:
                    retMessage = string.Format(ResourceModule.gMes200, strList);
                    break;
                case RET_CANCEL:
                    retMessage = string.Format(ResourceModule.gMes201, strList);
                    break;
                case RET_DATA_RECVED:
                    retMessage = string.Format(ResourceModule.gMes202, strList);
                    break;

                case RET_BLANK:
                // Both codes mean nothing should be shown, so the message is empty.
                case RET_SKIP:
                    retMessage = string.Empty;
                    break;

                // Literal values of RET_919 to RET_911; e.g. -2 gives "91" + (−2 × −1) = "912",
                // which is formatted into gMes900.
                case -9:
                case -8:
                case -4:
                case -3:
                case -2:
                case -1:
                    retMessage = string.Format(ResourceModule.gMes900, "91" + (retcode * -1).ToString());
                    break;

                case RET_ERR_SEND:
                    // Used as is, without string.Format, so strList has no effect for this and the
                    // other plain resource cases.
                    retMessage = ResourceModule.gMes100;
                    break;
                case RET_ERR_RECV:
                    retMessage = ResourceModule.gMes101;
                    break;


                case RET_ERR_RECVED_NG:
                    retMessage = string.Format(ResourceModule.gMes110, strList);
                    break;
                case RET_ERR_RECVED_NACK:
                    retMessage = ResourceModule.gMes111;
                    break;
                case RET_ERR_RECVED_FORMAT:
                    retMessage = ResourceModule.gMes113;
                    break;


                case RET_ERR_SAVE_FILE:
                    retMessage = ResourceModule.gMes120;
                    break;
                case RET_ERR_READ_FILE:
                    retMessage = ResourceModule.gMes121;
                    break;
                case RET_ERR_INTPUT:
                    retMessage = ResourceModule.gMes122;
                    break;
                case RET_ERR_FORMAT:
                    retMessage = string.Format(ResourceModule.gMes123, strList);
                    break;

                default:
                    // Codes without a resource string, such as RET_ERR or the port open errors,
                    // are shown as their number, e.g. -10 becomes "-10".
                    retMessage = retcode.ToString();
                    break;
            }
            // Every carriage return or line feed becomes a space, so a multi-line resource string
            // comes out on one line.
            retMessage = Regex.Replace(retMessage, @"[\r\n]", " ");
            return retMessage;
        }

        /// <summary>
        /// エラーコード－エラー番号（電文）変換
        /// </summary>
        /// <param name="retcode">エラーコード</param>
        /// <returns>エラー番号（電文）</returns>
        public static string GetItemMessage(int retcode)
        {
            string itemMessage;
            // Transfer, format, NG and any unlisted error collapse to "919"; only NACK and the six
            // 91x codes get their own result.
            switch (retcode)
            {
                case RET_ERR_SEND:
                case RET_ERR_RECV:
                case RET_ERR_RECVED_FORMAT:
                case RET_ERR_RECVED_NG:
                    itemMessage = "919";
                    break;
                case RET_ERR_RECVED_NACK:
                    itemMessage = RET_STR_NACK;
                    break;
                case RET_919:
                case RET_918:
                case RET_914:
                case RET_913:
                case RET_912:
                case RET_911:
                    // E.g. retcode -8 gives −1 × −8 = 8, so the result is "918".
                    itemMessage = "91" + (-1 * retcode).ToString();
                    break;
                default:
                    itemMessage = "919";
                    break;
            }
            return itemMessage;
        }
    }
}
