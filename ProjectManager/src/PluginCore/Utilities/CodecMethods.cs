using System;

namespace PluginCore.Utilities
{
    /// <summary>
    /// The steps that undo the stored form of an encrypted dec file. Each step is its own inverse,
    /// so running them in the reverse order encodes a file.
    /// </summary>
    public class CodecMethods
    {
        /// <summary>
        /// Swaps the two half-bytes of each of the first length bytes (0x1F becomes 0xF1).
        /// </summary>
        public static void InverseHalfByte(byte[] data, int length)
        {
            for (int i = 0; i < length; i++)
            {
                data[i] = (byte)((data[i] << 4) | (data[i] >> 4));
            }
        }

        /// <summary>
        /// Reverses the count bytes that begin at start and leaves the rest.
        /// </summary>
        public static void ReverseOrder(byte[] data, int start, int count)
        {
            Array.Reverse(data, start, count);
        }

        /// <summary>
        /// XORs the first length bytes with a pseudo-random byte sequence that the length fixes.
        /// </summary>
        public static void DeRandomByteArray(byte[] data, int length)
        {
            Random random = new Random(length);
            for (int i = 0; i < length; i++)
            {
                data[i] ^= (byte)random.Next(256);
            }
        }
    }
}
