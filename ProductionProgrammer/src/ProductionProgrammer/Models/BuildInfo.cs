using System;
using System.IO;
using System.Reflection;

namespace ProductionProgrammer.Models
{
    /// <summary>
    /// desc:   Which build of the program is running: its version and when it was built.
    /// </summary>
    public static class BuildInfo
    {
        public static Version Version => Assembly.GetExecutingAssembly().GetName().Version;

        public static DateTime BuildTime => File.GetLastWriteTime(Assembly.GetExecutingAssembly().Location);

        public static string CombinedString => $"Version {Version}, built {BuildTime:yyyy-MM-dd HH:mm}";
    }
}
