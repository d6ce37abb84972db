namespace pDocAnnotatorDuoTD
{
    partial class PDFSigner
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
            this.lblDisplayText = new System.Windows.Forms.Label();
            this.pnlDocument = new System.Windows.Forms.Panel();
            this.picDocument = new System.Windows.Forms.PictureBox();
            this.pnlPassword = new System.Windows.Forms.Panel();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnPasswordOk = new System.Windows.Forms.Button();
            this.pnlConfirm = new System.Windows.Forms.Panel();
            this.lblConfirmMsg = new System.Windows.Forms.Label();
            this.btnYes = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnScrollUp = new System.Windows.Forms.Button();
            this.btnScrollDown = new System.Windows.Forms.Button();
            this.btnDone = new System.Windows.Forms.Button();
            this.tmrMessage = new System.Windows.Forms.Timer(this.components);
            this.pnlDocument.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDocument)).BeginInit();
            this.pnlPassword.SuspendLayout();
            this.pnlConfirm.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDisplayText
            // 
            this.lblDisplayText.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDisplayText.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblDisplayText.Location = new System.Drawing.Point(0, 0);
            this.lblDisplayText.Name = "lblDisplayText";
            this.lblDisplayText.Size = new System.Drawing.Size(1024, 40);
            this.lblDisplayText.TabIndex = 0;
            this.lblDisplayText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlDocument
            // 
            this.pnlDocument.BackColor = System.Drawing.Color.DarkGray;
            this.pnlDocument.Controls.Add(this.pnlPassword);
            this.pnlDocument.Controls.Add(this.picDocument);
            this.pnlDocument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDocument.Location = new System.Drawing.Point(0, 40);
            this.pnlDocument.Name = "pnlDocument";
            this.pnlDocument.Size = new System.Drawing.Size(1024, 420);
            this.pnlDocument.TabIndex = 1;
            // 
            // picDocument
            // 
            this.picDocument.BackColor = System.Drawing.Color.White;
            this.picDocument.Location = new System.Drawing.Point(0, 0);
            this.picDocument.Name = "picDocument";
            this.picDocument.Size = new System.Drawing.Size(0, 0);
            this.picDocument.TabIndex = 0;
            this.picDocument.TabStop = false;
            this.picDocument.Paint += new System.Windows.Forms.PaintEventHandler(this.picDocument_Paint);
            this.picDocument.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picDocument_MouseDown);
            this.picDocument.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picDocument_MouseMove);
            this.picDocument.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picDocument_MouseUp);
            // 
            // pnlPassword
            // 
            this.pnlPassword.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlPassword.BackColor = System.Drawing.Color.White;
            this.pnlPassword.Controls.Add(this.lblPassword);
            this.pnlPassword.Controls.Add(this.txtPassword);
            this.pnlPassword.Controls.Add(this.btnPasswordOk);
            this.pnlPassword.Location = new System.Drawing.Point(262, 130);
            this.pnlPassword.Name = "pnlPassword";
            this.pnlPassword.Size = new System.Drawing.Size(500, 160);
            this.pnlPassword.TabIndex = 1;
            this.pnlPassword.Visible = false;
            // 
            // lblPassword
            // 
            this.lblPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblPassword.Location = new System.Drawing.Point(20, 15);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(460, 50);
            this.lblPassword.TabIndex = 0;
            // 
            // txtPassword
            // 
            this.txtPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtPassword.Location = new System.Drawing.Point(20, 75);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(330, 29);
            this.txtPassword.TabIndex = 1;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // btnPasswordOk
            // 
            this.btnPasswordOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnPasswordOk.Location = new System.Drawing.Point(370, 70);
            this.btnPasswordOk.Name = "btnPasswordOk";
            this.btnPasswordOk.Size = new System.Drawing.Size(110, 40);
            this.btnPasswordOk.TabIndex = 2;
            this.btnPasswordOk.Text = "OK";
            this.btnPasswordOk.Click += new System.EventHandler(this.btnPasswordOk_Click);
            // 
            // pnlConfirm
            // 
            this.pnlConfirm.BackColor = System.Drawing.Color.LightYellow;
            this.pnlConfirm.Controls.Add(this.lblConfirmMsg);
            this.pnlConfirm.Controls.Add(this.btnYes);
            this.pnlConfirm.Controls.Add(this.btnNo);
            this.pnlConfirm.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlConfirm.Location = new System.Drawing.Point(0, 460);
            this.pnlConfirm.Name = "pnlConfirm";
            this.pnlConfirm.Size = new System.Drawing.Size(1024, 80);
            this.pnlConfirm.TabIndex = 2;
            this.pnlConfirm.Visible = false;
            // 
            // lblConfirmMsg
            // 
            this.lblConfirmMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblConfirmMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblConfirmMsg.Location = new System.Drawing.Point(10, 5);
            this.lblConfirmMsg.Name = "lblConfirmMsg";
            this.lblConfirmMsg.Size = new System.Drawing.Size(764, 70);
            this.lblConfirmMsg.TabIndex = 0;
            this.lblConfirmMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnYes
            // 
            this.btnYes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnYes.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnYes.Location = new System.Drawing.Point(784, 15);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(110, 50);
            this.btnYes.TabIndex = 1;
            this.btnYes.Text = "Yes";
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // btnNo
            // 
            this.btnNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnNo.Location = new System.Drawing.Point(904, 15);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(110, 50);
            this.btnNo.TabIndex = 2;
            this.btnNo.Text = "No";
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnScrollUp);
            this.pnlButtons.Controls.Add(this.btnScrollDown);
            this.pnlButtons.Controls.Add(this.btnDone);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 540);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(1024, 60);
            this.pnlButtons.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnCancel.Location = new System.Drawing.Point(10, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(140, 50);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "CANCEL";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnScrollUp
            // 
            this.btnScrollUp.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnScrollUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnScrollUp.Location = new System.Drawing.Point(442, 5);
            this.btnScrollUp.Name = "btnScrollUp";
            this.btnScrollUp.Size = new System.Drawing.Size(60, 50);
            this.btnScrollUp.TabIndex = 1;
            this.btnScrollUp.Text = "▲";
            this.btnScrollUp.Visible = false;
            this.btnScrollUp.Click += new System.EventHandler(this.btnScrollUp_Click);
            // 
            // btnScrollDown
            // 
            this.btnScrollDown.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnScrollDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnScrollDown.Location = new System.Drawing.Point(522, 5);
            this.btnScrollDown.Name = "btnScrollDown";
            this.btnScrollDown.Size = new System.Drawing.Size(60, 50);
            this.btnScrollDown.TabIndex = 2;
            this.btnScrollDown.Text = "▼";
            this.btnScrollDown.Visible = false;
            this.btnScrollDown.Click += new System.EventHandler(this.btnScrollDown_Click);
            // 
            // btnDone
            // 
            this.btnDone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDone.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnDone.Location = new System.Drawing.Point(874, 5);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(140, 50);
            this.btnDone.TabIndex = 3;
            this.btnDone.Text = "DONE";
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // tmrMessage
            // 
            this.tmrMessage.Tick += new System.EventHandler(this.tmrMessage_Tick);
            // 
            // PDFSigner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 600);
            this.Controls.Add(this.pnlDocument);
            this.Controls.Add(this.lblDisplayText);
            this.Controls.Add(this.pnlConfirm);
            this.Controls.Add(this.pnlButtons);
            this.Name = "PDFSigner";
            this.ShowInTaskbar = false;
            this.Text = "pDoc Annotator Duo TD";
            this.Load += new System.EventHandler(this.PDFSigner_Load);
            this.Shown += new System.EventHandler(this.PDFSigner_Shown);
            this.pnlDocument.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picDocument)).EndInit();
            this.pnlPassword.ResumeLayout(false);
            this.pnlPassword.PerformLayout();
            this.pnlConfirm.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblDisplayText;
        private System.Windows.Forms.Panel pnlDocument;
        private System.Windows.Forms.PictureBox picDocument;
        private System.Windows.Forms.Panel pnlPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Button btnPasswordOk;
        private System.Windows.Forms.Panel pnlConfirm;
        private System.Windows.Forms.Label lblConfirmMsg;
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Button btnNo;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnScrollUp;
        private System.Windows.Forms.Button btnScrollDown;
        private System.Windows.Forms.Button btnDone;
        private System.Windows.Forms.Timer tmrMessage;
    }
}
