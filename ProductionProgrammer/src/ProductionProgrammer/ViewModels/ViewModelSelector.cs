using ProductionProgrammer.Models;

namespace ProductionProgrammer.ViewModels
{
    /// <summary>
    /// exists only to help with ViewModel.cs
    /// </summary>
    public enum SubView
    {
        ScriptSelection,
        Work,
        Info,
        Privacy,
        DeviceSelection,
        Folders
    }
    /// <summary>
    /// exists only to help with ViewModel.cs
    /// </summary>
    public enum SubMenu
    {
        Home,
        Settings
    }
}
