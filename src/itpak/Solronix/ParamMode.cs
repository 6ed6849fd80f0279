namespace itpak.Solronix
{
    /// <summary>
    /// 簡単測定のパラメータ配列のインデックス (the 14 values KikiIfoListWinModel passes to
    /// FormMainHelper.ExecuteSimpleMode)
    /// </summary>
    public enum ParamMode
    {
        PT_ENBL = 0,        // プリセット有無
        PT_VAL = 1,         // プリセット値
        KS_ENBL = 2,        // 公差有無
        KS_UP = 3,          // 上限値
        KS_DN = 4,          // 下限値
        SASX_SASU = 5,      // 単位
        DEV_TYPE = 6,       // 機器タイプ
        U_CH = 7,           // 通信チャンネル
        U_T_DEV_ID = 8,     // 通信ユニットID
        U_T_DRV = 9,        // 動作モード
        KI_SERIAL = 10,     // シリアル番号
        KI_CODE = 11,       // 品番
        KI_MODEL = 12,      // 機種名
        KI_USER_MNG = 13,   // No
    }
}
