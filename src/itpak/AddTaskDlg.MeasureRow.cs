using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace itpak
{
	public partial class AddTaskDlg : Form
	{
		/// <summary>
		/// Adds one measure row. comPorts is "/"-separated, and an empty value still adds a blank
		/// row, so row indices stay in step with the device list. The error colour is applied only
		/// to non-empty rows.
		/// </summary>
		private void AddListview_MesuresItem(ListView.ListViewItemCollection item, dynamic src, string comPorts, bool unitErrFlg)
		{
			ListViewItem listViewItem = new ListViewItem();
			if (string.IsNullOrEmpty(comPorts))
			{
				listViewItem.Text = string.Empty;
				listViewItem.SubItems.Add(string.Empty);
				listViewItem.SubItems.Add(string.Empty);
				listViewItem.SubItems.Add(string.Empty);
				item.Add(listViewItem);
			}
			else
			{
				bool recorderFound = false;
				string userMngNo = string.Empty;
				string model = string.Empty;
				string code = string.Empty;
				string serial = string.Empty;
				// Values from src are taken only for the first port with a serial number. Each
				// later match appends just "/", e.g. two matches give "U1/".
				foreach (string comPort in comPorts.Split('/'))
				{
					Solronix.USB_ST_DATA usbSTData = Solronix.CommonModuleHelper.GetUsbSTData(comPort);
					if (usbSTData != null && !string.IsNullOrEmpty(usbSTData.SerialNo))
					{
						if (recorderFound)
						{
							userMngNo += "/";
							model += "/";
							code += "/";
							serial += "/";
						}
						else
						{
							// src is dynamic, so these members are resolved at run time. A missing
							// member throws RuntimeBinderException.
							userMngNo += (src.ST_UserMngNo == null) ? string.Empty : src.ST_UserMngNo[0];
							model += (src.ST_Model == null) ? string.Empty : src.ST_Model[0];
							code += (src.ST_Code == null) ? string.Empty : src.ST_Code[0];
							serial += (src.ST_Serial == null) ? string.Empty : src.ST_Serial[0];
							recorderFound = true;
						}
					}
				}
				listViewItem.Text = userMngNo;
				listViewItem.SubItems.Add(model);
				listViewItem.SubItems.Add(code);
				listViewItem.SubItems.Add(serial);
				if (unitErrFlg)
				{
					listViewItem.ForeColor = Color.Red;
				}
				item.Add(listViewItem);
			}
		}
	}
}
