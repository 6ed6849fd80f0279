using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Windows.Forms;

namespace itpak
{
	public partial class AddTaskDlg : Form
	{
        public void UpdateTaskInfo()
        {
            // Update Group Name
            CommonModule.m_editGroupNameList[m_nEditTaskIndex] = textbox_TaskName.Text;

            // Update Task Name
            CommonModule.m_editGroupDataList[m_nEditTaskIndex].Name = textbox_TaskName.Text;

            // Get Task Type
            CommonModule.m_editGroupDataList[m_nEditTaskIndex].TaskType = m_nTaskType;

            // Is Grip Task
            if (CommonModule.m_nTaskProcess == 0)
            {
                // Get Excel Count
                int nExcelCount;

                if (m_nTaskType == 2)
                {
                    nExcelCount = CommonModule.m_IndividualDeviceInfo.Count;
                }
                else
                {
                    nExcelCount = 1;
                }

                // Create Excel File Info
                CommonModule.m_editGroupDataList[m_nEditTaskIndex].ExcelCount = nExcelCount;
                CommonModule.m_editGroupDataList[m_nEditTaskIndex].ExcelBookName = new string[nExcelCount];
                CommonModule.m_editGroupDataList[m_nEditTaskIndex].ExcelSheetName = new string[nExcelCount];
                CommonModule.m_editGroupDataList[m_nEditTaskIndex].CellRangeStart = new string[nExcelCount];
                CommonModule.m_editGroupDataList[m_nEditTaskIndex].CellRangeEnd = new string[nExcelCount];
                CommonModule.m_editGroupDataList[m_nEditTaskIndex].CellDirection = new int[nExcelCount];
                CommonModule.m_editGroupDataList[m_nEditTaskIndex].CellOffset = new int[nExcelCount];

                // Save Excel File Info
                for (int nLoopCounter = 0; nLoopCounter <= nExcelCount - 1; nLoopCounter++)
                {
                    if (m_nTaskType == 2)
                    {
                        CommonModule.m_editGroupDataList[m_nEditTaskIndex].ExcelBookName[nLoopCounter] = CommonModule.m_IndividualDeviceInfo[nLoopCounter].ExcelBookName;
                        CommonModule.m_editGroupDataList[m_nEditTaskIndex].ExcelSheetName[nLoopCounter] = CommonModule.m_IndividualDeviceInfo[nLoopCounter].ExcelSheetName;
                        CommonModule.m_editGroupDataList[m_nEditTaskIndex].CellRangeStart[nLoopCounter] = CommonModule.m_IndividualDeviceInfo[nLoopCounter].CellRangeStart;
                        CommonModule.m_editGroupDataList[m_nEditTaskIndex].CellRangeEnd[nLoopCounter] = CommonModule.m_IndividualDeviceInfo[nLoopCounter].CellRangeEnd;
                        CommonModule.m_editGroupDataList[m_nEditTaskIndex].CellDirection[nLoopCounter] = CommonModule.m_IndividualDeviceInfo[nLoopCounter].CellDirection;
                        CommonModule.m_editGroupDataList[m_nEditTaskIndex].CellOffset[nLoopCounter] = CommonModule.m_IndividualDeviceInfo[nLoopCounter].CellOffset;
                    }
                    else
                    {
                        CommonModule.m_editGroupDataList[m_nEditTaskIndex].ExcelBookName[nLoopCounter] = textbox_MasterBookName.Text;
                        CommonModule.m_editGroupDataList[m_nEditTaskIndex].ExcelSheetName[nLoopCounter] = Conversions.ToString(combobox_SheetName.SelectedItem);
                        CommonModule.m_editGroupDataList[m_nEditTaskIndex].CellRangeStart[nLoopCounter] = textbox_CellRangeStart.Text;
                        CommonModule.m_editGroupDataList[m_nEditTaskIndex].CellRangeEnd[nLoopCounter] = textbox_CellRangeEnd.Text;
                        CommonModule.m_editGroupDataList[m_nEditTaskIndex].CellDirection[nLoopCounter] = m_nXLDirection;
                        CommonModule.m_editGroupDataList[m_nEditTaskIndex].CellOffset[nLoopCounter] = Conversions.ToInteger(NumericUpDown_CellOffset.Value);
                    }
                }

                // Get device assign status
                CommonModule.m_editGroupDataList[m_nEditTaskIndex].DeviceAssign = m_nDataAssign;

                // Get device count
                int nDeviceCount;

                if (m_nTaskType == 2)
                {
                    nDeviceCount = CommonModule.m_IndividualDeviceInfo.Count;
                }
                else
                {
                    nDeviceCount = CommonModule.m_XLDeviceInfo.Count;
                }

                // Save device count
                CommonModule.m_editGroupDataList[m_nEditTaskIndex].DeviceCount = nDeviceCount;

                // Create device info
                CrearteGroupDataTask(ref CommonModule.m_editGroupDataList[m_nEditTaskIndex], nDeviceCount);

                // Save device info
                for (int nLoopCounter = 0; nLoopCounter <= nDeviceCount - 1; nLoopCounter++)
                {
                    if (m_nTaskType == 2)
                    {
                        CommonModule.m_editGroupDataList[m_nEditTaskIndex].AssignDateTimeDevice[nLoopCounter] = 0;
                        CommonModule.m_editGroupDataList[m_nEditTaskIndex].DeviceType[nLoopCounter] = CommonModule.m_IndividualDeviceInfo[nLoopCounter].DeviceType;
                        CommonModule.m_editGroupDataList[m_nEditTaskIndex].DeviceIDCount[nLoopCounter] = CommonModule.m_IndividualDeviceInfo[nLoopCounter].DeviceIDCount;

                        if (CommonModule.m_IndividualDeviceInfo[nLoopCounter].DeviceType == 0 | CommonModule.m_IndividualDeviceInfo[nLoopCounter].DeviceType == 10 | CommonModule.m_IndividualDeviceInfo[nLoopCounter].DeviceType == 20)
                        {
                            {
                                var withBlock = CommonModule.m_editGroupDataList[m_nEditTaskIndex];
                                {
                                    string[] Expression_1 = withBlock.DeviceID[nLoopCounter];
                                    withBlock.DeviceID[nLoopCounter] = new string[1];
                                    if (Expression_1!=null) {
                                        Array.Copy(Expression_1, withBlock.DeviceID[nLoopCounter], Math.Min(1, Expression_1.Length));
                                    }
                                }
                                {
                                    string[] Expression_2 = withBlock.TextData[nLoopCounter];
                                    withBlock.TextData[nLoopCounter] = new string[1];
                                    if (Expression_2!=null) {
                                        Array.Copy(Expression_2, withBlock.TextData[nLoopCounter], Math.Min(1, Expression_2.Length));
                                    }
                                }
                                CommonModule.m_editGroupDataList[m_nEditTaskIndex].DeviceID[nLoopCounter][0] = CommonModule.m_IndividualDeviceInfo[nLoopCounter].DeviceID[0];
                                CommonModule.m_editGroupDataList[m_nEditTaskIndex].TextData[nLoopCounter][0] = CommonModule.m_IndividualDeviceInfo[nLoopCounter].TextData[0];
                                {
                                    int[] Expression_3 = withBlock.UWaveGroupID[nLoopCounter];
                                    withBlock.UWaveGroupID[nLoopCounter] = new int[1];
                                    if (Expression_3!=null) {
                                        Array.Copy(Expression_3, withBlock.UWaveGroupID[nLoopCounter], Math.Min(1, Expression_3.Length));
                                    }
                                }
                                {
                                    string[] Expression_4 = withBlock.UWaveTChannel[nLoopCounter];
                                    withBlock.UWaveTChannel[nLoopCounter] = new string[1];
                                    if (Expression_4!=null) {
                                        Array.Copy(Expression_4, withBlock.UWaveTChannel[nLoopCounter], Math.Min(1, Expression_4.Length));
                                    }
                                }
                                {
                                    string[] Expression_5 = withBlock.UWaveTDeviceID[nLoopCounter];
                                    withBlock.UWaveTDeviceID[nLoopCounter] = new string[1];
                                    if (Expression_5!=null) {
                                        Array.Copy(Expression_5, withBlock.UWaveTDeviceID[nLoopCounter], Math.Min(1, Expression_5.Length));
                                    }
                                }
                                {
                                    int[] Expression_6 = withBlock.UWaveTDriveMode[nLoopCounter];
                                    withBlock.UWaveTDriveMode[nLoopCounter] = new int[1];
                                    if (Expression_6!=null) {
                                        Array.Copy(Expression_6, withBlock.UWaveTDriveMode[nLoopCounter], Math.Min(1, Expression_6.Length));
                                    }
                                }
                                // UWave-T
                                if (CommonModule.m_IndividualDeviceInfo[nLoopCounter].DeviceType == 10)
                                {
                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveGroupID[nLoopCounter][0] = CommonModule.m_IndividualDeviceInfo[nLoopCounter].UWaveGroupID[0];
                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveTChannel[nLoopCounter][0] = CommonModule.m_IndividualDeviceInfo[nLoopCounter].UWaveTChannel[0];
                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveTDeviceID[nLoopCounter][0] = CommonModule.m_IndividualDeviceInfo[nLoopCounter].UWaveTDeviceID[0];
                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveTDriveMode[nLoopCounter][0] = CommonModule.m_IndividualDeviceInfo[nLoopCounter].UWaveTDriveMode[0];
                                }
                                // Bluetooth BD-Adaptor
                                else
                                {
                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveGroupID[nLoopCounter][0] = 0;
                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveTChannel[nLoopCounter][0] = "00";
                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveTDeviceID[nLoopCounter][0] = "";
                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveTDriveMode[nLoopCounter][0] = 0;
                                }
                            }
                        }
                        else if (CommonModule.m_IndividualDeviceInfo[nLoopCounter].DeviceType == 1)
                        {
                            // Get device ID count
                            int Value = CommonModule.m_IndividualDeviceInfo[nLoopCounter].DeviceIDCount;

                            {
                                var withBlock = CommonModule.m_editGroupDataList[m_nEditTaskIndex];
                                {
                                    string[] Expression_7 = withBlock.DeviceID[nLoopCounter];
                                    withBlock.DeviceID[nLoopCounter] = new string[Value];
                                    if (Expression_7!=null) {
                                        Array.Copy(Expression_7, withBlock.DeviceID[nLoopCounter], Math.Min(Value, Expression_7.Length));
                                    }
                                }
                                {
                                    string[] Expression_8 = withBlock.TextData[nLoopCounter];
                                    withBlock.TextData[nLoopCounter] = new string[Value];
                                    if (Expression_8!=null) {
                                        Array.Copy(Expression_8, withBlock.TextData[nLoopCounter], Math.Min(Value, Expression_8.Length));
                                    }
                                }
                                int nLoopCounter2;
                                int end = Value - 1;

                                for (nLoopCounter2 = 0; nLoopCounter2 <= end; nLoopCounter2++)
                                {
                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].DeviceID[nLoopCounter][nLoopCounter2] = CommonModule.m_IndividualDeviceInfo[nLoopCounter].DeviceID[nLoopCounter2];
                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].TextData[nLoopCounter][nLoopCounter2] = CommonModule.m_IndividualDeviceInfo[nLoopCounter].TextData[nLoopCounter2];
                                }
                            }
                        }

                        CommonModule.m_editGroupDataList[m_nEditTaskIndex].CellAssignStart[nLoopCounter] = CommonModule.m_IndividualDeviceInfo[nLoopCounter].CellRangeStart;
                        CommonModule.m_editGroupDataList[m_nEditTaskIndex].CellAssignEnd[nLoopCounter] = CommonModule.m_IndividualDeviceInfo[nLoopCounter].CellRangeEnd;

                        switch (CommonModule.m_IndividualDeviceInfo[nLoopCounter].DeviceType)
                        {
                            case 0:
                            case 10:
                            case 20:

                                {
                                    var withBlock = CommonModule.m_IndividualDeviceInfo[nLoopCounter];
                                    SetPrepareMeasureInfoToGroupDataI(ref CommonModule.m_editGroupDataList[m_nEditTaskIndex], nLoopCounter, withBlock);
                                    break;
                                }
                        }
                    }
                    else
                    {
                        CommonModule.m_editGroupDataList[m_nEditTaskIndex].AssignDateTimeDevice[nLoopCounter] = CommonModule.m_XLDeviceInfo[nLoopCounter].AssignDataTime;
                        CommonModule.m_editGroupDataList[m_nEditTaskIndex].DeviceType[nLoopCounter] = CommonModule.m_XLDeviceInfo[nLoopCounter].DeviceType;
                        CommonModule.m_editGroupDataList[m_nEditTaskIndex].DeviceIDCount[nLoopCounter] = CommonModule.m_XLDeviceInfo[nLoopCounter].DeviceIDCount;

                        if (CommonModule.m_XLDeviceInfo[nLoopCounter].DeviceType == 0 | CommonModule.m_XLDeviceInfo[nLoopCounter].DeviceType == 10 | CommonModule.m_XLDeviceInfo[nLoopCounter].DeviceType == 20)
                        {
                            {
                                var withBlock = CommonModule.m_editGroupDataList[m_nEditTaskIndex];
                                {
                                    string[] Expression_9 = withBlock.DeviceID[nLoopCounter];
                                    withBlock.DeviceID[nLoopCounter] = new string[1];
                                    if (Expression_9!=null) {
                                        Array.Copy(Expression_9, withBlock.DeviceID[nLoopCounter], Math.Min(1, Expression_9.Length));
                                    }
                                }
                                {
                                    string[] Expression_10 = withBlock.TextData[nLoopCounter];
                                    withBlock.TextData[nLoopCounter] = new string[1];
                                    if (Expression_10!=null) {
                                        Array.Copy(Expression_10, withBlock.TextData[nLoopCounter], Math.Min(1, Expression_10.Length));
                                    }
                                }
                                CommonModule.m_editGroupDataList[m_nEditTaskIndex].DeviceID[nLoopCounter][0] = CommonModule.m_XLDeviceInfo[nLoopCounter].DeviceID[0];
                                CommonModule.m_editGroupDataList[m_nEditTaskIndex].TextData[nLoopCounter][0] = CommonModule.m_XLDeviceInfo[nLoopCounter].TextData[0];

                                {
                                    int[] Expression_11 = withBlock.UWaveGroupID[nLoopCounter];
                                    withBlock.UWaveGroupID[nLoopCounter] = new int[1];
                                    if (Expression_11!=null) {
                                        Array.Copy(Expression_11, withBlock.UWaveGroupID[nLoopCounter], Math.Min(1, Expression_11.Length));
                                    }
                                }
                                {
                                    string[] Expression_12 = withBlock.UWaveTChannel[nLoopCounter];
                                    withBlock.UWaveTChannel[nLoopCounter] = new string[1];
                                    if (Expression_12!=null) {
                                        Array.Copy(Expression_12, withBlock.UWaveTChannel[nLoopCounter], Math.Min(1, Expression_12.Length));
                                    }
                                }
                                {
                                    string[] Expression_13 = withBlock.UWaveTDeviceID[nLoopCounter];
                                    withBlock.UWaveTDeviceID[nLoopCounter] = new string[1];
                                    if (Expression_13!=null) {
                                        Array.Copy(Expression_13, withBlock.UWaveTDeviceID[nLoopCounter], Math.Min(1, Expression_13.Length));
                                    }
                                }
                                {
                                    int[] Expression_14 = withBlock.UWaveTDriveMode[nLoopCounter];
                                    withBlock.UWaveTDriveMode[nLoopCounter] = new int[1];
                                    if (Expression_14!=null) {
                                        Array.Copy(Expression_14, withBlock.UWaveTDriveMode[nLoopCounter], Math.Min(1, Expression_14.Length));
                                    }
                                }
                                // UWave-T
                                if (CommonModule.m_XLDeviceInfo[nLoopCounter].DeviceType == 10)
                                {
                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveGroupID[nLoopCounter][0] = CommonModule.m_XLDeviceInfo[nLoopCounter].UWaveGroupID[0];
                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveTChannel[nLoopCounter][0] = CommonModule.m_XLDeviceInfo[nLoopCounter].UWaveTChannel[0];
                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveTDeviceID[nLoopCounter][0] = CommonModule.m_XLDeviceInfo[nLoopCounter].UWaveTDeviceID[0];
                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveTDriveMode[nLoopCounter][0] = CommonModule.m_XLDeviceInfo[nLoopCounter].UWaveTDriveMode[0];
                                }
                                // Bluetooth BD-Adaptor
                                else
                                {
                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveGroupID[nLoopCounter][0] = 0;
                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveTChannel[nLoopCounter][0] = "00";
                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveTDeviceID[nLoopCounter][0] = "";
                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveTDriveMode[nLoopCounter][0] = 0;
                                }
                            }
                        }

                        else if (CommonModule.m_XLDeviceInfo[nLoopCounter].DeviceType == 1)
                        {
                            // Get device ID count
                            int Value = CommonModule.m_XLDeviceInfo[nLoopCounter].DeviceIDCount;

                            {
                                var withBlock = CommonModule.m_editGroupDataList[m_nEditTaskIndex];
                                {
                                    string[] Expression_15 = withBlock.DeviceID[nLoopCounter];
                                    withBlock.DeviceID[nLoopCounter] = new string[Value];
                                    if (Expression_15!=null) {
                                        Array.Copy(Expression_15, withBlock.DeviceID[nLoopCounter], Math.Min(Value, Expression_15.Length));
                                    }
                                }
                                {
                                    string[] Expression_16 = withBlock.TextData[nLoopCounter];
                                    withBlock.TextData[nLoopCounter] = new string[Value];
                                    if (Expression_16!=null) {
                                        Array.Copy(Expression_16, withBlock.TextData[nLoopCounter], Math.Min(Value, Expression_16.Length));
                                    }
                                }
                                int nLoopCounter2;
                                int end2 = Value - 1;

                                for (nLoopCounter2 = 0; nLoopCounter2 <= end2; nLoopCounter2++)
                                {
                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].DeviceID[nLoopCounter][nLoopCounter2] = CommonModule.m_XLDeviceInfo[nLoopCounter].DeviceID[nLoopCounter2];
                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].TextData[nLoopCounter][nLoopCounter2] = CommonModule.m_XLDeviceInfo[nLoopCounter].TextData[nLoopCounter2];

                                    {
                                        int[] Expression_17 = withBlock.UWaveGroupID[nLoopCounter];
                                        withBlock.UWaveGroupID[nLoopCounter] = new int[1];
                                        if (Expression_17!=null) {
                                            Array.Copy(Expression_17, withBlock.UWaveGroupID[nLoopCounter], Math.Min(1, Expression_17.Length));
                                        }
                                    }
                                    {
                                        string[] Expression_18 = withBlock.UWaveTChannel[nLoopCounter];
                                        withBlock.UWaveTChannel[nLoopCounter] = new string[1];
                                        if (Expression_18!=null) {
                                            Array.Copy(Expression_18, withBlock.UWaveTChannel[nLoopCounter], Math.Min(1, Expression_18.Length));
                                        }
                                    }
                                    {
                                        string[] Expression_19 = withBlock.UWaveTDeviceID[nLoopCounter];
                                        withBlock.UWaveTDeviceID[nLoopCounter] = new string[1];
                                        if (Expression_19!=null) {
                                            Array.Copy(Expression_19, withBlock.UWaveTDeviceID[nLoopCounter], Math.Min(1, Expression_19.Length));
                                        }
                                    }
                                    {
                                        int[] Expression_20 = withBlock.UWaveTDriveMode[nLoopCounter];
                                        withBlock.UWaveTDriveMode[nLoopCounter] = new int[1];
                                        if (Expression_20!=null) {
                                            Array.Copy(Expression_20, withBlock.UWaveTDriveMode[nLoopCounter], Math.Min(1, Expression_20.Length));
                                        }
                                    }

                                    // UWave-T
                                    if (CommonModule.m_XLDeviceInfo[nLoopCounter].DeviceType == 10)
                                    {
                                        CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveGroupID[nLoopCounter][0] = CommonModule.m_XLDeviceInfo[nLoopCounter].UWaveGroupID[0];
                                        CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveTChannel[nLoopCounter][0] = CommonModule.m_XLDeviceInfo[nLoopCounter].UWaveTChannel[0];
                                        CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveTDeviceID[nLoopCounter][0] = CommonModule.m_XLDeviceInfo[nLoopCounter].UWaveTDeviceID[0];
                                        CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveTDriveMode[nLoopCounter][0] = CommonModule.m_XLDeviceInfo[nLoopCounter].UWaveTDriveMode[0];
                                    }
                                    // Bluetooth BD-Adaptor
                                    else
                                    {
                                        CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveGroupID[nLoopCounter][0] = 0;
                                        CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveTChannel[nLoopCounter][0] = "00";
                                        CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveTDeviceID[nLoopCounter][0] = "";
                                        CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveTDriveMode[nLoopCounter][0] = 0;
                                    }
                                }
                            }
                        }

