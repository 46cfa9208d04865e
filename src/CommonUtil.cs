/*
 * Adds or removes the running executable's path under the machine-wide Run registry key, using
 * AppName as the value name, so Windows starts the program at logon. The key is first opened
 * read-only and is reopened writable only when a change is needed.
 */
using Microsoft.Win32;
using System;
using System.Windows.Forms;

namespace CSHotkey
{
    public static class CommonUtil
    {
        public static void SetStartup(string AppName, Boolean enable)
        {
            #region [윈도우 시작시 자동 실행] 설정 처리
            //윈도우 시작시 자동 실행 처리 (레지스트리 읽기/쓰기 처리)
            string subKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";    // 경로
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(subKey);

            try
            {
                if (enable) // 활성화
                {
                    // A write happens only when AppName has no value yet, so an existing entry is
                    // left as it is, whatever path it holds.
                    if (regKey.GetValue(AppName) == null)
                    {	// 실행 파일 경로 저장
                        regKey.Close();
                        // The first handle is read-only, so a writable handle is needed before
                        // SetValue.
                        regKey = Registry.LocalMachine.OpenSubKey(subKey, true);
                        regKey.SetValue(AppName, Application.ExecutablePath);
                        regKey.Close();
                    }
                    else
                    {
                        regKey.Close();
                    }
                }
                else // 비활성화
                {
                    regKey.Close();
                    regKey = Registry.LocalMachine.OpenSubKey(subKey, true);
                    // Passing false means no exception is thrown when AppName is absent.
                    regKey.DeleteValue(AppName, false);
                    regKey.Close();
                }

            }
            catch (Exception)
            {
                // Any exception reports a message only when enabling; a failure while disabling is
                // silent.
                if (enable)
                {
                    MessageBox.Show("[윈도우 시작시 자동실행] 설정을 처리할 수 없습니다.");
                }

            }
            #endregion
        }

    }
}
