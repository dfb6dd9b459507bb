// Stand-in for RenteRo's keyboard-LED driver. On Windows it presses ScrollLock or CapsLock so the
// keyboard LEDs pulse the semi-automatic V-shape book cradle (lift up / lift down). There is no such
// device here: each pulse is written to the trace log instead.
using System.Diagnostics;

namespace RenteRo
{
    public class KeyboardSemi
    {
        public enum Keybs { SCROLL, CAPITAL }

        public void SendKeyboard(Keybs key)
        {
            Trace.WriteLine("KeyboardSemi pulse: " + key);
        }
    }
}
