namespace Process.Math
{
    /// <summary>
    /// Bit access in the bytes of a 1bpp row. Position 0 is the most significant bit (0x80), the
    /// leftmost of the byte's eight pixels.
    /// </summary>
    public static class Bits
    {
        public static bool GetBit(byte b, byte pos)
        {
            return (b & (0x80 >> pos)) != 0;
        }

        public static byte SetBit(byte b, byte pos, bool value)
        {
            return value ? (byte)(b | (0x80 >> pos)) : (byte)(b & ~(0x80 >> pos));
        }
    }
}
