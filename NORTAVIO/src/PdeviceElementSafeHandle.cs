/*
 * Holds a native peripheral device element pointer, with zero or -1 marking it invalid. Release
 * only zeroes the pointer and makes no native call.
 */
using System;
using Microsoft.Win32.SafeHandles;

namespace NORTAVIO
{
    namespace FunctionUnit
    {

        internal class PdeviceElementSafeHandle : SafeHandleZeroOrMinusOneIsInvalid
        {
            public PdeviceElementSafeHandle()
                : base(true) { }

            public IntPtr Ptr { get { return handle; } }

            override protected Boolean ReleaseHandle()
            {
                handle = IntPtr.Zero;
                return true;
            }
        }

    }  // namespace FunctionUnit
}  // namespace NORTAVIO
