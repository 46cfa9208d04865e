using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace CSHotkey
{
    public static class IniProvider
    {
        /// <summary>
        /// The file sits beside the executable, so writes need write access to that folder.
        /// </summary>
        static string m_filePath = Path.Combine(Application.StartupPath, "cs_hotkey.ini");

        private const string IniSection = "CouKey";

        /// <summary>
        /// Member names are written as-is as INI key names; renaming a member orphans the values
        /// already saved under the old name.
        /// </summary>
        public enum IniKey
        {
            title,
            hotkeyLeft1,
            hotkeyLeft2,
            hotkeyRight1,
            hotkeyRight2,
            autoMinimize,
            autoStart,
            useRegexp,
            restoreNomalize
        }


        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(String section, String key,
            String val, String filePath);

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(String section, String key,
            String def, StringBuilder retVal, int size, String filePath);

        /// <summary>
        /// 지정된 INI 설정 파일에 주어진 키 값을 쓴다.
        /// </summary>
        /// <param name="key">설정 키 (열거형 이름이 그대로 ini 파일의 키 이름이 된다.)</param>
        /// <param name="value">설정 값</param>
        public static void WriteConfig(IniKey key, string value)
        {
            var keyName = key.ToString();
            // A null value deletes the key from the section instead of writing it.
            WritePrivateProfileString(IniSection, keyName, value, m_filePath);
        }

        /// <summary>
        /// Ini 파일로부터 설정값을 읽는다.
        /// </summary> 
        /// <param name="key">설정 키 (열거형 이름이 그대로 ini 파일의 키 이름이 된다.)</param>
        /// <param name="defaultValue">기본설정 값</param>
        public static string ReadConfig(IniKey key, string defaultValue)
        {
            // Values longer than the buffer come back truncated, since the API cuts to size minus
            // one characters.
            var len = 255;

            var retVal = new StringBuilder(len);

            var keyName = key.ToString();

            // An empty default is passed so that missing and whitespace-only values both reach the
            // defaultValue branch after Trim.
            GetPrivateProfileString(IniSection, keyName, "", retVal, len, m_filePath);

            var resultValue = retVal.ToString().Trim();

            if (!string.IsNullOrEmpty(resultValue))
            {
                return resultValue;
            }
            else
            {
                return defaultValue;
            }
        }


    }//class

}//namespace
