/*
 * A user control that pairs a button-styled check box with a seconds spinner. UseTimer reads and
 * writes the check box state, and TimeValue reads the spinner. The spinner starts at 5 and is
 * bounded to 1 through 60, so a caller never sees a zero or negative delay.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RenteRo.Parts
{
    /// <summary>
    /// Timer mode switch with its delay: while UseTimer is on, the owner counts TimeValue seconds
    /// down after each captured pair and then captures the next one.
    /// </summary>
    public class TimerButton : UserControl
    {
        private IContainer components = null;
        private CheckBox chkTimer;
        private NumericUpDown numDelay;

        public TimerButton()
        {
            InitializeComponent();
        }

        public bool UseTimer
        {
            get { return chkTimer.Checked; }
            set { chkTimer.Checked = value; }
        }

        /// <summary>
        /// The delay in seconds.
        /// </summary>
        public int TimeValue
        {
            // The spinner's bounds keep the value between 1 and 60, so the cast always yields an
            // int in that range.
            get { return (int)numDelay.Value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.chkTimer = new System.Windows.Forms.CheckBox();
            this.numDelay = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numDelay)).BeginInit();
            this.SuspendLayout();
            // 
            // chkTimer
            // 
            this.chkTimer.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkTimer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkTimer.Name = "chkTimer";
            this.chkTimer.TabIndex = 0;
            this.chkTimer.TabStop = false;
            this.chkTimer.Text = "Timer";
            this.chkTimer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numDelay
            // 
            this.numDelay.Dock = System.Windows.Forms.DockStyle.Right;
            this.numDelay.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.numDelay.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numDelay.Name = "numDelay";
            this.numDelay.Size = new System.Drawing.Size(40, 20);
            this.numDelay.TabIndex = 1;
            this.numDelay.TabStop = false;
            this.numDelay.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // TimerButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkTimer);
            this.Controls.Add(this.numDelay);
            this.Name = "TimerButton";
            this.Size = new System.Drawing.Size(100, 24);
            ((System.ComponentModel.ISupportInitialize)(this.numDelay)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
