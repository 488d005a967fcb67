/*
 * Defines the pin function enums and a dialog that records a pulse detect trigger and an IRQ flag.
 * Pressing OK turns the checked radio button into an eOutputConfigParams value held in a static
 * field, so the choice outlives the dialog and both static properties return it. The form then
 * closes and passes that value, converted by name to eConfigParam, with the IRQ flag to
 * ucPinConfig.PulseDetectConfigUpdate.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace mPCIe_DIO_24s {
    /// <summary>
    /// Members count up from zero, so ePulseDetect is 1 and eMeasPwm is 6.
    /// </summary>
    public enum eInputAltFunction {
        eGenIn = 0,
        ePulseDetect,
        eCntPulse,
        eCntQuadPulse,
        eMeasPulseHigh,
        eMeasFreq,
        eMeasPwm,
    };
    public enum eOutputAltFunction {
        eGenOut = 0,
        eGenPulse,
        eGenPulseTrain,
        eGenPWM,
        eGenQuad,
    }
    /// <summary>
    /// btOK_Click converts these members to eConfigParam by name, so renaming one makes Enum.Parse
    /// throw.
    /// </summary>
    public enum eOutputConfigParams {
        eGenOutput,
        eRisingEdge,
        eFallingEdge,
        eLowPulse,
        eHighPulse,
        eFreqMeasure,
        eNone
    }
    /// <summary>
    /// Dialog for the pulse detect trigger (rising or falling edge, high or low pulse) and the IRQ
    /// enable. OK hands both to ucPinConfig.PulseDetectConfigUpdate.
    /// </summary>
    public class Winform_PulseDetectConfig : System.Windows.Forms.Form {
        /// <summary>
        /// Set only to true here, so each new dialog starts false and reflects its own IRQ box.
        /// </summary>
        public  bool enable_irq;
        /// <summary>
        /// Shared by every instance and eNone until the first OK press.
        /// </summary>
        private static eOutputConfigParams trigger_type = eOutputConfigParams.eNone;
        private System.ComponentModel.IContainer components;
        private RadioButton rbLowPulse;
        private RadioButton rbHighPulse;
        private RadioButton rbFallingEdge;
        private RadioButton rbRisingEdge;
        private Button btOK;
        private CheckBox cbEnableIRQ;

       
        public Winform_PulseDetectConfig() {
            InitializeComponent();
        }

        public static eOutputConfigParams PulseDetect_Trigger_type {
            get { return trigger_type; }
        }

        public static eOutputConfigParams Trigger_Type {
            get { return trigger_type; }
        }
        /// <summary>
        /// If no button is checked, the earlier trigger is kept; rising edge starts checked.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e) {
            if (rbRisingEdge.Checked)
                trigger_type = eOutputConfigParams.eRisingEdge;
            else if (rbFallingEdge.Checked)
                trigger_type = eOutputConfigParams.eFallingEdge;
            else if (rbHighPulse.Checked)
                trigger_type = eOutputConfigParams.eHighPulse;
            else if (rbLowPulse.Checked)
                trigger_type = eOutputConfigParams.eLowPulse;
            if (cbEnableIRQ.Checked)
                enable_irq = true;
            this.Close();

            // Update the pin configuration parameters
            ucPinConfig.PulseDetectConfigUpdate((eConfigParam)Enum.Parse(typeof(eConfigParam), trigger_type.ToString()), enable_irq);
 
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            rbLowPulse = new System.Windows.Forms.RadioButton();
            rbHighPulse = new System.Windows.Forms.RadioButton();
            rbFallingEdge = new System.Windows.Forms.RadioButton();
            rbRisingEdge = new System.Windows.Forms.RadioButton();
            btOK = new System.Windows.Forms.Button();
            cbEnableIRQ = new System.Windows.Forms.CheckBox();
            SuspendLayout();
            // 
            // rbLowPulse
            // 
            rbLowPulse.AutoSize = true;
            rbLowPulse.Location = new System.Drawing.Point(183, 33);
            rbLowPulse.Name = "rbLowPulse";
            rbLowPulse.Size = new System.Drawing.Size(109, 17);
            rbLowPulse.TabIndex = 13;
            rbLowPulse.Text = "Detect Low Pulse";
            rbLowPulse.UseVisualStyleBackColor = true;
            // 
            // rbHighPulse
            // 
            rbHighPulse.AutoSize = true;
            rbHighPulse.Location = new System.Drawing.Point(9, 33);
            rbHighPulse.Name = "rbHighPulse";
            rbHighPulse.Size = new System.Drawing.Size(111, 17);
            rbHighPulse.TabIndex = 12;
            rbHighPulse.Text = "Detect High Pulse";
            rbHighPulse.UseVisualStyleBackColor = true;
            // 
            // rbFallingEdge
            // 
            rbFallingEdge.AutoSize = true;
            rbFallingEdge.Location = new System.Drawing.Point(182, 10);
            rbFallingEdge.Name = "rbFallingEdge";
            rbFallingEdge.Size = new System.Drawing.Size(118, 17);
            rbFallingEdge.TabIndex = 11;
            rbFallingEdge.Text = "Detect Falling Edge";
            rbFallingEdge.UseVisualStyleBackColor = true;
            // 
            // rbRisingEdge
            // 
            rbRisingEdge.AutoSize = true;
            rbRisingEdge.Checked = true;
            rbRisingEdge.Location = new System.Drawing.Point(8, 10);
            rbRisingEdge.Name = "rbRisingEdge";
            rbRisingEdge.Size = new System.Drawing.Size(117, 17);
            rbRisingEdge.TabIndex = 10;
            rbRisingEdge.TabStop = true;
            rbRisingEdge.Text = "Detect Rising Edge";
            rbRisingEdge.UseVisualStyleBackColor = true;
            // 
            // btOK
            // 
            btOK.Location = new System.Drawing.Point(119, 90);
            btOK.Name = "btOK";
            btOK.Size = new System.Drawing.Size(75, 23);
            btOK.TabIndex = 9;
            btOK.Text = "OK";
            btOK.UseVisualStyleBackColor = true;
            btOK.Click += new EventHandler(btOK_Click);
            // 
            // cbEnableIRQ
            // 
            cbEnableIRQ.AutoSize = true;
            cbEnableIRQ.Location = new System.Drawing.Point(119, 67);
            cbEnableIRQ.Name = "cbEnableIRQ";
            cbEnableIRQ.Size = new System.Drawing.Size(81, 17);
            cbEnableIRQ.TabIndex = 14;
            cbEnableIRQ.Text = "Enable IRQ";
            cbEnableIRQ.UseVisualStyleBackColor = true;
            // 
            // Winform_PulseDetectConfig
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ClientSize = new System.Drawing.Size(303, 122);
            Controls.Add(cbEnableIRQ);
            Controls.Add(rbLowPulse);
            Controls.Add(rbHighPulse);
            Controls.Add(rbFallingEdge);
            Controls.Add(rbRisingEdge);
            Controls.Add(btOK);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Winform_PulseDetectConfig";
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Detect Pulse Configuration";
            TopMost = true;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
