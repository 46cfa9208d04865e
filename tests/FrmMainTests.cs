using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using CSHotkey.Properties;
using Microsoft.Win32;
using Xunit;

namespace CSHotkey.Tests
{
    /// <summary>
    /// What the program does, each through FrmMain as Program starts it, on the X display,
    /// window manager and tray that run.sh starts, with the Windows stand-in of stubs/.
    /// </summary>
    public class FrmMainTests : IDisposable
    {
        #region Helpers
        private static readonly string IniPath = Path.Combine(Application.StartupPath, "cs_hotkey.ini");
        private readonly List<Form> m_windows = new List<Form>();
        private FrmMain m_form;

        public FrmMainTests()
        {
            File.Delete(IniPath);
        }

        /// <summary>
        /// Turns the hotkeys off, closes the form and hides its tray icon, which Mono does not
        /// dispose with the form, and closes the test's windows.
        /// </summary>
        public void Dispose()
        {
            if (m_form != null)
            {
                Get<ToolStripMenuItem>("단축키비활성화ToolStripMenuItem").PerformClick();
                Get<NotifyIcon>("notifyIcon1").Visible = false;
                m_form.Dispose();
            }
            foreach (var window in m_windows)
                window.Dispose();
            Pump(200);
        }

        private void Start(string ini = null)
        {
            if (ini != null)
                File.WriteAllText(IniPath, "[CouKey]\n" + ini);
            m_form = new FrmMain();
            m_form.Show();
            Pump(500);
        }

        private T Get<T>(string name)
        {
            return (T)typeof(FrmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_form);
        }

        private Form Window(string title, int left)
        {
            var window = new Form { Text = title, StartPosition = FormStartPosition.Manual, Location = new Point(left, 300), Size = new Size(200, 150) };
            window.Show();
            m_windows.Add(window);
            Pump(300);
            return window;
        }

        private static void Pump(int milliseconds)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static string ActiveTitle()
        {
            var xdotool = Process.Start(new ProcessStartInfo("xdotool", "getactivewindow getwindowname") { UseShellExecute = false, RedirectStandardOutput = true });
            var title = xdotool.StandardOutput.ReadToEnd().Trim();
            xdotool.WaitForExit();
            return title;
        }

        private static string Press(string keys, string expected)
        {
            Process.Start(new ProcessStartInfo("xdotool", "key " + keys) { UseShellExecute = false }).WaitForExit();
            return Focused(expected);
        }

        /// <summary>
        /// The title of the focused window once it is the expected one, or after three seconds.
        /// </summary>
        private static string Focused(string expected)
        {
            var end = DateTime.Now.AddSeconds(3);
            string title;
            while ((title = ActiveTitle()) != expected && DateTime.Now < end)
                Pump(100);
            return title;
        }

        private static Color Pixel(Image image)
        {
            return ((Bitmap)image).GetPixel(0, 0);
        }

        private static RegistryKey RunKey()
        {
            return Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");
        }
        #endregion

        #region Jobs
        [Fact]
        public void StartShowsTheDefaultSettings()
        {
            Start();

            Assert.Equal(185, m_form.Height);
            Assert.Equal("채팅", Get<TextBox>("txtSearchTitle").Text);
            Assert.Equal("좌 : Alt+Left | 우 : Alt+Right | 채팅", Get<Label>("lblStatus").Text);
            Assert.True(Get<NotifyIcon>("notifyIcon1").Visible);
        }

        [Fact]
        public void HotkeysFocusTheNextMatchingWindowBothWays()
        {
            Window("채팅 A", 0);
            Window("메모", 250);
            Window("채팅 B", 500);
            Start();

            foreach (var title in new[] { "채팅 A", "채팅 B", "채팅 A" })
                Assert.Equal(title, Press("alt+Right", title));
            foreach (var title in new[] { "채팅 B", "채팅 A", "채팅 B" })
                Assert.Equal(title, Press("alt+Left", title));
        }

