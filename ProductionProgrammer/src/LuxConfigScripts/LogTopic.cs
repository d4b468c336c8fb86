/*
 * Topics and detail levels that script output uses to choose which log messages appear on screen
 * and in file.
 */
namespace LuxConfigScripts
{
    public enum LogTopic
    {
        DaliInterfaces,
        DaliGear,
        ScriptExecution
    }

    public enum LogDetail
    {
        /// <summary>
        /// Numeric values rise with detail: 1, 3, 5.
        /// </summary>
        ImportantStuffOnly = 1,
        Standard = 3,
        EveryLittleDetail = 5,
    }
}
