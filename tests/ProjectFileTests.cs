/*
 * Round-trips projects through .it3 files. Each test builds the static project state in
 * CommonModule (comment, task process, repeat options, task names and GROUP_DATA), saves it with
 * SaveITPAKConfigFile, clears it with ForgetProject, reloads it with LoadITPAKConfigFile and
 * compares the results field by field. NewGroup sizes every per-device array to the device count
 * before a test fills it, and SetFootSwitches gives each foot-switch set a single switch. The
 * constructor registers one receiver, UWR-1 in group 3, as a found device; the reload is expected
 * to take UWaveGroupID from it. One test writes a file by hand, so a task with an unreadable value
 * is marked while the load as a whole still succeeds.
 */
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using itpak.Solronix;
using Xunit;

namespace itpak.Tests
{
    /// <summary>
    /// Project files (.it3): SaveITPAKConfigFile writes the project held in CommonModule,
    /// LoadITPAKConfigFile reads it back.
    /// </summary>
    public class ProjectFileTests : ProgramTest
    {
        public ProjectFileTests()
        {
            // Cleared so that only the USB_ST_DATA a test adds is present when saving.
            CommonModuleHelper.ClearUsbSTData();
            // The only found device is the receiver that both projects use; no test sets
            // UWaveGroupID before saving, so the 3 read back can only come from this entry.
            CommonModule.m_VCPITDevicesInfo = new[]
            {
                new CommonModule.USBIT_DATA { DeviceID = "UWR-1", Type = "UWR", SerialNo = "500", ComPort = "COM7", GroupID = 3, Enabled = true }
            };
            CommonModule.m_bElapsedTimerOn = false;
            // Saved with the project; the decimal-separator test changes it to 0 before loading.
            CommonModule.m_nReplaceDecimalSeparator = 1;
        }

        /// <summary>
        /// deviceTypes is stored as given, so each caller passes one type per device; every
        /// per-device array gets deviceCount entries, each device gets one ID, and the preset,
        /// tolerance and unit strings start empty rather than null.
        /// </summary>
        private static CommonModule.GROUP_DATA NewGroup(int taskType, int deviceCount, params int[] deviceTypes)
        {
            var g = new CommonModule.GROUP_DATA { TaskType = taskType, DeviceCount = deviceCount };
            g.DeviceType = deviceTypes;
            g.DeviceIDCount = new int[deviceCount];
            g.AssignDateTimeDevice = new int[deviceCount];
            g.DeviceID = new string[deviceCount][];
            g.TextData = new string[deviceCount][];
            g.CellAssignStart = new string[deviceCount];
            g.CellAssignEnd = new string[deviceCount];
            g.UWaveGroupID = new int[deviceCount][];
            g.UWaveTChannel = new string[deviceCount][];
            g.UWaveTDeviceID = new string[deviceCount][];
            g.UWaveTDriveMode = new int[deviceCount][];
            // Must run before the loop, because the loop and the tests write into arrays that are
            // not allocated here (PreCommand, PresetVal, PreSetFlg, the tolerances, PreSeUnit and
            // the ST_ fields).
            CommonModule.CreateMeaseureInfoInstance(ref g, deviceCount);
            for (int i = 0; i < deviceCount; i++)
            {
                g.DeviceIDCount[i] = 1;
                g.PreCommand[i] = string.Empty;
                g.PresetVal[i] = string.Empty;
                g.KousaUpVal[i] = string.Empty;
                g.KousaDnVal[i] = string.Empty;
                g.PreSeUnit[i] = string.Empty;
            }
            return g;
        }

        /// <summary>
        /// Gives the task `sets` foot-switch sets, each holding the one switch; for example sets 1,
        /// id "FSW-3", function 2 gives FSWID [["FSW-3"]] and FSWFunction [[2]].
        /// </summary>
        private static void SetFootSwitches(ref CommonModule.GROUP_DATA g, int sets, string id, int function)
        {
            g.FSWCount = new int[sets];
            g.FSWID = new string[sets][];
            g.FSWFunction = new int[sets][];
            for (int i = 0; i < sets; i++)
            {
                g.FSWCount[i] = 1;
                g.FSWID[i] = new[] { id };
                g.FSWFunction[i] = new[] { function };
            }
        }

