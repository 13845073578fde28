/*
 * Covers the options dialog, the splash form, the tray icon, command-line parsing, hotkey
 * registration and launching ping from a network row. Settings.Default is the shared state: tests
 * set values on it before opening forms and read it afterwards to see what the forms wrote. A
 * Dialogs scope is set up with the answer to give, can run a callback on a form shown as a dialog,
 * and collects the shown texts in Messages, so prompts are checked without user input.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IPConfig.Properties;
using Xunit;

namespace IPConfig.Tests
{
    public class OptionsTests
    {
        [Fact]
        public void ChangedOptionIsWrittenOnOk()
        {
            TestHost.NewHost();
            using (TreeView tree = new TreeView())
            using (OptionsForm options = new OptionsForm(tree))
            {
                // LoadOptions must run first, so the controls reflect the current settings and
                // ConfigChanged starts out false.
                options.LoadOptions();
                Assert.False(options.ConfigChanged);
                CheckBox compactView = TestHost.Get<CheckBox>(options, "checkBoxShowCompactView");
                bool before = Settings.Default.showCompactView;
                // Toggling the box only marks the form changed; the setting itself stays as it was
                // until OK.
                compactView.Checked = !before;
                Assert.True(options.ConfigChanged);
                Assert.Equal(before, Settings.Default.showCompactView);
                TestHost.Call(options, "buttonOK_Click", null, EventArgs.Empty);
                Assert.Equal(!before, Settings.Default.showCompactView);
                // Settings not touched in the dialog keep their values after OK, here the default
                // info hotkey.
                Assert.Equal(Keys.Control | Keys.Alt | Keys.I, Settings.Default.launchInfoKey);
            }
        }

        [Fact]
        public void SplashClosesItself()
        {
            About splash = new About(true);
            splash.Show();
            // The splash closes without any call from the test, so the test just pumps messages
            // until the form is disposed.
            TestHost.Pump(() => splash.IsDisposed);
        }

        [Fact]
        public void TrayMenuShowsTheWindowAndCloseAsks()
        {
            TestHost.NewHost();
            Settings.Default.minimizeIntoTNA = true;
            using (MainForm form = TestHost.StartMainForm())
            using (TestHost.Dialogs dialogs = new TestHost.Dialogs("Cancel"))
            {
                Assert.True(TestHost.Get<NotifyIcon>(form, "notifyIcon").Visible);
                // Cleared first so that the following assert proves the show handler puts the
                // taskbar button back.
                form.ShowInTaskbar = false;
                TestHost.Call(form, "showToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(FormWindowState.Normal, form.WindowState);
                Assert.True(form.ShowInTaskbar);
                // With the icon in the notification area, exit asks first; the scope answers
                // Cancel, so the form stays open.
                TestHost.Call(form, "exitToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Contains(" is attached to the Taskbar Notification Area.", dialogs.Messages.Single());
                Assert.False(form.IsDisposed);
            }
        }

        [Fact]
        public void HiddenStartIsShownByAClickOnTheTrayIcon()
        {
            TestHost.NewHost();
            Settings.Default.minimizeIntoTNA = true;
            using (MainForm form = new MainForm())
            {
                // As the /hidden switch leaves it.
                typeof(MainForm).GetField("FlagStartHidden", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, true);
                // With the flag set, Show leaves the form invisible.
                form.Show();
                Assert.False(form.Visible);
                // A left click on the tray icon makes the form visible, after which the views
                // fill.
                TestHost.Call(form, "notifyIcon_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.True(form.Visible);
                TestHost.WaitForFill(form);
            }
        }

        [Fact]
        public void CommandLineSwitchStartsHidden()
        {
            // The first element is the program name; only a "/hidden" switch sets fStartHidden.
            Assert.True(new CmdLine(new[] { "IPConfig.exe", "/hidden" }).fStartHidden);
            Assert.False(new CmdLine(new[] { "IPConfig.exe" }).fStartHidden);
        }

        [Fact]
        public void RefusedHotkeyIsTurnedOffOnRequest()
        {
            TestHost.NewHost();
            using (MainForm form = TestHost.StartMainForm())
            using (TestHost.Dialogs dialogs = new TestHost.Dialogs("OK", options => options.CancelButton.PerformClick()))
            {
                // With the info hotkey enabled, InitHotKeys tries to register Control+Alt+I; the
                // refusal shows one message, and answering OK turns the setting off.
                Settings.Default.enableLaunchInfo = true;
                TestHost.Call(form, "InitHotKeys");
                Assert.StartsWith("Failed to register Hotkey (I, Control, Alt)", dialogs.Messages.Single());
                Assert.False(Settings.Default.enableLaunchInfo);
                // Options disposes the refused hook before it opens.
                TestHost.Call(form, "optionsMenuItem_Click", null, EventArgs.Empty);
                // The options form is cancelled by the Dialogs callback, and no second failure
                // message appears.
                Assert.Single(dialogs.Messages);
            }
        }

        [Fact]
        public void HotkeyModifiersAreSplitFromTheKey()
        {
            Keys key;
            Assert.Equal(ModifierKeys.Control | ModifierKeys.Alt, KeyboardHook.SplitModifiers(Keys.Control | Keys.Alt | Keys.I, out key));
            Assert.Equal(Keys.I, key);
            Assert.Equal(ModifierKeys.Shift, KeyboardHook.SplitModifiers(Keys.Shift | Keys.F5, out key));
            Assert.Equal(Keys.F5, key);
        }

        [Fact]
        public void PingGetsTheRowsGateway()
        {
            // NewHost returns a scratch folder, which here holds the fake ping.
            string folder = TestHost.NewHost();
            string record = Path.Combine(folder, "ping-arguments");
            string ping = Path.Combine(folder, "ping.exe");
            // The fake ping is a shell script that writes its arguments to the record file, so the
            // test can read what the form passed.
            File.WriteAllText(ping, "#!/bin/sh\necho \"$@\" > " + record + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + ping).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // Putting the folder first, with a ":" separator, makes the script be found before any
            // other ping on the path.
            Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
            try
            {
                using (MainForm form = TestHost.StartMainForm())
                {
                    // The third value is the gateway that the ping must target.
                    TestHost.AddRow(form, "10.9.8.20", "255.255.255.0", "127.0.0.1");
                    TestHost.Call(form, "pingDefaultGateway_Click", null, EventArgs.Empty);
                    Assert.Equal("127.0.0.1", File.ReadAllText(record).Trim());
                }
            }
            finally
            {
                // PATH is restored even when the test fails, so later tests never run the fake.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }
    }
}
