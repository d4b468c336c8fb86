using System;
using Microsoft.Win32.SafeHandles;

namespace NORTAVIO
{
namespace FunctionUnit
{
/// <summary>
/// Holds a native function unit element pointer for marshaling, with zero or -1 counting as
/// invalid. Release only zeroes the stored pointer and makes no native call, so disposing the
/// handle never frees the element.
/// </summary>
internal class FunitElementSafeHandle : SafeHandleZeroOrMinusOneIsInvalid
{
    public FunitElementSafeHandle() :
        base(true)
    {
    }

    public FunitElementSafeHandle(IntPtr ptr) :
        base(true)
    {
        handle = ptr;
    }

    public IntPtr Ptr { get { return handle; } }

    override protected Boolean ReleaseHandle()
    {
        handle = IntPtr.Zero;
        return true;
    }

}  // class FunitElementSafeHandle

}  // namespace FunctionUnit
}  // namespace NORTAVIO
