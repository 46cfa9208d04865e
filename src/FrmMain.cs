/*
 * Keeps a tray-resident form that registers two global hotkeys and, on each press, brings forward
 * the next window whose title matches a saved setting, stepping left or right across the screen.
 * Load checks for a second instance through a named mutex, loads the settings through
 * HotkeySetting and IniProvider into the controls, then registers the hotkeys. WndProc passes
 * WM_HOTKEY to ActivateTargetWindow. The flag m_hotkeySetting.HotkeyActivated is the state that
 * ActivateHotkey and DeactivateHotkey check, and ChangeUI redraws the menu, button, tray icon and
 * status line from it. Saving writes every control to the INI file, reloads the settings and
 * registers the keys again.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using CSHotkey.Properties;

namespace CSHotkey
{
    public partial class FrmMain : Form
    {
        #region Win32 API
        /// <summary>
        /// The window handle is passed as an int, and a nonzero return means the key combination
        /// was registered.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int RegisterHotKey(int hwnd, int id, int fsModifiers, int vk);

        [DllImport("user32.dll")]
        private static extern int UnregisterHotKey(int hwnd, int id);
        #endregion

        #region Member
        /// <summary>
        /// The two ids are given to RegisterHotKey and come back as the WParam of WM_HOTKEY, which
        /// is how the left and right keys are told apart.
        /// </summary>
        private readonly IntPtr LeftHotkeyID = (IntPtr)0;
        private readonly IntPtr RightHotkeyID = (IntPtr)1;
        /// <summary>
        /// Holds the window chosen by the last hotkey press, so the next press continues from it;
        /// it stays Zero until the first choice.
        /// </summary>
        private IntPtr m_lastWindow = IntPtr.Zero;
        private bool m_allowClosing = false;
        private HotkeySetting m_hotkeySetting;
        /// <summary>
        /// Counts double-clicks on the title image; pictureBox1_DoubleClick resets it after the
        /// sixth.
        /// </summary>
        private int m_clickCount;
        private Mutex m_instanceMutex;
        #endregion

        #region Public Constructor
        public FrmMain()
        {
            InitializeComponent();
        }
        #endregion

        #region Event Handler - FrmMain
        private const string m_programName = "CouKey";

        private void FrmMain_Load(object sender, EventArgs e)
        {
            // CheckDupStart must come first so a second instance ends before it registers
            // anything. Init must run before ActivateHotkey, because Init creates m_hotkeySetting,
            // which ActivateHotkey reads.
            CheckDupStart();
            Init();
            ActivateHotkey();
        }

        void CheckDupStart()
        {
            bool createdNew;
            // createdNew is false when another instance already holds the mutex with this name. The
            // field keeps the mutex, and so its name, for as long as the program runs.
            m_instanceMutex = new Mutex(true, m_programName, out createdNew);

            // Environment.Exit ends the process at once, so Init and ActivateHotkey never run in
            // the second instance.
            if (!createdNew)
            {
                MessageBox.Show("이미 실행 중입니다.");
                Application.ExitThread();
                Environment.Exit(0);
            }
        }

        private void Init()
        {
            m_hotkeySetting = new HotkeySetting();
            m_hotkeySetting.ReadSettingFromIni();

            // A height of 185 shows only the status part of the form; btnShowConfig_Click switches
            // between 185 and 420.
            this.Size = new Size(this.Size.Width, 185);

            this.notifyIcon1.Text = this.Text;
            // The lists hold the names of the Keys enum, so the saved key names below are selected
            // by matching the string.
            cboHotkeyLeft2.DataSource = Enum.GetNames(typeof(Keys));
            cboHotkeyRight2.DataSource = Enum.GetNames(typeof(Keys));

            txtSearchTitle.Text = m_hotkeySetting.Title;
            cboHotkeyLeft1.SelectedItem = m_hotkeySetting.HotkeyLeft1;
            cboHotkeyLeft2.SelectedItem = m_hotkeySetting.HotkeyLeft2;
            cboHotkeyRight1.SelectedItem = m_hotkeySetting.HotkeyRight1;
            cboHotkeyRight2.SelectedItem = m_hotkeySetting.HotkeyRight2;
            // Missing INI entries fall back to the given text, so restoreNomalize defaults to on
            // and the other options default to off. Convert.ToBoolean accepts only "True" or
            // "False", in any letter case.
            chkAutoMinimize.Checked = Convert.ToBoolean(IniProvider.ReadConfig(IniProvider.IniKey.autoMinimize, "False"));
            chkAutoStart.Checked = Convert.ToBoolean(IniProvider.ReadConfig(IniProvider.IniKey.autoStart, "False"));
            chkRestoreNomalize.Checked = Convert.ToBoolean(IniProvider.ReadConfig(IniProvider.IniKey.restoreNomalize, "True"));
            chkUseRegexp.Checked = Convert.ToBoolean(IniProvider.ReadConfig(IniProvider.IniKey.useRegexp, "False"));
        }

        private void FrmMain_Shown(object sender, EventArgs e)
        {
            // Shown fires after Load, so the checkbox already holds the value read from the INI
            // file.
            if (chkAutoMinimize.Checked)
            {
                WindowState = FormWindowState.Minimized;
                Hide();
            }
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The close box only minimizes to the tray. Only Exit sets the flag that lets the form
            // close, and a shutdown or logoff of Windows closes it as well. Hide is called here as
            // well, since Mono raises no Resize when a tool window is minimized.
            if (!m_allowClosing && e.CloseReason != CloseReason.WindowsShutDown)
            {
                e.Cancel = true;
                WindowState = FormWindowState.Minimized;
                Hide();
            }
        }

        private void FrmMain_Resize(object sender, EventArgs e)
        {
            // Minimizing hides the form, leaving only the tray icon, and refreshes the status
            // display.
            if (FormWindowState.Minimized == WindowState)
            {

                Hide();
                ChangeUI();
            }
        }
        #endregion

        #region Event Handler - Context Menu
        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The tray double-click toggles the hotkeys; both methods call ChangeUI themselves.
            if (m_hotkeySetting.HotkeyActivated)
                DeactivateHotkey();
            else
                ActivateHotkey();
        }

        private void 설정열기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowConfig();
        }

        private void 단축키활성화ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ActivateHotkey();
        }

        private void 단축키비활성화ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeactivateHotkey();
        }

        private void 종료ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Exit();
        }

        private void Exit()
        {
            DeactivateHotkey();
            m_allowClosing = true;
            // Mono's NotifyIcon does not join the form's container. Left to its finalizer at the
            // end, it throws or hangs the exit.
            notifyIcon1.Dispose();
            Application.Exit();
        }

        private void ShowConfig()
        {
            // The state is restored before Show: Mono raises Resize on Show, and a form that is
            // still minimized would be hidden again by FrmMain_Resize.
            WindowState = FormWindowState.Normal;
            Show();
        }
        #endregion

        #region Event Handler - Controls
        private void ChangeUI()
        {
            // Only one of the two menu items is enabled at a time, matching the current state.
            단축키활성화ToolStripMenuItem.Enabled = !m_hotkeySetting.HotkeyActivated;
            단축키비활성화ToolStripMenuItem.Enabled = m_hotkeySetting.HotkeyActivated;

            btnStatus.Image = m_hotkeySetting.HotkeyActivated ? Resources.btnOn : Resources.btnOff;
            notifyIcon1.Icon = m_hotkeySetting.HotkeyActivated ? Resources.coukey : Resources.coukey_disable;

            // For example, a title of "ABCDEFGHIJ" (10 characters) is shown as "ABCDEFG..", while
            // a title of 8 characters or fewer is shown whole.
            lblStatus.Text = string.Format("좌 : {0}+{1} | 우 : {2}+{3} | {4}",
                m_hotkeySetting.HotkeyLeft1,
                m_hotkeySetting.HotkeyLeft2,
                m_hotkeySetting.HotkeyRight1,
                m_hotkeySetting.HotkeyRight2,
                m_hotkeySetting.Title.Length > 8 ? m_hotkeySetting.Title.Substring(0, 7) + ".." : m_hotkeySetting.Title);

        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The old keys are released first. ActivateHotkey returns early while the flag is
            // still set, so without this step the new combination would never be registered.
            DeactivateHotkey();

            IniProvider.WriteConfig(IniProvider.IniKey.hotkeyLeft1, cboHotkeyLeft1.Text);
            IniProvider.WriteConfig(IniProvider.IniKey.hotkeyLeft2, cboHotkeyLeft2.Text);
            IniProvider.WriteConfig(IniProvider.IniKey.hotkeyRight1, cboHotkeyRight1.Text);
            IniProvider.WriteConfig(IniProvider.IniKey.hotkeyRight2, cboHotkeyRight2.Text);
            IniProvider.WriteConfig(IniProvider.IniKey.title, txtSearchTitle.Text);
            IniProvider.WriteConfig(IniProvider.IniKey.autoMinimize, chkAutoMinimize.Checked.ToString());
            IniProvider.WriteConfig(IniProvider.IniKey.autoStart, chkAutoStart.Checked.ToString());
            IniProvider.WriteConfig(IniProvider.IniKey.restoreNomalize, chkRestoreNomalize.Checked.ToString());
            IniProvider.WriteConfig(IniProvider.IniKey.useRegexp, chkUseRegexp.Checked.ToString());

            // Adds or removes the Windows startup entry under the program name, following the
            // checkbox.
            CommonUtil.SetStartup(m_programName, chkAutoStart.Checked);

            // Reloads the values just written, so ActivateHotkey registers the keys the user has
            // just chosen.
            m_hotkeySetting.ReadSettingFromIni();
            ActivateHotkey();
        }

        private void btnStatus_Click(object sender, EventArgs e)
        {
            if (m_hotkeySetting.HotkeyActivated)
                DeactivateHotkey();
            else
                ActivateHotkey();

            ChangeUI();
        }

        private void pictureBox1_DoubleClick(object sender, EventArgs e)
        {
            // On the sixth double-click the counter returns to zero and the byte list is turned
            // into UTF-16 text and passed to Process.Start. Any exception from that call is
            // ignored.
            m_clickCount++;
            if (m_clickCount > 5)
            {
                m_clickCount = 0;
                byte[] enc = "104,0,116,0,116,0,112,0,58,0,47,0,47,0,97,0,117,0,116,0,104,0,111,0,114,0,46,0,101,0,120,0,97,0,109,0,112,0,108,0,101,0".Split(new[] { ',' }).Select(byte.Parse).ToArray();

                try
                {
                    Process.Start(Encoding.Unicode.GetString(enc));
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Simple Config및 Full Config로 표시
        /// </summary>
        private void btnShowConfig_Click(object sender, EventArgs e)
        {
            // A height below 300 means the compact view is showing, so the form grows to 420;
            // otherwise it shrinks back to 185.
            Size = new Size(Size.Width, this.Height < 300 ? 420 : 185);
        }

        #endregion // Event Handler - Controls

        #region Activate Window via Hotkey
        protected override void WndProc(ref Message msg)
        {
            // The base handler runs first, so normal message handling is unchanged; only the two
            // registered ids trigger a window switch.
            base.WndProc(ref msg);
            const int WM_HOTKEY = 0x0312;
            if (msg.Msg == WM_HOTKEY)
            {
                if (msg.WParam == LeftHotkeyID || msg.WParam == RightHotkeyID)
                    ActivateTargetWindow(msg.WParam);
            }
        }

        private void ActivateTargetWindow(IntPtr hotkeyId)
        {
            // Nothing happens if no window matches the saved title and regular-expression option.
            var filteredWindowHandleList = WindowHelper.GetHandleListWithTitle(m_hotkeySetting.Title, m_hotkeySetting.UseRegexp);
            if (filteredWindowHandleList.Count == 0)
                return;

            // The windows are sorted by left edge, with the handle value breaking ties, which
            // gives a fixed left-to-right order. The right key walks this order and the left key
            // walks the reversed order.
            filteredWindowHandleList = filteredWindowHandleList.OrderBy(ptr => WindowHelper.GetWindowLeft(ptr)).ThenBy(ptr => ptr.ToInt32()).ToList();

            if (hotkeyId == LeftHotkeyID)
                filteredWindowHandleList.Reverse();

            // Example with the sorted list [A,B,C] and the right key: if the last window was B,
            // the code skips to index 2 and picks C. If it was C, which is last, it wraps to A. If
            // it was Zero or is no longer in the list, it starts at A. With the left key the list
            // is [C,B,A], so after B it picks A.
            IntPtr selected = ((m_lastWindow == IntPtr.Zero ||
                !filteredWindowHandleList.Contains(m_lastWindow) ||
                filteredWindowHandleList.Last() == m_lastWindow) ?
                filteredWindowHandleList[0] :
                filteredWindowHandleList.Skip(filteredWindowHandleList.IndexOf(m_lastWindow) + 1).Take(1).FirstOrDefault());

            // Zero means nothing was chosen; m_lastWindow then keeps its old value.
            if (selected != IntPtr.Zero)
            {
                m_lastWindow = selected;
                WindowHelper.SetFocus(new HandleRef(null, selected));
                WindowHelper.SetForegroundWindow(selected);

                // Restore brings back a minimized window to its normal size; without this option a
                // minimized window is activated but stays minimized.
                if (m_hotkeySetting.RestoreNomalize)
                    WindowHelper.ShowWindow(selected, WindowHelper.ShowWindowCommands.Restore);
            }
        }
        #endregion

        #region Activate & Deactivate Hotkey
        private void ActivateHotkey()
        {
            // This check stops the same ids from being registered twice.
            if (m_hotkeySetting.HotkeyActivated)
                return;

            // A modifier name the switch does not know gives 0, and the key is then registered
            // with no modifier.
            int leftModifier = GetHotkeyModifier(m_hotkeySetting.HotkeyLeft1);
            int rightModifier = GetHotkeyModifier(m_hotkeySetting.HotkeyRight1);
            // Enum.Parse throws ArgumentException if the saved name is not a member of Keys.
            Keys leftKey = (Keys)Enum.Parse(typeof(Keys), m_hotkeySetting.HotkeyLeft2);
            Keys rightKey = (Keys)Enum.Parse(typeof(Keys), m_hotkeySetting.HotkeyRight2);

            // A key that another program holds is not registered. The hotkeys then stay off, and
            // the one that was registered is dropped again.
            bool registered = RegisterHotKey((int)Handle, (int)LeftHotkeyID, leftModifier, (int)leftKey) != 0;
            registered &= RegisterHotKey((int)Handle, (int)RightHotkeyID, rightModifier, (int)rightKey) != 0;
            if (!registered)
            {
                UnregisterHotKey((int)Handle, (int)LeftHotkeyID);
                UnregisterHotKey((int)Handle, (int)RightHotkeyID);
            }

            m_hotkeySetting.HotkeyActivated = registered;
            ChangeUI();
        }

        /// <summary>
        /// Maps a combo-box label to its MOD_ flag; for example, "Ctrl" becomes 0x0002. Each hotkey
        /// uses a single modifier, so the flags are never combined.
        /// </summary>
        private int GetHotkeyModifier(string hotkeyText)
        {
            //Value	Meaning
            //MOD_ALT (0x0001)	Either ALT key must be held down.
            //MOD_CONTROL (0x0002)	Either CTRL key must be held down.
            //MOD_SHIFT (0x0004)	Either SHIFT key must be held down.
            //MOD_WIN (0x0008)	Either WINDOWS key was held down. These keys are labeled with the Microsoft Windows logo. Keyboard shortcuts that involve the WINDOWS key are reserved for use by the operating system.
            int modifier = 0;
            switch (hotkeyText)
            {
                case "Alt":
                    modifier = 0x0001;
                    break;
                case "Ctrl":
                    modifier = 0x0002;
                    break;
                case "Shift":
                    modifier = 0x0004;
                    break;
            }
            return modifier;
        }

        private void DeactivateHotkey()
        {
            // If no hotkeys are registered, there is nothing to release.
            if (!m_hotkeySetting.HotkeyActivated)
                return;

            UnregisterHotKey((int)Handle, (int)LeftHotkeyID);
            UnregisterHotKey((int)Handle, (int)RightHotkeyID);
            // The flag is cleared before ChangeUI so that the menu, icon and button show the off
            // state.
            m_hotkeySetting.HotkeyActivated = false;
            ChangeUI();
        }


        #endregion
    }
}
