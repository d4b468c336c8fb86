/*
 * Wraps an HF power splitter function unit. Its only operation maps an output channel to the unit
 * attached there, wrapped through FunitElement.createFunitElement with a new
 * FunitElementSafeHandle under the same extension module handle.
 */
using NORTAVIO;
using System;
using ExtensionModuleHandle = System.Int32;

namespace NORTAVIO
{
namespace FunctionUnit
{
public class FunitHfPwrSplitter : FunitElement
{
    internal FunitHfPwrSplitter(
            ExtensionModuleHandle extModuleHandle,
            FunitElementSafeHandle safeHandle)
        : base(extModuleHandle, safeHandle)
    {
    }

    public FunitElement child(int outChannel)
    {
        IntPtr safeHandle = NativeMethods.nortavio_FunctionUnit_FunitHfPwrSplitter_child(m_extModuleHandle,
            internalFunitElementSafeHandle.Ptr, (UIntPtr)outChannel);
        return FunitElement.createFunitElement(m_extModuleHandle, new FunitElementSafeHandle(safeHandle));
    }

}   // class FunitHfPwrSplitter

}    // namespace FunctionUnit
}    // namespace NORTAVIO
