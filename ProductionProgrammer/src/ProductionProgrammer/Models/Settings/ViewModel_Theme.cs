using ProductionProgrammer.ViewModels;

namespace ProductionProgrammer.Models.Settings
{
    /// <summary>
    /// desc:   The program's theme; it has no settings yet.
    /// </summary>
    public class ViewModel_Theme : ViewModelBase
    {
    }
}
