using itpak.WPFUserControl;

namespace itpak
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Management;
    using System.Timers;
    using System.Windows.Forms;
    using itpak.Solronix;
    using static itpak.Solronix.ComFactory;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;

    [DesignerGenerated]
    public class TFormMenu : Form
    {
        // Form은 System.ComponentModel.IContainer를 dispose합니다.
        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && this.components != null)
                {
                    this.components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // Windows Form Designer에 필요합니다.
        private IContainer components;

        // 참고: 다음 프로시저는 Windows Form Designer에 필요합니다.
        // Windows Form Designer를 사용하여 수정하세요.  
        // 코드 편집기를 사용하여 수정하지 마십시오.
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TFormMenu));
            this.UserPanal = new System.Windows.Forms.Panel();
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.lbUserID = new System.Windows.Forms.Label();
            this.pbUser = new System.Windows.Forms.PictureBox();
            this.lbPrjMeasure = new System.Windows.Forms.Label();
            this.lbSetting = new System.Windows.Forms.Label();
            this.lbKantan = new System.Windows.Forms.Label();
            this.lbLogin = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.element_QuickExitApp = new System.Windows.Forms.Integration.ElementHost();
            this.button_QuickExitApp = new itpak.WPFUserControl.WpfIconTextButton();
            this.LineLabal = new System.Windows.Forms.Label();
            this.element_Logo = new System.Windows.Forms.Integration.ElementHost();
            this.MivorioLogo = new itpak.WPFUserControl.WpfMivorioLogo();
            this.element_LoginMenu = new System.Windows.Forms.Integration.ElementHost();
            this.button_LoginMenu = new itpak.WPFUserControl.WpfIconTextButton();
            this.element_button_SetUserMenu = new System.Windows.Forms.Integration.ElementHost();
            this.button_SetUserMenu = new itpak.WPFUserControl.WpfIconTextButton();
            this.element_button_VersinInfo = new System.Windows.Forms.Integration.ElementHost();
            this.button_VersinInfo = new itpak.WPFUserControl.WpfIconTextButton();
            this.element_QuickSetup = new System.Windows.Forms.Integration.ElementHost();
            this.button_QuickSetup = new itpak.WPFUserControl.WpfIconTextButton();
            this.element_QuickDatInputApp = new System.Windows.Forms.Integration.ElementHost();
            this.button_QuickDatInputApp = new itpak.WPFUserControl.WpfIconTextButton();
            this.element_KantanApp = new System.Windows.Forms.Integration.ElementHost();
            this.button_KantanApp = new itpak.WPFUserControl.WpfIconTextButton();
            this.element_button_QuickSetup = new System.Windows.Forms.Integration.ElementHost();
            this.button_QuickMainApp = new itpak.WPFUserControl.WpfIconTextButton();
            this.element_QuickTextFileSave = new System.Windows.Forms.Integration.ElementHost();
            this.button_QuickTextFileSave = new itpak.WPFUserControl.WpfIconTextButton();
            this.element_QuickExcelFileSave = new System.Windows.Forms.Integration.ElementHost();
            this.button_QuickExcelFileSave = new itpak.WPFUserControl.WpfIconTextButton();
            this.elemen_QuickMeasureStart = new System.Windows.Forms.Integration.ElementHost();
            this.button_QuickMeasureStart = new itpak.WPFUserControl.WpfIconTextButton();
            this.UserPanal.SuspendLayout();
            this.flowLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbUser)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // UserPanal
            // 
            this.UserPanal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(239)))), ((int)(((byte)(244)))));
            this.UserPanal.Controls.Add(this.flowLayoutPanel);
            resources.ApplyResources(this.UserPanal, "UserPanal");
            this.UserPanal.Name = "UserPanal";
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel.Controls.Add(this.lbUserID);
            this.flowLayoutPanel.Controls.Add(this.pbUser);
            resources.ApplyResources(this.flowLayoutPanel, "flowLayoutPanel");
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            // 
            // lbUserID
            // 
            resources.ApplyResources(this.lbUserID, "lbUserID");
            this.lbUserID.Name = "lbUserID";
            // 
            // pbUser
            // 
            resources.ApplyResources(this.pbUser, "pbUser");
            this.pbUser.Name = "pbUser";
            this.pbUser.TabStop = false;
            // 
            // lbPrjMeasure
            // 
            resources.ApplyResources(this.lbPrjMeasure, "lbPrjMeasure");
            this.lbPrjMeasure.Name = "lbPrjMeasure";
            // 
            // lbSetting
            // 
            resources.ApplyResources(this.lbSetting, "lbSetting");
            this.lbSetting.Name = "lbSetting";
            // 
            // lbKantan
            // 
            resources.ApplyResources(this.lbKantan, "lbKantan");
            this.lbKantan.Name = "lbKantan";
            // 
            // lbLogin
            // 
            resources.ApplyResources(this.lbLogin, "lbLogin");
            this.lbLogin.Name = "lbLogin";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Gainsboro;
            this.panel1.Controls.Add(this.element_QuickExitApp);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // element_QuickExitApp
            // 
            resources.ApplyResources(this.element_QuickExitApp, "element_QuickExitApp");
            this.element_QuickExitApp.Name = "element_QuickExitApp";
            this.element_QuickExitApp.Child = this.button_QuickExitApp;
            // 
            // LineLabal
            // 
            this.LineLabal.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.LineLabal, "LineLabal");
            this.LineLabal.Name = "LineLabal";
            // 
            // element_Logo
            // 
            resources.ApplyResources(this.element_Logo, "element_Logo");
            this.element_Logo.Name = "element_Logo";
            this.element_Logo.Child = this.MivorioLogo;
            // 
            // element_LoginMenu
            // 
            resources.ApplyResources(this.element_LoginMenu, "element_LoginMenu");
            this.element_LoginMenu.Name = "element_LoginMenu";
            this.element_LoginMenu.Child = this.button_LoginMenu;
            // 
            // element_button_SetUserMenu
            // 
            resources.ApplyResources(this.element_button_SetUserMenu, "element_button_SetUserMenu");
            this.element_button_SetUserMenu.Name = "element_button_SetUserMenu";
            this.element_button_SetUserMenu.Child = this.button_SetUserMenu;
            // 
            // element_button_VersinInfo
            // 
            resources.ApplyResources(this.element_button_VersinInfo, "element_button_VersinInfo");
            this.element_button_VersinInfo.Name = "element_button_VersinInfo";
            this.element_button_VersinInfo.Child = this.button_VersinInfo;
            // 
            // element_QuickSetup
            // 
            resources.ApplyResources(this.element_QuickSetup, "element_QuickSetup");
            this.element_QuickSetup.Name = "element_QuickSetup";
            this.element_QuickSetup.Child = this.button_QuickSetup;
            // 
            // element_QuickDatInputApp
            // 
            resources.ApplyResources(this.element_QuickDatInputApp, "element_QuickDatInputApp");
            this.element_QuickDatInputApp.Name = "element_QuickDatInputApp";
            this.element_QuickDatInputApp.Child = this.button_QuickDatInputApp;
            // 
            // element_KantanApp
            // 
            resources.ApplyResources(this.element_KantanApp, "element_KantanApp");
            this.element_KantanApp.Name = "element_KantanApp";
            this.element_KantanApp.Child = this.button_KantanApp;
            // 
            // element_button_QuickSetup
            // 
            resources.ApplyResources(this.element_button_QuickSetup, "element_button_QuickSetup");
            this.element_button_QuickSetup.Name = "element_button_QuickSetup";
            this.element_button_QuickSetup.Child = this.button_QuickMainApp;
            // 
            // element_QuickTextFileSave
            // 
            resources.ApplyResources(this.element_QuickTextFileSave, "element_QuickTextFileSave");
            this.element_QuickTextFileSave.Name = "element_QuickTextFileSave";
            this.element_QuickTextFileSave.Child = this.button_QuickTextFileSave;
            // 
            // element_QuickExcelFileSave
            // 
            resources.ApplyResources(this.element_QuickExcelFileSave, "element_QuickExcelFileSave");
            this.element_QuickExcelFileSave.Name = "element_QuickExcelFileSave";
            this.element_QuickExcelFileSave.Child = this.button_QuickExcelFileSave;
            // 
            // elemen_QuickMeasureStart
            // 
            resources.ApplyResources(this.elemen_QuickMeasureStart, "elemen_QuickMeasureStart");
            this.elemen_QuickMeasureStart.Name = "elemen_QuickMeasureStart";
            this.elemen_QuickMeasureStart.Child = this.button_QuickMeasureStart;
            //
            // TFormMenu
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.UserPanal);
            this.Controls.Add(this.element_Logo);
            this.Controls.Add(this.LineLabal);
            this.Controls.Add(this.element_LoginMenu);
            this.Controls.Add(this.element_button_SetUserMenu);
            this.Controls.Add(this.element_button_VersinInfo);
            this.Controls.Add(this.element_QuickSetup);
            this.Controls.Add(this.element_QuickDatInputApp);
            this.Controls.Add(this.element_KantanApp);
            this.Controls.Add(this.element_button_QuickSetup);
            this.Controls.Add(this.element_QuickTextFileSave);
            this.Controls.Add(this.element_QuickExcelFileSave);
            this.Controls.Add(this.elemen_QuickMeasureStart);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lbLogin);
            this.Controls.Add(this.lbKantan);
            this.Controls.Add(this.lbSetting);
            this.Controls.Add(this.lbPrjMeasure);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "TFormMenu";
            this.UserPanal.ResumeLayout(false);
            this.flowLayoutPanel.ResumeLayout(false);
            this.flowLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbUser)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private Panel UserPanal;
        private PictureBox pbUser;
        private FlowLayoutPanel flowLayoutPanel;
        private Label lbUserID;
        private Label lbPrjMeasure;
        private Label lbSetting;
        private Label lbKantan;
        private Label lbLogin;
        private Panel panel1;
        private System.Windows.Forms.Integration.ElementHost elemen_QuickMeasureStart;
        private WpfIconTextButton button_QuickMeasureStart;
        private System.Windows.Forms.Integration.ElementHost element_QuickExcelFileSave;
        private WpfIconTextButton button_QuickExcelFileSave;
        private System.Windows.Forms.Integration.ElementHost element_QuickTextFileSave;
        private WpfIconTextButton button_QuickTextFileSave;
        private System.Windows.Forms.Integration.ElementHost element_button_QuickSetup;
        private WpfIconTextButton button_QuickMainApp;
        private System.Windows.Forms.Integration.ElementHost element_KantanApp;
        private WpfIconTextButton button_KantanApp;
        private System.Windows.Forms.Integration.ElementHost element_QuickDatInputApp;
        private WpfIconTextButton button_QuickDatInputApp;
        private System.Windows.Forms.Integration.ElementHost element_QuickSetup;
        private System.Windows.Forms.Integration.ElementHost element_button_VersinInfo;
        private WpfIconTextButton button_VersinInfo;
        private System.Windows.Forms.Integration.ElementHost element_button_SetUserMenu;
        private System.Windows.Forms.Integration.ElementHost element_LoginMenu;
        private WpfIconTextButton button_QuickSetup;
        private WpfIconTextButton button_SetUserMenu;
        private WpfIconTextButton button_LoginMenu;
        private System.Windows.Forms.Integration.ElementHost element_QuickExitApp;
        private WpfIconTextButton button_QuickExitApp;
        private Label LineLabal;
        private System.Windows.Forms.Integration.ElementHost element_Logo;
        private WpfMivorioLogo MivorioLogo;
        public bool m_isClose;
        #region "コンストラクタ"
        public TFormMenu()
        {
            // この呼び出しはデザイナーで必要です。
            FormClosed += TFormMenu_FormClosed;
            Load += FormMenu_Load;
            Shown += TFormMenu_Shown;
            InitializeComponent();
            this.button_QuickMeasureStart.g_clickDelegate = this.button_QuickMeasureStart_Click;
            button_QuickExcelFileSave.g_clickDelegate = this.button_QuickExcelFileSave_Click;
            this.button_QuickTextFileSave.g_clickDelegate = this.button_QuickTextFileSave_Click;
            this.button_QuickMainApp.g_clickDelegate = this.button_QuickMainApp_Click;
            this.button_KantanApp.g_clickDelegate = this.button_KantanApp_Click;
            this.button_QuickDatInputApp.g_clickDelegate = this.button_QuickKikiInfotApp_Click;
            this.button_QuickSetup.g_clickDelegate = this.button_QuickSetup_Click;
            this.button_VersinInfo.g_clickDelegate = this.button_VersinInfo_Click;
            this.button_SetUserMenu.g_clickDelegate = this.button_SetUserMenu_Click;
            this.button_LoginMenu.g_clickDelegate = this.button_LoginMenu_Click;
            this.button_QuickExitApp.g_clickDelegate = this.button_QuickExitApp_Click;
            var quickMenu = new List<WpfIconTextButton>
            {
                button_QuickMeasureStart,
                button_QuickExcelFileSave,
                button_QuickTextFileSave,
                button_QuickMainApp,
                button_KantanApp,
                button_QuickDatInputApp,
                button_QuickSetup,
                button_VersinInfo,
                button_SetUserMenu,
                button_LoginMenu,
            };
            foreach(var item in quickMenu)
            {
                item.SetProperty2(32, "Left", -1, new System.Windows.Thickness(10, 2, 0, 2), new System.Windows.Thickness(15, 0, 0, 0));
                item.SetColor("#EFEFF3");
            }
            button_QuickExitApp.SetProperty2(14, default(string), 0, new System.Windows.Thickness(0, 2, 5, 2), new System.Windows.Thickness(5, 0, 0, 0));
            button_QuickExitApp.SetColor("#F7F7F7");
        }
        #endregion


        #region " 閉じるボタン押下時処理"
        //--------------------------------------------------------------------------------------
        // 終了ボタン(X)押下
        //--------------------------------------------------------------------------------------
        private void TFormMenu_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            Solronix.ComLogger.Log.Debug("FormMenue.TFormMenu_FormClosed", "Start");
            m_isClose = true;
            if (!CommonModule.FormMain.m_isClose)
            {
                //メイン画面を終了する
                CommonModule.FormMain.Close();
            }
            System.GC.Collect();
            Solronix.ComLogger.Log.Debug("FormMenue.TFormMenu_FormClosed", "End");
        }
        #endregion

        #region "再表示用メソッド"
        //--------------------------------------------------------------------------------------
        // 再表示
        //--------------------------------------------------------------------------------------
        public void ShowCommand()
        {
            //メニュー画面再描画
            if (CommonModule.m_mainApplicationContext.MainForm == null)
            {
                CommonModule.m_mainApplicationContext.MainForm = this;
            }
            UpdateViewResourceString();

            this.Show();
        }

        #endregion

        #region "Private データ"
        //--------------------------------------------------------------------------------------
        // 荒さ測定を起動ボタン押下
        //--------------------------------------------------------------------------------------
        private void button_QuickMeasureStart_Click(object sender, System.EventArgs e)
        {
            MenuWinModel.QuickMeasureStar(this);
        }
        //--------------------------------------------------------------------------------------
        // Excelファイル出力を起動ボタン押下
        //--------------------------------------------------------------------------------------
        private void button_QuickExcelFileSave_Click(object sender, System.EventArgs e)
        {
            MenuWinModel.QuickExcelFileSave(this);
        }
        //--------------------------------------------------------------------------------------
        // Textファイル出力を起動ボタン押下
        //--------------------------------------------------------------------------------------
        private void button_QuickTextFileSave_Click(object sender, System.EventArgs e)
        {
            MenuWinModel.QuickTextFileSave(this);
        }
        //--------------------------------------------------------------------------------------
        // メインアプリ起動ボタン押下
        //--------------------------------------------------------------------------------------
        private void button_QuickMainApp_Click(object sender, System.EventArgs e)
        {
            MenuWinModel.QuickMainApp(this);
        }
        //--------------------------------------------------------------------------------------
        // カンタンアプリ起動ボタン押下
        //--------------------------------------------------------------------------------------
        private void button_KantanApp_Click(object sender, System.EventArgs e)
        {
            MenuWinModel.KantanApp(this);
        }
        //--------------------------------------------------------------------------------------
        // 機器情報アプリ起動ボタン押下
        //--------------------------------------------------------------------------------------
        private void button_QuickKikiInfotApp_Click(object sender, System.EventArgs e)
        {
            MenuWinModel.KikiInfoApp(this);
        }
        //--------------------------------------------------------------------------------------
        // セットアップアプリ起動ボタン押下
        //--------------------------------------------------------------------------------------
        private void button_QuickSetup_Click(object sender, System.EventArgs e)
        {
            MenuWinModel.SetupApp(this);
        }
        //--------------------------------------------------------------------------------------
        // バージョンアプリ起動ボタン押下
        //--------------------------------------------------------------------------------------
        private void button_VersinInfo_Click(object sender, System.EventArgs e)
        {
            MenuWinModel.VersionInfo(this);
        }

        //--------------------------------------------------------------------------------------
        // ユーザアカウント設定起動ボタン押下
        //--------------------------------------------------------------------------------------
        private void button_SetUserMenu_Click(object sender, System.EventArgs e)
        {
            SetUserWinModel.ShowView(1);
        }
        //--------------------------------------------------------------------------------------
        // ユーザログイン・ログアウトボタン押下
        //--------------------------------------------------------------------------------------
        private void button_LoginMenu_Click(object sender, System.EventArgs e)
        {
            MenuWinModel.LoginLogout(this);
        }

        //--------------------------------------------------------------------------------------
        // アプリケーション終了ボタン押下
        //--------------------------------------------------------------------------------------
        private void button_QuickExitApp_Click(object sender, System.EventArgs e)
        {
            MenuWinModel.QuickExitApp(this);
        }
        //--------------------------------------------------------------------------------------
        // アプリ設定ボタン押下
        //--------------------------------------------------------------------------------------
        private void button_QuickSettingApp_Click(object sender, System.EventArgs e)
        {
            SetAplMainWindowModel.ShowView();
        }

        //--------------------------------------------------------------------------------------
        // 保存機能用ボタンを有効/無効に切り替える
        // 引数    ：bEnabled  [I]有無
        // 戻り値  ：なし
        //--------------------------------------------------------------------------------------
        public void EnableQuickSaveFileButtons(bool bEnabled)
        {
            //Excelファイル出力ボタンを有効にする
            if (CommonModule.FindTheHidWithWMI())
            {
                button_QuickExcelFileSave.Enabled = bEnabled;
                button_QuickTextFileSave.Enabled = bEnabled;
            }
            else
            {
                button_QuickExcelFileSave.Enabled = false;
                button_QuickTextFileSave.Enabled = false;
            }
        }
        #endregion

        #region "public メソッド"
        //--------------------------------------------------------------------------------------
        // 検出機器チェック
        // 引数    ：
        // 戻り値  ：True/False
        //--------------------------------------------------------------------------------------
        public bool CheckEnableVCP()
        {
            //検出機器のチェック
            if (ListupVCP.gITVCPItemList.Count > 0)
            {
                button_QuickMeasureStart.Enabled = true;
                button_QuickMainApp.Enabled = true;
                button_QuickExcelFileSave.Enabled = false;
                button_QuickTextFileSave.Enabled = false;
                return true;
            }
            else
            {
                button_QuickMeasureStart.Enabled = false;
                button_QuickMainApp.Enabled = false;
                button_QuickExcelFileSave.Enabled = false;
                button_QuickTextFileSave.Enabled = false;
                CommonModule.DisplayError(this, ResourceModule.gMessage18, ResourceModule.gCaption1);

                return false;
            }
        }
        public void SetSpecificClosingFlag(bool flag)
        {
        }
        #endregion

        #region "Private メソッド"
        //--------------------------------------------------------------------------------------
        // ログイン状態による、機能ボタンの有効/無効化処理
        // 引数    ：なし
        // 戻り値  ：なし
        //--------------------------------------------------------------------------------------
        private void SetLoginAndFuncEnable()
        {
            //ユーザログイン状態情報に従って、利用機能を制御する
            button_KantanApp.Enabled = true;
            button_QuickDatInputApp.Enabled = true;
            button_QuickSetup.Enabled = true;
            button_VersinInfo.Enabled = true;
            button_SetUserMenu.Enabled = true;
            button_LoginMenu.Enabled = true;
            button_QuickExitApp.Enabled = true;
            if (CommonModule.FindTheHidWithWMI())
            {
                //検出機器のチェック
                if (ListupVCP.gITVCPItemList.Count > 0)
                {
                    button_QuickMeasureStart.Enabled = true;
                    button_QuickMainApp.Enabled = true;
                }
                else
                {
                    button_QuickMeasureStart.Enabled = false;
                    button_QuickMainApp.Enabled = false;
                }
            }
            else
            {
                button_QuickMeasureStart.Enabled = false;
                button_QuickMainApp.Enabled = false;
            }

            //ログインの状態で表示を変更する
            if (LoginInfo.IsLogin)
            {
                pbUser.Visible = true;
                lbUserID.Visible = true;
                lbUserID.Text = LoginInfo.LoginUserId;
                button_LoginMenu.Visibility = System.Windows.Visibility.Visible;
                if (string.IsNullOrEmpty(LoginInfo.LoginUserId))
                {
                    button_LoginMenu.SetProperty(ResourceModule.gLogin, "/Resources/Login.png", ResourceModule.gQMenueFontSize);
                }
                else
                {
                    button_LoginMenu.SetProperty(ResourceModule.gLogout, "/Resources/Logout.png",  ResourceModule.gQMenueFontSize);
                }
            }
            else
            {
                pbUser.Visible = false;
                lbUserID.Visible = false;
                button_LoginMenu.Visibility = System.Windows.Visibility.Hidden;
            }

        }

        #endregion

        #region "リソーステーブル"
        //--------------------------------------------------------------------------------------
        // 画面のSTRを更新する
        // 引数    ：なし
        // 戻り値  ：なし
        //--------------------------------------------------------------------------------------
        public void UpdateViewResourceString()
        {
            Text = ResourceModule.gQuickMenu;
            lbPrjMeasure.Text = ResourceModule.gTejunMeasureMenu;
            lbKantan.Text = ResourceModule.gKantanMeasureMenu;
            lbSetting.Text = ResourceModule.gSettingMenu;
            lbLogin.Text = ResourceModule.gLoginMenu;
            button_QuickMeasureStart.SetProperty(ResourceModule.gQuickDataAcq, "/Resources/RunProjectStripButton.png", ResourceModule.gQMenueFontSize);
            button_QuickExcelFileSave.SetProperty(ResourceModule.gQuickExcelFileSave, "/Resources/ExportExcelFileToolStripButton.png", ResourceModule.gQMenueFontSize);
            button_QuickTextFileSave.SetProperty(ResourceModule.gQuickTextFileSave, "/Resources/ExportTextFileToolStripButton.png", ResourceModule.gQMenueFontSize);
            button_QuickMainApp.SetProperty(ResourceModule.gCreateProcess, "/Resources/MainMode.png", ResourceModule.gQMenueFontSize);
            button_KantanApp.SetProperty(ResourceModule.gKantanMode, "/Resources/KantanMode.png", ResourceModule.gQMenueFontSize);
            button_QuickDatInputApp.SetProperty(ResourceModule.gLbKikiSelect, "/Resources/KikiSentaku.png", ResourceModule.gQMenueFontSize);
            button_QuickSetup.SetProperty(ResourceModule.gOption, "/Resources/Set.png", ResourceModule.gQMenueFontSize);
            button_VersinInfo.SetProperty(ResourceModule.gVersion, "/Resources/Version.png", ResourceModule.gQMenueFontSize);
            button_SetUserMenu.SetProperty(ResourceModule.gUserManage, "/Resources/UserMng.png", ResourceModule.gQMenueFontSize);
            button_QuickExitApp.SetProperty(ResourceModule.gQuickExit, "/Resources/finish.png", ResourceModule.gQMenueFontSize);
            SetLoginAndFuncEnable();
        }
        #endregion

        #region Load&Show
        //--------------------------------------------------------------------------------------
        // イベント処理（ロード）
        //--------------------------------------------------------------------------------------
        private void FormMenu_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 表示されたタイミングで1回呼ばれるイベント
        /// </summary>
        private void TFormMenu_Shown(object sender, EventArgs e)
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(TFormMenu));
            CommonModule.FormMain.UpdateControlCultureUI(this, resources);
            //検出機器のチェック
            CheckEnableVCP();
            UpdateViewResourceString();
        }
        #endregion

    }
}
