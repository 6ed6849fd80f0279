/*
 * Fills measurement-device rows in this dialog's ListView and copies one device's slot out of a
 * group's per-device arrays into a single device record. A row takes its four cells (management
 * number, model, code, serial) from element 0 of the source arrays, and only when the device id
 * resolves to USB data with a serial. The two copy methods match line for line and differ only in
 * the destination record type.
 */
using itpak.Solronix;
using System.Drawing;
using System.Windows.Forms;

namespace itpak
{
	public partial class AddTaskDlg : Form
	{
		/// <summary>
		/// Always adds exactly one row with four cells; an empty devId gives an all-blank row that
		/// is never coloured.
		/// </summary>
		private void AddListview_MesuresItemDevID(ListView.ListViewItemCollection item, dynamic src, string devId, bool unitErrFlg)
		{
			ListViewItem listViewItem = new ListViewItem();
			USB_ST_DATA usbStData = null;
			string userMngNo = string.Empty;
			string model = string.Empty;
			string code = string.Empty;
			string serial = string.Empty;
			if (string.IsNullOrEmpty(devId))
			{
				listViewItem.Text = string.Empty;
				listViewItem.SubItems.Add(string.Empty);
				listViewItem.SubItems.Add(string.Empty);
				listViewItem.SubItems.Add(string.Empty);
				item.Add(listViewItem);
			}
			else
			{
				// Cells stay blank unless the lookup returns data with a non-empty SerialNo, even
				// though devId was given.
				usbStData = CommonModuleHelper.GetUsbSTDataFromDevID(devId);
				if (usbStData != null && !string.IsNullOrEmpty(usbStData.SerialNo))
				{
					userMngNo = src.ST_UserMngNo == null ? string.Empty : src.ST_UserMngNo[0];
					model = src.ST_Model == null ? string.Empty : src.ST_Model[0];
					code = src.ST_Code == null ? string.Empty : src.ST_Code[0];
					serial = src.ST_Serial == null ? string.Empty : src.ST_Serial[0];
				}
				listViewItem.Text = userMngNo;
				listViewItem.SubItems.Add(model);
				listViewItem.SubItems.Add(code);
				listViewItem.SubItems.Add(serial);
				// The error flag turns the whole row red, and only on the non-empty devId path.
				if (unitErrFlg)
				{
					listViewItem.ForeColor = Color.Red;
				}
				item.Add(listViewItem);
			}
		}

		/// <summary>
		/// Each ST_ field becomes a one-element array, so srcIndex 2 gives dest.ST_Serial = {
		/// src.ST_Serial[2] }; a null ST_ array yields { "" } instead.
		/// </summary>
		private void SetPrepareMeasureInfoToXdevice(ref CommonModule.XLDEVICEINFO_LIST dest, CommonModule.GROUP_DATA src, int srcIndex)
		{
			dest.ST_UserMngNo = new string[]
			{
				src.ST_UserMngNo == null ? string.Empty : src.ST_UserMngNo[srcIndex]
			};
			dest.ST_Serial = new string[]
			{
				src.ST_Serial == null ? string.Empty : src.ST_Serial[srcIndex]
			};
			dest.ST_Code = new string[]
			{
				src.ST_Code == null ? string.Empty : src.ST_Code[srcIndex]
			};
			dest.ST_Model = new string[]
			{
				src.ST_Model == null ? string.Empty : src.ST_Model[srcIndex]
			};
			// The preset arrays have no null fallback, so each must exist and hold srcIndex.
			dest.PreSetFlg = src.PreSetFlg[srcIndex];
			dest.PreCommand = src.PreCommand[srcIndex];
			dest.PresetVal = src.PresetVal[srcIndex];
			dest.KousaUpVal = src.KousaUpVal[srcIndex];
			dest.KousaDnVal = src.KousaDnVal[srcIndex];
			dest.PreSeUnit = src.PreSeUnit[srcIndex];
		}

		/// <summary>
		/// Same copy as the method above, writing into the individual-device record.
		/// </summary>
		private void SetPrepareMeasureInfoToIdevice(ref CommonModule.INDIVIDUALDEVICEINFO_LIST dest, CommonModule.GROUP_DATA src, int srcIndex)
		{
			dest.ST_UserMngNo = new string[]
			{
				src.ST_UserMngNo == null ? string.Empty : src.ST_UserMngNo[srcIndex]
			};
			dest.ST_Serial = new string[]
			{
				src.ST_Serial == null ? string.Empty : src.ST_Serial[srcIndex]
			};
			dest.ST_Code = new string[]
			{
				src.ST_Code == null ? string.Empty : src.ST_Code[srcIndex]
			};
			dest.ST_Model = new string[]
			{
				src.ST_Model == null ? string.Empty : src.ST_Model[srcIndex]
			};
			dest.PreSetFlg = src.PreSetFlg[srcIndex];
			dest.PreCommand = src.PreCommand[srcIndex];
			dest.PresetVal = src.PresetVal[srcIndex];
			dest.KousaUpVal = src.KousaUpVal[srcIndex];
			dest.KousaDnVal = src.KousaDnVal[srcIndex];
			dest.PreSeUnit = src.PreSeUnit[srcIndex];
		}
	}
}
