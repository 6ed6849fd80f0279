using System;
using System.Collections.Generic;
using System.IO;
using itpak.Solronix;
using Newtonsoft.Json;

namespace itpak.Main_Module
{
    /// <summary>
    /// User store for login and user management. All users are kept as a JSON array of UserInfo
    /// in one file in the program's folder; every change is written to the file at once.
    /// Passwords, current and in the history, are kept as Cryptogram.EncryptString returns them.
    /// </summary>
    public class UserInfoMng
    {
        /// <summary>ユーザー情報ファイル名</summary>
        private const string USER_INFO_FILE = "itpak-user.json";

        /// <summary>
        /// One store for the process, so that a user added in the user management window is seen
        /// at once by the login window, which holds the store from its own Init.
        /// </summary>
        private static UserInfoMng m_instance;

        private readonly string m_filePath;
        private List<UserInfo> m_userList = new List<UserInfo>();

        private UserInfoMng()
        {
            m_filePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\" + USER_INFO_FILE;
        }

        /// <summary>
        /// ユーザー情報管理の取得
        /// </summary>
        /// <returns>ユーザー情報管理</returns>
        public static UserInfoMng CreateInstance()
        {
            // The file is read on the first call only; later calls return the same store.
            if (m_instance == null)
            {
                m_instance = new UserInfoMng();
                m_instance.Load();
            }
            return m_instance;
        }

        /// <summary>
        /// ユーザーIDリストの取得
        /// </summary>
        /// <returns>削除されていないユーザーのID</returns>
        public List<string> GetIdList()
        {
            // Deleted users are left out: they may not log in and are registered again as new
            // users.
            List<string> idList = new List<string>();
            foreach (UserInfo user in m_userList)
            {
                if (!user.DeleteFlag)
                {
                    idList.Add(user.Id);
                }
            }
            return idList;
        }

        /// <summary>
        /// ユーザー情報の取得
        /// </summary>
        /// <param name="id">ユーザーID</param>
        /// <returns>ユーザー情報（削除済みを含む）、無い場合はnull</returns>
        public UserInfo GetUser(string id)
        {
            // Deleted records are returned too; the caller checks DeleteFlag to allow an id to be
            // registered again.
            return m_userList.Find(user => user.Id == id);
        }

        /// <summary>
        /// 認証
        /// </summary>
        /// <param name="id">ユーザーID</param>
        /// <param name="password">入力されたパスワード</param>
        /// <returns>True:認証OK/False:認証NG</returns>
        public bool IsAuthentication(string id, string password)
        {
            UserInfo user = GetUser(id);
            if (user == null || user.DeleteFlag)
            {
                return false;
            }
            return Cryptogram.EncryptString(password) == user.Passwd;
        }

        /// <summary>
        /// パスワード履歴に存在するか
        /// </summary>
        /// <param name="passwdHistory">パスワード履歴（暗号化済み）</param>
        /// <param name="password">入力されたパスワード</param>
        /// <returns>True:使用済み/False:未使用</returns>
        public bool IsPasswordExists(List<string> passwdHistory, string password)
        {
            if (passwdHistory == null)
            {
                return false;
            }
            return passwdHistory.Contains(Cryptogram.EncryptString(password));
        }

        /// <summary>
        /// ユーザー情報の登録・更新
        /// </summary>
        /// <param name="userInfo">ユーザー情報</param>
        /// <param name="passwdChange">True:Passwdは入力されたパスワード（暗号化して履歴に追加）/False:Passwdは保存済みのまま</param>
        public void UpdateUserInfo(UserInfo userInfo, bool passwdChange)
        {
            if (passwdChange)
            {
                userInfo.Passwd = Cryptogram.EncryptString(userInfo.Passwd);
                if (userInfo.PasswdHistory == null)
                {
                    userInfo.PasswdHistory = new List<string>();
                }
                userInfo.PasswdHistory.Add(userInfo.Passwd);
            }
            SetUser(userInfo);
            Save();
        }

        /// <summary>
        /// ユーザー情報の削除
        /// </summary>
        /// <param name="userInfo">ユーザー情報</param>
        public void DelUserInfo(UserInfo userInfo)
        {
            // The record stays in the file, flagged, so its id and password history are kept for
            // a later registration of the same id. The history gets the time of the deletion.
            userInfo.DeleteFlag = true;
            if (userInfo.DeleteHistory == null)
            {
                userInfo.DeleteHistory = new List<string>();
            }
            userInfo.DeleteHistory.Add(DateTime.Now.ToString("yyyyMMddHHmmss"));
            SetUser(userInfo);
            Save();
        }

        /// <summary>
        /// ユーザー情報の置き換え、無い場合は追加
        /// </summary>
        private void SetUser(UserInfo userInfo)
        {
            int index = m_userList.FindIndex(user => user.Id == userInfo.Id);
            if (index < 0)
            {
                m_userList.Add(userInfo);
            }
            else
            {
                m_userList[index] = userInfo;
            }
        }

        /// <summary>
        /// ユーザー情報ファイルの読み込み
        /// </summary>
        private void Load()
        {
            string fnc = "UserInfoMng.Load";

            // A missing file is an empty store.
            if (!File.Exists(m_filePath))
            {
                return;
            }
            try
            {
                List<UserInfo> userList = JsonConvert.DeserializeObject<List<UserInfo>>(File.ReadAllText(m_filePath));
                if (userList != null)
                {
                    m_userList = userList;
                }
            }
            catch (Exception ex)
            {
                // The callers do not expect an exception here; the store stays empty.
                ComLogger.Log.Exception(fnc, ex);
            }
        }

        /// <summary>
        /// ユーザー情報ファイルの書き込み
        /// </summary>
        private void Save()
        {
            string fnc = "UserInfoMng.Save";

            try
            {
                File.WriteAllText(m_filePath, JsonConvert.SerializeObject(m_userList, Formatting.Indented));
            }
            catch (Exception ex)
            {
                // Logged and passed on: the callers catch it and show their save error message.
                ComLogger.Log.Exception(fnc, ex);
                throw;
            }
        }
    }
}
