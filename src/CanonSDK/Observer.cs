/*
 * Declares one callback that passes an Observable's message, data and optional bitmap.
 */
using System.Drawing;
using System.Runtime.InteropServices;

namespace CanonSDK
{
    public interface Observer
    {
        void UpdateWindow(Observable from, int msg, int data, [Optional] Bitmap bmp);
    }
}
