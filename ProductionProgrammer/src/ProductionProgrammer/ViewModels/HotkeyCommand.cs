/*
 * Binds keyboard shortcuts to a fixed set of work commands and keeps them as JSON in the
 * application settings. Each HotkeyCommand subscribes itself to KeyboardInput.OnKeyPressEvent when
 * it is constructed, and runs its command when the pressed key and modifiers match exactly. The
 * command is stored by name through CommandAsString, the only link that is serialized; the
 * ICommand is looked up in a per-instance table built from ViewModel_Work.Instance. HotkeyHandler
 * owns the static list of hotkeys. LoadHotkeysFromSettings expects that list to be empty, fills it
 * from the settings, then pads it with an unassigned entry for each command not yet present, and
 * each SetHotKey or Clear writes the whole list back.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace ProductionProgrammer.ViewModels
{
    /// <summary>
    /// Only Key, Modifiers and CommandAsString are written to JSON; the live ICommand is rebuilt
    /// from the name on load.
    /// </summary>
    [Serializable]
    /// <summary>
    ///     Describes a command that is linked to a certain hotkey.
    /// </summary>
    public class HotkeyCommand
    {
        [NonSerialized]
        [JsonIgnore]
        private ICommand? _command;

        private string? _commandAsString;

        /// <summary>
        /// Private setters still receive values from Json.NET because of JsonProperty; in code only
        /// SetHotKey and Clear change them.
        /// </summary>
        [JsonProperty]
        public Key Key { get; private set; }

        [JsonProperty]
        public ModifierKeys Modifiers { get; private set; }

        [JsonIgnore]
        public ICommand? Command
        {
            get { return _command; }
            set
            {
                // Reverse lookup by reference: assigning ViewModel_Work.Instance.ConfirmCommand
                // stores "Confirm", while a command not in the table yields the default pair, so
                // the name becomes null.
                _commandAsString = CommandDictionary.FirstOrDefault(x => x.Value == value).Key;
                _command = value;
            }
        }

        [JsonProperty]
        public string? CommandAsString
        {
            get { return _commandAsString; }
            set
            {
                // Json.NET calls this setter during load, so an unknown name throws here and
                // PureLoading's error handler turns it into an entry without a command. A null
                // name makes ContainsKey throw ArgumentNullException.
                if (CommandDictionary.ContainsKey(value))
                {
                    Command = CommandDictionary[value];
                }
                else
                {
                    throw new ArgumentException($"The key '{value}' refers to an unknown command.");
                }
            }
        }

        /// <summary>
        /// Built per instance as a field initializer, so it exists before the constructor body runs
        /// and before Json.NET sets CommandAsString; creating any HotkeyCommand therefore touches
        /// ViewModel_Work.Instance. Its keys must match the names in CompleteHotkeyList.
        /// </summary>
        private readonly Dictionary<string, ICommand> CommandDictionary =
            new Dictionary<string, ICommand>()
            {
                { "RunOnce", ViewModel_Work.Instance.RunScriptOnceCommand },
                { "RunAutomatic", ViewModel_Work.Instance.RunScriptForeverCommand },
                { "Confirm", ViewModel_Work.Instance.ConfirmCommand },
                { "Stop", ViewModel_Work.Instance.StopScriptCommand },
                { "ResetPasses", ViewModel_Work.Instance.ResetPassesCommand },
            };

        public HotkeyCommand()
        {
            // The weak reference keeps the static event from holding this object alive; once the
            // object is collected, the handler stays subscribed but does nothing.
            WeakReference<HotkeyCommand> weakThis = new WeakReference<HotkeyCommand>(this);
            KeyboardInput.OnKeyPressEvent += (key, modifierKeys, systemKey) =>
            {
                if (weakThis.TryGetTarget(out HotkeyCommand? target))
                    target.OnKeyDown(key, modifierKeys, systemKey);
            };
        }

        ~HotkeyCommand()
        {
            KeyboardInput.OnKeyPressEvent -= OnKeyDown;
        }

        public void SetHotKey(Key key, ModifierKeys modifiers, Key systemKey)
        {
            // WPF reports Alt combinations as Key.System with the real key in systemKey, so the
            // real key is stored instead.
            if (key == Key.System)
                key = systemKey;

            Key = key;
            Modifiers = modifiers;
            // Saves HotkeyHandler.HotkeyCommands, so this change is persisted only if this
            // instance is in that list.
            HotkeyHandler.SaveHotkeysToSettings();
            ViewModel_Main.Instance.ViewModel_HotkeySettings.ClaimChange();
        }

        public void OnKeyDown(Key key, ModifierKeys modifierKeys, Key systemKey)
        {
            if (key == Key.System)
                key = systemKey;

            // if Command-Input does not match, do nothing.
            if (Key != key)
                return;
            // Modifiers must match exactly: a Ctrl+F5 hotkey does not fire for Ctrl+Shift+F5.
            if (Modifiers != modifierKeys)
                return;

            // if not associated with a command, nothing happens.
            if (Command is null)
                return;

            // Execute when both match.
            if (Command.CanExecute(null))
                Command.Execute(null);
        }

        /// <summary>
        /// These overloads don't override object.Equals, and Command is compared with the reference
        /// == of ICommand.
        /// </summary>
        public bool Equals(Key key, ModifierKeys modifierKeys, ICommand command)
        {
            return (key == Key && modifierKeys == Modifiers && Command == command);
        }

        public bool Equals(HotkeyCommand? other)
        {
            return (other.Key == Key && other.Modifiers == Modifiers && other.Command == Command);
        }

        public override string ToString()
        {
            // For example HotkeyCommand[Stop : F5,Control], with Key and Modifiers printed as enum
            // names.
            return $"{nameof(HotkeyCommand)}[{CommandAsString} : {Key},{Modifiers}]";
        }

        public void Clear()
        {
            // Removes only the key binding; the entry keeps its command and stays in the list as
            // an unassigned slot.
            Key = Key.None;
            Modifiers = ModifierKeys.None;
            HotkeyHandler.SaveHotkeysToSettings();
            ViewModel_Main.Instance.ViewModel_HotkeySettings.ClaimChange();
        }
    }

    public static class HotkeyHandler
    {
        public static List<HotkeyCommand> HotkeyCommands = new List<HotkeyCommand>();

        public static void SaveHotkeysToSettings()
        {
            // Each entry contributes its Key, Modifiers and CommandAsString.
            string serializedHotkeys = JsonConvert.SerializeObject(HotkeyCommands);
            Properties.Settings.Default.HotkeysJson = serializedHotkeys;
            Properties.Settings.Default.Save();
        }

        public static void LoadHotkeysFromSettings()
        {
            // Order matters: entries are loaded first, then each command still missing gets a
            // fresh unassigned entry.
            PureLoading();
            CompleteHotkeyList();
        }

        /// <summary>
        ///     Load the Serialized Version from the Settings.
        /// </summary>
        private static void PureLoading()
        {
            string hotkeyJson = Properties.Settings.Default.HotkeysJson;
            if (String.IsNullOrWhiteSpace(hotkeyJson))
            {
                Console.WriteLine("No saved hotkeys.");
                return;
            }

            // Loading into a filled list would duplicate entries, so a second call with saved JSON
            // throws. This check sits outside the try, so the exception reaches the caller.
            if (HotkeyCommands.Count != 0)
            {
                throw new Exception($"{nameof(HotkeyCommands)}.Count expected to be 0, was {HotkeyCommands.Count}.");
            }

            try
            {
                List<HotkeyCommand>? hotkeyCommandList = JsonConvert.DeserializeObject<List<HotkeyCommand>>(hotkeyJson,
                    new JsonSerializerSettings
                    {
                        Error = (sender, args) =>
                        {
                            // Only failures while setting CommandAsString are ignored, such as a
                            // name no longer in the table, so that entry loads with a null
                            // Command; any other error ends loading in the catch below.
                            if (Equals(args.ErrorContext.Member, nameof(HotkeyCommand.CommandAsString)))
                                args.ErrorContext.Handled = true;
                        }
                    });
                if (hotkeyCommandList is null)
                {
                    Console.WriteLine("hotkeyCommandList == null.");
                    return;
                }

                foreach (HotkeyCommand hotkeyItem in hotkeyCommandList)
                {
                    // Entries whose command name failed to resolve are dropped here, and
                    // CompleteHotkeyList recreates them unassigned.
                    if (hotkeyItem.Command is null)
                        continue;
                    HotkeyCommands.Add(hotkeyItem);
                }
                Console.WriteLine("Hotkeys loaded.");
            }
            catch (Exception e)
            {
                Console.WriteLine("Error loading hotkeys: " + e.Message);
            }
        }

        /// <summary>
        ///     Make sure, all relevant Hotkeys are part of the Collection.
        /// </summary>
        private static void CompleteHotkeyList()
        {
            // Create a list of ALL commands.
            List<string> commandsToBeCreated = new List<string>(new List<string>()
                {
                    "RunOnce",
                    "RunAutomatic",
                    "Confirm",
                    "Stop",
                    "ResetPasses",
                });

            // Remove every command from the list, that is already represented.
            foreach (HotkeyCommand item in HotkeyCommands)
            {
                // List.Remove deletes only the first match and ignores a name that is not in the
                // list.
                string commandAsString = item.CommandAsString;
                commandsToBeCreated.Remove(commandAsString);
            }

            // For every left-over command, a new command is created.
            foreach (string command in commandsToBeCreated)
            {
                // Example: if only Confirm and Stop were loaded, entries for RunOnce, RunAutomatic
                // and ResetPasses are added with Key.None and ModifierKeys.None. Each new entry
                // subscribes to key presses in its constructor.
                HotkeyCommands.Add(new HotkeyCommand()
                { CommandAsString = command });
            }
        }
    }
}
