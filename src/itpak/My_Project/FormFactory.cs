using System.Windows.Forms;

namespace itpak.My_Project
{
    /// <summary>
    /// The default form instances (VB's My.Forms): each form is created on first use and created
    /// again once it was disposed, so that every caller reaches the same open instance and a
    /// dialog can be shown again after it was closed.
    /// </summary>
    public static class FormFactory
    {
        /// <summary>
        /// How the guidance window was started (FormGuidance.m_startMode).
        /// </summary>
        public enum IStartMode
        {
            StartDataAcq
        }

        private static T GetInstance<T>(ref T instance) where T : Form, new()
        {
            if (instance == null || instance.IsDisposed)
                instance = new T();
            return instance;
        }

        private static AboutBox m_AboutBox;
        public static AboutBox AboutBox => GetInstance(ref m_AboutBox);

        private static AssignDevicedlg m_AssignDevicedlg;
        public static AssignDevicedlg AssignDevicedlg => GetInstance(ref m_AssignDevicedlg);

        private static FormGuidance m_FormGuidance;
        public static FormGuidance FormGuidance => GetInstance(ref m_FormGuidance);

        private static SetDeviceInfodlg m_SetDeviceInfodlg;
        public static SetDeviceInfodlg SetDeviceInfodlg => GetInstance(ref m_SetDeviceInfodlg);

        private static SetExcelFuncdlg m_SetExcelFuncdlg;
        public static SetExcelFuncdlg SetExcelFuncdlg => GetInstance(ref m_SetExcelFuncdlg);

        private static SetFSWInputdlg m_SetFSWInputdlg;
        public static SetFSWInputdlg SetFSWInputdlg => GetInstance(ref m_SetFSWInputdlg);

        private static SetIndividualDevicedlg m_SetIndividualDevicedlg;
        public static SetIndividualDevicedlg SetIndividualDevicedlg => GetInstance(ref m_SetIndividualDevicedlg);

        private static SetIndividualFuncdlg m_SetIndividualFuncdlg;
        public static SetIndividualFuncdlg SetIndividualFuncdlg => GetInstance(ref m_SetIndividualFuncdlg);

        private static TFormMain m_TFormMain;
        public static TFormMain TFormMain => GetInstance(ref m_TFormMain);

        private static TFormMenu m_TFormMenu;
        public static TFormMenu TFormMenu => GetInstance(ref m_TFormMenu);
    }
}
