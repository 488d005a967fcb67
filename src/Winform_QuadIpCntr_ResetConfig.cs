/*
 * Dialog for choosing the quadrature counter reset trigger pin, PA2 to PA7, and the edge or pulse
 * that resets it. Load fills the pin list and rising edge starts checked, while OK only closes the
 * form without reading or returning any selection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace mPCIe_DIO_24s {
    public class Winform_QuadIpCntr_ResetConfig : Form {
        private System.ComponentModel.IContainer components;

        private ComboBox cbRestTrigPin;
        private Label label1;
        private Button btOK;
        private RadioButton rbRisingEdge;
        private RadioButton rbFallingEdge;
        private RadioButton rbLowPulse;
        private RadioButton rbHighPulse;

        public Winform_QuadIpCntr_ResetConfig() {
            InitializeComponent();
        }

        private void QuadIpCntr_ResetConfig_Winform_Load(object sender, EventArgs e) {
            // No SelectedIndex is set, so the list opens with no pin chosen.
            string[] restTrigPins = new string[] { "PA2", "PA3", "PA4", "PA5", "PA6", "PA7" };
            cbRestTrigPin.Items.AddRange(restTrigPins); 
        }

        private void btOK_Click(object sender, EventArgs e) {
            this.Close();           
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.cbRestTrigPin = new ComboBox();
            this.label1 = new Label();
            this.btOK = new Button();
            this.rbRisingEdge = new RadioButton();
            this.rbFallingEdge = new RadioButton();
            this.rbLowPulse = new RadioButton();
            this.rbHighPulse = new RadioButton();
            this.SuspendLayout();
            // 
            // cbRestTrigPin
            // 
            this.cbRestTrigPin.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbRestTrigPin.FormattingEnabled = true;
            this.cbRestTrigPin.Location = new Point(187, 12);
            this.cbRestTrigPin.Name = "cbRestTrigPin";
            this.cbRestTrigPin.Size = new Size(67, 21);
            this.cbRestTrigPin.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(2, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(179, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Qudrature Counter Reset Trigger Pin";
            // 
            // btOK
            // 
            this.btOK.Location = new Point(123, 98);
            this.btOK.Name = "btOK";
            this.btOK.Size = new Size(75, 23);
            this.btOK.TabIndex = 2;
            this.btOK.Text = "OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new EventHandler(this.btOK_Click);
            // 
            // rbRisingEdge
            // 
            this.rbRisingEdge.AutoSize = true;
            this.rbRisingEdge.Checked = true;
            this.rbRisingEdge.Location = new Point(12, 47);
            this.rbRisingEdge.Name = "rbRisingEdge";
            this.rbRisingEdge.Size = new Size(128, 17);
            this.rbRisingEdge.TabIndex = 3;
            this.rbRisingEdge.TabStop = true;
            this.rbRisingEdge.Text = "Reset on Rising Edge";
            this.rbRisingEdge.UseVisualStyleBackColor = true;
            // 
            // rbFallingEdge
            // 
            this.rbFallingEdge.AutoSize = true;
            this.rbFallingEdge.Location = new Point(186, 47);
            this.rbFallingEdge.Name = "rbFallingEdge";
            this.rbFallingEdge.Size = new Size(129, 17);
            this.rbFallingEdge.TabIndex = 4;
            this.rbFallingEdge.Text = "Reset on Falling Edge";
            this.rbFallingEdge.UseVisualStyleBackColor = true;
            // 
            // rbLowPulse
            // 
            this.rbLowPulse.AutoSize = true;
            this.rbLowPulse.Location = new Point(187, 70);
            this.rbLowPulse.Name = "rbLowPulse";
            this.rbLowPulse.Size = new Size(120, 17);
            this.rbLowPulse.TabIndex = 6;
            this.rbLowPulse.Text = "Reset on Low Pulse";
            this.rbLowPulse.UseVisualStyleBackColor = true;
            // 
            // rbHighPulse
            // 
            this.rbHighPulse.AutoSize = true;
            this.rbHighPulse.Location = new Point(13, 70);
            this.rbHighPulse.Name = "rbHighPulse";
            this.rbHighPulse.Size = new Size(122, 17);
            this.rbHighPulse.TabIndex = 5;
            this.rbHighPulse.Text = "Reset on High Pulse";
            this.rbHighPulse.UseVisualStyleBackColor = true;
            // 
            // Winform_QuadIpCntr_ResetConfig
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(323, 129);
            this.Controls.Add(this.rbLowPulse);
            this.Controls.Add(this.rbHighPulse);
            this.Controls.Add(this.rbFallingEdge);
            this.Controls.Add(this.rbRisingEdge);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbRestTrigPin);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Winform_QuadIpCntr_ResetConfig";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Quadrature Counter Reset Configuration";
            this.Load += new EventHandler(this.QuadIpCntr_ResetConfig_Winform_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