        private string Save()
        {
            // The file name is shown on the main form.
            CommonModule.FormMain = FormMain;
            // 1 means success; the path is passed without an extension, and the full path that is
            // saved becomes m_strCurProjectName.
            Assert.Equal(1, CommonModule.SaveITPAKConfigFile(Path.Combine(TempDir, "project")));
            return CommonModule.m_strCurProjectName;
        }

        /// <summary>
        /// Clears the fields that the load must restore; -1 matches neither TASK_USER nor
        /// TASK_INDIVIDUAL, so a matching value after the load can only come from the file.
        /// </summary>
        private static void ForgetProject()
        {
            CommonModule.m_sProjectComment = null;
            CommonModule.m_nTaskProcess = -1;
            CommonModule.m_nProjectRepeatCount = 0;
            CommonModule.m_GroupNameList = null;
            CommonModule.m_GroupDataList = null;
        }

        [Fact]
        public void ASavedExcelProjectOpensAgain()
        {
            // The Japanese text and the umlaut check that the comment survives the UTF-16 file.
            CommonModule.m_sProjectComment = "検査 Ä";
            CommonModule.m_nTaskProcess = CommonModule.TASK_USER;
            CommonModule.m_nProjectRepeatEnable = 1;
            CommonModule.m_nProjectRepeatCount = 3;
            CommonModule.m_nProjectRepeatDirection = 1;
            CommonModule.m_nProjectRepeatOffset = 2;
            CommonModule.m_nIgnoreDaqError = 1;
            CommonModule.m_nElapsedTimerEnable = 0;

            // Task 1: one workbook range, a gauge with preset and tolerance, and a foot switch
            // that types one of two texts.
            var g1 = NewGroup(0, 2, CommonModule.DEVTYPE_BIT, CommonModule.DEVTYPE_STRING);
            g1.ExcelCount = 1;
            g1.ExcelBookName = new[] { Path.Combine(TempDir, "測定.xlsx") };
            g1.ExcelSheetName = new[] { "Sheet1" };
            g1.CellRangeStart = new[] { "B2" };
            g1.CellRangeEnd = new[] { "C11" };
            g1.CellDirection = new[] { 1 };
            g1.CellOffset = new[] { 1 };
            g1.DeviceAssign = CommonModule.DATA_ASSIGN_COLUMN;
            g1.DeviceID[0] = new[] { "TOOL-01" };
            g1.CellAssignStart[0] = "B2";
            g1.CellAssignEnd[0] = "B11";
            g1.PreSetFlg[0] = true;
            g1.PresetVal[0] = "1.250";
            g1.KousaUpVal[0] = "0.050";
            g1.KousaDnVal[0] = "-0.050";
            g1.PreSeUnit[0] = "mm";
            g1.ST_Serial[0] = "69999210";
            g1.ST_Code[0] = "000-00-001";
            // A model name longer than fifteen characters comes back whole.
            g1.ST_Model[0] = "MODEL-2 0-150mm 0.01";
            g1.ST_UserMngNo[0] = "U7";
            // DeviceIDCount must agree with the two IDs and the two texts, one text per switch.
            g1.DeviceIDCount[1] = 2;
            g1.DeviceID[1] = new[] { "FSW-1", "FSW-2" };
            g1.TextData[1] = new[] { "OK", "NG" };
            g1.CellAssignStart[1] = "C2";
            g1.CellAssignEnd[1] = "C11";
            SetFootSwitches(ref g1, 1, "FSW-3", 2);
            g1.FunctionKeyOption = new[] { 1, 0, 8 };

            // Task 2: individual task with a wireless gauge behind a receiver.
            var g2 = NewGroup(2, 1, CommonModule.DEVTYPE_UWAVET_BIT);
            g2.ExcelCount = 1;
            g2.ExcelBookName = new[] { Path.Combine(TempDir, "測定.xlsx") };
            g2.ExcelSheetName = new[] { "Sheet2" };
            g2.CellRangeStart = new[] { "A1" };
            g2.CellRangeEnd = new[] { "A5" };
            g2.CellDirection = new[] { 0 };
            g2.CellOffset = new[] { 0 };
            g2.DeviceID[0] = new[] { "UWR-1" };
            // Channel and transmitter ID are strings, so the leading zero of "05" has to survive
            // the reload.
            g2.UWaveTChannel[0] = new[] { "05" };
            g2.UWaveTDeviceID[0] = new[] { "1234567890" };
            g2.UWaveTDriveMode[0] = new[] { 1 };
            SetFootSwitches(ref g2, 1, "FSW-4", 1);
            g2.FunctionKeyOption = new[] { 0, 0, 0 };

            CommonModule.m_GroupNameList = new[] { "工程1", "Task2" };
            CommonModule.m_GroupDataList = new[] { g1, g2 };
            // The recorder keys are kept for a gauge whose base data was read.
            CommonModuleHelper.AddUsbSTData("COM3", new USB_ST_DATA { ItnDeviceId = "TOOL-01" });

            string path = Save();

            // Saving appends .it3 to the path it is given.
            Assert.Equal(Path.Combine(TempDir, "project.it3"), path);
            byte[] head = File.ReadAllBytes(path);
            // The project file starts with the UTF-16 little-endian byte order mark FF FE.
            Assert.Equal(new byte[] { 0xFF, 0xFE }, new[] { head[0], head[1] });

            ForgetProject();
            Assert.Equal(1, CommonModule.LoadITPAKConfigFile(path));

            Assert.Equal("検査 Ä", CommonModule.m_sProjectComment);
            Assert.Equal(CommonModule.TASK_USER, CommonModule.m_nTaskProcess);
            // In order: repeat enable, count, direction and offset, then the setting to ignore DAQ
            // errors; the elapsed-timer setting is not compared.
            Assert.Equal(new[] { 1, 3, 1, 2, 1 }, new[] { CommonModule.m_nProjectRepeatEnable, CommonModule.m_nProjectRepeatCount,
                CommonModule.m_nProjectRepeatDirection, CommonModule.m_nProjectRepeatOffset, CommonModule.m_nIgnoreDaqError });
            Assert.Equal(new[] { "工程1", "Task2" }, CommonModule.m_GroupNameList);

            var r1 = CommonModule.m_GroupDataList[0];
            // State true marks a task that was read without error; the last test shows a task with
            // State false.
            Assert.True(r1.State);
            Assert.Equal(0, r1.TaskType);
            Assert.Equal(new[] { Path.Combine(TempDir, "測定.xlsx") }, r1.ExcelBookName);
            Assert.Equal(new[] { "Sheet1" }, r1.ExcelSheetName);
            Assert.Equal(new[] { "B2" }, r1.CellRangeStart);
            Assert.Equal(new[] { "C11" }, r1.CellRangeEnd);
            Assert.Equal(new[] { 1 }, r1.CellDirection);
            Assert.Equal(new[] { 1 }, r1.CellOffset);
            Assert.Equal(CommonModule.DATA_ASSIGN_COLUMN, r1.DeviceAssign);
            // DEVTYPE_BIT and DEVTYPE_STRING read back as 0 and 1.
            Assert.Equal(new[] { 0, 1 }, r1.DeviceType);
            Assert.Equal(new[] { "TOOL-01" }, r1.DeviceID[0]);
            Assert.Equal(new[] { "FSW-1", "FSW-2" }, r1.DeviceID[1]);
            Assert.Equal(new[] { "OK", "NG" }, r1.TextData[1]);
            Assert.Equal(new[] { "B2", "C2" }, r1.CellAssignStart);
            Assert.Equal(new[] { "B11", "C11" }, r1.CellAssignEnd);
            // Only the gauge had preset set; the text device's flag reads back false.
            Assert.Equal(new[] { true, false }, r1.PreSetFlg);
            Assert.Equal("1.250", r1.PresetVal[0]);
            Assert.Equal("0.050", r1.KousaUpVal[0]);
            Assert.Equal("-0.050", r1.KousaDnVal[0]);
            Assert.Equal("mm", r1.PreSeUnit[0]);
            Assert.Equal("69999210", r1.ST_Serial[0]);
            Assert.Equal("000-00-001", r1.ST_Code[0]);
            Assert.Equal("MODEL-2 0-150mm 0.01", r1.ST_Model[0]);
            Assert.Equal("U7", r1.ST_UserMngNo[0]);
            Assert.Equal(new[] { "FSW-3" }, r1.FSWID[0]);
            Assert.Equal(new[] { 2 }, r1.FSWFunction[0]);
            Assert.Equal(new[] { 1, 0, 8 }, r1.FunctionKeyOption);

            var r2 = CommonModule.m_GroupDataList[1];
            Assert.True(r2.State);
            Assert.Equal(2, r2.TaskType);
            Assert.Equal(new[] { "UWR-1" }, r2.DeviceID[0]);
            // The receiver's group comes from the device table, not from the file.
            Assert.Equal(3, r2.UWaveGroupID[0][0]);
            Assert.Equal("05", r2.UWaveTChannel[0][0]);
            Assert.Equal("1234567890", r2.UWaveTDeviceID[0][0]);
            Assert.Equal(1, r2.UWaveTDriveMode[0][0]);
            Assert.Equal(new[] { "FSW-4" }, r2.FSWID[0]);
        }

