namespace itpak.Solronix
{
    /// <summary>
    /// 共通定数
    /// </summary>
    public static class ComConstant
    {
        /// <summary>
        /// ガイダンス画面の表示モード (FormGuidance.SetMode)
        /// </summary>
        public enum SCR_MODE
        {
            eNormal = 0,    // 通常モード
            eSimple = 1,    // シンプルモード (簡単測定)
        }
    }
}
