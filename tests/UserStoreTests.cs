using System.IO;
using System.Reflection;
using itpak.Main_Module;
using itpak.Solronix;
using MainApl.ViewModels;
using Xunit;

namespace itpak.Tests
{
    /// <summary>
    /// Users added, logged in, given a new password and deleted (UserInfoMng, the login page's
    /// check). The user management page's own checks (SetUserWinModel.RegistCommand) end by
    /// switching windows through ComFactory, which Mono can't load, so they can't run here.
    /// </summary>
    public class UserStoreTests : ProgramTest
    {
        // The file as the program names it.
        private static readonly string UserFile = ProgramDir + @"\itpak-user.json";

        public UserStoreTests()
        {
            File.Delete(UserFile);
            ForgetStore();
            LoginInfo.LoginUserId = string.Empty;
        }

        public override void Dispose()
        {
            File.Delete(UserFile);
            ForgetStore();
            base.Dispose();
        }

        /// <summary>
        /// The store is read from its file once per program run; a test starts a new run.
        /// </summary>
        private static void ForgetStore()
        {
            typeof(UserInfoMng).GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        private static UserInfoMng StoreOfANewRun()
        {
            ForgetStore();
            return UserInfoMng.CreateInstance();
        }

        [Fact]
        public void AUserIsAddedGivenANewPasswordAndDeleted()
        {
            Assert.Empty(UserInfoMng.CreateInstance().GetIdList());

            UserInfoMng.CreateInstance().UpdateUserInfo(new UserInfo { Id = "operator01", Name = "Taro", Passwd = "password01" }, true);

            var store = StoreOfANewRun();
            Assert.Equal(new[] { "operator01" }, store.GetIdList());
            Assert.Equal("Taro", store.GetUser("operator01").Name);
            Assert.True(store.IsAuthentication("operator01", "password01"));
            Assert.False(store.IsAuthentication("operator01", "password02"));
            Assert.DoesNotContain("password01", File.ReadAllText(UserFile));

            UserInfo user = store.GetUser("operator01");
            user.Passwd = "password02";
            store.UpdateUserInfo(user, true);

            store = StoreOfANewRun();
            Assert.True(store.IsAuthentication("operator01", "password02"));
            Assert.False(store.IsAuthentication("operator01", "password01"));
            // An earlier password may not be chosen again.
            Assert.True(store.IsPasswordExists(store.GetUser("operator01").PasswdHistory, "password01"));
            Assert.False(store.IsPasswordExists(store.GetUser("operator01").PasswdHistory, "password03"));

            store.DelUserInfo(store.GetUser("operator01"));

            store = StoreOfANewRun();
            Assert.Empty(store.GetIdList());
            Assert.False(store.IsAuthentication("operator01", "password02"));
            // The record stays, so the id and its password history are known when it is
            // registered again.
            Assert.True(store.GetUser("operator01").DeleteFlag);
            Assert.Single(store.GetUser("operator01").DeleteHistory);
        }

        // The login page lets in no one without the right password; who is let in is behind the
        // dongle check that follows.
        [Theory]
        [InlineData("operator01", "wrongpass")]
        [InlineData("operator01", "")]
        [InlineData("nobody000", "password01")]
        public void TheLoginPageRefusesAWrongLogin(string id, string password)
        {
            UserInfoMng.CreateInstance().UpdateUserInfo(new UserInfo { Id = "operator01", Name = "Taro", Passwd = "password01" }, true);
            var login = new LoginWinModel { PageItem = new LoginPageItem() };
            login.Init();
            login.PageItem.UserID.Value = id;
            login.PageItem.Password.Value = password;

            login.LoginCommand(null);

            Assert.Equal(ResourceModule.gErrMessage5, login.PageItem.Label_ErrMsg.Value);
            Assert.Equal(string.Empty, LoginInfo.LoginUserId);
        }
    }
}
