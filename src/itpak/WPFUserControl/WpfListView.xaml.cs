/*
 * Code-behind for a list user control that shows DeviceInfo rows through a WpfListViewViewModel.
 * The host clears and appends rows, reads rows by index and the row count, and reads the selected
 * index. It also replaces the header type, header name and column width lists in one call.
 * Selection changes are forwarded to the host's g_selectChange delegate.
 */
using itpak.Main_Module;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace itpak.WPFUserControl
{
    /// <summary>
    /// WpfListView.xaml の相互作用ロジック
    /// </summary>
    public partial class WpfListView : UserControl
    {
        //ViewModelクラス
        private WpfListViewViewModel m_viewModel;

        public delegate void CommandDelegate(object sender, RoutedEventArgs e);
        /// <summary>
        /// Starts null, and Select_Change calls it without a check, so it must be assigned before
        /// the user can change the selection.
        /// </summary>
        public CommandDelegate g_selectChange = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WpfListView()
        {
            this.InitializeComponent();

            m_viewModel = new WpfListViewViewModel();
            // NaN sizes leave the list's height and width to WPF layout.
            m_viewModel.ListH = Double.NaN;
            m_viewModel.ListW = Double.NaN;

            // Nine NaN entries give nine auto-sized column widths until SetHeaderNameList supplies
            // real widths.
            m_viewModel.ItemWidthList = new List<double>() {
                Double.NaN,
                Double.NaN,
                Double.NaN,
                Double.NaN,
                Double.NaN,
                Double.NaN,
                Double.NaN,
                Double.NaN,
                Double.NaN,
            };

            this.DataContext = m_viewModel;

        }

        /// <summary>
        /// リストをクリアします。
        /// </summary>
		public void ClearItemList()
        {
			// Clears the observable collection in place, so the bound list updates without
			// ItemList being replaced.
			m_viewModel.ItemList.Clear();
        }

        /// <summary>
        /// デバイス情報を追加します。
        /// </summary>
        /// <param name="devInfo">計測機情報</param>
        public void AddItem(DeviceInfo devInfo)
        {
            m_viewModel.ItemList.Add(devInfo);
        }

        /// <summary>
        /// アイテム数の取得
        /// </summary>
        /// <returns>アイテム数</returns>
        public int SetItemListCount()
        {
            // Returns the number of rows currently in ItemList.
            return m_viewModel.ItemList.Count;
        }

        /// <summary>
        /// アイテム情報の取得
        /// </summary>
        /// <param name="index">リスト位置</param>
        /// <returns>上記リストにある計測機情報</returns >
        public DeviceInfo GetItem(int index)
        {
            // An index outside 0 to Count-1 throws ArgumentOutOfRangeException.
            return m_viewModel.ItemList[index];
        }

        /// <summary>
        /// 選択行の位置を取得します
        /// </summary>
        /// <returns>選択行の位置</returns>
        public int SelectIndex()
        {
            // Reads the view model's SelectIndex, which is 0 until something assigns it.
            return m_viewModel.SelectIndex;
        }

        /// <summary>
        /// ヘッダ名の設定
        /// </summary>
        /// <param name="headTypeList">データタイプ(横に並ぶ順番を指定)</param>
        /// <param name="headList">ヘッダ名リスト(リストビューに表示される順番を指定"</param>
        /// <param name="itemWidthList">アイテムの幅リスト(リストビューに表示される順番を指定)</param>
        public void SetHeaderNameList(List<string>headTypeList, List<string> headList, List<double> itemWidthList)
        {
            // All three lists are stored by reference, so later changes the caller makes to them
            // reach the view model but raise no notification.
            m_viewModel.HeaderTypeNameList = headTypeList;
            m_viewModel.HeaderNameList = headList;
            m_viewModel.ItemWidthList = itemWidthList;
        }

        /// <summary>
        /// 選択行を変更した
        /// </summary>
		private void Select_Change(object sender, RoutedEventArgs e)
        {
            g_selectChange(sender, e);
        }
    }
}
