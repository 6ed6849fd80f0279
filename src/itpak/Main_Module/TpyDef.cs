namespace itpak.Main_Module
{
    /// <summary>
    /// 型定義
    /// </summary>
    public static class TpyDef
    {
        /// <summary>
        /// ユーザー管理画面のフォーカス位置 (SetUserWinModel.m_focusNum)
        /// </summary>
        public static class UserMngFormFocusNum
        {
            public const int NAME_TEXT_BOX = 0;             // ユーザー名
            public const int USERID_TEXT_BOX = 1;           // ユーザーID
            public const int PASSWORD_TEXT_BOX = 2;         // パスワード
            public const int NEW_PASSWORD_TEXT_BOX = 3;     // 新パスワード
            public const int RE_PASSWORD_TEXT_BOX = 4;      // 再入力新パスワード
        }
    }
}
