/*
 * Runs the login window and decides where the application goes after it. Init fills the four
 * button captions and creates the user-info manager, so it must run before ShowView or any
 * command. ShowView shows the window, reloads the combo box with stored user IDs, clears the
 * inputs and applies resource strings. The commands then log in with a checked password, start
 * with an empty login user, open the user-management dialog with caller code 0, or close the main
 * form. Either login path ends in NextPageShow, which hides this window before opening the next
 * screen.
 */
using itpak;
using System.Collections.Generic;

namespace MainApl.ViewModels
{
    public class LoginWinModel
    {
        public itpak.Main_Module.LoginPageItem PageItem { get; set; }

        private itpak.Main_Module.UserInfoMng m_userInfoMng;
        private List<string> m_userInfoList;

        public void Init()
        {
            // These captions are placeholders: UpdateViewResourceString overwrites indexes 0 to 3
            // with resource strings, so the order added here must match those indexes.
            PageItem.BtnNameList.Add("ログイン");
            PageItem.BtnNameList.Add("ログインせずに開始");
            PageItem.BtnNameList.Add("ユーザ登録・更新");
            PageItem.BtnNameList.Add("終了");

            // -1 leaves the user-ID combo box with no entry selected.
            PageItem.ComboxSelectedIndex.Value = -1;

            m_userInfoMng = itpak.Main_Module.UserInfoMng.CreateInstance();
        }

        public void ShowView()
        {
            itpak.Solronix.ComFactory.LoginWin.Show();
            PageItem.ComboxList.Clear();
            // GetIdList may return null, in which case the combo box stays empty after the Clear
            // above.
            this.m_userInfoList = m_userInfoMng.GetIdList();

            if (null != m_userInfoList)
            {
                foreach(var userId in m_userInfoList)
                {
                    PageItem.ComboxList.Add(userId);
                }
            }

            PageItem.UserID.Value = string.Empty;
            PageItem.Password.Value = string.Empty;
            PageItem.Label_ErrMsg.Value = string.Empty;
            UpdateViewResourceString();
        }

        public void LoginCommand(string para)
        {
            var userId = PageItem.UserID.Value;
            var passWord = PageItem.Password.Value;

            // An empty ID or password shows the same gErrMessage5 as a failed password check
            // below, so the two cases look alike to the user.
            if(string.IsNullOrEmpty(userId) || string.IsNullOrEmpty(passWord))
            {
                PageItem.Label_ErrMsg.Value = itpak.ResourceModule.gErrMessage5;
                return;
            }
            //パスワード確認
            if (!m_userInfoMng.IsAuthentication(userId, passWord))
            {
                PageItem.Label_ErrMsg.Value = itpak.ResourceModule.gErrMessage5;
                return;
            }
            // Records the authenticated ID; StartCommand passes an empty string instead, which
            // DelCommand in SetUserWinModel treats as no logged-in user.
            itpak.Solronix.LoginInfo.Login(userId);
            this.NextPageShow();
        }

        public void StartCommand(string para)
        {
            itpak.Solronix.LoginInfo.Login(string.Empty);
            this.NextPageShow();
        }

        public void SetUserCommand(string para)
        {
            // 0 becomes SetUserWinModel.m_fromPage, which CancelCommand compares with FROM_LOGIN
            // to decide whether to reopen this window.
            itpak.Solronix.ComFactory.SetUserWinModel.ShowView(0);
        }

        public void CloseCommand(string para)
        {
            var methodId = "LoginWinModel.CloseCommand";

            itpak.Solronix.ComLogger.Log.Debug(methodId, "Start");
            var mainForm = itpak.CommonModule.FormMain;
            mainForm.Close();
            itpak.Solronix.ComLogger.Log.Debug(methodId, "End 1");

            // ExitThread runs only if closing the main form left the application context with no
            // main form.
            if (null == itpak.CommonModule.m_mainApplicationContext.MainForm)
            {
                itpak.CommonModule.m_mainApplicationContext.ExitThread();
            }
            itpak.Solronix.ComLogger.Log.Debug(methodId, "End 2");
        }

        private void NextPageShow()
        {
            // Both branches hide the login window first; a true result goes to NextPage(false),
            // otherwise the menu form is shown.
            if (itpak.CommonModule.FindTheHidWithWMI())
            {
                itpak.Solronix.ComFactory.LoginWin.Hide();
                itpak.CommonModule.NextPage(false);
            }
            else
            {
                itpak.Solronix.ComFactory.LoginWin.Hide();
                itpak.My_Project.FormFactory.TFormMenu.ShowCommand();
            }
        }

        #region 表示文言更新

        public void UpdateViewResourceString()
        {
            PageItem.DefFontFamily.Value = itpak.ResourceModule.gDefaultFontFamily;
            PageItem.DefFontSize.Value = itpak.ResourceModule.gDefaultFontSize;

            PageItem.Title.Value = itpak.ResourceModule.gLogin;
            PageItem.Label_UserID.Value = itpak.ResourceModule.gUserId;
            PageItem.Label_Password.Value = itpak.ResourceModule.gPassword;

            PageItem.BtnNameList[0] = itpak.ResourceModule.gLogin;
            PageItem.BtnNameList[1] = itpak.ResourceModule.gNotLoginStart;
            PageItem.BtnNameList[2] = itpak.ResourceModule.gUserManage;
            PageItem.BtnNameList[3] = itpak.ResourceModule.gQuickExit;
        }


        #endregion
    }
}
