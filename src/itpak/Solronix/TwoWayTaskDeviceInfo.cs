using System.Collections.Generic;

namespace itpak.Solronix
{

    /// <summary>
    /// トランシーバー・デバイス情報クラス
    /// </summary>
    public class TwoWayTaskDeviceInfo
    {

        /// <summary>
        /// タスク名、ExceledowIDリスト
        /// </summary>
        public List<string> ExcelOrTaskNameList;

        /// <summary>
        /// デバイスリスト（通信確立で追加していく）
        /// </summary>
        public List<string> DevList = new List<string>();

        /// <summary>
        /// 各タスク単位の実行型式情報
        /// </summary>
        public List<PrepaeSetInfo> PrepareSetList = new List<PrepaeSetInfo>();
    }
}
