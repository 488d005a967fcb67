/*
 * Register tool that parses a hex address, and for writes a hex value, from its text boxes. It
 * then calls RelInPortL or RelOutPortL on the card number held in Main_Form.cardNumber. A read
 * puts the result back into the value box as uppercase hex with no prefix, so it can be edited and
 * written straight back.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using AIOWDMNet;

namespace mPCIe_DIO_24s
{
    /// <summary>
    /// Register read/write tool: reads or writes one card register, address and value in hex.
    /// </summary>
    public class TestUIWinform : Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbAddress;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbValue;
        private System.Windows.Forms.Button btRead;
        private System.Windows.Forms.Button btWrite;
        private System.ComponentModel.IContainer components = null;

        public TestUIWinform()
        {
            InitializeComponent();
        }

        /// <summary>
        /// An empty or non-hex entry gets a message and false, so nothing is sent.
        /// </summary>
        private static bool ParseHex(TextBox textBox, string fieldName, out uint value)
        {
            // HexNumber accepts bare hex digits, so "100" gives 0x100 (256), while a "0x" prefix
            // or a sign fails. InvariantCulture keeps the result the same in every locale.
            if (UInt32.TryParse(textBox.Text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
                return true;
            MessageBox.Show("Please enter a valid hex " + fieldName);
            return false;
        }

        private void btRead_Click(object sender, EventArgs e)
        {
            uint address;
            if (ParseHex(tbAddress, "Address", out address))
                tbValue.Text = AIOWDM.RelInPortL(Main_Form.cardNumber, address).ToString("X");
        }

        private void btWrite_Click(object sender, EventArgs e)
        {
            uint address, value;
            // The && stops at the first bad field. A bad address therefore shows one message, and
            // the value box is not checked.
            if (ParseHex(tbAddress, "Address", out address) && ParseHex(tbValue, "Value", out value))
                AIOWDM.RelOutPortL(Main_Form.cardNumber, address, value);
        }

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
            this.label1 = new System.Windows.Forms.Label();
            this.tbAddress = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbValue = new System.Windows.Forms.TextBox();
            this.btRead = new System.Windows.Forms.Button();
            this.btWrite = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Address (hex)";
            // 
            // tbAddress
            // 
            this.tbAddress.Location = new System.Drawing.Point(95, 9);
            this.tbAddress.Name = "tbAddress";
            this.tbAddress.Size = new System.Drawing.Size(90, 20);
            this.tbAddress.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Value (hex)";
            // 
            // tbValue
            // 
            this.tbValue.Location = new System.Drawing.Point(95, 39);
            this.tbValue.Name = "tbValue";
            this.tbValue.Size = new System.Drawing.Size(90, 20);
            this.tbValue.TabIndex = 1;
            // 
            // btRead
            // 
            this.btRead.Location = new System.Drawing.Point(25, 72);
            this.btRead.Name = "btRead";
            this.btRead.Size = new System.Drawing.Size(75, 23);
            this.btRead.TabIndex = 2;
            this.btRead.Text = "Read";
            this.btRead.UseVisualStyleBackColor = true;
            this.btRead.Click += new System.EventHandler(this.btRead_Click);
            // 
            // btWrite
            // 
            this.btWrite.Location = new System.Drawing.Point(110, 72);
            this.btWrite.Name = "btWrite";
            this.btWrite.Size = new System.Drawing.Size(75, 23);
            this.btWrite.TabIndex = 3;
            this.btWrite.Text = "Write";
            this.btWrite.UseVisualStyleBackColor = true;
            this.btWrite.Click += new System.EventHandler(this.btWrite_Click);
            // 
            // TestUIWinform
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(210, 107);
            this.Controls.Add(this.btWrite);
            this.Controls.Add(this.btRead);
            this.Controls.Add(this.tbValue);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbAddress);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TestUIWinform";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Read/Write Tool";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
