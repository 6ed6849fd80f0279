using itpak.SetApl_Module;
using Xunit;

namespace itpak.Tests
{
    public class KikiGroupTests
    {
        // The settings editor works on a copy: what it changes must not reach the factory list
        // that "restore factory settings" copies back.
        [Fact]
        public void EditedListIsACopyOfTheFactoryList()
        {
            var group = new KikiGroup();
            var key = group.GroupList[0].KeyName;
            var edited = group.GetGroupKey(key).ItemList[0];
            edited.Val = "edited";

            Assert.NotEqual("edited", group.GetMasterGroupKey(key).ItemList[0].Val);

            group.MasterGroupToSolronixGroup();
            group.SetSolronixGroup();
            Assert.NotEqual("edited", group.GetGroupKey(key).ItemList[0].Val);
        }
    }
}
