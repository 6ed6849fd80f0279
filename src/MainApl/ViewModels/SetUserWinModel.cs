using System;
using System.Collections.Generic;
using System.Windows;

namespace MainApl.ViewModels
{
    public class SetUserWinModel
    {
        private const int FROM_LOGIN = 0;
        private const int FROM_MENU = 0;

        public jaldevia.Main_Module.SetUserPageItem PageItem { get; set; }

        private jaldevia.Main_Module.UserInfoMng m_userInfoMng;
        public int m_focusNum = -1;
        private List<string> m_userInfoList;
        private int m_fromPage;

        public void Init()
        {
            PageItem.BtnNameList.Add("登録");
            PageItem.BtnNameList.Add("削除");
            PageItem.BtnNameList.Add("キャンセル");

            m_userInfoMng = jaldevia.Main_Module.UserInfoMng.CreateInstance();
        }

        public void ShowView(int fromPage)
        {
            this.m_fromPage = fromPage;
            if (null == PageItem)
            {
                var win = jaldevia.Solronix.ComFactory.SetUserWin;
            }

            PageItem.ComboxList.Clear();
            PageItem.ComboxList.Add(jaldevia.ResourceModule.gAddNewUser);
            this.m_userInfoList = m_userInfoMng.GetIdList();
            if (null != m_userInfoList)
            {
                foreach(var userId in m_userInfoList)
                {
                    PageItem.ComboxList.Add(userId);
                }
            }
            PageItem.UserName.Value = string.Empty;
            PageItem.UserID.Value = string.Empty;
            PageItem.Label_ErrMsg.Value = string.Empty;
            InitPassword();
            InitNewPassword();
            InitRePassword();

            PageItem.ComboxSelectedIndex.Value = 0;
            
            UpdateViewResourceString();

            jaldevia.Solronix.ComFactory.SetUserWin.ShowDialog();
        }

        public void ComboxSelectedIndexChanged()
        {
            PageItem.Label_ErrMsg.Value = string.Empty;
            InitPassword();
            InitNewPassword();
            InitRePassword();

            var selectNum = this.PageItem.ComboxSelectedIndex.Value;
            if(-1 == selectNum)
            {
                return;
            }

            if(0 == selectNum)
            {
                PageItem.IsUserIDEnable.Value = true;
                PageItem.IsPasswordEnable.Value = false;
                PageItem.IsDelBtnEnable.Value = false;
                PageItem.UserName.Value = string.Empty;
                PageItem.UserID.Value = string.Empty;
            }
            else
            {
                PageItem.IsUserIDEnable.Value = false;
                PageItem.IsPasswordEnable.Value = true;
                PageItem.IsDelBtnEnable.Value = true;

                var userInfo = m_userInfoMng.GetUser(m_userInfoList[selectNum - 1]);
                PageItem.UserName.Value = userInfo.Name;
                PageItem.UserID.Value = userInfo.Id;
            }
        }

        private void InitPassword()
        {
            if (!string.IsNullOrEmpty(this.PageItem.Password.Value))
            {
                PageItem.Password.Value = string.Empty;
            }
        }
        
        private void InitNewPassword()
        {
            if (!string.IsNullOrEmpty(this.PageItem.NewPassword.Value))
            {
                PageItem.NewPassword.Value = string.Empty;
            }
        }
        
        private void InitRePassword()
        {
            if (!string.IsNullOrEmpty(this.PageItem.RePassword.Value))
            {
                PageItem.RePassword.Value = string.Empty;
            }
        }

        #region 登録ボタン

        public void RegistCommand(string param)
        {
            this.m_focusNum = -1;

            string updateMsg = string.Empty;
            var selectNum = this.PageItem.ComboxSelectedIndex.Value;

            if (-1 == selectNum)
            {
                return;
            }                
            else if(0== selectNum)
            {
                if (!AddUser())
                {
                    return;
                }
                updateMsg = jaldevia.ResourceModule.gAddNewUser;
            }
            else
            {
                if (!UpdateUser(out updateMsg))
                {
                    return;
                }
            }

            if (string.IsNullOrEmpty(updateMsg))
            {
                var updateMsg2 = jaldevia.ResourceModule.gUserName + "、" + jaldevia.ResourceModule.gPasswordMes;
                PageItem.Label_ErrMsg.Value = string.Format(jaldevia.ResourceModule.gErrMessage2, updateMsg2);
                return;
            }

            jaldevia.Solronix.ComFactory.SetUserWin.Hide();
            jaldevia.Solronix.ComFactory.SetUserFinishWinModel.ShowView(m_fromPage, updateMsg);
        }

