/*
 * Formats byte arrays as lowercase hexadecimal text.
 */
using System;

namespace LANRAREL.Common
{
    public class StringUtils
    {
        /// <summary>
        /// Converts input bytes to hex-string format
        /// </summary>
        /// <param name="bytes">input data</param>
        /// <returns>string in hex-format</returns>
        public static string ToHexString(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0) return "";
            
            // Each byte adds two digits, so { 0x0A, 0xFF } becomes "0AFF" and then "0aff" after
            // lowercasing; the & 0xff mask leaves a byte unchanged.
            string hex = "";

            for (int i = 0; i < bytes.Length; i++)
            {
                // Append the current byte in the X2 format
                hex += String.Format("{0:X2}", bytes[i] & 0xff);
            }

            // Return a string representation
            return hex.ToLower();
        }
    }
}
