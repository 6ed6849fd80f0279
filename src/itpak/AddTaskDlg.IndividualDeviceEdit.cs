using System;
using System.Collections.Generic;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using itpak.My_Project;

namespace itpak
{
    public partial class AddTaskDlg : Form
    {
        /// <summary>
        /// Edits the selected individual-mode entry. Its devices are released while the device
        /// dialog is open, and marked used again if the dialog is cancelled or nothing can be
        /// added.
        /// </summary>
        private void button_IndividualDeviceEdit_Click(System.Object sender, System.EventArgs e)
        {
            if (CommonModule.CheckUSBDongle(this) == false)
            {
                return;
            }

            if (listview_IndividualDevice.SelectedItems.Count < 1)
                return;

            bool blRet = false;
            string Message;
            // The row index is used directly as the index into m_IndividualDeviceInfo.
            // UpdateViewIndividualDeviceInfo adds one row per entry in list order, which keeps the
            // two aligned.
            int n = listview_IndividualDevice.SelectedItems[0].Index;

            // Only types 0, 1, 10 and 20 are checked here. Any other type leaves blRet false, so
            // the error below is shown.
            if (CommonModule.m_IndividualDeviceInfo[n].DeviceType == 0)
            {
                blRet = CommonModule.IsEnableITDevice(CommonModule.m_IndividualDeviceInfo[n].DeviceID[0]);
            }
            else if (CommonModule.m_IndividualDeviceInfo[n].DeviceType == 1)
            {
                blRet = CommonModule.IsEnableFSW(CommonModule.m_IndividualDeviceInfo[n].DeviceID[0]);
            }
            else if (CommonModule.m_IndividualDeviceInfo[n].DeviceType == 10)
            {
                blRet = CommonModule.IsEnableUWaveRDevice(CommonModule.m_IndividualDeviceInfo[n].DeviceID[0]);
            }
            else if (CommonModule.m_IndividualDeviceInfo[n].DeviceType == 20)
            {
                //Dual PU Unit
                blRet = CommonModule.IsEnableDPDevice(CommonModule.m_IndividualDeviceInfo[n].DeviceID[0]);
            }

            // Showing this error does not end the handler; the edit continues below.
            if (blRet == false)
            {
                Message = ResourceModule.gMessage57 + "\r\n" + ResourceModule.gMessage72;
                CommonModule.DisplayError(this, Message, ResourceModule.gCaption1);
            }

            // Frees the entry's devices so the dialog can offer them again. Every path that does
            // not end in OK restores them with SetIndividualDeviceUsed(n, true).
            SetIndividualDeviceUsed(n, false);

            bool blIT = false;
            bool blFSW = false;
            if (CommonModule.IsEnableAddITDevice())
            {
                blIT = true;
            }
            if (CommonModule.IsEnableAddFSW())
            {
                blFSW = true;
            }

            // Both flags are already computed, so the non-short-circuit | gives the same result as
            // ||.
            if (blIT | blFSW)
            {
                this.Hide();

                // Array.Clone gives a shallow copy with the same length as the source. With an
                // empty source the temp array stays zero-length.
                int fc = CommonModule.m_sFSWComPortArray.Length;
                CommonModule.m_sTempFSWComPortArray = new CommonModule.USBIT_DATA[0];
                if (fc > 0)
                {
                    CommonModule.m_sTempFSWComPortArray = new CommonModule.USBIT_DATA[fc + 1];
                    CommonModule.m_sTempFSWComPortArray = (CommonModule.USBIT_DATA[])CommonModule.m_sFSWComPortArray.Clone();
                }

                FormFactory.SetIndividualDevicedlg.SetDeviceSettingEnabled(blIT, blFSW);

                // Edit mode with index n makes the dialog work on this entry rather than append a
                // new one.
                FormFactory.SetIndividualDevicedlg.SetIndividualDeviceEditMode(true, n);

                if (FormFactory.SetIndividualDevicedlg.ShowDialog(this) == DialogResult.OK)
                {
                    // The rebuild below clears every row and so the selection. The buttons are
                    // disabled to match.
                    button_IndividualDeviceDelete.Enabled = false;
                    button_IndividualDeviceEdit.Enabled = false;
                    // Null means no entry is drawn in red.
                    UpdateViewIndividualDeviceInfo(null);
                }
                else
                {
                    SetIndividualDeviceUsed(n, true);
                }

                // Raising TopMost around Show brings the form to the front without leaving it
                // always on top.
                this.TopMost = true;
                this.Show();
                this.TopMost = false;
            }
            else
            {
                SetIndividualDeviceUsed(n, true);
                Message = ResourceModule.gMessage4 + "\r\n" + ResourceModule.gMessage77;
                CommonModule.DisplayError(this, Message, ResourceModule.gCaption1);
                return;
            }

        }

