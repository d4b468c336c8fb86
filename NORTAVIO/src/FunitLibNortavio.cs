/*
 * Names the native C library, nortavio-funit-c-api, that the DllImport declarations load. It also
 * imports the call that writes an error code's text into a StringBuilder of caller-given size.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace NORTAVIO
{
namespace FunctionUnit
{

internal static class NortavioFunit
{
    internal const string LibNortavioFunitCApiName = "nortavio-funit-c-api";
}

internal static class NortavioFunitNativeMethods
{
    [DllImport(NortavioFunit.LibNortavioFunitCApiName)]
    internal static extern Int32 nortavio_FunctionUnit_FunitErrorCode_toString(Int32 errorCode, StringBuilder buffer, UIntPtr bufferSize);
}

}  // namespace FunctionUnit
}  // namespace NORTAVIO
