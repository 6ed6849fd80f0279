using System;
using System.Globalization;
using System.IO;
using System.Threading;
using itpak.SetApl_Module;
using itpak.Solronix;
using Xunit;

// The program keeps its state in static fields (CommonModule, ComPortManage, ...), so no two
// tests may run at the same time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace itpak.Tests
{
    /// <summary>
    /// Base of the tests: puts the program into the state Main gives it before it reads its
    /// settings (the settings group page, the interface texts), in a fixed culture, and removes
    /// the files a test leaves beside the program or in its own temporary folder.
    /// </summary>
    public abstract class ProgramTest : IDisposable
    {
        /// <summary>The folder the program keeps itpak.ini and itpak-user.json in.</summary>
        protected static readonly string ProgramDir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;

        /// <summary>itpak.ini as the program names it (Windows separator; the ini stand-in maps it).</summary>
        protected static readonly string IniPath = ProgramDir + @"\itpak.ini";

        /// <summary>A folder of the test's own, removed afterwards.</summary>
        protected readonly string TempDir = Path.Combine(Path.GetTempPath(), "itpak-test-" + Guid.NewGuid().ToString("N"));

        private TFormMain m_formMain;

        protected ProgramTest()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");

            // As Main does before LoadPrivateConfig.
            ComPortManage.AddKikiGroup("GROUP_PAGE", new KikiGroup());
            itpak.SetApl_WPF.ViewComModel.ComPortName = "GROUP_PAGE";
            CommonModule.SetInitCulture("en-US");

            Directory.CreateDirectory(TempDir);
            DeleteProgramFile("itpak.ini");
        }

        /// <summary>
        /// The main form, which the project and device functions report to (CommonModule.FormMain).
        /// </summary>
        protected TFormMain FormMain
        {
            get
            {
                if (m_formMain == null)
                {
                    m_formMain = new TFormMain();
                    CommonModule.FormMain = m_formMain;
                }
                return m_formMain;
            }
        }

        /// <summary>A file beside the program, as managed file IO finds it.</summary>
        protected static string ProgramFile(string name)
        {
            return Path.Combine(ProgramDir, name);
        }

        protected static void DeleteProgramFile(string name)
        {
            File.Delete(ProgramFile(name));
        }

        public virtual void Dispose()
        {
            if (m_formMain != null)
            {
                m_formMain.Dispose();
                CommonModule.FormMain = null;
            }
            DeleteProgramFile("itpak.ini");
            if (Directory.Exists(TempDir))
            {
                Directory.Delete(TempDir, true);
            }
        }
    }
}
