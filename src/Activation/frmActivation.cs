/*
 * Runs a multi-page activation wizard on one tab control, moving between a start page, online
 * registration-code entry, customer-information entry, offline activation, a shared processing
 * page and an end page. Each Next or Back handler calls ShowTab, which prepares and selects a
 * page. Work that needs the server is done by setting strStatus and showing tbProcess, which
 * resets the progress counters and starts timer1. On the 30th tick, timer1_Tick runs the operation
 * named by strStatus. That operation stores the follow-up page in tpProcessNext (or tpProcessBack)
 * and raises percentEnd to 100, and the timer then fills the bar and shows that page. flagStartErr
 * is shared across these steps and tells the start and registration pages to show their error
 * layout on the next visit.
 */
#region --- IMPORT ---
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
#endregion


namespace Activation
{
    /// <summary>
    /// Summary description for frmActivation.
    /// </summary>
    public partial class frmActivation : System.Windows.Forms.Form
    {
        /// <summary>
        /// Designer-created controls, built by InitializeComponent; the three tab-page fields
        /// declared further down are assigned by code instead.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tbStart;
        public System.Windows.Forms.Button btnQuit;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.TabPage tbEnd;
        public System.Windows.Forms.Button btnQuitEnd;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblMsgHeadEnd;
        private System.Windows.Forms.LinkLabel lblLinkBuy;
        private System.Windows.Forms.TabPage tbInfo;
        private System.Windows.Forms.Button btnBackInfo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnNextInfo;
        private System.Windows.Forms.Button btnQuit3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox chkHaveInfo;
        private System.Windows.Forms.Panel pnCus;
        private System.Windows.Forms.TextBox txtCountry;
        private System.Windows.Forms.TextBox txtState;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtPosition;
        private System.Windows.Forms.TextBox txtCompany;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtPhoneNumber;
        private System.Windows.Forms.TextBox txtPostalCode;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox txtLastName;
        private System.Windows.Forms.TextBox txtFirstName;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Button btnEmailSearch;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TabPage tbReg;
        private System.Windows.Forms.Button btnBackReg;
        private System.Windows.Forms.Button btnNextReg;
        private System.Windows.Forms.Button btnQuit2;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TextBox txtRegCode;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblRegSug;
        private System.Windows.Forms.LinkLabel lblLinkBuy2;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TabPage tbActOff;
        private System.Windows.Forms.Button btnBackActOff;
        private System.Windows.Forms.Button btnNextActOff;
        private System.Windows.Forms.Button btnQuitActOff;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Panel pnRegCode;
        private System.Windows.Forms.TextBox txtRegCodeOff;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel pnActCode;
        private System.Windows.Forms.TextBox txtActCode;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Panel pnRdo;
        private System.Windows.Forms.RadioButton rdoActOff;
        private System.Windows.Forms.RadioButton rdoLater;
        private System.Windows.Forms.RadioButton rdoActOnline;
        private System.Windows.Forms.Panel pnRegOn;
        private System.Windows.Forms.TabPage tbProcess;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.LinkLabel lblLinkBuy3;
        private System.Windows.Forms.LinkLabel lblLinkHowGetAct;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.PictureBox picIcon;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.Label lblHeadPro;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label lblRegOnErr;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.Label lblEndHead;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Label lblMsgProcess;
        private System.Windows.Forms.Label lblProcessing;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.ImageList imgLogo;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.Label lblProductStatus;
        private System.Windows.Forms.Label lblProductName;
        private System.Windows.Forms.Label lblReg;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.Label lblStartErr;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblMsgEnd;

        /// <summary>
        /// Set by StartConnect from the connection test; timer1_Tick reads it only when strStatus
        /// is empty, to choose between tpProcessNext and tpProcessBack.
        /// </summary>
        private bool flag_process;
        /// <summary>
        /// Current progress-bar value, raised by one per timer tick while it is below percentEnd.
        /// </summary>
        private int percent;
        /// <summary>
        /// Target the timer advances percent toward; ShowTab sets it to 30 so the operation fires
        /// at 30, and each operation sets it to 100 to end the run.
        /// </summary>
        private int percentEnd;
        /// <summary>
        /// Selects the operation for the processing page: "RegOnline", "Buy", "Activate",
        /// "ActivateInfo" or "ActivateOffline"; ShowTab and timer1_Tick both switch on it.
        /// </summary>
        private string strStatus;
        /// <summary>
        /// Holds the first character of the customer-search reply; StartActivateInfo sends only
        /// cusID when it equals "1".
        /// </summary>
        private string md;
        /// <summary>
        /// Customer identifier taken from the first field of a matching search reply, and cleared
        /// whenever the search does not match.
        /// </summary>
        private string cusID;
        private string pvName;
        /// <summary>
        /// Registration code already stored in Activation.Data; when it is non-empty, the start
        /// page keeps the code boxes filled instead of clearing them.
        /// </summary>
        private string regGet;
        /// <summary>
        /// Page that started a purchase; the "Buy" run uses it as both its next and its back page,
        /// so the wizard returns there.
        /// </summary>
        private System.Windows.Forms.TabPage pageBuy;
        /// <summary>
        /// Error marker read and cleared by ShowTab: on tbStart it selects offline activation and
        /// shifts pnRdo down, and on tbReg it changes the hint text and shifts pnRegOn down.
        /// </summary>
        private bool flagStartErr;
        /// <summary>
        /// Design-time positions of pnRdo and pnRegOn, captured in Load, so each error shift of 60
        /// pixels is measured from the original spot and never accumulates.
        /// </summary>
        private Point localStart;
        private Point localReg;
        /// <summary>
        /// Pages the timer shows when a processing run finishes; operations assign them before
        /// percentEnd reaches 100.
        /// </summary>
        private System.Windows.Forms.TabPage tpProcessNext;
        private System.Windows.Forms.TabPage tpProcessBack;

