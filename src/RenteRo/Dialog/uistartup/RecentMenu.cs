/*
 * Shows a vertical list of clickable labels, one per recent entry, and keeps one of them marked as
 * selected. Assigning RecentBook rebuilds the labels, capped at Max. The mouse handlers swap each
 * label between normal, hover and selected images, using TabIndex as the row index. A click raises
 * RecentSelected with that index. IsRecent set to false clears the selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RenteRo.Dialog.uistartup
{
    public partial class RecentMenu : UserControl
    {
        private Image imgBarNormal, imgBarHover, imgBarSelect;
        int count = 0;
        int margin = 1;
        Label[] lb = { };
        List<string> recentBook = new List<string> { };
        /// <summary>
        /// Row index of the selected label, or -1 for none; MouseDown and IsRecent use it to index
        /// lb.
        /// </summary>
        int selectesIndex = -1;
        /// <summary>
        /// Holds the colour the selected label had before it was turned white, so deselecting can
        /// restore it.
        /// </summary>
        Color foreColor = Color.Black;
                
        public RecentMenu()
        {
            InitializeComponent();
            imgBarNormal = Properties.Resources.bar_dot_small_nomal;
            imgBarHover = Properties.Resources.bar_dot_small_hover;
            imgBarSelect = Properties.Resources.bar_dot_small;
        }

        int max;
        public int Max { get { return max; } set { max = value; } }

        public int Count { get { return count; } set { count = value; } }
        /// <summary>
        /// Hides Control.Margin; the value only takes effect on the next rebuild of the labels.
        /// </summary>
        public new int Margin { set { margin = value; } }

        public List<string> RecentBook
        {
            get { return recentBook; }
            set
            {
                // Assigning a different list clears the previous list object in place before
                // replacing it, so a caller still holding that list sees it emptied.
                if (!ReferenceEquals(recentBook, value))
                    recentBook.Clear();
                recentBook = value;
                count = recentBook.Count;
                initial();
            }
        }

        private void initial()
        {
            // With an empty list nothing is rebuilt: the old labels and selection remain.
            if (Count > 0)
            {
                int max = count;
                // Max defaults to 0, so it must be set before RecentBook or no labels are created
                // even though Count is positive.
                if (count > Max)
                {
                    max = Max;
                }
                lb = new Label[max];
                selectesIndex = -1;
                this.Controls.Clear();
                for (int i = 0; i < max; i++)
                {
                    lb[i] = new Label();
                    lb[i].Image = imgBarNormal;
                    lb[i].Size = imgBarSelect.Size;
                    // The margin is added once, not per row: with an image height of 20 and margin
                    // 1, rows sit at y = 1, 21, 41.
                    lb[i].Location = new Point(0, i * imgBarNormal.Height + margin);
                    lb[i].MouseMove += new MouseEventHandler(RecentMenu_MouseMove);
                    lb[i].MouseLeave += new EventHandler(RecentMenu_MouseLeave);
                    lb[i].MouseDown += new MouseEventHandler(RecentMenu_MouseDown);
                    lb[i].MouseUp += new MouseEventHandler(RecentMenu_MouseUp);
                    lb[i].Text = "       " + recentBook[i];
                    lb[i].TextAlign = ContentAlignment.MiddleLeft;
                    // TabIndex doubles as the row index that the handlers and RecentSelected rely
                    // on.
                    lb[i].TabIndex = i;
                    this.Controls.Add(lb[i]);
                }
            }
        }

        /// <summary>
        /// Setting this changes no label images; the next deselect restores lb at this index, so it
        /// must be -1 or a current row.
        /// </summary>
        public int SelectedIndex { get { return selectesIndex; } set { selectesIndex = value; } }
        private void RecentMenu_MouseLeave(object sender, EventArgs e)
        {
            Label lb = (Label)sender;
            if (lb.TabIndex != selectesIndex)
            {
                lb.Image = imgBarNormal;
            }
        }

        private void RecentMenu_MouseUp(object sender, MouseEventArgs e)
        {
            
        }

        private void RecentMenu_MouseDown(object sender, MouseEventArgs e)
        {
            if (selectesIndex != -1)
            {
                lb[selectesIndex].Image = imgBarNormal;
                lb[selectesIndex].ForeColor = foreColor;
            }
            Label lbsender = (Label)sender;
            selectesIndex=lbsender.TabIndex;
            foreColor = lbsender.ForeColor;
            lbsender.ForeColor = Color.White;
            lbsender.Image = imgBarSelect;
            // With no subscribers the delegate is null and the call throws, which the catch
            // absorbs along with any handler exception.
            try { recentSelectedHandler( lbsender.TabIndex);}
            catch { }
        }

        private void RecentMenu_MouseMove(object sender, MouseEventArgs e)
        {
            Label lb = (Label)sender;
            if (lb.TabIndex != selectesIndex)
            {
                lb.Image = imgBarHover;
            }
        }
        public delegate void Recent_Selected(int RecentIndex); 
        Recent_Selected recentSelectedHandler;
        public event Recent_Selected RecentSelected { add { recentSelectedHandler += value; } remove { recentSelectedHandler -= value; } }

        bool isRecent;
        public bool IsRecent
        {
            get { return this.isRecent; }
            set
            {
                isRecent = value;
                // Deselects only when turning off and a row is selected; the colour saved at click
                // time is put back.
                if (!isRecent && selectesIndex>=0)
                {
                    lb[selectesIndex].Image = imgBarNormal;
                    lb[selectesIndex].ForeColor = foreColor; 
                    selectesIndex = -1;
                }
            }                
        }
    }
}
