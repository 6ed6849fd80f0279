/*
 * GroupBox that paints itself. UserPaint and double buffering are set, and OnPaint draws only the
 * caption in ForeColor at offset (4, 2), without calling the base painting, so no frame is drawn.
 */
using System.Drawing;
using System.Windows.Forms;

namespace itpak.Solronix
{
    public partial class ExGroupBox : GroupBox
    {
        private Color m_borderColor = Color.Transparent;

        public ExGroupBox() : base()
        {
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
        }

        public Color BorderColor
        {
            get
            {
                return m_borderColor;
            }
            set
            {
                m_borderColor = value;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rect = e.ClipRectangle;

            //テキストの描画
            e.Graphics.DrawString(Text, Font, new SolidBrush(ForeColor), 4, 2);
        }
    }
}
