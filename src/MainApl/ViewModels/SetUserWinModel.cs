/*
 * Runs the modal dialog that adds, updates and deletes stored users. ShowView records which page
 * opened it, fills the combo box with an "add new user" entry at index 0 followed by the stored
 * IDs, clears every field and opens the dialog. Index 0 selects add mode; index n of 1 or more
 * maps to m_userInfoList[n - 1]. RegistCommand sends the input to AddUser or UpdateUser. Their
 * Check methods stop at the first failure, setting Label_ErrMsg and m_focusNum. After a successful
 * register or delete the dialog is hidden and SetUserFinishWinModel is shown with the caller page
 * and a message. Init must run before ShowView.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace MainApl.ViewModels
{
    public class SetUserWinModel
    {
        private const int FROM_LOGIN = 0;
        private const int FROM_MENU = 0;

        public itpak.Main_Module.SetUserPageItem PageItem { get; set; }

        private itpak.Main_Module.UserInfoMng m_userInfoMng;
        /// <summary>
        /// Index of the input to focus after a failed check: 0 user name, 1 user ID, 2 current
        /// password, 3 new password, 4 re-entered password, -1 none. It is set only through
        /// SetFocus and reset at the start of RegistCommand.
        /// </summary>
        public int m_focusNum = -1;
        private List<string> m_userInfoList;
        /// <summary>
        /// Caller code from ShowView; it is passed on to SetUserFinishWinModel and compared with
        /// FROM_LOGIN in CancelCommand.
        /// </summary>
        private int m_fromPage;

        public void Init()
        {
            PageItem.BtnNameList.Add("登録");
            PageItem.BtnNameList.Add("削除");
            PageItem.BtnNameList.Add("キャンセル");

            m_userInfoMng = itpak.Main_Module.UserInfoMng.CreateInstance();
        }

        public void ShowView(int fromPage)
        {
            this.m_fromPage = fromPage;
            if (null == PageItem)
            {
                var win = itpak.Solronix.ComFactory.SetUserWin;
            }

            // The list is rebuilt on every call, and the leading add-new entry shifts each stored
            // ID one index past its position in m_userInfoList.
            PageItem.ComboxList.Clear();
            PageItem.ComboxList.Add(itpak.ResourceModule.gAddNewUser);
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

            // Index 0 selects the add-new entry, so the dialog opens in add mode.
            PageItem.ComboxSelectedIndex.Value = 0;
            
            UpdateViewResourceString();

            // Opened modally as the last step, after all fields and captions have been set.
            itpak.Solronix.ComFactory.SetUserWin.ShowDialog();
        }

        /// <summary>
        /// Every selection change first wipes the error message and all three password fields, so
        /// typed passwords never carry over to another user.
        /// </summary>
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

            // Add mode: the ID is editable, the current-password field and delete button are
            // disabled, and name and ID start blank.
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
                // Edit mode: the ID is locked, and the current password is enabled because
                // UpdateUser requires it before changing a password.
                PageItem.IsUserIDEnable.Value = false;
                PageItem.IsPasswordEnable.Value = true;
                PageItem.IsDelBtnEnable.Value = true;

                // For example, combo index 2 reads m_userInfoList[1]; this relies on both lists
                // being filled in the same order in ShowView.
                var userInfo = m_userInfoMng.GetUser(m_userInfoList[selectNum - 1]);
                PageItem.UserName.Value = userInfo.Name;
                PageItem.UserID.Value = userInfo.Id;
            }
        }

        /// <summary>
        /// Each of these three Init methods clears its field only when it is non-empty.
        /// </summary>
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
            // Clears the focus left by an earlier failed attempt before the checks run again.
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
                updateMsg = itpak.ResourceModule.gAddNewUser;
            }
            else
            {
                if (!UpdateUser(out updateMsg))
                {
                    return;
                }
            }

            // UpdateUser returns true with an empty message when neither name nor password was
            // entered; UpdateUserInfo has already run with the unchanged record by then. The error
            // names both fields, built from gUserName + "、" + gPasswordMes.
            if (string.IsNullOrEmpty(updateMsg))
            {
                var updateMsg2 = itpak.ResourceModule.gUserName + "、" + itpak.ResourceModule.gPasswordMes;
                PageItem.Label_ErrMsg.Value = string.Format(itpak.ResourceModule.gErrMessage2, updateMsg2);
                return;
            }

            itpak.Solronix.ComFactory.SetUserWin.Hide();
            itpak.Solronix.ComFactory.SetUserFinishWinModel.ShowView(m_fromPage, updateMsg);
        }

        /// <summary>
        /// Checks ID, then name, then password, stopping at the first failure. CheckUserID accepts
        /// an ID whose stored record is flagged deleted, so CreateUserInfo may copy that record's
        /// histories before Id, Name and Passwd are overwritten. The true flag is the one
        /// UpdateUser sets only when a password changes.
        /// </summary>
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
                PageItem.Label_ErrMsg.Value = itpak.ResourceModule.gErrMessage6;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only fields with input are changed: the name block runs when the name is non-blank, and
        /// the password block runs when either new-password field is non-blank. updateMsg lists
        /// what changed, for example gUserName + "、" + gPasswordMes when both are changed.
        /// </summary>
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
                updateMsg = itpak.ResourceModule.gUserName;
            }

            //パスワード
            if (!string.IsNullOrWhiteSpace(this.PageItem.NewPassword.Value) ||
               !string.IsNullOrWhiteSpace(this.PageItem.RePassword.Value))
            {
                // A password change needs the current password to authenticate before the new one
                // is checked.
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
                    updateMsg = itpak.ResourceModule.gPasswordMes;
                }
                else
                {
                    updateMsg = updateMsg + "、" + itpak.ResourceModule.gPasswordMes;
                }
            }

            try
            {
                m_userInfoMng.UpdateUserInfo(userInfo, chnageFlag);
            }
            catch (Exception )
            {
                PageItem.Label_ErrMsg.Value = itpak.ResourceModule.gErrMessage6;
                return false;
            }
            return true;
        }



        /// <summary>
        /// Starts from the stored record for the entered ID when one exists, so unedited values,
        /// including PasswdHistory and DeleteHistory, are kept. For an unknown ID it returns a
        /// blank UserInfo.
        /// </summary>
        private itpak.Main_Module.UserInfo CreateUserInfo()
        {
            var userInfo = new itpak.Main_Module.UserInfo();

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
                PageItem.Label_ErrMsg.Value = string.Format(itpak.ResourceModule.gErrMessage2, itpak.ResourceModule.gUserId);
                return false;
            }
            // IDs must be 8 to 32 characters by ComChecker.IsStrlen.
            if(!itpak.Solronix.ComChecker.IsStrlen(8,32, this.PageItem.UserID.Value))
            {
                SetFocus(1);
                PageItem.Label_ErrMsg.Value = string.Format(itpak.ResourceModule.gErrMessage11, itpak.ResourceModule.gUserId);
                return false;
            }
            var check = m_userInfoMng.GetUser(this.PageItem.UserID.Value);
            // Only an existing record that is not flagged deleted counts as a duplicate; a deleted
            // user's ID can be registered again.
            if (null != check && !check.DeleteFlag)
            {
                SetFocus(1);
                PageItem.Label_ErrMsg.Value = itpak.ResourceModule.gErrMessage7;
                return false;
            }
            return true;
        }
        
        private bool CheckUserName()
        {
            if (string.IsNullOrWhiteSpace(this.PageItem.UserName.Value))
            {
                SetFocus(0);
                PageItem.Label_ErrMsg.Value = string.Format(itpak.ResourceModule.gErrMessage2, itpak.ResourceModule.gUserName);
                return false;
            }
            // Names must be 1 to 32 characters.
            if (!itpak.Solronix.ComChecker.IsStrlen(1, 32, this.PageItem.UserName.Value))
            {
                SetFocus(0);
                PageItem.Label_ErrMsg.Value = string.Format(itpak.ResourceModule.gErrMessage10, itpak.ResourceModule.gUserName);
                return false;
            }
            return true;
        }
        
        private bool CheckCurentPass()
        {
            if (string.IsNullOrWhiteSpace(this.PageItem.Password.Value))
            {
                SetFocus(2);
                PageItem.Label_ErrMsg.Value = string.Format(itpak.ResourceModule.gErrMessage2, itpak.ResourceModule.gCurPassword);
                return false;
            }
            // A blank and a wrong current password produce the same message and focus.
            if (!m_userInfoMng.IsAuthentication(PageItem.UserID.Value, PageItem.Password.Value))
            {
                SetFocus(2);
                PageItem.Label_ErrMsg.Value = string.Format(itpak.ResourceModule.gErrMessage2, itpak.ResourceModule.gCurPassword);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks run in this order: new password present, re-entry present, the two equal
        /// (case-sensitive Equals), not found in the stored history, and 8 to 32 characters. A
        /// reused short password therefore reports the history error first. The history check is
        /// skipped for an ID with no stored record.
        /// </summary>
        private bool CheckPassword()
        {
            if (string.IsNullOrWhiteSpace(this.PageItem.NewPassword.Value))
            {
                SetFocus(3);
                PageItem.Label_ErrMsg.Value = string.Format(itpak.ResourceModule.gErrMessage2, itpak.ResourceModule.gNewPassword);
                return false;
            }
            if (string.IsNullOrWhiteSpace(this.PageItem.RePassword.Value))
            {
                SetFocus(4);
                PageItem.Label_ErrMsg.Value = string.Format(itpak.ResourceModule.gErrMessage2, itpak.ResourceModule.gRePassword);
                return false;
            }
            if(!this.PageItem.NewPassword.Value.Equals(this.PageItem.RePassword.Value))
            {
                SetFocus(3);
                PageItem.Label_ErrMsg.Value = string.Format(itpak.ResourceModule.gErrMessage9, itpak.ResourceModule.gNewPassword, itpak.ResourceModule.gRePassword);
                return false;
            }

            var orgInfo = m_userInfoMng.GetUser(this.PageItem.UserID.Value);
            if (null != orgInfo && m_userInfoMng.IsPasswordExists(orgInfo.PasswdHistory, this.PageItem.NewPassword.Value))
            {
                SetFocus(3);
                PageItem.Label_ErrMsg.Value = itpak.ResourceModule.gErrMessage8;
                return false;

            }
            if (!itpak.Solronix.ComChecker.IsStrlen(8, 32, this.PageItem.NewPassword.Value))
            {
                SetFocus(3);
                PageItem.Label_ErrMsg.Value = string.Format(itpak.ResourceModule.gErrMessage11, itpak.ResourceModule.gNewPassword);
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

        /// <summary>
        /// An empty LoginUserId, set by starting without login, never blocks deletion. The
        /// comparison is case-sensitive.
        /// </summary>
        public void DelCommand(string param)
        {
            //ログイン中のユーザーは削除不可
            if (!string.IsNullOrEmpty(itpak.Solronix.LoginInfo.LoginUserId) && itpak.Solronix.LoginInfo.LoginUserId.Equals(PageItem.UserID.Value))
            {
                PageItem.Label_ErrMsg.Value = itpak.ResourceModule.gErrMessage21;
                return;
            }

            var userInfo = m_userInfoMng.GetUser(this.PageItem.UserID.Value);

            try
            {
                // The record to delete is looked up by the ID in the field, which is locked while
                // an existing user is selected.
                m_userInfoMng.DelUserInfo(userInfo);
            }
            catch (Exception )
            {
                PageItem.Label_ErrMsg.Value = itpak.ResourceModule.gErrMessage6;
                return;
            }
            
            itpak.Solronix.ComFactory.SetUserWin.Hide();
            // gDeleteButton names the action in the finish message, just as gAddNewUser does for
            // registration.
            itpak.Solronix.ComFactory.SetUserFinishWinModel.ShowView(m_fromPage, itpak.ResourceModule.gDeleteButton);
        }

        #endregion

        #region キャンセルボタン

        /// <summary>
        /// The dialog is hidden before the next screen is chosen: the login window is reshown when
        /// m_fromPage equals FROM_LOGIN, and the menu is shown otherwise.
        /// </summary>
        public void CancelCommand(string param)
        {
            itpak.Solronix.ComFactory.SetUserWin.Hide();
            if (FROM_LOGIN == m_fromPage)
            {
                itpak.Solronix.ComFactory.LoginWinModel.ShowView();
            }
            else //FROM_MENU
            {
                itpak.CommonModule.FormMenu.ShowCommand();
            }
        }

        #endregion

        /// <summary>
        /// Button indexes 0 to 2 must match the order in which Init added the captions.
        /// </summary>
        public void UpdateViewResourceString()
        {
            PageItem.DefFontFamily.Value = itpak.ResourceModule.gDefaultFontFamily;
            PageItem.DefFontSize.Value = itpak.ResourceModule.gDefaultFontSize;

            PageItem.Title.Value = itpak.ResourceModule.gUserManage;
            PageItem.Label_SelectUser.Value = itpak.ResourceModule.gSelectUser;
            PageItem.Label_UserName.Value = itpak.ResourceModule.gUserName;
            PageItem.Label_UserID.Value = itpak.ResourceModule.gUserId;
            PageItem.Label_Password.Value = itpak.ResourceModule.gCurPassword;
            PageItem.Label_NewPassword.Value = itpak.ResourceModule.gNewPassword;
            PageItem.Label_RePassword.Value = itpak.ResourceModule.gRePassword;

            PageItem.BtnNameList[0] = itpak.ResourceModule.gRegist;
            PageItem.BtnNameList[1] = itpak.ResourceModule.gDeleteButton;
            PageItem.BtnNameList[2] = itpak.ResourceModule.gCancelButton;
        }
        
    }
}
