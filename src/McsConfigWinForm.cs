using System;

using System.Collections.Generic;

using System.ComponentModel;


using System.Drawing;

using System.Linq;



using System.Windows.Forms;



namespace mPCIe_DIO_24s

{
    /// <summary>
    /// Dialog that edits the motor control output of the port and pin last chosen in ucPinConfig.
    /// The frequency is passed on in kHz, and the unit combo only scales what the user typed.
    /// </summary>
    public class McsConfigWinForm : Form

    {

        private System.Windows.Forms.Button btOk;

        private System.Windows.Forms.TextBox tbOffCnt;

        private System.Windows.Forms.Label label5;

        private System.Windows.Forms.ComboBox cbMotDir;

        private System.Windows.Forms.Label label3;

        private System.Windows.Forms.ComboBox cbFreqUnit;

        private System.Windows.Forms.TextBox tbBaseFreq;

        private System.Windows.Forms.Label label1;

        private System.ComponentModel.IContainer components = null;



        public McsConfigWinForm()

        {

            InitializeComponent();

        }



        /// <summary>
        /// Items are added before the default indexes are set, because setting an index on an empty
        /// list throws. Index 0/1/2 of the units and 0/1 of the directions must match the mappings
        /// in btOk_Click.
        /// </summary>
        private void McsConfigWinForm_Load(object sender, EventArgs e)

        {

            // Initialize all the components

            string[] FreqUnitList = {"Hz", "KHz", "MHz"};

            string[] MotDir = { "Forward", "Reverse" };



            // Adding the Frequency Units list to the combobox

            cbFreqUnit.Items.AddRange(FreqUnitList);



            // Adding the Motor Direction list to the combobox

            cbMotDir.Items.AddRange(MotDir);



            // Select 'KHz' as the selection by default

            cbFreqUnit.SelectedIndex = 1;



            // Select 'Forward' as the selection by default in Motor Direction

            cbMotDir.SelectedIndex = 0;



            // Get last updated Port/Pin information on ucPinConfig user control

            Tuple<ePortName, ePinNum> result = ucPinConfig.GetLastUpdatedPortPinName();



            // If MCS frequency is having a previous value associated with it, get it from the cross thread class. A value of 0 means no previous value

            if (Main_Form.ConfigurationParam[(int)result.Item1, (int)result.Item2].McsConfig.BaseFreqKhz != 0)

            {

                // Check whether previous Direction set was Forward or Reverse and select the same as selection

                if (Main_Form.ConfigurationParam[(int)result.Item1, (int)result.Item2].McsConfig.Direction == eConfigParam.eDirForward)

                {

                    cbMotDir.SelectedIndex = 0;

                }

                else if (Main_Form.ConfigurationParam[(int)result.Item1, (int)result.Item2].McsConfig.Direction == eConfigParam.eDirReverse)

                {

                    cbMotDir.SelectedIndex = 1;

                }



                // A whole number of KHz is shown in KHz, else in Hz, because the box takes whole numbers only

                if(Main_Form.ConfigurationParam[(int)result.Item1, (int)result.Item2].McsConfig.BaseFreqKhz % 1 == 0)

                {

                    tbBaseFreq.Text = Main_Form.ConfigurationParam[(int)result.Item1, (int)result.Item2].McsConfig.BaseFreqKhz.ToString();

                    cbFreqUnit.SelectedIndex = 1;   // Select KHz

                }

                else

                {

                    // For example, 0.25 kHz is shown here as 250 and 1.5 kHz as 1500.
                    tbBaseFreq.Text = (Main_Form.ConfigurationParam[(int)result.Item1, (int)result.Item2].McsConfig.BaseFreqKhz * 1000).ToString();

                    cbFreqUnit.SelectedIndex = 0;   // Select Hz

                }



                // Populate the Offset count

                tbOffCnt.Text = Main_Form.ConfigurationParam[(int)result.Item1, (int)result.Item2].McsConfig.OffsetCount.ToString();

            }

        }



