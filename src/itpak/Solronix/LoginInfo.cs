/*
 * Holds process-wide login state in static fields: whether login is enabled, copied from
 * CommonModule.m_loginEnable, and the current user id.
 */
namespace itpak.Solronix
{
    public class LoginInfo
    {
        /// <summary>
        /// True when login is enabled, not when a user is logged in; Login and Logout leave it
        /// unchanged.
        /// </summary>
        public static bool IsLogin;
        public static string LoginUserId;

        public static void Init()
        {
            SetLoginEnable();
            LoginUserId = string.Empty; 
        }
        public static void SetLoginEnable()
        {
            if (CommonModule.m_loginEnable == (int)ELoginEnableId.LoginEnable)
            {
                IsLogin = true;
            }
            else
            {
                IsLogin = false;
            }
        }
        public static void Login(string userId)
        {
            LoginUserId = userId;
        }
        public static void Logout(object winObj)
        {
            // Clears the user id before showing the logout message on the given window.
            LoginUserId = string.Empty;
            CommonModuleHelper.DisplayNormal(winObj, ResourceModule.gLogoutMessage, null);
        }
    }
}
