/*
 * Holds the target window title, two modifier-and-key hotkey pairs, and option flags.
 * ReadSettingFromIni fills these from the INI file through IniProvider, and each blank or missing
 * key falls back to the default given here. HotkeyActivated is not loaded by this method.
 */
using System;

namespace CSHotkey
{
    public class HotkeySetting
    {
        public string Title { get; set; }   // 대상 응용프로그램 제목
        public string HotkeyLeft1 { get; set; } // 핫키 1 (전달 버튼)
        public string HotkeyLeft2 { get; set; } // 핫키 2 (조합 버튼)
        public string HotkeyRight1 { get; set; }
        public string HotkeyRight2 { get; set; }

        public Boolean HotkeyActivated { get; set; }    // 핫키 활성상태
        public Boolean RestoreNomalize { get; set; }    // 본래 상태로 되돌리기

        public Boolean UseRegexp { get; set; }  // Regex 사용

        public void ReadSettingFromIni()
        {
            Title = IniProvider.ReadConfig(IniProvider.IniKey.title, "채팅");
            HotkeyLeft1 = IniProvider.ReadConfig(IniProvider.IniKey.hotkeyLeft1, "Alt");
            HotkeyLeft2 = IniProvider.ReadConfig(IniProvider.IniKey.hotkeyLeft2, "Left");
            HotkeyRight1 = IniProvider.ReadConfig(IniProvider.IniKey.hotkeyRight1, "Alt");
            HotkeyRight2 = IniProvider.ReadConfig(IniProvider.IniKey.hotkeyRight2, "Right");
            // Convert.ToBoolean accepts "True" or "False" in any letter case; any other text
            // stored in the file throws FormatException.
            RestoreNomalize = Convert.ToBoolean(IniProvider.ReadConfig(IniProvider.IniKey.restoreNomalize, "True"));
            UseRegexp = Convert.ToBoolean(IniProvider.ReadConfig(IniProvider.IniKey.useRegexp, "False"));
        }

    }
}
