namespace itpak.My_Project
{
    /// <summary>
    /// Project-wide upper bounds. Arrays sized from them are declared as new T[MAX + 1], so each
    /// constant is the highest index.
    /// </summary>
    public static class Constants
    {
        // A task holds at most 400 entries (AddTaskDlg refuses a device list with Count > 399), so
        // per-task arrays indexed by an Excel range or a device slot need indexes 0 to 399.
        public const int MAX_TASKGROUP_NO = 399;
        public const int MAX_TASKGROUP_NO_EXT = 399;

        // An individual task has one workbook per device, so up to 400 workbooks are in use.
        public const int MAX_USE_WORKBOOKNO = 399;

        // Sheets listed for one workbook (Excel's limit for the sheets of a new workbook is 255).
        public const int MAX_WORKBOOKSHEETNO = 254;
    }
}
