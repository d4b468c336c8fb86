/*
 * Keeps per-user values through ApplicationSettingsBase: each property reads and writes the base
 * indexer under its own name, so renaming a property changes the key its stored value is found
 * under. An assignment changes only the value in memory, and it outlasts a restart only once Save
 * is called on the instance. The string settings start empty and the number settings start at 0
 * until the operator chooses otherwise.
 */
using System.Configuration;

namespace ProductionProgrammer.Properties
{
    /// <summary>
    /// The operator's choices, kept per user across restarts: the three folders, the hotkeys and
    /// the last selected DALI interface device.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// The one instance that callers share, wrapped by Synchronized so several threads can use
        /// it.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting, DefaultSettingValue("")]
        public string ScriptFolder
        {
            get => (string)this[nameof(ScriptFolder)];
            set => this[nameof(ScriptFolder)] = value;
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LogFolder
        {
            get => (string)this[nameof(LogFolder)];
            set => this[nameof(LogFolder)] = value;
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string OutputFolder
        {
            get => (string)this[nameof(OutputFolder)];
            set => this[nameof(OutputFolder)] = value;
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string HotkeysJson
        {
            get => (string)this[nameof(HotkeysJson)];
            set => this[nameof(HotkeysJson)] = value;
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public uint Selected_InterfaceDevice_SerialNumber
        {
            // The indexer returns a boxed object, so this unboxing cast works only while the
            // stored value is exactly a uint. A value of another type stored under this key would
            // make the getter throw InvalidCastException.
            get => (uint)this[nameof(Selected_InterfaceDevice_SerialNumber)];
            set => this[nameof(Selected_InterfaceDevice_SerialNumber)] = value;
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int Selected_InterfaceDevice_Type
        {
            get => (int)this[nameof(Selected_InterfaceDevice_Type)];
            set => this[nameof(Selected_InterfaceDevice_Type)] = value;
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public uint Selected_InterfaceDevice_Port
        {
            get => (uint)this[nameof(Selected_InterfaceDevice_Port)];
            set => this[nameof(Selected_InterfaceDevice_Port)] = value;
        }
    }
}