        [Fact]
        public void SaveWritesTheSettingsAndRegistersTheNewKeys()
        {
            var chatA = Window("채팅 A", 0);
            Window("메모", 250);
            Start();
            Get<TextBox>("txtSearchTitle").Text = "메모";
            Get<ComboBox>("cboHotkeyRight1").SelectedItem = "Ctrl";
            Get<ComboBox>("cboHotkeyRight2").SelectedItem = "D";
            Get<CheckBox>("chkRestoreNomalize").Checked = false;
            Get<Button>("btnSave").PerformClick();

            Assert.Equal("좌 : Alt+Left | 우 : Ctrl+D | 메모", Get<Label>("lblStatus").Text);
            chatA.Activate();
            Assert.Equal("채팅 A", Focused("채팅 A"));
            Assert.Equal("메모", Press("ctrl+d", "메모"));
            Assert.Equal(9, File.ReadAllLines(IniPath).Count(line => line.Contains("=")));

            var setting = new HotkeySetting();
            setting.ReadSettingFromIni();
            Assert.Equal("메모", setting.Title);
            Assert.Equal("Ctrl", setting.HotkeyRight1);
            Assert.Equal("D", setting.HotkeyRight2);
            Assert.False(setting.RestoreNomalize);

            // The window manager holds Alt+F4: the hotkeys are then shown off.
            Get<ComboBox>("cboHotkeyRight1").SelectedItem = "Alt";
            Get<ComboBox>("cboHotkeyRight2").SelectedItem = "F4";
            Get<Button>("btnSave").PerformClick();
            Assert.True(Get<ToolStripMenuItem>("단축키활성화ToolStripMenuItem").Enabled);
        }

        [Fact]
        public void SaveWithAutoStartAddsAndRemovesTheRunValue()
        {
            Start();
            var autoStart = Get<CheckBox>("chkAutoStart");

            autoStart.Checked = true;
            Get<Button>("btnSave").PerformClick();
            Assert.Equal(Application.ExecutablePath, RunKey().GetValue("CouKey"));

            autoStart.Checked = false;
            Get<Button>("btnSave").PerformClick();
            Assert.Null(RunKey().GetValue("CouKey"));
        }