        private bool AddUser()
        {
            if (!CheckUserID())
            {
                return false;
            }
            if (!CheckUserName())
            {
                return false;
            }
            if (!CheckPassword())
            {
                return false;
            }

            var userInfo = CreateUserInfo();
            userInfo.Id = this.PageItem.UserID.Value;
            userInfo.Name = this.PageItem.UserName.Value;
            userInfo.Passwd = this.PageItem.NewPassword.Value;

            try
            {
                m_userInfoMng.UpdateUserInfo(userInfo, true);
            }
            catch (Exception )
            {
                PageItem.Label_ErrMsg.Value = jaldevia.ResourceModule.gErrMessage6;
                return false;
            }
            return true;
        }

        private bool UpdateUser(out string updateMsg)
        {
            bool chnageFlag = false;
            updateMsg = string.Empty;

            var userInfo = CreateUserInfo();

            //ユーザ名
            if (!string.IsNullOrWhiteSpace(this.PageItem.UserName.Value))
            {
                if (!CheckUserName())
                {
                    return false;
                }
                userInfo.Name = this.PageItem.UserName.Value;
                updateMsg = jaldevia.ResourceModule.gUserName;
            }

            //パスワード
            if (!string.IsNullOrWhiteSpace(this.PageItem.NewPassword.Value) ||
               !string.IsNullOrWhiteSpace(this.PageItem.RePassword.Value))
            {
                if (!CheckCurentPass())
                {
                    return false;
                }
                if (!CheckPassword())
                {
                    return false;
                }
                userInfo.Passwd = this.PageItem.NewPassword.Value;
                chnageFlag = true;

                if (string.IsNullOrEmpty(updateMsg))
                {
                    updateMsg = jaldevia.ResourceModule.gPasswordMes;
                }
                else
                {
                    updateMsg = updateMsg + "、" + jaldevia.ResourceModule.gPasswordMes;
                }
            }

            try
            {
                m_userInfoMng.UpdateUserInfo(userInfo, chnageFlag);
            }
            catch (Exception )
            {
                PageItem.Label_ErrMsg.Value = jaldevia.ResourceModule.gErrMessage6;
                return false;
            }
            return true;
        }



        private jaldevia.Main_Module.UserInfo CreateUserInfo()
        {
            var userInfo = new jaldevia.Main_Module.UserInfo();

            var orgInfo = m_userInfoMng.GetUser(this.PageItem.UserID.Value);
            if (null != orgInfo)
            {
                userInfo.Id = orgInfo.Id;
                userInfo.Name = orgInfo.Name;
                userInfo.Passwd = orgInfo.Passwd;
                userInfo.PasswdHistory = orgInfo.PasswdHistory;
                userInfo.DeleteHistory = orgInfo.DeleteHistory;
            }
            return userInfo;
        }

        private bool CheckUserID()
        {
            if (string.IsNullOrWhiteSpace(this.PageItem.UserID.Value))
            {
                SetFocus(1);
                PageItem.Label_ErrMsg.Value = string.Format(jaldevia.ResourceModule.gErrMessage2, jaldevia.ResourceModule.gUserId);
                return false;
            }
            if(!jaldevia.Solronix.ComChecker.IsStrlen(8,32, this.PageItem.UserID.Value))
            {
                SetFocus(1);
                PageItem.Label_ErrMsg.Value = string.Format(jaldevia.ResourceModule.gErrMessage11, jaldevia.ResourceModule.gUserId);
                return false;
            }
            var check = m_userInfoMng.GetUser(this.PageItem.UserID.Value);
            if (null != check && !check.DeleteFlag)
            {
                SetFocus(1);
                PageItem.Label_ErrMsg.Value = jaldevia.ResourceModule.gErrMessage7;
                return false;
            }
            return true;
        }
        
        private bool CheckUserName()
        {
            if (string.IsNullOrWhiteSpace(this.PageItem.UserName.Value))
            {
                SetFocus(0);
                PageItem.Label_ErrMsg.Value = string.Format(jaldevia.ResourceModule.gErrMessage2, jaldevia.ResourceModule.gUserName);
                return false;
            }
            if (!jaldevia.Solronix.ComChecker.IsStrlen(1, 32, this.PageItem.UserName.Value))
            {
                SetFocus(0);
                PageItem.Label_ErrMsg.Value = string.Format(jaldevia.ResourceModule.gErrMessage10, jaldevia.ResourceModule.gUserName);
                return false;
            }
            return true;
        }
        
        private bool CheckCurentPass()
        {
            if (string.IsNullOrWhiteSpace(this.PageItem.Password.Value))
            {
                SetFocus(2);
                PageItem.Label_ErrMsg.Value = string.Format(jaldevia.ResourceModule.gErrMessage2, jaldevia.ResourceModule.gCurPassword);
                return false;
            }
            if (!m_userInfoMng.IsAuthentication(PageItem.UserID.Value, PageItem.Password.Value))
            {
                SetFocus(2);
                PageItem.Label_ErrMsg.Value = string.Format(jaldevia.ResourceModule.gErrMessage2, jaldevia.ResourceModule.gCurPassword);
                return false;
            }
            return true;
        }

