/*
 * Shows and edits the pulse-detect trigger type and IRQ flag of one pin. On Load it reads the port
 * and pin last chosen in ucPinConfig, looks that entry up in Main_Form.ConfigurationParam, and
 * checks the matching radio button and the IRQ box. OK turns the checked radio button back into an
 * eConfigParam value, passes it with the IRQ state to ucPinConfig.PulseDetectConfigUpdate and
 * closes the form. Closing the form by any route disposes it, so each showing needs a new
 * instance.
 */
using System;


using System.ComponentModel;


using System.Drawing;




using System.Windows.Forms;



namespace mPCIe_DIO_24s

{
    // Class to handle Winform that allows user to configure Detect Pulse function

    public class DetectPulseConfigWinForm : Form

    {

        private System.Windows.Forms.RadioButton rbLowPulse;

        private System.Windows.Forms.RadioButton rbHighPulse;

        private System.Windows.Forms.RadioButton rbFallingEdge;

        private System.Windows.Forms.RadioButton rbRisingEdge;

        private System.Windows.Forms.Button btOK;

        private System.Windows.Forms.CheckBox cbEnableIRQ;

        private System.ComponentModel.IContainer components = null;



        public DetectPulseConfigWinForm()

        {

            InitializeComponent();

        }



        /// <summary>
        /// If the stored TriggerType matches none of the four values, for example eNone, no branch
        /// runs and Rising Edge stays checked from InitializeComponent.
        /// </summary>
        private void DetectPulseConfigWinForm_Load(object sender, EventArgs e)

        {

            // Get last updated Port/Pin information on ucPinConfig user control

            Tuple<ePortName, ePinNum> result = ucPinConfig.GetLastUpdatedPortPinName();



            // Default selection would be any of the Trigger Type exists in cross thread, otherwise Rising Edge

            if(Main_Form.ConfigurationParam[(int)result.Item1, (int)result.Item2].PulseDetectConfig.TriggerType == eConfigParam.eRisingEdge)

            {

                rbRisingEdge.Checked = true;

            }

            else if(Main_Form.ConfigurationParam[(int)result.Item1, (int)result.Item2].PulseDetectConfig.TriggerType == eConfigParam.eFallingEdge)

            {

                rbFallingEdge.Checked = true;

            }

            else if(Main_Form.ConfigurationParam[(int)result.Item1, (int)result.Item2].PulseDetectConfig.TriggerType == eConfigParam.eHighPulse)

            {

                rbHighPulse.Checked = true;

            }

            else if(Main_Form.ConfigurationParam[(int)result.Item1, (int)result.Item2].PulseDetectConfig.TriggerType == eConfigParam.eLowPulse)

            {

                rbLowPulse.Checked = true;

            }



            // The box is only ever set here, never cleared, so a stored false leaves the
            // designer's unchecked state.
            if(Main_Form.ConfigurationParam[(int)result.Item1, (int)result.Item2].PulseDetectConfig.EnableIrq == true)

            {

                cbEnableIRQ.Checked = true;

            }

        }



        private void btOK_Click(object sender, EventArgs e)

        {

            // eNone is passed on only if none of the four radio buttons is checked.
            eConfigParam triggerType = eConfigParam.eNone;



            // Check if radio button is selected

            if (rbRisingEdge.Checked)

            {

                triggerType = eConfigParam.eRisingEdge;

            }

            else if (rbFallingEdge.Checked)

            {

                triggerType = eConfigParam.eFallingEdge;

            }

            else if (rbHighPulse.Checked)

            {

                triggerType = eConfigParam.eHighPulse;

            }

            else if (rbLowPulse.Checked)

            {

                triggerType = eConfigParam.eLowPulse;

            }



            // Call PulseDetectConfigUpdate to update the cross-threading class

            ucPinConfig.PulseDetectConfigUpdate(triggerType, cbEnableIRQ.Checked);



            // Close the configuration screen once the configuration is updated

            this.Close();

        }



        /// <summary>
        /// This also runs after btOK_Click calls Close, not only when the title-bar close button is
        /// used.
        /// </summary>
        private void DetectPulseConfigWinForm_FormClosed(object sender, FormClosedEventArgs e)

        {

            //Destroy the winform resource if the winform is closed by the user using Cross Button

            this.Dispose(true);

            GC.SuppressFinalize(this);

        }



        protected override void Dispose(bool disposing)

        {

            // InitializeComponent never assigns components, so it stays null and base.Dispose
            // alone releases the child controls.
            if (disposing && (components != null))

            {

                components.Dispose();

            }

            base.Dispose(disposing);

        }



