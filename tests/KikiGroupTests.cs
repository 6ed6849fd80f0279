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

        // An item's group is found by the item's key; a key that no item holds finds none.
        [Fact]
        public void AnItemsGroupIsFoundByItsKeyOrNone()
        {
            var group = new KikiGroup();
            var first = group.GroupList[0];

            Assert.Same(first, group.GetKikiGroupItem(first.ItemList[0].KeyName));
            Assert.Null(group.GetKikiGroupItem("NoSuchKey"));
        }

        // A number with too many digits for a setting is refused, whether it is typed in or read
        // from a settings file, instead of counting as 0 or stopping the check.
        [Fact]
        public void ANumberTooLargeForASettingIsRefused()
        {
            var group = new KikiGroup();
            var checker = new KikiItemChecker();
            var autoOffTime = group.GetGroupKey("AutoOffTime").ItemList[0].KikiItemList[0];

            Assert.True(checker.Check(autoOffTime, "127", KikiItemChecker.TYPE_PAGE));
            Assert.False(checker.Check(autoOffTime, "99999999999", KikiItemChecker.TYPE_PAGE));
            Assert.False(checker.Check(group.GetKikiItemKey("DispUnit"), "99999999999", KikiItemChecker.TYPE_FILE));
        }
    }
}
