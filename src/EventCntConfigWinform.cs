/*
 * Edits the event-counter count type and threshold of the pin last chosen in ucPinConfig. Load
 * fills the count-type list and, when a threshold is already stored in
 * Main_Form.ConfigurationParam, shows that threshold and selects the matching type. OK checks the
 * threshold text, maps the selected list index to an eConfigParam value, passes both to
 * ucPinConfig.EventCounterConfigUpdate and closes. Closing by any route disposes the form.
 */
using System;

using System.Collections.Generic;

using System.ComponentModel;


using System.Drawing;




using System.Windows.Forms;



namespace mPCIe_DIO_24s

{
    public class EventCntConfigWinform : Form

    {

        private System.Windows.Forms.Button btOk;

        private System.Windows.Forms.Label label1;

        private System.Windows.Forms.ComboBox cbCountType;

        private System.Windows.Forms.Label label2;

        private System.Windows.Forms.TextBox tbCountThreshold;

        private System.ComponentModel.IContainer components = null;



        public EventCntConfigWinform()

        {

            InitializeComponent();

        }



        private void EventCntConfigWinform_Load(object sender, EventArgs e)

        {

            // The order of these names fixes the indices 0 to 3 that Load and btOk_Click map to
            // Rising Edge, Falling Edge, High Pulse and Low Pulse, so both mappings must change
            // together with it.
            string[] CountTypeList = { "Rising Edge", "Falling Edge", "High Pulse", "Low Pulse" };

            cbCountType.Items.AddRange(CountTypeList);

            // Select index 0 as default in the combo

            cbCountType.SelectedIndex = 0;



            // Get last updated Port/Pin information on ucPinConfig user control

            Tuple<ePortName, ePinNum> result = ucPinConfig.GetLastUpdatedPortPinName();

            // A stored threshold of 0 counts as no previous configuration, so the list stays at
            // index 0 and the text box keeps the designer default "255".
            if(Main_Form.ConfigurationParam[(int)result.Item1, (int)result.Item2].EventCounterConfig.CounterThreshold != 0)

            {

                tbCountThreshold.Text = Main_Form.ConfigurationParam[(int)result.Item1, (int)result.Item2].EventCounterConfig.CounterThreshold.ToString();

                if(Main_Form.ConfigurationParam[(int)result.Item1, (int)result.Item2].EventCounterConfig.TriggerType == eConfigParam.eRisingEdge)

                {

                    cbCountType.SelectedIndex = 0;

                }

                else if(Main_Form.ConfigurationParam[(int)result.Item1, (int)result.Item2].EventCounterConfig.TriggerType == eConfigParam.eFallingEdge)

                {

                    cbCountType.SelectedIndex = 1;

                }

                else if(Main_Form.ConfigurationParam[(int)result.Item1, (int)result.Item2].EventCounterConfig.TriggerType == eConfigParam.eHighPulse)

                {

                    cbCountType.SelectedIndex = 2;

                }

                else if(Main_Form.ConfigurationParam[(int)result.Item1, (int)result.Item2].EventCounterConfig.TriggerType == eConfigParam.eLowPulse)

                {

                    cbCountType.SelectedIndex = 3;

                }

            }

        }



        /// <summary>
        /// Char.IsControl lets Backspace and Ctrl shortcuts through, so pasted text can still hold
        /// non-digits, and btOk_Click parses inside a try.
        /// </summary>
        private void tbCountThreshold_KeyPress(object sender, KeyPressEventArgs e)

        {

            // Discard all non-numerical keys except control keys

            e.Handled = !(Char.IsDigit(e.KeyChar) || Char.IsControl(e.KeyChar));

        }



        private void btOk_Click(object sender, EventArgs e)

        {

            // Rising Edge stays only if SelectedIndex falls outside 0 to 3.
            eConfigParam countType=eConfigParam.eRisingEdge;

            UInt16 u16CntThreshold=0;



            //Do a basic check for Counter Threshold value and display error messages accordingly

            if(tbCountThreshold.Text == "")

            {

                MessageBox.Show("Please enter valid Threshold Count value");

                return;

            }

            else

            {

                // UInt16.Parse throws on non-digit text or on values above 65535, such as "70000".
                // The catch shows a message and returns, leaving the form open for another try.
                try

                {

                    u16CntThreshold = UInt16.Parse(tbCountThreshold.Text);

                }

                catch

                {

                    MessageBox.Show("Entered Counter Threshold value is invalid. May be too long");

                    return;

                }



                // To not start the counter if the threshold value is 0, added the below check

                if(u16CntThreshold == 0)

                {

                    // With the check below, the accepted range is 1 to 255. For example, "300"
                    // parses as a UInt16 but is rejected because it is above Byte.MaxValue.
                    MessageBox.Show("Counter Threshold value is invalid. Value should be non-zero");

                    return;

                }

                else if(u16CntThreshold > Byte.MaxValue)

                {

                    MessageBox.Show("Please enter Threshold Count value below " + Byte.MaxValue);

                    return;

                }

            }



            // Check if Count type drop down has any valid selection

            if(cbCountType.SelectedIndex == 0)

            {

                countType = eConfigParam.eRisingEdge;

            }

            else if(cbCountType.SelectedIndex == 1)

            {

                countType = eConfigParam.eFallingEdge;

            }

            else if(cbCountType.SelectedIndex == 2)

            {

                countType = eConfigParam.eHighPulse;

            }

            else if(cbCountType.SelectedIndex == 3)

            {

                countType = eConfigParam.eLowPulse;

            }



            // Call EventCounterConfigUpdate to update the cross-threading class

            ucPinConfig.EventCounterConfigUpdate(countType, u16CntThreshold);

            // Close the configuration screen once the configuration is updated

            this.Close();

        }



