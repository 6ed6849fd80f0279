/*
 * Plain data record describing one device, with no change notification. It is the item type of
 * ResultMessagePageItem.ItemList.
 */
namespace itpak.Main_Module
{
    public class DeviceInfo
    {
        public string FntColor { get; set; } 
        public double FontSize { get; set; } = 12;
        public string ItnDeviceID { get; set; }
        public string ItnDeviceName { get; set; }
        public string ItnCom { get; set; }
        public string ItnExCell { get; set; }
        /// <summary>
        /// Starts at double.NaN instead of 0, which WPF reads as automatic sizing if this is bound
        /// to a Width.
        /// </summary>
        public double ItnExCellWidth { get; set; } = double.NaN;
        public string ItnStatus { get; set; }
        public string ItnType { get; set; }
        public string StUserMngNo { get; set; }
        public string StModel { get; set; }
        public string StProductCode { get; set; }
        public string StSerialNo { get; set; }
    }
}
