namespace pDocAnnotatorDuoIdleScreen
{
    partial class HomeScreen
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HomeScreen));
            this.pnlHomeScreen = new System.Windows.Forms.Panel();
            this.pnlDefaultScreen = new System.Windows.Forms.Panel();
            this.lblversion = new System.Windows.Forms.Label();
            this.lblCopryRight = new System.Windows.Forms.Label();
            this.lblAppName = new System.Windows.Forms.Label();
            this.picBoxLogo = new System.Windows.Forms.PictureBox();
            this.axWindowsMediaPlayer1 = new AxWMPLib.AxWindowsMediaPlayer();
            this.timerSlideShow = new System.Windows.Forms.Timer(this.components);
            this.lblCopyright = new System.Windows.Forms.Label();
            this.picGemLogo = new System.Windows.Forms.PictureBox();
            this.pnlHomeScreen.SuspendLayout();
            this.pnlDefaultScreen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picGemLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlHomeScreen
            // 
            this.pnlHomeScreen.Controls.Add(this.pnlDefaultScreen);
            this.pnlHomeScreen.Location = new System.Drawing.Point(4, 4);
            this.pnlHomeScreen.Name = "pnlHomeScreen";
            this.pnlHomeScreen.Size = new System.Drawing.Size(841, 514);
            this.pnlHomeScreen.TabIndex = 1;
            // 
            // pnlDefaultScreen
            // 
            this.pnlDefaultScreen.Controls.Add(this.lblversion);
            this.pnlDefaultScreen.Controls.Add(this.lblCopryRight);
            this.pnlDefaultScreen.Controls.Add(this.lblAppName);
            this.pnlDefaultScreen.Controls.Add(this.picBoxLogo);
            this.pnlDefaultScreen.Controls.Add(this.axWindowsMediaPlayer1);
            this.pnlDefaultScreen.Location = new System.Drawing.Point(0, 0);
            this.pnlDefaultScreen.Name = "pnlDefaultScreen";
            this.pnlDefaultScreen.Size = new System.Drawing.Size(841, 514);
            this.pnlDefaultScreen.TabIndex = 0;
            // 
            // lblversion
            // 
            this.lblversion.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblversion.Location = new System.Drawing.Point(313, 355);
            this.lblversion.Name = "lblversion";
            this.lblversion.Size = new System.Drawing.Size(251, 31);
            this.lblversion.TabIndex = 17;
            this.lblversion.Text = "Version:";
            // 
            // lblCopryRight
            // 
            this.lblCopryRight.AutoSize = true;
            this.lblCopryRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblCopryRight.Location = new System.Drawing.Point(246, 400);
            this.lblCopryRight.Name = "lblCopryRight";
            this.lblCopryRight.Size = new System.Drawing.Size(480, 31);
            this.lblCopryRight.TabIndex = 11;
            this.lblCopryRight.Text = "Copyright © 2016 Contoso Ltd.";
            // 
            // lblAppName
            // 
            this.lblAppName.AutoSize = true;
            this.lblAppName.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblAppName.Location = new System.Drawing.Point(302, 303);
            this.lblAppName.Name = "lblAppName";
            this.lblAppName.Size = new System.Drawing.Size(366, 39);
            this.lblAppName.TabIndex = 9;
            this.lblAppName.Text = "pDoc Annotator Duo";
            // 
            // picBoxLogo
            // 
            this.picBoxLogo.Image = ((System.Drawing.Image)(resources.GetObject("picBoxLogo.Image")));
            this.picBoxLogo.InitialImage = null;
            this.picBoxLogo.Location = new System.Drawing.Point(309, 103);
            this.picBoxLogo.Name = "picBoxLogo";
            this.picBoxLogo.Size = new System.Drawing.Size(316, 140);
            this.picBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picBoxLogo.TabIndex = 2;
            this.picBoxLogo.TabStop = false;
            this.picBoxLogo.Visible = false;
            // 
            // axWindowsMediaPlayer1
            // 
            this.axWindowsMediaPlayer1.Enabled = true;
            this.axWindowsMediaPlayer1.Location = new System.Drawing.Point(0, 0);
            this.axWindowsMediaPlayer1.Name = "axWindowsMediaPlayer1";
            this.axWindowsMediaPlayer1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWindowsMediaPlayer1.OcxState")));
            this.axWindowsMediaPlayer1.Size = new System.Drawing.Size(841, 511);
            this.axWindowsMediaPlayer1.TabIndex = 16;
            // 
            // timerSlideShow
            // 
            this.timerSlideShow.Interval = 1500;
            this.timerSlideShow.Tick += new System.EventHandler(this.timerSlideShow_Tick);
            // 
            // lblCopyright
            // 
            this.lblCopyright.AutoSize = true;
            this.lblCopyright.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblCopyright.Location = new System.Drawing.Point(12, 534);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(469, 33);
            this.lblCopyright.TabIndex = 2;
            this.lblCopyright.Text = "Copyright © 2015 Contoso Ltd";
            // 
            // picGemLogo
            // 
            this.picGemLogo.BackgroundImage = global::pDocAnnotatorDuoIdleScreen.Properties.Resources.GemLogo;
            this.picGemLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picGemLogo.Location = new System.Drawing.Point(788, 521);
            this.picGemLogo.Name = "picGemLogo";
            this.picGemLogo.Size = new System.Drawing.Size(60, 60);
            this.picGemLogo.TabIndex = 3;
            this.picGemLogo.TabStop = false;
            this.picGemLogo.DoubleClick += new System.EventHandler(this.picGemLogo_DoubleClick);
            // 
            // HomeScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(244, 247, 249);
            this.ClientSize = new System.Drawing.Size(848, 576);
            this.Controls.Add(this.picGemLogo);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.pnlHomeScreen);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "HomeScreen";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "HomeScreen";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.HomeScreen_Load);
            this.Resize += new System.EventHandler(this.HomeScreen_Resize);
            this.pnlHomeScreen.ResumeLayout(false);
            this.pnlDefaultScreen.ResumeLayout(false);
            this.pnlDefaultScreen.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picGemLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlHomeScreen;
        private System.Windows.Forms.Panel pnlDefaultScreen;
        private System.Windows.Forms.PictureBox picBoxLogo;
        private System.Windows.Forms.Label lblCopryRight;
        private System.Windows.Forms.Label lblAppName;
        private System.Windows.Forms.Timer timerSlideShow;
        private AxWMPLib.AxWindowsMediaPlayer axWindowsMediaPlayer1;
        private System.Windows.Forms.Label lblCopyright;
        private System.Windows.Forms.PictureBox picGemLogo;
        private System.Windows.Forms.Label lblversion;
    }
}
