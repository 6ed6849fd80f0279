/*
 * Exercises the measurement log through the life of a run: CreateOpenFiles opens the logs,
 * ChangeWriteFileList chooses where rows go, FormGuidanceHelper.MeasureLogWrite adds rows, and
 * CloseFiles keeps the run's rows when given true and drops them when given false. The constructor
 * sets up one task with one workbook, a logged-in user and the base data of the gauge on COM3, so
 * every row written for COM3 carries that user and device. The tests read the log back as CSV
 * whose fields are all quoted. Because MeasureLog keeps its folder in a private static m_dir, that
 * field is cleared before and after each test.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using itpak.Solronix;
using Xunit;

namespace itpak.Tests
{
    /// <summary>
    /// The measurement log: one CSV per workbook of the project's tasks, in [Config]
    /// MeasureLogDir, opened when a run starts and closed when it ends (MeasureLog).
    /// </summary>
    public class MeasureLogTests : ProgramTest
    {
        /// <summary>
        /// Workbook of the only task; the tests expect its log at m_log, named from the task name
        /// and the workbook's base name.
        /// </summary>
        private readonly string m_book;
        private readonly string m_log;

        public MeasureLogTests()
        {
            // Cleared before the folder is set, so the first CreateOpenFiles takes this test's
            // folder and not one kept from an earlier test.
            ForgetLogFolder();
            // Most tests log straight into the temporary folder; the first test clears this so the
            // folder has to come from itpak.ini.
            CommonModule.m_measureLogDir = TempDir;
            CommonModule.m_nTaskProcess = CommonModule.TASK_USER;
            CommonModuleHelper.FormGuidanceMode = 0;
            m_book = Path.Combine(TempDir, "Book1.xlsx");
            CommonModule.m_GroupNameList = new[] { "Task1" };
            CommonModule.m_GroupDataList = new[]
            {
                new CommonModule.GROUP_DATA { ExcelCount = 1, ExcelBookName = new[] { m_book } }
            };
            m_log = Path.Combine(TempDir, "Task1_Book1.csv");
            // Read back as field 3 (counting from 0) of every row.
            LoginInfo.LoginUserId = "operator01";
            CommonModuleHelper.ClearUsbSTData();
            // ClearUsbSTData runs first so COM3 is the only entry; its serial, product code and
            // model are expected in fields 4 to 6.
            CommonModuleHelper.AddUsbSTData("COM3", new USB_ST_DATA { SerialNo = "69999210", ProductCode = "000-00-001", Model = "MODEL-1" });
        }

        public override void Dispose()
        {
            // A failed test may leave its run's logs open.
            MeasureLog.CloseFiles(true);
            ForgetLogFolder();
            // The static user id would otherwise reach the tests of other classes.
            LoginInfo.LoginUserId = string.Empty;
            base.Dispose();
        }

        /// <summary>
        /// The log folder is taken once per program run; a test starts a new run.
        /// </summary>
        private static void ForgetLogFolder()
        {
            // Fails with a NullReferenceException if m_dir is renamed or stops being a private
            // static field, because GetField then returns null.
            typeof(MeasureLog).GetField("m_dir", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        private string[] Rows()
        {
            // Reading with UTF-8 skips the byte order mark, so each line starts with its opening
            // quote.
            return File.ReadAllLines(m_log, Encoding.UTF8);
        }

        private static string[] Fields(string row)
        {
            Assert.StartsWith("\"", row);
            Assert.EndsWith("\"", row);
            // Strips the outer quotes and splits on the "," between fields; for example "a","","b"
            // gives a, an empty string and b, since StringSplitOptions.None keeps empty fields.
            return row.Substring(1, row.Length - 2).Split(new[] { "\",\"" }, System.StringSplitOptions.None);
        }

        [Fact]
        public void ARunLogsItsRequestsAndReadingsInTheLogFolderOfTheSettings()
        {
            // With the direct setting cleared, only MeasureLogDir from the ini, which
            // LoadPrivateConfig reads, can point the log at TempDir.
            CommonModule.m_measureLogDir = null;
            File.WriteAllText(ProgramFile("itpak.ini"), "[Config]\r\nMeasureLogDir=" + TempDir + "\r\n");
            Assert.True(CommonModule.LoadPrivateConfig());

            Assert.True(MeasureLog.CreateOpenFiles());
            // Called between opening and writing, as a run does; the rows written next are
            // expected in m_log.
            MeasureLog.ChangeWriteFileList(null);
            // A request row has an empty value and a reading row has the display text; the port
            // selects the device data for the row.
            FormGuidanceHelper.MeasureLogWrite(0, 0, string.Empty, "COM3", MeasureLog.OPE_TYPE.REQ);
            FormGuidanceHelper.MeasureLogWrite(0, 0, "12.345mm", "COM3", MeasureLog.OPE_TYPE.RECV);
            Assert.True(MeasureLog.CloseFiles(true));

            byte[] bytes = File.ReadAllBytes(m_log);
            // The log starts with the UTF-8 byte order mark EF BB BF.
            Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF }, new[] { bytes[0], bytes[1], bytes[2] });
            string[] rows = Rows();
            Assert.Equal(2, rows.Length);
            // Skip(1) passes over field 0, whose content the test doesn't fix.
            Assert.Equal(new[] { "", ResourceModule.gOpeNameReq, "operator01", "69999210", "000-00-001", "MODEL-1" }, Fields(rows[0]).Skip(1));
            Assert.Equal(new[] { "12.345mm", ResourceModule.gOpeNameRecv, "operator01", "69999210", "000-00-001", "MODEL-1" }, Fields(rows[1]).Skip(1));
            Assert.False(File.Exists(m_log + "_org"));
        }

        // A run that doesn't start leaves the log as it was.
        [Fact]
        public void ARunThatIsAbandonedLeavesTheLogAsItWas()
        {
            // A log left by an earlier run, one quoted line with a byte order mark; after
            // CloseFiles(false) that line must be all that remains.
            File.WriteAllText(m_log, "\"earlier\"\r\n", new UTF8Encoding(true));

            Assert.True(MeasureLog.CreateOpenFiles());
            MeasureLog.ChangeWriteFileList(null);
            FormGuidanceHelper.MeasureLogWrite(0, 0, "1.000mm", "COM3", MeasureLog.OPE_TYPE.RECV);
            Assert.True(MeasureLog.CloseFiles(false));

            Assert.Equal(new[] { "\"earlier\"" }, Rows());
            Assert.False(File.Exists(m_log + "_org"));
        }

        // A log that got no row gets a "finished" row, so it is never empty.
        [Fact]
        public void ARunWithoutRowsEndsWithAFinishRow()
        {
            Assert.True(MeasureLog.CreateOpenFiles());
            // Nothing is written between opening and closing.
            Assert.True(MeasureLog.CloseFiles(true));

            string[] rows = Rows();
            Assert.Single(rows);
            // Field 2 holds the operation name, here the finish text.
            Assert.Equal(ResourceModule.gOpeNameFin, Fields(rows[0])[2]);
        }

        // A workbook saved under another name takes a copy of its log, which records the save.
        [Fact]
        public void AWorkbookSavedUnderAnotherNameTakesACopyOfItsLog()
        {
            File.WriteAllText(m_log, "\"earlier\"\r\n", new UTF8Encoding(true));
            string copy = Path.Combine(TempDir, "Result.xlsx");

            // The source log is named by the key that AddTaskName builds from the task and the
            // workbook; the copy is expected beside the new workbook, under its base name with
            // .csv.
            Assert.True(MeasureLog.Copy(FormGuidanceHelper.AddTaskName("Task1", m_book), copy, MeasureLog.OPE_TYPE.SAVE_EXCEL));

            string[] rows = File.ReadAllLines(Path.Combine(TempDir, "Result.csv"), Encoding.UTF8);
            Assert.Equal(2, rows.Length);
            Assert.Equal("\"earlier\"", rows[0]);
            // The save row's device fields are empty because no port is given; the source log
            // keeps only its earlier line.
            Assert.Equal(new[] { "", ResourceModule.gQuickExcelFileSave, "operator01", "", "", "" }, Fields(rows[1]).Skip(1));
            Assert.Equal(new[] { "\"earlier\"" }, Rows());
        }
    }
}
