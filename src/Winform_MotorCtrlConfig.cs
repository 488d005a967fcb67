using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace mPCIe_DIO_24s {
    /// <summary>
    /// Dialog for motor direction, base frequency with its unit, and offset count. The OK button
    /// only closes it, and no entered value is read back here.
    /// </summary>
    public class Winform_MotorCtrlConfig : System.Windows.Forms.Form {
        private System.ComponentModel.IContainer components;

        private Button btOk;
        private TextBox tbOffCnt;
        private Label label5;
        private ComboBox cbMotDir;
        private Label label3;
        private ComboBox cbFreqUnit;
        private TextBox tbBaseFreq;
        private Label label1;

        // Constructor - Initializes the Motor Control Configuration Form
        public Winform_MotorCtrlConfig() {
            InitializeComponent();
        }

        // Event handler for Form Load - populates the ComboBoxes with units and directions
        private void motor_ctrl_config_form_Load(object sender, EventArgs e) {
            // Array of frequency units
            string[] freqUnits = new string[] { "Hz", "KHz", "MHz" };

            // Array of motor directions
            string[] motorDirections = new string[] { "Forward", "Reverse" };

            // Populate the ComboBox with the units and directions
            cbFreqUnit.Items.AddRange(freqUnits);
            // Items are added at Load rather than in the designer, so the SelectedIndex defaults
            // below must come after AddRange. On an empty list, setting an index throws
            // ArgumentOutOfRangeException.
            cbMotDir.Items.AddRange(motorDirections);

            // Set default selections
            cbFreqUnit.SelectedIndex = 1;  // Default to KHz
            cbMotDir.SelectedIndex = 0;    // Default to Forward
        }

        // Event handler for OK button - closes the form
        private void btOk_Click(object sender, EventArgs e) {
            // Close the current form
            this.Close();
        }

        // Dispose method to clean up resources
        protected override void Dispose(bool disposing) {
            // components stays null unless the designer adds a component that needs disposal.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Designer-generated code to initialize the components
        private void InitializeComponent() {
            btOk = new Button();
            tbOffCnt = new TextBox();
            label5 = new Label();
            cbMotDir = new ComboBox();
            label3 = new Label();
            cbFreqUnit = new ComboBox();
            tbBaseFreq = new TextBox();
            label1 = new Label();
            SuspendLayout();

            // btOk - OK Button to close the form
            btOk.Location = new Point(108, 93);
            btOk.Name = "btOk";
            btOk.Size = new Size(62, 23);
            btOk.TabIndex = 20;
            btOk.Text = "OK";
            btOk.UseVisualStyleBackColor = true;
            btOk.Click += new EventHandler(btOk_Click);

            // tbOffCnt - TextBox for Offset Count
            tbOffCnt.Location = new Point(102, 63);
            tbOffCnt.Name = "tbOffCnt";
            tbOffCnt.Size = new Size(84, 20);
            tbOffCnt.TabIndex = 19;
            tbOffCnt.TextAlign = HorizontalAlignment.Right;

            // label5 - Label for Offset Count
            label5.AutoSize = true;
            label5.Location = new Point(30, 63);
            label5.Name = "label5";
            label5.Size = new Size(66, 13);
            label5.TabIndex = 18;
            label5.Text = "Offset Count";

            // cbMotDir - ComboBox for Motor Direction
            cbMotDir.DropDownStyle = ComboBoxStyle.DropDownList;
            cbMotDir.FormattingEnabled = true;
            cbMotDir.Location = new Point(102, 9);
            cbMotDir.Name = "cbMotDir";
            cbMotDir.Size = new Size(84, 21);
            cbMotDir.TabIndex = 16;

            // label3 - Label for Motor Direction
            label3.AutoSize = true;
            label3.Location = new Point(47, 9);
            label3.Name = "label3";
            label3.Size = new Size(49, 13);
            label3.TabIndex = 15;
            label3.Text = "Direction";

            // cbFreqUnit - ComboBox for Frequency Units
            cbFreqUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            cbFreqUnit.FormattingEnabled = true;
            cbFreqUnit.Location = new Point(192, 36);
            cbFreqUnit.Name = "cbFreqUnit";
            cbFreqUnit.Size = new Size(51, 21);
            cbFreqUnit.TabIndex = 13;

            // tbBaseFreq - TextBox for Base Frequency
            tbBaseFreq.Location = new Point(102, 37);
            tbBaseFreq.Name = "tbBaseFreq";
            tbBaseFreq.Size = new Size(84, 20);
            tbBaseFreq.TabIndex = 12;
            tbBaseFreq.TextAlign = HorizontalAlignment.Right;

            // label1 - Label for Base Frequency
            label1.AutoSize = true;
            label1.Location = new Point(12, 36);
            label1.Name = "label1";
            label1.Size = new Size(84, 13);
            label1.TabIndex = 11;
            label1.Text = "Base Frequency";

            // motor_ctrl_config_form - Main Form Layout and Properties
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(271, 123);
            Controls.Add(btOk);
            Controls.Add(tbOffCnt);
            Controls.Add(label5);
            Controls.Add(cbMotDir);
            Controls.Add(label3);
            Controls.Add(cbFreqUnit);
            Controls.Add(tbBaseFreq);
            Controls.Add(label1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "motor_ctrl_config_form";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Motor Control Configuration";
            Load += new EventHandler(motor_ctrl_config_form_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
