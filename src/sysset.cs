/*
 * Derives the machine number from the network adapters and the registration number as its MD5.
 */
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace lansalor
{
    static class sysset
    {
        //机器码：本机网卡物理地址
        public static string getMNum()
        {
            string str = "";
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                // Addresses are joined without separators in enumeration order, so adding or
                // reordering adapters changes the number.
                str = str + ni.GetPhysicalAddress().ToString();
            }
            return str;
        }
        //注册码：机器码的MD5
        public static string getRNum()
        {
            byte[] md5 = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(getMNum()));
            StringBuilder sb = new StringBuilder();
            foreach (byte b in md5)
            {
                // X2 gives two uppercase hex digits per byte, so the result has 32 characters.
                sb.Append(b.ToString("X2"));
            }
            return sb.ToString();
        }
    }
}
