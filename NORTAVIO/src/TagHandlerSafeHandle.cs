/*
 * Wraps a pointer to a native tag handler so the runtime owns it; when released, it is passed to
 * nortavio_destroyTagHandler and zeroed. Ptr exposes the raw value for native calls.
 */
using System;
using Microsoft.Win32.SafeHandles;
using NORTAVIO.Utility;

namespace NORTAVIO {
    internal class TagHandlerSafeHandle : SafeHandleZeroOrMinusOneIsInvalid {
        #region constructor
        public TagHandlerSafeHandle()
            : base(true) {
        }
        #endregion

        #region public
        public IntPtr Ptr {
            get { return handle; }
        }
        #endregion

        #region overrides 
        protected override bool ReleaseHandle() {
            NativeMethods.nortavio_destroyTagHandler(handle);
            handle = IntPtr.Zero;
            return true;
        }
        #endregion
    }
}
