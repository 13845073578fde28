namespace IPConfig
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// The modifier flags of user32's RegisterHotKey.
    /// </summary>
    [Flags]
    public enum ModifierKeys : uint
    {
        Alt = 1,
        Control = 2,
        Shift = 4,
        Win = 8
    }

    public class KeyPressedEventArgs : EventArgs
    {
        public KeyPressedEventArgs(ModifierKeys modifier, Keys key)
        {
            Modifier = modifier;
            Key = key;
        }

        public ModifierKeys Modifier { get; private set; }

        public Keys Key { get; private set; }
    }

    /// <summary>
    /// Registers global hotkeys on a hidden window and raises KeyPressed when one is pressed.
    /// </summary>
    public sealed class KeyboardHook : IDisposable
    {
        private const int WM_HOTKEY = 0x0312;

        [DllImport("user32.dll")]
        private static extern bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk);

        [DllImport("user32.dll")]
        private static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        /// <summary>
        /// A hidden control rather than a NativeWindow: Mono's NativeWindow.DestroyHandle throws,
        /// while a control destroys its window when it is disposed.
        /// </summary>
        private sealed class Window : Control
        {
            public event EventHandler<KeyPressedEventArgs> KeyPressed;

            public Window()
            {
                CreateHandle();
            }

            protected override void WndProc(ref Message m)
            {
                base.WndProc(ref m);
                if (m.Msg == WM_HOTKEY && KeyPressed != null)
                {
                    // The low word of lParam holds the modifiers, the high word the key.
                    int value = (int)m.LParam;
                    KeyPressed(this, new KeyPressedEventArgs((ModifierKeys)(value & 0xFFFF), (Keys)((value >> 16) & 0xFFFF)));
                }
            }
        }

        private readonly Window window = new Window();
        private int currentId;

        public event EventHandler<KeyPressedEventArgs> KeyPressed;

        public KeyboardHook()
        {
            window.KeyPressed += delegate(object sender, KeyPressedEventArgs args)
            {
                if (KeyPressed != null)
                {
                    KeyPressed(this, args);
                }
            };
        }

        /// <summary>
        /// Splits a key combination such as Control | Alt | I into its modifier flags and key code.
        /// </summary>
        internal static ModifierKeys SplitModifiers(Keys keyData, out Keys keyCode)
        {
            ModifierKeys modifier = 0;
            if ((keyData & Keys.Alt) == Keys.Alt) modifier |= ModifierKeys.Alt;
            if ((keyData & Keys.Control) == Keys.Control) modifier |= ModifierKeys.Control;
            if ((keyData & Keys.Shift) == Keys.Shift) modifier |= ModifierKeys.Shift;
            keyCode = keyData & Keys.KeyCode;
            return modifier;
        }

        /// <summary>
        /// Returns whether the system accepted the hotkey.
        /// </summary>
        public bool RegisterHotKey(Keys keyData)
        {
            Keys keyCode;
            ModifierKeys modifier = SplitModifiers(keyData, out keyCode);
            currentId++;
            return RegisterHotKey(window.Handle, currentId, (uint)modifier, (uint)keyCode);
        }

        public void Dispose()
        {
            for (int id = currentId; id > 0; id--)
            {
                UnregisterHotKey(window.Handle, id);
            }
            window.Dispose();
        }
    }
}
