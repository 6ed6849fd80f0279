using System.Windows;
using System.Windows.Controls;

namespace itpak.Main_WPF
{
    /// <summary>
    /// Attached property that makes PasswordBox.Password bindable, so the login and user windows
    /// can share their password fields with the page items.
    /// </summary>
    public class PasswordBoxBehavior
    {
        /// <summary>
        /// Binds two-way by default. The first value set attaches the PasswordChanged handler, so
        /// typing writes the password back to the source. The handler is attached in the coerce
        /// callback because that runs on every set, even when the value equals the default.
        /// </summary>
        public static readonly DependencyProperty PasswordProperty = DependencyProperty.RegisterAttached(
            "Password",
            typeof(string),
            typeof(PasswordBoxBehavior),
            new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnPasswordChanged, OnCoercePassword)
        );

        private static readonly DependencyProperty IsAttachedProperty = DependencyProperty.RegisterAttached(
            "IsAttached",
            typeof(bool),
            typeof(PasswordBoxBehavior),
            new PropertyMetadata(false)
        );

        public static string GetPassword(DependencyObject obj)
        {
            return (string)obj.GetValue(PasswordProperty);
        }

        public static void SetPassword(DependencyObject obj, string value)
        {
            obj.SetValue(PasswordProperty, value);
        }

        private static object OnCoercePassword(DependencyObject obj, object value)
        {
            PasswordBox passwordBox = obj as PasswordBox;
            if (passwordBox != null && !(bool)passwordBox.GetValue(IsAttachedProperty))
            {
                passwordBox.SetValue(IsAttachedProperty, true);
                passwordBox.PasswordChanged += PasswordBox_PasswordChanged;
            }
            return value;
        }

        private static void OnPasswordChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            PasswordBox passwordBox = obj as PasswordBox;
            if (passwordBox == null)
                return;

            // Writing the box only when it differs keeps the caret where it is while typing.
            string newValue = (string)args.NewValue ?? string.Empty;
            if (passwordBox.Password != newValue)
            {
                passwordBox.Password = newValue;
            }
        }

        private static void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            PasswordBox passwordBox = (PasswordBox)sender;
            SetPassword(passwordBox, passwordBox.Password);
        }
    }
}