        /// <summary>
        /// Marks the devices of individual entry n used or unused: its unit, all its foot
        /// switches, its wireless channel or its Dual PU unit.
        /// </summary>
        private void SetIndividualDeviceUsed(int n, bool bUsed)
        {
            // Any type other than 0, 1, 10 or 20 changes nothing.
            if (CommonModule.m_IndividualDeviceInfo[n].DeviceType == 0)
            {
                CommonModule.SetITDeviceUsed(CommonModule.m_IndividualDeviceInfo[n].DeviceID[0], bUsed);
            }
            else if (CommonModule.m_IndividualDeviceInfo[n].DeviceType == 1)
            {
                // UBound on dimension 1 is the last index, so every ID in the array (each foot
                // switch) is updated.
                var nLast = Information.UBound(CommonModule.m_IndividualDeviceInfo[n].DeviceID, 1);
                for (int i = 0; i <= nLast; i++)
                    CommonModule.SetFSWDeviceUsed(CommonModule.m_IndividualDeviceInfo[n].DeviceID[i], bUsed);
            }
            else if (CommonModule.m_IndividualDeviceInfo[n].DeviceType == 10)
            {
                // int.Parse throws FormatException if the stored channel is not an integer string.
                CommonModule.SetUWaveTDeviceUsed(CommonModule.m_IndividualDeviceInfo[n].UWaveGroupID[0], int.Parse(CommonModule.m_IndividualDeviceInfo[n].UWaveTChannel[0]), bUsed);
            }
            else if (CommonModule.m_IndividualDeviceInfo[n].DeviceType == 20)
            {
                //Dual PU Unit
                CommonModule.SetDP1DeviceUsed(CommonModule.m_IndividualDeviceInfo[n].DeviceID[0], bUsed);
            }
        }

        /// <summary>
        /// Keeps listview_IndiviMesures on the same row index as the device list. Both are filled
        /// in one loop, so their counts match.
        /// </summary>
        private void listview_IndividualDevice_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            ListView lstvw;
            lstvw = listview_IndividualDevice;

            if (lstvw.Items.Count > 0)
            {
                if (lstvw.SelectedItems.Count > 0)
                {
                    button_IndividualDeviceDelete.Enabled = true;
                    button_IndividualDeviceEdit.Enabled = true;
                    int x = lstvw.SelectedItems[0].Index;
                    if (x > -1)
                    {
                        UpdateViewIndividualFSWList(x);
                    }
                    if (listview_IndiviMesures.SelectedItems.Count > 0)
                    {
                        // Returning when both lists are already on the same row stops the two
                        // handlers from re-triggering each other. Each selection raises the other
                        // list's SelectedIndexChanged.
                        if (x == listview_IndiviMesures.SelectedItems[0].Index)
                        {
                        }
                        else
                        {
                            listview_IndiviMesures.Items[lstvw.SelectedItems[0].Index].Selected = true;
                        }
                    }
                    else
                    {
                        listview_IndiviMesures.Items[lstvw.SelectedItems[0].Index].Selected = true;
                    }
                }
                else
                {
                    button_IndividualDeviceDelete.Enabled = false;
                    button_IndividualDeviceEdit.Enabled = false;
                }
            }

        }

        private void listview_IndiviMesures_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            ListView lstvw;
            lstvw = listview_IndiviMesures;

