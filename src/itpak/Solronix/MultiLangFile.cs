/*
 * Checks for and writes files in UTF-16 little-endian form, using the byte order mark of
 * Encoding.Unicode as the marker.
 */
using System;
using System.IO;
using System.Text;

namespace itpak.Solronix
{
    /// <summary>
    /// 多国語ファイル処理用のクラス
    /// </summary>
    public class MultiLangFile
    {
        /// <summary>
        /// UTF16LEエンコードファイルかどうか
        /// </summary> 
        /// <param name="fileName">ファイル名</param>
        /// <returns>True:UTF16LEエンコード/False:UTF16LEエンコード以外</returns>
        public static bool IsUTF16LEEncode(string fileName)
        {
            string fnc = "MultiLangFile.IsUTF16LEEncode";
            bool retVal = false;
            byte[] header = Encoding.Unicode.GetPreamble();
            byte[] buf = new byte[2];
            FileStream fs = null;

            try {
                // The file is opened for reading and shared, so read-only or in-use files can be
                // checked. An open failure is logged, and the result is false.
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                // The result is true only when two bytes were read and both equal the
                // Encoding.Unicode preamble. A file shorter than two bytes gives false.
                if ((fs.Read(buf, 0, buf.Length) == 2) && (buf[0] == header[0]) && (buf[1] == header[1])) {
                    retVal = true;
                }
            } catch (Exception ex) {
                ComLogger.Log.Exception(fnc, ex);
            } finally {
                if (fs != null) {
                    fs.Close();
                }
            }
            
            return retVal;
        }

        /// <summary>
        /// UTF16LEエンコード書き込み
        /// </summary> 
        /// <param name="fileName">ファイル名</param>
        /// <param name="headData">書き込むデータ</param>
        /// <returns>True:成功/False:失敗</returns>
        public static bool CreateIniUTF16LE(string fileName, string headData)
        {
            string fnc = "MultiLangFile.CreateIniUTF16LE";
            bool retVal = false;
            byte[] header = Encoding.Unicode.GetPreamble();
            FileStream fs = null;

            try {
                // FileMode.Create replaces any existing file, so the result holds only the
                // preamble followed by the converted data.
                fs = new FileStream(fileName, FileMode.Create);
                fs.Write(header, 0, header.Length);

                // The bytes from CommonModuleHelper.ConvertUTF16LE follow the preamble written
                // above. A failure in either write is logged and gives false, and whatever was
                // already written stays in the file.
                var byteData = CommonModuleHelper.ConvertUTF16LE(headData);
                fs.Write(byteData, 0, byteData.Length);
                retVal = true;
            } catch (Exception ex) {
                ComLogger.Log.Exception(fnc, ex);
                retVal = false;
            } finally {
                if (fs != null) {
                    fs.Close();
                }
            }

            return retVal;
        }
    }
}
