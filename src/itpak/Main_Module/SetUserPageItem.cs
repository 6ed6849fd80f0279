/*
 * Bindable state for the user settings page: a combo box of users, the ID and name, the current,
 * new and repeated password inputs, an error line and enable flags. Each input has a paired Label_
 * property for its caption. The class checks nothing, not even that NewPassword and RePassword
 * match.
 */
using Reactive.Bindings;

namespace itpak.Main_Module
{
    public class SetUserPageItem
    {
        public ReactiveProperty<string> DefFontFamily { get; } = new ReactiveProperty<string>("Segoe UI");
        public ReactiveProperty<string> DefFontSize { get; } = new ReactiveProperty<string>("13");
        public ReactiveProperty<string> Title { get; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> Label_SelectUser { get; } = new ReactiveProperty<string>();
        
        public ReactiveProperty<string> UserID { get; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> Label_UserID { get; } = new ReactiveProperty<string>();

        public ReactiveProperty<string> UserName { get; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> Label_UserName { get; } = new ReactiveProperty<string>();

        public ReactiveProperty<string> Label_Password { get; } = new ReactiveProperty<string>();
        /// <summary>
        /// The password inputs are plain strings held in memory for the object's lifetime.
        /// </summary>
        public ReactiveProperty<string> Password { get; } = new ReactiveProperty<string>();

        public ReactiveProperty<string> Label_NewPassword { get; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> NewPassword { get; } = new ReactiveProperty<string>();


        public ReactiveProperty<string> Label_RePassword { get; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> RePassword { get; } = new ReactiveProperty<string>();

        public ReactiveCollection<string> BtnNameList { get; set; } = new ReactiveCollection<string>();

        public ReactiveCollection<string> ComboxList { get; set; } = new ReactiveCollection<string>();

        /// <summary>
        /// Defaults to 0, the first ComboxList entry, even before the list is filled.
        /// </summary>
        public ReactiveProperty<int> ComboxSelectedIndex { get; set; } = new ReactiveProperty<int>();

        public ReactiveProperty<string> Label_ErrMsg { get; } = new ReactiveProperty<string>();

        /// <summary>
        /// All three flags start false, so bound inputs and the delete button stay disabled until
        /// they are set.
        /// </summary>
        public ReactiveProperty<bool> IsUserIDEnable { get; } = new ReactiveProperty<bool>();
        public ReactiveProperty<bool> IsPasswordEnable { get; } = new ReactiveProperty<bool>();
        public ReactiveProperty<bool> IsDelBtnEnable { get; } = new ReactiveProperty<bool>();
    }
}
