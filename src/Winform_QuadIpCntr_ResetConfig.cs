using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace mPCIe_DIO_24s {
    /// <summary>
    /// Dialog for the pin and the edge or pulse condition that reset the quadrature counter. OK
    /// only closes it.
    /// </summary>
    public class Winform_QuadIpCntr_ResetConfig : Form {
        private System.ComponentModel.IContainer components;

        private ComboBox cbRestTrigPin;
        private Label label1;
        private Button btOK;
        private RadioButton rdRisingEdge;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private RadioButton radioButton3;

        public Winform_QuadIpCntr_ResetConfig() {
            InitializeComponent();
        }

        private void QuadIpCntr_ResetConfig_Winform_Load(object sender, EventArgs e) {
            // With DropDownList style, only these six pins can be picked. No SelectedIndex is set,
            // so the box opens empty.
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
            this.rdRisingEdge = new RadioButton();
            this.radioButton1 = new RadioButton();
            this.radioButton2 = new RadioButton();
            this.radioButton3 = new RadioButton();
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
            // rdRisingEdge
            // 
            this.rdRisingEdge.AutoSize = true;
            this.rdRisingEdge.Checked = true;
            this.rdRisingEdge.Location = new Point(12, 47);
            this.rdRisingEdge.Name = "rdRisingEdge";
            this.rdRisingEdge.Size = new Size(128, 17);
            this.rdRisingEdge.TabIndex = 3;
            this.rdRisingEdge.TabStop = true;
            this.rdRisingEdge.Text = "Reset on Rising Edge";
            this.rdRisingEdge.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new Point(186, 47);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new Size(129, 17);
            this.radioButton1.TabIndex = 4;
            this.radioButton1.Text = "Reset on Falling Edge";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new Point(187, 70);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new Size(120, 17);
            this.radioButton2.TabIndex = 6;
            this.radioButton2.Text = "Reset on Low Pulse";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new Point(13, 70);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new Size(122, 17);
            this.radioButton3.TabIndex = 5;
            this.radioButton3.Text = "Reset on High Pulse";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // Winform_QuadIpCntr_ResetConfig
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(323, 129);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.radioButton3);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.rdRisingEdge);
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
