/*
 * Draws a horizontal progress bar itself: it fills part of the bar by where Value sits between
 * Minimum and Maximum, then prints that share as a whole-number percentage in the middle.
 */
using System.Windows.Forms;

namespace itpak
{
    public class PercentProgressBar : ProgressBar
    {
        public PercentProgressBar()
        {
            // 外観を描画するために UserPaint を true に設定
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // プログレスの背景を描画
            System.Windows.Forms.ProgressBarRenderer.DrawHorizontalBar(e.Graphics, this.ClientRectangle);
            // 値の割合から、プログレス バーの目盛りを計算 
            double range = (double)(Value - Minimum) / (double)(Maximum - Minimum);
            // The 2 pixels taken off leave a 1-pixel border on each side, which matches the
            // rectangle starting at (1,1). For example, width 202 with Value 50 in 0..100 gives
            // range 0.5, so 100 pixels are filled and the text reads 50%.
            int progressWidth = (int)((this.ClientSize.Width - 2) * range);
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(1, 1, progressWidth, this.ClientSize.Height - 2);
            // プログレスバーの進んだ分を描画
            System.Windows.Forms.ProgressBarRenderer.DrawHorizontalChunks(e.Graphics, rect);

            // 割合をテキストを描画
            string text = string.Format("{0}%", (int)(range * 100.0));

            // 描画するときのスタイル
            System.Windows.Forms.TextFormatFlags TextStyle = System.Windows.Forms.TextFormatFlags.HorizontalCenter |
                                        System.Windows.Forms.TextFormatFlags.SingleLine |
                                        System.Windows.Forms.TextFormatFlags.VerticalCenter;
            using (System.Drawing.Font font = new System.Drawing.Font(this.Font.OriginalFontName, 14))
            {
                // The text is centered over the whole client area, not over the filled part, so it
                // stays in place as the bar grows.
                System.Windows.Forms.TextRenderer.DrawText(e.Graphics, text, font, ClientRectangle, System.Drawing.SystemColors.ControlText, TextStyle);
            }
        }
    }
}
