using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using itpak.SetApl_Module;
using Xunit;

namespace itpak.Tests
{
    /// <summary>
    /// The instrument settings file (SetAplFileMng). ReadKikiInfo and WriteKikiInfo reach
    /// ComFactory, which Mono cannot load (its static fields are WPF windows), so these tests go
    /// through the file layer behind them: the key/value writer and BinaryFileWrite that
    /// WriteKikiInfo ends with, BinaryFileRead that ReadKikiInfo starts with, and the readers
    /// ReadKikiInfo takes each value from.
    /// </summary>
    public class SetAplFileTests : ProgramTest
    {
        private static object Call(SetAplFileMng mng, string name, params object[] args)
        {
            return typeof(SetAplFileMng).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(mng, args);
        }

        private static string ReadString(SetAplFileMng mng, string key, string dflt)
        {
            var sb = new StringBuilder(256);
            mng.GetPrivateProfileStringFnc("Setting", key, dflt, sb, 256, null);
            return sb.ToString();
        }

        [Fact]
        public void SettingsWrittenToAFileAreReadBack()
        {
            string path = Path.Combine(TempDir, "tool.ini");
            var writer = new SetAplFileMng();
            typeof(SetAplFileMng).GetField("m_fileItem", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(writer, new Dictionary<string, string>());
            Call(writer, "WritePrivateProfileString", "Setting", "Lang", "de-DE", path);
            Call(writer, "WritePrivateProfileString", "Setting", "AutoOffTime", "2", path);
            Call(writer, "WritePrivateProfileString", "Setting", "PresetVal", null, path);
            Assert.Equal(0, Call(writer, "BinaryFileWrite", path));

            var reader = new SetAplFileMng();
            Assert.Equal(0, Call(reader, "BinaryFileRead", path));
            Assert.Equal("de-DE", ReadString(reader, "Lang", ""));
            Assert.Equal(2, reader.GetPrivateProfileIntFnc("Setting", "AutoOffTime", -1, null));
            Assert.Equal("", ReadString(reader, "PresetVal", "x"));
            Assert.Equal("x", ReadString(reader, "Missing", "x"));
            Assert.Equal(-1, reader.GetPrivateProfileIntFnc("Setting", "Missing", -1, null));
        }

        [Fact]
        public void AFileThatIsNotASettingsFileIsRefused()
        {
            var mng = new SetAplFileMng();
            Assert.Equal(-121, Call(mng, "BinaryFileRead", Path.Combine(TempDir, "none.ini")));

            // Any other serialized object is refused by the file's type check.
            string other = Path.Combine(TempDir, "other.ini");
            using (var fs = File.Create(other))
            {
                new BinaryFormatter().Serialize(fs, new List<int> { 1 });
            }
            Assert.Equal(-121, Call(mng, "BinaryFileRead", other));

            File.WriteAllText(other, "[Setting]\r\nLang=en-US\r\n");
            Assert.Equal(-121, Call(mng, "BinaryFileRead", other));
        }
    }
}
