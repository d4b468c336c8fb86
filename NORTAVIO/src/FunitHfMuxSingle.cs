/*
 * Wraps one HF multiplexer function unit. The FunitElement base keeps its extension module handle
 * and its native element handle. The query methods (firmware version, channel count, current
 * channel) throw UnexpectedReturnValueFromNativeMethodException on any nonzero native result. The
 * action methods (CPU reset, detect, config page read and write) return the native result code to
 * the caller unchecked. child turns the native element on an output channel into a new typed
 * FunitElement, so a tree of attached units can be walked from here.
 */
using NORTAVIO;
using System;
using ExtensionModuleHandle = System.Int32;

namespace NORTAVIO
{
namespace FunctionUnit
{
public class FunitHfMuxSingle : FunitElement
{
    internal FunitHfMuxSingle(
            ExtensionModuleHandle extModuleHandle,
            FunitElementSafeHandle safeHandle)
        : base(extModuleHandle, safeHandle)
    {
    }

    /// <summary>
    /// The native call fills the version's internal struct in place through the ref argument. The
    /// object is returned only when the call reports zero.
    /// </summary>
    public FunitFirmwareVersion firmwareVersion()
    {
        var version = new FunitFirmwareVersion();
        int err = NativeMethods.nortavio_FunctionUnit_FunitHfMuxSingle_firmwareVersion(m_extModuleHandle,
            internalFunitElementSafeHandle.Ptr, ref version.internalFunitFirmwareVersion);
        if (err != 0)
            throw new UnexpectedReturnValueFromNativeMethodException(err,
                "nortavio_FunctionUnit_FunitHfMuxSingle_firmwareVersion");
        return version;
    }

    /// <summary>
    /// The returned native pointer is wrapped in a fresh FunitElementSafeHandle.
    /// FunitElement.createFunitElement then builds the element object under the same extension
    /// module handle.
    /// </summary>
    public FunitElement child(int outChannel)
    {
        IntPtr safeHandle = NativeMethods.nortavio_FunctionUnit_FunitHfMuxSingle_child(m_extModuleHandle,
            internalFunitElementSafeHandle.Ptr, (UIntPtr)outChannel);
        return FunitElement.createFunitElement(m_extModuleHandle, new FunitElementSafeHandle(safeHandle));
    }

    /// <summary>
    /// The count arrives as a native size and is widened to UInt64. Any nonzero native result
    /// throws before the value is returned.
    /// </summary>
    public UInt64 outChannelCount()
    {
        UIntPtr count = UIntPtr.Zero;
        int err = NativeMethods.nortavio_FunctionUnit_FunitHfMuxSingle_outChannelCount(m_extModuleHandle,
            internalFunitElementSafeHandle.Ptr, out count);
        if (err != 0)
            throw new UnexpectedReturnValueFromNativeMethodException(err,
                "nortavio_FunctionUnit_FunitHfMuxSingle_outChannelCount");
        return count.ToUInt64();
    }

    /// <summary>
    /// Returns the index of the selected channel, read the same way as outChannelCount.
    /// </summary>
    public UInt64 currentOutChannel()
    {
        UIntPtr outChannelIndex = UIntPtr.Zero;
        int err = NativeMethods.nortavio_FunctionUnit_FunitHfMuxSingle_currentOutChannel(m_extModuleHandle,
            internalFunitElementSafeHandle.Ptr, out outChannelIndex);
        if (err != 0)
            throw new UnexpectedReturnValueFromNativeMethodException(err,
                "nortavio_FunctionUnit_FunitHfMuxSingle_currentOutChannel");
        return outChannelIndex.ToUInt64();
    }

    public int resetCpu()
    {
        return NativeMethods.nortavio_FunctionUnit_FunitHfMuxSingle_resetCpu(m_extModuleHandle,
            internalFunitElementSafeHandle.Ptr);
    }

    public int detect()
    {
        return NativeMethods.nortavio_FunctionUnit_FunitHfMuxSingle_detect(m_extModuleHandle,
            internalFunitElementSafeHandle.Ptr);
    }

    /// <summary>
    /// The page number is converted to the native size type, and data.handle is passed so the
    /// native side works directly on the caller's buffer. The result code is returned without a
    /// check, as in writeConfig.
    /// </summary>
    public int readConfig(UInt64 page, DataBuffer data)
    {
        return NativeMethods.nortavio_FunctionUnit_FunitHfMuxSingle_readConfig(m_extModuleHandle,
            internalFunitElementSafeHandle.Ptr, (UIntPtr)page, data.handle);
    }

    public int writeConfig(UInt64 page, DataBuffer data)
    {
        return NativeMethods.nortavio_FunctionUnit_FunitHfMuxSingle_writeConfig(m_extModuleHandle,
            internalFunitElementSafeHandle.Ptr, (UIntPtr)page, data.handle);
    }

}   // class FunitHfMuxSingle

}    // namespace FunctionUnit
}    // namespace NORTAVIO