        /// <summary>
        /// This also runs after btOk_Click calls Close. Every early return in btOk_Click keeps the
        /// form open, so the form is disposed only on a valid OK or on a user close.
        /// </summary>
        private void EventCntConfigWinform_FormClosed(object sender, FormClosedEventArgs e)

        {

            //Destroy the winform resource if the winform is closed by the user using Cross Button

            this.Dispose(true);

            GC.SuppressFinalize(this);

        }



        protected override void Dispose(bool disposing)

        {

            // components is never assigned in InitializeComponent, so only base.Dispose does any
            // work here.
            if (disposing && (components != null))

            {

                components.Dispose();

            }

            base.Dispose(disposing);

        }



        /// <summary>
        /// DropDownList stops the user typing a count type of their own, and AcceptButton makes
        /// Enter run btOk_Click.
        /// </summary>
        private void InitializeComponent()

        {

            this.btOk = new System.Windows.Forms.Button();

            this.label1 = new System.Windows.Forms.Label();

            this.cbCountType = new System.Windows.Forms.ComboBox();

            this.label2 = new System.Windows.Forms.Label();

            this.tbCountThreshold = new System.Windows.Forms.TextBox();

            this.SuspendLayout();

            // 

            // btOk

            // 

            this.btOk.Location = new System.Drawing.Point(62, 83);

            this.btOk.Name = "btOk";

            this.btOk.Size = new System.Drawing.Size(75, 23);

            this.btOk.TabIndex = 1;

            this.btOk.Text = "Ok";

            this.btOk.UseVisualStyleBackColor = true;

            this.btOk.Click += new System.EventHandler(this.btOk_Click);

            // 

            // label1

            // 

            this.label1.AutoSize = true;

            this.label1.Location = new System.Drawing.Point(28, 12);

            this.label1.Name = "label1";

            this.label1.Size = new System.Drawing.Size(62, 13);

            this.label1.TabIndex = 1;

            this.label1.Text = "Count Type";

            // 

            // cbCountType

            // 

            this.cbCountType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

            this.cbCountType.FormattingEnabled = true;

            this.cbCountType.Location = new System.Drawing.Point(96, 9);

            this.cbCountType.Name = "cbCountType";

            this.cbCountType.Size = new System.Drawing.Size(87, 21);

            this.cbCountType.TabIndex = 2;

            // 

            // label2

            // 

            this.label2.AutoSize = true;

            this.label2.Location = new System.Drawing.Point(5, 48);

            this.label2.Name = "label2";

            this.label2.Size = new System.Drawing.Size(85, 13);

            this.label2.TabIndex = 3;

            this.label2.Text = "Count Threshold";

            // 

            // tbCountThreshold

            // 

            this.tbCountThreshold.Location = new System.Drawing.Point(96, 45);

            this.tbCountThreshold.Name = "tbCountThreshold";

            this.tbCountThreshold.Size = new System.Drawing.Size(87, 20);

            this.tbCountThreshold.TabIndex = 0;

            this.tbCountThreshold.Text = "255";

            this.tbCountThreshold.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            this.tbCountThreshold.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCountThreshold_KeyPress);

            // 

            // EventCntConfigWinform

            // 

            this.AcceptButton = this.btOk;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.ClientSize = new System.Drawing.Size(199, 112);

            this.Controls.Add(this.tbCountThreshold);

            this.Controls.Add(this.label2);

            this.Controls.Add(this.cbCountType);

            this.Controls.Add(this.label1);

            this.Controls.Add(this.btOk);

            this.MaximizeBox = false;

            this.MinimizeBox = false;

            this.Name = "Winform_EventCntConfig";

            this.ShowIcon = false;

            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;

            this.Text = "Event Counter Configuration";

            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EventCntConfigWinform_FormClosed);

            this.Load += new System.EventHandler(this.EventCntConfigWinform_Load);

            this.ResumeLayout(false);

            this.PerformLayout();

        }

    }

}