        private bool CheckPassword()
        {
            if (string.IsNullOrWhiteSpace(this.PageItem.NewPassword.Value))
            {
                SetFocus(3);
                PageItem.Label_ErrMsg.Value = string.Format(jaldevia.ResourceModule.gErrMessage2, jaldevia.ResourceModule.gNewPassword);
                return false;
            }
            if (string.IsNullOrWhiteSpace(this.PageItem.RePassword.Value))
            {
                SetFocus(4);
                PageItem.Label_ErrMsg.Value = string.Format(jaldevia.ResourceModule.gErrMessage2, jaldevia.ResourceModule.gRePassword);
                return false;
            }
            if(!this.PageItem.NewPassword.Value.Equals(this.PageItem.RePassword.Value))
            {
                SetFocus(3);
                PageItem.Label_ErrMsg.Value = string.Format(jaldevia.ResourceModule.gErrMessage9, jaldevia.ResourceModule.gNewPassword, jaldevia.ResourceModule.gRePassword);
                return false;
            }

            var orgInfo = m_userInfoMng.GetUser(this.PageItem.UserID.Value);
            if (null != orgInfo && m_userInfoMng.IsPasswordExists(orgInfo.PasswdHistory, this.PageItem.NewPassword.Value))
            {
                SetFocus(3);
                PageItem.Label_ErrMsg.Value = jaldevia.ResourceModule.gErrMessage8;
                return false;

            }
            if (!jaldevia.Solronix.ComChecker.IsStrlen(8, 32, this.PageItem.NewPassword.Value))
            {
                SetFocus(3);
                PageItem.Label_ErrMsg.Value = string.Format(jaldevia.ResourceModule.gErrMessage11, jaldevia.ResourceModule.gNewPassword);
                return false;
            }
            return true;
        }

        private void SetFocus(int num)
        {
            this.m_focusNum = num;
        }

        #endregion

        #region 削除ボタン

        public void DelCommand(string param)
        {
            //ログイン中のユーザーは削除不可
            if (!string.IsNullOrEmpty(jaldevia.Solronix.LoginInfo.LoginUserId) && jaldevia.Solronix.LoginInfo.LoginUserId.Equals(PageItem.UserID.Value))
            {
                PageItem.Label_ErrMsg.Value = jaldevia.ResourceModule.gErrMessage21;
                return;
            }

            var userInfo = m_userInfoMng.GetUser(this.PageItem.UserID.Value);

            try
            {
                m_userInfoMng.DelUserInfo(userInfo);
            }
            catch (Exception )
            {
                PageItem.Label_ErrMsg.Value = jaldevia.ResourceModule.gErrMessage6;
                return;
            }
            
            jaldevia.Solronix.ComFactory.SetUserWin.Hide();
            jaldevia.Solronix.ComFactory.SetUserFinishWinModel.ShowView(m_fromPage, jaldevia.ResourceModule.gDeleteButton);
        }

        #endregion

        #region キャンセルボタン

        public void CancelCommand(string param)
        {
            jaldevia.Solronix.ComFactory.SetUserWin.Hide();
            if (FROM_LOGIN == m_fromPage)
            {
                jaldevia.Solronix.ComFactory.LoginWinModel.ShowView();
            }
            else //FROM_MENU
            {
                jaldevia.CommonModule.FormMenu.ShowCommand();
            }
        }

        #endregion

        public void UpdateViewResourceString()
        {
            PageItem.DefFontFamily.Value = jaldevia.ResourceModule.gDefaultFontFamily;
            PageItem.DefFontSize.Value = jaldevia.ResourceModule.gDefaultFontSize;

            PageItem.Title.Value = jaldevia.ResourceModule.gUserManage;
            PageItem.Label_SelectUser.Value = jaldevia.ResourceModule.gSelectUser;
            PageItem.Label_UserName.Value = jaldevia.ResourceModule.gUserName;
            PageItem.Label_UserID.Value = jaldevia.ResourceModule.gUserId;
            PageItem.Label_Password.Value = jaldevia.ResourceModule.gCurPassword;
            PageItem.Label_NewPassword.Value = jaldevia.ResourceModule.gNewPassword;
            PageItem.Label_RePassword.Value = jaldevia.ResourceModule.gRePassword;

            PageItem.BtnNameList[0] = jaldevia.ResourceModule.gRegist;
            PageItem.BtnNameList[1] = jaldevia.ResourceModule.gDeleteButton;
            PageItem.BtnNameList[2] = jaldevia.ResourceModule.gCancelButton;
        }
        
    }
}