        /// <summary>
        /// DoEvents is called around InitializeComponent to process pending window messages while
        /// the controls are built.
        /// </summary>
        public frmActivation()
        {
            
            //
            // Required for Windows Form Designer support
            //
            Application.DoEvents();
            InitializeComponent();
            Application.DoEvents();
            
            // Starts the string state as empty, so checks such as regGet != "" and strStatus == ""
            // see no value instead of null.
            strStatus = "";
            md = "";
            cusID = "";
            pvName = "";
            regGet = "";
            localStart = new Point();
            localReg= new Point();
            // Placeholder pages have an empty Name, so ShowTab matches no case and does nothing if
            // a run ends before a real target page was assigned.
            tpProcessNext = new TabPage();
            tpProcessBack = new TabPage();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only a managed dispose releases the designer container; base.Dispose runs in both
            // cases.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Event Load
        /// <summary>
        /// Fills in the product title and any stored registration code, records panel positions,
        /// shows the start page and picks the product logo.
        /// </summary>
        private void frmNew_Load(object sender, System.EventArgs e)
        {
            Application.DoEvents();
            // pvName is reused in the window title, the purchase link text and the success
            // message.
            pvName = Activation.Data.Product.Name + "  Version:  " + Activation.InsertDot(Activation.Data.Product.Version);
            regGet = Activation.Data.RegistrationCode;
            this.Text = " Activation for " + pvName;
            lblProductName.Text = pvName;

            // These positions must be read before ShowTab(tbStart) below, because ShowTab places
            // pnRdo at localStart, which would otherwise still be (0,0).
            localStart = pnRdo.Location;
            localReg = pnRegOn.Location;

            Point location = panel1.Location;
            // With a stored code, the code label pair becomes visible, both code boxes are
            // pre-filled in InsertPlace format, and panel1 moves up 10 pixels.
            if (regGet != "")
            {
                this.lblReg.Visible = true;
                this.label3.Visible = true;
                lblReg.Text = Activation.InsertPlace(regGet);
                txtRegCode.Text = Activation.InsertPlace(regGet);
                txtRegCodeOff.Text = Activation.InsertPlace(regGet);
                panel1.Location = new Point(location.X, location.Y - 10);
            }
            else
            {
                this.lblReg.Visible = false;
                this.label3.Visible = false;
                lblReg.Text = "";
                panel1.Location = location;
            }

            strStatus = "";

            Application.DoEvents();
            ShowTab(tbStart);
            int ind = 0;
            // Capture maps to logo 0 and EditorPro to logo 1; any other product type keeps index
            // 0.
            switch (Activation.Data.Product.Type)
            {
                case ProductType.Capture:
                    ind = 0;
                    break;
                case ProductType.EditorPro:
                    ind = 1;
                    break;
            }

            picIcon.Image = imgLogo.Images[ind];
            Application.DoEvents();
        }
        #endregion

        #region Event Click
        /// <summary>
        /// Clears flagStartErr first, so a page reached from here uses the normal layout, then
        /// branches on the selected radio button.
        /// </summary>
        private void btnNext_Click(object sender, System.EventArgs e)
        {
            flagStartErr = false;
            if (rdoActOnline.Checked)
            {
                strStatus = "RegOnline";
                ShowTab(this.tbProcess);
            }
            else if (rdoActOff.Checked)
            {
                ShowTab(this.tbActOff);
            }
            else if (rdoLater.Checked)
            {
                // When the form is shown with ShowDialog, setting DialogResult closes it with
                // Cancel; rdoLater is disabled on an expired answer, so this path needs a
                // non-expired state.
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Starts a "Buy" processing run from the start page, then calls StartBuy at once, without
        /// waiting for the timer; StartBuy opens the purchase page unless flagStartErr is set.
        /// </summary>
        private void lblLinkBuy_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            pageBuy = tbStart;
            Buy(tbStart);
            StartBuy();

        }

        private void btnBackEnd_Click(object sender, System.EventArgs e)
        {
            ShowTab(this.tbStart);
        }

        /// <summary>
        /// Clearing the email raises its TextChanged handler, which empties the customer fields
        /// before tbReg is shown.
        /// </summary>
        private void btnBackInfo_Click(object sender, System.EventArgs e)
        {
            txtEmail.Text = "";
            ShowTab(this.tbReg);
        }

        /// <summary>
        /// The button stays disabled while the run is in progress; StartActivateInfo enables it
        /// again when it finishes.
        /// </summary>
        private void btnNextInfo_Click(object sender, System.EventArgs e)
        {
            btnNextInfo.Enabled = false;
            strStatus = "ActivateInfo";
            ShowTab(this.tbProcess);
        }

        /// <summary>
        /// Looks up an existing customer by the entered email and, on a matching reply, fills the
        /// read-only customer panel; any other outcome clears the fields and unlocks the panel for
        /// manual entry.
        /// </summary>
        private void btnEmailSearch_Click(object sender, System.EventArgs e)
        {
            btnEmailSearch.Text = "... Search ...";
            btnEmailSearch.Enabled = false;
            txtEmail.Enabled = false;

            // With no connection, the search is abandoned and the wizard returns to the start
            // page.
            if (Activation.TestConnectToServer())
            {
                // The token is built from the code with its dashes removed; an empty token is
                // treated like a failed lookup.
                string regCode = txtRegCode.Text.Trim().Replace("-", "");
                string webserver = Activation.GenToken(regCode);
                if (webserver != "")
                {
                    string email = txtEmail.Text.Trim();
                    string retVal = "";
                    int email_len = email.Length;

                    // The request is the token, the tag, a two-digit length for emails under 100
                    // characters, then the email; for example, an 11-character email adds "11",
                    // and a 9-character one adds "09".
                    webserver = webserver + "<searchcustomer>";
                    if (email_len < 10) { webserver = webserver + "0"; }
                    webserver = webserver + "" + email_len + "" + email;

                    string result = Activation.SendDataToServer(webserver, "sendsearchcustomer");
                    // The reply's dataset tag is stripped first; an empty remainder means no reply
                    // and falls to the manual-entry branch.
                    result = result.Replace("<NewDataSet>", "");
                    if (result != "")
                    {
                        try
                        {
                            // The first character is the reply status; only "1" goes on to parse a
                            // customer record.
                            md = result.Substring(0, 1);
                            if (md == "1")
                            {
                                md = "";
                                pnCus.Enabled = false;

                                // Drops the status character and the character after it; the rest
                                // must pass CheckDataValidCallBack against the request before it
                                // is used.
                                result = result.Substring(2, (result.Length - 2));
                                if (Activation.CheckDataValidCallBack(webserver, result))
                                {
                                    // Skips a prefix whose length comes from the request text
                                    // without its tag, leaving a four-digit length followed by the
                                    // record.
                                    result = result.Substring(webserver.Replace("<searchcustomer>", "").Trim().Length, ((result.Trim().Length) - webserver.Replace("</searchcustomer>", "").Trim().Length));
                                    // The record is comma-separated with double quotes around
                                    // values; a short reply or a non-numeric length throws, and
                                    // the catch below resets the form.
                                    int countLen = int.Parse(result.Substring(0, 4));
                                    string subresult = result.Substring(4, countLen);
                                    string[] arrCus = subresult.Split(',');
                                    // Field 4 is the stored email, and the record is used only
                                    // when it equals the typed email exactly; fields 0–2 and 5–13
                                    // supply the ID and the customer details.
                                    retVal = arrCus[4].Replace("\"", "");
                                    if (retVal == email)
                                    {
                                        cusID = arrCus[0].Replace("\"", "");
                                        txtFirstName.Text = arrCus[1].Replace("\"", "");
                                        txtLastName.Text = arrCus[2].Replace("\"", "");
                                        txtCompany.Text = arrCus[5].Replace("\"", "");
                                        txtPosition.Text = arrCus[6].Replace("\"", "");
                                        txtAddress.Text = arrCus[8].Replace("\"", "");
                                        txtState.Text = arrCus[9].Replace("\"", "");
                                        txtCity.Text = arrCus[10].Replace("\"", "");
                                        txtCountry.Text = arrCus[11].Replace("\"", "");
                                        txtPostalCode.Text = arrCus[12].Replace("\"", "");
                                        txtPhoneNumber.Text = arrCus[13].Replace("\"", "");
                                        txtPhoneNumber.Text = arrCus[13].Replace("\"", "");

                                        chkHaveInfo.Checked = true;
                                        btnEmailSearch.Enabled = true;
                                    }
                                    else
                                    {
                                        cusID = "";
                                        ClearTextInfo();
                                        pnCus.Enabled = true;
                                        chkHaveInfo.Checked = false;
                                        btnEmailSearch.Enabled = false;
                                        this.txtFirstName.SelectAll();
                                        this.txtFirstName.Focus();
                                    }
                                }
                                else
                                {
                                    cusID = "";
                                    ClearTextInfo();
                                    pnCus.Enabled = true;
                                    chkHaveInfo.Checked = false;
                                    this.btnEmailSearch.Enabled = false;
                                    this.txtFirstName.SelectAll();
                                    this.txtFirstName.Focus();
                                }
                            }
                            else
                            {
                                md = "";
                                cusID = "";
                                ClearTextInfo();
                                pnCus.Enabled = true;
                                chkHaveInfo.Checked = false;
                                btnEmailSearch.Enabled = false;
                                this.txtFirstName.SelectAll();
                                this.txtFirstName.Focus();
                            }
                        }
                        catch
                        {
                            // A failure while parsing the reply is handled like a non-matching
                            // search.
                            cusID = "";
                            ClearTextInfo();
                            pnCus.Enabled = true;
                            chkHaveInfo.Checked = false;
                            this.btnEmailSearch.Enabled = false;
                            this.txtFirstName.SelectAll();
                            this.txtFirstName.Focus();
                        }
                    }
                    else
                    {
                        cusID = "";
                        ClearTextInfo();
                        pnCus.Enabled = true;
                        chkHaveInfo.Checked = false;
                        this.btnEmailSearch.Enabled = false;
                        this.txtFirstName.SelectAll();
                        this.txtFirstName.Focus();
                    }
                }
                else
                {
                    cusID = "";
                    ClearTextInfo();
                    pnCus.Enabled = true;
                    chkHaveInfo.Checked = false;
                    this.btnEmailSearch.Enabled = false;
                    this.txtFirstName.SelectAll();
                    this.txtFirstName.Focus();
                }
            }
            else
            {
                ShowTab(this.tbStart);
            }
            // Whatever the outcome, the email box is re-enabled and the button caption is
            // restored.
            this.txtEmail.Enabled = true;
            this.btnEmailSearch.Text = "Search";
            
        }
        #endregion

        #region Event TextChanged
        /// <summary>
        /// Toggling "have info" re-evaluates the email state, which clears the customer fields,
        /// then returns focus to the email box.
        /// </summary>
        private void chkHaveInfo_CheckedChanged(object sender, System.EventArgs e)
        {
            InformEmail();
            txtEmail.Focus();
        }

        private void txtEmail_TextChanged(object sender, System.EventArgs e)
        {
            InformEmail();
        }

        private void txtFirstName_TextChanged(object sender, System.EventArgs e)
        {
            CheckValueSubmit();
        }

        private void txtLastName_TextChanged(object sender, System.EventArgs e)
        {
            CheckValueSubmit();
        }

        private void txtAddress_TextChanged(object sender, System.EventArgs e)
        {
            CheckValueSubmit();
        }

        private void txtCity_TextChanged(object sender, System.EventArgs e)
        {
            CheckValueSubmit();
        }

        private void txtCountry_TextChanged(object sender, System.EventArgs e)
        {
            CheckValueSubmit();
        }
        #endregion

        #region Protected Method
        /// <summary>
        /// Fills the end page with an error heading and message for "NOTFOUNDKEY" or "IMPOSSIBLE"
        /// and makes tbEnd the next page; any other type leaves the labels as they were.
        /// </summary>
        private void pageEndError(string type)
        {
            switch (type)
            {
                case "NOTFOUNDKEY":
                        lblEndHead.Text = "Registration code was not found!";
                        lblMsgHeadEnd.Text = "The Registration code was not found in the databases. In order to use Registration for the API, you need to enter the correct system registration code.";
                    break;
                case "IMPOSSIBLE":
                        lblEndHead.Text = "Software cannot be activated!";
                        lblMsgHeadEnd.Text = "System is unable to activate this software.";
                    break;		
            } 
            // The timer shows tbEnd when the run finishes, and the end button reads "Close" for
            // errors or "Next" for success.
            tpProcessNext = tbEnd;
            btnQuitEnd.Text = "Close";
        }

        private void pageEndSuccess()
        {
            lblEndHead.Text = "Successfully activated!";
            lblMsgHeadEnd.Text = "Software " + this.pvName + " has been " + "successfully activated. Thank you for choosing this product. We hope that you will find it useful.";
            tpProcessNext = tbEnd;
            btnQuitEnd.Text = "Next";
        }

        /// <summary>
        /// Remembers the page to return to and starts a "Buy" processing run, which only checks the
        /// connection before showing objPage again.
        /// </summary>
        private void Buy(TabPage objPage)
        {
            pageBuy = objPage;
            strStatus = "Buy";
            ShowTab(this.tbProcess);
        }

        /// <summary>
        /// Called on every email or checkbox change; clears the customer fields and then sets which
        /// controls are usable from the checkbox and the email's validity.
        /// </summary>
        private void InformEmail()
        {
            ClearTextInfo();
            // Checked means an existing customer: the panel stays locked and Search is enabled
            // only for a valid email.
            if (chkHaveInfo.Checked)
            {
                pnCus.Enabled = false;
                if (CheckValidEmail(this.txtEmail.Text))
                {
                    btnEmailSearch.Enabled = true;
                }
                else
                {
                    btnEmailSearch.Enabled = false;
                }
            }
            else
            {
                // Unchecked means a new customer: Search stays off, and the panel opens for typing
                // once the email is valid.
                btnEmailSearch.Enabled = false;
                if (CheckValidEmail(this.txtEmail.Text))
                {
                    pnCus.Enabled = true;
                    this.txtFirstName.SelectAll();
                    this.txtFirstName.Focus();
                }
                else
                {
                    pnCus.Enabled = false;
                }
            }

            // Clearing the fields can invalidate the form, so the Next button state is recomputed
            // last.
            CheckValueSubmit();
        }

        private void ClearTextInfo()
        {
            this.txtFirstName.Text = "";
            this.txtLastName.Text = "";
            this.txtCompany.Text = "";
            this.txtPosition.Text = "";
            this.txtAddress.Text = "";
            this.txtState.Text = "";
            this.txtCity.Text = "";
            this.txtCountry.Text = "";
            this.txtPostalCode.Text = "";
            this.txtPhoneNumber.Text = "";
        }

        /// <summary>
        /// Next is enabled only when first name, last name, email, address, city and country are
        /// all non-empty; company, position, state, postal code and phone are optional.
        /// </summary>
        private void CheckValueSubmit()
        {
            if (this.txtFirstName.Text != "" && this.txtLastName.Text != "" && this.txtEmail.Text != "" && this.txtAddress.Text != "" && txtCity.Text != "" && txtCountry.Text != "")
            {
                btnNextInfo.Enabled = true;
            }
            else
            {
                btnNextInfo.Enabled = false;
            }
        }

        private bool CheckValidEmail(string email)
        {
            System.Text.RegularExpressions.Regex objRegex;
            objRegex = new System.Text.RegularExpressions.Regex(@"^[a-zA-Z_0-9\.-]+@[A-Za-z_0-9\.-]+\.([A-Za-z]{2,4})$");

            if (objRegex.IsMatch(email))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region Form TabPage
        /// <summary>
        /// Prepares and selects a page by its Name; the processing page also resets and starts the
        /// timer-driven run described by strStatus.
        /// </summary>
        private void ShowTab(TabPage objTab)
        {
            switch (objTab.Name)
            {
                case "tbStart":
                    // An expired activation removes the option to activate later.
                    if (Activation.ans == ActivateAnswer.Expried)
                    {
                        rdoLater.Enabled = false;
                    }
                    else
                    {
                        rdoLater.Enabled = true;
                    }
                    // After an error, offline activation is preselected and the radio panel moves
                    // 60 pixels below its recorded position; the flag is then cleared for later
                    // visits.
                    if (flagStartErr)
                    {
                        flagStartErr = false;
                        rdoActOff.Checked = true;
                        pnRdo.Location = new Point(localStart.X, localStart.Y + 60);
                    }
                    else
                    {
                        pnRdo.Location = localStart;
                        rdoActOnline.Checked = true;
                    }
                    string strlink = "Purchase online for download and activation code " + pvName + ".";
                    lblLinkBuy.Text = strlink;
                    lblLinkBuy2.Text = strlink;
                    lblLinkBuy3.Text = strlink;
                    // Typed codes are kept only when a stored code exists; the activation code and
                    // email are always cleared.
                    if (regGet == "")
                    {
                        this.txtRegCode.Text = "";
                        this.txtRegCodeOff.Text = "";
                    }
                    this.txtActCode.Text = "";
                    this.txtEmail.Text = "";

                    this.tabControl1.SelectedTab = tbStart;
                    Application.DoEvents();
                    break;
                case "tbInfo":
                    // The information page needs the server; without a connection, ShowTab calls
                    // itself for the start page.
                    if (Activation.TestConnectToServer())
                    {
                        this.tabControl1.SelectedTab = tbInfo;
                        InformEmail();
                        this.txtEmail.SelectAll();
                        this.txtEmail.Focus();
                    }
                    else
                    {
                        ShowTab(this.tbStart);
                    }
                    break;
                case "tbReg":
                    // On an error return, this replaces the hint text set by StartActivate and
                    // shifts the entry panel down 60 pixels.
                    if (flagStartErr)
                    {
                        flagStartErr = false;
                        lblRegSug.Text = "Please enter your registration code or also get a new registration key :";
                        pnRegOn.Location = new Point(localReg.X, localReg.Y + 60);
                    }
                    else
                    {
                        pnRegOn.Location = localReg;
                    }
                    
                    this.tabControl1.SelectedTab = tbReg;
                    this.txtRegCode.SelectAll();
                    this.txtRegCode.Focus();
                    break;
                case "tbActOff":
                    this.tabControl1.SelectedTab = tbActOff;
                    this.txtRegCodeOff.SelectAll();
                    this.txtRegCodeOff.Focus();
                    break;
                // Each run starts at 0 with a target of 30, so timer1_Tick triggers the operation
                // on its 30th tick; flag_process starts false until StartConnect sets it.
                case "tbProcess":
                    this.tabControl1.SelectedTab = tbProcess;
                    Application.DoEvents();
                    this.progressBar1.Value = 0;
                    this.percent = 0;
                    this.percentEnd = 30;
                    this.timer1.Enabled = true;
                    flag_process = false;
                    lblHeadPro.Text = "Setup is checking your internet connection...";
                    lblProcessing.Text = "Please wait...";
                    lblMsgProcess.Text = " Setup is now attempting to connect ...              ";
                    Application.DoEvents();
                    // Only "RegOnline" and "Buy" set their destination pages here; the other
                    // operations assign tpProcessNext themselves while they run.
                    switch (strStatus)
                    {
                        case "RegOnline":
                            tpProcessNext = tbReg;
                            tpProcessBack = tbStart;
                            break;
                        case "Buy":
                            tpProcessNext = pageBuy;
                            tpProcessBack = pageBuy;
                            break;
                        case "Activate":
                            lblHeadPro.Text = "Requesting information from server...";
                            break;
                        case "ActivateInfo":
                            lblHeadPro.Text = "Setup is now registering your information ...";
                            break;
                        case "ActivateOffline":
                            lblHeadPro.Text = "Setup is now activating in offline mode ...";
                            lblProcessing.Text = "Processing";
                            lblMsgProcess.Text = " Setup is now attempting to activate in offline mode ...";
                            break;
                    }
                    Application.DoEvents();
                    SetProgressBar();
                    break;
                case "tbEnd":
                    this.tabControl1.SelectedTab = tbEnd;
                    break;
            }
        }

        private void SetProgressBar()
        {
        }

        /// <summary>
        /// Checks the connection, records the result in flag_process and labels, and sets
        /// percentEnd to 100 either way, so the timer finishes the run.
        /// </summary>
        private void StartConnect()
        {
            if (Activation.TestConnectToServer())
            {
                flag_process = true;
                lblHeadPro.Text = "Setup has checked your internet connection";
                lblProcessing.Text = "Finished";
            }
            else
            {
                flag_process = false;
                lblHeadPro.Text = "Setup has checked your internet connection";
                lblProcessing.Text = "Could not connect";
            }
            percentEnd = 100;
        }
	
        /// <summary>
        /// Opens the purchase URL for the current product ID and marks all three buy links visited,
        /// or, when flagStartErr is set, shows a message asking to go back and retry.
        /// </summary>
        private void StartBuy()
        {
            string url = "http://www.store.example/secure/orders.php?action=select&product=" + Activation.Data.Product.ID;
            if(!flagStartErr){
                Activation.OpenInternet(url);
                this.lblLinkBuy.LinkVisited = true; 
                this.lblLinkBuy2.LinkVisited = true; 
                this.lblLinkBuy3.LinkVisited = true;
            }else{
                MessageBox.Show("Could not connect to ZENROVEX server!! \nPlease back to first page and retry.", "information message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Sends the customer details with the registration-code token and, on an accepted reply,
        /// activates the software and prepares the success page; all server or parse failures lead
        /// to the "IMPOSSIBLE" end page.
        /// </summary>
        private void StartActivateInfo()
        {
            if (Activation.TestConnectToServer())
            {
                lblProcessing.Text = "Finished";
                percentEnd = 50;
                lblProcessing.Text = "Processing";

                string regCode = this.txtRegCode.Text.Trim().Replace("-", "");
                string webserver = Activation.GenToken(regCode);

                if (webserver != "")
                {
                    // With md equal to "1", only the customer ID is sent under the
                    // online-registration tag; otherwise the full record is sent under the
                    // register-and-activate tag.
                    webserver = webserver + "<actupinss>";
                    string xmlCus = "";
                    int xmlLen = 0;

                    if (md == "1")
                    {
                        xmlCus = cusID.Trim();
                        webserver = webserver + "<registeronline>";
                    }
                    else
                    {
                        // The record is 13 comma-separated values: first, last, a company flag,
                        // email, company, position, an empty value, address, state, city, country,
                        // postal code and phone; commas are removed from each input so fields
                        // cannot split.
                        xmlCus = xmlCus + this.txtFirstName.Text.Trim().Replace(",", "") + ",";
                        xmlCus = xmlCus + this.txtLastName.Text.Trim().Replace(",", "") + ",";

                        // The third value is "0" when a company was entered and "-1" when it is
                        // empty.
                        if (this.txtCompany.Text != "")
                        {
                            xmlCus = xmlCus + "0,";
                        }
                        else
                        {
                            xmlCus = xmlCus + "-1,";
                        }

                        xmlCus = xmlCus + this.txtEmail.Text.Trim().Replace(",", "") + ",";
                        xmlCus = xmlCus + this.txtCompany.Text.Trim().Replace(",", "") + ",";
                        xmlCus = xmlCus + this.txtPosition.Text.Trim().Replace(",", "") + ",";

                        xmlCus = xmlCus + ",";

                        xmlCus = xmlCus + this.txtAddress.Text.Trim().Replace(",", "") + ",";
                        xmlCus = xmlCus + this.txtState.Text.Trim().Replace(",", "") + ",";
                        xmlCus = xmlCus + this.txtCity.Text.Trim().Replace(",", "") + ",";
                        xmlCus = xmlCus + this.txtCountry.Text.Trim().Replace(",", "") + ",";
                        xmlCus = xmlCus + this.txtPostalCode.Text.Trim().Replace(",", "") + ",";
                        xmlCus = xmlCus + this.txtPhoneNumber.Text.Trim().Replace(",", "");

                        webserver = webserver + "<registerandactivate>";
                    }


                    // The length is left-padded to four digits for lengths under 10000; for
                    // example, a 57-character record gives "0057" and a 9-character one gives
                    // "0009".
                    xmlLen = xmlCus.Length;

                    if (xmlLen < 10) { webserver = webserver + "0"; }
                    if (xmlLen < 100) { webserver = webserver + "0"; }
                    if (xmlLen < 1000) { webserver = webserver + "0"; }

                    webserver = webserver + "" + xmlLen + "" + xmlCus;

                    string result = Activation.SendDataToServer(webserver, "sendactupinss");
                    result = result.Replace("<NewDataSet>", "");

                    if (result != "")
                    {
                        try
                        {
                            // The reply is split on commas, and the fourth value must pass
                            // CheckDataValidCallBack; a reply with fewer than four values throws
                            // and ends in the catch.
                            string[] arr = result.Split(',');
                            if (Activation.CheckDataValidCallBack(webserver, arr[3]))
                            {
                                // Success requires values "1","1","1", or "1" first with "2"
                                // third; any other combination ends with the "IMPOSSIBLE" page.
                                if ((arr[0] == "1" && arr[1] == "1" && arr[2] == "1") || (arr[0] == "1" && arr[2] == "2"))
                                {
                                    lblProcessing.Text = "Activating";
                                    percentEnd = 75;
                                    Activation.ActivateSoftware(regCode);
                                    lblHeadPro.Text = "Installation complete.";
                                    pageEndSuccess();
                                }
                                else
                                {
                                    pageEndError("IMPOSSIBLE");
                                }
                            }
                            else
                            {
                                pageEndError("IMPOSSIBLE");
                            }
                        }
                        catch
                        {
                            pageEndError("IMPOSSIBLE");
                        }
                    }
                    else
                    {
                        pageEndError("IMPOSSIBLE");
                    }
                }
                else
                {
                    pageEndError("IMPOSSIBLE");
                }
            }
            else
            {
                // With no connection, the next page is tbStart with the error layout.
                lblProcessing.Text = "Error processing! Please go back and retry.";
                flagStartErr = true;
                tpProcessNext = tbStart;
            }
            // Setting 100 here in every path lets the timer complete the bar and move to
            // tpProcessNext.
            percentEnd = 100;
            btnNextInfo.Enabled = true;
        }

        /// <summary>
        /// Asks the server about the entered registration code and routes by the reply: activate,
        /// collect customer info, ask for another code, report an unknown code, or return to the
        /// start page.
        /// </summary>
        private void StartActivate()
        {
            if (Activation.TestConnectToServer())
            {
                lblProcessing.Text = "Finished";
                percentEnd = 50;
                lblProcessing.Text = "Processing";
                string regCode = this.txtRegCode.Text.Trim().Replace("-", "");
                string webserver = Activation.GenToken(regCode);
                if (webserver != "")
                {
                    // This request carries only the token and the tag, with no payload.
                    webserver = webserver + "<chkactupinsformss>";
                    
                    string result = Activation.SendDataToServer(webserver, "sendchkactupinsformss");
                    result = result.Replace("<NewDataSet>", "");

                    if (result != "")
                    {
                        try
                        {
                            // The reply holds a status, a result code and a data value; a missing
                            // value or a non-numeric number throws and is handled like a rejected
                            // code.
                            string[] arr = result.Split(',');
                            int actS = int.Parse(arr[0]);
                            int actRes = int.Parse(arr[1]);
                            string xmlData = arr[2];

                            bool valData = Activation.CheckDataValidCallBack(webserver, xmlData);

                            // The data check applies only when the status is 1; any other status
                            // sends the user back to the code page with an error message.
                            if (actS == 1)
                            {
                                if (valData)
                                {
                                    // For result codes other than 0–3, tpProcessNext keeps
                                    // whatever page it held before this run.
                                    switch (actRes)
                                    {
                                        case 1:
                                            lblProcessing.Text = "Activating";
                                            percentEnd = 75;
                                            Activation.ActivateSoftware(regCode);
                                            lblHeadPro.Text = "Installation complete.";
                                            pageEndSuccess();
                                            break;
                                        // Code 2 means the customer details are needed, so the run
                                        // continues on the information page, whose own run uses
                                        // "ActivateInfo".
                                        case 2:
                                            tpProcessNext = tbInfo;
                                            break;
                                        // Code 3 returns to the code page; flagStartErr makes
                                        // ShowTab shift the panel and replace this hint text with
                                        // its own.
                                        case 3:
                                            flagStartErr = true;
                                            lblRegOnErr.Text = "The registration code is already used. Please try again with an unused registration code to have access to the latest built driver.";
                                            lblRegSug.Text = "Please enter a new registration code or get new registration code :";
                                            tpProcessNext = tbReg;
                                            break;
                                        // Code 0 ends the wizard on the "NOTFOUNDKEY" error page.
                                        case 0:
                                            pageEndError("NOTFOUNDKEY");
                                            break;
                                    }
                                }
                                else
                                {
                                    pageEndError("IMPOSSIBLE");
                                }
                            }
                            else
                            {
                                flagStartErr = true;
                                lblRegOnErr.Text = "Setup cannot activate your software. Please try to enter a new registration code or correct registration code of your product instead of the dummy registration code or exists registration code.";
                                lblRegSug.Text = "Please enter a new registration code or get new registration code :";
                                tpProcessNext = tbReg;
                            }

                        }
                        catch
                        {
                            flagStartErr = true;
                            lblRegOnErr.Text = "Setup cannot activate your software. Please try to enter a new registration code or correct registration code of your product instead of the dummy registration code or exists registration code.";
                            lblRegSug.Text = "Please enter a new registration code or get new registration code :";
                            tpProcessNext = tbReg;
                        }
                    }
                    else
                    {
                        // An empty reply goes back to the start page, where the flag preselects
                        // offline activation.
                        flagStartErr = true;
                        tpProcessNext = tbStart;
                    }
                }
                else
                {
                    // An empty token is treated like a rejected code.
                    flagStartErr = true;
                    lblRegOnErr.Text = "Setup cannot activate your software. Please try to enter a new registration code or correct registration code of your product instead of the dummy registration code or exists registration code.";
                    lblRegSug.Text = "Please enter a new registration code or get new registration code :";
                    tpProcessNext = tbReg;
                }
            }
            else
            {
                lblProcessing.Text = "Error processing! Please go back and retry.";
                flagStartErr = true;
                tpProcessNext = tbStart;
            }
            percentEnd = 100;
        }

        /// <summary>
        /// Activates from a registration code and an activation code entered by hand, with no
        /// server call; success leads to the end page, and failure returns to the offline page.
        /// </summary>
        private void StartActivateOff()
        {
        
            string regCode = this.txtRegCodeOff.Text.Trim().Replace("-", "");
            string actCode = this.txtActCode.Text.Trim().Replace("-", "");
                
            // percentEnd is changed only when both codes are non-empty; the Next button that
            // starts this run needs at least 12 characters in each.
            if(regCode != "" && actCode != ""){
                lblProcessing.Text = "Processing";
                percentEnd = 70;
                // The two-argument overload returns whether the code pair was accepted; on
                // success, percentEnd reaches 100 after the end page has been prepared.
                if (Activation.ActivateSoftware(regCode,actCode))
                {
                    lblProcessing.Text = "Finished";
                    pageEndSuccess();
                    percentEnd = 100;
                }
                else
                {
                    // The message box is modal and appears while the timer tick is still running;
                    // the timer then returns to the offline page.
                    tpProcessNext = tbActOff;
                    percentEnd = 100;
                    MessageBox.Show("Activation code is wrong!! \nPlease back to first page and retry.", "information message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            } 
        }
        #endregion			

        /// <summary>
        /// Normalizes the typed registration code on each change: removes dashes, upper-cases,
        /// keeps at most 20 characters, reformats with InsertPlace and moves the caret to the end.
        /// </summary>
        private void txtRegCode_TextChanged(object sender, System.EventArgs e)
        {
            // For example, "abcd-efgh-ijkl" becomes "ABCDEFGHIJKL", which is 12 characters and
            // enables Next.
            string regCode = this.txtRegCode.Text.Trim().Replace("-", "").ToUpper();
            if (regCode.Length > 20)
            {
                regCode = regCode.Substring(0, 20);
            }
            // Assigning Text here raises this handler again with the already normalized value.
            this.txtRegCode.Text = Activation.InsertPlace(regCode);
            this.txtRegCode.SelectionStart = this.txtRegCode.TextLength;

            if (regCode.Length >= 12)
            {
                btnNextReg.Enabled = true;
            }
            else
            {
                btnNextReg.Enabled = false;
            }
        }

        /// <summary>
        /// Clearing the code disables Next through the TextChanged handler; the start page refills
        /// nothing unless a stored code exists.
        /// </summary>
        private void btnBackReg_Click(object sender, System.EventArgs e)
        {
            txtRegCode.Text = "";
            ShowTab(this.tbStart);
        }

        /// <summary>
        /// Starts the "Activate" run, which StartActivate performs on the 30th timer tick.
        /// </summary>
        private void btnNextReg_Click(object sender, System.EventArgs e)
        {
            strStatus = "Activate";
            ShowTab(this.tbProcess);
        }

        /// <summary>
        /// These links only start a connection-check run that returns to their page; StartBuy is
        /// called only from the start-page link.
        /// </summary>
        private void lblLinkBuy2_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Buy(tbReg);
        }

        private void lblLinkBuy3_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Buy(tbActOff);
        }

        /// <summary>
        /// Shows the help dialog modally; the wizard waits until it closes.
        /// </summary>
        private void lblLinkHowGetAct_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            frmHowGetAct objItem = new frmHowGetAct();
            objItem.ShowDialog();
        }

        /// <summary>
        /// Normalizes the offline registration code the same way as txtRegCode, then unlocks the
        /// activation-code panel only at 12 or more characters.
        /// </summary>
        private void txtRegCodeOff_TextChanged(object sender, System.EventArgs e)
        {
            string regCode = this.txtRegCodeOff.Text.Trim().Replace("-", "").ToUpper();
            if (regCode.Length > 20)
            {
                regCode = regCode.Substring(0, 20);
            }
            this.txtRegCodeOff.Text = Activation.InsertPlace(regCode);
            this.txtRegCodeOff.SelectionStart = this.txtRegCodeOff.TextLength;

            // Next also requires the activation code, without dashes, to have at least 12
            // characters; a short registration code locks the panel and disables Next.
            if (regCode.Length >= 12)
            {
                pnActCode.Enabled = true;
                if (this.txtActCode.Text.Trim().Replace("-", "").Length >= 12)
                {
                    btnNextActOff.Enabled = true;
                }
                else
                {
                    btnNextActOff.Enabled = false;
                }
            }
            else
            {
                pnActCode.Enabled = false;
                btnNextActOff.Enabled = false;
            }
        }

        /// <summary>
        /// The activation code is limited to 16 characters, and Next needs at least 12 here plus at
        /// least 12 in the offline registration code.
        /// </summary>
        private void txtActCode_TextChanged(object sender, System.EventArgs e)
        {
            string actCode = this.txtActCode.Text.Trim().Replace("-", "").ToUpper();
            if (actCode.Length > 16)
            {
                actCode = actCode.Substring(0, 16);
            }
            this.txtActCode.Text = Activation.InsertPlace(actCode);
            this.txtActCode.SelectionStart = this.txtActCode.TextLength;

            if ((actCode.Length >= 12) && (this.txtRegCodeOff.Text.Trim().Replace("-", "").Length >= 12))
            {
                btnNextActOff.Enabled = true;
            }
            else
            {
                btnNextActOff.Enabled = false;
            }
        }

        private void btnBackActOff_Click(object sender, System.EventArgs e)
        {
            ShowTab(this.tbStart);
        }

        /// <summary>
        /// Starts the "ActivateOffline" run; its processing page shows offline wording instead of
        /// the connection message.
        /// </summary>
        private void btnNextActOff_Click(object sender, System.EventArgs e)
        {
            strStatus = "ActivateOffline";
            ShowTab(this.tbProcess);
        }

        /// <summary>
        /// Drives every processing run. Below 90 it advances percent toward percentEnd and starts
        /// the operation at 30; at exactly 100 it fills the bar on one tick and navigates on the
        /// next; any other value above 100 stops the timer.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            if (percentEnd >= 100)
            {
                if (percentEnd == 100)
                {
                    // Trace: after the operation sets percentEnd to 100 with percent at 30, this
                    // loop fills 31–100 in a single tick, and the next tick takes the else branch.
                    if (percent < percentEnd)
                    {
                        while (percent < 100)
                        {
                            percent++;
                            progressBar1.Value = percent;
                            Application.DoEvents();
                        }
                    }
                    else
                    {
                        percent = 100;
                        progressBar1.Value = percent;
                        Application.DoEvents();

                        // An empty strStatus uses the connection result to choose the next or back
                        // page; any named operation always goes to tpProcessNext.
                        if (strStatus == "")
                        {
                            if (flag_process)
                            {
                                flagStartErr = false;
                                ShowTab(tpProcessNext);
                            }
                            else
                            {
                                flagStartErr = true;
                                ShowTab(tpProcessBack);
                            }
                        }
                        else
                        {
                            ShowTab(tpProcessNext);
                        }
                        // The timer stops after navigating, so the page change happens only once
                        // per run.
                        timer1.Enabled = false;
                    }
                }
                else
                {
                    timer1.Enabled = false;
                }
            }
            else
            {
                // Targets from 90 to 99 match no branch, so those ticks change nothing.
                if (percentEnd < 90)
                {
                    if (percent < percentEnd)
                    {
                        percent++;
                        progressBar1.Value = percent;
                        Application.DoEvents();
                        // percent starts at 0 and ShowTab sets percentEnd to 30, so this fires
                        // once per run, and the operation runs synchronously inside the tick.
                        if (percent == 30)
                        {
                            switch (strStatus)
                            {
                                case "RegOnline":
                                    StartConnect();
                                    break;
                                case "Buy":
                                    StartConnect();
                                    break;
                                case "Activate":
                                    StartActivate();
                                    break;
                                case "ActivateInfo":
                                    StartActivateInfo();
                                    break;
                                case "ActivateOffline":
                                    StartActivateOff();
                                    break;
                            }
                        }
                    }
                }
            }
        }
    }
}
