/*
 * Fills and shows a modal result dialog that lists devices in three groups, succeeded, failed and
 * optionally skipped, with a count for each. ShowView stores the three lists, rebuilds the column
 * headers and widths in collections that the view model created and handed over, rebuilds the
 * rows, and then writes localized titles, messages and counts before calling ShowDialog. Init must
 * run first, because UpdateViewResourceString assigns MsgList and BtnNameList entries by index and
 * never adds any.
 */
using System.Collections.Generic;
using Reactive.Bindings;
using itpak;
using itpak.Main_Module;
using itpak.Solronix;

namespace MainApl.ViewModels
{
    public class ResultMessageWinModel
    {
        /// <summary>
        /// The three lists are kept so UpdateViewResourceString can show their counts; the skipped
        /// list may be null.
        /// </summary>
        private List<USB_ST_DATA> m_okList;
        private List<USB_ST_DATA> m_ngList;
        private List<USB_ST_DATA> m_noExecList;
        public ResultMessagePageItem PageItem { get; set; }
        public ReactiveCollection<string> HeaderTypeNameList { get; set; }
        public ReactiveCollection<string> HeaderNameList { get; set; }
        public ReactiveCollection<double> ItemWidthList { get; set; }

        #region 画面表示処理
        /// <summary>
        /// 画面の初期表示を行う
        /// </summary>
        public void Init()
        {
            // Six empty message slots (indexes 0 to 5) and one button slot are created so that
            // later indexed writes have entries to replace; this class writes only indexes 0 to 4
            // and button 0.
            PageItem.MsgList.Add("");
            PageItem.MsgList.Add("");
            PageItem.MsgList.Add("");
            PageItem.MsgList.Add("");
            PageItem.MsgList.Add("");
            PageItem.MsgList.Add("");
            PageItem.BtnNameList.Add("");
        }

        /// <summary>
        /// okList and ngList are read for Count and enumerated, so they must not be null; a null
        /// noExecList adds no rows and shows a skipped count of 0.
        /// </summary>
        public void ShowView(string prName, List<USB_ST_DATA> okList, List<USB_ST_DATA> ngList, List<USB_ST_DATA> noExecList)
        {
            if (PageItem == null)
            {
                // Everything after this block writes into PageItem, so it must be set by the time
                // this check is passed.
                var m = ComFactory.ResultMessageWin;
            }
            // The lists are stored before UpdateViewResourceString runs, because that method reads
            // their counts.
            this.m_okList = okList;
            this.m_ngList = ngList;
            this.m_noExecList = noExecList;

            SetDevListHeader();
            SetProperty(prName, okList, ngList, m_noExecList);
            UpdateViewResourceString();

            ComFactory.ResultMessageWin.ShowDialog();
        }

        public void OkCommand()
        {
            ComFactory.ResultMessageWin.Hide();
        }

