/*
 * Tests for the main form's Excel jobs: saving, copying, exporting ranges as text, checking cell
 * addresses, working out cell offsets, and preparing and protecting the sheets of a measurement
 * run. The constructor starts the program's state as Main would, creates the main form and makes a
 * unique temporary folder. Dispose quits Excel, writes back every static field captured at the
 * start, restores the thread's cultures and deletes the folder. The CommonModule collection keeps
 * these tests from running in parallel with other tests that share the same static state, since
 * xUnit never runs one collection's tests at the same time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using itpak.My_Project;
using itpak.Solronix;
using Xunit;

namespace itpak.Tests
{
    /// <summary>
    /// The main form's Excel jobs and the measurement run's check of its tasks, with Excel
    /// reached as the program reaches it (CreateObject("Excel.Application"); under Mono the
    /// stand-in of stubs/Excel).
    /// </summary>
    [Collection("CommonModule")]
    public class ExcelWorkbookTests : IDisposable
    {
        /// <summary>
        /// Unique per test instance; Dispose deletes it with all books and text files written into
        /// it.
        /// </summary>
        private readonly string m_dir;
        private readonly TFormMain m_form;
        /// <summary>
        /// Each writable static field of CommonModule, CommonModuleHelper and ComPortManage, paired
        /// with its value at construction, so one test's changes to shared statics never reach the
        /// next test.
        /// </summary>
        private readonly List<KeyValuePair<FieldInfo, object>> m_statics;
        private readonly CultureInfo m_culture;
        private readonly CultureInfo m_uiCulture;

        public ExcelWorkbookTests()
        {
            // Const (IsLiteral) and readonly (IsInitOnly) fields are left out because they cannot
            // be set back with SetValue.
            m_statics = new[] { typeof(CommonModule), typeof(CommonModuleHelper), typeof(ComPortManage) }
                .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                .Where(f => !f.IsLiteral && !f.IsInitOnly)
                .Select(f => new KeyValuePair<FieldInfo, object>(f, f.GetValue(null))).ToList();
            m_culture = CultureInfo.CurrentCulture;
            m_uiCulture = CultureInfo.CurrentUICulture;
            // As CommonModule.Main starts: the group page, the settings (no itpak.ini beside the
            // tests: the defaults), then the main form
            ComPortManage.AddKikiGroup("GROUP_PAGE", new SetApl_Module.KikiGroup());
            CommonModule.LoadPrivateConfig();
            m_form = FormFactory.TFormMain;
            // Code that reaches the main form through CommonModule.FormMain then finds this same
            // instance.
            CommonModule.FormMain = m_form;
            m_form.InitSerialPortConfig();
            m_dir = Path.Combine(Path.GetTempPath(), "itpak-excel-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            // Excel is quit first, while the form still holds the state the test left, and only
            // then are the statics written back.
            m_form.QuitExcelObject();
            foreach (var field in m_statics)
            {
                field.Key.SetValue(null, field.Value);
            }
            // Restoring the cultures undoes any culture change made during a test, so number and
            // separator formats stay the same for later tests.
            Thread.CurrentThread.CurrentCulture = m_culture;
            Thread.CurrentThread.CurrentUICulture = m_uiCulture;
            Directory.Delete(m_dir, true);
        }

        // A new workbook (Sheet1..Sheet3) saved and closed by the program's own ComExcel.NewBook
        private string NewBook(string name)
        {
            // A separate ComExcel, not the form's m_oExcel, creates the book. NewBook saves and
            // closes it, so the file exists on disk and the form has to open it itself.
            var excel = new ComExcel();
            excel.Init(m_form);
            excel.StartExcel();
            string path = Path.Combine(m_dir, name);
            Assert.True(excel.NewBook(path));
            return path;
        }

        // Opens a new book and puts values into Sheet1!B2:C3 as a user would
        private string OpenBookWithValues(string name)
        {
            string path = NewBook(name);
            Assert.Equal(0, m_form.OpenWorkBook(path));
            // After this, B2=15, C2="a", B3 is empty and C3=2. Later tests compare against these
            // values.
            m_form.m_oBook.Worksheets("Sheet1").Range("B2:C3").Value = new object[,] { { 15, "a" }, { null, 2 } };
            return path;
        }

        private dynamic Sheet(string book, string sheet)
        {
            dynamic books = m_form.m_oExcel.Workbooks;
            return books(book).Worksheets(sheet);
        }

        // Range.Value of several cells (1-based, as Excel gives it) as a 0-based array
        private object[,] Values(string book, string sheet, string range)
        {
            // Excel returns a multi-cell Value with 1-based bounds, so B2:C3 comes back as
            // [1..2,1..2]. Copying it to [0..1,0..1] lets Assert.Equal compare it with a C# array
            // literal.
            var values = (object[,])Sheet(book, sheet).Range(range).Value;
            var result = new object[values.GetLength(0), values.GetLength(1)];
            for (int r = 0; r < values.GetLength(0); r++)
            {
                for (int c = 0; c < values.GetLength(1); c++)
                {
                    result[r, c] = values[r + 1, c + 1];
                }
            }
            return result;
        }

        private string ReadText(string path)
        {
            return File.ReadAllText(path, Encoding.Default);
        }

        [Fact]
        public void SavedWorkbookOpensAgainWithItsValues()
        {
            string path = OpenBookWithValues("saved.xlsx");
            // OpenWorkBook fills m_WorkSheetArray with the names of the book's sheets.
            Assert.Equal(new[] { "Sheet1", "Sheet2", "Sheet3" }, CommonModule.m_WorkSheetArray);

            Assert.True(m_form.SaveExcelBook("saved.xlsx"));
            Assert.True(m_form.CloseWorkBook("saved.xlsx"));
            // -1 means the book is no longer open after CloseWorkBook.
            Assert.Equal(-1, m_form.IsEnableWorkSheetWithCell("saved.xlsx", "Sheet1", "B2"));

            Assert.Equal(0, m_form.OpenWorkBook(path));
            // Numbers come back as doubles (15.0, 2.0) and the empty B3 comes back as null, which
            // shows that the values were saved to the file.
            Assert.Equal(new object[,] { { 15.0, "a" }, { null, 2.0 } }, Values("saved.xlsx", "Sheet1", "B2:C3"));
        }

        [Fact]
        public void CopySavedUnderANewNameLeavesTheOpenBookAsItWas()
        {
            OpenBookWithValues("book.xlsx");
            string copy = Path.Combine(Directory.CreateDirectory(Path.Combine(m_dir, "copies")).FullName, "copy.xlsx");

            Assert.True(m_form.SaveCopyAsExcelBook("book.xlsx", copy));
            // SaveCopyAsExcelBook records the copy's folder, not the open book's folder, as the
            // last Excel path.
            Assert.Equal(Path.GetDirectoryName(copy), CommonModule.m_strLastExcelPath);
            // The open book keeps its name; later changes do not reach the copy.
            Sheet("book.xlsx", "Sheet1").Range("B2").Value = 99;
            // Saving the copy does not open it, so the cell check still finds no open book named
            // copy.xlsx.
            Assert.Equal(-1, m_form.IsEnableWorkSheetWithCell("copy.xlsx", "Sheet1", "B2"));

            Assert.Equal(0, m_form.OpenWorkBook(copy));
            Assert.Equal(new object[,] { { 15.0, "a" }, { null, 2.0 } }, Values("copy.xlsx", "Sheet1", "B2:C3"));
        }

        [Theory]
        [InlineData(0, "\t")]
        [InlineData(1, ",")]
        [InlineData(2, ";")]
        public void RangeIsExportedAsTextWithTheChosenSeparator(int nSeparator, string separator)
        {
            string path = OpenBookWithValues("book.xlsx");
            string text = Path.Combine(m_dir, "out.txt");

            m_form.OutputExcelCellDataToTextFile(text, path, "Sheet1", "B2:C3", nSeparator);

            // B2:C3 becomes the row "15<sep>a" and then "<sep>2", with the empty B3 written as an
            // empty field and each row ended by CRLF. nSeparator 0, 1 and 2 choose tab, comma and
            // semicolon.
            Assert.Equal("15" + separator + "a\r\n" + separator + "2\r\n", ReadText(text));
        }

        [Fact]
        public void SelectedCellsOfTheNamedBookAreExportedAsText()
        {
            OpenBookWithValues("book.xlsx");
            // The selection B2:C2 covers 15 and "a".
            Assert.True(m_form.SetSelectionCell("book.xlsx", "Sheet1", "B2:C2"));
            // Another book is in front when the export is asked for.
            Assert.Equal(0, m_form.OpenWorkBook(NewBook("other.xlsx")));
            string text = Path.Combine(m_dir, "out.txt");

            // The export takes the selection of book.xlsx, not of the book in front, and uses
            // separator 1 (comma), which gives "15,a".
            m_form.OutputExcelActiveCellDataToTextFile(text, "book.xlsx", 1);

            Assert.Equal("15,a\r\n", ReadText(text));
        }

        [Fact]
        public void CellCheckGivesZeroForACellOneForABadAddressAndMinusOneForNoSheet()
        {
            OpenBookWithValues("book.xlsx");

            // 0 means the book and sheet are open and the address is valid, either one cell or a
            // range, with or without $.
            Assert.Equal(0, m_form.IsEnableWorkSheetWithCell("book.xlsx", "Sheet1", "B2"));
            Assert.Equal(0, m_form.IsEnableWorkSheetWithCell("book.xlsx", "Sheet2", "$B$2:D5"));
            // 1 means the sheet exists but the address is malformed, such as a row before the
            // column or three parts.
            Assert.Equal(1, m_form.IsEnableWorkSheetWithCell("book.xlsx", "Sheet1", "2B"));
            Assert.Equal(1, m_form.IsEnableWorkSheetWithCell("book.xlsx", "Sheet1", "B2:C3:D4"));
            // -1 means either the sheet or the book cannot be found.
            Assert.Equal(-1, m_form.IsEnableWorkSheetWithCell("book.xlsx", "Sheet9", "B2"));
            Assert.Equal(-1, m_form.IsEnableWorkSheetWithCell("closed.xlsx", "Sheet1", "B2"));
        }

        [Fact]
        public void CellOffsetFollowsTheDeviceAssignment()
        {
            string result = null;
            // The offset from B2 to C5 is one column and three rows. With COLUMN only the rows are
            // added to E10 (E13), with ROW only the column is added (F10), and with NONE both are
            // added (F13).
            m_form.GetCellOffset(CommonModule.DATA_ASSIGN_COLUMN, "B2", "C5", "E10", ref result);
            Assert.Equal("E13", result);
            m_form.GetCellOffset(CommonModule.DATA_ASSIGN_ROW, "B2", "C5", "E10", ref result);
            Assert.Equal("F10", result);
            m_form.GetCellOffset(CommonModule.DATA_ASSIGN_NONE, "B2", "C5", "E10", ref result);
            Assert.Equal("F13", result);
            // C5 to B2 is minus one column and minus three rows. Applied to B2 that gives row -1,
            // and the expected A1 shows the result stays at row 1 at the least.
            m_form.GetCellOffset(CommonModule.DATA_ASSIGN_NONE, "C5", "B2", "B2", ref result);
            Assert.Equal("A1", result);
            // With an unreadable second address the result is just the target E10.
            m_form.GetCellOffset(CommonModule.DATA_ASSIGN_NONE, "B2", "C", "E10", ref result);
            Assert.Equal("E10", result);
        }

        [Fact]
        public void RangeIsValidOnlyInsideTheBaseRange()
        {
            string strBase = "B2:D5";
            string range = "B2:C3";
            bool bBaseCell = false;
            // B2:C3 lies inside B2:D5 and begins at the base's top-left cell, so bBaseCell is set
            // to true. C3:D5 is also inside but does not begin at B2, so bBaseCell is false.
            Assert.True(m_form.IsIntersectValidateCell(ref range, ref strBase, ref bBaseCell));
            Assert.True(bBaseCell);

            range = "C3:D5";
            bBaseCell = false;
            Assert.True(m_form.IsIntersectValidateCell(ref range, ref strBase, ref bBaseCell));
            Assert.False(bBaseCell);

            // Each of these returns false: C3:E5 reaches past column D, A1 is outside the base
            // range, and "B2:" lacks an end cell.
            range = "C3:E5";
            Assert.False(m_form.IsIntersectValidateCell(ref range, ref strBase, ref bBaseCell));
            range = "A1";
            Assert.False(m_form.IsIntersectValidateCell(ref range, ref strBase, ref bBaseCell));
            range = "B2:";
            Assert.False(m_form.IsIntersectValidateCell(ref range, ref strBase, ref bBaseCell));
        }

        [Fact]
        public void OpeningAnOpenBookGivesOneAndExcelClosedByTheUserIsStartedAgain()
        {
            string path = OpenBookWithValues("book.xlsx");
            // 1 means the book is already open.
            Assert.Equal(1, m_form.OpenWorkBook(path));

            // Quitting through m_oExcel acts like the user closing Excel. OpenWorkBook then has to
            // start Excel again and reopen the book from disk, where the values in B2 were never
            // saved, so B2 is null.
            m_form.m_oExcel.Quit();
            Assert.False(m_form.IsExcelEnable());

            Assert.Equal(0, m_form.OpenWorkBook(path));
            Assert.True(m_form.IsExcelEnable());
            Assert.Null(Values("book.xlsx", "Sheet1", "B2:C3")[0, 0]);
        }

        #region 計測 (the measurement run)
        // A project of one sequential task that writes the readings of D1 (COM3) into a range.
        private void LoadProject(string book, string sheet, string start, string end)
        {
            // The project file is written as UTF-16 (Encoding.Unicode). It holds one task group
            // whose single device D1 fills the range from start to end of the given book and
            // sheet. The test expects LoadITPAKConfigFile to return 1 for this project.
            string it3 = Path.Combine(m_dir, "project.it3");
            File.WriteAllText(it3, string.Join("\r\n",
                "[Common Info]", "TaskGroupCount=1", "TaskGroupName1=Task1", "TaskProcess=0", "ReplaceDecimalSeparator=0",
                "[Task1]", "TaskType=0", "ExcelCount=1", "ExcelBookName1=" + book, "ExcelSheetName1=" + sheet,
                "CellRangeStart1=" + start, "CellRangeEnd1=" + end, "CellDirection1=1", "CellOffset1=1",
                "DeviceAssign=0", "DeviceCount=1", "DeviceType1=0", "DeviceID1_1=D1", ""), Encoding.Unicode);
            Assert.Equal(1, CommonModule.LoadITPAKConfigFile(it3));
            // Putting D1 on COM3 straight into the device list lets a run find its port without
            // any device search.
            CommonModule.m_VCPITDevicesInfo = new[]
            {
                new CommonModule.USBIT_DATA { DeviceID = "D1", Type = "ITN", ComPort = "COM3", Enabled = true },
            };
        }

        [Fact]
        public void PreparingTheTasksNamesWhatIsMissing()
        {
            string book = NewBook("run.xlsx");
            string errBook = null, errSheet = null;

            LoadProject(book, "Sheet1", "B2", "B5");
            // Excel is quit before the first call, and the expected code for that case is 3. The
            // later calls expect 1 for a missing book (set in errBook), 2 for a missing sheet (set
            // in errSheet) and 4 for the malformed end cell "5B".
            m_form.QuitExcelObject();
            Assert.Equal(3, m_form.PrepareTaskInfo(0, ref errBook, ref errSheet, 0));

            LoadProject(Path.Combine(m_dir, "missing.xlsx"), "Sheet1", "B2", "B5");
            Assert.Equal(1, m_form.PrepareTaskInfo(0, ref errBook, ref errSheet, 1));
            Assert.Equal(Path.Combine(m_dir, "missing.xlsx"), errBook);

            LoadProject(book, "Sheet9", "B2", "B5");
            Assert.Equal(2, m_form.PrepareTaskInfo(0, ref errBook, ref errSheet, 1));
            Assert.Equal("Sheet9", errSheet);

            LoadProject(book, "Sheet1", "B2", "5B");
            Assert.Equal(4, m_form.PrepareTaskInfo(0, ref errBook, ref errSheet, 1));
        }

        // A run protects the sheet of every task, and of every device of an individual task,
        // and turns Excel's AutoRecover off, also when a task starts; when the user may edit
        // again, AutoRecover is as it was.
        [Fact]
        public void ARunProtectsEveryTasksSheetAndGivesAutoRecoverBack()
        {
            string book = NewBook("run.xlsx");
            Assert.Equal(0, m_form.OpenWorkBook(book));
            dynamic excel = m_form.m_oExcel;
            // 0 is the same value as TaskProcess=0 in the project file that LoadProject writes.
            CommonModule.m_nTaskProcess = 0;
            var tasks = new[]
            {
                new CommonModule.GROUP_DATA { ExcelBookName = new[] { book }, ExcelSheetName = new[] { "Sheet1" } },
                new CommonModule.GROUP_DATA { ExcelBookName = new[] { book }, ExcelSheetName = new[] { "Sheet2" } },
            };
            // Here each of the two devices names its own sheet of the book, so both Sheet1 and
            // Sheet2 must end up protected.
            var individualTask = new CommonModule.GROUP_DATA
            {
                TaskType = 2, DeviceCount = 2, ExcelBookName = new[] { book, book }, ExcelSheetName = new[] { "Sheet1", "Sheet2" }
            };
            // The same checks run for two tasks with one sheet each and then for the single
            // individual task.
            foreach (var groups in new[] { tasks, new[] { individualTask } })
            {
                CommonModule.m_GroupDataList = groups;
                Assert.True(m_form.IsEnableExcelControl(false));
                // The lock is called twice before unlocking. AutoRecover must still come back
                // enabled afterwards, so the state seen by the first call is the one restored.
                Assert.True(m_form.IsEnableExcelControl(false));
                // The book is saved so its file can be read as text. In each sheet's line, the 1
                // after the sheet name marks that sheet as protected.
                m_form.m_oBook.Save();
                Assert.Contains("sheet\tSheet1\t1\t", ReadText(book));
                Assert.Contains("sheet\tSheet2\t1\t", ReadText(book));
                Assert.False((bool)excel.AutoRecover.Enabled);

                Assert.True(m_form.IsEnableExcelControl(true));
                Assert.True((bool)excel.AutoRecover.Enabled);
            }
        }
        #endregion
    }
}