        [Fact]
        public void ASavedKeyInputProjectOpensAgain()
        {
            CommonModule.m_sProjectComment = "keys";
            CommonModule.m_nTaskProcess = CommonModule.TASK_INDIVIDUAL;
            var g = NewGroup(0, 2, CommonModule.DEVTYPE_DP1, CommonModule.DEVTYPE_LKDRIVEEX);
            g.ControlCode = 2;
            g.DataFormat = 1;
            g.DateTimeEnable = 1;
            g.DateTimeType = 3;
            g.DataTimeSeparator = 1;
            g.DeviceID[0] = new[] { "DP1-1" };
            g.DeviceID[1] = new[] { "UWR-1" };
            g.UWaveTChannel[1] = new[] { "07" };
            g.UWaveTDeviceID[1] = new[] { "2345678901" };
            g.UWaveTDriveMode[1] = new[] { CommonModule.MODE_SWITCH };
            SetFootSwitches(ref g, 1, "FSW-1", 3);
            CommonModule.m_GroupNameList = new[] { "Keys" };
            CommonModule.m_GroupDataList = new[] { g };

            string path = Save();
            ForgetProject();
            Assert.Equal(1, CommonModule.LoadITPAKConfigFile(path));

            Assert.Equal(CommonModule.TASK_INDIVIDUAL, CommonModule.m_nTaskProcess);
            var r = CommonModule.m_GroupDataList[0];
            Assert.True(r.State);
            // In order: control code, data format, date-time enable, date-time type and date-time
            // separator.
            Assert.Equal(new[] { 2, 1, 1, 3, 1 }, new[] { r.ControlCode, r.DataFormat, r.DateTimeEnable, r.DateTimeType, r.DataTimeSeparator });
            Assert.Equal(new[] { CommonModule.DEVTYPE_DP1, CommonModule.DEVTYPE_LKDRIVEEX }, r.DeviceType);
            Assert.Equal(new[] { "DP1-1" }, r.DeviceID[0]);
            Assert.Equal(new[] { "UWR-1" }, r.DeviceID[1]);
            // Group 3 again comes from UWR-1 in the found-device list, because no group was set on
            // the task.
            Assert.Equal(3, r.UWaveGroupID[1][0]);
            Assert.Equal("07", r.UWaveTChannel[1][0]);
            Assert.Equal("2345678901", r.UWaveTDeviceID[1][0]);
            Assert.Equal(CommonModule.MODE_SWITCH, r.UWaveTDriveMode[1][0]);
            Assert.Equal(new[] { "FSW-1" }, r.FSWID[0]);
            Assert.Equal(new[] { 3 }, r.FSWFunction[0]);
        }

