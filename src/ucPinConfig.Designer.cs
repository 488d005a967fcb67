namespace mPCIe_DIO_24s
{
    partial class ucPinConfig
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbPinName = new System.Windows.Forms.Label();
            this.cbAltFun = new System.Windows.Forms.ComboBox();
            this.fLytPanAltFun = new System.Windows.Forms.FlowLayoutPanel();
            this.panMotOp = new System.Windows.Forms.Panel();
            this.btMotorOpStart = new System.Windows.Forms.Button();
            this.tbMotOpStatus = new System.Windows.Forms.TextBox();
            this.panGenInput = new System.Windows.Forms.Panel();
            this.chBxDebounce = new System.Windows.Forms.CheckBox();
            this.tbData = new System.Windows.Forms.TextBox();
            this.panFreqMeasure = new System.Windows.Forms.Panel();
            this.tbFreq = new System.Windows.Forms.TextBox();
            this.panResetOnEvent = new System.Windows.Forms.Panel();
            this.cbResetOnEvent = new System.Windows.Forms.CheckBox();
            this.panPWMeasure = new System.Windows.Forms.Panel();
            this.tbPWLow = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbPWHigh = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panGenOutput = new System.Windows.Forms.Panel();
            this.rbHigh = new System.Windows.Forms.RadioButton();
            this.rbLow = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.fLytPanAltFun.SuspendLayout();
            this.panMotOp.SuspendLayout();
            this.panGenInput.SuspendLayout();
            this.panFreqMeasure.SuspendLayout();
            this.panResetOnEvent.SuspendLayout();
            this.panPWMeasure.SuspendLayout();
            this.panGenOutput.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbPinName
            // 
            this.lbPinName.AutoSize = true;
            this.lbPinName.Location = new System.Drawing.Point(0, 6);
            this.lbPinName.Name = "lbPinName";
            this.lbPinName.Size = new System.Drawing.Size(33, 13);
            this.lbPinName.TabIndex = 0;
            this.lbPinName.Text = "PA[0]";
            // 
            // cbAltFun
            // 
            this.cbAltFun.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAltFun.FormattingEnabled = true;
            this.cbAltFun.Location = new System.Drawing.Point(33, 3);
            this.cbAltFun.Name = "cbAltFun";
            this.cbAltFun.Size = new System.Drawing.Size(148, 21);
            this.cbAltFun.TabIndex = 1;
            this.cbAltFun.SelectedIndexChanged += new System.EventHandler(this.cbAltFun_SelectedIndexChanged);
            this.cbAltFun.Click += new System.EventHandler(this.cbAltFun_Click);
            // 
            // fLytPanAltFun
            // 
            this.fLytPanAltFun.Controls.Add(this.panMotOp);
            this.fLytPanAltFun.Controls.Add(this.panGenInput);
            this.fLytPanAltFun.Controls.Add(this.panFreqMeasure);
            this.fLytPanAltFun.Controls.Add(this.panResetOnEvent);
            this.fLytPanAltFun.Controls.Add(this.panPWMeasure);
            this.fLytPanAltFun.Controls.Add(this.panGenOutput);
            this.fLytPanAltFun.Location = new System.Drawing.Point(182, 1);
            this.fLytPanAltFun.Name = "fLytPanAltFun";
            this.fLytPanAltFun.Size = new System.Drawing.Size(149, 30);
            this.fLytPanAltFun.TabIndex = 2;
            // 
            // panMotOp
            // 
            this.panMotOp.Controls.Add(this.btMotorOpStart);
            this.panMotOp.Controls.Add(this.tbMotOpStatus);
            this.panMotOp.Location = new System.Drawing.Point(3, 3);
            this.panMotOp.Name = "panMotOp";
            this.panMotOp.Size = new System.Drawing.Size(143, 25);
            this.panMotOp.TabIndex = 14;
            // 
            // btMotorOpStart
            // 
            this.btMotorOpStart.Location = new System.Drawing.Point(78, 1);
            this.btMotorOpStart.Name = "btMotorOpStart";
            this.btMotorOpStart.Size = new System.Drawing.Size(56, 21);
            this.btMotorOpStart.TabIndex = 5;
            this.btMotorOpStart.Text = "Start";
            this.btMotorOpStart.UseVisualStyleBackColor = true;
            this.btMotorOpStart.Click += new System.EventHandler(this.btMotorOpStart_Click);
            // 
            // tbMotOpStatus
            // 
            this.tbMotOpStatus.Location = new System.Drawing.Point(4, 1);
            this.tbMotOpStatus.Name = "tbMotOpStatus";
            this.tbMotOpStatus.ReadOnly = true;
            this.tbMotOpStatus.Size = new System.Drawing.Size(70, 20);
            this.tbMotOpStatus.TabIndex = 3;
            this.tbMotOpStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // panGenInput
            // 
            this.panGenInput.Controls.Add(this.chBxDebounce);
            this.panGenInput.Controls.Add(this.tbData);
            this.panGenInput.Location = new System.Drawing.Point(3, 34);
            this.panGenInput.Name = "panGenInput";
            this.panGenInput.Size = new System.Drawing.Size(135, 25);
            this.panGenInput.TabIndex = 0;
            // 
            // chBxDebounce
            // 
            this.chBxDebounce.AutoSize = true;
            this.chBxDebounce.Location = new System.Drawing.Point(3, 5);
            this.chBxDebounce.Name = "chBxDebounce";
            this.chBxDebounce.Size = new System.Drawing.Size(76, 17);
            this.chBxDebounce.TabIndex = 4;
            this.chBxDebounce.Text = "Debounce";
            this.chBxDebounce.UseVisualStyleBackColor = true;
            this.chBxDebounce.CheckedChanged += new System.EventHandler(this.chBxDebounce_CheckedChanged);
            // 
            // tbData
            // 
            this.tbData.Location = new System.Drawing.Point(79, 3);
            this.tbData.Name = "tbData";
            this.tbData.ReadOnly = true;
            this.tbData.Size = new System.Drawing.Size(53, 20);
            this.tbData.TabIndex = 3;
            // 
            // panFreqMeasure
            // 
            this.panFreqMeasure.Controls.Add(this.tbFreq);
            this.panFreqMeasure.Location = new System.Drawing.Point(3, 65);
            this.panFreqMeasure.Name = "panFreqMeasure";
            this.panFreqMeasure.Size = new System.Drawing.Size(132, 25);
            this.panFreqMeasure.TabIndex = 16;
            // 
            // tbFreq
            // 
            this.tbFreq.Location = new System.Drawing.Point(4, 3);
            this.tbFreq.Name = "tbFreq";
            this.tbFreq.ReadOnly = true;
            this.tbFreq.Size = new System.Drawing.Size(124, 20);
            this.tbFreq.TabIndex = 3;
            this.tbFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // panResetOnEvent
            // 
            this.panResetOnEvent.Controls.Add(this.cbResetOnEvent);
            this.panResetOnEvent.Location = new System.Drawing.Point(3, 96);
            this.panResetOnEvent.Name = "panResetOnEvent";
            this.panResetOnEvent.Size = new System.Drawing.Size(143, 25);
            this.panResetOnEvent.TabIndex = 15;
            // 
            // cbResetOnEvent
            // 
            this.cbResetOnEvent.AutoSize = true;
            this.cbResetOnEvent.Location = new System.Drawing.Point(4, 4);
            this.cbResetOnEvent.Name = "cbResetOnEvent";
            this.cbResetOnEvent.Size = new System.Drawing.Size(100, 17);
            this.cbResetOnEvent.TabIndex = 0;
            this.cbResetOnEvent.Text = "Reset on Event";
            this.cbResetOnEvent.UseVisualStyleBackColor = true;
            this.cbResetOnEvent.CheckedChanged += new System.EventHandler(this.cbResetOnEvent_CheckedChanged);
            // 
            // panPWMeasure
            // 
            this.panPWMeasure.Controls.Add(this.tbPWLow);
            this.panPWMeasure.Controls.Add(this.label2);
            this.panPWMeasure.Controls.Add(this.tbPWHigh);
            this.panPWMeasure.Controls.Add(this.label1);
            this.panPWMeasure.Location = new System.Drawing.Point(3, 127);
            this.panPWMeasure.Name = "panPWMeasure";
            this.panPWMeasure.Size = new System.Drawing.Size(135, 25);
            this.panPWMeasure.TabIndex = 8;
            // 
            // tbPWLow
            // 
            this.tbPWLow.Location = new System.Drawing.Point(79, 3);
            this.tbPWLow.Name = "tbPWLow";
            this.tbPWLow.ReadOnly = true;
            this.tbPWLow.Size = new System.Drawing.Size(54, 20);
            this.tbPWLow.TabIndex = 12;
            this.tbPWLow.Text = "--";
            this.tbPWLow.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(67, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(13, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "L";
            // 
            // tbPWHigh
            // 
            this.tbPWHigh.Location = new System.Drawing.Point(13, 3);
            this.tbPWHigh.Name = "tbPWHigh";
            this.tbPWHigh.ReadOnly = true;
            this.tbPWHigh.Size = new System.Drawing.Size(54, 20);
            this.tbPWHigh.TabIndex = 10;
            this.tbPWHigh.Text = "--";
            this.tbPWHigh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(1, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(15, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "H";
            // 
            // panGenOutput
            // 
            this.panGenOutput.Controls.Add(this.rbHigh);
            this.panGenOutput.Controls.Add(this.rbLow);
            this.panGenOutput.Location = new System.Drawing.Point(3, 158);
            this.panGenOutput.Name = "panGenOutput";
            this.panGenOutput.Size = new System.Drawing.Size(135, 25);
            this.panGenOutput.TabIndex = 5;
            // 
            // rbHigh
            // 
            this.rbHigh.AutoSize = true;
            this.rbHigh.Location = new System.Drawing.Point(81, 4);
            this.rbHigh.Name = "rbHigh";
            this.rbHigh.Size = new System.Drawing.Size(47, 17);
            this.rbHigh.TabIndex = 7;
            this.rbHigh.Text = "High";
            this.rbHigh.UseVisualStyleBackColor = true;
            this.rbHigh.CheckedChanged += new System.EventHandler(this.rbHigh_CheckedChanged);
            // 
            // rbLow
            // 
            this.rbLow.AutoSize = true;
            this.rbLow.Checked = true;
            this.rbLow.Location = new System.Drawing.Point(12, 5);
            this.rbLow.Name = "rbLow";
            this.rbLow.Size = new System.Drawing.Size(45, 17);
            this.rbLow.TabIndex = 6;
            this.rbLow.TabStop = true;
            this.rbLow.Text = "Low";
            this.rbLow.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(82, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(15, 13);
            this.label3.TabIndex = 18;
            this.label3.Text = "%";
            // 
            // ucPinConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.fLytPanAltFun);
            this.Controls.Add(this.cbAltFun);
            this.Controls.Add(this.lbPinName);
            this.Name = "ucPinConfig";
            this.Size = new System.Drawing.Size(335, 32);
            this.fLytPanAltFun.ResumeLayout(false);
            this.panMotOp.ResumeLayout(false);
            this.panMotOp.PerformLayout();
            this.panGenInput.ResumeLayout(false);
            this.panGenInput.PerformLayout();
            this.panFreqMeasure.ResumeLayout(false);
            this.panFreqMeasure.PerformLayout();
            this.panResetOnEvent.ResumeLayout(false);
            this.panResetOnEvent.PerformLayout();
            this.panPWMeasure.ResumeLayout(false);
            this.panPWMeasure.PerformLayout();
            this.panGenOutput.ResumeLayout(false);
            this.panGenOutput.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbPinName;
        private System.Windows.Forms.ComboBox cbAltFun;
        private System.Windows.Forms.FlowLayoutPanel fLytPanAltFun;
        private System.Windows.Forms.Panel panGenInput;
        private System.Windows.Forms.TextBox tbData;
        private System.Windows.Forms.CheckBox chBxDebounce;
        private System.Windows.Forms.Panel panGenOutput;
        private System.Windows.Forms.RadioButton rbHigh;
        private System.Windows.Forms.RadioButton rbLow;
        private System.Windows.Forms.Panel panPWMeasure;
        private System.Windows.Forms.TextBox tbPWLow;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbPWHigh;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panMotOp;
        private System.Windows.Forms.Button btMotorOpStart;
        private System.Windows.Forms.TextBox tbMotOpStatus;
        private System.Windows.Forms.Panel panFreqMeasure;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panResetOnEvent;
        private System.Windows.Forms.CheckBox cbResetOnEvent;
        private System.Windows.Forms.TextBox tbFreq;
    }
}
