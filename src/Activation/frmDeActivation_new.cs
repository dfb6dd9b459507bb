/*
 * Runs a wizard-style form that de-activates the product online or offline, moving between tab
 * pages as the steps progress. Load builds the product label and shows the start tab. The PROCESS
 * button or the off-line button sets strStatus, confirms with a message box and shows the process
 * tab. ShowTab on that tab resets the progress bar, starts timer2 and runs the online or offline
 * step chosen by strStatus, which sets tpProcessNext and raises percentEnd to 100. timer2 then
 * fills the bar and, on the tick after it reaches 100, shows tpProcessNext and stops.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Management;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Activation
{
	public partial class frmDeActivation : Form
	{
		private string pvName = "";
		/// <summary>
		/// Location of panel1 saved at load, so the start tab can put the panel back there.
		/// </summary>
		private Point locSt = new Point();
		/// <summary>
		/// Tab shown once the bar reaches 100: StartDeActivate sets it to tbEnd and
		/// StartDeActivateOff sets it to tbOff.
		/// </summary>
		private TabPage tpProcessNext = new TabPage();
		/// <summary>
		/// Current progress-bar value, advanced by timer2_Tick.
		/// </summary>
		private int percent;
		/// <summary>
		/// Target the bar may climb to. timer2_Tick treats exactly 100 as finished, and values
		/// above 100 only stop the timer.
		/// </summary>
		private int percentEnd;
		/// <summary>
		/// Selects the path that ShowTab and timer2_Tick run: "De-Activation" for online,
		/// "De-Activation offline" for the file-based step. Any other value runs neither.
		/// </summary>
		private string strStatus = "";
		private IContainer components;
		private TabControl tabControl1;
		private TabPage tbStart;
		private TabPage tbEnd;
		private TabPage tbOff;
		private Button btnCancel;
		private Button btnAccept;
		public Button btnDeActOff;
		public Button btnFinish;
		private Timer timer2;
		private TabPage tbProcess;
		public Button btnExitOff;
		private PictureBox pictureBox4;
		private PictureBox pictureBox3;
		private PictureBox pictureBox5;
		private Label label3;
		private Label label5;
		private Panel panel6;
		private Label label9;
		private GroupBox groupBox1;
		private GroupBox groupBox6;
		private GroupBox groupBox10;
		private Label lblHeadPro;
		private GroupBox groupBox2;
		private Label lblAct;
		private Label lblProductName;
		private Label label2;
		private Label label1;
		private PictureBox picIcon;
		private Label lblReg;
		private GroupBox groupBox3;
		private Label lblEndMsg2;
		private Label lblEndMsg;
		private GroupBox groupBox12;
		private Label lblEndHead;
		private Label lbProcess;
		private ProgressBar progressBar1;
		private GroupBox groupBox4;
		private GroupBox groupBox5;
		private Label lblHeadOff;
		private Button button1;
		private Button button2;
		private Label label4;
		private Label label7;
		private Label label8;
		private ImageList imgLogo;
		private Panel panel1;
		private Label label12;
		private Label label11;
		private Label lblStartMsg2;
		private Label lblStartMsg;
		private Label lblMsgProcess;
		private TextBox textBox1;

		/// <summary>
		/// Disposes the designer components only when called from Dispose(), not from a finalizer.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
				this.components.Dispose();
			base.Dispose(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public frmDeActivation()
		{
			this.InitializeComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void frmDeActivation_new_Load(object sender, EventArgs e)
		{
			// ShowTab(tbStart) moves panel1 to locSt, so locSt is read before that call.
			Application.DoEvents();
			this.pvName = Activation.Data.Product.Name + " " + Activation.InsertDot(Activation.Data.Product.Version);
			this.Text = "License Status - " + this.pvName;
			this.locSt = this.panel1.Location;
			this.ShowTab(this.tbStart);
			int index = 0;
			// Only Capture and EditorPro are mapped, and any other type keeps logo 0. EditorPro
			// needs imgLogo to hold at least two images.
			switch (Activation.Data.Product.Type)
			{
				case Activation.ProductType.Capture:
					index = 0;
					break;
				case Activation.ProductType.EditorPro:
					index = 1;
					break;
			}
			this.picIcon.Image = this.imgLogo.Images[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnAccept_Click(object sender, EventArgs e)
		{
			// The button stays disabled while the confirmation box is open and is re-enabled
			// whatever the answer. strStatus must be set before ShowTab, which picks the online or
			// offline step from it.
			this.btnAccept.Enabled = false;
			string str1 = "This function is to de-activate your " + this.pvName + "\n\n";
			string text = str1 + "Please ensure that your computer has active internet connection before you proceed.\nThis will free your Serial Number so you can re-activate the product for 30 days.\n\n";
			string str2 = text + "Are you sure you want to proceed and de-activate " + this.pvName + " now?\n";
			string caption = this.pvName + " - De-Activation";
			if (MessageBox.Show(str2, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
			{
				this.strStatus = "De-Activation";
				this.lbProcess.Text = "De-Activation Process";
				this.lblMsgProcess.Text = "Initialising...";
				this.ShowTab(this.tbProcess);
			}
			this.btnAccept.Enabled = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowTab(TabPage objTab)
		{
			// timer2 is stopped first so no tick runs while tabs change. Only the process tab
			// turns it back on.
			this.timer2.Enabled = false;
			string name = objTab.Name;
			// Equivalent to name == "tbStart": fills the start tab and puts the PROCESS button and
			// panel1 back to their starting size and place.
			if (!(name != "tbStart"))
			{
				this.lblProductName.Text = this.pvName;
				this.lblReg.Text = Activation.InsertPlace(Activation.Data.RegistrationCode);
				this.lblAct.Text = Activation.InsertPlace(Activation.Data.ActivationCode);
				this.label11.Visible = false;
				this.label12.Visible = false;
				this.lblStartMsg.Text =
						"This feature will help you De-Activate " +
						this.pvName + " on your computer and it will provide " +
						"you with a Serial Number which you can use to " +
						"re-activate your product when you format or change hard disk of the computer you are " +
						"using presently.\r\n\r\n" +
						"However, your de-activation process will not " +
						"be complete until your product is reactivated " +
						"on an internet enabled computer " +
						"using the serial number you will get at the end of this process.\r\n\r\n" +
						"Click Process button to continue with your De-Activation process";
				lblStartMsg2.Text =
						"You will be connected to Contoso Archive Services Server Center on this computer.\r\n\r\n" +
						"This will free your serial number for 30days.\r\n\r\n" +
						"Are you sure you want to de-activate " + this.pvName + " now?";
				btnAccept.Text = "PROCESS";
				btnAccept.Size = new Size(75, 28);
				btnAccept.Location = new Point(413, 454);
				panel1.Location = locSt;
			}
			else
			{
				if (name == "tbProcess")
				{
					this.tabControl1.SelectedTab = this.tbProcess;
					Application.DoEvents();
					// The bar and both counters are reset before the timer starts, so a repeated
					// run starts from 0.
					this.progressBar1.Value = 0;
					this.percent = 0;
					this.percentEnd = 0;
					this.timer2.Enabled = true;
					this.lblHeadPro.Text = "Please Wait...";
					this.lbProcess.Text = "Initialising...";
					this.lblMsgProcess.Text = "Full Backup De-Activatio backupn process will begin.\r\nThe process will proceed as follows:";
					// A null or unknown strStatus leaves the placeholder text and starts no step.
					// percentEnd then stays 0, so each tick returns without advancing, because
					// percent 0 is not below 0.
					string str = this.strStatus;
					if (str != null)
					{
						if (!(str == "De-Activation"))
						{
							if (str == "De-Activation offline")
							{
								this.lblHeadPro.Text = "De-Activating Product Offline...";
								this.lbProcess.Text = "Initialising...";
								this.lblMsgProcess.Text = "De-Activating Product offline. \r\nThe process will proceed as follows:";
								this.StartDeActivateOff();
							}
						}
						else
						{
							this.lblHeadPro.Text = "De-Activating Product...";
							this.lbProcess.Text = "Connection to Contoso Archive Services...";
							this.lblMsgProcess.Text = "De-Activation in progress.\r\nThe process will proceed as follows:";
							this.StartDeActivate();
						}
					}
					Application.DoEvents();
					// A timer tick in the DoEvents above may already have shown the next tab, so
					// the process tab, selected above, is not selected again below.
					this.SetProgressBar();
				}
			}
			if (name != "tbProcess")
				this.tabControl1.SelectedTab = objTab;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetProgressBar()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StartDeActivateOff()
		{
			// The offline step ends with tbOff as the next tab, whose label3 names the folder in
			// Activation.filePathSys. percentEnd 100 then lets timer2 finish the bar and show that
			// tab.
			this.lbProcess.Text = "De-Activation in progress...";
			this.percentEnd = 50;
			Activation.ClearFileForDeactivate();
			this.tpProcessNext = this.tbOff;
			this.label3.Text = "This process has collected all required data for the de-activation and it is stored in a file in the " + "directory:\r\n" + Activation.filePathSys + "\r\n\r\nYou need to go to the internet enabled computer in \r\norder to complete the de-activation of " + this.pvName + ".";
			this.percentEnd = 100;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StartDeActivate()
		{
			// A failed connection test and a failed StartDeactivate give the same end texts, show
			// the off-line button and relabel Finish as TRY AGAIN. Success hides the off-line
			// button. Every outcome leads to tbEnd.
			this.percentEnd = 30;
			if (Activation.TestConnectToServer())
			{
				this.percentEnd = 70;
				if (Activation.StartDeactivate())
				{
					this.lblEndHead.Text = "De-Activation Successful complete...";
					this.lblEndMsg.Text = "Congratulations, you have successfully de-activated " + this.pvName + " on this computer " + "and your serial number is now free for another activation.";
					lblEndMsg2.Text = "It is important that you follow the instructions in the De-Activation page so as to reactivate " + this.pvName + " on another computer.";
					btnDeActOff.Visible = false;
					btnFinish.Text = "OK";
				}
				else
				{
					lblEndHead.Text = "De-Activation not completed.";
					lblEndMsg.Text = "There was an error while trying to completely de-activate your product from Contoso Archive Services";
					lblEndMsg2.Text = "Please contact Contoso Archive Services Customer care and/or check the internet connection on the computer";
					btnDeActOff.Visible = true;
					btnFinish.Text = "TRY AGAIN";
				}
			}
			else
			{
				this.percentEnd = 70;
				this.lblEndHead.Text = "De-Activation not completed.";
				lblEndMsg.Text = "There was an error while trying to completely de-activate your product from Contoso Archive Services";
				lblEndMsg2.Text = "Please contact Contoso Archive Services Customer care and/or check the internet connection on the computer";
				btnDeActOff.Visible = true;
				btnFinish.Text = "TRY AGAIN";
			}
			this.tpProcessNext = this.tbEnd;
			this.percentEnd = 100;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void timer2_Tick(object sender, EventArgs e)
		{
			// At percentEnd 100, the first tick fills the bar to 100 in one loop, pumping messages
			// at each step so it repaints. The next tick finds percent equal to 100, shows
			// tpProcessNext and stops the timer. For example, from percent 30, the first tick runs
			// 31 to 100 and the second switches the tab.
			if (this.percentEnd >= 100)
			{
				if (this.percentEnd == 100)
				{
					if (this.percent < this.percentEnd)
					{
						while (this.percent < 100)
						{
							this.percent = this.percent + 1;
							this.progressBar1.Value = this.percent;
							Application.DoEvents();
						}
					}
					else
					{
						this.percent = 100;
						this.progressBar1.Value = this.percent;
						Application.DoEvents();
						this.ShowTab(this.tpProcessNext);
						// ShowTab has already stopped the timer, and this keeps it off after that
						// call returns.
						this.timer2.Enabled = false;
					}
				}
				else
					this.timer2.Enabled = false;
			}
			else
			{
				// Below 100 the bar moves one step per tick toward percentEnd, but not while
				// percentEnd is 90 or more. When percent reaches exactly 30, the step for
				// strStatus is started from here, the same call ShowTab makes.
				if (this.percentEnd >= 90 || this.percent >= this.percentEnd)
					return;
				++this.percent;
				this.progressBar1.Value = this.percent;
				Application.DoEvents();
				if (this.percent != 30)
					return;
				string str = this.strStatus;
				if (str == null)
					return;
				if (!(str == "De-Activation"))
				{
					if (!(str == "De-Activation offline"))
						return;
					this.StartDeActivateOff();
				}
				else
					this.StartDeActivate();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnDeActOff_Click(object sender, EventArgs e)
		{
			// strStatus is set before the prompt, so it stays "De-Activation offline" even if the
			// user answers No, until PROCESS sets it again.
			this.strStatus = "De-Activation offline";
			string str1 = "This function is to de-activate " + this.pvName + " on this computer but hard disk and operating system are not going to be formated.\n\n";
			string str2 = str1 + "This only be practicable if your computer does not have active internet connection at present.\n\n" + "Safety Note: You need to start " + this.pvName + " as administrator else it cannot complete " + "the de-activation process.\n\n" + "Do you still wish to continue with this process?";
			string caption = this.pvName + " - De-Activation off line";
			if (MessageBox.Show(str2, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) != DialogResult.Yes)
				return;
			this.lbProcess.Text = "De-Activation off line";
			this.lblMsgProcess.Text = "Initialising...";
			// DoEvents repaints the new labels before ShowTab runs the offline step.
			Application.DoEvents();
			this.ShowTab(this.tbProcess);
		}
	}
}