        [Fact]
        public void StatusButtonTrayIconAndMenuTurnTheHotkeysOffAndOn()
        {
            Window("채팅 A", 0);
            var memo = Window("메모", 250);
            Start();
            var notifyIcon = Get<NotifyIcon>("notifyIcon1");
            var activate = Get<ToolStripMenuItem>("단축키활성화ToolStripMenuItem");
            var deactivate = Get<ToolStripMenuItem>("단축키비활성화ToolStripMenuItem");
            Action<bool> assertHotkeys = active =>
            {
                Assert.Equal(!active, activate.Enabled);
                Assert.Equal(active, deactivate.Enabled);
                Assert.Equal(Pixel(active ? Resources.btnOn : Resources.btnOff), Pixel(Get<Button>("btnStatus").Image));
                Assert.Equal(Pixel((active ? Resources.coukey : Resources.coukey_disable).ToBitmap()), Pixel(notifyIcon.Icon.ToBitmap()));
                memo.Activate();
                Assert.Equal("메모", Focused("메모"));
                Assert.Equal(active ? "채팅 A" : "메모", Press("alt+Right", "채팅 A"));
            };

            assertHotkeys(true);
            Get<Button>("btnStatus").PerformClick();
            assertHotkeys(false);
            typeof(NotifyIcon).GetMethod("OnMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(notifyIcon, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0) });
            assertHotkeys(true);
            deactivate.PerformClick();
            assertHotkeys(false);
            activate.PerformClick();
            assertHotkeys(true);
        }

        [Fact]
        public void ShowConfigSwitchesTheHeight()
        {
            Start();

            Get<Button>("btnShowConfig").PerformClick();
            Assert.Equal(420, m_form.Height);
            Get<Button>("btnShowConfig").PerformClick();
            Assert.Equal(185, m_form.Height);
        }

        [Fact]
        public void MinimizeAndCloseHideToTheTrayAndExitEnds()
        {
            Start();
            var openConfig = Get<ToolStripMenuItem>("설정열기ToolStripMenuItem");

            // Windows raises Resize when the form is minimized; Mono's tool windows do not.
            m_form.WindowState = FormWindowState.Minimized;
            typeof(Form).GetMethod("OnResize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_form, new object[] { EventArgs.Empty });
            Pump(300);
            Assert.False(m_form.Visible);
            openConfig.PerformClick();
            Pump(300);
            Assert.True(m_form.Visible);
            Assert.Equal(FormWindowState.Normal, m_form.WindowState);

            m_form.Close();
            Pump(300);
            Assert.False(m_form.Visible);
            Assert.False(m_form.IsDisposed);
            // A shutdown or logoff of Windows is not held up.
            var shutdown = new FormClosingEventArgs(CloseReason.WindowsShutDown, false);
            typeof(Form).GetMethod("OnFormClosing", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_form, new object[] { shutdown });
            Assert.False(shutdown.Cancel);
            openConfig.PerformClick();

            // 종료 ends the message loop and releases the tray icon, and a key press reaches the
            // focused window again.
            var iconDisposed = false;
            Get<NotifyIcon>("notifyIcon1").Disposed += (sender, e) => iconDisposed = true;
            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += (sender, e) => { timer.Stop(); Get<ToolStripMenuItem>("종료ToolStripMenuItem").PerformClick(); };
            timer.Start();
            Application.Run(m_form);
            Assert.True(iconDisposed);
            var window = Window("메모", 250);
            var keys = 0;
            window.KeyDown += (sender, e) => keys += e.KeyCode == Keys.Right ? 1 : 0;
            window.Activate();
            Press("alt+Right", "메모");
            Pump(300);
            Assert.Equal(1, keys);
        }

        [Fact]
        public void AutoMinimizeStartsHidden()
        {
            Start("autoMinimize=True\n");

            Assert.False(m_form.Visible);
            Assert.True(Get<NotifyIcon>("notifyIcon1").Visible);
        }

        private delegate void LogCallback(string domain, string level, string message, bool fatal, IntPtr data);

        [DllImport("__Internal")]
        private static extern void mono_trace_set_log_handler(LogCallback callback, IntPtr data);

        [DllImport("__Internal")]
        private static extern void mono_trace_set_level_string(string level);

        [DllImport("__Internal")]
        private static extern void mono_trace_set_mask_string(string mask);

        private static readonly List<string> s_processLog = new List<string>();
        private static readonly LogCallback s_logProcess = (domain, level, message, fatal, data) => s_processLog.Add(message);

        /// <summary>
        /// Mono 6.8 hands no web address on to xdg-open, so the test reads the start of the
        /// browser from the runtime's process log: the address it was asked to open.
        /// </summary>
        [Fact]
        public void SixthDoubleClickOnTheTitleOpensAWebPage()
        {
            Start();
            var onDoubleClick = typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance);
            mono_trace_set_log_handler(s_logProcess, IntPtr.Zero);
            mono_trace_set_mask_string("io-layer-process");
            mono_trace_set_level_string("debug");
            try
            {
                for (var click = 1; click <= 6; click++)
                {
                    Assert.DoesNotContain(s_processLog, line => line.Contains(" http"));
                    onDoubleClick.Invoke(Get<PictureBox>("pictureBox1"), new object[] { EventArgs.Empty });
                }
            }
            finally
            {
                mono_trace_set_level_string("error");
            }
            Assert.Contains(s_processLog, line => line.Contains(" http://"));
        }
        #endregion

        #region Rules
        [Fact]
        public void RegexTitleReachesOnlyTheMatchingWindow()
        {
            var chatA = Window("채팅 A", 0);
            Window("채팅 B", 500);
            Start();
            Get<CheckBox>("chkUseRegexp").Checked = true;
            Get<TextBox>("txtSearchTitle").Text = "^채팅 B$";
            Get<Button>("btnSave").PerformClick();
            chatA.Activate();
            Assert.Equal("채팅 A", Focused("채팅 A"));

            Assert.Equal("채팅 B", Press("alt+Right", "채팅 B"));
            Assert.Equal("채팅 B", Press("alt+Right", "채팅 A"));
        }

        [Fact]
        public void MinimizedWindowIsRestoredOnlyWhenChecked()
        {
            var chatA = Window("채팅 A", 0);
            Window("메모", 250);
            Start("restoreNomalize=False\n");
            chatA.WindowState = FormWindowState.Minimized;
            Pump(500);

            Assert.NotEqual("채팅 A", Press("alt+Right", "채팅 A"));
            Get<CheckBox>("chkRestoreNomalize").Checked = true;
            Get<Button>("btnSave").PerformClick();
            Assert.Equal("채팅 A", Press("alt+Right", "채팅 A"));
        }

        [Fact]
        public void StatusLineCutsTitlesLongerThanEight()
        {
            Start("title=가나다라마바사아자\n");
            Assert.Equal("좌 : Alt+Left | 우 : Alt+Right | 가나다라마바사..", Get<Label>("lblStatus").Text);

            Get<TextBox>("txtSearchTitle").Text = "가나다라마바사아";
            Get<Button>("btnSave").PerformClick();
            Assert.Equal("좌 : Alt+Left | 우 : Alt+Right | 가나다라마바사아", Get<Label>("lblStatus").Text);
        }
        #endregion
    }
}
