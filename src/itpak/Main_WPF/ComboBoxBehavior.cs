/*
 * Attached properties that pass MaxLength and input-method state from a ComboBox to the TextBox
 * named PART_EditableTextBox in its template. Each change callback subscribes to Loaded, because
 * the template part can only be found once the template is applied. The handler captures the new
 * value and applies it on every Loaded event.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace itpak.Main_WPF
{
    public class ComboBoxBehavior
    {
        /// <summary>
        /// The default of 1 never reaches the TextBox, since the change callback runs only when a
        /// value is set. A ComboBox without this property keeps its own limit.
        /// </summary>
        public static readonly DependencyProperty MaxLengthProperty = DependencyProperty.RegisterAttached(
            "MaxLength",
            typeof(int),
            typeof(ComboBoxBehavior),
            new UIPropertyMetadata(1, OnMaxLengthChanged)
        );

        public static int GetMaxLength(DependencyObject obj)
        {
            return (int)obj.GetValue(MaxLengthProperty);
        }

        public static void SetMaxLength(DependencyObject obj, int value)
        {
            obj.SetValue(MaxLengthProperty, value);
        }

        /// <summary>
        /// Non-ComboBox targets are ignored. Each further change adds another Loaded handler, and
        /// the handlers run in subscription order, so the last value set wins.
        /// </summary>
        public static void OnMaxLengthChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ComboBox comboBox = obj as ComboBox;
            if (comboBox == null)
                return;

            comboBox.Loaded += delegate
            {
                // FindName returns null when the template has no such part, and the pattern match
                // then skips it.
                if (comboBox.Template.FindName("PART_EditableTextBox", comboBox) is TextBox textBox)
                {
                    textBox.MaxLength = (int)args.NewValue;
                }
            };
        }

        public static readonly DependencyProperty IsInputMethodEnabledProperty = DependencyProperty.RegisterAttached(
            "IsInputMethodEnabled",
            typeof(bool),
            typeof(ComboBoxBehavior),
            new UIPropertyMetadata(true, OnIsInputMethodEnabled)
        );

        public static bool GetIsInputMethodEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsInputMethodEnabledProperty);
        }

        public static void SetIsInputMethodEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(IsInputMethodEnabledProperty, value);
        }

        public static void OnIsInputMethodEnabled(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ComboBox comboBox = obj as ComboBox;
            if (comboBox == null)
                return;

            comboBox.Loaded += delegate
            {
                if (comboBox.Template.FindName("PART_EditableTextBox", comboBox) is TextBox textBox)
                {
                    textBox.SetValue(InputMethod.IsInputMethodEnabledProperty, (bool)args.NewValue);
                }
            };
        }
    }
}