        private void SetDevListHeader()
        {
            // Headers and widths are cleared and added in pairs, so index i of HeaderNameList
            // always matches index i of ItemWidthList across eight columns; only the status column
            // has a fixed width of 150.
            HeaderNameList.Clear();
            ItemWidthList.Clear();
            HeaderNameList.Add(ResourceModule.gStatus);
            ItemWidthList.Add(150);
            HeaderNameList.Add(ResourceModule.gDeviceNo);
            ItemWidthList.Add(ResourceModule.gItemWidth0);
            HeaderNameList.Add(ResourceModule.gDeviceName);
            ItemWidthList.Add(ResourceModule.gItemWidth1);
            HeaderNameList.Add(ResourceModule.gDeviceComPort);
            ItemWidthList.Add(ResourceModule.gItemWidth2);
            HeaderNameList.Add(ResourceModule.gUserMngNo);
            ItemWidthList.Add(ResourceModule.gItemWidth5);
            HeaderNameList.Add(ResourceModule.gModel);
            ItemWidthList.Add(ResourceModule.gItemWidth6);
            HeaderNameList.Add(ResourceModule.gCode);
            ItemWidthList.Add(ResourceModule.gItemWidth7);
            HeaderNameList.Add(ResourceModule.gSerialNo);
            ItemWidthList.Add(ResourceModule.gItemWidth8);

            // Two group labels sit above the detail columns.
            HeaderTypeNameList.Clear();
            HeaderTypeNameList.Add(ResourceModule.gInputTool);
            HeaderTypeNameList.Add(ResourceModule.gKiki);
        }
        private void SetProperty(string prName, List<USB_ST_DATA> okList, List<USB_ST_DATA> ngList, List<USB_ST_DATA> noExecList)
        {
            PageItem.ProcessName.Value = prName;
            // Rows from an earlier show are removed; succeeded rows come first, then failed rows,
            // then skipped rows.
            PageItem.ItemList.Clear();

            // The colour is passed as a name string and stored on each row.
            SetItemList(okList, ResourceModule.gResultPageOkInfo, "Black");
            SetItemList(ngList, ResourceModule.gResultPageErrInfo, "Red");
            if (noExecList != null)
            {
                SetItemList(noExecList, ResourceModule.gResultPageSkip, "Gray");
            }
        }
        private void SetItemList(List<USB_ST_DATA> srcList, string resultstr, string fntCol)
        {
            DeviceInfo di = new DeviceInfo();
            foreach (USB_ST_DATA p in srcList)
            {
                // A new DeviceInfo is made for every entry, so each row added to ItemList is a
                // separate object.
                di = new DeviceInfo();
                // The USB entry's device ID is used to look up the device record that supplies the
                // ID, type and COM port below.
                var itdata = CommonModuleHelper.GetUsbItDataFromDevid(p.ItnDeviceId);

                if (resultstr.Equals(ResourceModule.gResultPageErrInfo))
                {
                    di.ItnStatus = resultstr;
                }
                else
                {
                    di.ItnStatus = resultstr;
                }
                di.FntColor = fntCol;

                di.ItnDeviceID = itdata.DeviceID;
                // The device name is looked up from the device ID together with a device type
                // derived from the record's Type.
                di.ItnDeviceName = CommonModule.GetITNameProfileFromDeviceID(itdata.DeviceID, ComPortManage.GetDeviceTypeFromType(itdata.Type));
                di.ItnCom = itdata.ComPort;
                // The rest of the row is copied from the USB entry itself rather than from the
                // looked-up record.
                di.StUserMngNo = p.UserMngNo;
                di.StModel = p.Model;
                di.StProductCode = p.ProductCode;
                di.StSerialNo = p.SerialNo;

                PageItem.ItemList.Add(di);
            }
        }
        #endregion


        #region 画面表示文言設定
        /// <summary>
        /// 画面の表示文言をResourceから取得して設定を行う
        /// </summary>
        public void UpdateViewResourceString()
        {
            //フォント設定
            PageItem.DefFontFamily.Value    = ResourceModule.gDefaultFontFamily;
            PageItem.DefFontSize.Value      = ResourceModule.gDefaultFontSize;
            //タイトル設定
            PageItem.Title.Value = ResourceModule.gResultPageTitle;
            //メッセージ情報
            PageItem.MsgList[0] = ResourceModule.gResultPageMes;

            string msg,msg2;

            // Each count line is built as "label = count", e.g. three succeeded devices give "<OK
            // count label> = 3".
            msg = System.String.Format("{0} = {1}", ResourceModule.gResultPageOkCount,    m_okList.Count);
            PageItem.MsgList[1] = msg;
            msg = System.String.Format("{0} = {1}", ResourceModule.gResultPageErrCount,   m_ngList.Count);
            PageItem.MsgList[2] = msg;
            // Whether or not a skipped list was passed, index 3 gets a count line, and it shows 0
            // when the list is null.
            if (m_noExecList != null)
            {
                msg2 = System.String.Format("{0} = {1}", ResourceModule.gResultPageSkipCount, m_noExecList.Count);
                PageItem.MsgList[3] = msg2;
            }
            else
            {
                PageItem.MsgList[3] = System.String.Empty;
                PageItem.MsgList[3] = System.String.Format("{0} = {1}", ResourceModule.gResultPageSkipCount, 0);
            }

            PageItem.MsgList[4] = ResourceModule.gResultPageMesDetail;
            //ボタン
            PageItem.BtnNameList[0] = ResourceModule.gOKButton;
        }
        #endregion
    }
}
