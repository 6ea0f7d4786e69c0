/*
 * Reads section names, key names and values from the INI file at path through the Win32
 * GetPrivateProfileString call. Each reader allocates a byte buffer, calls the API, and doubles
 * the buffer until the returned length shows nothing was cut off, then decodes the bytes. Name
 * lists come back as names separated by '\0', which are split into arrays. The constructor sets
 * path, and every call reads it.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;


using System;

namespace Locales
{
    public class IniFileName
    {
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string Section, string Key, string Value, System.Text.StringBuilder Result, int Size, string FileName);

        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string Section, string Key, string Value, [MarshalAs(UnmanagedType.LPArray)] byte[] Result, int Size, string FileName);

        /// <summary>
        /// Passing 0 for the section or the key marshals to a null pointer, so the call lists all
        /// section names, or all key names of one section, instead of returning one value.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string Section, int Key, string Value, [MarshalAs(UnmanagedType.LPArray)] byte[] Result, int Size, string FileName);

        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(int Section, string Key, string Value, [MarshalAs(UnmanagedType.LPArray)] byte[] Result, int Size, string FileName);

        public string path;

        //Constructor
        public IniFileName(string INIPath)
        {
            path = INIPath;
        }

        public string[] GetSectionNames()
        {
            int MAX_BUFFER = 500;
            while (true)
            {
                Byte[] buffer = new Byte[MAX_BUFFER];
                int returned = GetPrivateProfileString(0, "", "", buffer, MAX_BUFFER, path);
                // A cut-off list is reported as MAX_BUFFER - 2, so any smaller count means the
                // whole list fit; for example, 500 bytes returning 498 leads to a retry with 1000.
                if (returned < MAX_BUFFER - 2)
                {
                    string result = System.Text.Encoding.UTF8.GetString(buffer, 0, returned);
                    // The list ends in '\0': the empty piece after it is no name, and an empty
                    // file gives no names.
                    return result.Split(new char[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);
                }
                MAX_BUFFER *= 2;
            }
        }

        public string[] GetEntryNames(string section)
        {
            int MAX_BUFFER = 500;
            while (true)
            {
                Byte[] buffer = new Byte[MAX_BUFFER];
                int returned = GetPrivateProfileString(section, 0, "", buffer, MAX_BUFFER, path);
                if (returned < MAX_BUFFER - 2)
                {
                    string result = System.Text.Encoding.UTF8.GetString(buffer, 0, returned);
                    return result.Split(new char[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);
                }
                MAX_BUFFER *= 2;
            }
        }

        public object GetEntryValue(string section, string entry)
        {
            int MAX_BUFFER = 250;
            while (true)
            {
                Byte[] buffer = new Byte[MAX_BUFFER];
                int returned = GetPrivateProfileString(section, entry, "", buffer, MAX_BUFFER, path);
                // For a single value, truncation is reported as MAX_BUFFER - 1, so 249 from a
                // 250-byte buffer leads to a retry with 500; a missing key yields the empty
                // default.
                if (returned < MAX_BUFFER - 1)
                    return (string)System.Text.Encoding.UTF8.GetString(buffer, 0, returned);
                MAX_BUFFER *= 2;
            }
        }
    }
}