        /// <summary>
        /// Only the base frequency box filters keys. Non-digits in tbOffCnt are caught later by
        /// UInt32.Parse.
        /// </summary>
        private void tbBaseFreq_KeyPress(object sender, KeyPressEventArgs e)

        {

            // Discard all non-numerical keys except control keys

            e.Handled = !(Char.IsDigit(e.KeyChar) || Char.IsControl(e.KeyChar));

        }



        /// <summary>
        /// The checks run in order: both fields filled, both parse as UInt32, neither is zero, and
        /// the offset is at most 65535. The empty and range branches do not return, but the else
        /// chain still skips the update, so the dialog stays open for correction.
        /// </summary>
        private void btOk_Click(object sender, EventArgs e)

        {

            eConfigParam eDir;

            UInt32 u32UserEnteredValue = 0;

            // This stays 0 only if no unit branch matches. The unit combo is a DropDownList set to
            // KHz on load, so one branch always does.
            float f32FreqValue=0;

            UInt32 u32OffsetCount = 0;



            // Add checks to ensure user has entered values for Base Frequency and Offset Count. Display message boxes accordingly

            if (tbBaseFreq.Text == "")

            {

                MessageBox.Show("Please Enter Base Frequency");

            }

            else if (tbOffCnt.Text == "")

            {

                MessageBox.Show("Please Enter Offset Count");

            }

            else

            {

                try

                {

                    u32UserEnteredValue = UInt32.Parse(tbBaseFreq.Text);

                    // The offset is parsed as UInt32, so values up to 4294967295 reach the
                    // explicit 65535 limit below instead of failing here.
                    u32OffsetCount = UInt32.Parse(tbOffCnt.Text);

                }

                catch

                {

                    MessageBox.Show("Entered value is invalid or out of range");

                    return;

                }



                // Check if user entered any invalid values such as a Frequency/Offset count of 0, if yes, display error message and return

                if (u32UserEnteredValue == 0 || u32OffsetCount == 0)

                {

                    MessageBox.Show("Value should be non-zero value");

                }

                else if(u32OffsetCount > UInt16.MaxValue)

                {

                    MessageBox.Show("Offset count value should be lesser than or equal to " + UInt16.MaxValue);

                }

                else

                {

                    // Determine the motor direction selection

                    if (cbMotDir.SelectedIndex == 0)

                    {

                        eDir = eConfigParam.eDirForward;

                    }

                    else

                    {

                        // Any index other than 0 means Reverse. The list holds only two items.
                        eDir = eConfigParam.eDirReverse;

                    }



                    // The unit selection helps in determining the Frequency. We will be taking only value entered by user and multiply/divide it with appropriate factor

                    if (cbFreqUnit.SelectedIndex == 0)  //If Hertz is the selection, we will divde it by 1000

                    {

                        // The cast to float comes before the division so it isn't integer
                        // division. For example, 250 Hz becomes 0.25 kHz instead of 0.
                        f32FreqValue = (float)u32UserEnteredValue / 1000;

                    }

                    else if(cbFreqUnit.SelectedIndex == 1) // If the selection is KHz, we will take it as is

                    {

                        f32FreqValue = u32UserEnteredValue;

                    }

                    else if(cbFreqUnit.SelectedIndex == 2) //If the selection is MHz, we will multiple the value with 1000

                    {

                        // For example, 3 MHz becomes 3000 kHz.
                        f32FreqValue = (float)u32UserEnteredValue * 1000;

                    }



                    // Call MotorControlOutputConfigUpdate to update the cross-threading class

                    ucPinConfig.MotorControlOutputConfigUpdate(eDir, f32FreqValue, u32OffsetCount);



                    // Close the configuration screen once the configuration is updated

                    this.Close();

                }

            }

        }



        private void McsConfigWinForm_FormClosed(object sender, FormClosedEventArgs e)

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

            this.tbOffCnt = new System.Windows.Forms.TextBox();

            this.label5 = new System.Windows.Forms.Label();

            this.cbMotDir = new System.Windows.Forms.ComboBox();

            this.label3 = new System.Windows.Forms.Label();

            this.cbFreqUnit = new System.Windows.Forms.ComboBox();

