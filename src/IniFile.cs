using System.Text;

namespace WELTEZA
{
    /// <summary>
    /// Wraps the Win32 profile calls; path goes unchanged to each of them.
    /// </summary>
    class IniFile
    {
        public string path;

        [System.Runtime.InteropServices.DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section,
        string key, string val, string filePath);
        [System.Runtime.InteropServices.DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section,
        string key, string def, System.Text.StringBuilder retVal,
        int size, string filePath);

        /// <summary>
        /// INIFile Constructor.
        /// </summary>
        /// <PARAM name="INIPath">Path of the INI file</PARAM>
        public IniFile(string INIPath)
        {
            // Without a full path, Windows looks for the file in the Windows directory.
            path = INIPath;
        }
        /// <summary>
        /// Write Data to the INI File
        /// </summary>
        /// <PARAM name="Section"></PARAM>
        /// Section name
        /// <PARAM name="Key"></PARAM>
        /// Key Name
        /// <PARAM name="Value"></PARAM>
        /// Value Name
        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, this.path);
        }

        /// <summary>
        /// Read Data Value From the Ini File
        /// </summary>
        /// <PARAM name="Section"></PARAM>
        /// Section name
        /// <PARAM name="Key"></PARAM>
        /// Key Name
        /// <returns>The value read, or an empty string</returns>
        public string IniReadValue(string Section, string Key)
        {
            // Values longer than 254 characters come back cut short, since the buffer of 255
            // includes the terminator. A missing key or file gives the empty default.
            System.Text.StringBuilder temp = new System.Text.StringBuilder(255);
            int i = GetPrivateProfileString(Section, Key, "", temp,
                255, this.path);
            return temp.ToString();
        }
    }
}