        /// <summary>
        /// All four radio buttons sit directly on the form, so WinForms treats them as one group
        /// where checking one unchecks the others. TopMost keeps the dialog above the other
        /// windows.
        /// </summary>
        private void InitializeComponent()

        {

            this.rbLowPulse = new System.Windows.Forms.RadioButton();

            this.rbHighPulse = new System.Windows.Forms.RadioButton();

            this.rbFallingEdge = new System.Windows.Forms.RadioButton();

            this.rbRisingEdge = new System.Windows.Forms.RadioButton();

            this.btOK = new System.Windows.Forms.Button();

            this.cbEnableIRQ = new System.Windows.Forms.CheckBox();

            this.SuspendLayout();

            // 

            // rbLowPulse

            // 

            this.rbLowPulse.AutoSize = true;

            this.rbLowPulse.Location = new System.Drawing.Point(183, 33);

            this.rbLowPulse.Name = "rbLowPulse";

            this.rbLowPulse.Size = new System.Drawing.Size(109, 17);

            this.rbLowPulse.TabIndex = 13;

            this.rbLowPulse.Text = "Detect Low Pulse";

            this.rbLowPulse.UseVisualStyleBackColor = true;

            // 

            // rbHighPulse

            // 

            this.rbHighPulse.AutoSize = true;

            this.rbHighPulse.Location = new System.Drawing.Point(9, 33);

            this.rbHighPulse.Name = "rbHighPulse";

            this.rbHighPulse.Size = new System.Drawing.Size(111, 17);

            this.rbHighPulse.TabIndex = 12;

            this.rbHighPulse.Text = "Detect High Pulse";

            this.rbHighPulse.UseVisualStyleBackColor = true;

            // 

            // rbFallingEdge

            // 

            this.rbFallingEdge.AutoSize = true;

            this.rbFallingEdge.Location = new System.Drawing.Point(182, 10);

            this.rbFallingEdge.Name = "rbFallingEdge";

            this.rbFallingEdge.Size = new System.Drawing.Size(118, 17);

            this.rbFallingEdge.TabIndex = 11;

            this.rbFallingEdge.Text = "Detect Falling Edge";

            this.rbFallingEdge.UseVisualStyleBackColor = true;

            // 

            // rbRisingEdge

            // 

            this.rbRisingEdge.AutoSize = true;

            this.rbRisingEdge.Checked = true;

            this.rbRisingEdge.Location = new System.Drawing.Point(8, 10);

            this.rbRisingEdge.Name = "rbRisingEdge";

            this.rbRisingEdge.Size = new System.Drawing.Size(117, 17);

            this.rbRisingEdge.TabIndex = 10;

            this.rbRisingEdge.TabStop = true;

            this.rbRisingEdge.Text = "Detect Rising Edge";

            this.rbRisingEdge.UseVisualStyleBackColor = true;

            // 

            // btOK

            // 

            this.btOK.Location = new System.Drawing.Point(119, 90);

            this.btOK.Name = "btOK";

            this.btOK.Size = new System.Drawing.Size(75, 23);

            this.btOK.TabIndex = 9;

            this.btOK.Text = "OK";

            this.btOK.UseVisualStyleBackColor = true;

            this.btOK.Click += new System.EventHandler(this.btOK_Click);

            // 

            // cbEnableIRQ

            // 

            this.cbEnableIRQ.AutoSize = true;

            this.cbEnableIRQ.Location = new System.Drawing.Point(119, 67);

            this.cbEnableIRQ.Name = "cbEnableIRQ";

            this.cbEnableIRQ.Size = new System.Drawing.Size(81, 17);

            this.cbEnableIRQ.TabIndex = 14;

            this.cbEnableIRQ.Text = "Enable IRQ";

            this.cbEnableIRQ.UseVisualStyleBackColor = true;

            // 

            // DetectPulseConfigWinForm

            // 

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;

            this.ClientSize = new System.Drawing.Size(303, 122);

            this.Controls.Add(this.cbEnableIRQ);

            this.Controls.Add(this.rbLowPulse);

            this.Controls.Add(this.rbHighPulse);

            this.Controls.Add(this.rbFallingEdge);

            this.Controls.Add(this.rbRisingEdge);

            this.Controls.Add(this.btOK);

            this.MaximizeBox = false;

            this.MinimizeBox = false;

            this.Name = "Winform_PulseDetectConfig";

            this.ShowIcon = false;

            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;

            this.Text = "Detect Pulse Configuration";

            this.TopMost = true;

            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DetectPulseConfigWinForm_FormClosed);

            this.Load += new System.EventHandler(this.DetectPulseConfigWinForm_Load);

            this.ResumeLayout(false);

            this.PerformLayout();

        }

    }

}
