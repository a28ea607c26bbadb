namespace RalmeMex.Common.ExtensionMethods
{
    /// <summary>
    /// Bit reading for device status bytes.
    /// </summary>
    public static class ByteExtensions
    {
        /// <summary>
        /// True when the bit at index (0 is the lowest) is set.
        /// </summary>
        public static bool GetBit(this byte value, int index)
        {
            return (value & (1 << index)) != 0;
        }
    }
}
