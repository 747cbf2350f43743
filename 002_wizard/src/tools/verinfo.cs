/*
 * Imports version.dll calls for a file's version resource: get its size, fill a buffer that large,
 * then query sub-blocks with VerQueryValue.
 */
using System;
using System.Runtime.InteropServices;

namespace tools
{
    public static class verinfo
    {
        [DllImport("version.dll")]
        public static extern bool GetFileVersionInfo(String sFileName, int handle, int size, byte[] infoBuffer);

        [DllImport("version.dll")]
        public static extern int GetFileVersionInfoSize(String sFileName, out int handle);

        [DllImport("version.dll")]
        public static extern bool VerQueryValue(byte[] pBlock, String pSubBlock, out String pValue, out uint len);

        /// <summary>
        /// This overload returns a raw pointer and needs an unsafe context.
        /// </summary>
        [DllImport("version.dll")]
        public unsafe static extern bool VerQueryValue(byte[] pBlock, String pSubBlock, out short* pValue, out uint len);
    }
}
