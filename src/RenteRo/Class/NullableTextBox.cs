using System;
using System.Windows.Forms;

namespace RenteRo.Class
{
    /// <summary>
    /// Text box for the optional metadata fields; an empty box means the value is not given.
    /// ValueChanged is raised after each change of the text.
    /// </summary>
    public class NullableTextBox : TextBox
    {
        public event EventHandler ValueChanged;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (ValueChanged != null)
            {
                ValueChanged(this, e);
            }
        }
    }
}
