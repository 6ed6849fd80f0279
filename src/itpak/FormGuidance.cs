using System;
using System.Windows.Forms;
using itpak.My_Project;
using itpak.Solronix;
using itpak.WPFUserControl;

namespace itpak
{
    /// <summary>
    /// ガイダンス画面: the small window shown during a measurement run. It shows the task, the
    /// awaited cell or device, the last reading and messages, and its buttons drive the run on the
    /// main form: request data, cancel data, skip, pause / resume, end, and zero set, preset and
    /// peak reset of two-way devices. It does not take the focus from the window that receives
    /// the keystrokes or the Excel input.
    /// </summary>
    public partial class FormGuidance : Form
    {
        // 起動モード (MenuWinModel checks the dongle when the guidance starts a data acquisition)
        public FormFactory.IStartMode m_startMode = FormFactory.IStartMode.StartDataAcq;

        // 表示モード
        private ComConstant.SCR_MODE m_scrMode = ComConstant.SCR_MODE.eNormal;
        // 中断中
        private bool m_bPauseMode;
        // ボタン全体の有効 (off while an error box is shown)
        private bool m_bViewEnabled = true;
        // 各操作の可否 (set by the main form)
        private bool m_bQueryEnabled;
        private bool m_bCancelEnabled;
        private bool m_bSkipEnabled;
        private bool m_bDevCmdEnabled;

        private const string BUTTON_IMAGE = "/Resources/Blank.png";

        public FormGuidance()
        {
            FormClosing += FormGuidance_FormClosing;
            Move += FormGuidance_Move;
            InitializeComponent();

            button_Query.g_clickDelegate = button_Query_Click;
            button_Cancel.g_clickDelegate = button_Cancel_Click;
            button_Skip.g_clickDelegate = button_Skip_Click;
            button_Pause.g_clickDelegate = button_Pause_Click;
            button_ZeroSet.g_clickDelegate = button_ZeroSet_Click;
            button_Preset.g_clickDelegate = button_Preset_Click;
            button_PeakReset.g_clickDelegate = button_PeakReset_Click;
            button_Stop.g_clickDelegate = button_Stop_Click;

            button_Query.SetKeyName("QUERY");
            button_Cancel.SetKeyName("CANCEL");
            button_Skip.SetKeyName("SKIP");
            button_Pause.SetKeyName("PAUSE");
            button_ZeroSet.SetKeyName("ZEROSET");
            button_Preset.SetKeyName("PRESET");
            button_PeakReset.SetKeyName("PEAKRESET");
            button_Stop.SetKeyName("STOP");

            foreach (WpfFrmGuidanceBtn button in GetButtons())
            {
                button.SetProperty2(0, "Center", -1, new System.Windows.Thickness(2), new System.Windows.Thickness(0));
                button.SetColor("#EFEFF3");
            }

            UpdateViewResourceString();
            ApplyButtonStatus();
        }

