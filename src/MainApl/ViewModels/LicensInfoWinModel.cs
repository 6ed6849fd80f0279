/*
 * Shows a modal license dialog whose body text is read from a UTF-8 text file on first use.
 * ShowView checks that the page item is in place, reads the file only while no read has yet
 * succeeded, raises a show event, refreshes font and title strings, and then opens the dialog. A
 * failed read shows an error text with the file name instead, and the next ShowView tries the read
 * again.
 */
using System.IO;
using System.Text;
using Reactive.Bindings;
using itpak;
using itpak.Main_Module;
using itpak.Solronix;

namespace MainApl.ViewModels
{
    public class LicensInfoWinModel
    {
        private const string FILE_NAME = "LicenseInfo.txt";

        /// <summary>
        /// Becomes true only after a successful read, so the file is read once per model; it stays
        /// false after a failure so the read is retried.
        /// </summary>
        private bool m_readFlg;
        /// <summary>
        /// Lets LoadedCommandCommandFnc tell its first call apart from later ones.
        /// </summary>
        private bool m_isInitFlag;

        public LicensInfoPageItem PageItem { get; set; }

        #region 画面表示処理
        public void ShowView()
        {
            if (PageItem == null)
            {
                // ViewModelで初期化処理が行われていない状態の場合は、初期化する
                var a = ComFactory.LicensInfoWin;
            }
            //--- ライセンス情報格納ファイルの情報を取得 ---
            if(!m_readFlg)
            {
                // Runs before the string update and ShowDialog so the text is in PageItem.Info
                // when the dialog opens.
                ReadLicensInfoFile();
            }

            // 値は何でもOKなので、イベント契機のために日時を入れる
            PageItem.IsPageShowEvnet.Value = System.DateTime.Now.ToString("yyyyMMddHHmmssfff");

            // 言語を更新する
            UpdateViewResourceString();

            // 画面を表示する
            ComFactory.LicensInfoWin.ShowDialog();
        }

        /// <summary>
        /// ライセンス情報ファイルを読込み、画面に出力する
        /// </summary>
        private void ReadLicensInfoFile()
        {
            var fncName = "LicensInfoWinModel.ReadLicensInfoFile";

            try
            {
                // The name has no directory, so it resolves against the process's current working
                // directory.
                using (StreamReader sr = new StreamReader(FILE_NAME, Encoding.GetEncoding("UTF-8")))
                {
                    //------------------------------------------------------
                    //- ライセンス情報格納ファイルを読込み、画面に出力する
                    //-------------------------------------------------------
                    var readText = sr.ReadToEnd();
                    PageItem.Info.Value = readText;

                    m_readFlg = true;
                }
            }
            catch (System.Exception ex)
            {
                ComLogger.Log.Exception(fncName, ex);
                // The error message and the file name replace the text, e.g. "<message>
                // (LicenseInfo.txt)".
                PageItem.Info.Value = string.Format("{0} ({1})", ResourceModule.gMes121, FILE_NAME);
                this.m_readFlg = false;
            }
        }

        public void LoadedCommandCommandFnc()
        {
            // コンストラクタ初期化フェーズではスキップする
            if(!this.m_isInitFlag)
            {
                // Only the first call returns here; every later call scrolls the dialog to the
                // top.
                this.m_isInitFlag = true;
                return;
            }

            // 入力画面表示時に都度スクロールを一番上に移動する
            ComFactory.LicensInfoWin.SetScrollTop();
        }

        /// <summary>
        /// 画面の表示文言をResourceから取得して設定を行う
        /// </summary>
        public void UpdateViewResourceString()
        {
            //フォント設定
            PageItem.DefFontFamily.Value = ResourceModule.gDefaultFontFamily;
            PageItem.DefFontSize.Value = ResourceModule.gDefaultFontSize;
            //タイトル設定
            PageItem.Title.Value = ResourceModule.gLicensInfo;
        }
        #endregion
    }
}
