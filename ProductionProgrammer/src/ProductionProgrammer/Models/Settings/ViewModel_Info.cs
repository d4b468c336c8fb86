using ProductionProgrammer.Models.DaliHandling;
using ProductionProgrammer.ViewModels;

namespace ProductionProgrammer.Models.Settings
{
    /// <summary>
    /// desc:   What the Info view shows: the program's build and the versions of the DALI bus access.
    /// </summary>
    public class ViewModel_Info : ViewModelBase
    {
        public string BuildInfo => Models.BuildInfo.CombinedString;
        public int DllVersion => DaliHandler.DllVersion;
        public int BusServerVersion => DaliHandler.BusServerVersion;
    }
}
