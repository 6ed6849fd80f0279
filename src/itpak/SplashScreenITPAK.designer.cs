namespace itpak
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    partial class SplashScreenITPAK : global::System.Windows.Forms.Form
    {
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        private global::System.ComponentModel.IContainer components;
        private global::System.Windows.Forms.TableLayoutPanel MainLayoutPanel;

        [global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new global::System.ComponentModel.ComponentResourceManager(typeof(SplashScreenITPAK));
            this.MainLayoutPanel = new global::System.Windows.Forms.TableLayoutPanel();
            this.SuspendLayout();
            // 
            // MainLayoutPanel
            // 
            this.MainLayoutPanel.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("MainLayoutPanel.BackgroundImage")));
            this.MainLayoutPanel.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.MainLayoutPanel.ColumnCount = 1;
            this.MainLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 638F));
            this.MainLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 100F));
            this.MainLayoutPanel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.MainLayoutPanel.Location = new global::System.Drawing.Point(0, 0);
            this.MainLayoutPanel.Name = "MainLayoutPanel";
            this.MainLayoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 218F));
            this.MainLayoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 38F));
            this.MainLayoutPanel.Size = new global::System.Drawing.Size(638, 478);
            this.MainLayoutPanel.TabIndex = 0;
            // 
            // SplashScreenITPAK
            // 
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new global::System.Drawing.Size(638, 478);
            this.ControlBox = false;
            this.Controls.Add(this.MainLayoutPanel);
            this.Font = new global::System.Drawing.Font("Segoe UI", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SplashScreenITPAK";
            this.ShowInTaskbar = false;
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Load += new global::System.EventHandler(this.SplashScreenITPAK_Load);
            this.ResumeLayout(false);
        }
    }
}
