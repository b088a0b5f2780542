// Replacement for the remote-desktop agent's password encoder, which comes with the agent and cannot
// be had here. "vncpwd.exe /v:<password> /f:<file>" writes the file with the password encoded the
// VNC way: its first eight characters, padded with zeros, encrypted by DES with VNC's fixed key,
// in hex, on the second line after the nine-character prefix "Password=".
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ConnectionsInsight
{
    static class VncPassword
    {
        // VNC's fixed key, each byte's bits reversed as VNC's DES takes them.
        static readonly byte[] Key = { 0xE8, 0x4A, 0xD6, 0x60, 0xC4, 0x72, 0x1A, 0xE0 };

        static int Main(string[] args)
        {
            string password = null;
            string file = null;
            foreach (string arg in args)
            {
                if (arg.StartsWith("/v:"))
                    password = arg.Substring(3);
                else if (arg.StartsWith("/f:"))
                    file = arg.Substring(3).Trim('"');
            }
            if (password == null || file == null)
            {
                Console.Error.WriteLine("Usage: vncpwd /v:<password> /f:<file>");
                return 1;
            }
            File.WriteAllText(file, "[vncpwd]\r\nPassword=" + Encode(password) + "\r\n");
            return 0;
        }

        static string Encode(string password)
        {
            byte[] block = new byte[8];
            Encoding.ASCII.GetBytes(password, 0, Math.Min(8, password.Length), block, 0);
            using (DES des = DES.Create())
            {
                des.Mode = CipherMode.ECB;
                des.Padding = PaddingMode.None;
                des.Key = Key;
                byte[] encrypted = des.CreateEncryptor().TransformFinalBlock(block, 0, 8);
                return BitConverter.ToString(encrypted).Replace("-", "").ToLower();
            }
        }
    }
}