            this.tbBaseFreq = new System.Windows.Forms.TextBox();

            this.label1 = new System.Windows.Forms.Label();

            this.SuspendLayout();

            // 

            // btOk

            // 

            this.btOk.Location = new System.Drawing.Point(108, 93);

            this.btOk.Name = "btOk";

            this.btOk.Size = new System.Drawing.Size(62, 23);

            this.btOk.TabIndex = 5;

            this.btOk.Text = "OK";

            this.btOk.UseVisualStyleBackColor = true;

            this.btOk.Click += new System.EventHandler(this.btOk_Click);

            // 

            // tbOffCnt

            // 

            this.tbOffCnt.Location = new System.Drawing.Point(102, 63);

            this.tbOffCnt.Name = "tbOffCnt";

            this.tbOffCnt.Size = new System.Drawing.Size(84, 20);

            this.tbOffCnt.TabIndex = 1;

            this.tbOffCnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            // 

            // label5

            // 

            this.label5.AutoSize = true;

            this.label5.Location = new System.Drawing.Point(30, 63);

            this.label5.Name = "label5";

            this.label5.Size = new System.Drawing.Size(66, 13);

            this.label5.TabIndex = 18;

            this.label5.Text = "Offset Count";

            // 

            // cbMotDir

            // 

            this.cbMotDir.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

            this.cbMotDir.FormattingEnabled = true;

            this.cbMotDir.Location = new System.Drawing.Point(102, 9);

            this.cbMotDir.Name = "cbMotDir";

            this.cbMotDir.Size = new System.Drawing.Size(84, 21);

            this.cbMotDir.TabIndex = 2;

            // 

            // label3

            // 

            this.label3.AutoSize = true;

            this.label3.Location = new System.Drawing.Point(47, 9);

            this.label3.Name = "label3";

            this.label3.Size = new System.Drawing.Size(49, 13);

            this.label3.TabIndex = 15;

            this.label3.Text = "Direction";

            // 

            // cbFreqUnit

            // 

            this.cbFreqUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

            this.cbFreqUnit.FormattingEnabled = true;

            this.cbFreqUnit.Location = new System.Drawing.Point(192, 36);

            this.cbFreqUnit.Name = "cbFreqUnit";

            this.cbFreqUnit.Size = new System.Drawing.Size(51, 21);

            this.cbFreqUnit.TabIndex = 4;

            // 

            // tbBaseFreq

            // 

            this.tbBaseFreq.Location = new System.Drawing.Point(102, 37);

            this.tbBaseFreq.Name = "tbBaseFreq";

            this.tbBaseFreq.Size = new System.Drawing.Size(84, 20);

            this.tbBaseFreq.TabIndex = 0;

            this.tbBaseFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            this.tbBaseFreq.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbBaseFreq_KeyPress);

            // 

            // label1

            // 

            this.label1.AutoSize = true;

            this.label1.Location = new System.Drawing.Point(12, 36);

            this.label1.Name = "label1";

            this.label1.Size = new System.Drawing.Size(84, 13);

            this.label1.TabIndex = 11;

            this.label1.Text = "Base Frequency";

            // 

            // McsConfigWinForm

            // 

            this.AcceptButton = this.btOk;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.ClientSize = new System.Drawing.Size(271, 123);

            this.Controls.Add(this.btOk);

            this.Controls.Add(this.tbOffCnt);

            this.Controls.Add(this.label5);

            this.Controls.Add(this.cbMotDir);

            this.Controls.Add(this.label3);

            this.Controls.Add(this.cbFreqUnit);

            this.Controls.Add(this.tbBaseFreq);

            this.Controls.Add(this.label1);

            this.MaximizeBox = false;

            this.MinimizeBox = false;

            this.Name = "Winform_MotorCtrlConfig";

            this.ShowIcon = false;

            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;

            this.Text = "Motor Control Configuration";

            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.McsConfigWinForm_FormClosed);

            this.Load += new System.EventHandler(this.McsConfigWinForm_Load);

            this.ResumeLayout(false);

            this.PerformLayout();

        }

    }

}
