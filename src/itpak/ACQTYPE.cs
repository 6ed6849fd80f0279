namespace itpak
{
    /// <summary>
    /// データ取得方式 (compared with GROUP_DATA.TaskType)
    /// </summary>
    public static class ACQTYPE
    {
        // The task types of a project are 0 (sequential), 1 (batch) and 2 (individual); none of
        // them is an ECG caliper acquisition, so this value matches no task.
        public const int ECGCaliper = -1;
    }
}
