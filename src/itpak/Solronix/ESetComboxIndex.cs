namespace itpak.Solronix
{
    /// <summary>
    /// 設定項目コンボボックスの選択インデックス
    /// </summary>
    public enum ESetComboxIndex
    {
        // PowerControl: index 0 is the blank entry, 1 "電源ON" (byte 0x02, the power stays on
        // because power management is off), 2 "電源OFF" (byte 0x01)
        PowerManagementOff = 1,
    }
}
