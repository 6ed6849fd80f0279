/*
 * Keeps one CSV log per task file in a static dictionary keyed by log path, and appends rows of
 * seven quoted fields for measurements, operations and messages. CreateOpenFiles opens each log in
 * append mode, keeps a copy of its content with the "_org" suffix and switches the instance to
 * memory buffering. From then on, rows collect in a list until ChangeWriteFileList flushes them
 * and later rows go straight to disk. CloseFiles ends the session: with isSave it keeps the log
 * and drops the backup, otherwise it deletes the log and puts the backup back where one exists.
 * Public entry points take task file names, which ConvertLogFileName maps to keys under the
 * directory GetDir caches once. Failures come back as false, and ErrLogFileName is set to the file
 * involved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace itpak.Solronix
{
    /// <summary>
    /// エクセル計測ログ操作用クラス
    /// </summary>
    public class MeasureLog
    {
        /// <summary>オペレーションタイプ</summary>
        public enum OPE_TYPE { REQ, CANCEL, SKIP, STOP, RESTART, FINISH, RECV, ZEROSET, PRESET, PEEKRESET, SAVE_EXCEL, SAVE_TEXT };

        /// <summary>ファイル拡張子</summary>
        private const string FILE_EXT = ".csv";
        /// <summary>コピー名拡張子</summary>
        private const string COPY_NAME = "_org";
        /// <summary>データディレクトリ</summary>
        private const string DIR_KEYEMU = "Data";
        /// <summary>現在編集中のファイル名</summary>
        public static string ErrLogFileName = string.Empty;
        /// <summary>測定ログ情報テーブル</summary>
        static private Dictionary<string, MeasureLog> m_measureLogDictionary = new Dictionary<string, MeasureLog>();
        /// <summary>ファイル名</summary>
        private string m_fileName = null;
        /// <summary>測定ログファイルへのストリーム</summary>
        private StreamWriter m_stream = null;
        /// <summary>測定ログデータ格納テーブル</summary>
        private List<string> m_tmpLogList = null;
        /// <summary>対象ファイルがディスクへ書き込み中かどうか</summary>
        private bool m_isWriteFile = true;
        /// <summary>対象ファイルが格納されているフォルダー名</summary>
        private static string m_dir = null;

        /// <summary>
        /// 測定記録の出力
        /// </summary>
        /// <param name="dt">現在日時</param>
        /// <param name="measure">計測記録</param>
        /// <param name="unit">単位</param>
        /// <param name="opeType">演算タイプ</param>
        /// <param name="stData">測定器情報</param>
        private bool Write(DateTime dt, string measure, string unit, OPE_TYPE opeType, USB_ST_DATA stData)
        {
            // Builds one row of seven quoted, comma-separated fields: timestamp, measurement with
            // unit, operation name, login user, then the device's serial number, product code and
            // model. The caller supplies the time, so WriteFinOperation can give every log the
            // same timestamp.
            StringBuilder sb = new StringBuilder();
            bool retVal = true;
            string fnc = "MeasureLog.Write";

            // Milliseconds are appended without padding: a time whose Millisecond is 7 gives ".7"
            // and 70 gives ".70". The "G" pattern follows the current culture, so the date part's
            // layout can differ between machines.
            sb.Append(string.Format("\"{0}.{1}\",", dt.ToString("G"), dt.Millisecond));
            sb.Append(string.Format("\"{0}{1}\",", measure, unit));
            sb.Append(string.Format("\"{0}\",", GetOpeName((int)opeType)));
            sb.Append(string.Format("\"{0}\",", LoginInfo.LoginUserId));
            // Without device data the three device columns are still written as empty quoted
            // fields, so every row keeps seven columns.
            if (stData != null) {
                sb.Append(string.Format("\"{0}\",", stData.SerialNo));
                sb.Append(string.Format("\"{0}\",", stData.ProductCode));
                sb.Append(string.Format("\"{0}\"", stData.Model));
            } else {
                sb.Append(string.Format("\"{0}\",", string.Empty));
                sb.Append(string.Format("\"{0}\",", string.Empty));
                sb.Append(string.Format("\"{0}\"", string.Empty));
            }

            try {
                // m_isWriteFile picks the target. When true, the row goes to the file at once
                // because the writer has AutoFlush. When false, it is added to m_tmpLogList until
                // ChangeWriteFile drains the list.
                if (m_isWriteFile) {
                    m_stream.WriteLine(sb.ToString());
                } else {
                    m_tmpLogList.Add(sb.ToString());
                }
            } catch (Exception ex) {
                // A write failure is not thrown. It is logged, the file is named in ErrLogFileName
                // and the method returns false.
                ComLogger.Log.Exception(fnc, ex);
                ErrLogFileName = m_fileName;
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// メッセージ情報の出力
        /// </summary>
        /// <param name="dt">現在日時</param>
        /// <param name="msg">メッセージ文</param>
        /// <param name="serialNo">シリアル番号</param>
        /// <param name="codeNo">品番</param>
        /// <param name="model">形式</param>
        private bool WriteMessage(DateTime dt, string msg, string serialNo, string codeNo, string model)
        {
            // Uses the same seven-column layout as Write. The second column holds the message
            // text, and the third holds the error label from ResourceModule in place of an
            // operation name. The device fields are taken from the caller as given.
            StringBuilder sb = new StringBuilder();
            bool retVal = true;
            string fnc = "MeasureLog.WriteMessage";

            sb.Append(string.Format("\"{0}.{1}\",", dt.ToString("G"), dt.Millisecond));
            sb.Append(string.Format("\"{0}\",", msg));
            sb.Append(string.Format("\"{0}\",", ResourceModule.gLbMainError));
            sb.Append(string.Format("\"{0}\",", LoginInfo.LoginUserId));
            sb.Append(string.Format("\"{0}\",", serialNo));
            sb.Append(string.Format("\"{0}\",", codeNo));
            sb.Append(string.Format("\"{0}\"", model));
            
            try {
                if (m_isWriteFile) {
                    m_stream.WriteLine(sb.ToString());
                } else {
                    m_tmpLogList.Add(sb.ToString());
                }
            } catch (Exception ex) {
                ComLogger.Log.Exception(fnc, ex);
                ErrLogFileName = m_fileName;
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// 演算名の取得（内部利用）
        /// </summary>
        /// <param name="type">演算タイプ</param>
        private string GetOpeName(int type)
        {
            // Maps each OPE_TYPE value to its display text from ResourceModule. An integer outside
            // the enum leaves the empty string, which then shows up as an empty operation column.
            string name = string.Empty;

            switch (type) {
                //測定開始
                case (int)OPE_TYPE.REQ:
                    name = ResourceModule.gOpeNameReq;
                    break;
                //測定取消
                case (int)OPE_TYPE.CANCEL:
                    name = ResourceModule.gOpeNameCancel;
                    break;
                //測定スキップ
                case (int)OPE_TYPE.SKIP:
                    name = ResourceModule.gOpeNameSkip;
                    break;
                //測定中断
                case (int)OPE_TYPE.STOP:
                    name = ResourceModule.gOpeNameStop;
                    break;
                //測定リスタート
                case (int)OPE_TYPE.RESTART:
                    name = ResourceModule.gOpeNameReStart;
                    break;
                //検査終了操作
                case (int)OPE_TYPE.FINISH:
                    name = ResourceModule.gOpeNameFin;
                    break;
                //測定取込
                case (int)OPE_TYPE.RECV:
                    name = ResourceModule.gOpeNameRecv;
                    break;
                //測定原点設定
                case (int)OPE_TYPE.ZEROSET:
                    name = ResourceModule.gOpeNameZero;
                    break;
                //測定基準値線設定
                case (int)OPE_TYPE.PRESET:
                    name = ResourceModule.gOpeNamePreset;
                    break;
                //ジャストタイミング測定ホールド
                case (int)OPE_TYPE.PEEKRESET:
                    name = ResourceModule.gOpeNamePeekReset;
                    break;
                //一時保存ファイル保存
                case (int)OPE_TYPE.SAVE_EXCEL:
                    name = ResourceModule.gQuickExcelFileSave;
                    break;
                //一時保存ファイル保存（フォーム区切り保存）
                case (int)OPE_TYPE.SAVE_TEXT:
                    name = ResourceModule.gQuickTextFileSave;
                    break;
            }

            return name;
        }

        /// <summary>
        /// メモリ残りデータのディスク書込
        /// </summary>
        private bool ChangeWriteFile()
        {
            string fnc = "MeasureLog.ChangeWriteFile";
            bool retVal = true;
            // The flag is switched before the buffer is drained, so any Write after this call
            // appends to the file behind the buffered rows.
            m_isWriteFile = true;

            // Lines go out in the order they were buffered. A failing line is logged and the loop
            // carries on with the rest.
            foreach (string item in m_tmpLogList) {
                try {
                    m_stream.WriteLine(item);
                } catch (Exception ex) {
                    ErrLogFileName = m_fileName;
                    ComLogger.Log.Exception(fnc, ex);
                    retVal = false;
                }
            }
            // The buffer is emptied even when some lines failed, so those lines are not written
            // again on a later call.
            m_tmpLogList.Clear();

            return retVal;
        }

        /// <summary>
        /// メモリ書込へ変更
        /// </summary>
        /// <remarks>
        /// 測定開始からディスク書き込みをせずにメモリへ書き込む
        /// </remarks>
        private void ChangeWriteMemory()
        {
            // Starts a new empty buffer, which drops any lines still held from an earlier memory
            // phase; call ChangeWriteFile first to keep them.
            m_isWriteFile = false;
            m_tmpLogList = new List<string>();
        }

        /// <summary>
        /// ログファイルをオープンします
        /// </summary>
        /// <param name="fileName">ログファイル名</param>
        private bool Openfile(string fileName)
        {
            bool retVal = true;

            try {
                // m_fileName is set before the attempt so that error reporting names the file even
                // when the open fails.
                m_fileName = fileName;
                // Opens in append mode with UTF-8, so existing rows are kept. The mode also
                // creates the file when it is missing.
                m_stream = new StreamWriter(m_fileName, true, Encoding.UTF8)
                    { AutoFlush = true };
            } catch (Exception) {
                // After a failed open, m_stream still holds any earlier writer of this instance,
                // as when ClearFiles reopens a closed log. That writer is closed and the exception
                // is dropped, leaving only the false result.
                if (m_stream != null) {
                    m_stream.Close();
                }
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// ファイルデータの有無確認
        /// </summary>
        /// <param name="fileName">ログファイル名</param>
        private bool IsFileData(string fileName) {
            StreamReader sr = null;
            bool retVal = false;

            try {
                // The result is true only when the file opens and its first line is non-empty.
                // StreamReader skips a leading UTF-8 preamble, so a file holding only the preamble
                // counts as empty. Any open or read error also gives false.
                sr = new StreamReader(fileName, Encoding.UTF8);
                if ((sr.Peek() != -1) && !string.IsNullOrEmpty(sr.ReadLine())) {
                    retVal = true;
                }
            } catch {
                //無視
            } finally {
                if (sr != null) {
                    sr.Close();
                    sr = null;
                }
            }

            return retVal;
        }

        /// <summary>
        /// ログファイルをクローズします
        /// </summary>
        private void CloseFile()
        {
            // m_stream is not cleared, so a later Openfile on the same instance replaces it.
            // Closing an already closed writer again has no effect.
            if (m_stream != null) {
                m_stream.Close();
            }
        }

        /// <summary>
        /// 終了操作のダミー行を書き込みます。
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        private static void WriteDummyBlank(string fileName)
        {
            StreamWriter twDummy = null;
            string fnc = "MeasureLog.WriteDummyBlank";

            try {
                // Writes one row with only the timestamp and the finish operation name, still
                // seven columns. It uses a writer opened and closed within this call, apart from
                // any registered instance.
                StringBuilder sb = new StringBuilder();
                DateTime dt = DateTime.Now;
                sb.Append(string.Format("\"{0}.{1}\",", dt.ToString("G"), dt.Millisecond));
                sb.Append(string.Format("\"{0}\",", string.Empty));
                sb.Append(string.Format("\"{0}\",", ResourceModule.gOpeNameFin));
                sb.Append(string.Format("\"{0}\",", string.Empty));
                sb.Append(string.Format("\"{0}\",", string.Empty));
                sb.Append(string.Format("\"{0}\",", string.Empty));
                sb.Append(string.Format("\"{0}\"", string.Empty));

                twDummy = new StreamWriter(fileName, true, Encoding.UTF8)
                { AutoFlush = true };
                twDummy.WriteLine(sb.ToString());
            } catch (Exception ex) {
                ComLogger.Log.Exception(fnc, ex);
            } finally {
                if (twDummy != null) {
                    twDummy.Close();
                }
            }
        }

        /// <summary>
        /// ディスク書き込みに切り替える
        /// </summary>
        /// <param name="fileName"></param>
        public static void ChangeWriteFileList(string fileName)
        {
            try {
                // A non-empty name switches only that task's log; an empty or null name switches
                // every log in the current task list. Any exception, including a lookup that finds
                // no instance, ends the call silently, so files later in the list stay in memory
                // mode.
                if (!string.IsNullOrEmpty(fileName)) {
                    GetMeasureLog(fileName).ChangeWriteFile();
                } else {
                    foreach (string item in GetExcelFileList()) {
                        GetMeasureLog(item).ChangeWriteFile();
                    }
                }
            } catch (Exception) {
            }
        }

        /// <summary>
        /// メモリへ書き込みに切り替える
        /// </summary>
        /// <param name="fileName"></param>
        public static void ChangeWriteMemoryList(string fileName)
        {
            try {
                // Selects logs the same way as ChangeWriteFileList. Each switched instance gets a
                // fresh buffer, so rows not yet flushed are dropped.
                if (!string.IsNullOrEmpty(fileName)) {
                    GetMeasureLog(fileName).ChangeWriteMemory();
                } else {
                    foreach (string item in GetExcelFileList()) {
                        GetMeasureLog(item).ChangeWriteMemory();
                    }
                }
            } catch (Exception) {
            }
        }

        /// <summary>
        /// 測定記録を書き込みます。
        /// </summary>
        /// <param name="excelName">エクセルファイル名</param>
        /// <param name="dateTime">現在日時</param>
        /// <param name="measure">計測記録</param>
        /// <param name="unit">単位</param>
        /// <param name="opeType">演算タイプ</param>
        /// <param name="comPortName">COM Port名</param>
        public static bool Write(string excelName, DateTime dateTime, string measure, string unit, OPE_TYPE opeType, string comPortName)
        {
            try {
                MeasureLog measureLog = GetMeasureLog(excelName);
                // The device columns come from the USB data looked up by COM port name. A task
                // name with no registered log, or any other exception, gives false.
                USB_ST_DATA stData = CommonModuleHelper.GetUsbSTData(comPortName);
                return measureLog.Write(dateTime, measure, unit, opeType, stData);
            } catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// メッセージ情報を書き込みます。
        /// </summary>
        /// <param name="excelName">エクセルファイル名</param>
        /// <param name="msg">メッセージ文</param>
        /// <param name="serialNo">シリアル番号</param>
        /// <param name="codeNo">品番</param>
        /// <param name="model">形式</param>
        public static bool WriteMessage(string excelName, string msg, string serialNo, string codeNo, string model)
        {
            try {
                DateTime dateTime = DateTime.Now;
                MeasureLog measureLog = GetMeasureLog(excelName);
                // Unlike Write and WriteOperation, a name with no registered log counts as success
                // and nothing is written.
                if(measureLog == null) {
                    return true;
                }
                return measureLog.WriteMessage(dateTime, msg, serialNo, codeNo, model);
            } catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// 演算情報を書き込みます。
        /// </summary>
        /// <param name="excelName">エクセルファイル名</param>
        /// <param name="opeType">演算タイプ</param>
        public static bool WriteOperation(string excelName, OPE_TYPE opeType)
        {
            try {
                DateTime dateTime = DateTime.Now;

                // Writes an operation row timestamped now, with empty measurement and device
                // columns.
                return GetMeasureLog(excelName).Write(dateTime, string.Empty, string.Empty, opeType, null);
            } catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// 完了操作を演算ログに全タスク分書き込む
        /// </summary>
        public static bool WriteFinOperation()
        {
            try {
                DateTime dateTime = DateTime.Now;
                List<string> measureLogList = new List<string>(m_measureLogDictionary.Keys);
                bool retVal = true;

                // Each registered log gets a FINISH row with the same timestamp. A failure makes
                // the result false, but the remaining logs are still written.
                foreach (string item in measureLogList) {
                    if(!m_measureLogDictionary[item].Write(dateTime, string.Empty, string.Empty, OPE_TYPE.FINISH, null)) {
                        retVal = false;
                    }
                }

                return retVal;
            } catch (Exception) {
                return false;
            }
        }
        /// <summary>
        /// Opens the log of each file in the current task list, registers it under its log path and
        /// keeps a backup copy. At the first open failure the loop stops and everything is rolled
        /// back.
        /// </summary>
        public static bool CreateOpenFiles()
        {
            bool retVal = true;
            MeasureLog measureLog = null;
            string fnc = "MeasureLog.CreateOpenFiles";

            foreach (string item in GetExcelFileList()) {
                string fileName = ConvertLogFileName(item);
                ComLogger.Log.Debug(fnc, "Open MeasureLog = " + fileName);
                measureLog = new MeasureLog();
                if (!measureLog.Openfile(fileName)) {
                    ErrLogFileName = fileName;
                    ComLogger.Log.Debug(fnc, "Open MeasureLog Error = " + fileName);
                    retVal = false;
                    break;
                }
                // Memory mode starts before registration, so no row of this session reaches the
                // file until ChangeWriteFileList or CloseFiles flushes the buffer.
                measureLog.ChangeWriteMemory();
                // Dictionary.Add throws ArgumentException if the path is already registered, for
                // example when this runs twice without CloseFiles in between; that exception is
                // not caught here.
                m_measureLogDictionary.Add(fileName, measureLog);
                FileInfo fi = new FileInfo(fileName);
                // The append-mode open above has already created the file, so this copy normally
                // runs for each opened log. The copy holds the content from before this session,
                // because the session's rows are still buffered. CopyTo overwrites an older
                // backup.
                if (fi.Exists) {
                    fi.CopyTo(fileName + COPY_NAME, true);
                } 
            }

            if (!retVal) {
                // CloseFiles(false) rolls back every registered log, not only the ones opened by
                // this call: each is deleted and its backup moved back.
                CloseFiles(false);
            }

            return retVal;
        }

        /// <summary>
        /// ファイルパスにディレクトリと拡張子を追加
        /// </summary>
        /// <param name="fileName">ファイルネーム</param>
        private static string ConvertLogFileName(string fileName)
        {
            // Only the base name is kept, and the input's directory and extension are dropped.
            // With GetDir returning "D:\Log\", "C:\work\TaskA.xlsx" becomes "D:\Log\TaskA.csv".
            // Converting an already converted path gives the same path, so lookups accept either
            // form.
            string file = Path.GetFileNameWithoutExtension(fileName);
            StringBuilder sb = new StringBuilder();

            sb.Append(GetDir());
            sb.Append(file);
            sb.Append(FILE_EXT);

            return sb.ToString();
        }

        /// <summary>
        /// ファイルパスに格納されているディレクトリを取得
        /// </summary>
        public static string GetDir()
        {
            StringBuilder sb = new StringBuilder();

            // The directory is worked out on the first call and cached in m_dir, so later changes
            // to CommonModule.m_measureLogDir have no effect.
            if (m_dir == null) {
                if (string.IsNullOrEmpty(CommonModule.m_measureLogDir)) {
                    // Without a configured directory, logs go to a "Data" folder under the
                    // process's current directory as it is at the first call.
                    sb.Append(Environment.CurrentDirectory);
                    sb.Append(Path.DirectorySeparatorChar);
                    sb.Append(DIR_KEYEMU);
                    sb.Append(Path.DirectorySeparatorChar);

                    m_dir = sb.ToString();
                } else {
                    m_dir = CommonModule.m_measureLogDir;

                    // A trailing separator is ensured because callers append the file name
                    // directly: "D:\Log" becomes "D:\Log\".
                    if (!m_dir.EndsWith(Path.DirectorySeparatorChar.ToString())) {
                        m_dir = CommonModule.m_measureLogDir + Path.DirectorySeparatorChar.ToString();
                    }
                }
            }

            return m_dir;
        }

        /// <summary>
        /// ログファイルをオープンします
        /// </summary>
        public static bool CreateOpenFiles(string taskFileName)
        {
            string fnc = "MeasureLog.CreateOpenFiles";
            string file = Path.GetFileNameWithoutExtension(taskFileName);
            StringBuilder sb = new StringBuilder();

            sb.Append(GetDir());
            sb.Append(file);
            sb.Append("_");
            // Appends an underscore and a 14-digit local timestamp to the base name, so each
            // second gives a new file. For "TaskA" the result is GetDir() + "TaskA_" + timestamp +
            // ".csv".
            sb.Append(DateTime.Now.ToString("yyyyMMddHHmmss"));
            sb.Append(FILE_EXT);

            string fileName = sb.ToString();
            ComLogger.Log.Debug(fnc, "Open MeasureLog = " + fileName);
            MeasureLog measureLog = new MeasureLog();
            if (!measureLog.Openfile(fileName)) {
                ErrLogFileName = fileName;
                ComLogger.Log.Debug(fnc, "Open MeasureLog Error = " + fileName);
                return false;
            }
            // Unlike the parameterless overload, no backup copy is made, so CloseFiles(false)
            // deletes this log without restoring anything.
            measureLog.ChangeWriteMemory();
            // A second call for the same task within the same second produces the same key, and
            // Add then throws.
            m_measureLogDictionary.Add(fileName, measureLog);

            return true;
        }

        /// <summary>
        /// ログファイルをクリアします
        /// </summary>
        public static void ClearFiles()
        {
            string fnc = "MeasureLog.ClearFiles";

            // Only logs from the current task list that are registered are handled. Each one is
            // closed, moved aside if it holds data, then reopened under the same path so that
            // later rows start a new file.
            foreach (string fileName in GetExcelFileList()) {
                ComLogger.Log.Debug(fnc, "Clear MeasureLog = " + fileName);
                MeasureLog data = null;
                if (m_measureLogDictionary.ContainsKey(fileName)) {
                    data = m_measureLogDictionary[fileName];
                    data.CloseFile();
                }
                if (data == null) {
                    continue;
                }
                FileInfo fi = new FileInfo(fileName);

                if (fi.Exists && data.IsFileData(fileName)) {
                    ComLogger.Log.Debug(fnc, "Move MeasureLog = " + fileName);
                    // The moved-aside path comes from FormGuidanceHelper.AddTaskName, built from a
                    // "del_" prefix with the current timestamp and the log path.
                    string moveFile = FormGuidanceHelper.AddTaskName("del_" + DateTime.Now.ToString("yyyyMMddHHmmss"), fileName);
                    fi.MoveTo(moveFile);
                }

                // Reopening leaves m_isWriteFile and the buffer alone. An instance in memory mode
                // keeps its buffered rows and later flushes them into the new file.
                data.Openfile(fileName);
            }
        }

        /// <summary>
        /// ログファイルをクローズします
        /// </summary>
        public static bool CloseFiles(bool isSave)
        {
            string fnc = "MeasureLog.CloseFiles";
            bool retVal = true;
            // Keys are copied first because entries are removed inside the loop, which would
            // otherwise break the enumeration of the dictionary.
            List<string> keyList = new List<string>(m_measureLogDictionary.Keys);

            try {
                foreach (string key in keyList) {
                    ComLogger.Log.Debug(fnc, "Close MeasureLog = " + key);
                    MeasureLog data = m_measureLogDictionary[key];

                    // ErrLogFileName is set to each log before it is processed, so after an
                    // exception it names the file where processing stopped.
                    ErrLogFileName = key;
                    // Buffered rows are flushed before closing in both modes; when isSave is false
                    // they are then discarded along with the file.
                    if (!data.ChangeWriteFile()) {
                        retVal = false;
                    }
                    // The entry is removed before the file work, so a failure below still leaves
                    // this log unregistered. An exception ends the loop, and logs not yet reached
                    // stay registered with their writers open.
                    m_measureLogDictionary.Remove(key);
                    data.CloseFile();

                    FileInfo fi;

                    // Saving keeps the log and deletes the backup taken at open.
                    if (isSave) {
                        fi = new FileInfo(key + COPY_NAME);
                        if (fi.Exists) {
                            ComLogger.Log.Debug(fnc, "Delete MeasureLog = " + key);
                            fi.Delete();
                        }
                        fi = null;
                    } else {
                        // Discarding deletes the log, which FileInfo.Delete does without error
                        // when the file is missing. The backup, if any, is then moved to the log
                        // path, bringing back the content from before the session.
                        fi = new FileInfo(key);
                        ComLogger.Log.Debug(fnc, "Delete MeasureLog = " + key);
                        fi.Delete();
                        fi = null;
                        fi = new FileInfo(key + COPY_NAME);
                        if (fi.Exists) {
                            ComLogger.Log.Debug(fnc, string.Format("Move MeasureLog = {0} To {1}", key + COPY_NAME, key));
                            fi.MoveTo(key);
                        }
                        fi = null;
                    }

                    fi = new FileInfo(key);
                    // A length of 3 equals the UTF-8 preamble that Encoding.UTF8 writers emit, so
                    // such a log has no rows. A finish row is appended to it.
                    if (fi.Exists && fi.Length == 3) {
                        ComLogger.Log.Debug(fnc, string.Format("Dummy Write Blank MeasureLog = {0}", key));
                        WriteDummyBlank(key);
                    }
                }
            } catch (Exception ex) {
                ComLogger.Log.Exception(fnc, ex);
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// ログファイルをコピーし操作ログを記入
        /// </summary>
        public static bool Copy(string src, string dest, OPE_TYPE type)
        {
            string fnc = "MeasureLog.Copy";
            bool retVal = true;

            string srcFileName = Path.GetFileName(src);
            string destFileName = Path.GetFileName(dest);
            // Equal file names map to the same log path, so nothing is copied and true is
            // returned.
            if(srcFileName.Equals(destFileName)) {
                return true;
            }

            MeasureLog measureLog = null;
            try {
                string srcName = ConvertLogFileName(src);
                string destName = ConvertLogFileName(dest);
                // ErrLogFileName receives the destination task name as given, not the converted
                // log path.
                ErrLogFileName = dest;
                FileInfo fi = new FileInfo(srcName);
                // If the source log exists, it overwrites the destination log. Without it, the
                // destination log is opened as it is, or created.
                if (fi.Exists) {
                    fi.CopyTo(destName, true);
                }
                // A new instance writes straight to disk because m_isWriteFile starts true. It is
                // never registered, so the operation row is in the file once Write returns.
                measureLog = new MeasureLog();
                if (!measureLog.Openfile(destName)) {
                    return false;
                }
                if (!measureLog.Write(DateTime.Now, string.Empty, string.Empty, type, null)) {
                    return false;
                }
            } catch (Exception ex) {
                ComLogger.Log.Exception(fnc, ex);
                retVal = false;
            } finally {
                // The finally block closes the writer on every path, including the early false
                // returns.
                if (measureLog != null) {
                    measureLog.CloseFile();
                }
                measureLog = null;
            }

            return retVal;
        }

        /// <summary>
        /// 測定ログ情報を取得する（内部利用）
        /// </summary>
        /// <param name="fileName">エクセルファイル名</param>
        private static MeasureLog GetMeasureLog(string fileName)
        {
            MeasureLog measureLog = null;
            string filePath = ConvertLogFileName(fileName);
            // When CommonModule.m_nTaskProcess is 1, the name is ignored and the entry the
            // dictionary enumerates first is returned. With an empty dictionary keyList[0] throws,
            // which the public callers turn into false or ignore.
            if (CommonModule.m_nTaskProcess == 1) {
                List<string> keyList = new List<string>(m_measureLogDictionary.Keys);
                var key = keyList[0];
                measureLog = m_measureLogDictionary[key];
            } else if (m_measureLogDictionary.ContainsKey(filePath)) {
                // Otherwise the lookup uses the converted log path, and an unregistered name gives
                // null.
                measureLog = m_measureLogDictionary[filePath];
            }

            return measureLog;
        }

        /// <summary>
        /// エクセルファイルリストの取得
        /// </summary>
        /// <remarks>
        /// ログのファイル名は、エクセルファイル名と同じにするようにした
        /// </remarks>
        private static List<string> GetExcelFileList()
        {
            List<string> logNameList = new List<string>();

            // The result holds log paths rather than task file names: each name from
            // FormGuidanceHelper.GetCurTaskExcelNameList passes through ConvertLogFileName, so the
            // entries match dictionary keys.
            foreach (string item in FormGuidanceHelper.GetCurTaskExcelNameList()) {
                string fname = ConvertLogFileName(item);
                logNameList.Add(fname);
            }

            return logNameList;
        }
    }
}
