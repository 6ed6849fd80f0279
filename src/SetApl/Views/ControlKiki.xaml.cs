/*
 * Code-behind for the control view; it only loads its XAML content.
 */
using System.Windows;
using System.Windows.Controls;

using SetApl.ViewModels;

namespace SetApl.Views
{
    /// <summary>
    /// 制御用共通
    /// </summary>
    public partial class ControlKiki : UserControl
    {
        public ControlKiki()
        {
            InitializeComponent();
        }
    }
}