        // Preset values are written in the decimal form of the user's culture and read with the
        // separator setting stored in the file, whatever the program's setting is when reading.
        [Fact]
        public void PresetValuesAreReadWithTheFilesDecimalSeparator()
        {
            // Both the thread culture and the program's culture name are German, where the decimal
            // separator is a comma.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            CommonModule.m_strCulture = "de-DE";
            CommonModule.m_nTaskProcess = CommonModule.TASK_INDIVIDUAL;
            var g = NewGroup(0, 1, CommonModule.DEVTYPE_BIT);
            g.DeviceID[0] = new[] { "TOOL-01" };
            g.PreSetFlg[0] = true;
            g.PresetVal[0] = "1.250";
            SetFootSwitches(ref g, 1, "FSW-1", 0);
            CommonModule.m_GroupNameList = new[] { "T" };
            CommonModule.m_GroupDataList = new[] { g };

            string path = Save();
            // With m_nReplaceDecimalSeparator at 1 from the constructor, the preset "1.250" is
            // written as 1,250, quoted like every .it3 value, in a file read back as UTF-16.
            Assert.Contains("PresetVal1_1=\"1,250\"", File.ReadAllText(path, Encoding.Unicode));

            // The program's setting is switched off before loading; the setting stored in the file
            // still turns 1,250 back into 1.250, and the program's own value stays 0.
            CommonModule.m_nReplaceDecimalSeparator = 0;
            Assert.Equal(1, CommonModule.LoadITPAKConfigFile(path));

            Assert.Equal("1.250", CommonModule.m_GroupDataList[0].PresetVal[0]);
            Assert.Equal(0, CommonModule.m_nReplaceDecimalSeparator);
        }

