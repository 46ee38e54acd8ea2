// Replacement of the maker's ServerUtility helper functions, which can't be had: only the members
// the server calls.
using System;
using System.Net;
using System.Net.Sockets;

namespace ServerUtility
{
    public static class HTBaseFunc
    {
        public static string ReplaceStrAll(string str, string oldValue, string newValue)
        {
            return NullToStr(str).Replace(oldValue, newValue);
        }

        /// <summary>
        /// null and DBNull give "".
        /// </summary>
        public static string NullToStr(object value)
        {
            return value == null || value == DBNull.Value ? "" : value.ToString();
        }

        /// <summary>
        /// null and DBNull give DateTime.MinValue.
        /// </summary>
        public static DateTime NullToDateTime(object value)
        {
            return value == null || value == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(value);
        }

        /// <summary>
        /// ".", "" and "localhost" give this machine's first IPv4 address (the loopback one when it
        /// has no other); any other address is returned as it is.
        /// </summary>
        public static string DealLocalIP(string address)
        {
            if (address != "." && address != "" && address != "localhost")
                return address;
            foreach (IPAddress ip in Dns.GetHostAddresses(Dns.GetHostName()))
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                    return ip.ToString();
            }
            return IPAddress.Loopback.ToString();
        }
    }
}
