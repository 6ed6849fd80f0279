/*
 * Contains the logic behind the setting application's main window: switching tabs between the
 * all-items, single-item and control panels, closing back to the menu, and setting labels from
 * resources. SetAplMainWindowViewModel assigns Item before it calls Init. ShowView shows the
 * window and writes a new timestamp into IsPageShowEvnet, which the view model observes to run its
 * load handler, and ShowViewAndGetAll sets IsGetAll first so that the handler also reads all
 * items. Each tab handler hides the three panels, shows one, clears the status message and
 * refreshes that panel's resource strings.
 */
using itpak.Solronix;
using itpak.My_Project;
using itpak.SetApl_Module;
using itpak.SetApl_WPF;
using System;
using System.Windows;

namespace SetApl.ViewModels
{
    public class SetAplMainWindowModel
    {
        /// <summary>画面表示データ</summary>
        public SetAplMainPageItem Item { get; set; }

        /// <summary>全項目設定・読込画面初表示フラグ</summary>
        public bool IsGetAll = false;

        /// <summary>
        /// ビューモデル初期化処理
        /// </summary>
        public void Init()
        {
            // 初期化
            Item.IsCheckTabAll.Value = false;
            // All three tabs start unchecked; the view model's load handler checks the all-items
            // tab once the window is shown.
            Item.IsCheckTabOne.Value = false;
            Item.IsCheckTabControl.Value = false;
            
            // 操作ボタンを操作可能に
            ViewComModel.SetViewEnable(true);

            // 詳細画面表示初期設定
            InitViewVisibility();
        }

        #region 基本処理


        /// <summary>
        /// 画面表示処理
        /// </summary>
        public void ShowView()
        {
            // The window is shown before the labels are set and before the show event fires.
            ComFactory.SetAplMainWindow.Show();

            // ウィンドウタイトル更新
            UpdateViewResourceString();

            // A millisecond timestamp gives a new value on each call, so the change is pushed to
            // subscribers even when the window is shown again.
            Item.IsPageShowEvnet.Value = System.DateTime.Now.ToString("yyyyMMddHHmmssfff");
        }

        /// <summary>
        /// 画面を表示して全項目読込
        /// </summary>
        public void ShowViewAndGetAll()
        {
            // Must be set before ShowView, because the show event it raises checks this flag; the
            // load handler clears it after its automatic read.
            IsGetAll = true;
            ShowView();
        }

        /// <summary>
        ///  全項目設定・読込ボタンイベント
        /// </summary>
        public void TabMainClickCommandFnc()
        {
            // Hides all three panels so that only the all-items panel is visible; the true
            // argument is passed on to AllSetReadKikiInfoModel.
            InitViewVisibility();
            Item.AllSetReadKikiInfovisi.Value = System.Windows.Visibility.Visible;
            Item.StateMsg.Value = string.Empty;

            AllSetReadKikiInfoModel.UpdateViewResourceString(true);
        }

        /// <summary>
        /// 単体設定・読込ボタンイベント
        /// </summary>
        public void TabOneSetClickCommandFnc()
        {
            InitViewVisibility();
            Item.OneSetReadKikiInfovisi.Value = System.Windows.Visibility.Visible;
            Item.StateMsg.Value = string.Empty;

            OneSetReadKikiInfoModel.UpdateViewResourceString();
        }

        /// <summary>
        /// コントロールボタンイベント
        /// </summary>
        public void TabControlClickCommandFnc()
        {
            InitViewVisibility();
            Item.ControlKikivisi.Value = System.Windows.Visibility.Visible;
            Item.StateMsg.Value = string.Empty;

            ControlKikiModel.UpdateViewResourceString();
        }

        /// <summary>
        /// 詳細画面表示初期設定
        /// </summary>
        public void InitViewVisibility()
        {
            Item.AllSetReadKikiInfovisi.Value = System.Windows.Visibility.Hidden;
            Item.OneSetReadKikiInfovisi.Value = System.Windows.Visibility.Hidden;
            Item.ControlKikivisi.Value = System.Windows.Visibility.Hidden;
        }
        /// <summary>
        /// 機能説明：メッセージにSW設定場所のテーブルを表示します。
        /// </summary>
        /// <param name="val"></param>
        public void IFDebugCommand(string val)
        {
            // Shows the text from DebugIDF.GetSwKeyTable in a message box over the main window;
            // val is not used.
            String str = DebugIDF.GetSwKeyTable();
            CommonModuleHelper.DisplayNormal(ComFactory.SetAplMainWindow, str, "");
        }
        
        /// <summary>
        /// メニューに戻る 
        /// </summary>
        public void FormClse()
        {
            // Does nothing while the controls are disabled, such as during the automatic read;
            // otherwise it closes the COM port, hides this window and shows the menu.
            if (ViewComModel.IsViewEnable())
            {
                // COM閉じる
                ComPortConnect.ComClose();

                // 自画面を閉じる
                ComFactory.SetAplMainWindow.Hide();

                // メニュー画面を開く
                FormFactory.TFormMenu.ShowCommand();
            }
        }

        #endregion 基本処理

        /// <summary>
        /// リソース情報反映処理
        /// </summary>
        public void UpdateViewResourceString()
        {
            // タイトル
            Item.Title.Value = itpak.ResourceModule.gProductsName + " " + itpak.ResourceModule.gWindowTitle;

            #region UIリソース情報設定

            // Each label gets a trailing colon, and the error, battery and calibration alarm
            // indicators start hidden.
            Item.SerialNoLabel.Value = itpak.ResourceModule.gLbMainSerialNo + ":";
            Item.CodeNoLabel.Value = itpak.ResourceModule.gLbMainCodelNo + ":";
            Item.ModelLabel.Value = itpak.ResourceModule.gLbMainModel + ":";
            Item.Error.Value = System.Windows.Visibility.Hidden;
            Item.BatteryLow.Value = System.Windows.Visibility.Hidden;
            Item.KouseiAlm.Value = System.Windows.Visibility.Hidden;

            // ボタン
            Item.BtnKiKiSelect.Value = itpak.ResourceModule.gBtnNameKikiSelect;
            Item.BtnQuickMenu.Value = itpak.ResourceModule.gBtnNameQuick;

            // タブ
            Item.TabAll.Value = itpak.ResourceModule.gTabAllSet;
            Item.TabOne.Value = itpak.ResourceModule.gTabOneSet;
            Item.TabControl.Value = itpak.ResourceModule.gTabControl;

            Item.StateMsg.Value = string.Empty;

            #endregion UIリソース情報設定

        }


    }
}
