/*
 * Base wrapper for one native function unit element, carrying the module handle and a safe handle
 * to the native element. createFunitElement is the single factory used throughout: it returns null
 * for a zero pointer, asks the native library for the element's type and builds the matching
 * subclass, so callers get a typed object they can cast. Navigation methods such as parentElement
 * and elementPath build fresh wrappers on each call. That is why Equals and GetHashCode compare
 * native pointers rather than object references.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NORTAVIO.Internal;

namespace NORTAVIO.FunctionUnit
{
	/*
	 *  \brief The FunitElement is the root class of all Function Unit elements.
	 */
	public class FunitElement
	{
		/// <summary>
		/// These values must match what the native type query returns, because createFunitElement
		/// switches on them. TypeNone has no case there, so an element reporting it throws.
		/// </summary>
		public const int TypeNone                = 0;
		public const int TypeHfMuxSingle         = 1;
		public const int TypeHfMuxDual           = 2;
		public const int TypeHfPwrSplitter       = 3;
		public const int TypeHfAntDynamic        = 4;
		public const int TypeHfAntStatic         = 5;
		public const int TypeUhfMuxSingle        = 10;
		public const int TypeUhfAntStatic        = 11;

		public const ulong UnknownChannel = ~(ulong)0; // Unknown address, beyond the hardware constraints
		
		internal int m_extModuleHandle; // Handle of the native Funit extension module
		/// <summary>
		/// Identifies the native element; Equals, GetHashCode and every native call use its Ptr.
		/// </summary>
		internal FunitElementSafeHandle internalFunitElementSafeHandle;


		internal FunitElement(int extModuleHandle, FunitElementSafeHandle handle)
		{
			m_extModuleHandle = extModuleHandle;
			internalFunitElementSafeHandle = handle;
		}


		public FunitAddress address()
		{
			// The address starts invalid and the native call overwrites it in place through the
			// ref to its struct. Any non-zero result throws instead of returning a partly filled
			// address.
			FunitAddress address = new FunitAddress();
			int ret = NativeMethods.nortavio_FunctionUnit_FunitElement_address(m_extModuleHandle, internalFunitElementSafeHandle.Ptr, ref address.internalFunitAddress);
			if (ret != 0)
			{
				throw new UnexpectedReturnValueFromNativeMethodException(ret, "nortavio_FunctionUnit_FunitElement_address");
			}
			return address;
		}

		/*
		 * Returns the list of elements on the path of this element.
		 */
		public List<FunitElement> elementPath()
		{
			using (var nativeElementList = new NortavioFunitElementList())
			{
				// Negative results throw. Each native entry is then wrapped through the factory,
				// so the path comes back as typed subclasses.
				int ret = NativeMethods.nortavio_FunctionUnit_FunitElement_elementPath(m_extModuleHandle, internalFunitElementSafeHandle.Ptr, nativeElementList.handle.Ptr);
				if (ret < 0)
				{
					throw new UnexpectedReturnValueFromNativeMethodException(ret, "nortavio_FunctionUnit_FunitElement_elementPath");
				}

				var elementsList = new List<FunitElement>();
				uint size = nativeElementList.size();
				for (uint i = 0; i < size; i++)
				{
					IntPtr ptr = nativeElementList.getItem(i);
					elementsList.Add(createFunitElement(m_extModuleHandle, new FunitElementSafeHandle( ptr )));
				}
				return elementsList;
			}
		}


		/*
		 * Returns the channel to which the parent unit is connected.
		 * If there is no parent, funit::FunitAddress::UnknownChannel will be returned.
		 */
		public ulong parentChannel()
		{
			// Negative results are errors. A non-negative channel is widened through uint to the
			// ulong result; for example, 3 becomes 3UL.
			int ret = NativeMethods.nortavio_FunctionUnit_FunitElement_parentChannel(m_extModuleHandle, internalFunitElementSafeHandle.Ptr);
			if (ret < 0)
			{
				throw new UnexpectedReturnValueFromNativeMethodException(ret, "nortavio_FunctionUnit_FunitElement_parentChannel");
			}
			return (uint)ret;
		}


		/*
		 * Returns the parent element or null if there is no parent element.
		 */
		public FunitElement parentElement()
		{
			IntPtr ptr = NativeMethods.nortavio_FunctionUnit_FunitElement_parentElement(m_extModuleHandle, internalFunitElementSafeHandle.Ptr);
			// A zero pointer from the native side becomes null through the factory.
			return createFunitElement(m_extModuleHandle, new FunitElementSafeHandle( ptr ));
		}

		/*
		* Returns the element type
		*
		* \return The element type or a value smaller than <c>0</c>, if an error
		* occurs.
		* 
		* #NORTAVIO::FunctionUnit::FunitElement::TypeNone
		* #NORTAVIO::FunctionUnit::FunitElement::TypeHfAntDynamic
		* #NORTAVIO::FunctionUnit::FunitElement::TypeHfAntStatic
		* #NORTAVIO::FunctionUnit::FunitElement::TypeHfMuxSingle
		* #NORTAVIO::FunctionUnit::FunitElement::TypeHfMuxDual
		* #NORTAVIO::FunctionUnit::FunitElement::TypeHfPwrSplitter
		* #NORTAVIO::FunctionUnit::FunitElement::TypeUhfMuxSingle
		* #NORTAVIO::FunctionUnit::FunitElement::TypeUhfAntStatic
 		*/
		public int type()
		{
			return NativeMethods.nortavio_FunctionUnit_FunitElement_type(m_extModuleHandle, internalFunitElementSafeHandle.Ptr);
		}

		public virtual string typeToString()
		{
			// The builder's capacity of 1024 is passed as the buffer size the native call may
			// write into.
			StringBuilder sb = new StringBuilder(1024);
			int ret = NativeMethods.nortavio_FunctionUnit_FunitElement_typeToString(m_extModuleHandle, internalFunitElementSafeHandle.Ptr, sb, (UIntPtr)sb.Capacity);
			if (ret != 0)
			{
				throw new UnexpectedReturnValueFromNativeMethodException(ret, "nortavio_FunctionUnit_FunitElement_typeToString");
			}
			return sb.ToString();
		}

		public override bool Equals(object obj)
		{
			FunitElement objAsFunitElement = obj as FunitElement;
			if (objAsFunitElement == null)
				return false;
			// Both the module handle and the native pointer must match. Two wrappers built
			// separately for the same element therefore compare equal.
			return (objAsFunitElement.m_extModuleHandle == m_extModuleHandle) &&
			       (objAsFunitElement.internalFunitElementSafeHandle.Ptr == this.internalFunitElementSafeHandle.Ptr);
		}

		public override int GetHashCode()
		{
			// Consistent with Equals, since equal wrappers share the same pointer; the module
			// handle is left out of the hash.
			return this.internalFunitElementSafeHandle.Ptr.GetHashCode();
		}

		internal static FunitElement createFunitElement(int extModuleHandle, FunitElementSafeHandle nativeHandle)
		{
			if (nativeHandle.Ptr == IntPtr.Zero)
			{
				// Nothing to do. The pass parameter is no valid FunitElement object.
				// The return parameter indicates this with null.
				return null;
			}

			// Get the type and decide what type of object should be created
			int type = NativeMethods.nortavio_FunctionUnit_FunitElement_type(extModuleHandle, nativeHandle.Ptr);
			if (type < 0)
			{
				// The safe handle is released before throwing, since no wrapper will take
				// ownership of it.
				nativeHandle.Dispose();
				throw new UnexpectedReturnValueFromNativeMethodException(type, "nortavio_FunctionUnit_FunitElement_type");
			}
			FunitElement o;

			switch (type)
			{
				case FunitElement.TypeHfAntDynamic:
					o = new FunitHfAntDynamic(extModuleHandle, nativeHandle);
					break;
				case FunitElement.TypeHfAntStatic:
					o = new FunitHfAntStatic(extModuleHandle, nativeHandle);
					break;
				case FunitElement.TypeHfMuxDual:
					o = new FunitHfMuxDual(extModuleHandle, nativeHandle);
					break;
				case FunitElement.TypeHfMuxSingle:
					o = new FunitHfMuxSingle(extModuleHandle, nativeHandle);
					break;
				case FunitElement.TypeHfPwrSplitter:
					o = new FunitHfPwrSplitter(extModuleHandle, nativeHandle);
					break;
				case FunitElement.TypeUhfAntStatic:
					o = new FunitUhfAntStatic(extModuleHandle, nativeHandle);
					break;
				case FunitElement.TypeUhfMuxSingle:
					o = new FunitUhfMuxSingle(extModuleHandle, nativeHandle);
					break;
				default:
					nativeHandle.Dispose();
					throw new Exception("Unknown funit element type '" + type + "'");
			}
			return o;
		}
};
}
