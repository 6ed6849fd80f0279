/*
 * Shows the device entries held in CommonModule.m_tempVCPITDevicesInfo as rows and lets the user
 * open SetDeviceInfodlg on the selected row, rebuilding the rows when that dialog returns OK. The
 * WPF OK, Cancel and edit buttons sit inside ElementHosts and share click handlers with the
 * WinForms OK and Cancel buttons. Focus handlers move a highlight color between OK and Cancel. The
 * order matters: Load rebuilds five columns, and only then does Shown rewrite their header text by
 * index and fill the rows.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using itpak;
using System.Windows.Forms;
using itpak.Solronix;

namespace itpak
{
	public partial class Devicedlg
	{
		/// <summary>
		/// Load and Shown are subscribed before InitializeComponent, but the delegates below must
		/// be assigned after it, because InitializeComponent is what creates the WPF buttons and
		/// the list view.
		/// </summary>
		public Devicedlg()
		{

			Load += this.Devicedlg_Load;
			Shown += this.Devicedlg_Shown;
			InitializeComponent();
			WpfOK_Button.g_clickDelegate = this.OK_Button_Click;
			WpfCancel_Button.g_clickDelegate = this.Cancel_Button_Click;
			WpfOK_Button.g_getFocusDelgate = this.GetForcus;
			WpfOK_Button.g_getLostFocusDelgate = this.LostForcus;
			// The key names set here are what GetForcus and LostForcus read back through the
			// button's view model to tell Cancel from OK.
			WpfOK_Button.SetKeyName("OK");
			WpfCancel_Button.g_getFocusDelgate = this.GetForcus;
			WpfCancel_Button.g_getLostFocusDelgate = this.LostForcus;
			WpfCancel_Button.SetKeyName("CANCEL");
			listview_DeviceInfo.SelectedIndexChanged += this.listview_DeviceInfo_SelectedIndexChanged;
			btn_editDeviceInfo.g_clickDelegate = this.btn_editDeviceInfo_Click;
			btn_editDeviceInfo.g_getFocusDelgate = this.GetForcus;
			btn_editDeviceInfo.g_getLostFocusDelgate = this.LostForcus;

			// With OwnerDraw on, the list paints nothing by itself, so the three FormMainHelper
			// handlers must stay attached for headers, rows and cells to appear.
			listview_DeviceInfo.OwnerDraw = true;
			listview_DeviceInfo.DrawColumnHeader += FormMainHelper.ComListview_DrawColumnHeaderEvent;
			listview_DeviceInfo.DrawItem += FormMainHelper.ComListview_DrawItem;
			listview_DeviceInfo.DrawSubItem += FormMainHelper.ComListview_DrawSubItem;
            // The designer sets these buttons as AcceptButton and CancelButton, so Enter and
            // Escape reach the same handlers as the WPF buttons.
            OK_Button.Click += OK_Button_Click;
            Cancel_Button.Click += Cancel_Button_Click;
		}

        private void OK_Button_Click(System.Object sender, System.EventArgs e)
        {
            // Setting DialogResult before Close is what makes a caller's ShowDialog return OK
            // rather than Cancel.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void Cancel_Button_Click(System.Object sender, System.EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void btn_editDeviceInfo_Click(System.Object sender, System.EventArgs e)
        {
            // This assumes a row is selected, which holds while the button is enabled only through
            // the selection handler and UpdateViewDeviceList. The row index equals the array index
            // because the list is built one row per element, in order.
            int selectedIndex = listview_DeviceInfo.SelectedItems[0].Index;
            My_Project.FormFactory.SetDeviceInfodlg.SetDeviceInfoIndex(selectedIndex);

            // Rows are rebuilt only on OK, so a cancelled edit leaves the list as it was. The
            // rebuild reselects the first row.
            if (My_Project.FormFactory.SetDeviceInfodlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                UpdateViewDeviceList();
            }
        }

        /// <summary>
        /// Both the WPF button and its host are toggled, so the button's look and its ability to
        /// take input stay the same.
        /// </summary>
        private void listview_DeviceInfo_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            if (listview_DeviceInfo.SelectedItems.Count > 0)
            {
                btn_editDeviceInfo.Enabled = true;
                EleHostBtn_editDeviceInfo.Enabled = true;
            }
            else
            {
                btn_editDeviceInfo.Enabled = false;
                EleHostBtn_editDeviceInfo.Enabled = false;
            }
        }

        private void Devicedlg_Load(System.Object sender, System.EventArgs e)
        {
            listview_DeviceInfo.FullRowSelect = true;
            listview_DeviceInfo.HideSelection = false;
            //wpfBtn start
            btn_editDeviceInfo.Enabled = false;
            EleHostBtn_editDeviceInfo.Enabled = false;
            //wpfBtn end

            //init property
            listview_DeviceInfo.View = View.Details;
            listview_DeviceInfo.FullRowSelect = true;
            listview_DeviceInfo.Columns.Clear();
            // This column order must match the order of the sub-items in UpdateViewDeviceList and
            // the indexes 0 to 4 in UpdateViewResourceString.
            listview_DeviceInfo.Columns.Add(ResourceModule.gListItemToolNo, 120, HorizontalAlignment.Left);
            listview_DeviceInfo.Columns.Add(ResourceModule.gListItemToolName, 130, HorizontalAlignment.Center);
            listview_DeviceInfo.Columns.Add(ResourceModule.gListItemComPort, 80, HorizontalAlignment.Center);
            listview_DeviceInfo.Columns.Add(ResourceModule.gListItemType, 80, HorizontalAlignment.Center);
            listview_DeviceInfo.Columns.Add(ResourceModule.gListItemSerialNo, 90, HorizontalAlignment.Center);

            // OK starts highlighted, and Cancel starts in its normal color.
            SetOKCancelBtnColor(true, false);
        }

        private void Devicedlg_Shown(System.Object sender, System.EventArgs e)
        {

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager((typeof(Devicedlg)));
            // The designer resources are applied first, and then UpdateViewResourceString
            // overwrites the texts with the ResourceModule strings.
            CommonModule.FormMain.UpdateControlCultureUI(this, resources);

            UpdateViewResourceString();
            UpdateViewDeviceList();

            Activate();
        }

        private void UpdateViewResourceString()
        {
            this.Text = ResourceModule.gToolInfo;

            OK_Button.Text = ResourceModule.gOKButton;
            Cancel_Button.Text = ResourceModule.gCancelButton;
            WpfOK_Button.SetProperty(ResourceModule.gOKButton);
            WpfCancel_Button.SetProperty(ResourceModule.gCancelButton);

            listview_DeviceInfo.Columns[0].Text = ResourceModule.gListItemToolNo;
            listview_DeviceInfo.Columns[1].Text = ResourceModule.gListItemToolName;
            listview_DeviceInfo.Columns[2].Text = ResourceModule.gListItemComPort;
            listview_DeviceInfo.Columns[3].Text = ResourceModule.gListItemType;
            listview_DeviceInfo.Columns[4].Text = ResourceModule.gListItemSerialNo;

            Label1.Text = ResourceModule.gToolList + " :";

            //wpfBtn start
            btn_editDeviceInfo.SetProperty(ResourceModule.gSettingButton);
            //wpfBtn end
        }
        /// <summary>
        /// UBound returns the highest index, so the loop is inclusive. For example, an array of
        /// three elements gives UBound 2, the loop runs for idx 0, 1 and 2, and three rows are
        /// added.
        /// </summary>
        public void UpdateViewDeviceList()
        {
            string tmpString = string.Empty;

            listview_DeviceInfo.Items.Clear();
            {
                int idx = 0;
                var loopTo = Information.UBound(CommonModule.m_tempVCPITDevicesInfo, 1);
                for (idx = 0; idx <= loopTo; idx++)
                {
                    var lvItem = new ListViewItem();
                    // An empty or null DeviceID is shown as "-". The other fields are added as
                    // they are.
                    if (string.IsNullOrEmpty(CommonModule.m_tempVCPITDevicesInfo[idx].DeviceID))
                    {
                        tmpString = "-";
                    }
                    else
                    {
                        tmpString = CommonModule.m_tempVCPITDevicesInfo[idx].DeviceID;
                    }
                    lvItem.Text = tmpString;
                    lvItem.SubItems.Add(CommonModule.m_tempVCPITDevicesInfo[idx].Name);
                    lvItem.SubItems.Add(CommonModule.m_tempVCPITDevicesInfo[idx].ComPort);
                    lvItem.SubItems.Add(CommonModule.m_tempVCPITDevicesInfo[idx].Type);
                    lvItem.SubItems.Add(CommonModule.m_tempVCPITDevicesInfo[idx].SerialNo);
                    listview_DeviceInfo.Items.Add(lvItem);
                }
            }

            // After a rebuild the first row is selected and the list takes focus, so the edit
            // button can be used at once.
            if (listview_DeviceInfo.Items.Count > 0)
            {
                listview_DeviceInfo.Items[0].Selected = true;
                listview_DeviceInfo.Select();
                //wpfBtn start
                btn_editDeviceInfo.Enabled = true;
                EleHostBtn_editDeviceInfo.Enabled = true;
                //wpfBtn end
            }
        }

        /// <summary>
        /// Each flag sets one button on its own: true gives the select color and false gives the
        /// normal color.
        /// </summary>
        private void SetOKCancelBtnColor(bool ok, bool cancel)
        {

            if (ok )
            {
                WpfOK_Button.SetSelectColor();
            }
            else
            {
                WpfOK_Button.SetNormalColor();
            }

            if (cancel )
            {
                WpfCancel_Button.SetSelectColor();
            }
            else
            {
                WpfCancel_Button.SetNormalColor();
            }

        }
        /// <summary>
        /// A WinForms button, or any WPF button not named "WpfOkCanceklBtn" (such as the edit
        /// button), clears both highlights. A Cancel-keyed OK/Cancel button highlights only Cancel.
        /// The OK key changes nothing. Types are compared exactly, so a sender of any other type is
        /// ignored.
        /// </summary>
        private void GetForcus(object sender, System.EventArgs e)
        {

            System.Windows.Controls.Button wpfBtn;
            if (sender.GetType() == typeof(System.Windows.Forms.Button))
            {
                SetOKCancelBtnColor(false, false);
            }
            else if (sender.GetType() == typeof(System.Windows.Controls.Button))
            {

                wpfBtn = (System.Windows.Controls.Button)sender;
                if (!wpfBtn.Name.Equals("WpfOkCanceklBtn"))
                {
                    SetOKCancelBtnColor(false, false);
                }
                else
                {
                    if (((WPFUserControl.WpfOkCancelButtonViewModel)wpfBtn.DataContext).KeyName.Equals("CANCEL") == true )
                    {
                        SetOKCancelBtnColor(false, true);
                    }
                }
            }
        }

        /// <summary>
        /// This mirrors GetForcus and brings back the OK-only highlight in the same cases. Losing
        /// focus on the OK-keyed button leaves the colors unchanged.
        /// </summary>
        private void LostForcus(object sender, System.EventArgs e)
        {

            System.Windows.Controls.Button wpfBtn;
            if (sender.GetType() == typeof(System.Windows.Forms.Button))
            {
                SetOKCancelBtnColor(true, false);
            }
            else if (sender.GetType() == typeof(System.Windows.Controls.Button))
            {

                wpfBtn = (System.Windows.Controls.Button)sender;
                if (!wpfBtn.Name.Equals("WpfOkCanceklBtn"))
                {
                    SetOKCancelBtnColor(true, false);
                }
                else
                {
                    if (((WPFUserControl.WpfOkCancelButtonViewModel)wpfBtn.DataContext).KeyName.Equals("CANCEL") == true )
                    {
                        SetOKCancelBtnColor(true, false);
                    }
                }
            }
        }
    }
}
