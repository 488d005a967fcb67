namespace mPCIe_DIO_24s
{
    partial class Main_Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main_Form));
            this.gbHardwareDetail = new System.Windows.Forms.GroupBox();
            this.lbDeviceInfo = new System.Windows.Forms.Label();
            this.gbPortA = new System.Windows.Forms.GroupBox();
            this.cbDirPortA = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.fLytPanPortA = new System.Windows.Forms.FlowLayoutPanel();
            this.gbPortB = new System.Windows.Forms.GroupBox();
            this.cbDirPortB = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.fLytPanPortB = new System.Windows.Forms.FlowLayoutPanel();
            this.gbPortCL = new System.Windows.Forms.GroupBox();
            this.cbDirPortCL = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.fLytPanPortCL = new System.Windows.Forms.FlowLayoutPanel();
            this.gbPortCH = new System.Windows.Forms.GroupBox();
            this.cbDirPortCH = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.fLytPanPortCH = new System.Windows.Forms.FlowLayoutPanel();
            this.btAOPRun = new System.Windows.Forms.Button();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusStripLable = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStripDeviceLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.chkbxEnableAutomode = new System.Windows.Forms.CheckBox();
            this.btClearCounter = new System.Windows.Forms.Button();
            this.tbLog = new System.Windows.Forms.TextBox();
            this.btClearLog = new System.Windows.Forms.Button();
            this.gbLog = new System.Windows.Forms.GroupBox();
            this.btTestButton = new System.Windows.Forms.Button();
            this.PeriodicTimer = new System.Windows.Forms.Timer(this.components);
            this.btDriverLog = new System.Windows.Forms.Button();
            this.gbHardwareDetail.SuspendLayout();
            this.gbPortA.SuspendLayout();
            this.gbPortB.SuspendLayout();
            this.gbPortCL.SuspendLayout();
            this.gbPortCH.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.gbLog.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbHardwareDetail
            // 
            this.gbHardwareDetail.Controls.Add(this.lbDeviceInfo);
            this.gbHardwareDetail.Location = new System.Drawing.Point(6, 5);
            this.gbHardwareDetail.Name = "gbHardwareDetail";
            this.gbHardwareDetail.Size = new System.Drawing.Size(982, 40);
            this.gbHardwareDetail.TabIndex = 0;
            this.gbHardwareDetail.TabStop = false;
            this.gbHardwareDetail.Text = "Hardware Details";
            // 
            // lbDeviceInfo
            // 
            this.lbDeviceInfo.AutoSize = true;
            this.lbDeviceInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDeviceInfo.Location = new System.Drawing.Point(10, 19);
            this.lbDeviceInfo.Name = "lbDeviceInfo";
            this.lbDeviceInfo.Size = new System.Drawing.Size(0, 13);
            this.lbDeviceInfo.TabIndex = 0;
            // 
            // gbPortA
            // 
            this.gbPortA.Controls.Add(this.cbDirPortA);
            this.gbPortA.Controls.Add(this.label1);
            this.gbPortA.Controls.Add(this.fLytPanPortA);
            this.gbPortA.Location = new System.Drawing.Point(6, 51);
            this.gbPortA.Name = "gbPortA";
            this.gbPortA.Size = new System.Drawing.Size(333, 343);
            this.gbPortA.TabIndex = 1;
            this.gbPortA.TabStop = false;
            this.gbPortA.Text = "Port-A";
            // 
            // cbDirPortA
            // 
            this.cbDirPortA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDirPortA.FormattingEnabled = true;
            this.cbDirPortA.Location = new System.Drawing.Point(96, 12);
            this.cbDirPortA.Name = "cbDirPortA";
            this.cbDirPortA.Size = new System.Drawing.Size(95, 21);
            this.cbDirPortA.TabIndex = 2;
            this.cbDirPortA.SelectedIndexChanged += new System.EventHandler(this.cbDirPortA_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(44, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Direction";
            // 
            // fLytPanPortA
            // 
            this.fLytPanPortA.Location = new System.Drawing.Point(8, 35);
            this.fLytPanPortA.Name = "fLytPanPortA";
            this.fLytPanPortA.Size = new System.Drawing.Size(321, 302);
            this.fLytPanPortA.TabIndex = 0;
            // 
            // gbPortB
            // 
            this.gbPortB.Controls.Add(this.cbDirPortB);
            this.gbPortB.Controls.Add(this.label2);
            this.gbPortB.Controls.Add(this.fLytPanPortB);
            this.gbPortB.Location = new System.Drawing.Point(344, 51);
            this.gbPortB.Name = "gbPortB";
            this.gbPortB.Size = new System.Drawing.Size(332, 343);
            this.gbPortB.TabIndex = 2;
            this.gbPortB.TabStop = false;
            this.gbPortB.Text = "Port-B";
            // 
            // cbDirPortB
            // 
            this.cbDirPortB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDirPortB.FormattingEnabled = true;
            this.cbDirPortB.Location = new System.Drawing.Point(96, 12);
            this.cbDirPortB.Name = "cbDirPortB";
            this.cbDirPortB.Size = new System.Drawing.Size(95, 21);
            this.cbDirPortB.TabIndex = 4;
            this.cbDirPortB.SelectedIndexChanged += new System.EventHandler(this.cbDirPortB_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(44, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Direction";
            // 
            // fLytPanPortB
            // 
            this.fLytPanPortB.Location = new System.Drawing.Point(8, 35);
            this.fLytPanPortB.Name = "fLytPanPortB";
            this.fLytPanPortB.Size = new System.Drawing.Size(321, 302);
            this.fLytPanPortB.TabIndex = 1;
            // 
            // gbPortCL
            // 
            this.gbPortCL.Controls.Add(this.cbDirPortCL);
            this.gbPortCL.Controls.Add(this.label3);
            this.gbPortCL.Controls.Add(this.fLytPanPortCL);
            this.gbPortCL.Location = new System.Drawing.Point(6, 395);
            this.gbPortCL.Name = "gbPortCL";
            this.gbPortCL.Size = new System.Drawing.Size(333, 194);
            this.gbPortCL.TabIndex = 3;
            this.gbPortCL.TabStop = false;
            this.gbPortCL.Text = "Port-CL";
            // 
            // cbDirPortCL
            // 
            this.cbDirPortCL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDirPortCL.FormattingEnabled = true;
            this.cbDirPortCL.Location = new System.Drawing.Point(96, 14);
            this.cbDirPortCL.Name = "cbDirPortCL";
            this.cbDirPortCL.Size = new System.Drawing.Size(95, 21);
            this.cbDirPortCL.TabIndex = 6;
            this.cbDirPortCL.SelectedIndexChanged += new System.EventHandler(this.cbDirPortCL_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(44, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(49, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Direction";
            // 
            // fLytPanPortCL
            // 
            this.fLytPanPortCL.Location = new System.Drawing.Point(10, 38);
            this.fLytPanPortCL.Name = "fLytPanPortCL";
            this.fLytPanPortCL.Size = new System.Drawing.Size(321, 150);
            this.fLytPanPortCL.TabIndex = 2;
            // 
            // gbPortCH
            // 
            this.gbPortCH.Controls.Add(this.cbDirPortCH);
            this.gbPortCH.Controls.Add(this.label4);
            this.gbPortCH.Controls.Add(this.fLytPanPortCH);
            this.gbPortCH.Location = new System.Drawing.Point(344, 395);
            this.gbPortCH.Name = "gbPortCH";
            this.gbPortCH.Size = new System.Drawing.Size(332, 194);
            this.gbPortCH.TabIndex = 4;
            this.gbPortCH.TabStop = false;
            this.gbPortCH.Text = "Port-CH";
            // 
            // cbDirPortCH
            // 
            this.cbDirPortCH.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDirPortCH.FormattingEnabled = true;
            this.cbDirPortCH.Location = new System.Drawing.Point(96, 15);
            this.cbDirPortCH.Name = "cbDirPortCH";
            this.cbDirPortCH.Size = new System.Drawing.Size(95, 21);
            this.cbDirPortCH.TabIndex = 8;
            this.cbDirPortCH.SelectedIndexChanged += new System.EventHandler(this.cbDirPortCH_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(44, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(49, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Direction";
            // 
            // fLytPanPortCH
            // 
            this.fLytPanPortCH.Location = new System.Drawing.Point(8, 38);
            this.fLytPanPortCH.Name = "fLytPanPortCH";
            this.fLytPanPortCH.Size = new System.Drawing.Size(321, 150);
            this.fLytPanPortCH.TabIndex = 3;
            // 
            // btAOPRun
            // 
            this.btAOPRun.Enabled = false;
            this.btAOPRun.Location = new System.Drawing.Point(424, 593);
            this.btAOPRun.Name = "btAOPRun";
            this.btAOPRun.Size = new System.Drawing.Size(95, 30);
            this.btAOPRun.TabIndex = 6;
            this.btAOPRun.Text = "Run";
            this.btAOPRun.UseVisualStyleBackColor = true;
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusStripLable,
            this.statusStripDeviceLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 631);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(994, 22);
            this.statusStrip.TabIndex = 7;
            this.statusStrip.Text = "statusStrip1";
            // 
            // statusStripLable
            // 
            this.statusStripLable.Name = "statusStripLable";
            this.statusStripLable.Size = new System.Drawing.Size(0, 17);
            // 
            // statusStripDeviceLabel
            // 
            this.statusStripDeviceLabel.Name = "statusStripDeviceLabel";
            this.statusStripDeviceLabel.Size = new System.Drawing.Size(118, 17);
            this.statusStripDeviceLabel.Text = "toolStripStatusLabel1";
            // 
            // chkbxEnableAutomode
            // 
            this.chkbxEnableAutomode.AutoSize = true;
            this.chkbxEnableAutomode.Location = new System.Drawing.Point(525, 601);
            this.chkbxEnableAutomode.Name = "chkbxEnableAutomode";
            this.chkbxEnableAutomode.Size = new System.Drawing.Size(141, 17);
            this.chkbxEnableAutomode.TabIndex = 8;
            this.chkbxEnableAutomode.Text = "Enable Automode (AOP)";
            this.chkbxEnableAutomode.UseVisualStyleBackColor = true;
            this.chkbxEnableAutomode.CheckedChanged += new System.EventHandler(this.chkbxEnableAutomode_CheckedChanged);
            // 
            // btClearCounter
            // 
            this.btClearCounter.Location = new System.Drawing.Point(6, 593);
            this.btClearCounter.Name = "btClearCounter";
            this.btClearCounter.Size = new System.Drawing.Size(95, 30);
            this.btClearCounter.TabIndex = 9;
            this.btClearCounter.Text = "Clear Counters";
            this.btClearCounter.UseVisualStyleBackColor = true;
            this.btClearCounter.Click += new System.EventHandler(this.btClearCounter_Click);
            // 
            // tbLog
            // 
            this.tbLog.Location = new System.Drawing.Point(8, 15);
            this.tbLog.Multiline = true;
            this.tbLog.Name = "tbLog";
            this.tbLog.ReadOnly = true;
            this.tbLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbLog.Size = new System.Drawing.Size(298, 528);
            this.tbLog.TabIndex = 0;
            // 
            // btClearLog
            // 
            this.btClearLog.Location = new System.Drawing.Point(239, 547);
            this.btClearLog.Name = "btClearLog";
            this.btClearLog.Size = new System.Drawing.Size(67, 25);
            this.btClearLog.TabIndex = 1;
            this.btClearLog.Text = "Clear Log";
            this.btClearLog.UseVisualStyleBackColor = true;
            this.btClearLog.Click += new System.EventHandler(this.btClearLog_Click);
            // 
            // gbLog
            // 
            this.gbLog.Controls.Add(this.btTestButton);
            this.gbLog.Controls.Add(this.btClearLog);
            this.gbLog.Controls.Add(this.tbLog);
            this.gbLog.Location = new System.Drawing.Point(680, 51);
            this.gbLog.Name = "gbLog";
            this.gbLog.Size = new System.Drawing.Size(308, 577);
            this.gbLog.TabIndex = 5;
            this.gbLog.TabStop = false;
            this.gbLog.Text = "Log";
            // 
            // btTestButton
            // 
            this.btTestButton.Location = new System.Drawing.Point(8, 547);
            this.btTestButton.Name = "btTestButton";
            this.btTestButton.Size = new System.Drawing.Size(103, 25);
            this.btTestButton.TabIndex = 2;
            this.btTestButton.Text = "Read/Write Tool";
            this.btTestButton.UseVisualStyleBackColor = true;
            this.btTestButton.Click += new System.EventHandler(this.btTestButton_Click);
            // 
            // PeriodicTimer
            // 
            this.PeriodicTimer.Interval = 1000;
            this.PeriodicTimer.Tick += new System.EventHandler(this.PeriodicTimer_Tick);
            // 
            // btDriverLog
            // 
            this.btDriverLog.Location = new System.Drawing.Point(215, 597);
            this.btDriverLog.Name = "btDriverLog";
            this.btDriverLog.Size = new System.Drawing.Size(75, 23);
            this.btDriverLog.TabIndex = 10;
            this.btDriverLog.Text = "button1";
            this.btDriverLog.UseVisualStyleBackColor = true;
            this.btDriverLog.Click += new System.EventHandler(this.btDriverLog_Click);
            // 
            // Main_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(994, 653);
            this.Controls.Add(this.btDriverLog);
            this.Controls.Add(this.btClearCounter);
            this.Controls.Add(this.chkbxEnableAutomode);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.btAOPRun);
            this.Controls.Add(this.gbLog);
            this.Controls.Add(this.gbPortCH);
            this.Controls.Add(this.gbPortCL);
            this.Controls.Add(this.gbPortB);
            this.Controls.Add(this.gbPortA);
            this.Controls.Add(this.gbHardwareDetail);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Main_Form";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CALDAVEL I/O mPCIe-DIO-24s";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.gbHardwareDetail.ResumeLayout(false);
            this.gbHardwareDetail.PerformLayout();
            this.gbPortA.ResumeLayout(false);
            this.gbPortA.PerformLayout();
            this.gbPortB.ResumeLayout(false);
            this.gbPortB.PerformLayout();
            this.gbPortCL.ResumeLayout(false);
            this.gbPortCL.PerformLayout();
            this.gbPortCH.ResumeLayout(false);
            this.gbPortCH.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.gbLog.ResumeLayout(false);
            this.gbLog.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Class Members
        #region Private Member

        #region Controls
        private System.Windows.Forms.GroupBox gbHardwareDetail;
        private System.Windows.Forms.GroupBox gbPortA;
        private System.Windows.Forms.GroupBox gbPortB;
        private System.Windows.Forms.GroupBox gbPortCL;
        private System.Windows.Forms.GroupBox gbPortCH;
        private System.Windows.Forms.FlowLayoutPanel fLytPanPortA;
        private System.Windows.Forms.FlowLayoutPanel fLytPanPortB;
        private System.Windows.Forms.FlowLayoutPanel fLytPanPortCL;
        private System.Windows.Forms.FlowLayoutPanel fLytPanPortCH;
        private System.Windows.Forms.ComboBox cbDirPortA;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbDirPortB;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbDirPortCL;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbDirPortCH;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btAOPRun;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.CheckBox chkbxEnableAutomode;
        private System.Windows.Forms.Button btClearCounter;
        private System.Windows.Forms.TextBox tbLog;
        private System.Windows.Forms.Button btClearLog;
        private System.Windows.Forms.GroupBox gbLog;
        private System.Windows.Forms.Timer PeriodicTimer;
        private System.Windows.Forms.Label lbDeviceInfo;
        private System.Windows.Forms.ToolStripStatusLabel statusStripLable;
        private System.Windows.Forms.ToolStripStatusLabel statusStripDeviceLabel;
        private System.Windows.Forms.Button btTestButton;
        private System.Windows.Forms.Button btDriverLog;

        #endregion Controls
        #endregion Private Member
        #endregion Class Members
    }
}