                        // Serial/Serial UWave-Direct
                        else if (CommonModule.m_XLDeviceInfo[nLoopCounter].DeviceType == 2 | CommonModule.m_XLDeviceInfo[nLoopCounter].DeviceType == 3 | CommonModule.m_XLDeviceInfo[nLoopCounter].DeviceType == 12 | CommonModule.m_XLDeviceInfo[nLoopCounter].DeviceType == 22)
                        {
                            // Get device ID count
                            int Value = CommonModule.m_XLDeviceInfo[nLoopCounter].DeviceIDCount;

                            {
                                var withBlock = CommonModule.m_editGroupDataList[m_nEditTaskIndex];
                                {
                                    string[] Expression_21 = withBlock.DeviceID[nLoopCounter];
                                    withBlock.DeviceID[nLoopCounter] = new string[Value];
                                    if (Expression_21!=null) {
                                        Array.Copy(Expression_21, withBlock.DeviceID[nLoopCounter], Math.Min(Value, Expression_21.Length));
                                    }
                                }
                                {
                                    string[] Expression_22 = withBlock.TextData[nLoopCounter];
                                    withBlock.TextData[nLoopCounter] = new string[Value];
                                    if (Expression_22!=null) {
                                        Array.Copy(Expression_22, withBlock.TextData[nLoopCounter], Math.Min(Value, Expression_22.Length));
                                    }
                                }
                                int nLoopCounter2;
                                int end3 = Value - 1;

                                for (nLoopCounter2 = 0; nLoopCounter2 <= end3; nLoopCounter2++)
                                {
                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].DeviceID[nLoopCounter][nLoopCounter2] = CommonModule.m_XLDeviceInfo[nLoopCounter].DeviceID[nLoopCounter2];
                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].TextData[nLoopCounter][nLoopCounter2] = CommonModule.m_XLDeviceInfo[nLoopCounter].TextData[nLoopCounter2];
                                }

