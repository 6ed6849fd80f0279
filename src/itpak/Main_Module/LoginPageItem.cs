/*
 * Bindable state for the login page: captions, user ID and password input, a combo box list with
 * its selected index, and an error message line.
 */
using Reactive.Bindings;

namespace itpak.Main_Module
{
    public class LoginPageItem
    {
        public ReactiveProperty<string> DefFontFamily { get; } = new ReactiveProperty<string>("Segoe UI");
        public ReactiveProperty<string> DefFontSize { get; } = new ReactiveProperty<string>("13");
        public ReactiveProperty<string> Title { get; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> Label_UserID { get; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> UserID { get; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> Label_Password { get; } = new ReactiveProperty<string>();
        /// <summary>
        /// The password text is held as a plain string in memory for as long as this object lives.
        /// </summary>
        public ReactiveProperty<string> Password { get; } = new ReactiveProperty<string>();
        public ReactiveCollection<string> BtnNameList { get; set; } = new ReactiveCollection<string>();

        public ReactiveCollection<string> ComboxList { get; set; } = new ReactiveCollection<string>();

        /// <summary>
        /// Defaults to 0, which points at the first ComboxList entry even while the list is empty.
        /// </summary>
        public ReactiveProperty<int> ComboxSelectedIndex { get; set; } = new ReactiveProperty<int>();

        public ReactiveProperty<string> Label_ErrMsg { get; } = new ReactiveProperty<string>();
    }
}
