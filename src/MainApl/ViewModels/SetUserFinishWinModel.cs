using Reactive.Bindings;
using itpak;
using itpak.Main_Module;
using itpak.Solronix;

namespace MainApl.ViewModels
{
    public class SetUserFinishWinModel
    {
        private int m_fromPage;

        public SetUserFinishPageItem PageItem { get; set; }

        #region ユーザー登録画面表示処理
        /// <summary>
        /// ユーザー登録画面の初期表示を行う
        /// </summary>
        public void Init()
        {
            // Two message slots and two button slots; UpdateViewResourceString and ShowView rely
            // on these counts.
            PageItem.MsgList.Add("ユーザー登録を完了しました!");
            PageItem.MsgList.Add("");
            PageItem.BtnNameList.Add("続けて登録する");
            PageItem.BtnNameList.Add("ログイン画面へ");
        }

        public void ShowView(int fromPage, string updateItem)
        {
            if (PageItem == null)
            {
                var m = ComFactory.SetUserFinishWin;
            }

            // The item text is wrapped in parentheses, e.g. "UserID" becomes "(UserID)".
            var str = string.Format("({0})", updateItem);

            //メッセージ情報
            PageItem.MsgList.RemoveAt(1);
            // Removing index 1 and then adding keeps the list at two entries with the new text at
            // index 1, but only if Init already created both slots.
            PageItem.MsgList.Add(str);

            // Kept for ContinueCommand, which reopens the registration window for this same origin
            // page.
            this.m_fromPage = fromPage;
            UpdateViewResourceString();

            ComFactory.SetUserFinishWin.ShowDialog();
        }

        public void QuickMenuCommand(string param)
        {
            ComFactory.SetUserFinishWin.Hide();
            //クイックメニュー表示
            CommonModule.FormMenu.ShowCommand();
        }

        public void ContinueCommand(string param)
        {
            ComFactory.SetUserFinishWin.Hide();
            // The completion dialog is hidden before the registration window is shown again.
            ComFactory.SetUserWinModel.ShowView(this.m_fromPage);
        }

        public void FinishCommand(string param)
        {
            ComFactory.SetUserFinishWin.Hide();
            // The registration window is closed through its own cancel handler, which is called
            // with a null parameter.
            ComFactory.SetUserWinModel.CancelCommand(null);
        }

        /// <summary>
        /// 画面の表示文言をResourceから取得して設定を行う
        /// </summary>
        public void UpdateViewResourceString()
        {
            //フォント設定
            PageItem.DefFontFamily.Value = ResourceModule.gDefaultFontFamily;
            PageItem.DefFontSize.Value = ResourceModule.gDefaultFontSize;
            //タイトル設定
            PageItem.Title.Value = ResourceModule.gUpdateUserFinishTitle;

            //メッセージ情報
            PageItem.MsgList[0] = ResourceModule.gUpdateUserFinishMsg;

            //ボタン
            PageItem.BtnNameList[0] = ResourceModule.gBtnNameContinueRegist;
            PageItem.BtnNameList[1] = ResourceModule.gBtnNameFinish;
        }
        #endregion
    }
}
