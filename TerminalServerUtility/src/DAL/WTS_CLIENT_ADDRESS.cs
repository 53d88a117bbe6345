/*
 * Managed mirror of a client address structure read through interop: a 4-byte address family
 * followed by a fixed 20-byte array, laid out in field order. ToString turns it into dotted IPv4
 * text.
 */
using System;
using System.Runtime.InteropServices;
using System.Net;

namespace TerminalServerUtility.DAL
{
    #region struct
    /// <summary>
    /// Contains information about the IP address of a client.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct WTS_CLIENT_ADDRESS
    {
        public int AddressFamily;
        /// <summary>
        /// SizeConst makes the marshaller always fill exactly 20 bytes, enough for the copy from
        /// offset 2 below.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] Address;

        /// <summary>
        /// Returns IP address formatted as a string.
        /// </summary>
        /// <returns></returns>
        private string GetIpAddress()
        {
            // A struct not filled by marshalling has a null array and prints as an empty string.
            if (Address != null)
            {
                byte[] ip_Address = new byte[4];
                // Bytes 2 to 5 are always read as IPv4, whatever AddressFamily holds. For example,
                // leading bytes 0,0,10,1,2,3 give 10.1.2.3.
                Buffer.BlockCopy(Address, 2, ip_Address, 0, 4);
                return new IPAddress(ip_Address).ToString();
            }
            else
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Override to ToString() - will return IP address formatted as a string.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return GetIpAddress();
        }
    }
    #endregion
}
