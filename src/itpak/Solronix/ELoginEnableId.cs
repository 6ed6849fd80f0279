namespace itpak.Solronix
{
    /// <summary>
    /// ログイン画面の使用有無 ([Config] LoginEnable, CommonModule.m_loginEnable)
    /// </summary>
    public enum ELoginEnableId
    {
        LoginEnable = 1,
    }
}
