/*
 * Debug helper that asks the device for its switch assignment table with command Q16 and renders
 * the reply as readable text. The reply is cut to 18 hex characters and split into nine byte
 * values. Each value is a row index into SW_KEY_LIST, whose description and key name are printed
 * for three switches in three press modes. An error reply is returned as is, and a reply that
 * cannot be parsed is returned with a "Format Err" prefix.
 */
using System.Linq;
using System.Text;
using itpak;

namespace itpak.Solronix
{
    public class DebugIDF
    {
        /// <summary>
        /// SWキー構成
        /// </summary>
        public static string[,] SW_KEY_LIST = new string[,] {
            {"----", "                                        "},
            {"SW_UNIT", "単位切替え"},
            {"SW_ZERO_SET", "INCゼロセット"},
            {"SW_RECALL", "プリセットリコール"},
            {"SW_HOLD", "表示値ホールド"},
            {"SW_DIR", "計数方向切替え"},
            {"SW_CENTER", "センタリング"},
            {"SW_SCALE", "目量切替え"},
            {"SW_POWER", "電源ON/OFF"},
            {"SW_ENTER", "確定"},
            {"SW_CANCEL", "キャンセル10"},
            {"SW_NEXT", "進む"},
            {"SW_BACK", "戻る"},
            {"SW_INC", "インクリメント"},
            {"SW_DEC", "デクリメント"},
            {"SW_EDIT", "置数モード"},
            {"SW_EDIT_STR", "機能設定モード移行"},
            {"SW_EDIT_END", "機能設定モード終了"},
            {"SW_COORD", "座標系切替え"},
            {"SW_PRESET", "プリセット値設定19"},
            {"SW_PEAK_MODE", "ピーク検出切替え"},
            {"SW_PEAK_STR", "ピーク検出開始"},
            {"SW_HOLD_STR", "表示値ホールド開始"},
            {"SW_HOLD_CANCEL", "表示値ホールド解除"},
            {"SW_ZERO_SET_STR", "INCゼロセット開始"},
            {"SW_ZERO_SET_CANCEL", "INCゼロセット解除"},
            {"SW_RECALL_STR", "プリセットリコール開始"},
            {"SW_RECALL_CANCEL", "プリセットリコール解除"},
            {"SW_CENTER_STR", "アナログセンタリング開始"},
            {"SW_PUSH", "SW押込み"},
            {"SW_SHORT", "SW短押し"},
            {"SW_LONG", "SW長押し"}
        };

        /// <summary>
        /// デバッグ用SWキーテーブル送信
        /// </summary>
        /// <returns>変換文字列</returns>
        public static string GetSwKeyTable()
        {
            string CMD_READ = "Q16";
            string CHK_CMD = string.Empty;

            try
            {
                // CommnadStrSend fills CHK_CMD with the reply. A reply starting with "91" is an
                // error code and is returned unchanged; the length check keeps Substring(0, 2)
                // from throwing on a one-character reply.
                SetApl.ViewModels.OneSetReadKikiInfoModel.CommnadStrSend(CMD_READ, out CHK_CMD);

                //エラーの場合は文字列を返却する
                if (1 < CHK_CMD.Length && CHK_CMD.Substring(0, 2) == "91")
                {
                    return CHK_CMD;
                }

                //解析に必要な文字列を抽出
                string tgtStr = CHK_CMD.Substring(7, 18);

                // Characters 7 to 24 of the reply hold nine two-digit hex codes, e.g. "01020A…"
                // gives 1, 2, 10, …; "1F" gives 31, the last of the 32 table rows.
                int[] swCode = new int[9];
                int index = 0;
                for (int i = 0; i < 9; ++i)
                {
                    string s = tgtStr.Substring(index, 2);
                    swCode[i] = int.Parse(s, System.Globalization.NumberStyles.HexNumber);
                    index += 2;
                }

                index = 0;

                StringBuilder sb = new StringBuilder();
                // The codes are grouped per switch: positions 0, 3 and 6 are the press assignments
                // of SW1 to SW3, 1, 4 and 7 the short presses, and 2, 5 and 8 the long presses.
                // The output is ordered by mode, not by switch.
                int tgtKeyIndex = 0;
                //押下情報
                tgtKeyIndex = swCode[0];
                // {0,-20} left-aligns the description in 20 columns; code 0 selects the "----"
                // row, whose description is blank.
                sb.Append(string.Format("SW1 押し    {0,-20}(   {1}   )", SW_KEY_LIST[tgtKeyIndex, 1], SW_KEY_LIST[tgtKeyIndex, 0]) + "\n");
                tgtKeyIndex = swCode[3];
                sb.Append(string.Format("SW2 押し    {0,-20}(   {1}   )", SW_KEY_LIST[tgtKeyIndex, 1], SW_KEY_LIST[tgtKeyIndex, 0]) + "\n");
                tgtKeyIndex = swCode[6];
                sb.Append(string.Format("SW3 押し    {0,-20}(   {1}   )", SW_KEY_LIST[tgtKeyIndex, 1], SW_KEY_LIST[tgtKeyIndex, 0]) + "\n");
                //短押下情報
                tgtKeyIndex = swCode[1];
                sb.Append(string.Format("SW1 短押下 {0,-20}(   {1}   )", SW_KEY_LIST[tgtKeyIndex, 1], SW_KEY_LIST[tgtKeyIndex, 0]) + "\n");
                tgtKeyIndex = swCode[4];
                sb.Append(string.Format("SW2 短押下 {0,-20}(   {1}   )", SW_KEY_LIST[tgtKeyIndex, 1], SW_KEY_LIST[tgtKeyIndex, 0]) + "\n");
                tgtKeyIndex = swCode[7];
                sb.Append(string.Format("SW3 短押下 {0,-20}(   {1}   )", SW_KEY_LIST[tgtKeyIndex, 1], SW_KEY_LIST[tgtKeyIndex, 0]) + "\n");
                //長押下情報
                tgtKeyIndex = swCode[2];
                sb.Append(string.Format("SW1 長押下 {0,-20}(   {1}   )", SW_KEY_LIST[tgtKeyIndex, 1], SW_KEY_LIST[tgtKeyIndex, 0]) + "\n");
                tgtKeyIndex = swCode[5];
                sb.Append(string.Format("SW2 長押下 {0,-20}(   {1}   )", SW_KEY_LIST[tgtKeyIndex, 1], SW_KEY_LIST[tgtKeyIndex, 0]) + "\n");
                tgtKeyIndex = swCode[8];
                sb.Append(string.Format("SW3 長押下 {0,-20}(   {1}   )", SW_KEY_LIST[tgtKeyIndex, 1], SW_KEY_LIST[tgtKeyIndex, 0]) + "\n");

                return sb.ToString();
            }
            catch
            {
                // A reply shorter than 25 characters, a non-hex digit or a code above 31 throws,
                // as does any exception from the send. The raw reply is then returned after the
                // prefix.
                return "Format Err --> " + CHK_CMD;
            }

        }
    }
}
