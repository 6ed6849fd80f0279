namespace itpak
{
    /// <summary>
    /// データ設置方法 (AddTaskDlg.m_nDataAssign, GROUP_DATA.DeviceAssign)
    /// </summary>
    public enum DataSet
    {
        NonAssign = 0,      // データ設置なし (CommonModule.DATA_ASSIGN_NONE)
        AssignColumn = 1,   // 同列に設置 (CommonModule.DATA_ASSIGN_COLUMN)
        AssignRow = 2,      // 同行に設置 (CommonModule.DATA_ASSIGN_ROW)
    }
}
