using System;
using System.IO;
using System.Linq;
using System.Text;
using itpak.Solronix;
using Xunit;

namespace itpak.Tests
{
    /// <summary>
    /// The device table: [USBIT Info] in itpak.ini (m_USBITInfo), matched against the devices
    /// found (m_VCPITDevicesInfo) and saved back by the main form (UpdateITVCPDevicesInfo).
    /// The devices are those of the program's TCP debug mode ([Config] DebugTcpMode=1), whose
    /// listing opens no port.
    /// </summary>
    public class DeviceTableTests : ProgramTest
    {
        public DeviceTableTests()
        {
            File.WriteAllText(ProgramFile("itpak.ini"),
                "[Config]\r\nDebugTcpMode=1\r\n" +
                "[USBIT Info]\r\nUSBITCount=3\r\n" +
                "USBITNumber1=TOOL-01\r\nUSBITName1=Caliper A\r\nUSBITType1=ITN\r\nUSBITSerialNo1=60000200\r\nUSBITComPort1=COM9\r\n" +
                // An instrument not plugged in now, registered under the number that the one
                // on COM201 would get by default.
                "USBITNumber2=ITN-60000201\r\nUSBITName2=Spare\r\nUSBITType2=ITN\r\nUSBITSerialNo2=11111111\r\nUSBITComPort2=COM8\r\n" +
                "USBITNumber3=R-1\r\nUSBITName3=Receiver\r\nUSBITType3=UWR\r\nUSBITSerialNo3=77\r\nUSBITComPort3=COM5\r\nUWAVEGroupID3=3\r\n",
                new UTF8Encoding(false));
            Assert.True(CommonModule.LoadPrivateConfig());
            Assert.False(CommonModuleHelper.IsDuplicateDevNumber());
        }

        public override void Dispose()
        {
            CommonModule.m_tcpComConMode = 0;
            base.Dispose();
        }

        private static CommonModule.USBIT_DATA Found(string comPort)
        {
            return CommonModule.m_VCPITDevicesInfo.Single(d => d.ComPort == comPort);
        }

        [Fact]
        public void FoundDevicesKeepTheirNumbersAndNewOnesAreSaved()
        {
            CommonModule.CheckITVCPDevices(false, false, false);

            Assert.Equal("TOOL-01", Found("COM200").DeviceID);
            Assert.Equal("Caliper A", Found("COM200").Name);
            Assert.Equal("ITN-60000201_00", Found("COM201").DeviceID);
            Assert.Equal("FSW-2009110220", Found("COM220").DeviceID);

            FormMain.UpdateITVCPDevicesInfo();

            CommonModule.m_USBITInfo = null;
            CommonModule.GetUSBITDevicesInfo(IniPath);
            var table = CommonModule.m_USBITInfo;
            Assert.Equal(3 + 8, table.Length);
            Assert.Equal(new[] { "TOOL-01", "ITN-60000201", "R-1" }, table.Take(3).Select(d => d.DeviceID));
            Assert.Equal("COM200", table[0].ComPort);
            Assert.Equal(3, table[2].GroupID);
            Assert.Contains(table, d => d.DeviceID == "ITN-60000201_00" && d.SerialNo == "60000201" && d.Type == "ITN");
            Assert.False(CommonModuleHelper.IsDuplicateDevNumber());
        }