            if (lstvw.Items.Count > 0)
            {
                if (lstvw.SelectedItems.Count > 0)
                {
                    button_IndividualDeviceDelete.Enabled = true;
                    button_IndividualDeviceEdit.Enabled = true;
                    int y;
                    y = lstvw.SelectedItems[0].Index;
                    if (listview_IndividualDevice.SelectedItems.Count > 0)
                    {
                        if (y == listview_IndividualDevice.SelectedItems[0].Index)
                        {
                        }
                        else
                        {
                            listview_IndividualDevice.Items[lstvw.SelectedItems[0].Index].Selected = true;
                        }
                    }
                    else
                    {
                        listview_IndividualDevice.Items[lstvw.SelectedItems[0].Index].Selected = true;
                    }
                }
                else
                {
                    button_IndividualDeviceDelete.Enabled = false;
                    button_IndividualDeviceEdit.Enabled = false;
                }
            }

        }

        /// <summary>
        /// Rebuilds the device, measure and FSW views from m_IndividualDeviceInfo. UnitErrList
        /// holds entry indices to draw in red; null marks none.
        /// </summary>
        private void UpdateViewIndividualDeviceInfo(List<int> UnitErrList)
        {
            string StrAddress = "";
            string StrDirection = "";
            string WorkStr = "";
            string StrID = "";
            listview_IndividualDevice.Items.Clear();
            listview_IndiviMesures.Items.Clear();
            listview_IndividualFSW.Items.Clear();

            for (int i = 0; i <= CommonModule.m_IndividualDeviceInfo.Count - 1; i++)
            {
                ListViewItem w = new ListViewItem();
                StrID = string.Empty;

                WorkStr = CommonModule.m_IndividualDeviceInfo[i].DeviceID[0];
                StrID = WorkStr;
                // Types 10 and 12 show the channel in brackets, e.g. ID "A1" with channel "3"
                // shows "A1(3)".
                if (CommonModule.m_IndividualDeviceInfo[i].DeviceType == 10 | CommonModule.m_IndividualDeviceInfo[i].DeviceType == 12)
                {
                    WorkStr = CommonModule.m_IndividualDeviceInfo[i].UWaveTChannel[0];
                    StrID = StrID + "(" + WorkStr + ")";
                }
                w.Text = StrID;

                w.SubItems.Add(CommonModule.m_IndividualDeviceInfo[i].ExcelBookName);
                w.SubItems.Add(CommonModule.m_IndividualDeviceInfo[i].ExcelSheetName);
                // For example, start "B2" and end "B10" give "B2:B10".
                StrAddress = CommonModule.m_IndividualDeviceInfo[i].CellRangeStart + ":" + CommonModule.m_IndividualDeviceInfo[i].CellRangeEnd;
                w.SubItems.Add(StrAddress);

                // StrDirection is declared outside the loop. A direction other than 0 or 1 keeps
                // the previous row's text, or "" on the first row.
                if (CommonModule.m_IndividualDeviceInfo[i].CellDirection == 0)
                {
                    StrDirection = ResourceModule.gXLDirectionRight;
                }
                else if (CommonModule.m_IndividualDeviceInfo[i].CellDirection == 1)
                {
                    StrDirection = ResourceModule.gXLDirectionDown;
                }

                w.SubItems.Add(StrDirection);
                w.SubItems.Add(CommonModule.m_IndividualDeviceInfo[i].CellOffset.ToString());
                listview_IndividualDevice.Items.Add(w);

                bool blErrflg = false;
                if ((UnitErrList != null))
                {
                    // The search stops at the first match; duplicate indices in the list change
                    // nothing.
                    foreach (int j in UnitErrList)
                    {
                        if (j == i)
                        {
                            w.ForeColor = Color.Red;
                            blErrflg = true;
                            break;
                        }
                    }
                }

                // The measure row gets the same ID text and error flag, so both views mark the
                // same row.
                AddListview_MesuresItemDevID(listview_IndiviMesures.Items, CommonModule.m_IndividualDeviceInfo[i], StrID, blErrflg);
            }

            // After a rebuild the FSW list always shows entry 0, whatever was selected before.
            if (listview_IndividualDevice.Items.Count > 0)
            {
                UpdateViewIndividualFSWList(0);
            }
        }

    }
}