                                {
                                    int[] Expression_23 = withBlock.UWaveGroupID[nLoopCounter];
                                    withBlock.UWaveGroupID[nLoopCounter] = new int[1];
                                    if (Expression_23!=null) {
                                        Array.Copy(Expression_23, withBlock.UWaveGroupID[nLoopCounter], Math.Min(1, Expression_23.Length));
                                    }
                                }
                                {
                                    string[] Expression_24 = withBlock.UWaveTChannel[nLoopCounter];
                                    withBlock.UWaveTChannel[nLoopCounter] = new string[1];
                                    if (Expression_24!=null) {
                                        Array.Copy(Expression_24, withBlock.UWaveTChannel[nLoopCounter], Math.Min(1, Expression_24.Length));
                                    }
                                }
                                {
                                    string[] Expression_25 = withBlock.UWaveTDeviceID[nLoopCounter];
                                    withBlock.UWaveTDeviceID[nLoopCounter] = new string[1];
                                    if (Expression_25!=null) {
                                        Array.Copy(Expression_25, withBlock.UWaveTDeviceID[nLoopCounter], Math.Min(1, Expression_25.Length));
                                    }
                                }
                                {
                                    int[] Expression_26 = withBlock.UWaveTDriveMode[nLoopCounter];
                                    withBlock.UWaveTDriveMode[nLoopCounter] = new int[1];
                                    if (Expression_26!=null) {
                                        Array.Copy(Expression_26, withBlock.UWaveTDriveMode[nLoopCounter], Math.Min(1, Expression_26.Length));
                                    }
                                }

