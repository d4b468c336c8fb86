/*
 * Wraps a UHF multiplexer function unit and defines FunitUhfPower, a holder for one native power
 * reading. The queries throw on a nonzero native result, while setDcPowerSupply, resetCpu and
 * getPower return the native code as it is. getPower writes into the FunitUhfPower passed in,
 * through its internal struct. That struct's sequential layout must match the native one field for
 * field: two unsigned power values, then a signed error flag.
 */
using System;
using System.Runtime.InteropServices;
using ExtensionModuleHandle = System.Int32;

namespace NORTAVIO
{
namespace FunctionUnit
{
public class FunitUhfMuxSingle : FunitElement
{
    internal FunitUhfMuxSingle(
            ExtensionModuleHandle extModuleHandle,
            FunitElementSafeHandle safeHandle)
        : base(extModuleHandle, safeHandle)
    {
    }

    public FunitFirmwareVersion firmwareVersion()
    {
        var version = new FunitFirmwareVersion();
        int err = NativeMethods.nortavio_FunctionUnit_FunitUhfMuxSingle_firmwareVersion(m_extModuleHandle,
            internalFunitElementSafeHandle.Ptr, ref version.internalFunitFirmwareVersion);
        if (err != 0)
            throw new UnexpectedReturnValueFromNativeMethodException(err,
                "nortavio_FunctionUnit_FunitUhfMuxSingle_firmwareVersion");
        return version;
    }

    public FunitElement child(int outChannel)
    {
        IntPtr safeHandle = NativeMethods.nortavio_FunctionUnit_FunitUhfMuxSingle_child(m_extModuleHandle,
            internalFunitElementSafeHandle.Ptr, (UIntPtr)outChannel);
        return FunitElement.createFunitElement(m_extModuleHandle, new FunitElementSafeHandle(safeHandle));
    }

    public UInt64 outChannelCount()
    {
        UIntPtr count = UIntPtr.Zero;
        int err = NativeMethods.nortavio_FunctionUnit_FunitUhfMuxSingle_outChannelCount(m_extModuleHandle,
            internalFunitElementSafeHandle.Ptr, out count);
        if (err != 0)
            throw new UnexpectedReturnValueFromNativeMethodException(err,
                "nortavio_FunctionUnit_FunitUhfMuxSingle_outChannelCount");
        return count.ToUInt64();
    }

    public UInt64 currentOutChannel()
    {
        UIntPtr outChannelIndex = UIntPtr.Zero;
        int err = NativeMethods.nortavio_FunctionUnit_FunitUhfMuxSingle_currentOutChannel(m_extModuleHandle,
            internalFunitElementSafeHandle.Ptr, out outChannelIndex);
        if (err != 0)
            throw new UnexpectedReturnValueFromNativeMethodException(err,
                "nortavio_FunctionUnit_FunitUhfMuxSingle_currentOutChannel");
        return outChannelIndex.ToUInt64();
    }

    /// <summary>
    /// The channel index and the on flag go straight to the native call. No range check against
    /// outChannelCount is made here.
    /// </summary>
    public int setDcPowerSupply(UInt64 outChannel, bool on)
    {
        return NativeMethods.nortavio_FunctionUnit_FunitUhfMuxSingle_setDcPowerSupply(m_extModuleHandle,
            internalFunitElementSafeHandle.Ptr, (UIntPtr)outChannel, on);
    }

    public int resetCpu()
    {
        return NativeMethods.nortavio_FunctionUnit_FunitUhfMuxSingle_resetCpu(m_extModuleHandle,
            internalFunitElementSafeHandle.Ptr);
    }

    /// <summary>
    /// The caller's FunitUhfPower is filled in place. Check both the returned code and
    /// power.isValid before reading its values.
    /// </summary>
    public int getPower(FunitUhfPower power)
    {
        return NativeMethods.nortavio_FunctionUnit_FunitUhfMuxSingle_getPower(m_extModuleHandle,
            internalFunitElementSafeHandle.Ptr, ref power.internalFunitUhfPower);
    }

}    // class FunitUhfMuxSingle

}    // namespace FunctionUnit
}    // namespace NORTAVIO

/// <summary>
/// The field order (forward, reflected, error flags) must stay as the native struct expects.
/// Reordering the fields would misread every reading.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct Native_NORTAVIO_FunctionUnit_FunitUhfPower
{
    public UInt32 m_powerForward;
    public UInt32 m_powerReflected;
    public Int32 m_errorFlags;
};

namespace NORTAVIO
{
namespace FunctionUnit
{
public class FunitUhfPower
{
    internal Native_NORTAVIO_FunctionUnit_FunitUhfPower internalFunitUhfPower;

    /// <summary>
    /// errorFlags starts at -1, so a reading never filled by getPower reports isValid false. Both
    /// power values start at zero.
    /// </summary>
    public FunitUhfPower()
    {
        internalFunitUhfPower.m_powerForward = 0;
        internalFunitUhfPower.m_powerReflected = 0;
        internalFunitUhfPower.m_errorFlags = -1;
    }

    public UInt32 powerForward()
    {
        return internalFunitUhfPower.m_powerForward;
    }

    public UInt32 powerReflected()
    {
        return internalFunitUhfPower.m_powerReflected;
    }

    public Int32 errorFlags()
    {
        return internalFunitUhfPower.m_errorFlags;
    }

    /// <summary>
    /// Any non-negative errorFlags counts as valid, so 0 and positive flag values both pass. Only
    /// negative values, such as the initial -1, fail.
    /// </summary>
    public Boolean isValid()
    {
        return errorFlags() >= 0;
    }

}    // class FunitUhfPower

}    // namespace FunctionUnit
}    // namespace NORTAVIO
