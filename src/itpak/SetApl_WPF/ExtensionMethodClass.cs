/*
 * WPF helpers for XAML: a behavior that hands mouse-wheel input from an element up to its
 * ancestors, an attached bool property that moves keyboard focus to an element when set to true,
 * and a bool-negating converter that can be written inline as a markup extension.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Markup;
using System.Windows.Controls;
using System.Data;

namespace itpak.SetApl_WPF
{
    public class BubbleMouseWheelEvents : Behavior<UIElement>
    {
        /// <summary>
        /// The OnAttached method hooks the AssociatedObject's PreviewMouseWheel event,
        /// so that it can be handled in another location.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.PreviewMouseWheel += AssociatedObject_PreviewMouseWheel;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.PreviewMouseWheel -= AssociatedObject_PreviewMouseWheel;
            base.OnDetaching();
        }

        /// <summary>
        /// Handling the preview event stops the element and its children from acting on the wheel;
        /// the new MouseWheel event raised from AssociatedObject then bubbles to the enclosing
        /// elements.
        /// </summary>
        private void AssociatedObject_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            e.Handled = true;

            // Create a copy of the event arguments, but change the source of the event to be the AssociatedObject.
            var wheelEventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
            { RoutedEvent = UIElement.MouseWheelEvent };

            AssociatedObject.RaiseEvent(wheelEventArg);
        }
    }

    public static class FocusExtension
    {
        public static bool GetIsFocused(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsFocusedProperty);
        }

        public static void SetIsFocused(DependencyObject obj, bool value)
        {
            obj.SetValue(IsFocusedProperty, value);
        }

        /// <summary>
        /// Defaults to false. The callback acts only on a change to true, so focusing again needs
        /// the value to go back to false first.
        /// </summary>
        public static readonly DependencyProperty IsFocusedProperty =
            DependencyProperty.RegisterAttached(
            "IsFocused", typeof(bool), typeof(FocusExtension), new UIPropertyMetadata(false, OnIsFocusedPropertyChanged));

        private static void OnIsFocusedPropertyChanged(
            DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The cast throws if the property is attached to a DependencyObject that is not a
            // UIElement.
            var uie = (UIElement)d;
            if ((bool)e.NewValue)
            {
                uie.Focus();
            }
        }
    }
    

    public class ReversuBoolConvetert : MarkupExtension, System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed bool; null or any other type throws. ConvertBack is
            // unsupported, so only one-way bindings work.
            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Returning itself lets XAML use the converter inline without declaring it as a
            // resource.
            return this;
        }
    }
}
