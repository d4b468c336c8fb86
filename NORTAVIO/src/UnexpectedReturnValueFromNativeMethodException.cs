using System;
using System.Linq;

namespace NORTAVIO {
	/// <summary>
	/// Thrown to represent any unexpected return value and any unexpected error from native NORTAVIO methods.
	/// </summary>
	class UnexpectedReturnValueFromNativeMethodException: Exception {
        public UnexpectedReturnValueFromNativeMethodException(Int32 returnValue, String nativeMethodName) : base(string.Format("Unexpected return value: \"{0}\" from native method: \"{1}\"", returnValue, nativeMethodName)) { }
    }
}
