/*
 * Declares P/Invoke entry points for memcpy and memset exported by ntdll.dll, using the C calling
 * convention. memcpy is declared twice, taking either IntPtr or raw byte pointers, and count is in
 * bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace ThumbPagesControl 
{
    class Win32 
    {
        [DllImport("ntdll.dll", CharSet = CharSet.None, ExactSpelling = false, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr memcpy(IntPtr dst, IntPtr src, int count);

        [DllImport("ntdll.dll", CharSet = CharSet.None, ExactSpelling = false, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe byte* memcpy(byte* dst, byte* src, int count);

        [DllImport("ntdll.dll", CharSet = CharSet.None, ExactSpelling = false, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr memset(IntPtr dst, int filler, int count);
    }
}
