/*
 * Handles the menu window's commands, which its own comments say are called from XAML, and each
 * receives the window as a dynamic object. Most commands hide that window and hand control to
 * another view, or run an action on the main form. The quick-measure, quick-save and main-app
 * commands first require a USB dongle check. The quick-measure command checks the dongle only when
 * the guidance form's start mode is StartDataAcq.
 */
using itpak;
using itpak.Solronix;
using static itpak.Solronix.ComFactory;
using itpak.My_Project;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;

namespace MainApl.ViewModels
{
	public class MenuWinModel
	{
		// ☆xamlから呼ばれる
		/// <summary>
		/// 簡単測定 
		/// </summary>
		public void QuickMeasureStar(dynamic winObj)
		{
			// 測定準備モードでUSBドングルを確認できない場合は終了する
			if (FormFactory.FormGuidance.m_startMode == itpak.My_Project.FormFactory.IStartMode.StartDataAcq && !CommonModule.CheckUSBDongle(winObj)) return;

			SetTopMost(winObj, true);

			// 前面にしても表示されないので、手動でActivateすべき
			winObj.Activate();

			// 測定項目がない場合はエラーを表示する
			if (ListupVCP.gITVCPItemList.Count <= 0)
			{
				// An empty measurement item list (Count of zero) stops here, before any project
				// file is opened.
				CommonModule.DisplayError(winObj, ResourceModule.gMessage18, ResourceModule.gCaption1);
				return;
			}

			// プロジェクトファイルを開けなかった場合は、ウインドウを再表示して終了する
			if (!Conversions.ToBoolean(CommonModule.FormMain.QuickOpenProjectFile(winObj)))
			{
				// Setting TopMost to true and then back to false around Show brings the window to
				// the front without keeping it pinned there.
				winObj.TopMost = true;
				winObj.Show();
				winObj.TopMost = false;
				return;
			}

			// Unlike the failure path, TopMost is left true when ExecuteDataAcq is called.
			winObj.TopMost = true;
			winObj.Activate();
			CommonModule.FormMain.ExecuteDataAcq(winObj, true);
		}

		// ☆xamlから呼ばれる
		/// <summary>
		/// 簡単保存
		/// </summary>
		public void QuickExcelFileSave(dynamic winObj)
		{
			// The export runs only if the dongle check passes; otherwise nothing happens.
			if (!CommonModule.CheckUSBDongle(winObj)) return;
			CommonModule.FormMain.ExportExcelFilePrc(winObj);
		}

		// ☆xamlから呼ばれる
		/// <summary>
		/// 簡単保存
		/// </summary>
		public void QuickTextFileSave(dynamic winObj)
		{
			if (!CommonModule.CheckUSBDongle(winObj)) return;
			CommonModule.FormMain.ExportTextFilePrc(winObj);
		}

		// ☆xamlから呼ばれる
		/// <summary>
		/// メインアプリに移動する。
		/// </summary>
		/// <remarks></remarks>
		public void QuickMainApp(dynamic winObj)
		{
			// USBドングルを確認できない場合は終了する
			if (!CommonModule.CheckUSBDongle(winObj)) return;

			// The main form is prepared before the menu window is hidden and the main form is
			// shown.
			CommonModule.FormMain.PrepareSwitchToMainMenu();

			// メインメニューウインドウ表示処理
			winObj.Hide();
			// The TopMost true/false pair raises FormMain to the front without leaving it always
			// on top.
			CommonModule.FormMain.TopMost = true;
			CommonModule.FormMain.ShowCommand(true);
			CommonModule.FormMain.TopMost = false;
		}

		//☆xamlから呼ばれる
		/// <summary>
		/// かんたんアプリに移動する。
		/// </summary>
		/// <remarks></remarks>
		public void KantanApp(dynamic winObj)
		{
			// メインメニューウインドウ非表示処理
			winObj.Hide();
			ComFactory.KikiIfoListWinModel.ShowkikiSelectView(true);
		}

		// ☆xamlから呼ばれる
		/// <summary>
		/// 輝度計情報画面へ移動する。
		/// </summary>
		/// <remarks></remarks>
		public void KikiInfoApp(dynamic winObj)
		{
			// メインメニューウインドウ非表示処理
			winObj.Hide();
			ComFactory.KikiIfoListWinModel.ShowkikiInfoView(true);
		}

		// ☆xamlから呼ばれる
		/// <summary>
		/// かんたん設定アプリに移動する。
		/// </summary>
		public void SetupApp(dynamic winObj)
		{
			// Reuses the main form's menu click handler, passing the window as sender and null
			// event arguments.
			FormFactory.TFormMain.OptionStripMenuItem_Click(winObj, null);
		}

		// ☆xamlから呼ばれる
		/// <summary>
		/// バージョン情報を表示する 
		/// </summary>
		public void VersionInfo(dynamic winObj)
		{
			FormFactory.AboutBox.ShowDialog(winObj);
		}

		// ☆xamlから呼ばれる
		/// <summary>
		/// ログアウト
		/// </summary>
		public void LoginLogout(dynamic winObj)
		{
			// Logout is called only when a user id is set, but the login view is shown either way.
			if (string.IsNullOrEmpty(LoginInfo.LoginUserId) == false)
				// ログインしていた場合は、ログアウトさせる
				LoginInfo.Logout(winObj);

			// ログイン画面は開く
			winObj.Hide();
			ComFactory.LoginWinModel.ShowView();
		}

		// ☆xamlから呼ばれる
		/// <summary>
		/// Close the window
		/// </summary>
		/// <remarks></remarks>
		public void QuickExitApp(dynamic winObj)
		{
			winObj.Close();
		}

		/// <summary>
		/// 画面アクティブ状態を変更する
		/// </summary>
		private void SetTopMost(dynamic obj, bool flg)
		{
			obj.TopMost = flg;
		}
	}
}
