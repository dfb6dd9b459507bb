/*
 * Orders ListViewItems by their current Index, ascending, for use as a ListView sort comparer.
 */
using System;
using System.Collections ;
using System.Windows.Forms ;

namespace ThumbPagesControl {

    public class ListViewIndexComparer : IComparer {
        public int Compare(object x, object y) 
        {
            return ((ListViewItem)x).Index - ((ListViewItem)y).Index;
        }
    }
}
