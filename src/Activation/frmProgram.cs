/*
 * Shows a product's activation state. On load the form passes itself and the product details to an
 * Activation object, subscribes to its AnswerReturn event and calls CheckActivation. The handler
 * then fills label1 and toggles the two buttons according to the answer: for Expried or Lite the
 * label shows the registration and activation codes, button1 is disabled and button2, which calls
 * Deactivate, is enabled; any other answer reverses the buttons. button1_Click repeats the same
 * branch but tests the form's answer field instead of an event argument.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Activation
{
    public partial class frmProgram : System.Windows.Forms.Form
    {
        System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components may be null, so it is checked before it is disposed; base.Dispose runs
            // either way.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        public System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label2;

        public Activation objActivation;
        public frmProgram() {
            // objActivation is built before the controls, so frmProgram_Load and the handlers can
            // rely on it being non-null.
            objActivation = new Activation();

            InitializeComponent();
        }

        #region User Code

        /// <summary>
        /// Read by button1_Click and starts as Expried; the handler parameter of the same name
        /// hides this field.
        /// </summary>
        private Activation.ActivateAnswer answer = Activation.ActivateAnswer.Expried;

        private void frmProgram_Load(object sender, System.EventArgs e)
        {
            objActivation.Form = this;
            objActivation.Product = Activation.ProductType.EditorPro;
            objActivation.ProductVersion = "1.2.0";
            // The handler is attached before CheckActivation, so an answer raised during that call
            // still reaches objActivation_AnswerReturn.
            objActivation.AnswerReturn += new Activation.Answer_Return(objActivation_AnswerReturn);

            objActivation.CheckActivation ();
        }

        private void objActivation_AnswerReturn(Activation.ActivateAnswer answer)
        {
            // The label is reset to the window title first, so repeated answers replace the codes
            // instead of piling them up.
            label1.Text = this.Text;
            if (answer == Activation.ActivateAnswer.Expried || answer == Activation.ActivateAnswer.Lite) {
                label1.Text += "\nRegistrationCode = " + Activation.InsertPlace (Activation.DataSysFile.RegistrationCode) + "\nActivationCode = " + Activation.InsertPlace (Activation.DataSysFile.ActivationCode);

                button1.Enabled = false;
                button2.Enabled = true;
            } else {
                button1.Enabled = true;
                button2.Enabled = false;
            }
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            if (answer == Activation.ActivateAnswer.Expried || answer == Activation.ActivateAnswer.Lite) {
                // Unlike the handler, this appends to label1's current text without resetting it,
                // so each click adds another copy of the codes.
                label1.Text += "\nRegistrationCode = " + Activation.InsertPlace (Activation.DataSysFile.RegistrationCode) + "\nActivationCode = " + Activation.InsertPlace (Activation.DataSysFile.ActivationCode);

                button1.Enabled = false;
                button2.Enabled = true;
            } else {
                button1.Enabled = true;
                button2.Enabled = false;
            }
        }

        private void button2_Click(object sender, System.EventArgs e)
        {
            objActivation.Deactivate ();
        }

        #endregion
    }
}
