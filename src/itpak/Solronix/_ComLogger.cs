/*
 * Lazily created singleton that appends timestamped lines to itpak-debug.log in the application
 * base directory. Each level method compares its level number with the public SetLogLevel
 * threshold, from ERROR 0 to DEBUG 3, and then calls Out. Out formats the line and, under a lock,
 * opens the file in append mode, writes the line and closes the file again for every message. File
 * errors are swallowed, so a failed write does not reach the caller.
 */
using System;
using System.IO;
using System.Text;

namespace itpak.Solronix
{
    public class ComLogger
    {
        private static ComLogger m_logInstance;
        private readonly string m_logFilePath;
        private StreamWriter m_stream;
        private readonly object m_lockObj = new object();

        /// <summary>
        /// A message is written when its level number is at most this value, e.g. 1 writes ERROR
        /// and WARN; the default -1 writes nothing.
        /// </summary>
        public int SetLogLevel = -1;

        //実行パスに固定値でログを吐くようにしてある
        private ComLogger()
        {
            m_logFilePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\itpak-debug.log";
        }

        /// <summary>
        /// ログレベル
        /// </summary>
        private enum LogLevel
        {
            ERROR,      //0
            WARN,       //1
            INFO,       //2
            DEBUG       //3
        }

        public static ComLogger Log
        {
            get
            {

                // Created on first access; later reads return the same instance and its
                // SetLogLevel.
                if (m_logInstance == null)
                {
                    m_logInstance = new ComLogger();
                }
                return m_logInstance;
            }
        }

        /// <summary>
        /// エラー
        /// </summary>
        /// <param name="fnc">ログ出力元関数名</param>
        /// <param name="msg">エラーメッセージ</param>
        public void Error(string fnc, string msg)
        {
            if (0 <= SetLogLevel)
            {
                Out(LogLevel.ERROR, fnc, msg);
            }
        }

        /// <summary>
        /// 例外エラー
        /// </summary>
        /// <param name="fnc">ログ出力元関数名</param>
        /// <param name="ex">アプリケーション例外</param>
        public void Exception(string fnc, Exception ex)
        {
            if (0 <= SetLogLevel)
            {
                // Message and stack trace are joined by a newline, so this entry spans several
                // lines in the file.
                Out(LogLevel.ERROR, fnc, ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// 警告
        /// </summary>
        /// <param name="fnc">ログ出力元関数名</param>
        /// <param name="msg">警告メッセージ</param>
        public void Warn(string fnc, string msg)
        {
            if (1 <= SetLogLevel)
            {
                Out(LogLevel.WARN, fnc, msg);
            }
        }

        /// <summary>
        /// インフォメーション
        /// </summary>
        /// <param name="fnc">ログ出力元関数名</param>
        /// <param name="msg">インフォメーションメッセージ</param>
        public void Info(string fnc, string msg)
        {
            if (2 <= SetLogLevel)
            {
                Out(LogLevel.INFO, fnc, msg);
            }
        }

        /// <summary>
        /// デバッグ
        /// </summary>
        /// <param name="fnc">ログ出力元関数名</param>
        /// <param name="msg">デバッグメッセージ</param>
        public void Debug(string fnc, string msg)
        {
            if (3 <= SetLogLevel)
            {
                Out(LogLevel.DEBUG, fnc, msg);
            }
        }

        /// <summary>
        /// ログ出力の実行
        /// </summary>
        private void Out(LogLevel level, string fnc, string msg)
        {
            int threadNumber = System.Threading.Thread.CurrentThread.ManagedThreadId;
            // Yields "[timestamp][thread id][LEVEL] fnc msg" with a millisecond timestamp, so
            // interleaved threads can be told apart.
            string logmsg = String.Format("[{0}][{1}][{2}] {3} {4}"
                                         , DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")
                                         , threadNumber
                                         , level.ToString()
                                         , fnc
                                         , msg);
            // The lock serializes open, write and close, so threads do not clash on the shared
            // m_stream field or the file.
            lock (m_lockObj)
            {
                try
                {
                    // The file is reopened for every message, so no handle stays open between
                    // writes; finally closes it even when the write fails.
                    CreateLogfile(new FileInfo(m_logFilePath));
                    m_stream.WriteLine(logmsg);
                }
                catch
                {
                }
                finally
                {
                    CloseLogFile();
                }
            }
        }

        /// <summary>
        /// ログファイル作成
        /// </summary>
        private void CreateLogfile(FileInfo logFile)
        {
            try
            {
                // Appends rather than overwriting, in UTF-8; AutoFlush pushes each line to the
                // file as soon as it is written.
                m_stream = new StreamWriter(logFile.FullName, true, Encoding.UTF8) { AutoFlush = true };
            }
            catch
            {
            }
        }

        /// <summary>
        /// ログファイルクローズ
        /// </summary>
        private void CloseLogFile()
        {
            if (m_stream != null)
            {
                m_stream.Close();
            }
        }

    }
}
