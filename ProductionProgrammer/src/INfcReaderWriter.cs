using System;

/// <summary>
/// desc:   Filters HID-communication into a simple Read() and Write().
/// </summary>
public interface INfcReaderWriter
{
    /// <summary>
    /// The idea here is, if someone picks a bad item up to the reader, you could log out information 
    /// that is a) not accessable from scripts because blocks 0 and 1 were nulled out and deemed unreadable,
    /// b) you need to know that you can't read it because the tag type is unknown.
    /// </summary>
    string LatestProblemDescription { get; }
    void WaitUntilExactlyOneTagIsAvailable();
    byte[] Read(byte startBlock, byte numberOfDataBlocks, Func<bool> abortFunction = null);
    bool WriteBytes(byte[] buffer, byte startBlock, byte numberOfDataBlocks, Func<bool> abortFunction = null);
    string GetInfo(Func<bool> abortFunction = null);
    string GetExtendedInfo(Func<bool> abortFunction = null);
    string GetExtendedInfo2(Func<bool> abortFunction = null);
    string GetSignalStrength(Func<bool> abortFunction = null);
    bool SetPassword(byte[] passwordBytes, Func<bool> abortFunction = null);
    bool PresentPassword(byte[] passwordBytes, Func<bool> abortFunction = null);
}
