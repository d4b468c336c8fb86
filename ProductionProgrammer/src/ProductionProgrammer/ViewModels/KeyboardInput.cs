/*
 * Relays key presses from a WPF KeyDown handler to subscribers of OnKeyPressEvent, passing the
 * key, the current modifier state and the system key, and offers two checks on key combinations.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace ProductionProgrammer.ViewModels
{
    /// <summary>
    ///     Static class to handle Keyboard-Input.
    /// </summary>
    public static class KeyboardInput
    {
        public static event Action<Key, ModifierKeys, Key> OnKeyPressEvent;

        /// <summary>
        ///     Handle, when a Key is Pressed.
        /// </summary>
        public static void KeyDown(object sender, KeyEventArgs e)
        {
            Key key = e.Key;
            // Taken from Keyboard.Modifiers, the live modifier state, rather than from the event
            // args.
            ModifierKeys mod = Keyboard.Modifiers;
            Key systemKey = e.SystemKey;

            Console.WriteLine($"HotkeyHandler.KeyDown(...): {sender}" +
                $": Modifyier: {mod}, Key: {key}, System-Key:{systemKey}");

            OnKeyPressEvent?.Invoke(key, mod, systemKey);
        }

        public static bool IsModifierKey(Key key, Key systemKey)
        {
            if (key == Key.LeftCtrl || key == Key.RightCtrl
                || key == Key.LeftShift || key == Key.RightShift
                || key == Key.LeftAlt || key == Key.RightAlt)
                return true;

            // Alt pressed alone arrives as Key.System with LeftAlt or RightAlt in the system key.
            if (key == Key.System)
                if (systemKey == Key.LeftAlt || systemKey == Key.RightAlt)
                    return true;

            return false;
        }

        public static bool IsReservedKey(Key key, ModifierKeys mod)
        {
            // Only an exact Ctrl+F2 counts; Ctrl+Shift+F2 returns false.
            if (key == Key.F2 && mod == ModifierKeys.Control)
                return true;

            return false;
        }
    }
}
