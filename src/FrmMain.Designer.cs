namespace CSHotkey
{
    partial class FrmMain
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 설정열기ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 단축키활성화ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 단축키비활성화ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 종료ToolStripMenuItem;
        private System.Windows.Forms.TextBox txtSearchTitle;
        private System.Windows.Forms.ComboBox cboHotkeyLeft1;
        private System.Windows.Forms.ComboBox cboHotkeyLeft2;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnStatus;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cboHotkeyRight2;
        private System.Windows.Forms.ComboBox cboHotkeyRight1;
        private System.Windows.Forms.CheckBox chkAutoStart;
        private System.Windows.Forms.CheckBox chkAutoMinimize;
        private System.Windows.Forms.CheckBox chkUseRegexp;
        private System.Windows.Forms.CheckBox chkRestoreNomalize;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ImageList imglstButton;
        private System.Windows.Forms.Button btnShowConfig;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.단축키활성화ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.단축키비활성화ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.설정열기ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.종료ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.txtSearchTitle = new System.Windows.Forms.TextBox();
            this.cboHotkeyLeft1 = new System.Windows.Forms.ComboBox();
            this.cboHotkeyLeft2 = new System.Windows.Forms.ComboBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cboHotkeyRight2 = new System.Windows.Forms.ComboBox();
            this.cboHotkeyRight1 = new System.Windows.Forms.ComboBox();
            this.chkAutoStart = new System.Windows.Forms.CheckBox();
            this.chkAutoMinimize = new System.Windows.Forms.CheckBox();
            this.chkUseRegexp = new System.Windows.Forms.CheckBox();
            this.chkRestoreNomalize = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.imglstButton = new System.Windows.Forms.ImageList(this.components);
            this.btnShowConfig = new System.Windows.Forms.Button();
            this.btnStatus = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.contextMenuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "notifyIcon1";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.단축키활성화ToolStripMenuItem,
            this.단축키비활성화ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.설정열기ToolStripMenuItem,
            this.종료ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(163, 98);
            // 
            // 단축키활성화ToolStripMenuItem
            // 
            this.단축키활성화ToolStripMenuItem.Image = global::CSHotkey.Properties.Resources.Play;
            this.단축키활성화ToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.단축키활성화ToolStripMenuItem.Name = "단축키활성화ToolStripMenuItem";
            this.단축키활성화ToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.단축키활성화ToolStripMenuItem.Text = "단축키 활성화";
            this.단축키활성화ToolStripMenuItem.Click += new System.EventHandler(this.단축키활성화ToolStripMenuItem_Click);
            // 
            // 단축키비활성화ToolStripMenuItem
            // 
            this.단축키비활성화ToolStripMenuItem.Image = global::CSHotkey.Properties.Resources.Pause;
            this.단축키비활성화ToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.단축키비활성화ToolStripMenuItem.Name = "단축키비활성화ToolStripMenuItem";
            this.단축키비활성화ToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.단축키비활성화ToolStripMenuItem.Text = "단축키 비활성화";
            this.단축키비활성화ToolStripMenuItem.Click += new System.EventHandler(this.단축키비활성화ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(159, 6);
            //
            // 설정열기ToolStripMenuItem
            // 
            this.설정열기ToolStripMenuItem.Image = global::CSHotkey.Properties.Resources._42;
            this.설정열기ToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.설정열기ToolStripMenuItem.Name = "설정열기ToolStripMenuItem";
            this.설정열기ToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.설정열기ToolStripMenuItem.Text = "설정 열기";
            this.설정열기ToolStripMenuItem.Click += new System.EventHandler(this.설정열기ToolStripMenuItem_Click);
            // 
            // 종료ToolStripMenuItem
            // 
            this.종료ToolStripMenuItem.Image = global::CSHotkey.Properties.Resources.Turn_off;
            this.종료ToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.종료ToolStripMenuItem.Name = "종료ToolStripMenuItem";
            this.종료ToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.종료ToolStripMenuItem.Text = "종료";
            this.종료ToolStripMenuItem.Click += new System.EventHandler(this.종료ToolStripMenuItem_Click);
            // 
            // txtSearchTitle
            // 
            this.txtSearchTitle.Location = new System.Drawing.Point(57, 20);
            this.txtSearchTitle.Margin = new System.Windows.Forms.Padding(2);
            this.txtSearchTitle.Name = "txtSearchTitle";
            this.txtSearchTitle.Size = new System.Drawing.Size(142, 21);
            this.txtSearchTitle.TabIndex = 1;
            this.txtSearchTitle.Text = "채팅";
            // 
            // cboHotkeyLeft1
            // 
            this.cboHotkeyLeft1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHotkeyLeft1.FormattingEnabled = true;
            this.cboHotkeyLeft1.Items.AddRange(new object[] {
            "Shift",
            "Ctrl",
            "Alt"});
            this.cboHotkeyLeft1.Location = new System.Drawing.Point(57, 50);
            this.cboHotkeyLeft1.Margin = new System.Windows.Forms.Padding(2);
            this.cboHotkeyLeft1.Name = "cboHotkeyLeft1";
            this.cboHotkeyLeft1.Size = new System.Drawing.Size(59, 20);
            this.cboHotkeyLeft1.TabIndex = 2;
            // 
            // cboHotkeyLeft2
            // 
            this.cboHotkeyLeft2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHotkeyLeft2.FormattingEnabled = true;
            this.cboHotkeyLeft2.Location = new System.Drawing.Point(119, 50);
            this.cboHotkeyLeft2.Margin = new System.Windows.Forms.Padding(2);
            this.cboHotkeyLeft2.Name = "cboHotkeyLeft2";
            this.cboHotkeyLeft2.Size = new System.Drawing.Size(136, 20);
            this.cboHotkeyLeft2.TabIndex = 3;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(14, 177);
            this.btnSave.Margin = new System.Windows.Forms.Padding(2);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(241, 33);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "저장";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 24);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 7;
            this.label2.Text = "창제목";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 55);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 8;
            this.label3.Text = "좌로";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(22, 84);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 13;
            this.label4.Text = "우로";
            // 
            // cboHotkeyRight2
            // 
            this.cboHotkeyRight2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHotkeyRight2.FormattingEnabled = true;
            this.cboHotkeyRight2.Location = new System.Drawing.Point(119, 79);
            this.cboHotkeyRight2.Margin = new System.Windows.Forms.Padding(2);
            this.cboHotkeyRight2.Name = "cboHotkeyRight2";
            this.cboHotkeyRight2.Size = new System.Drawing.Size(136, 20);
            this.cboHotkeyRight2.TabIndex = 12;
            // 
            // cboHotkeyRight1
            // 
            this.cboHotkeyRight1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHotkeyRight1.FormattingEnabled = true;
            this.cboHotkeyRight1.Items.AddRange(new object[] {
            "Shift",
            "Ctrl",
            "Alt"});
            this.cboHotkeyRight1.Location = new System.Drawing.Point(57, 79);
            this.cboHotkeyRight1.Margin = new System.Windows.Forms.Padding(2);
            this.cboHotkeyRight1.Name = "cboHotkeyRight1";
            this.cboHotkeyRight1.Size = new System.Drawing.Size(59, 20);
            this.cboHotkeyRight1.TabIndex = 11;
            // 
            // chkAutoStart
            // 
            this.chkAutoStart.AutoSize = true;
            this.chkAutoStart.Location = new System.Drawing.Point(57, 111);
            this.chkAutoStart.Margin = new System.Windows.Forms.Padding(2);
            this.chkAutoStart.Name = "chkAutoStart";
            this.chkAutoStart.Size = new System.Drawing.Size(152, 16);
            this.chkAutoStart.TabIndex = 16;
            this.chkAutoStart.Text = "윈도우 시작시 자동실행";
            this.chkAutoStart.UseVisualStyleBackColor = true;
            // 
            // chkAutoMinimize
            // 
            this.chkAutoMinimize.AutoSize = true;
            this.chkAutoMinimize.Location = new System.Drawing.Point(57, 132);
            this.chkAutoMinimize.Margin = new System.Windows.Forms.Padding(2);
            this.chkAutoMinimize.Name = "chkAutoMinimize";
            this.chkAutoMinimize.Size = new System.Drawing.Size(140, 16);
            this.chkAutoMinimize.TabIndex = 17;
            this.chkAutoMinimize.Text = "시작시 트레이로 이동";
            this.chkAutoMinimize.UseVisualStyleBackColor = true;
            // 
            // chkUseRegexp
            // 
            this.chkUseRegexp.AutoSize = true;
            this.chkUseRegexp.Location = new System.Drawing.Point(203, 23);
            this.chkUseRegexp.Margin = new System.Windows.Forms.Padding(2);
            this.chkUseRegexp.Name = "chkUseRegexp";
            this.chkUseRegexp.Size = new System.Drawing.Size(60, 16);
            this.chkUseRegexp.TabIndex = 19;
            this.chkUseRegexp.Text = "정규식";
            this.chkUseRegexp.UseVisualStyleBackColor = true;
            // 
            // chkRestoreNomalize
            // 
            this.chkRestoreNomalize.AutoSize = true;
            this.chkRestoreNomalize.Location = new System.Drawing.Point(57, 152);
            this.chkRestoreNomalize.Margin = new System.Windows.Forms.Padding(2);
            this.chkRestoreNomalize.Name = "chkRestoreNomalize";
            this.chkRestoreNomalize.Size = new System.Drawing.Size(144, 16);
            this.chkRestoreNomalize.TabIndex = 20;
            this.chkRestoreNomalize.Text = "최소화 창 복원후 이동";
            this.chkRestoreNomalize.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkRestoreNomalize);
            this.groupBox1.Controls.Add(this.txtSearchTitle);
            this.groupBox1.Controls.Add(this.cboHotkeyLeft1);
            this.groupBox1.Controls.Add(this.chkUseRegexp);
            this.groupBox1.Controls.Add(this.cboHotkeyLeft2);
            this.groupBox1.Controls.Add(this.btnSave);
            this.groupBox1.Controls.Add(this.chkAutoMinimize);
            this.groupBox1.Controls.Add(this.chkAutoStart);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cboHotkeyRight2);
            this.groupBox1.Controls.Add(this.cboHotkeyRight1);
            this.groupBox1.Location = new System.Drawing.Point(14, 152);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(275, 223);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            // 
            // imglstButton
            // 
            this.imglstButton.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglstButton.ImageStream")));
            this.imglstButton.TransparentColor = System.Drawing.Color.Transparent;
            this.imglstButton.Images.SetKeyName(0, "btnOff.gif");
            this.imglstButton.Images.SetKeyName(1, "btnOn.gif");
            // 
            // btnShowConfig
            // 
            this.btnShowConfig.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnShowConfig.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnShowConfig.FlatAppearance.BorderSize = 0;
            this.btnShowConfig.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnShowConfig.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnShowConfig.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnShowConfig.Image = ((System.Drawing.Image)(resources.GetObject("btnShowConfig.Image")));
            this.btnShowConfig.Location = new System.Drawing.Point(166, 77);
            this.btnShowConfig.Margin = new System.Windows.Forms.Padding(0);
            this.btnShowConfig.Name = "btnShowConfig";
            this.btnShowConfig.Size = new System.Drawing.Size(33, 33);
            this.btnShowConfig.TabIndex = 23;
            this.btnShowConfig.TabStop = false;
            this.btnShowConfig.UseVisualStyleBackColor = true;
            this.btnShowConfig.Click += new System.EventHandler(this.btnShowConfig_Click);
            // 
            // btnStatus
            // 
            this.btnStatus.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnStatus.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnStatus.FlatAppearance.BorderSize = 0;
            this.btnStatus.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnStatus.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnStatus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStatus.Image = ((System.Drawing.Image)(resources.GetObject("btnStatus.Image")));
            this.btnStatus.Location = new System.Drawing.Point(84, 77);
            this.btnStatus.Margin = new System.Windows.Forms.Padding(0);
            this.btnStatus.Name = "btnStatus";
            this.btnStatus.Size = new System.Drawing.Size(70, 33);
            this.btnStatus.TabIndex = 5;
            this.btnStatus.TabStop = false;
            this.btnStatus.UseVisualStyleBackColor = true;
            this.btnStatus.Click += new System.EventHandler(this.btnStatus_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(0, 122);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(300, 23);
            this.lblStatus.TabIndex = 24;
            this.lblStatus.Text = "label1";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::CSHotkey.Properties.Resources.coukey_title;
            this.pictureBox1.Location = new System.Drawing.Point(43, 9);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(210, 59);
            this.pictureBox1.TabIndex = 25;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.DoubleClick += new System.EventHandler(this.pictureBox1_DoubleClick);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(301, 381);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnShowConfig);
            this.Controls.Add(this.btnStatus);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "FrmMain";
            this.Text = "Coukey v0.0001";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            this.Resize += new System.EventHandler(this.FrmMain_Resize);
            this.contextMenuStrip1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