        // A connected device given the number of a record of another device takes it over; that
        // record leaves the table and its keys leave the ini.
        [Fact]
        public void ANumberGivenToAConnectedDeviceRemovesTheOtherRecord()
        {
            CommonModule.CheckITVCPDevices(false, false, false);
            FormMain.UpdateITVCPDevicesInfo();
            Assert.Contains("USBITNumber11", File.ReadAllText(ProgramFile("itpak.ini")));
            int i = Array.FindIndex(CommonModule.m_VCPITDevicesInfo, d => d.ComPort == "COM200");
            CommonModule.m_VCPITDevicesInfo[i].DeviceID = "ITN-60000201";
            CommonModule.m_VCPITDevicesInfo[i].Name = "Left";

            FormMain.UpdateITVCPDevicesInfo();

            CommonModule.GetUSBITDevicesInfo(IniPath);
            var table = CommonModule.m_USBITInfo;
            Assert.Equal(2 + 8, table.Length);
            Assert.DoesNotContain(table, d => d.SerialNo == "11111111");
            Assert.Equal("ITN-60000201", table[0].DeviceID);
            Assert.Equal("Left", table[0].Name);
            string ini = File.ReadAllText(ProgramFile("itpak.ini"));
            Assert.DoesNotContain("USBITNumber11", ini);
            Assert.DoesNotContain("USBITSerialNo11", ini);
        }

        // A run opens the ports of its tasks' devices, each once; a device not found has none.
        [Fact]
        public void ARunFindsThePortsOfItsTasksDevices()
        {
            CommonModule.CheckITVCPDevices(false, false, false);
            CommonModule.m_nTaskProcess = CommonModule.TASK_USER;
            CommonModule.m_GroupDataList = new[]
            {
                Task(new[] { "TOOL-01", "ITN-69999210" }, "FSW-2009110220"),
                Task(new[] { "ITN-69999210", "GONE-1" }, "FSW-2009110220")
            };

            CommonModule.SetTargetCommPortInfo();

            Assert.Equal(new[] { "TOOL-01/COM200/True", "ITN-69999210/COM210/True", "GONE-1//False" },
                CommonModule.m_strTaskComPort.Select(p => p.DeviceID + "/" + p.COMPort + "/" + p.Enabled));
            Assert.Equal(new[] { "FSW-2009110220/COM220/True" },
                CommonModule.m_strTaskComPortFSW.Select(p => p.DeviceID + "/" + p.COMPort + "/" + p.Enabled));
        }

        // Before a key-input run of a task that reads all its gauges at once, every gauge with a
        // port is preset, also one after a gauge that is not connected.
        [Fact]
        public void AKeyInputRunPresetsEveryConnectedGaugeOfItsTask()
        {
            CommonModule.CheckITVCPDevices(false, false, false);
            CommonModule.m_nTaskProcess = CommonModule.TASK_INDIVIDUAL;
            var task = Task(new[] { "GONE-1", "TOOL-01" }, "FSW-2009110220");
            task.State = true;
            task.TaskType = 1;
            task.PreSetFlg = new[] { true, true };
            task.PreCommand = new[] { "0", "0" };
            CommonModule.m_GroupDataList = new[] { task };
            CommonModule.SetTargetCommPortInfo();
            string book = string.Empty, sheet = string.Empty;
            FormMain.PrepareTaskInfo(0, ref book, ref sheet, 0);

            var info = FormGuidanceHelper.GetCurrentTaskInfo(0);

            Assert.Equal(new[] { "TOOL-01" }, info.DevList);
            Assert.Equal("COM200", info.PrepareSetList.Single().StrComPort);
        }

        private static CommonModule.GROUP_DATA Task(string[] gauges, string footSwitch)
        {
            return new CommonModule.GROUP_DATA
            {
                DeviceCount = gauges.Length,
                DeviceType = new int[gauges.Length],
                DeviceIDCount = gauges.Select(g => 1).ToArray(),
                DeviceID = gauges.Select(g => new[] { g }).ToArray(),
                FSWCount = new[] { 1 },
                FSWID = new[] { new[] { footSwitch } }
            };
        }

        // Main stops with an error when two records share a number.
        [Fact]
        public void TwoRecordsWithOneNumberAreFound()
        {
            CommonModule.WritePrivateProfileStringFnc("USBIT Info", "USBITNumber3", "TOOL-01", IniPath);

            Assert.True(CommonModule.LoadPrivateConfig());

            Assert.True(CommonModuleHelper.IsDuplicateDevNumber());
        }
    }
}
