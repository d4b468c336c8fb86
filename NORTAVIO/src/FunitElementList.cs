/*
 * Owns a native list of function unit elements. NortavioFunitElementList creates the list in its
 * constructor and keeps it in NortavioFunitElementListSafeHandle, whose release destroys it. getItem
 * and size read through the same pointer and return raw element pointers, not wrapped element
 * objects.
 */
using System;
using Microsoft.Win32.SafeHandles;
using ExtensionModuleHandle = System.Int32;

namespace NORTAVIO
{
namespace FunctionUnit
{
internal class NortavioFunitElementListSafeHandle : SafeHandleZeroOrMinusOneIsInvalid
{
    public NortavioFunitElementListSafeHandle()
        : base(true)
    {
    }

    public IntPtr Ptr { get { return handle; } }

    override protected Boolean ReleaseHandle()
    {
        // Destroys the native list, then zeroes the pointer so the handle reads as invalid
        // afterwards.
        NativeFunitMethods.nortavio_FunctionUnit_destroyFunitElementList(handle);
        setPtr(IntPtr.Zero);
        return true;
    }

    public void setPtr(IntPtr p)
    {
        handle = p;
    }

}  // class NortavioFunitElementListSafeHandle

public class NortavioFunitElementList : IDisposable
{
    public NortavioFunitElementList()
    {
        IntPtr native;
        // The native list is created first and wrapped only on success. A failed create therefore
        // throws before any handle exists that could later be released.
        int err = NativeFunitMethods.nortavio_FunctionUnit_createFunitElementList(out native);
        if (err != 0)
            throw new UnexpectedReturnValueFromNativeMethodException(err,
                "nortavio_FunctionUnit_createFunitElementList");
        handle = new NortavioFunitElementListSafeHandle();
        handle.setPtr(native);
    }

    protected virtual void Dispose(bool disposing)
    {
        // The check skips a handle that is null or already zero, so calling Dispose again does
        // nothing.
        if (handle != null && !handle.IsInvalid)
            handle.Dispose();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    public IntPtr getItem(UInt32 index)
    {
        Int32 err = NativeFunitMethods.nortavio_FunctionUnit_FunitElementList_get(
            handle.Ptr,
            (UIntPtr)index,
            out IntPtr outputElementPtr);
        // Every nonzero native result, not only a bad index, is reported as
        // IndexOutOfRangeException.
        if (0 != err)
        {
            throw new IndexOutOfRangeException();
        }
        return outputElementPtr;
    }

    public UInt32 size()
    {
        return (UInt32)NativeFunitMethods.nortavio_FunctionUnit_FunitElementList_size(
            handle.Ptr).ToUInt64();
    }

    internal NortavioFunitElementListSafeHandle handle;
}

}    // namespace FunctionUnit
}    // namespace NORTAVIO
