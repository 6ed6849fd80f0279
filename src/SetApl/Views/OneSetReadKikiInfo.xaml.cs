/*
 * Code-behind that only loads its XAML content and holds no other logic.
 */
using System.Windows.Controls;

namespace SetApl.Views
{
    /// <summary>
    /// １軸取得
    /// </summary>
    public partial class OneSetReadKikiInfo : UserControl
    {
        public OneSetReadKikiInfo()
        {
            InitializeComponent();
        }
    }
}
