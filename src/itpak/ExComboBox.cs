/*
 * A Windows Forms ComboBox that drops every window message with code 522 before the base control
 * sees it; in every other respect it behaves like ComboBox.
 */
using Microsoft.VisualBasic.CompilerServices;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace itpak
{
    [DesignerGenerated]
    public class ExComboBox : ComboBox
    {
        private IContainer components;

        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                // components may be null here, so the check keeps Dispose from throwing, and
                // base.Dispose runs in finally even if disposing the container fails.
                if (disposing && this.components != null)
                    this.components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        protected override void WndProc(ref Message m)
        {
            // Returning without calling base.WndProc means the control never handles these
            // messages at all; every other message passes through unchanged.
            if (m.Msg == 522)
                return;
            base.WndProc(ref m);
        }
    }
}