                                // UWave-Direct
                                if (CommonModule.m_XLDeviceInfo[nLoopCounter].DeviceType == 12)
                                {
                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveGroupID[nLoopCounter][0] = CommonModule.m_XLDeviceInfo[nLoopCounter].UWaveGroupID[0];
                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveTChannel[nLoopCounter][0] = CommonModule.m_XLDeviceInfo[nLoopCounter].UWaveTChannel[0];
                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveTDeviceID[nLoopCounter][0] = CommonModule.m_XLDeviceInfo[nLoopCounter].UWaveTDeviceID[0];
                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveTDriveMode[nLoopCounter][0] = CommonModule.m_XLDeviceInfo[nLoopCounter].UWaveTDriveMode[0];
                                }
                                // Bluetooth BD-Adaptor
                                else
                                {
                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveGroupID[nLoopCounter][0] = 0;
                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveTChannel[nLoopCounter][0] = "00";
                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveTDeviceID[nLoopCounter][0] = "";
                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveTDriveMode[nLoopCounter][0] = 0;
                                }
                            }
                        }

                        else
                        {
                            if (CommonModule.m_XLDeviceInfo[nLoopCounter].DeviceType == 99)
                            {
                                {
                                    var withBlock = CommonModule.m_editGroupDataList[m_nEditTaskIndex];
                                    {
                                        string[] Expression_27 = withBlock.DeviceID[nLoopCounter];
                                        withBlock.DeviceID[nLoopCounter] = new string[1];
                                        if (Expression_27!=null) {
                                            Array.Copy(Expression_27, withBlock.DeviceID[nLoopCounter], Math.Min(1, Expression_27.Length));
                                        }
                                    }
                                    {
                                        string[] Expression_28 = withBlock.TextData[nLoopCounter];
                                        withBlock.TextData[nLoopCounter] = new string[1];
                                        if (Expression_28!=null) {
                                            Array.Copy(Expression_28, withBlock.TextData[nLoopCounter], Math.Min(1, Expression_28.Length));
                                        }
                                    }
                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].DeviceID[nLoopCounter][0] = CommonModule.m_XLDeviceInfo[nLoopCounter].DeviceID[0];
                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].TextData[nLoopCounter][0] = CommonModule.m_XLDeviceInfo[nLoopCounter].TextData[0];

                                    {
                                        int[] Expression_29 = withBlock.UWaveGroupID[nLoopCounter];
                                        withBlock.UWaveGroupID[nLoopCounter] = new int[1];
                                        if (Expression_29!=null) {
                                            Array.Copy(Expression_29, withBlock.UWaveGroupID[nLoopCounter], Math.Min(1, Expression_29.Length));
                                        }
                                    }
                                    {
                                        string[] Expression_30 = withBlock.UWaveTChannel[nLoopCounter];
                                        withBlock.UWaveTChannel[nLoopCounter] = new string[1];
                                        if (Expression_30!=null) {
                                            Array.Copy(Expression_30, withBlock.UWaveTChannel[nLoopCounter], Math.Min(1, Expression_30.Length));
                                        }
                                    }
                                    {
                                        string[] Expression_31 = withBlock.UWaveTDeviceID[nLoopCounter];
                                        withBlock.UWaveTDeviceID[nLoopCounter] = new string[1];
                                        if (Expression_31!=null) {
                                            Array.Copy(Expression_31, withBlock.UWaveTDeviceID[nLoopCounter], Math.Min(1, Expression_31.Length));
                                        }
                                    }
                                    {
                                        int[] Expression_32 = withBlock.UWaveTDriveMode[nLoopCounter];
                                        withBlock.UWaveTDriveMode[nLoopCounter] = new int[1];
                                        if (Expression_32!=null) {
                                            Array.Copy(Expression_32, withBlock.UWaveTDriveMode[nLoopCounter], Math.Min(1, Expression_32.Length));
                                        }
                                    }

                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveGroupID[nLoopCounter][0] = CommonModule.m_XLDeviceInfo[nLoopCounter].UWaveGroupID[0];
                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveTChannel[nLoopCounter][0] = CommonModule.m_XLDeviceInfo[nLoopCounter].UWaveTChannel[0];
                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveTDeviceID[nLoopCounter][0] = CommonModule.m_XLDeviceInfo[nLoopCounter].UWaveTDeviceID[0];
                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveTDriveMode[nLoopCounter][0] = CommonModule.m_XLDeviceInfo[nLoopCounter].UWaveTDriveMode[0];
                                }
                            }
                        }

                        CommonModule.m_editGroupDataList[m_nEditTaskIndex].CellAssignStart[nLoopCounter] = CommonModule.m_XLDeviceInfo[nLoopCounter].StartRange;
                        CommonModule.m_editGroupDataList[m_nEditTaskIndex].CellAssignEnd[nLoopCounter] = CommonModule.m_XLDeviceInfo[nLoopCounter].EndRange;

                        switch (CommonModule.m_XLDeviceInfo[nLoopCounter].DeviceType)
                        {
                            case 0:
                            case 10:
                            case 20:
                            case 2:
                            case 12:
                            case 22:

                                {
                                    var withBlock = CommonModule.m_XLDeviceInfo[nLoopCounter];
                                    SetPrepareMeasureInfoToGroupDataX(ref CommonModule.m_editGroupDataList[m_nEditTaskIndex], nLoopCounter, withBlock);
                                    break;
                                }
                        }
                    }
                }

                // Set FSW Count
                int nValue;

                if (m_nTaskType == 2)
                {
                    nValue = nDeviceCount;
                }
                else
                {
                    nValue = 1;
                }

                CommonModule.m_editGroupDataList[m_nEditTaskIndex].FSWCount = new int[nValue];
                CommonModule.m_editGroupDataList[m_nEditTaskIndex].FSWID = new string[nValue][];
                CommonModule.m_editGroupDataList[m_nEditTaskIndex].FSWFunction = new int[nValue][];

                // Create FSW info
                int end4 = nValue - 1;

                for (int nLoopCounter = 0; nLoopCounter <= end4; nLoopCounter++)
                {
                    if (m_nTaskType == 2)
                    {
                        nExcelCount = CommonModule.m_IndividualDeviceInfo[nLoopCounter].FSWCount;
                    }
                    else
                    {
                        nExcelCount = CommonModule.m_XLFSWInfo.Count;
                    }

                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].FSWCount[nLoopCounter] = nExcelCount;

                    {
                        string[] Expression_33 = CommonModule.m_editGroupDataList[m_nEditTaskIndex].FSWID[nLoopCounter];
                        CommonModule.m_editGroupDataList[m_nEditTaskIndex].FSWID[nLoopCounter] = new string[nExcelCount];
                        if (Expression_33!=null) {
                            Array.Copy(Expression_33, CommonModule.m_editGroupDataList[m_nEditTaskIndex].FSWID[nLoopCounter], Math.Min(nExcelCount, Expression_33.Length));
                        }
                        int[] Expression_34 = CommonModule.m_editGroupDataList[m_nEditTaskIndex].FSWFunction[nLoopCounter];
                        CommonModule.m_editGroupDataList[m_nEditTaskIndex].FSWFunction[nLoopCounter] = new int[nExcelCount];
                        if (Expression_34!=null) {
                            Array.Copy(Expression_34, CommonModule.m_editGroupDataList[m_nEditTaskIndex].FSWFunction[nLoopCounter], Math.Min(nExcelCount, Expression_34.Length));
                        }
                        int nLoopCounter2;
                        int end5 = nExcelCount - 1;

                        for (nLoopCounter2 = 0; nLoopCounter2 <= end5; nLoopCounter2++)
                        {
                            if (m_nTaskType == 2)
                            {
                                CommonModule.m_editGroupDataList[m_nEditTaskIndex].FSWID[nLoopCounter][nLoopCounter2] = CommonModule.m_IndividualDeviceInfo[nLoopCounter].FSWInfo[nLoopCounter2].FSWID;
                                CommonModule.m_editGroupDataList[m_nEditTaskIndex].FSWFunction[nLoopCounter][nLoopCounter2] = CommonModule.m_IndividualDeviceInfo[nLoopCounter].FSWInfo[nLoopCounter2].FSWFunction;
                            }
                            else
                            {
                                CommonModule.m_editGroupDataList[m_nEditTaskIndex].FSWID[nLoopCounter][nLoopCounter2] = CommonModule.m_XLFSWInfo[nLoopCounter2].FSWID;
                                CommonModule.m_editGroupDataList[m_nEditTaskIndex].FSWFunction[nLoopCounter][nLoopCounter2] = CommonModule.m_XLFSWInfo[nLoopCounter2].FSWFunction;
                            }
                        }
                    }
                }
                // Get Vending Function Key Option
                CommonModule.m_editGroupDataList[m_nEditTaskIndex].FunctionKeyOption = new int[3];

                CommonModule.m_editGroupDataList[m_nEditTaskIndex].FunctionKeyOption[0] = combobox_VFKey_Query.SelectedIndex;
                CommonModule.m_editGroupDataList[m_nEditTaskIndex].FunctionKeyOption[1] = combobox_VFKey_Cancel.SelectedIndex;
                CommonModule.m_editGroupDataList[m_nEditTaskIndex].FunctionKeyOption[2] = combobox_VFKey_Skip.SelectedIndex;
            }
            // Is Key Emulate Task
            else if (CommonModule.m_nTaskProcess == 1)
            {
                // Get Control Code and Date Format Info
                CommonModule.m_editGroupDataList[m_nEditTaskIndex].ControlCode = combobox_KeyEmuControlCode.SelectedIndex;
                CommonModule.m_editGroupDataList[m_nEditTaskIndex].DataFormat = combobox_KeyEmuDataFormat.SelectedIndex;

                if (CheckBox_DateTimeEnable.Checked)
                {
                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].DateTimeEnable = 1;
                }
                else
                {
                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].DateTimeEnable = 0;
                }

                CommonModule.m_editGroupDataList[m_nEditTaskIndex].DateTimeType = ComboBox_DateTimeType.SelectedIndex;
                CommonModule.m_editGroupDataList[m_nEditTaskIndex].DataTimeSeparator = combobox_DateTimeSeparator.SelectedIndex;

                // Save Device Count
                CommonModule.m_editGroupDataList[m_nEditTaskIndex].DeviceCount = CommonModule.m_KeyEmuDeviceInfo.Count;

                // Create Group data device info
                CrearteGroupDataTask(ref CommonModule.m_editGroupDataList[m_nEditTaskIndex], CommonModule.m_KeyEmuDeviceInfo.Count);

                // Save device info
                int end6 = CommonModule.m_KeyEmuDeviceInfo.Count - 1;

                for (int nLoopCounter = 0; nLoopCounter <= end6; nLoopCounter++)
                {
                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].AssignDateTimeDevice[nLoopCounter] = 0;
                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].DeviceType[nLoopCounter] = CommonModule.m_KeyEmuDeviceInfo[nLoopCounter].DeviceType;
                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].DeviceIDCount[nLoopCounter] = CommonModule.m_KeyEmuDeviceInfo[nLoopCounter].DeviceIDCount;

                    if (CommonModule.m_KeyEmuDeviceInfo[nLoopCounter].DeviceType == 0 | CommonModule.m_KeyEmuDeviceInfo[nLoopCounter].DeviceType == 10 | CommonModule.m_KeyEmuDeviceInfo[nLoopCounter].DeviceType == 20)
                    {
                        {
                            var withBlock = CommonModule.m_editGroupDataList[m_nEditTaskIndex];
                            {
                                string[] argM = withBlock.DeviceID[nLoopCounter];
                                withBlock.DeviceID[nLoopCounter] = new string[1];
                                if (argM!=null) {
                                    Array.Copy(argM, withBlock.DeviceID[nLoopCounter], Math.Min(1, argM.Length));
                                }
                            }
                            {
                                string[] argM1 = withBlock.TextData[nLoopCounter];
                                withBlock.TextData[nLoopCounter] = new string[1];
                                if (argM1!=null) {
                                    Array.Copy(argM1, withBlock.TextData[nLoopCounter], Math.Min(1, argM1.Length));
                                }
                            }
                            CommonModule.m_editGroupDataList[m_nEditTaskIndex].DeviceID[nLoopCounter][0] = CommonModule.m_KeyEmuDeviceInfo[nLoopCounter].DeviceID[0];
                            CommonModule.m_editGroupDataList[m_nEditTaskIndex].TextData[nLoopCounter][0] = CommonModule.m_KeyEmuDeviceInfo[nLoopCounter].TextData[0];
                            {
                                int[] argM2 = withBlock.UWaveGroupID[nLoopCounter];
                                withBlock.UWaveGroupID[nLoopCounter] = new int[1];
                                if (argM2!=null) {
                                    Array.Copy(argM2, withBlock.UWaveGroupID[nLoopCounter], Math.Min(1, argM2.Length));
                                }
                            }
                            {
                                string[] argM3 = withBlock.UWaveTChannel[nLoopCounter];
                                withBlock.UWaveTChannel[nLoopCounter] = new string[1];
                                if (argM3!=null) {
                                    Array.Copy(argM3, withBlock.UWaveTChannel[nLoopCounter], Math.Min(1, argM3.Length));
                                }
                            }
                            {
                                string[] argM4 = withBlock.UWaveTDeviceID[nLoopCounter];
                                withBlock.UWaveTDeviceID[nLoopCounter] = new string[1];
                                if (argM4!=null) {
                                    Array.Copy(argM4, withBlock.UWaveTDeviceID[nLoopCounter], Math.Min(1, argM4.Length));
                                }
                            }
                            {
                                int[] argM5 = withBlock.UWaveTDriveMode[nLoopCounter];
                                withBlock.UWaveTDriveMode[nLoopCounter] = new int[1];
                                if (argM5!=null) {
                                    Array.Copy(argM5, withBlock.UWaveTDriveMode[nLoopCounter], Math.Min(1, argM5.Length));
                                }
                            }
                            // UWave-T
                            if (CommonModule.m_KeyEmuDeviceInfo[nLoopCounter].DeviceType == 10)
                            {
                                CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveGroupID[nLoopCounter][0] = CommonModule.m_KeyEmuDeviceInfo[nLoopCounter].UWaveGroupID[0];
                                CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveTChannel[nLoopCounter][0] = CommonModule.m_KeyEmuDeviceInfo[nLoopCounter].UWaveTChannel[0];
                                CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveTDeviceID[nLoopCounter][0] = CommonModule.m_KeyEmuDeviceInfo[nLoopCounter].UWaveTDeviceID[0];
                                CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveTDriveMode[nLoopCounter][0] = CommonModule.m_KeyEmuDeviceInfo[nLoopCounter].UWaveTDriveMode[0];
                            }
                            // Bluetooth BD-Adaptor
                            else
                            {
                                CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveGroupID[nLoopCounter][0] = 0;
                                CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveTChannel[nLoopCounter][0] = "00";
                                CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveTDeviceID[nLoopCounter][0] = "00";
                                CommonModule.m_editGroupDataList[m_nEditTaskIndex].UWaveTDriveMode[nLoopCounter][0] = 0;
                            }
                        }
                    }
                    else if (CommonModule.m_KeyEmuDeviceInfo[nLoopCounter].DeviceType == 1)
                    {
                        // Get device ID count
                        int Value = CommonModule.m_KeyEmuDeviceInfo[nLoopCounter].DeviceIDCount;

                        {
                            var withBlock = CommonModule.m_editGroupDataList[m_nEditTaskIndex];
                            {
                                string[] argM6 = withBlock.DeviceID[nLoopCounter];
                                withBlock.DeviceID[nLoopCounter] = new string[Value];
                                if (argM6!=null) {
                                    Array.Copy(argM6, withBlock.DeviceID[nLoopCounter], Math.Min(Value, argM6.Length));
                                }
                            }
                            {
                                string[] argM7 = withBlock.TextData[nLoopCounter];
                                withBlock.TextData[nLoopCounter] = new string[Value];
                                if (argM7!=null) {
                                    Array.Copy(argM7, withBlock.TextData[nLoopCounter], Math.Min(Value, argM7.Length));
                                }
                            }
                            int nLoopCounter2;
                            int end7 = Value - 1;

                            for (nLoopCounter2 = 0; nLoopCounter2 <= end7; nLoopCounter2++)
                            {
                                {
                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].DeviceID[nLoopCounter][nLoopCounter2] = CommonModule.m_KeyEmuDeviceInfo[nLoopCounter].DeviceID[nLoopCounter2];
                                    CommonModule.m_editGroupDataList[m_nEditTaskIndex].TextData[nLoopCounter][nLoopCounter2] = CommonModule.m_KeyEmuDeviceInfo[nLoopCounter].TextData[nLoopCounter2];
                                }
                            }
                        }
                    }

                    switch (CommonModule.m_KeyEmuDeviceInfo[nLoopCounter].DeviceType)
                    {
                        case 0:
                        case 10:
                        case 20:

                            {
                                var withBlock1 = CommonModule.m_KeyEmuDeviceInfo[nLoopCounter];
                                SetPrepareMeasureInfoToGroupDataK(ref CommonModule.m_editGroupDataList[m_nEditTaskIndex], nLoopCounter, withBlock1);
                                break;
                            }
                    }
                }

                // Set FSW Count
                CommonModule.m_editGroupDataList[m_nEditTaskIndex].FSWCount = new int[1];
                CommonModule.m_editGroupDataList[m_nEditTaskIndex].FSWID = new string[1][];
                CommonModule.m_editGroupDataList[m_nEditTaskIndex].FSWFunction = new int[1][];

                // Create FSW info
                int nExcelCount = CommonModule.m_KeyEmuFSWInfo.Count;

                CommonModule.m_editGroupDataList[m_nEditTaskIndex].FSWCount[0] = nExcelCount;

                {
                    var withBlock2 = CommonModule.m_editGroupDataList[m_nEditTaskIndex];
                    {
                        string[] argM8 = withBlock2.FSWID[0];
                        withBlock2.FSWID[0] = new string[nExcelCount];
                        if (argM8!=null) {
                            Array.Copy(argM8, withBlock2.FSWID[0], Math.Min(nExcelCount, argM8.Length));
                        }
                    }
                    {
                        int[] argM9 = withBlock2.FSWFunction[0];
                        withBlock2.FSWFunction[0] = new int[nExcelCount];
                        if (argM9!=null) {
                            Array.Copy(argM9, withBlock2.FSWFunction[0], Math.Min(nExcelCount, argM9.Length));
                        }
                    }
                    int nLoopCounter2;
                    int end8 = nExcelCount - 1;

                    for (nLoopCounter2 = 0; nLoopCounter2 <= end8; nLoopCounter2++)
                    {
                        CommonModule.m_editGroupDataList[m_nEditTaskIndex].FSWID[0][nLoopCounter2] = CommonModule.m_KeyEmuFSWInfo[nLoopCounter2].FSWID;
                        CommonModule.m_editGroupDataList[m_nEditTaskIndex].FSWFunction[0][nLoopCounter2] = CommonModule.m_KeyEmuFSWInfo[nLoopCounter2].FSWFunction;
                    }
                }

                // Get Vending Function Key Option
                CommonModule.m_editGroupDataList[m_nEditTaskIndex].FunctionKeyOption = new int[1];
                CommonModule.m_editGroupDataList[m_nEditTaskIndex].FunctionKeyOption[0] = combobox_VFKey_Query_KeyEmu.SelectedIndex;
            }
        }
	}
}