        #region ウィンドウ
        // The window shows without taking the focus, and a click on it does not activate it, so
        // the keystrokes of a key input task keep going to the window the user works in.
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= CommonModule.WS_EX_NOACTIVATE;
                return cp;
            }
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == CommonModule.WM_MOUSEACTIVATE)
            {
                m.Result = (IntPtr)CommonModule.MA_NOACTIVATE;
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// The close box ends the run like the end button; other closes (application exit) go
        /// through.
        /// </summary>
        private void FormGuidance_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                CommonModule.FormMain.DataAcqStop();
            }
        }

        // 表示位置の保持 ([Location Info] of itpak.ini)
        private void FormGuidance_Move(object sender, EventArgs e)
        {
            if (Visible && WindowState == FormWindowState.Normal)
            {
                CommonModule.m_nLocationX = Left;
                CommonModule.m_nLocationY = Top;
            }
        }

        /// <summary>
        /// 表示: at the kept place when it is on a screen.
        /// </summary>
        public void ShowGuidance()
        {
            if (!Visible)
            {
                UpdateViewResourceString();
                var location = new System.Drawing.Point(CommonModule.m_nLocationX, CommonModule.m_nLocationY);
                foreach (Screen screen in Screen.AllScreens)
                {
                    if (screen.WorkingArea.Contains(location))
                    {
                        Location = location;
                        break;
                    }
                }
                Show();
            }
            TopMost = true;
        }

        /// <summary>
        /// 非表示
        /// </summary>
        public void HideGuidance()
        {
            UpdateMessageView(string.Empty);
            UpdateTimerView(string.Empty);
            Hide();
        }
        #endregion

        #region 表示の更新
        /// <summary>
        /// 表示モード: the simple mode has no pause, and ends with "Finish".
        /// </summary>
        public void SetMode(ComConstant.SCR_MODE mode)
        {
            m_scrMode = mode;
            // The measurement logs of the simple mode are named after the book alone.
            CommonModuleHelper.FormGuidanceMode = (int)mode;
            element_Pause.Visible = mode == ComConstant.SCR_MODE.eNormal;
            UpdateViewResourceString();
        }

        /// <summary>
        /// 中断表示: while paused only resume and end can be used.
        /// </summary>
        public void SetDataAcqPauseMode(bool bPause)
        {
            m_bPauseMode = bPause;
            CommonModule.m_bDataAcqPause = bPause;
            button_Pause.SetProperty(bPause ? ResourceModule.gDataIFResumeButton : ResourceModule.gDataIFPauseButton, BUTTON_IMAGE, ResourceModule.gGuidanceBtnFontSize);
            UpdateMessageView(bPause ? ResourceModule.gMessage70 : string.Empty);
            ApplyButtonStatus();
        }

        /// <summary>
        /// ボタンの有効/無効 (off while an error box is shown)
        /// </summary>
        public void EnableViewButtonStatus(bool bEnable)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<bool>(EnableViewButtonStatus), bEnable);
                return;
            }
            m_bViewEnabled = bEnable;
            ApplyButtonStatus();
        }

        /// <summary>
        /// メッセージ表示 (may come from a receive loop on another thread)
        /// </summary>
        public void UpdateMessageView(string strMessage)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(UpdateMessageView), strMessage);
                return;
            }
            label_Message.Text = strMessage ?? string.Empty;
        }

        /// <summary>
        /// 手順、入力先、測定値
        /// </summary>
        public void UpdateTaskView(string strProcedure, string strTarget, string strData)
        {
            label_Procedure.Text = strProcedure ?? string.Empty;
            label_Target.Text = strTarget ?? string.Empty;
            label_Data.Text = strData ?? string.Empty;
        }

        /// <summary>
        /// 経過タイマ表示 (empty while no timer runs)
        /// </summary>
        public void UpdateTimerView(string strTimer)
        {
            label_Timer.Text = strTimer ?? string.Empty;
        }

        /// <summary>
        /// 操作の可否: request, cancel, skip, and the device commands (zero set, preset, peak reset).
        /// </summary>
        public void SetButtonView(bool bQuery, bool bCancel, bool bSkip, bool bDevCmd)
        {
            m_bQueryEnabled = bQuery;
            m_bCancelEnabled = bCancel;
            m_bSkipEnabled = bSkip;
            m_bDevCmdEnabled = bDevCmd;
            ApplyButtonStatus();
        }

        private void ApplyButtonStatus()
        {
            bool bRun = m_bViewEnabled && !m_bPauseMode;
            button_Query.Enabled = bRun && m_bQueryEnabled;
            button_Cancel.Enabled = bRun && m_bCancelEnabled;
            button_Skip.Enabled = bRun && m_bSkipEnabled;
            button_ZeroSet.Enabled = bRun && m_bDevCmdEnabled;
            button_Preset.Enabled = bRun && m_bDevCmdEnabled;
            button_PeakReset.Enabled = bRun && m_bDevCmdEnabled;
            button_Pause.Enabled = m_bViewEnabled;
            button_Stop.Enabled = m_bViewEnabled;
        }

        private WpfFrmGuidanceBtn[] GetButtons()
        {
            return new WpfFrmGuidanceBtn[] { button_Query, button_Cancel, button_Skip, button_Pause, button_ZeroSet, button_Preset, button_PeakReset, button_Stop };
        }

        /// <summary>
        /// 画面のSTRを更新する
        /// </summary>
        public void UpdateViewResourceString()
        {
            int nFontSize = ResourceModule.gGuidanceBtnFontSize;
            Text = m_scrMode == ComConstant.SCR_MODE.eSimple ? ResourceModule.gKantanMode : ResourceModule.gDataIFAction;
            label_DataTitle.Text = ResourceModule.gDataLabel;
            button_Query.SetProperty(ResourceModule.gDataQuery, BUTTON_IMAGE, nFontSize);
            button_Cancel.SetProperty(ResourceModule.gDataCancel, BUTTON_IMAGE, nFontSize);
            button_Skip.SetProperty(ResourceModule.gDataIFSkipButton, BUTTON_IMAGE, nFontSize);
            button_Pause.SetProperty(m_bPauseMode ? ResourceModule.gDataIFResumeButton : ResourceModule.gDataIFPauseButton, BUTTON_IMAGE, nFontSize);
            button_ZeroSet.SetProperty(ResourceModule.gBtnNameZeroset, BUTTON_IMAGE, ResourceModule.gGuidanceBtnFontSize2);
            button_Preset.SetProperty(ResourceModule.gBtnNamePreset, BUTTON_IMAGE, ResourceModule.gGuidanceBtnFontSize2);
            button_PeakReset.SetProperty(ResourceModule.gBtnNamePeakReset, BUTTON_IMAGE, ResourceModule.gGuidanceBtnFontSize2);
            button_Stop.SetProperty(m_scrMode == ComConstant.SCR_MODE.eSimple ? ResourceModule.gBtnNameFinish : ResourceModule.gDataIFExitButton, BUTTON_IMAGE, nFontSize);
        }
        #endregion

        #region ボタン
        private void button_Query_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            CommonModule.FormMain.DataAcqQuery();
        }

        private void button_Cancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            CommonModule.FormMain.DataAcqCancel();
        }

        private void button_Skip_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            CommonModule.FormMain.DataAcqSkip();
        }

        private void button_Pause_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (m_bPauseMode)
            {
                CommonModule.FormMain.DataAcqResume();
            }
            else
            {
                CommonModule.FormMain.DataAcqPause();
            }
        }

        private void button_ZeroSet_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            CommonModule.FormMain.DataAcqDeviceCommand("ZeroSet");
        }

        private void button_Preset_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            CommonModule.FormMain.DataAcqDeviceCommand("Preset");
        }

        private void button_PeakReset_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            CommonModule.FormMain.DataAcqDeviceCommand("PeakReset");
        }

        private void button_Stop_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            CommonModule.FormMain.DataAcqStop();
        }
        #endregion
    }
}
