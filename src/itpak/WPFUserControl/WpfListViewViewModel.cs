/*
 * Backs the device list control with an observable collection of DeviceInfo rows, the selected row
 * and index, the list size, and parallel lists of header types, header names and column widths.
 * Each property setter raises PropertyChanged. The row collection also reports its own adds and
 * removes, so the view follows both replacement and in-place edits of the rows. The plain lists
 * notify only when they are replaced as a whole.
 */
using itpak.Main_Module;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace itpak.WPFUserControl
{
    public class WpfListViewViewModel : INotifyPropertyChanged
    {
        ObservableCollection<DeviceInfo> m_itemList = new ObservableCollection<DeviceInfo>();
        /// <summary>
        /// Replaced in the control's constructor by nine NaN widths.
        /// </summary>
        List<double> m_itemWidthList = new List<double>();
        /// <summary>
        /// Null until SetHeaderNameList assigns it, as is the header name list.
        /// </summary>
        List<string> m_headerTypeNameList;
        List<string> m_headerNameList;
        DeviceInfo m_selectItem;
        /// <summary>
        /// Defaults to 0, the first row, before any selection is made.
        /// </summary>
        int m_selectIndex;
        private double m_listH;
        private double m_listW;


        public List<string> HeaderTypeNameList
        {
            get { return m_headerTypeNameList; }
            set { m_headerTypeNameList = value; OnPropertyChanged("HeaderTypeNameList"); }
        }

        public List<string> HeaderNameList
        {
            get { return m_headerNameList; }
            set { m_headerNameList = value; OnPropertyChanged("HeaderNameList"); }
        }

        public ObservableCollection<DeviceInfo> ItemList
        {
            get { return m_itemList; }
            set { m_itemList = value; OnPropertyChanged("ItemList"); }
        }

        public DeviceInfo SelectItem
        {
            get { return m_selectItem; }
            set { m_selectItem = value; OnPropertyChanged("SelectItem"); }
        }

        public int SelectIndex
        {
            get { return m_selectIndex; }
            set { m_selectIndex = value; OnPropertyChanged("SelectIndex"); }
        }

        public double ListH
        {
            get { return m_listH; }
            set { m_listH = value; OnPropertyChanged("ListH"); }
        }

        public double ListW
        {
            get { return m_listW; }
            set { m_listW = value; OnPropertyChanged("ListW"); }
        }

        public List<double> ItemWidthList
        {
            get { return m_itemWidthList; }
            set { m_itemWidthList = value; OnPropertyChanged("ItemWidthList"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this,
                                new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
