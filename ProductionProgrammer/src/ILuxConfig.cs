using LuxConfigScripts;
using De.Rallenia.Dali.DaliBusAccessLibrary;

[System.Obsolete("This is legacy. Use ILuxConfig_Dali and/or ILuxConfig_Nfc.")]
public interface ILuxConfig
{
    /// <summary>
    /// Run a wizard task here.
    /// </summary>
    bool RunScript(IScriptOutput output, IScriptInput scriptInput, DaliInterfaceDevice connected_DaliInterfaceDevice);
}

/// <summary>
/// use <see cref="LuxConfigFileSupport.DaliFile"/>
/// </summary>
public interface ILuxConfig_Dali
{
    /// <summary>
    /// Initialize the command with the main output and an input stuffed with usefull information.
    /// Check 'DaliInterfaceDevice.State' and 'DaliInterfaceDevice.ErrorString' - is everything ok?
    /// </summary>
    bool Init(IScriptOutput output, IScriptInput scriptInput, DaliInterfaceDevice connected_DaliInterfaceDevice);

    /// <summary>
    /// Run the prepared script.
    /// </summary>
    /// <returns></returns>
    bool RunScript();
}
/// <summary>
/// use <see cref="LuxConfigFileSupport.NfcFile"/>
/// </summary>
public interface ILuxConfig_Nfc
{
    bool Init(IScriptOutput output, IScriptInput scriptInput, INfcReaderWriter nfcReaderWriter);
    bool RunScript();
}        
