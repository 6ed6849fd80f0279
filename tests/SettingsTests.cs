/*
 * Each test drives CommonModule's static settings through LoadPrivateConfig and checks the static
 * fields afterwards. The round-trip test sets one value per setting, saves by closing the main
 * form, overwrites every field with a different value, then loads and expects the first values
 * back. The other two load tests check the defaults: once with no ini file, once with a file
 * holding a value that can't be read. The last test checks that choosing a culture sets two
 * ResourceModule button captions.
 */
using System.IO;
using System.Text;
using Xunit;

namespace itpak.Tests
{
    /// <summary>
    /// itpak.ini: written when the main form closes (SavePrivateConfig), read at start
    /// (LoadPrivateConfig).
    /// </summary>
    public class SettingsTests : ProgramTest
    {
        [Fact]
        public void SettingsSavedOnCloseAreReadAtTheNextStart()
        {
            // Each value here differs from the one set after the close, so every assertion below
            // can only pass if the value came back from the file.
            CommonModule.m_strCulture = "de-DE";
            CommonModule.m_nReplaceDecimalSeparator = 0;
            CommonModule.m_nUseLastProject = 1;
            CommonModule.m_strLastProjectPath = TempDir;
            CommonModule.m_strLastExcelPath = TempDir;
            CommonModule.m_nExportToExcelFileMethod = 0;
            CommonModule.m_nExportToTextFileMethod = 1;
            CommonModule.m_nExportToTextFileSeparator = 2;
            CommonModule.m_loginEnable = 0;
            CommonModule.m_itnHidMode = 1;
            // Cleared first so the list holds exactly these two paths. After loading it must give
            // them back in insertion order, b then a.
            CommonModule.m_sRecentITPFile.Clear();
            CommonModule.m_sRecentITPFile.Insert(Path.Combine(TempDir, "b.it3"));
            CommonModule.m_sRecentITPFile.Insert(Path.Combine(TempDir, "a.it3"));
            CommonModule.m_nLocationX = 120;
            CommonModule.m_nLocationY = 80;

            // The file is written here. Nothing set after this line reaches the file.
            FormMain.Close();

            // These overwrite the saved values, so a load that left the fields alone would fail
            // the assertions.
            CommonModule.m_strCulture = "en-US";
            CommonModule.m_nReplaceDecimalSeparator = 1;
            CommonModule.m_nUseLastProject = 0;
            CommonModule.m_strLastProjectPath = null;
            CommonModule.m_strLastExcelPath = null;
            CommonModule.m_nExportToExcelFileMethod = 1;
            CommonModule.m_nExportToTextFileMethod = 0;
            CommonModule.m_nExportToTextFileSeparator = 1;
            CommonModule.m_loginEnable = 1;
            CommonModule.m_itnHidMode = 0;
            CommonModule.m_sRecentITPFile.Clear();
            CommonModule.m_nLocationX = 1;
            CommonModule.m_nLocationY = 1;

            // LoadPrivateConfig returns true when the load succeeds.
            Assert.True(CommonModule.LoadPrivateConfig());

            Assert.Equal("de-DE", CommonModule.m_strCulture);
            // Loading also applies the saved culture to the current thread's UI culture, not only
            // to the field.
            Assert.Equal("de-DE", System.Threading.Thread.CurrentThread.CurrentUICulture.Name);
            Assert.Equal(0, CommonModule.m_nReplaceDecimalSeparator);
            Assert.Equal(1, CommonModule.m_nUseLastProject);
            Assert.Equal(TempDir, CommonModule.m_strLastProjectPath);
            Assert.Equal(TempDir, CommonModule.m_strLastExcelPath);
            Assert.Equal(0, CommonModule.m_nExportToExcelFileMethod);
            Assert.Equal(1, CommonModule.m_nExportToTextFileMethod);
            Assert.Equal(2, CommonModule.m_nExportToTextFileSeparator);
            Assert.Equal(0, CommonModule.m_loginEnable);
            Assert.Equal(1, CommonModule.m_itnHidMode);
            Assert.Equal(2, CommonModule.m_sRecentITPFile.Count);
            Assert.Equal(new[] { Path.Combine(TempDir, "b.it3"), Path.Combine(TempDir, "a.it3") }, new[] { CommonModule.m_sRecentITPFile[0], CommonModule.m_sRecentITPFile[1] });
            Assert.Equal(120, CommonModule.m_nLocationX);
            Assert.Equal(80, CommonModule.m_nLocationY);
        }

