/*
 * Drives one Excel instance through COM late binding for the main form. It attaches to or starts
 * Excel, finds or opens workbooks, turns protection on and off for every configured group, reads
 * measured values from a cell range and writes result columns back. All methods share the Excel
 * application, workbook collection, current book, current sheet and remembered book name kept on
 * the form passed to Init. Init must therefore run first, and StartExcel must run before any
 * method that touches the application. ExistBook refreshes the shared workbook collection, so each
 * lookup calls it before indexing that collection. Book and sheet names, cell ranges and task
 * types come from CommonModule's group list, and failures are logged and, in most paths, shown to
 * the user with the book and sheet names.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.FileIO;
using static itpak.My_Project.FormFactory;
using System;
using System.Collections.Generic;
using System.IO;

namespace itpak.Solronix
{
    /// <summary>
    ///  COM接続-Excel
    /// </summary>
    public class ComExcel
    {
        #region "COM接続初期化"
        /// <summary>
        /// Main form whose m_oExcel, m_oBooks, m_oBook, m_oSheet, m_bookName and m_bExcelAutoSave
        /// fields every method reads and overwrites; it stays null until Init runs.
        /// </summary>
        TFormMain m_formMain;

        // ウエイトカーソル設定用
        private bool m_watiCursor;

        // The guidance form's default instance (VB My.Forms), which the type of that name hides.
        private static FormGuidance FormGuidance => itpak.My_Project.FormFactory.FormGuidance;

        /// <summary>
        /// 共通領域の初期化
        /// </summary>
        public void Init(TFormMain main)
        {
            // Must be called before any other method, since each of them dereferences this form
            // directly.
            m_formMain = main;
        }
        #endregion

        #region "Excelの起動"
        /// <summary>
        /// Excelの起動
        /// </summary>
        public bool StartExcel()
        {
            // The result is true only when a running Excel was attached. It is false when a new
            // instance was created, when m_bRunExcel was already set (nothing is done then), or
            // when creating the instance threw and the outer catch swallowed it.
            bool blnRet = default(bool);
            blnRet = false;

            try
            {
                // Once the flag is set, later calls return false at once and keep the existing
                // m_oExcel.
                if (!CommonModule.m_bRunExcel)
                {
                    try
                    {
                        // Tries to attach to an Excel instance that is already running; when none
                        // is running the call throws, the inner catch records it as the VB error,
                        // and the error number is checked below.
                        m_formMain.m_oExcel = (dynamic)Interaction.GetObject(null, "Excel.Application");
                        blnRet = true;
                    }
                    catch (Exception ex) { ProjectData.SetProjectError(ex); }

                    // Excelが起動していないときのエラーはここで開放
                    if (Conversions.ToBoolean(Information.Err().Number))
                    {
                        // Any nonzero VB error number is taken to mean no Excel was running. The
                        // error state is cleared before a new instance is created, so it does not
                        // carry into later checks.
                        Information.Err().Clear();

                        m_formMain.m_oExcel = Interaction.CreateObject("Excel.Application", "");
                        blnRet = false;
                    }

                    // Reached only after attaching or creating succeeded; if CreateObject throws,
                    // the outer catch skips this line and the next call tries again.
                    CommonModule.m_bRunExcel = true;
                }
            }
            catch { }

            return blnRet;
        }
        #endregion

        #region "Excelブックを開く"
        /// <summary>
        /// Excelブックを開く
        /// </summary>
        /// <param name="taskid">タスクID</param>
        /// <param name="excelFielName">編集対象エクセルファイル名</param>
        /// <param name="strTargetBook">編集対象エクセルブック名</param>
        /// <param name="strTargetSheet">編集対象エクセルシート名</param>
        /// <param name="excelActive">フォアグラウンドに表示するかどうか</param>
        public void OpenExcelBook(int taskid, string excelFielName, string strTargetBook, string strTargetSheet, bool excelActive)
        {
            // Task type 1 can reuse the book remembered in m_bookName without searching; other
            // task types always look the book up or open it, then activate its sheet.
            if (CommonModule.m_GroupDataList[taskid].TaskType == 1)
            {
                // This comparison is case-sensitive, unlike ExistBook. On a match m_oBook is
                // reused and m_oSheet is not reassigned, so both must still refer to the book and
                // sheet of an earlier call.
                if (!String.IsNullOrEmpty(m_formMain.m_bookName) && m_formMain.m_bookName.Equals(excelFielName))
                {
                    m_formMain.m_bookName = excelFielName;

                    // Activation happens unless the elapsed timer is on and excelActive is false;
                    // with timer on and excelActive false, Excel's current window stays in front.
                    if (CommonModule.m_bElapsedTimerOn == false)
                    {
                        m_formMain.m_oBook.Activate();
                        m_formMain.m_oBook.Worksheets(strTargetSheet).Activate();
                    }
                    else if (excelActive)
                    {
                        m_formMain.m_oBook.Activate();
                        m_formMain.m_oBook.Worksheets(strTargetSheet).Activate();
                    }
                }
                else if (ExistBook(excelFielName))
                {
                    // ExistBook has just refreshed m_oBooks and stored excelFielName in
                    // m_bookName, so a later call with the same name takes the shortcut above.
                    m_formMain.m_oBook = m_formMain.m_oBooks(excelFielName);

                    m_formMain.m_oBook.Activate();

                    m_formMain.m_oSheet = m_formMain.m_oBook.Worksheets(strTargetSheet);

                    m_formMain.m_oBook.Worksheets(strTargetSheet).Activate();
                }
                else
                {
                    // The lookup used excelFielName, the name Excel lists, but the book is opened
                    // by strTargetBook.
                    m_formMain.m_oBook = (dynamic)m_formMain.m_oBooks.Open(strTargetBook);

                    m_formMain.m_oBook.Activate();

                    m_formMain.m_oSheet = (dynamic)m_formMain.m_oBook.Worksheets(strTargetSheet);

                    m_formMain.m_oBook.Worksheets(strTargetSheet).Activate();
                }
            }
            else
            {
                // Same lookup as the task type 1 fallback, without the remembered-name shortcut.
                if (ExistBook(excelFielName))
                {
                    m_formMain.m_oBook = m_formMain.m_oBooks(excelFielName);
                }
                else
                {
                    m_formMain.m_oBook = (dynamic)m_formMain.m_oBooks.Open(strTargetBook);
                }

                m_formMain.m_oBook.Activate();

                m_formMain.m_oSheet = (dynamic)m_formMain.m_oBook.Worksheets(strTargetSheet);

                m_formMain.m_oBook.Worksheets(strTargetSheet).Activate();
            }
        }
        #endregion
            
        #region "スクリーンアップデートを設定する"
        /// <summary>
        /// スクリーンアップデートを設定する
        /// </summary>
        public void SetScreenUpdating(int taskid, bool updateFlg, bool cntrlFlg)
        {
            string methodLabel = "ComExcel.SetScreenUpdating";

            try
            {
                // cntrlFlg forces the setting. Otherwise a task type 1 run with the elapsed timer
                // on leaves ScreenUpdating unchanged and only logs the skip.
                if (cntrlFlg)
                {
                    ComLogger.Log.Debug(methodLabel, "Forece " + updateFlg.ToString());
                    m_formMain.m_oExcel.ScreenUpdating = updateFlg;
                }
                else
                {
                    if (CommonModule.m_GroupDataList[taskid].TaskType == 1 && CommonModule.m_bElapsedTimerOn == true)
                    {
                        ComLogger.Log.Debug(methodLabel, "Skip " + updateFlg.ToString());
                    }
                    else
                    {
                        m_formMain.m_oExcel.ScreenUpdating = updateFlg;
                        ComLogger.Log.Debug(methodLabel, "Normal " + updateFlg.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged; the caller receives no result.
                ComLogger.Log.Exception(methodLabel, ex);
            }
        }
        #endregion

        #region "ウエイトカーソルを設定する"
        /// <summary>
        /// ウエイトカーソルを設定する
        /// </summary>
        public void SetWaitCursor(bool flg)
        {
            string methodLabel = "ComExcel.SetWaitCursor";

            try
            {
                if (flg)
                {
                    // The flag stops repeated true calls from reassigning the cursor and logging
                    // each time; a false call always resets both the cursor and the flag.
                    if (!m_watiCursor)
                    {
                        m_formMain.m_oExcel.Cursor = TFormMain.XlConstants.xlCorner;
                        m_watiCursor = true;

                        ComLogger.Log.Debug(methodLabel, "Cursor " + flg.ToString());
                    }
                }
                else
                {
                    m_watiCursor = false;
                    m_formMain.m_oExcel.Cursor = TFormMain.XlConstants.xlDefaultlCursor;

                    ComLogger.Log.Debug(methodLabel, "Cursor " + flg.ToString());
                }
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(methodLabel, ex);
            }
        }
        #endregion

        #region "新規ブックの作成"
        /// <summary>
        /// 新規ブックの作成
        /// </summary>
        /// <returns>true:成功 false:失敗</returns>
        public bool NewBook(string excelBookFileName)
        {
            string methodLabel = "FormMain.TransferRecievedData";
            bool ret = true;

            try
            {
                // The new workbook is saved under excelBookFileName and closed, so the file exists
                // on disk but is not left open. Any COM failure is logged and makes the method
                // return false.
                dynamic newWorkbook = m_formMain.m_oExcel.Workbooks.Add();
                dynamic sheet = newWorkbook.Sheets[1];
                newWorkbook.SaveAs(excelBookFileName);
                newWorkbook.Close();
            }
            catch (Exception ex)
            {
                ret = false;
                ComLogger.Log.Exception(methodLabel, ex);
            }

            return ret;
        }
        #endregion

        #region "ブックが開かれているかをチェックする"
        /// <summary>
        /// ブックが開かれているかをチェックする
        /// </summary>
        /// <param name="BookName">ブック名</param>
        /// <returns>true:あり false:なし</returns>
        public bool ExistBook(string BookName)
        {
            bool blnFlg = false;
            // The shared collection is refreshed first, so callers can index m_oBooks by name
            // right after a true result.
            m_formMain.m_oBooks = m_formMain.m_oExcel.Workbooks;

            int intERow = Conversions.ToInteger(m_formMain.m_oBooks.Count);

            blnFlg = false;

            if (intERow > 0)
            {
                int i;

                int loopTo = intERow;
                // Excel collections are indexed from 1, so the loop runs from 1 to Count; with no
                // books open it is skipped and false is returned.
                for (i = 1; i <= loopTo; i++)
                {
                    // Names compare case-insensitively, e.g. "Data.xlsx" matches an open
                    // "DATA.XLSX".
                    if (((string)Conversions.ToString(m_formMain.m_oBooks(i).Name)).ToUpper() == BookName.ToUpper())
                    {
                        blnFlg = true;
                        break;
                    }
                }
            }

            // Stored whether or not the book was found; OpenExcelBook's task type 1 shortcut
            // compares against this value.
            m_formMain.m_bookName = BookName;
            return blnFlg;
        }
        #endregion

        #region "Excelファイルの編集禁止/解除"
        /// <summary>
        /// Excelファイルの編集禁止/解除
        /// </summary>
        /// <param name="bProtect"></param>
        public bool SetExcelProtect(bool bProtect)
        {
            int i;
            bool bRet = false;

            // Groups 0 through UBound are visited: task type 2 goes to the per-device variant, the
            // rest to the single-book variant. The loop stops at the first failure, whose message
            // the callee has already shown, so later groups keep their earlier state. An empty
            // array gives UBound -1, and false is returned.
            for (i = 0; i <= Information.UBound(CommonModule.m_GroupDataList, 1); i++)
            {
                if (CommonModule.m_GroupDataList[i].TaskType == 2)
                {
                    bRet = SetProtectIndividualExcel(i, bProtect);
                }
                else
                {
                    bRet = SetProtectExcel(i, bProtect);
                }

                if (bRet == false)
                {
                    break;
                }
            }

            return bRet;
        }

        /// <summary>
        /// Excelファイルの編集禁止/解除
        /// </summary>
        /// <param name="nGroupID">グループのインデックス</param>
        /// <param name="bProtect">true:編集禁止 false:編集解除</param>
        private bool SetProtectExcel(int nGroupID, bool bProtect)
        {
            string strBookName = "";
            string strSheetName = "";
            string methodLabel = "ComExcel.SetProtectExcel";

            try
            {
                // Only the first device's book and sheet are used here; task type 2 groups are
                // routed to SetProtectIndividualExcel to cover every device.
                strBookName = CommonModule.m_GroupDataList[nGroupID].ExcelBookName[0];
                strSheetName = CommonModule.m_GroupDataList[nGroupID].ExcelSheetName[0];

                m_formMain.m_oSheet = m_formMain.m_oExcel.ActiveSheet;
                // When protection is removed, the sheet that is active at the time is unprotected
                // before the target book and sheet are resolved. Not when protecting: it may be
                // the sheet an earlier group has just protected.
                if (!bProtect)
                {
                    m_formMain.m_oSheet.Unprotect();
                }

                // 編集対象エクセルがアクティブブックでなければアクティブブックに設定
                System.IO.FileInfo fi = Microsoft.VisualBasic.FileIO.FileSystem.GetFileInfo(strBookName);

                // ブックが開かれていない場合、新規ブックを開く
                if (ExistBook(fi.Name))
                {
                    // ExistBook matches by file name only, so fi.Name turns the stored path into
                    // the name Excel lists. A path ending in Results\Data.xlsx is looked up as
                    // Data.xlsx and, if absent, opened by the full path.
                    m_formMain.m_oBook = m_formMain.m_oBooks(fi.Name);
                }
                else
                {
                    m_formMain.m_oBook = (dynamic)m_formMain.m_oBooks.Open(strBookName);
                }

                // 編集対象エクセルシートがアクティブシートでなければアクティブシートに設定
                m_formMain.m_oSheet = (dynamic)m_formMain.m_oBook.Worksheets(strSheetName);

                if (bProtect)
                {
                    // 自動復元を保存: only if none is held, since an earlier group or call of this
                    // protection has turned it off already
                    m_formMain.m_bExcelAutoSave = m_formMain.m_bExcelAutoSave ?? Conversions.ToBoolean(m_formMain.m_oExcel.AutoRecover.Enabled);
                    m_formMain.m_oExcel.AutoRecover.Enabled = false;

                    // Structure protection blocks adding, deleting or moving sheets but leaves
                    // windows free. UserInterfaceOnly blocks user edits on the sheet while letting
                    // changes made through code continue.
                    m_formMain.m_oBook.Protect(Structure: true, Windows: false);
                    m_formMain.m_oSheet.Protect(UserInterfaceOnly: true);
                    // Users also cannot select cells; this setting applies because the sheet was
                    // protected on the line above.
                    m_formMain.m_oSheet.EnableSelection = TFormMain.XlEnableSelection.xlNoSelection;
                }
                else
                {
                    // Excelファイルの編集禁止を解除
                    m_formMain.m_oSheet.Unprotect();
                    // The sheet is unprotected before the book. AutoRecover is restored from the
                    // saved value, or left as it is when none was saved. Clearing the saved value
                    // lets the next protect call capture the setting again.
                    m_formMain.m_oBook.Unprotect();

                    // 自動復元を元に戻す
                    m_formMain.m_oExcel.AutoRecover.Enabled = m_formMain.m_bExcelAutoSave ?? m_formMain.m_oExcel.AutoRecover.Enabled;
                    m_formMain.m_bExcelAutoSave = null;
                }

                return true;
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(methodLabel, ex);

                // View buttons are disabled while the error dialog is open and re-enabled after
                // it. The message names the book and sheet being processed, which are still empty
                // if reading the group data failed.
                FormGuidance.EnableViewButtonStatus(false);

                string strAddMsg = ResourceModule.gMessage36 + "\r\n" + ResourceModule.gMessage37 + "\r\n" + ResourceModule.gBookName + " = " + strBookName + "\r\n" + ResourceModule.gSheetname + " = " + strSheetName;
                CommonModule.DisplayError(m_formMain, strAddMsg, ResourceModule.gCaption1);

                FormGuidance.EnableViewButtonStatus(true);
                return false;
            }
        }

        /// <summary>
        /// Excelファイルの編集禁止/解除
        /// </summary>
        /// <param name="nGroupID">グループのインデックス</param>
        /// <param name="bProtect">true:編集禁止 false:編集解除</param>
        private bool SetProtectIndividualExcel(int nGroupID, bool bProtect)
        {
            int i;
            string strSheetName = "";
            string strBookName = "";
            string methodLabel = "ComExcel.SetProtectExcel";

            try
            {
                // Each device from 0 to DeviceCount-1 has its own book and sheet; a DeviceCount of
                // zero returns true without touching Excel. A failure stops the loop, leaving
                // earlier devices already changed.
                for (i = 0; i <= CommonModule.m_GroupDataList[nGroupID].DeviceCount - 1; i++)
                {
                    strBookName = CommonModule.m_GroupDataList[nGroupID].ExcelBookName[i];
                    strSheetName = CommonModule.m_GroupDataList[nGroupID].ExcelSheetName[i];

                    m_formMain.m_oSheet = m_formMain.m_oExcel.ActiveSheet;
                    if (!bProtect)
                    {
                        m_formMain.m_oSheet.Unprotect();
                    }
                    System.IO.FileInfo fi = Microsoft.VisualBasic.FileIO.FileSystem.GetFileInfo(strBookName);

                    if (ExistBook(fi.Name))
                    {
                        m_formMain.m_oBook = m_formMain.m_oBooks(fi.Name);
                    }
                    else
                    {
                        m_formMain.m_oBook = (dynamic)m_formMain.m_oBooks.Open(strBookName);
                    }

                    m_formMain.m_oSheet = (dynamic)m_formMain.m_oBook.Worksheets(strSheetName);

                    if (bProtect)
                    {
                        // エクセルの自動復元を保存しておく (only if none is held, as in SetProtectExcel)
                        m_formMain.m_bExcelAutoSave = m_formMain.m_bExcelAutoSave ?? Conversions.ToBoolean(m_formMain.m_oExcel.AutoRecover.Enabled);

                        // 自動復元を停止する
                        m_formMain.m_oExcel.AutoRecover.Enabled = false;

                        m_formMain.m_oBook.Protect(Structure: true, Windows: false);
                        m_formMain.m_oSheet.Protect(UserInterfaceOnly: true);
                        m_formMain.m_oSheet.EnableSelection = TFormMain.XlEnableSelection.xlNoSelection;
                    }
                    else
                    {
                        // Excelファイルの編集禁止を解除
                        m_formMain.m_oSheet.Unprotect();
                        m_formMain.m_oBook.Unprotect();

                        // 自動復元を元に戻す
                        m_formMain.m_oExcel.AutoRecover.Enabled = m_formMain.m_bExcelAutoSave ?? m_formMain.m_oExcel.AutoRecover.Enabled;
                        // Once the first device restores AutoRecover and clears the saved value,
                        // later devices keep the current setting through the ?? fallback.
                        m_formMain.m_bExcelAutoSave = null;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(methodLabel, ex);

                FormGuidance.EnableViewButtonStatus(false);

                string strAddMsg = ResourceModule.gMessage36 + "\r\n" + ResourceModule.gMessage37 + "\r\n" + ResourceModule.gBookName + " = " + strBookName + "\r\n" + ResourceModule.gSheetname + " = " + strSheetName;
                CommonModule.DisplayError(m_formMain, strAddMsg, ResourceModule.gCaption1);

                FormGuidance.EnableViewButtonStatus(true);
                // The saved AutoRecover value stays as it was when the failure occurred.
                return false;
            }
        }
        #endregion

        #region "Excelセルの取得(Stepの場合)"
        /// <summary>
        /// 集計マスターから取得したエクセルブック名、エクセルシート名を使用して編集対象エクセルブック名、
        /// エクセルシート名をキーに指定された連続セルから数値取得
        /// </summary>
        /// <returns>数値:成功 空:失敗</returns>
        public List<double[]> GetExcelData()
        {
            List<double[]> retExcelData = new List<double[]>();

            int nGroupID = 0; //for One Running Step Mode
            int nDeviceID = 0;  //for One Running Step Mode

            string strBookName = string.Empty;
            string strSheetName = string.Empty;
            string methodLabel = "ComExcel.GetExcelData";

            try
            {
                // Only group 0, device 0 is read. The book is resolved by file name and opened by
                // full path as in SetProtectExcel, then activated along with its sheet.
                strBookName = CommonModule.m_GroupDataList[nGroupID].ExcelBookName[nDeviceID];
                strSheetName = CommonModule.m_GroupDataList[nGroupID].ExcelSheetName[nDeviceID];

                // 編集対象エクセルがアクティブでなければアクティブに設定
                System.IO.FileInfo fi = Microsoft.VisualBasic.FileIO.FileSystem.GetFileInfo(strBookName);

                // ブックが開かれていない場合、新規ブックを開く
                if (ExistBook(fi.Name))
                {
                    m_formMain.m_oBook = m_formMain.m_oBooks(fi.Name);
                }
                else
                {
                    m_formMain.m_oBook = (dynamic)m_formMain.m_oBooks.Open(strBookName);
                }

                m_formMain.m_oBook.Activate();

                // 編集対象エクセルシートがアクティブでなければアクティブに設定
                m_formMain.m_oSheet = (dynamic)m_formMain.m_oBook.Worksheets(strSheetName);
                m_formMain.m_oSheet.Activate();

                // Screen updating is switched on here directly, regardless of the elapsed-timer
                // rule in SetScreenUpdating.
                m_formMain.m_oExcel.ScreenUpdating = true;

                // Builds an address such as B2:B10 from the group's start and end cells. The range
                // must cover more than one cell: a single cell's Value is a scalar, the object[,]
                // cast below then throws, and the method returns null.
                string range = CommonModule.m_GroupDataList[nGroupID].CellRangeStart[nDeviceID] + ":" + CommonModule.m_GroupDataList[nGroupID].CellRangeEnd[nDeviceID];
                dynamic rm = m_formMain.m_oSheet.Range(range);

                if (rm != null)
                {
                    // Excel returns a 1-based 2-D array, so rows run from 1 to the row count and
                    // only column 1 is read.
                    object[,] valueArray = rm.Value;

                    for (int i = 1; i <= valueArray.GetLength(0); i++)
                    {
                        if (valueArray[i, 1] != null)
                        {
                            // Empty cells are skipped, and each kept entry is {value, row within
                            // the range}. Cells 5, empty, 7 give {5,1} and {7,3}. A text cell
                            // fails the double cast and the method returns null.
                            retExcelData.Add(new double[] { (double)valueArray[i, 1], i });
                        }
                    }
                }

                // Makes the Excel window visible, which matters when StartExcel created a new
                // instance.
                m_formMain.m_oExcel.Visible = true;
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(methodLabel, ex);

                FormGuidance.EnableViewButtonStatus(false);

                string strAddMsg = ResourceModule.gMessage36 + "\r\n" + ResourceModule.gMessage37 + "\r\n" + ResourceModule.gBookName + " = " + strBookName + "\r\n" + ResourceModule.gSheetname + " = " + strSheetName;
                CommonModule.DisplayError(m_formMain, strAddMsg, ResourceModule.gCaption1);

                FormGuidance.EnableViewButtonStatus(true);
                // null means failure after the error was shown; an empty list means the range held
                // no values.
                return null;
            }

            return retExcelData;
        }
        #endregion

        #region "Excelに測定データを送る"
        public bool WriteExcelData(List<List<double[]>> inputDataList)
        {
            List<double[]> dataExcel = new List<double[]>();

            int nGroupID = 0;
            int nDeviceID = 0;

            string strBookName = string.Empty;
            string strSheetName = string.Empty;
            string methodLabel = "ComExcel.WriteExcelData";

            try
            {
                strBookName = CommonModule.m_GroupDataList[nGroupID].ExcelBookName[nDeviceID];
                strSheetName = CommonModule.m_GroupDataList[nGroupID].ExcelSheetName[nDeviceID];

                // 編集対象エクセルがアクティブブックで無い場合はアクティブブックに設定
                System.IO.FileInfo fi = Microsoft.VisualBasic.FileIO.FileSystem.GetFileInfo(strBookName);

                // ブックが開かれていない場合、新規ブックを開く
                if (ExistBook(fi.Name))
                {
                    m_formMain.m_oBook = m_formMain.m_oBooks(fi.Name);
                }
                else
                {
                    m_formMain.m_oBook = (dynamic)m_formMain.m_oBooks.Open(strBookName);
                }

                m_formMain.m_oBook.Activate();

                // 編集対象エクセルシートがアクティブシートでなければアクティブシートに設定
                m_formMain.m_oSheet = (dynamic)m_formMain.m_oBook.Worksheets(strSheetName);
                m_formMain.m_oSheet.Activate();

                // 画面を書き換えないように前処理
                m_formMain.m_oExcel.ScreenUpdating = false;
                // Contents and formats of C1:L500 (ten columns by 500 rows) are cleared first, so
                // values from a longer earlier run do not remain beside or below the new ones.
                dynamic dummy = m_formMain.m_oSheet.Range("C1:L500");

                if (dummy != null)
                {
                    dummy.Clear();
                }

                // The counter holds the character code of the column letter and goes up by one per
                // inner list: the first list goes to column C, the second to D, and so on.
                int columnCount = 'C'; // return의 첫번째 순서를 Column C로 지정
                foreach (var datacells in inputDataList)
                {
                    // Each inner list becomes an n×1 array of the first element of each double[],
                    // written down one column in list order. The second element, such as the row
                    // number from GetExcelData, is not written.
                    object[,] obj = new object[datacells.Count, 1];

                    int j = 0;
                    foreach(double[] dataCell in datacells)
                    {
                        obj[j++, 0] = dataCell[0];
                    }

                    string cellIndex = CommonModuleHelper.ConvertAscii(new byte[] { (byte)columnCount++ }, 0, 1);
                    // Three values in the first list give C1:C3; two values in the second give
                    // D1:D2.
                    string range = cellIndex + 1 + ":" + cellIndex + datacells.Count;

                    dynamic dummy2 = m_formMain.m_oSheet.Range(range);
                    if (dummy2 != null)
                    {
                        // Assigning the 2-D array fills the whole range in one COM call instead of
                        // one per cell.
                        dummy2.Value = obj;
                    }
                }

                // Screen updating is turned back on only on success; the error path returns with
                // it still off.
                m_formMain.m_oExcel.ScreenUpdating = true;
            }
            catch (Exception ex)
            {
                ComLogger.Log.Exception(methodLabel, ex);

                FormGuidance.EnableViewButtonStatus(false);

                string strAddMsg = ResourceModule.gMessage36 + "\r\n" + ResourceModule.gMessage37 + "\r\n" + ResourceModule.gBookName + " = " + strBookName + "\r\n" + ResourceModule.gSheetname + " = " + strSheetName;
                CommonModule.DisplayError(m_formMain, strAddMsg, ResourceModule.gCaption1);

                FormGuidance.EnableViewButtonStatus(true);

                // false follows the error dialog; true means every list was written.
                return false;
            }

            return true;
        }
        #endregion
    }
}
