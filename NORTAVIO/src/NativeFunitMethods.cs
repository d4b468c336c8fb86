/*
 * Declares the native entry points for element lists. Create returns a list pointer through an out
 * argument plus an Int32 status, and get fetches one element pointer by index with a status. Size
 * returns the count as a native size, and destroy frees the list.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO
{
namespace FunctionUnit
{

internal static class NativeFunitMethods
{
    [DllImport(NortavioFunit.LibNortavioFunitCApiName)]
    internal static extern Int32 nortavio_FunctionUnit_createFunitElementList(
        out IntPtr safeHandle);

    [DllImport(NortavioFunit.LibNortavioFunitCApiName)]
    internal static extern void nortavio_FunctionUnit_destroyFunitElementList(
        IntPtr listPtr);

    [DllImport(NortavioFunit.LibNortavioFunitCApiName)]
    internal static extern Int32 nortavio_FunctionUnit_FunitElementList_get(
        IntPtr list,
        UIntPtr index,
        out IntPtr outputElementPtr);

    [DllImport(NortavioFunit.LibNortavioFunitCApiName)]
    internal static extern UIntPtr nortavio_FunctionUnit_FunitElementList_size(
        IntPtr list);
}

}  // namespace FunctionUnit
}  // namespace NORTAVIO