        /// <summary>
        /// Each field below is set away from its default first, so the assertions show that the
        /// load reset it.
        /// </summary>
        [Fact]
        public void WithoutAnIniFileTheDefaultsApply()
        {
            CommonModule.m_nReplaceDecimalSeparator = 0;
            CommonModule.m_nDefaultTimerInterval = 0;
            CommonModule.m_loginEnable = 0;
            CommonModule.m_checkUsbDonglue = 0;
            CommonModule.m_conTimeOut = 0;
            CommonModule.m_debugLogLevel = 3;
            CommonModule.m_strLastProjectPath = TempDir;
            // Null here, so the Assert.Empty below shows that the load builds an empty collection
            // itself.
            CommonModule.m_USBITInfo = null;

            Assert.True(CommonModule.LoadPrivateConfig());

            Assert.Equal(1, CommonModule.m_nReplaceDecimalSeparator);
            Assert.Equal(50, CommonModule.m_nDefaultTimerInterval);
            Assert.Equal(1, CommonModule.m_nExportToExcelFileMethod);
            Assert.Equal(1, CommonModule.m_loginEnable);
            Assert.Equal(1, CommonModule.m_checkUsbDonglue);
            Assert.Equal(3000, CommonModule.m_conTimeOut);
            Assert.Equal(-1, CommonModule.m_debugLogLevel);
            // When no project path is stored, the default is the C drive root.
            Assert.Equal(@"C:\", CommonModule.m_strLastProjectPath);
            Assert.Equal("#0F9445", CommonModule.m_kousaGoCol);
            Assert.Empty(CommonModule.m_USBITInfo);
            // The default culture is the one installed on the machine.
            Assert.Equal(System.Globalization.CultureInfo.InstalledUICulture.ToString(), CommonModule.m_strCulture);
        }

        // Main starts nothing when a value can't be read, and none of what was read before it
        // stays in effect.
        [Fact]
        public void AnUnreadableValueFailsTheLoadAndLeavesTheDefaults()
        {
            // The text is written as UTF-8 without a byte order mark. The group id "ab" in the
            // USBIT section is the only value that isn't a plain number or name.
            File.WriteAllText(ProgramFile("itpak.ini"),
                "[Config]\r\nReplaceDecimalSeparator=0\r\nLoginEnable=0\r\n" +
                "[USBIT Info]\r\nUSBITCount=1\r\nUSBITNumber1=R1\r\nUSBITType1=UWR\r\nUWAVEGroupID1=ab\r\n",
                new UTF8Encoding(false));

            // A false result is what stops Main from starting anything.
            Assert.False(CommonModule.LoadPrivateConfig());

            // Both values are the defaults, not the 0 given in the file, so the lines read before
            // the failure were discarded.
            Assert.Equal(1, CommonModule.m_nReplaceDecimalSeparator);
            Assert.Equal(1, CommonModule.m_loginEnable);
            // This key isn't in the file at all, so it must still hold its default.
            Assert.Equal(1, CommonModule.m_checkUsbDonglue);
        }

        // The settings window's quick-menu and device-select buttons take their captions from
        // the chosen language's texts.
        [Fact]
        public void TheLanguageGivesTheSettingsWindowsButtonsTheirCaptions()
        {
            // Cleared first, so the assertions show that SetInitCulture filled both captions.
            ResourceModule.gBtnNameQuick = null;
            ResourceModule.gBtnNameKikiSelect = null;

            CommonModule.SetInitCulture("en-US");

            Assert.Equal("Quick Menu", ResourceModule.gBtnNameQuick);
            Assert.Equal("Device Selection", ResourceModule.gBtnNameKikiSelect);
        }
    }
}
