using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace itpak
{
	public partial class AddTaskDlg : Form
	{
		private void AddListview_MesuresItem(ListView.ListViewItemCollection item, dynamic src, string comPorts, bool unitErrFlg)
		{
			ListViewItem listViewItem = new ListViewItem();
			Solronix.USB_ST_DATA uSB_ST_DATA = null;
			bool flag = string.IsNullOrEmpty(comPorts);
			if (flag)
			{
				listViewItem.Text = string.Empty;
				listViewItem.SubItems.Add(string.Empty);
				listViewItem.SubItems.Add(string.Empty);
                listViewItem.SubItems.Add(string.Empty);
				item.Add(listViewItem);
			}
			else
			{
				string[] array = comPorts.Split(new char[]
				{
					'/'
				});
				bool flag2 = false;
				string text = string.Empty;
				string text2 = string.Empty;
				string text3 = string.Empty;
				string text4 = string.Empty;
				foreach (string comPort in array)
				{
					uSB_ST_DATA = Solronix.CommonModuleHelper.GetUsbSTData(comPort);
					bool flag3 = uSB_ST_DATA != null;
					if (flag3)
					{
						bool flag4 = !string.IsNullOrEmpty(uSB_ST_DATA.SerialNo);
						if (flag4)
						{
							bool flag5 = flag2;
							if (flag5)
							{
								text += "/";
								text2 += "/";
								text3 += "/";
								text4 += "/";
							}
							else
							{
								text += (src.ST_UserMngNo == null) ? string.Empty : src.ST_UserMngNo[0];
								text2 += (src.ST_Model == null) ? string.Empty : src.ST_Model[0];
								text3 += (src.ST_Code == null) ? string.Empty : src.ST_Code[0];
								text4 += (src.ST_Serial == null) ? string.Empty : src.ST_Serial[0];
								flag2 = true;
							}
						}
					}
				}
				listViewItem.Text = text;
				listViewItem.SubItems.Add(text2);
				listViewItem.SubItems.Add(text3);
				listViewItem.SubItems.Add(text4);
				bool flag6 = unitErrFlg;
				if (flag6)
				{
					listViewItem.ForeColor = Color.Red;
				}
				item.Add(listViewItem);
			}
		}
	}
}
