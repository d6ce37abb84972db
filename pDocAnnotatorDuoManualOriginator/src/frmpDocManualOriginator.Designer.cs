namespace pDocAnnotatorDuoManualOriginator
{
    partial class frmpDocManualOriginator
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmpDocManualOriginator));
            this.btnDocBrowse = new System.Windows.Forms.Button();
            this.lblSelectDoc = new System.Windows.Forms.Label();
            this.lvwDocuments = new System.Windows.Forms.ListView();
            this.clnDocument = new System.Windows.Forms.ColumnHeader();
            this.clnTime = new System.Windows.Forms.ColumnHeader();
            this.btnPushDoc = new System.Windows.Forms.Button();
            this.cLvwMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cLvwView = new System.Windows.Forms.ToolStripMenuItem();
            this.cLvwStore = new System.Windows.Forms.ToolStripMenuItem();
            this.cLvwResend = new System.Windows.Forms.ToolStripMenuItem();
            this.cLvwDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.lblDocumentsBeingSigned = new System.Windows.Forms.Label();
            this.lstDocuments = new System.Windows.Forms.ListBox();
            this.chkboxSelectAll = new System.Windows.Forms.CheckBox();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnTerminateSigningSession = new System.Windows.Forms.Button();
            this.grpFieldRequired = new System.Windows.Forms.GroupBox();
            this.lblRoomNumMaxLimit = new System.Windows.Forms.Label();
            this.lblLastNameMaxLimit = new System.Windows.Forms.Label();
            this.lblFirstNameMaxLimit = new System.Windows.Forms.Label();
            this.txtRoomNumber = new System.Windows.Forms.TextBox();
            this.lblRoomNumber = new System.Windows.Forms.Label();
            this.txtLastName = new System.Windows.Forms.TextBox();
            this.lblLastName = new System.Windows.Forms.Label();
            this.txtFirstName = new System.Windows.Forms.TextBox();
            this.lblFirstName = new System.Windows.Forms.Label();
            this.cLvwMenu.SuspendLayout();
            this.grpFieldRequired.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnDocBrowse
            // 
            this.btnDocBrowse.Location = new System.Drawing.Point(488, 35);
            this.btnDocBrowse.Name = "btnDocBrowse";
            this.btnDocBrowse.Size = new System.Drawing.Size(87, 24);
            this.btnDocBrowse.TabIndex = 12;
            this.btnDocBrowse.Text = "Browse";
            this.btnDocBrowse.UseVisualStyleBackColor = true;
            this.btnDocBrowse.Click += new System.EventHandler(this.btnDocBrowse_Click);
            // 
            // lblSelectDoc
            // 
            this.lblSelectDoc.AutoSize = true;
            this.lblSelectDoc.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectDoc.Location = new System.Drawing.Point(15, 14);
            this.lblSelectDoc.Name = "lblSelectDoc";
            this.lblSelectDoc.Size = new System.Drawing.Size(166, 13);
            this.lblSelectDoc.TabIndex = 11;
            this.lblSelectDoc.Text = "Select Document for Signing";
            // 
            // lvwDocuments
            // 
            this.lvwDocuments.CheckBoxes = true;
            this.lvwDocuments.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clnDocument,
            this.clnTime});
            this.lvwDocuments.FullRowSelect = true;
            this.lvwDocuments.GridLines = true;
            this.lvwDocuments.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvwDocuments.Location = new System.Drawing.Point(15, 356);
            this.lvwDocuments.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.lvwDocuments.MultiSelect = false;
            this.lvwDocuments.Name = "lvwDocuments";
            this.lvwDocuments.Size = new System.Drawing.Size(560, 221);
            this.lvwDocuments.TabIndex = 23;
            this.lvwDocuments.UseCompatibleStateImageBehavior = false;
            this.lvwDocuments.View = System.Windows.Forms.View.Details;
            this.lvwDocuments.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvwDocuments_ItemChecked);
            // 
            // clnDocument
            // 
            this.clnDocument.Text = "     Document";
            this.clnDocument.Width = 350;
            // 
            // clnTime
            // 
            this.clnTime.Text = "Time";
            this.clnTime.Width = 210;
            // 
            // btnPushDoc
            // 
            this.btnPushDoc.Location = new System.Drawing.Point(15, 279);
            this.btnPushDoc.Name = "btnPushDoc";
            this.btnPushDoc.Size = new System.Drawing.Size(204, 24);
            this.btnPushDoc.TabIndex = 19;
            this.btnPushDoc.Text = "Push Document to GemView Display";
            this.btnPushDoc.UseVisualStyleBackColor = true;
            this.btnPushDoc.Click += new System.EventHandler(this.btnPushDoc_Click);
            // 
            // cLvwMenu
            // 
            this.cLvwMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cLvwView,
            this.cLvwStore,
            this.cLvwResend,
            this.cLvwDelete});
            this.cLvwMenu.Name = "cLvwMenu";
            this.cLvwMenu.Size = new System.Drawing.Size(113, 92);
            // 
            // cLvwView
            // 
            this.cLvwView.Name = "cLvwView";
            this.cLvwView.Size = new System.Drawing.Size(112, 22);
            this.cLvwView.Text = "View";
            // 
            // cLvwStore
            // 
            this.cLvwStore.Name = "cLvwStore";
            this.cLvwStore.Size = new System.Drawing.Size(112, 22);
            this.cLvwStore.Text = "Store";
            // 
            // cLvwResend
            // 
            this.cLvwResend.Name = "cLvwResend";
            this.cLvwResend.Size = new System.Drawing.Size(112, 22);
            this.cLvwResend.Text = "Resend";
            // 
            // cLvwDelete
            // 
            this.cLvwDelete.Name = "cLvwDelete";
            this.cLvwDelete.Size = new System.Drawing.Size(112, 22);
            this.cLvwDelete.Text = "Delete";
            // 
            // lblDocumentsBeingSigned
            // 
            this.lblDocumentsBeingSigned.AutoSize = true;
            this.lblDocumentsBeingSigned.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDocumentsBeingSigned.Location = new System.Drawing.Point(15, 315);
            this.lblDocumentsBeingSigned.Name = "lblDocumentsBeingSigned";
            this.lblDocumentsBeingSigned.Size = new System.Drawing.Size(146, 13);
            this.lblDocumentsBeingSigned.TabIndex = 14;
            this.lblDocumentsBeingSigned.Text = "Documents Being Signed";
            // 
            // lstDocuments
            // 
            this.lstDocuments.FormattingEnabled = true;
            this.lstDocuments.HorizontalScrollbar = true;
            this.lstDocuments.Location = new System.Drawing.Point(15, 35);
            this.lstDocuments.Name = "lstDocuments";
            this.lstDocuments.Size = new System.Drawing.Size(467, 95);
            this.lstDocuments.TabIndex = 17;
            // 
            // chkboxSelectAll
            // 
            this.chkboxSelectAll.AutoSize = true;
            this.chkboxSelectAll.Location = new System.Drawing.Point(15, 335);
            this.chkboxSelectAll.Name = "chkboxSelectAll";
            this.chkboxSelectAll.Size = new System.Drawing.Size(68, 17);
            this.chkboxSelectAll.TabIndex = 21;
            this.chkboxSelectAll.Text = "Select all";
            this.chkboxSelectAll.UseVisualStyleBackColor = true;
            this.chkboxSelectAll.Click += new System.EventHandler(this.chkboxSelectAll_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(482, 315);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(93, 26);
            this.btnConfirm.TabIndex = 22;
            this.btnConfirm.Text = "Confirm";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnTerminateSigningSession
            // 
            this.btnTerminateSigningSession.Location = new System.Drawing.Point(306, 279);
            this.btnTerminateSigningSession.Name = "btnTerminateSigningSession";
            this.btnTerminateSigningSession.Size = new System.Drawing.Size(176, 24);
            this.btnTerminateSigningSession.TabIndex = 20;
            this.btnTerminateSigningSession.Text = "Terminate Signing Session";
            this.btnTerminateSigningSession.UseVisualStyleBackColor = true;
            this.btnTerminateSigningSession.Click += new System.EventHandler(this.btnTerminateSigningSession_Click);
            // 
            // grpFieldRequired
            // 
            this.grpFieldRequired.Controls.Add(this.lblRoomNumMaxLimit);
            this.grpFieldRequired.Controls.Add(this.lblLastNameMaxLimit);
            this.grpFieldRequired.Controls.Add(this.lblFirstNameMaxLimit);
            this.grpFieldRequired.Controls.Add(this.txtRoomNumber);
            this.grpFieldRequired.Controls.Add(this.lblRoomNumber);
            this.grpFieldRequired.Controls.Add(this.txtLastName);
            this.grpFieldRequired.Controls.Add(this.lblLastName);
            this.grpFieldRequired.Controls.Add(this.txtFirstName);
            this.grpFieldRequired.Controls.Add(this.lblFirstName);
            this.grpFieldRequired.Location = new System.Drawing.Point(15, 136);
            this.grpFieldRequired.Name = "grpFieldRequired";
            this.grpFieldRequired.Size = new System.Drawing.Size(560, 130);
            this.grpFieldRequired.TabIndex = 24;
            this.grpFieldRequired.TabStop = false;
            this.grpFieldRequired.Text = "Fields Required";
            // 
            // lblRoomNumMaxLimit
            // 
            this.lblRoomNumMaxLimit.AutoSize = true;
            this.lblRoomNumMaxLimit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRoomNumMaxLimit.Location = new System.Drawing.Point(493, 99);
            this.lblRoomNumMaxLimit.Name = "lblRoomNumMaxLimit";
            this.lblRoomNumMaxLimit.Size = new System.Drawing.Size(59, 13);
            this.lblRoomNumMaxLimit.TabIndex = 8;
            this.lblRoomNumMaxLimit.Text = "(max 50)";
            // 
            // lblLastNameMaxLimit
            // 
            this.lblLastNameMaxLimit.AutoSize = true;
            this.lblLastNameMaxLimit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLastNameMaxLimit.Location = new System.Drawing.Point(492, 62);
            this.lblLastNameMaxLimit.Name = "lblLastNameMaxLimit";
            this.lblLastNameMaxLimit.Size = new System.Drawing.Size(59, 13);
            this.lblLastNameMaxLimit.TabIndex = 7;
            this.lblLastNameMaxLimit.Text = "(max 50)";
            // 
            // lblFirstNameMaxLimit
            // 
            this.lblFirstNameMaxLimit.AutoSize = true;
            this.lblFirstNameMaxLimit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFirstNameMaxLimit.Location = new System.Drawing.Point(492, 26);
            this.lblFirstNameMaxLimit.Name = "lblFirstNameMaxLimit";
            this.lblFirstNameMaxLimit.Size = new System.Drawing.Size(59, 13);
            this.lblFirstNameMaxLimit.TabIndex = 6;
            this.lblFirstNameMaxLimit.Text = "(max 50)";
            // 
            // txtRoomNumber
            // 
            this.txtRoomNumber.Location = new System.Drawing.Point(131, 95);
            this.txtRoomNumber.MaxLength = 50;
            this.txtRoomNumber.Name = "txtRoomNumber";
            this.txtRoomNumber.Size = new System.Drawing.Size(359, 21);
            this.txtRoomNumber.TabIndex = 3;
            this.txtRoomNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRoomNumber_KeyPress);
            // 
            // lblRoomNumber
            // 
            this.lblRoomNumber.Location = new System.Drawing.Point(8, 99);
            this.lblRoomNumber.Name = "lblRoomNumber";
            this.lblRoomNumber.Size = new System.Drawing.Size(120, 13);
            this.lblRoomNumber.TabIndex = 4;
            this.lblRoomNumber.Text = "Room Number:";
            this.lblRoomNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtLastName
            // 
            this.txtLastName.Location = new System.Drawing.Point(131, 58);
            this.txtLastName.MaxLength = 50;
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.Size = new System.Drawing.Size(359, 21);
            this.txtLastName.TabIndex = 2;
            this.txtLastName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLastName_KeyPress);
            // 
            // lblLastName
            // 
            this.lblLastName.Location = new System.Drawing.Point(8, 62);
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Size = new System.Drawing.Size(120, 13);
            this.lblLastName.TabIndex = 2;
            this.lblLastName.Text = "Last Name:";
            this.lblLastName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFirstName
            // 
            this.txtFirstName.Location = new System.Drawing.Point(131, 22);
            this.txtFirstName.MaxLength = 50;
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Size = new System.Drawing.Size(359, 21);
            this.txtFirstName.TabIndex = 1;
            this.txtFirstName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFirstName_KeyPress);
            // 
            // lblFirstName
            // 
            this.lblFirstName.Location = new System.Drawing.Point(8, 26);
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Size = new System.Drawing.Size(120, 13);
            this.lblFirstName.TabIndex = 0;
            this.lblFirstName.Text = "First Name:";
            this.lblFirstName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // frmpDocManualOriginator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 589);
            this.Controls.Add(this.grpFieldRequired);
            this.Controls.Add(this.lstDocuments);
            this.Controls.Add(this.btnTerminateSigningSession);
            this.Controls.Add(this.chkboxSelectAll);
            this.Controls.Add(this.lblDocumentsBeingSigned);
            this.Controls.Add(this.btnPushDoc);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.lblSelectDoc);
            this.Controls.Add(this.btnDocBrowse);
            this.Controls.Add(this.lvwDocuments);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmpDocManualOriginator";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "pDoc Annotator Duo Manual Originator";
            this.Load += new System.EventHandler(this.frmOriginator_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmOriginator_FormClosing);
            this.cLvwMenu.ResumeLayout(false);
            this.grpFieldRequired.ResumeLayout(false);
            this.grpFieldRequired.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnDocBrowse;
        private System.Windows.Forms.Label lblSelectDoc;
        private System.Windows.Forms.ListView lvwDocuments;
        private System.Windows.Forms.ColumnHeader clnDocument;
        private System.Windows.Forms.ColumnHeader clnTime;
        private System.Windows.Forms.Button btnPushDoc;
        private System.Windows.Forms.ContextMenuStrip cLvwMenu;
        private System.Windows.Forms.ToolStripMenuItem cLvwView;
        private System.Windows.Forms.ToolStripMenuItem cLvwStore;
        private System.Windows.Forms.ToolStripMenuItem cLvwResend;
        private System.Windows.Forms.ToolStripMenuItem cLvwDelete;
        private System.Windows.Forms.Label lblDocumentsBeingSigned;
        private System.Windows.Forms.ListBox lstDocuments;
        private System.Windows.Forms.CheckBox chkboxSelectAll;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Button btnTerminateSigningSession;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpFieldRequired;
        private System.Windows.Forms.Label lblRoomNumMaxLimit;
        private System.Windows.Forms.Label lblLastNameMaxLimit;
        private System.Windows.Forms.Label lblFirstNameMaxLimit;
        private System.Windows.Forms.TextBox txtRoomNumber;
        private System.Windows.Forms.Label lblRoomNumber;
        private System.Windows.Forms.TextBox txtLastName;
        private System.Windows.Forms.Label lblLastName;
        private System.Windows.Forms.TextBox txtFirstName;
        private System.Windows.Forms.Label lblFirstName;

    }
}