        // A task that can't be read is marked, the others load, and the load still succeeds;
        // the main form then refuses the project (OpenProjectFile checks State).
        [Fact]
        public void ATaskThatCannotBeReadIsMarkedAndTheOthersLoad()
        {
            string path = Path.Combine(TempDir, "broken.it3");
            // A hand-written project in the saved format, UTF-16 with quoted values, holding two
            // tasks; the Bad task's drive mode "x" is not a number.
            File.WriteAllText(path,
                "[Common Info]\r\nTaskProcess=\"0\"\r\nTaskGroupCount=\"2\"\r\nTaskGroupName1=\"Bad\"\r\nTaskGroupName2=\"Good\"\r\n" +
                "[Bad]\r\nExcelCount=\"0\"\r\nDeviceCount=\"1\"\r\nDeviceType1=\"10\"\r\nDeviceID1_1=\"UWR-1\"\r\nUWaveTDriveMode1_1=\"x\"\r\n" +
                "[Good]\r\nExcelCount=\"0\"\r\nDeviceCount=\"1\"\r\nDeviceType1=\"0\"\r\nDeviceID1_1=\"TOOL-01\"\r\n",
                Encoding.Unicode);

            // The load reports success although one of the two tasks failed.
            Assert.Equal(1, CommonModule.LoadITPAKConfigFile(path));

            // The Bad task is marked with State false, and the Good task is read in full,
            // including its device ID.
            Assert.False(CommonModule.m_GroupDataList[0].State);
            Assert.True(CommonModule.m_GroupDataList[1].State);
            Assert.Equal("TOOL-01", CommonModule.m_GroupDataList[1].DeviceID[0][0]);
        }
    }
}
