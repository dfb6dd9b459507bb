using System.Drawing;
using System.Windows.Forms;

namespace BravoLioControl
{
    /// <summary>
    /// A small square drag mark with the resize cursor of the edge or corner it sits on.
    /// </summary>
    public class MarkControl : Control
    {
        public enum CursorSize { SizeNWSE, SizeWE, SizeNESW, SizeNS }

        public MarkControl()
        {
            this.BackColor = Color.Red;
            this.Size = new Size(7, 7);
        }

        public MarkControl(CursorSize cursorSize) : this()
        {
            switch (cursorSize)
            {
                case CursorSize.SizeNWSE: this.Cursor = Cursors.SizeNWSE;
                    break;
                case CursorSize.SizeWE: this.Cursor = Cursors.SizeWE;
                    break;
                case CursorSize.SizeNESW: this.Cursor = Cursors.SizeNESW;
                    break;
                case CursorSize.SizeNS: this.Cursor = Cursors.SizeNS;
                    break;
            }
        }
    }
}
