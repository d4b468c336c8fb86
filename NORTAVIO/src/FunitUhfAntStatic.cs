/*
 * Wraps a static UHF antenna function unit. selectAntenna forwards to the native call for this
 * element and returns its result code unchecked, leaving error handling to the caller.
 */
using System;
using ExtensionModuleHandle = System.Int32;

namespace NORTAVIO
{
namespace FunctionUnit
{
public class FunitUhfAntStatic : FunitElement
{
    internal FunitUhfAntStatic(
            ExtensionModuleHandle extModuleHandle,
            FunitElementSafeHandle safeHandle)
        : base(extModuleHandle, safeHandle)
    {
    }

    public int selectAntenna()
    {
        return NativeMethods.nortavio_FunctionUnit_FunitUhfAntStatic_selectAntenna(m_extModuleHandle,
            internalFunitElementSafeHandle.Ptr);
    }

}    // class FunitUhfAntStatic

}    // namespace FunctionUnit
}    // namespace NORTAVIO
