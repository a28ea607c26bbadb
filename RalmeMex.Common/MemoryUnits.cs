namespace RalmeMex.Common
{
    /// <summary>
    /// Size constants stored as doubles, so dividing by them avoids integer truncation. For
    /// example, 5242880 / MB gives 5.0.
    /// </summary>
    public struct MemoryUnits
    {
        public const double Byte = 8;
        /// <summary>
        /// 1024 is 2^10.
        /// </summary>
        public const double Kb = 1024; // Bytes in kilobyte
        /// <summary>
        /// 1048576 is 1024 × 1024.
        /// </summary>
        public const double MB = 1048576; // Bytes in megabyte
        /// <summary>
        /// 1073741824 is 1024 × 1024 × 1024.
        /// </summary>
        public const double GB = 1073741824;
    }
}
