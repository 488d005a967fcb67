/*
 * Startup window that gathers a card number from 0 to 15 and a mapping choice, memory mapped by
 * default. It asks a new Main_Form to apply them through UpdateStartupConfig. On a zero return the
 * startup window hides and the main window shows. On a nonzero return the new Main_Form is
 * disposed and the code is reported in hex. The constructor stores the instance in a static field,
 * so CloseStartupConfig can close it without holding a reference.
 */
using System;
using System.Windows.Forms;

namespace mPCIe_DIO_24s
{
    /// <summary>
    /// Startup window: takes the card number and the driver mapping, IO mapped or memory mapped,
    /// and opens Main_Form once the driver accepts them. It stays hidden while Main_Form is open,
    /// and closing it ends the program.
    /// </summary>
    public class StartUpWinForm : Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown nudCardNumber;
        private System.Windows.Forms.RadioButton rbIoMapped;
        private System.Windows.Forms.RadioButton rbMemoryMapped;
        private System.Windows.Forms.Button btStart;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The open startup window, closed by CloseStartupConfig.
        /// </summary>
        private static StartUpWinForm startUpWinForm;

        public StartUpWinForm()
        {
            InitializeComponent();
            // Each construction overwrites the field, so CloseStartupConfig acts on the most
            // recently built window.
            startUpWinForm = this;
        }

        /// <summary>
        /// Closes the startup window, which ends the program's message loop.
        /// </summary>
        public static void CloseStartupConfig()
        {
            // The null check covers a call made before any startup window was constructed.
            if (startUpWinForm != null)
                startUpWinForm.Close();
        }

        /// <summary>
        /// A nonzero value from UpdateStartupConfig is shown in a message and the window stays
        /// open, because Main_Form's load replaces its own log text.
        /// </summary>
        private void btStart_Click(object sender, EventArgs e)
        {
            Main_Form mainForm = new Main_Form();
            // Checked false on rbIoMapped means memory mapped, the radio button checked at start.
            ushort ret = mainForm.UpdateStartupConfig((int)nudCardNumber.Value, rbIoMapped.Checked);
            if (ret != 0)
            {
                mainForm.Dispose();
                MessageBox.Show("Configuration of driver mapping failed, return value: " + ret.ToString("X"), "Error");
                return;
            }
            // Hide keeps this form alive, so CloseStartupConfig can still close it later.
            this.Hide();
            mainForm.Show();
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
            this.nudCardNumber = new System.Windows.Forms.NumericUpDown();
            this.rbIoMapped = new System.Windows.Forms.RadioButton();
            this.rbMemoryMapped = new System.Windows.Forms.RadioButton();
            this.btStart = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudCardNumber)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Card Number";
            // 
            // nudCardNumber
            // 
            this.nudCardNumber.Location = new System.Drawing.Point(110, 12);
            this.nudCardNumber.Maximum = new decimal(new int[] { 15, 0, 0, 0 });
            this.nudCardNumber.Name = "nudCardNumber";
            this.nudCardNumber.Size = new System.Drawing.Size(60, 20);
            this.nudCardNumber.TabIndex = 1;
            // 
            // rbIoMapped
            // 
            this.rbIoMapped.AutoSize = true;
            this.rbIoMapped.Location = new System.Drawing.Point(20, 44);
            this.rbIoMapped.Name = "rbIoMapped";
            this.rbIoMapped.Size = new System.Drawing.Size(77, 17);
            this.rbIoMapped.TabIndex = 2;
            this.rbIoMapped.Text = "IO Mapped";
            this.rbIoMapped.UseVisualStyleBackColor = true;
            // 
            // rbMemoryMapped
            // 
            this.rbMemoryMapped.AutoSize = true;
            this.rbMemoryMapped.Checked = true;
            this.rbMemoryMapped.Location = new System.Drawing.Point(110, 44);
            this.rbMemoryMapped.Name = "rbMemoryMapped";
            this.rbMemoryMapped.Size = new System.Drawing.Size(100, 17);
            this.rbMemoryMapped.TabIndex = 3;
            this.rbMemoryMapped.TabStop = true;
            this.rbMemoryMapped.Text = "Memory Mapped";
            this.rbMemoryMapped.UseVisualStyleBackColor = true;
            // 
            // btStart
            // 
            this.btStart.Location = new System.Drawing.Point(75, 75);
            this.btStart.Name = "btStart";
            this.btStart.Size = new System.Drawing.Size(75, 23);
            this.btStart.TabIndex = 4;
            this.btStart.Text = "Start";
            this.btStart.UseVisualStyleBackColor = true;
            this.btStart.Click += new System.EventHandler(this.btStart_Click);
            // 
            // StartUpWinForm
            // 
            this.AcceptButton = this.btStart;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(230, 110);
            this.Controls.Add(this.btStart);
            this.Controls.Add(this.rbMemoryMapped);
            this.Controls.Add(this.rbIoMapped);
            this.Controls.Add(this.nudCardNumber);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "StartUpWinForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Startup Configuration";
            ((System.ComponentModel.ISupportInitialize)(this.nudCardNumber)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
