using jaldevia;
using System.Collections.Generic;

namespace MainApl.ViewModels
{
    public class LoginWinModel
    {
        public jaldevia.Main_Module.LoginPageItem PageItem { get; set; }

        private jaldevia.Main_Module.UserInfoMng m_userInfoMng;
        private List<string> m_userInfoList;

        public void Init()
        {
            PageItem.BtnNameList.Add("ログイン");
            PageItem.BtnNameList.Add("ログインせずに開始");
            PageItem.BtnNameList.Add("ユーザ登録・更新");
            PageItem.BtnNameList.Add("終了");

            PageItem.ComboxSelectedIndex.Value = -1;

            m_userInfoMng = jaldevia.Main_Module.UserInfoMng.CreateInstance();
        }

        public void ShowView()
        {
            jaldevia.Solronix.ComFactory.LoginWin.Show();
            PageItem.ComboxList.Clear();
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

            if(string.IsNullOrEmpty(userId) || string.IsNullOrEmpty(passWord))
            {
                PageItem.Label_ErrMsg.Value = jaldevia.ResourceModule.gErrMessage5;
                return;
            }
            //パスワード確認
            if (!m_userInfoMng.IsAuthentication(userId, passWord))
            {
                PageItem.Label_ErrMsg.Value = jaldevia.ResourceModule.gErrMessage5;
                return;
            }
            jaldevia.Solronix.LoginInfo.Login(userId);
            this.NextPageShow();
        }

        public void StartCommand(string para)
        {
            jaldevia.Solronix.LoginInfo.Login(string.Empty);
            this.NextPageShow();
        }

        public void SetUserCommand(string para)
        {
            jaldevia.Solronix.ComFactory.SetUserWinModel.ShowView(0);
        }

        public void CloseCommand(string para)
        {
            var methodId = "LoginWinModel.CloseCommand";

            jaldevia.Solronix.ComLogger.Log.Debug(methodId, "Start");
            var mainForm = jaldevia.CommonModule.FormMain;
            mainForm.Close();
            jaldevia.Solronix.ComLogger.Log.Debug(methodId, "End 1");

            if (null == jaldevia.CommonModule.m_mainApplicationContext.MainForm)
            {
                jaldevia.CommonModule.m_mainApplicationContext.ExitThread();
            }
            jaldevia.Solronix.ComLogger.Log.Debug(methodId, "End 2");
        }

        private void NextPageShow()
        {
            if (jaldevia.CommonModule.FindTheHidWithWMI())
            {
                jaldevia.Solronix.ComFactory.LoginWin.Hide();
                jaldevia.CommonModule.NextPage(false);
            }
            else
            {
                jaldevia.Solronix.ComFactory.LoginWin.Hide();
                jaldevia.My_Project.FormFactory.TFormMenu.ShowCommand();
            }
        }

        #region 表示文言更新

        public void UpdateViewResourceString()
        {
            PageItem.DefFontFamily.Value = jaldevia.ResourceModule.gDefaultFontFamily;
            PageItem.DefFontSize.Value = jaldevia.ResourceModule.gDefaultFontSize;

            PageItem.Title.Value = jaldevia.ResourceModule.gLogin;
            PageItem.Label_UserID.Value = jaldevia.ResourceModule.gUserId;
            PageItem.Label_Password.Value = jaldevia.ResourceModule.gPassword;

            PageItem.BtnNameList[0] = jaldevia.ResourceModule.gLogin;
            PageItem.BtnNameList[1] = jaldevia.ResourceModule.gNotLoginStart;
            PageItem.BtnNameList[2] = jaldevia.ResourceModule.gUserManage;
            PageItem.BtnNameList[3] = jaldevia.ResourceModule.gQuickExit;
        }


        #endregion
    }
}
