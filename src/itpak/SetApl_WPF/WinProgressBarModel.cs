/*
 * Drives a progress-bar window from outside the window itself. Init hides the bar and loads
 * captions and fonts from ResourceModule. ProgressShow attaches the window to a WinForms or WPF
 * owner and shows it. ProgressUpdate and UpdateMax push values into PageItem, and ProgressFinish
 * fills the bar and hides the window. PageItem must be assigned before any call. ProgressShow must
 * come before updates, because its show step resets the displayed count to zero.
 */
using itpak.Solronix;
using itpak.SetApl_Module;
using itpak.My_Project;
using System;
using System.Windows;
using System.Windows.Interop;

namespace itpak.SetApl_WPF
{
    /// <summary>
    /// プログレスバーウィンドウ Model
    /// </summary>
    public class WinProgressBarModel
    {
        public WinProgressBarPageItem PageItem { get; set; }
        /// <summary>
        /// Denominator for the percentage in ProgressUpdate; stays 100 until ProgressShow or
        /// UpdateMax replaces it.
        /// </summary>
        private double m_max = 100;
        private string m_message = string.Empty;
        /// <summary>
        /// Created on the first WinForms-owned show and reused afterwards, so later calls only swap
        /// its Owner handle; stays null when only WPF owners are used, which ProgressFinish checks.
        /// </summary>
        private WindowInteropHelper m_winInteropHelper;

        /// <summary>
        /// 初期化処理
        /// </summary>
		public void Init()
        {
            // The bar starts collapsed; ProgressShow makes it visible.
            PageItem.ProgressVisi.Value = Visibility.Collapsed;
            UpdateViewResourceString();
        }

        /// <summary>
        /// プログレスバーを表示
        /// </summary>
        /// <param name="winObj">ウィンドウの親オブジェクト（WinForms、WPF どちらでも可）</param>
        /// <param name="max">最大値</param>
        /// <param name="message">出力する文字列</param>
        public void ProgressShow(object winObj, int max, string message)
        {
            m_message = message;
            m_max = max;

            //呼び出し元が WinForms なのか WPF なのか判定
            if (winObj.GetType().BaseType.Name.Equals(
                                        typeof(System.Windows.Forms.Form).Name))
            {
                // Reached only when the owner's immediate base type is named Form, that is, a
                // class derived directly from the WinForms Form.
                if (m_winInteropHelper is null)
                {
                    //初回のみエインスタンス化を行る
                    m_winInteropHelper = new WindowInteropHelper(ComFactory.WinProgressBar);
                }
                // A WinForms form cannot be assigned to Window.Owner, so ownership is set through
                // the interop helper's native handle instead.
                m_winInteropHelper.Owner = ((System.Windows.Forms.Form)winObj).Handle;
            }
            else
            {
                // Any object that is not a directly derived Form lands here; it must be a Window,
                // or the cast throws InvalidCastException.
                ComFactory.WinProgressBar.Owner = (Window)winObj;
            }
            //Visibility.Visible
            PageItem.ProgressVisi.Value = Visibility.Visible;
            ComFactory.WinProgressBar.Show();
            // Runs after Show and resets the count to 0, the percent text to "0" and the maximum
            // to the value just passed, so progress from a previous run does not carry over.
            UpdateViewResourceString();
        }

        /// <summary>
        /// 最大値を更新
        /// </summary>
        /// <param name="max">最大値</param>
        public void UpdateMax(int max)
        {
            // Only the maximum is pushed; the percent text keeps its old value until the next
            // ProgressUpdate recomputes it against the new m_max.
            m_max = max;
            PageItem.StatusNumMax.Value = m_max;
        }

        /// <summary>
        /// プログレスバーの描画を更新
        /// </summary>
        /// <param name="val">現在の値</param>
		public void ProgressUpdate(double val)
        {
            // Converting to decimal throws OverflowException for NaN or infinity.
            decimal parcent = new decimal(val);
            decimal Max = new decimal(m_max);

            // Percent is val / m_max * 100, rounded half away from zero in decimal. For example,
            // val 1 of max 8 gives 12.5, shown as "13", and val 1 of max 3 gives "33". A maximum
            // of 0 makes decimal.Divide throw DivideByZeroException. val is not clamped, so 150 of
            // 100 shows "150".
            parcent = decimal.Divide(parcent, Max);
            parcent = decimal.Multiply(parcent, 100);
            parcent = Math.Round(parcent, MidpointRounding.AwayFromZero);

            PageItem.StatusNum.Value = val;
            PageItem.StatusStr.Value = parcent.ToString();
        }

        /// <summary>
        /// プログレスバーを終了
        /// </summary>
        public void ProgressFinish()
        {
            if(PageItem is null == false)
            {
                // Forces a full bar and "100" regardless of the last value reported, before the
                // window is hidden.
                PageItem.StatusNum.Value = m_max;
                PageItem.StatusStr.Value = "100";

                ComFactory.WinProgressBar.Hide();

                if(!(m_winInteropHelper is null))
                {
                    // Points the interop helper's owner back at FormFactory.TFormMain's handle
                    // once the window is hidden.
                    m_winInteropHelper.Owner = FormFactory.TFormMain.Handle;
                    //もとのフォームに戻す

                }
            }
        }

        /// <summary>
        /// リソース情報からビュー項目を更新
        /// </summary>
        private void UpdateViewResourceString()
        {
            PageItem.DefFontFamily.Value = ResourceModule.gDefaultFontFamily;
            PageItem.DefFontSize.Value = ResourceModule.gDefaultFontSize;
            PageItem.Title.Value = ResourceModule.gWaitDlgCaption;
            //IntRef で、文言に表示する数値を指定する
            PageItem.Message1.Value = ComStatusCode.GetMessage(200, new[] { m_message }, 1);
            PageItem.Message2.Value = ResourceModule.gWaitDlgMessage2;
            PageItem.StatusNum.Value = 0;
            PageItem.StatusStr.Value = "0";
            PageItem.StatusNumMax.Value = m_max;
        }
    }
}
