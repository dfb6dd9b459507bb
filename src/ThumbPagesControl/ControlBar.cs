/*
 * A collapsible header strip that shows an editable title, a checkbox and picture buttons, and
 * reports user actions to its host. Clicking picPM flips expand, resizes the bar between 54 and 23
 * pixels and raises ExpandView; the other pictures raise CommandMenu with a command value. The
 * title box is read-only until a double click, a second single click or the rename menu item makes
 * it editable, and Return, Escape or leaving the box ends the edit. Hover handlers swap each
 * picture between a normal and a highlighted image from the image lists.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ThumbPagesControl
{
    public partial class ControlBar : UserControl
    {
        /// <summary>
        /// Expanded height in pixels; the collapsed height is 23.
        /// </summary>
        const int fixheight = 54;
        /// <summary>
        /// Values sent through CommandMenu; the handlers here raise Rename, Setting, LoadBoth,
        /// LoadLeft, LoadRight and Close.
        /// </summary>
        public enum command
        {
            Rename,
            Setting,
            CreatePDF,
            LoadBoth,
            LoadLeft,
            LoadRight,
            ClearBoth,
            ClearLeft,
            ClearRight,
            Close
        }

        private IContainer components;
        private TableLayoutPanel tablePanel;
        private PictureBox picClose;
        private ImageList imgControl;
        private PictureBox picPM;
        private Panel panel4;
        private TextBox txtEdit;
        private CheckBox chkBook;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private Panel panel7;
        private ImageList imgControl2;
        private ImageList imgControl3;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private PictureBox pL;
        private PictureBox pSet;
        private PictureBox pR;
        private PictureBox pLR;

        //fieldname
        bool expand = true;
        /// <summary>
        /// Title as it was before a rename began, restored on Escape.
        /// </summary>
        string lastTitle = "";
        /// <summary>
        /// True while the title box is being edited; cleared in txtEdit_Leave.
        /// </summary>
        bool renaming = false;
        /// <summary>
        /// Single clicks on the title since the last finished edit; the second one starts a rename.
        /// </summary>
        int click = 0;

        //delegate
        public delegate void expandView(object sender, EventArgs e);
        public delegate void commandMenu(object sender, command cmdname);
        //event
        public event expandView ExpandView;
        /// <summary>
        /// Both events are raised without a null check, so the host must subscribe before the user
        /// can click, or a NullReferenceException is thrown.
        /// </summary>
        public event commandMenu CommandMenu;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        public ControlBar()
        {
            InitializeComponent();
        }

        private void ControlBar_Load(object sender, EventArgs e)
        {
            // imgControl layout: 0/1 close normal/hover, 2/3 collapsed normal/hover, 4/5 expanded
            // normal/hover.
            picClose.Image = imgControl.Images[0];
            picPM.Image = imgControl.Images[4];

            this.Height = fixheight;
            picPM.Focus();
            // Matching the panel color makes the read-only title look like plain text.
            txtEdit.BackColor = panel4.BackColor;
            // Calling the leave handlers gives each button its normal image.
            pL_MouseLeave(sender, e);
            pR_MouseLeave(sender, e);
            pLR_MouseLeave(sender, e);
            pSet_MouseLeave(sender, e);
        }
        private void SetExpand()
        {
            if (expand)
            {
                picPM.Image = imgControl.Images[4];
                this.Height = fixheight;
            }
            else
            {
                picPM.Image = imgControl.Images[2];
                this.Height = 23;
            }
        }
        private void ExpandChange()
        {
            SetExpand();
            // Raised after the height changes, so the host sees the new size.
            ExpandView(this, new EventArgs());
        }
        #region Method
        private void picPM_Click(object sender, EventArgs e)
        {
            expand = !expand;
            ExpandChange();
        }
        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Saves the title so Escape can restore it, then turns the box into an editable field
            // with all text selected.
            lastTitle = txtEdit.Text;
            txtEdit.BorderStyle = BorderStyle.Fixed3D;
            txtEdit.BackColor = SystemColors.Window;
            txtEdit.ReadOnly = false;
            txtEdit.Focus();
            txtEdit.SelectAll();
            renaming = true;
            // Rename is raised here when editing starts and again from txtEdit_KeyUp when it ends.
            CommandMenu(this, command.Rename);
        }
        private void txtEdit_KeyUp(object sender, KeyEventArgs e)
        {
            // Escape restores the saved title before the edit closes; Return keeps the typed text.
            if (e.KeyCode == Keys.Escape) txtEdit.Text = lastTitle;
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Return)
            {
                txtEdit.BorderStyle = BorderStyle.None;
                txtEdit.BackColor = panel4.BackColor;
                txtEdit.ReadOnly = true;
                // Moving focus away also fires txtEdit_Leave, which clears renaming.
                picPM.Focus();
                // Resets the count so the next rename again needs two clicks.
                click = 0;
                CommandMenu(this, command.Rename);
            }
        }
        private void txtEdit_Click(object sender, EventArgs e)
        {
            click++;

            // Example: the first click sets click to 1 and does nothing; the second sets 2 and
            // starts a rename unless one is under way.
            if (click > 1 && !renaming)
                renameToolStripMenuItem_Click(sender, e);
        }
        private void txtEdit_DoubleClick(object sender, EventArgs e)
        {
            if (!renaming)
                renameToolStripMenuItem_Click(sender, e);
        }
        private void txtEdit_Leave(object sender, EventArgs e)
        {
            if (renaming == true)
            {
                // Leaving mid-edit commits the text as if Return had been pressed.
                txtEdit_KeyUp(this, new KeyEventArgs(Keys.Return));
                renaming = false;
            }
        }
        private void picClose_MouseHover(object sender, EventArgs e)
        {
            picClose.Image = imgControl.Images[1];
        }

        private void picClose_MouseLeave(object sender, EventArgs e)
        {
            picClose.Image = imgControl.Images[0];
        }

        private void picPM_MouseHover(object sender, EventArgs e)
        {
            if (expand)
                picPM.Image = imgControl.Images[5];
            else
                picPM.Image = imgControl.Images[3];
        }

        private void picPM_MouseLeave(object sender, EventArgs e)
        {
            if (expand)
                picPM.Image = imgControl.Images[4];
            else
                picPM.Image = imgControl.Images[2];
        }
        private void picClose_Click(object sender, EventArgs e)
        {
            CommandMenu(this, command.Close);
        }
        private void pL_Click(object sender, EventArgs e)
        {
            CommandMenu(this, command.LoadLeft);
        }

        private void pLR_Click(object sender, EventArgs e)
        {
            CommandMenu(this, command.LoadBoth);
        }

        private void pR_Click(object sender, EventArgs e)
        {
            CommandMenu(this, command.LoadRight);
        }

        private void pSet_Click(object sender, EventArgs e)
        {
            CommandMenu(this, command.Setting);
        }

        private void pL_MouseHover(object sender, EventArgs e)
        {
            // imgControl2 holds pL at 0/1, pR at 2/3 and pSet at 4/5 as normal/hover pairs;
            // imgControl3 holds pLR at 0/1.
            pL.Image = imgControl2.Images[1];
        }

        private void pL_MouseLeave(object sender, EventArgs e)
        {
            pL.Image = imgControl2.Images[0];
        }

        private void pLR_MouseHover(object sender, EventArgs e)
        {
            pLR.Image = imgControl3.Images[1];
        }

        private void pLR_MouseLeave(object sender, EventArgs e)
        {
            pLR.Image = imgControl3.Images[0];
        }

        private void pR_MouseHover(object sender, EventArgs e)
        {
            pR.Image = imgControl2.Images[3];
        }

        private void pR_MouseLeave(object sender, EventArgs e)
        {
            pR.Image = imgControl2.Images[2];
        }

        private void pSet_MouseHover(object sender, EventArgs e)
        {
            pSet.Image = imgControl2.Images[5];
        }

        private void pSet_MouseLeave(object sender, EventArgs e)
        {
            pSet.Image = imgControl2.Images[4];
        }
        #endregion
        public bool Checked
        {
            get
            {
                // Mirrors chkBook directly; no event is raised here.
                return this.chkBook.Checked;
            }
            set
            {
                this.chkBook.Checked = value;
            }
        }
        public bool Expand
        {
            get
            {
                return expand;
            }
            set
            {
                // Setting this updates the image and height but, unlike picPM_Click, does not
                // raise ExpandView.
                expand = value;
                SetExpand();
            }
        }
        public string TitleName
        {
            get
            {
                return txtEdit.Text;
            }
            set
            {
                // Setting the title this way does not touch lastTitle or raise Rename.
                txtEdit.Text = value;
            }
        }
    }
}
