using System;

namespace Process.Imaging
{
    /// <summary>
    /// Byte copies between image buffers; count is in bytes. Written in managed code so that it
    /// runs where there is no ntdll.dll.
    /// </summary>
    internal static class Win32
    {
        public static unsafe IntPtr memcpy(IntPtr dst, IntPtr src, int count)
        {
            Buffer.MemoryCopy(src.ToPointer(), dst.ToPointer(), count, count);
            return dst;
        }

        public static unsafe byte* memcpy(byte* dst, byte* src, int count)
        {
            Buffer.MemoryCopy(src, dst, count, count);
            return dst;
        }
    }
}
