/*
 * A user control that shows one image from its resources in a picture box at its top-left corner,
 * over a solid background color, at a fixed designer size.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace itpak.Solronix
{
    public class MivorioLogoPanel : UserControl
    {
        private IContainer components;
        private PictureBox MivorioLogoPBox;

        public MivorioLogoPanel() 
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing) 
        {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            //検索するリソースファイルのデフォルトのカルチャに基づいたリソースの集合
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MivorioLogoPanel));
            this.MivorioLogoPBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.MivorioLogoPBox)).BeginInit();
            this.SuspendLayout();
            // 
            // MivorioLogoPBox
            // 
            this.MivorioLogoPBox.Image = ((System.Drawing.Image)(resources.GetObject("MivorioLogoPBox.Image")));
            this.MivorioLogoPBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.MivorioLogoPBox.InitialImage = null;
            this.MivorioLogoPBox.Location = new System.Drawing.Point(0, 0);
            this.MivorioLogoPBox.Margin = new System.Windows.Forms.Padding(0);
            this.MivorioLogoPBox.Name = "MivorioLogoPBox";
            this.MivorioLogoPBox.Padding = new System.Windows.Forms.Padding(25, 12, 0, 15);
            this.MivorioLogoPBox.Size = new System.Drawing.Size(382, 30);
            this.MivorioLogoPBox.TabIndex = 1;
            this.MivorioLogoPBox.TabStop = false;
            // 
            // MivorioLogoPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(120)))), ((int)(((byte)(54)))));
            this.Controls.Add(this.MivorioLogoPBox);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MivorioLogoPanel";
            this.Size = new System.Drawing.Size(1024, 52);
            ((System.ComponentModel.ISupportInitialize)(this.MivorioLogoPBox)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
