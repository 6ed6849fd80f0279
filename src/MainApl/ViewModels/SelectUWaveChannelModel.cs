/*
 * Drives a modal channel picker whose list holds "--" followed by 00 through 99. Picking a channel
 * asks CommonModule for a device matching entries 10 and 12 of the device info's property list. On
 * success it shows the returned USB ID, enables OK and records the channel, ID and drive mode in
 * public fields for the caller to read after ShowDialog returns. On the next ShowView the earlier
 * selection is kept when entry 12 is unchanged; otherwise the picker is reset to "--".
 */
using Reactive.Bindings;
using itpak;
using itpak.Main_Module;
using itpak.Solronix;

namespace MainApl.ViewModels
{
    public class SelectUWaveChannelModel
    {
        /// <summary>
        /// Set by a successful selection and by OK; Cancel empties it, while the device ID and
        /// drive mode keep their last values.
        /// </summary>
        public string SelectChannel = string.Empty;
        public string UwaveTDeviceID = string.Empty;
        public string UWaveTDriveMode = string.Empty;
        /// <summary>
        /// Device info from the latest ShowView; ChannelSelectedFnc reads entries 10 and 12, and
        /// the next ShowView compares entry 12.
        /// </summary>
        private KikiInfoVal m_infoVal;
        public SelectUWaveChannelPageItem PageItem { get; set; }

        #region 画面表示処理
        /// <summary>
        /// 画面の初期表示を行う
        /// </summary>
        public void Init()
        {
            PageItem.MsgList.Add("チャネルを指定してください。");
            PageItem.BtnNameList.Add("OK");
            PageItem.BtnNameList.Add("キャンセル");

            // Index 0 is the unselected marker, and the loop adds 100 two-digit entries, e.g. 5
            // becomes "05", for 101 items in all.
            PageItem.ChannelList.Add("--");
            for (int i = 0; i <= 99; i++)
            {
                PageItem.ChannelList.Add(i.ToString("00"));
            }
        }

        public void ShowView(KikiInfoVal val)
        {
            if (PageItem == null)
            {
                var m = ComFactory.SelectUWaveChannel;
            }

            if (m_infoVal != null)
            {
                // When entry 12 matches the previous call, OK is enabled only if a lookup already
                // put a USB ID in the label.
                if (m_infoVal.PropValList[12].Equals(val.PropValList[12]))
                {
                    // 機器型式情報が前回と同じ場合は変更なしの扱いとする
                    PageItem.IsEnableOKBtn.Value = !string.IsNullOrEmpty(PageItem.ChannelLabel.Value);
                }
                else
                {
                    // 機器型式情報が前回と異なる場合は、初期化しておく
                    PageItem.IsEnableOKBtn.Value = false;
                    // Because the view model subscribes to ChannelSelectVal, a change to "--" runs
                    // ChannelSelectedFnc, which clears the label.
                    PageItem.ChannelSelectVal.Value = "--";
                }
            }
            else
            {
                // 初回表示時は初期化
                PageItem.IsEnableOKBtn.Value = false;
                PageItem.ChannelSelectVal.Value = "--";
            }
            // Stored after the comparison, so the next ShowView compares against this call's
            // value.
            m_infoVal = val;
            UpdateViewResourceString();

            ComFactory.SelectUWaveChannel.ShowDialog();
        }
        public void BtnOKCommandFnc()
        {
            // OK takes whatever value the combo box holds at that moment.
            this.SelectChannel = PageItem.ChannelSelectVal.Value;
            ComFactory.SelectUWaveChannel.Hide();
        }

        public void BtnCancelCommandFnc()
        {
            this.SelectChannel = string.Empty;
            ComFactory.SelectUWaveChannel.Hide();
        }

        public void ChannelSelectedFnc()
        {
            var str = PageItem.ChannelSelectVal.Value;

            //最初の項目は未選択固定
            if (string.IsNullOrEmpty(str) || str.Equals("--"))
            {
                PageItem.ChannelLabel.Value = string.Empty;
                PageItem.IsEnableOKBtn.Value = false;
                return;
            }

            var strUsbId = string.Empty;
            var driveMode = 0;
            // A return of 0 means strUsbId and driveMode were filled; -10 is the only failure code
            // that shows an error dialog, and any other code quietly disables OK.
            var ret = CommonModule.GetSpecifiedUWTDeviceInfo(m_infoVal.PropValList[10],
                                                             m_infoVal.PropValList[12], str, ref strUsbId, ref driveMode);
            if (ret == 0)
            {
                PageItem.ChannelLabel.Value = strUsbId;
                PageItem.IsEnableOKBtn.Value = true;
                this.SelectChannel = PageItem.ChannelSelectVal.Value;
                this.UwaveTDeviceID = strUsbId;
                // The drive mode is kept as its decimal string, e.g. 2 becomes "2".
                this.UWaveTDriveMode = driveMode.ToString();
            }
            else if(ret == -10)
            {
                CommonModule.DisplayError(ComFactory.SelectUWaveChannel, ResourceModule.gMessage12, ResourceModule.gCaption1);
                PageItem.ChannelLabel.Value = string.Empty;
                PageItem.IsEnableOKBtn.Value = false;
            }
            else
            {
                PageItem.ChannelLabel.Value = string.Empty;
                PageItem.IsEnableOKBtn.Value = false;
            }
        }

        /// <summary>
        /// 画面の表示文言をResourceから取得して設定を行う
        /// </summary>
        public void UpdateViewResourceString()
        {
            //フォント設定
            PageItem.DefFontFamily.Value = ResourceModule.gDefaultFontFamily;
            PageItem.DefFontSize.Value = ResourceModule.gDefaultFontSize;
            //タイトル設定
            PageItem.Title.Value = ResourceModule.gCaption2;
            //メッセージ情報
            PageItem.MsgList[0] = ResourceModule.gMessage82;
            //ボタン
            PageItem.BtnNameList[0] = ResourceModule.gOKButton;
            PageItem.BtnNameList[1] = ResourceModule.gCancelButton;
        }
        #endregion
    }
}
