/*
 * Collects a PWM period as a float in milliseconds and a duty cycle as an int. Empty or unparsable
 * entries get a message and the dialog stays open. On success both values go to the static
 * ucPinConfig.DutyCycleConfigUpdate and the dialog closes. Only the duty cycle box filters
 * keystrokes; the period box takes any text and relies on float.Parse when OK is pressed. Closing
 * by either route, OK or the title bar button, runs the FormClosed handler, which disposes the
 * form.
 */
using System;
using System.Windows.Forms;

namespace mPCIe_DIO_24s
{
    /// <summary>
    /// Dialog that takes the PWM time period in milliseconds and the duty cycle in percent for the
    /// port and pin last chosen in ucPinConfig, and passes them back through
    /// ucPinConfig.DutyCycleConfigUpdate.
    /// </summary>
    public class PWMGenConfigWinform : Form
    {
        private System.Windows.Forms.Button btOk;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbTimePeriod;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbDutyCycle;
        private System.ComponentModel.IContainer components = null;

        public PWMGenConfigWinform()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting Handled drops the key, so digits reach the box and control keys such as
        /// Backspace still work. A minus sign or decimal point typed here is dropped.
        /// </summary>
        private void tbDutyCycle_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Discard all non-numerical keys except control keys
            e.Handled = !(Char.IsDigit(e.KeyChar) || Char.IsControl(e.KeyChar));
        }

        /// <summary>
        /// An empty or unreadable entry gets a message and returns early, leaving the dialog open.
        /// </summary>
        private void btOk_Click(object sender, EventArgs e)
        {
            float timePeriodMilliSec;
            int dutyCycle;

            if (tbTimePeriod.Text == "" || tbDutyCycle.Text == "")
            {
                MessageBox.Show("Please enter Time Period and Duty Cycle");
                return;
            }
            // Any parse exception lands in the catch below, including overflow. For example, a
            // duty cycle of 3000000000 exceeds int and shows the same message as letters would.
            try
            {
                timePeriodMilliSec = float.Parse(tbTimePeriod.Text);
                dutyCycle = int.Parse(tbDutyCycle.Text);
            }
            catch
            {
                MessageBox.Show("Entered value is invalid or out of range");
                return;
            }

            // Call DutyCycleConfigUpdate to update the cross-threading class
            ucPinConfig.DutyCycleConfigUpdate(timePeriodMilliSec, dutyCycle);

            // Close the configuration screen once the configuration is updated
            this.Close();
        }

        /// <summary>
        /// Disposing here releases the form's resources whether it was closed by OK or by the title
        /// bar button.
        /// </summary>
        private void PWMGenConfigWinform_FormClosed(object sender, FormClosedEventArgs e)
        {
            //Destroy the winform resource if the winform is closed by the user using Cross Button
            this.Dispose(true);
            GC.SuppressFinalize(this);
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
            this.btOk = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tbTimePeriod = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbDutyCycle = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btOk
            // 
            this.btOk.Location = new System.Drawing.Point(72, 83);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(75, 23);
            this.btOk.TabIndex = 2;
            this.btOk.Text = "Ok";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new System.EventHandler(this.btOk_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Time Period (mSec)";
            // 
            // tbTimePeriod
            // 
            this.tbTimePeriod.Location = new System.Drawing.Point(110, 9);
            this.tbTimePeriod.Name = "tbTimePeriod";
            this.tbTimePeriod.Size = new System.Drawing.Size(87, 20);
            this.tbTimePeriod.TabIndex = 0;
            this.tbTimePeriod.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Duty Cycle (%)";
            // 
            // tbDutyCycle
            // 
            this.tbDutyCycle.Location = new System.Drawing.Point(110, 45);
            this.tbDutyCycle.Name = "tbDutyCycle";
            this.tbDutyCycle.Size = new System.Drawing.Size(87, 20);
            this.tbDutyCycle.TabIndex = 1;
            this.tbDutyCycle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbDutyCycle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDutyCycle_KeyPress);
            // 
            // PWMGenConfigWinform
            // 
            this.AcceptButton = this.btOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(213, 112);
            this.Controls.Add(this.tbDutyCycle);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbTimePeriod);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btOk);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PWMGenConfigWinform";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PWM Configuration";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PWMGenConfigWinform_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
