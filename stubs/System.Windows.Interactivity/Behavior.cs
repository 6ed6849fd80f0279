// Stand-in for the Blend SDK's System.Windows.Interactivity.Behavior<T> (not served by any registry here).
// Only what the program calls: AssociatedObject, OnAttached and OnDetaching.
using System.Windows;

namespace System.Windows.Interactivity
{
    public abstract class Behavior<T> : DependencyObject where T : DependencyObject
    {
        public T AssociatedObject { get; private set; }

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }
    }
}
