namespace RC_4H
{
    partial class frmEmailSet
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

        private void InitializeComponent()
        {
            this.TabControl1 = new System.Windows.Forms.TabControl();
            this.TabPage1 = new System.Windows.Forms.TabPage();
            this.chkClock = new System.Windows.Forms.CheckBox();
            this.chkUpload = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.GroupBox4 = new System.Windows.Forms.GroupBox();
            this.grpTime = new System.Windows.Forms.GroupBox();
            this.Label7 = new System.Windows.Forms.Label();
            this.txtTDefine = new System.Windows.Forms.TextBox();
            this.rbtnTDefine = new System.Windows.Forms.RadioButton();
            this.rbtnTDefault = new System.Windows.Forms.RadioButton();
            this.grpDate = new System.Windows.Forms.GroupBox();
            this.Label6 = new System.Windows.Forms.Label();
            this.txtDDdfine = new System.Windows.Forms.TextBox();
            this.rbtnDDefine = new System.Windows.Forms.RadioButton();
            this.rbtnDDefault = new System.Windows.Forms.RadioButton();
            this.TabPage2 = new System.Windows.Forms.TabPage();
            this.GroupBox3 = new System.Windows.Forms.GroupBox();
            this.TextBox6 = new System.Windows.Forms.TextBox();
            this.grpAttachment = new System.Windows.Forms.GroupBox();
            this.clstAttachment = new System.Windows.Forms.CheckedListBox();
            this.btntest = new System.Windows.Forms.Button();
            this.grpTopic = new System.Windows.Forms.GroupBox();
            this.Label5 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.txtTopic = new System.Windows.Forms.TextBox();
            this.clstTopic = new System.Windows.Forms.CheckedListBox();
            this.grpReceive = new System.Windows.Forms.GroupBox();
            this.clstReceive = new System.Windows.Forms.CheckedListBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lblREnter = new System.Windows.Forms.Label();
            this.txtReWrite = new System.Windows.Forms.TextBox();
            this.btnok = new System.Windows.Forms.Button();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblSendEmail = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.txtSmtp = new System.Windows.Forms.TextBox();
            this.TabControl1.SuspendLayout();
            this.TabPage1.SuspendLayout();
            this.GroupBox4.SuspendLayout();
            this.grpTime.SuspendLayout();
            this.grpDate.SuspendLayout();
            this.TabPage2.SuspendLayout();
            this.GroupBox3.SuspendLayout();
            this.grpAttachment.SuspendLayout();
            this.grpTopic.SuspendLayout();
            this.grpReceive.SuspendLayout();
            this.SuspendLayout();
            // 
            // TabControl1
            // 
            this.TabControl1.Controls.Add(this.TabPage1);
            this.TabControl1.Controls.Add(this.TabPage2);
            this.TabControl1.Location = new System.Drawing.Point(6, 6);
            this.TabControl1.Name = "TabControl1";
            this.TabControl1.SelectedIndex = 0;
            this.TabControl1.Size = new System.Drawing.Size(496, 589);
            this.TabControl1.TabIndex = 67;
            // 
            // TabPage1
            // 
            this.TabPage1.Controls.Add(this.chkClock);
            this.TabPage1.Controls.Add(this.chkUpload);
            this.TabPage1.Controls.Add(this.btnSave);
            this.TabPage1.Controls.Add(this.GroupBox4);
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage1.Size = new System.Drawing.Size(488, 563);
            this.TabPage1.TabIndex = 0;
            this.TabPage1.Text = "TabPage1";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // chkClock
            // 
            this.chkClock.AutoSize = true;
            this.chkClock.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkClock.Location = new System.Drawing.Point(172, 247);
            this.chkClock.MaximumSize = new System.Drawing.Size(200, 0);
            this.chkClock.Name = "chkClock";
            this.chkClock.Size = new System.Drawing.Size(110, 18);
            this.chkClock.TabIndex = 56;
            this.chkClock.Text = "自动同步时钟";
            this.chkClock.UseVisualStyleBackColor = true;
            this.chkClock.CheckedChanged += new System.EventHandler(this.chkClock_CheckedChanged_1);
            // 
            // chkUpload
            // 
            this.chkUpload.AutoSize = true;
            this.chkUpload.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkUpload.Location = new System.Drawing.Point(172, 139);
            this.chkUpload.Name = "chkUpload";
            this.chkUpload.Size = new System.Drawing.Size(82, 18);
            this.chkUpload.TabIndex = 55;
            this.chkUpload.Text = "自动上传";
            this.chkUpload.UseVisualStyleBackColor = true;
            this.chkUpload.CheckedChanged += new System.EventHandler(this.chkUpload_CheckedChanged_1);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(172, 397);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 43);
            this.btnSave.TabIndex = 54;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.button1_Click);
            // 
            // GroupBox4
            // 
            this.GroupBox4.Controls.Add(this.grpTime);
            this.GroupBox4.Controls.Add(this.grpDate);
            this.GroupBox4.Location = new System.Drawing.Point(385, 352);
            this.GroupBox4.Name = "GroupBox4";
            this.GroupBox4.Size = new System.Drawing.Size(81, 62);
            this.GroupBox4.TabIndex = 53;
            this.GroupBox4.TabStop = false;
            this.GroupBox4.Visible = false;
            // 
            // grpTime
            // 
            this.grpTime.Controls.Add(this.Label7);
            this.grpTime.Controls.Add(this.txtTDefine);
            this.grpTime.Controls.Add(this.rbtnTDefine);
            this.grpTime.Controls.Add(this.rbtnTDefault);
            this.grpTime.Location = new System.Drawing.Point(8, 137);
            this.grpTime.Name = "grpTime";
            this.grpTime.Size = new System.Drawing.Size(292, 113);
            this.grpTime.TabIndex = 20;
            this.grpTime.TabStop = false;
            this.grpTime.Text = "时间格式设置";
            // 
            // Label7
            // 
            this.Label7.AutoSize = true;
            this.Label7.Location = new System.Drawing.Point(137, 33);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(65, 12);
            this.Label7.TabIndex = 12;
            this.Label7.Text = "(HH:mm:ss)";
            // 
            // txtTDefine
            // 
            this.txtTDefine.Location = new System.Drawing.Point(135, 70);
            this.txtTDefine.Name = "txtTDefine";
            this.txtTDefine.Size = new System.Drawing.Size(100, 21);
            this.txtTDefine.TabIndex = 11;
            // 
            // rbtnTDefine
            // 
            this.rbtnTDefine.AutoSize = true;
            this.rbtnTDefine.Location = new System.Drawing.Point(6, 71);
            this.rbtnTDefine.Name = "rbtnTDefine";
            this.rbtnTDefine.Size = new System.Drawing.Size(83, 16);
            this.rbtnTDefine.TabIndex = 10;
            this.rbtnTDefine.Text = "自定义格式";
            this.rbtnTDefine.UseVisualStyleBackColor = true;
            this.rbtnTDefine.CheckedChanged += new System.EventHandler(this.rbtnTDefine_CheckedChanged);
            // 
            // rbtnTDefault
            // 
            this.rbtnTDefault.AutoSize = true;
            this.rbtnTDefault.Location = new System.Drawing.Point(6, 32);
            this.rbtnTDefault.Name = "rbtnTDefault";
            this.rbtnTDefault.Size = new System.Drawing.Size(71, 16);
            this.rbtnTDefault.TabIndex = 9;
            this.rbtnTDefault.Text = "默认格式";
            this.rbtnTDefault.UseVisualStyleBackColor = true;
            this.rbtnTDefault.CheckedChanged += new System.EventHandler(this.rbtnTDefault_CheckedChanged);
            // 
            // grpDate
            // 
            this.grpDate.Controls.Add(this.Label6);
            this.grpDate.Controls.Add(this.txtDDdfine);
            this.grpDate.Controls.Add(this.rbtnDDefine);
            this.grpDate.Controls.Add(this.rbtnDDefault);
            this.grpDate.Location = new System.Drawing.Point(8, 14);
            this.grpDate.Name = "grpDate";
            this.grpDate.Size = new System.Drawing.Size(290, 115);
            this.grpDate.TabIndex = 19;
            this.grpDate.TabStop = false;
            this.grpDate.Text = "日期格式设置";
            // 
            // Label6
            // 
            this.Label6.AutoSize = true;
            this.Label6.Location = new System.Drawing.Point(135, 34);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(77, 12);
            this.Label6.TabIndex = 7;
            this.Label6.Text = "(yyyy-MM-dd)";
            // 
            // txtDDdfine
            // 
            this.txtDDdfine.Location = new System.Drawing.Point(137, 60);
            this.txtDDdfine.Name = "txtDDdfine";
            this.txtDDdfine.Size = new System.Drawing.Size(100, 21);
            this.txtDDdfine.TabIndex = 6;
            // 
            // rbtnDDefine
            // 
            this.rbtnDDefine.AutoSize = true;
            this.rbtnDDefine.Location = new System.Drawing.Point(6, 63);
            this.rbtnDDefine.Name = "rbtnDDefine";
            this.rbtnDDefine.Size = new System.Drawing.Size(83, 16);
            this.rbtnDDefine.TabIndex = 5;
            this.rbtnDDefine.Text = "自定义格式";
            this.rbtnDDefine.UseVisualStyleBackColor = true;
            this.rbtnDDefine.CheckedChanged += new System.EventHandler(this.rbtnDDefine_CheckedChanged);
            // 
            // rbtnDDefault
            // 
            this.rbtnDDefault.AutoSize = true;
            this.rbtnDDefault.Location = new System.Drawing.Point(6, 31);
            this.rbtnDDefault.Name = "rbtnDDefault";
            this.rbtnDDefault.Size = new System.Drawing.Size(71, 16);
            this.rbtnDDefault.TabIndex = 4;
            this.rbtnDDefault.Text = "默认格式";
            this.rbtnDDefault.UseVisualStyleBackColor = true;
            this.rbtnDDefault.CheckedChanged += new System.EventHandler(this.rbtnDDefault_CheckedChanged);
            // 
            // TabPage2
            // 
            this.TabPage2.Controls.Add(this.GroupBox3);
            this.TabPage2.Location = new System.Drawing.Point(4, 22);
            this.TabPage2.Name = "TabPage2";
            this.TabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage2.Size = new System.Drawing.Size(488, 563);
            this.TabPage2.TabIndex = 1;
            this.TabPage2.Text = "TabPage2";
            this.TabPage2.UseVisualStyleBackColor = true;
            // 
            // GroupBox3
            // 
            this.GroupBox3.Controls.Add(this.TextBox6);
            this.GroupBox3.Controls.Add(this.grpAttachment);
            this.GroupBox3.Controls.Add(this.btntest);
            this.GroupBox3.Controls.Add(this.grpTopic);
            this.GroupBox3.Controls.Add(this.grpReceive);
            this.GroupBox3.Controls.Add(this.lblREnter);
            this.GroupBox3.Controls.Add(this.txtReWrite);
            this.GroupBox3.Controls.Add(this.btnok);
            this.GroupBox3.Controls.Add(this.lblPassword);
            this.GroupBox3.Controls.Add(this.lblSendEmail);
            this.GroupBox3.Controls.Add(this.Label1);
            this.GroupBox3.Controls.Add(this.txtPassword);
            this.GroupBox3.Controls.Add(this.txtEmail);
            this.GroupBox3.Controls.Add(this.txtSmtp);
            this.GroupBox3.Location = new System.Drawing.Point(6, 6);
            this.GroupBox3.Name = "GroupBox3";
            this.GroupBox3.Size = new System.Drawing.Size(459, 552);
            this.GroupBox3.TabIndex = 66;
            this.GroupBox3.TabStop = false;
            // 
            // TextBox6
            // 
            this.TextBox6.Location = new System.Drawing.Point(249, 20);
            this.TextBox6.Multiline = true;
            this.TextBox6.Name = "TextBox6";
            this.TextBox6.ReadOnly = true;
            this.TextBox6.Size = new System.Drawing.Size(204, 39);
            this.TextBox6.TabIndex = 85;
            // 
            // grpAttachment
            // 
            this.grpAttachment.Controls.Add(this.clstAttachment);
            this.grpAttachment.Location = new System.Drawing.Point(6, 273);
            this.grpAttachment.Name = "grpAttachment";
            this.grpAttachment.Size = new System.Drawing.Size(447, 47);
            this.grpAttachment.TabIndex = 72;
            this.grpAttachment.TabStop = false;
            // 
            // clstAttachment
            // 
            this.clstAttachment.CheckOnClick = true;
            this.clstAttachment.ColumnWidth = 100;
            this.clstAttachment.FormattingEnabled = true;
            this.clstAttachment.Items.AddRange(new object[] {
            "WORD",
            "EXCEL",
            "PDF",
            "TEXT"});
            this.clstAttachment.Location = new System.Drawing.Point(12, 20);
            this.clstAttachment.MultiColumn = true;
            this.clstAttachment.Name = "clstAttachment";
            this.clstAttachment.Size = new System.Drawing.Size(409, 20);
            this.clstAttachment.TabIndex = 82;
            // 
            // btntest
            // 
            this.btntest.Location = new System.Drawing.Point(233, 497);
            this.btntest.Name = "btntest";
            this.btntest.Size = new System.Drawing.Size(101, 38);
            this.btntest.TabIndex = 78;
            this.btntest.Text = "Test";
            this.btntest.UseVisualStyleBackColor = true;
            this.btntest.Click += new System.EventHandler(this.btntest_Click);
            // 
            // grpTopic
            // 
            this.grpTopic.Controls.Add(this.Label5);
            this.grpTopic.Controls.Add(this.Label2);
            this.grpTopic.Controls.Add(this.txtTopic);
            this.grpTopic.Controls.Add(this.clstTopic);
            this.grpTopic.Location = new System.Drawing.Point(6, 186);
            this.grpTopic.Name = "grpTopic";
            this.grpTopic.Size = new System.Drawing.Size(447, 81);
            this.grpTopic.TabIndex = 69;
            this.grpTopic.TabStop = false;
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.Location = new System.Drawing.Point(6, 57);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(41, 12);
            this.Label5.TabIndex = 77;
            this.Label5.Text = "select";
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(6, 23);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(35, 12);
            this.Label2.TabIndex = 76;
            this.Label2.Text = "write";
            // 
            // txtTopic
            // 
            this.txtTopic.Location = new System.Drawing.Point(94, 20);
            this.txtTopic.MaxLength = 100;
            this.txtTopic.Name = "txtTopic";
            this.txtTopic.Size = new System.Drawing.Size(292, 21);
            this.txtTopic.TabIndex = 70;
            this.txtTopic.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTopic_KeyPress);
            // 
            // clstTopic
            // 
            this.clstTopic.CheckOnClick = true;
            this.clstTopic.ColumnWidth = 130;
            this.clstTopic.FormattingEnabled = true;
            this.clstTopic.Location = new System.Drawing.Point(94, 55);
            this.clstTopic.MultiColumn = true;
            this.clstTopic.Name = "clstTopic";
            this.clstTopic.Size = new System.Drawing.Size(292, 20);
            this.clstTopic.TabIndex = 71;
            // 
            // grpReceive
            // 
            this.grpReceive.Controls.Add(this.clstReceive);
            this.grpReceive.Controls.Add(this.btnDelete);
            this.grpReceive.Controls.Add(this.btnAdd);
            this.grpReceive.Location = new System.Drawing.Point(6, 326);
            this.grpReceive.Name = "grpReceive";
            this.grpReceive.Size = new System.Drawing.Size(447, 165);
            this.grpReceive.TabIndex = 73;
            this.grpReceive.TabStop = false;
            this.grpReceive.Text = "GroupBox1";
            // 
            // clstReceive
            // 
            this.clstReceive.CheckOnClick = true;
            this.clstReceive.FormattingEnabled = true;
            this.clstReceive.Location = new System.Drawing.Point(6, 20);
            this.clstReceive.Name = "clstReceive";
            this.clstReceive.Size = new System.Drawing.Size(307, 132);
            this.clstReceive.TabIndex = 4;
            this.clstReceive.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clstReceive_ItemCheck);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(346, 100);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 38);
            this.btnDelete.TabIndex = 76;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(346, 31);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 36);
            this.btnAdd.TabIndex = 74;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lblREnter
            // 
            this.lblREnter.AutoSize = true;
            this.lblREnter.Location = new System.Drawing.Point(10, 153);
            this.lblREnter.Name = "lblREnter";
            this.lblREnter.Size = new System.Drawing.Size(47, 12);
            this.lblREnter.TabIndex = 73;
            this.lblREnter.Text = "rewrite";
            // 
            // txtReWrite
            // 
            this.txtReWrite.Location = new System.Drawing.Point(108, 150);
            this.txtReWrite.Name = "txtReWrite";
            this.txtReWrite.PasswordChar = '*';
            this.txtReWrite.Size = new System.Drawing.Size(135, 21);
            this.txtReWrite.TabIndex = 68;
            // 
            // btnok
            // 
            this.btnok.Location = new System.Drawing.Point(84, 497);
            this.btnok.Name = "btnok";
            this.btnok.Size = new System.Drawing.Size(102, 38);
            this.btnok.TabIndex = 77;
            this.btnok.Text = "Save";
            this.btnok.UseVisualStyleBackColor = true;
            this.btnok.Click += new System.EventHandler(this.btnok_Click);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(10, 117);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 12);
            this.lblPassword.TabIndex = 71;
            this.lblPassword.Text = "Password";
            // 
            // lblSendEmail
            // 
            this.lblSendEmail.AutoSize = true;
            this.lblSendEmail.Location = new System.Drawing.Point(10, 80);
            this.lblSendEmail.Name = "lblSendEmail";
            this.lblSendEmail.Size = new System.Drawing.Size(41, 12);
            this.lblSendEmail.TabIndex = 70;
            this.lblSendEmail.Text = "SEmail";
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(10, 33);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(29, 12);
            this.Label1.TabIndex = 69;
            this.Label1.Text = "SMTP";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(108, 114);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(135, 21);
            this.txtPassword.TabIndex = 67;
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(108, 77);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(135, 21);
            this.txtEmail.TabIndex = 66;
            // 
            // txtSmtp
            // 
            this.txtSmtp.Location = new System.Drawing.Point(108, 30);
            this.txtSmtp.Name = "txtSmtp";
            this.txtSmtp.Size = new System.Drawing.Size(132, 21);
            this.txtSmtp.TabIndex = 65;
            // 
            // frmEmailSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(509, 596);
            this.Controls.Add(this.TabControl1);
            this.Name = "frmEmailSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmEmailSet";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmEmailSet_FormClosed);
            this.Load += new System.EventHandler(this.frmEmailSet_Load);
            this.TabControl1.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.TabPage1.PerformLayout();
            this.GroupBox4.ResumeLayout(false);
            this.grpTime.ResumeLayout(false);
            this.grpTime.PerformLayout();
            this.grpDate.ResumeLayout(false);
            this.grpDate.PerformLayout();
            this.TabPage2.ResumeLayout(false);
            this.GroupBox3.ResumeLayout(false);
            this.GroupBox3.PerformLayout();
            this.grpAttachment.ResumeLayout(false);
            this.grpTopic.ResumeLayout(false);
            this.grpTopic.PerformLayout();
            this.grpReceive.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        internal System.Windows.Forms.TabControl TabControl1;
        internal System.Windows.Forms.TabPage TabPage1;
        internal System.Windows.Forms.GroupBox GroupBox4;
        internal System.Windows.Forms.GroupBox grpTime;
        internal System.Windows.Forms.Label Label7;
        internal System.Windows.Forms.TextBox txtTDefine;
        internal System.Windows.Forms.RadioButton rbtnTDefine;
        internal System.Windows.Forms.RadioButton rbtnTDefault;
        internal System.Windows.Forms.GroupBox grpDate;
        internal System.Windows.Forms.Label Label6;
        internal System.Windows.Forms.TextBox txtDDdfine;
        internal System.Windows.Forms.RadioButton rbtnDDefine;
        internal System.Windows.Forms.RadioButton rbtnDDefault;
        internal System.Windows.Forms.TabPage TabPage2;
        internal System.Windows.Forms.GroupBox GroupBox3;
        internal System.Windows.Forms.TextBox TextBox6;
        internal System.Windows.Forms.GroupBox grpAttachment;
        internal System.Windows.Forms.CheckedListBox clstAttachment;
        internal System.Windows.Forms.Button btntest;
        internal System.Windows.Forms.GroupBox grpTopic;
        internal System.Windows.Forms.Label Label5;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.TextBox txtTopic;
        internal System.Windows.Forms.CheckedListBox clstTopic;
        internal System.Windows.Forms.GroupBox grpReceive;
        internal System.Windows.Forms.CheckedListBox clstReceive;
        internal System.Windows.Forms.Button btnDelete;
        internal System.Windows.Forms.Button btnAdd;
        internal System.Windows.Forms.Label lblREnter;
        internal System.Windows.Forms.TextBox txtReWrite;
        internal System.Windows.Forms.Button btnok;
        internal System.Windows.Forms.Label lblPassword;
        internal System.Windows.Forms.Label lblSendEmail;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.TextBox txtPassword;
        internal System.Windows.Forms.TextBox txtEmail;
        internal System.Windows.Forms.TextBox txtSmtp;
        private System.Windows.Forms.Button btnSave;
        internal System.Windows.Forms.CheckBox chkClock;
        internal System.Windows.Forms.CheckBox chkUpload;
    }
}
