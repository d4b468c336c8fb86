/*
 * Wraps one native extension module built on top of a ReaderModule and hands out the Funit and
 * Pdevice wrappers that talk through it. The constructor creates the native module and registers
 * this object with the reader module via pairModule. It then builds both wrappers with the same
 * integer handle, so they share the native module without owning it. Dispose unpairs and
 * destroys the native module once, guarded by a non-zero handle; the finalizer only destroys it.
 */
using System;
using NORTAVIO.Internal;

namespace NORTAVIO.FunctionUnit
{
	/*!
	 *  \brief Reader object which represents a Function Unit reader.
	 *  The class ExtensionModule allows you to communicate with a particular
	 *  Function Unit reader. It bundles the essential commands that a Function
	 *  Unit reader must \n
	 *  understand. The commands supported by the Function Unit reader are
	 *  device specific. Therefore, not all commands are available on provided
	 *  by every Function Unit reader. \n
	 */
	public class ExtensionModule : IDisposable
	{
	    private ReaderModule m_readerModule;
	    /// <summary>
	    /// Zero marks a destroyed or never-created module. Every native call in this class passes
	    /// this value, and the Funit and Pdevice wrappers keep their own copy of it.
	    /// </summary>
	    public int m_extModuleHandle;         // Handle of the native function unit extension module
	    private Funit m_funit;
		private Pdevice m_pdevice;

		/**
	 	* \param readerModule pointer to an NORTAVIO reader module 
	 	* */
		public ExtensionModule(ReaderModule readerModule)
		{
			m_readerModule = readerModule;

			// Create the extension module
			m_extModuleHandle = NativeMethods.nortavio_FunctionUnit_createExtensionModule(readerModule.getHandle());
			// The native factory signals failure with zero or a negative value, so any
			// non-positive handle stops construction before the module is paired.
			if (m_extModuleHandle <= 0)
			{
				throw new UnexpectedReturnValueFromNativeMethodException(m_extModuleHandle, "Unable to create native extension module instance");
			}

			readerModule.pairModule(this);

			// Create the extension modules
			m_funit   = new Funit(m_extModuleHandle);
			m_pdevice = new Pdevice(m_extModuleHandle);
		}

		/// <returns>Returns the current version of NORTAVIO as string</returns>
		public static string libVersion()
		{
			using (var buffer = new NortavioStringBuffer())
			{
				int ret = NativeMethods.nortavio_FunctionUnit_libVersion(buffer.Ptr);
				if (ret != 0)
				{
					throw new UnexpectedReturnValueFromNativeMethodException(ret, "nortavio_FunctionUnit_libVersion");
				}
				return buffer.getString();
			}
		}

		/// <returns>Returns the last error status text.</returns>
		public string lastErrorStatusText()
		{
			using (var buffer = new NortavioStringBuffer())
			{
				int ret = NativeMethods.nortavio_FunctionUnit_lastErrorStatusText(m_extModuleHandle, buffer.Ptr);
				if (ret != 0)
				{
					throw new UnexpectedReturnValueFromNativeMethodException(ret, "nortavio_FunctionUnit_lastErrorStatusText");
				}
				return buffer.getString();
			}
		}

		/// <returns>Returns the funit extension instance.</returns>
		public Funit funit()
		{
			return m_funit;
		}

		/// <returns>Returns the pdevice extension instance.</returns>
		public Pdevice pdevice()
		{
			return m_pdevice;
		}

		/// <returns>Returns the lastError value.</returns>
		public int lastError()
		{
			// Returns the native value unchecked, unlike the string queries above, which throw on
			// a non-zero result. lastReaderStatus and lastFunctionUnitStatus below behave the same
			// way.
			return NativeMethods.nortavio_FunctionUnit_lastError(m_extModuleHandle);
		}

		/// <returns>Returns the status of the last read reader status response.</returns>
		public int lastReaderStatus()
		{
			return NativeMethods.nortavio_FunctionUnit_lastReaderStatus(m_extModuleHandle);
		}

		/// <returns>Returns the status of the last function unit status response.</returns>
		public int lastFunctionUnitStatus()
		{
			return NativeMethods.nortavio_FunctionUnit_lastFunctionUnitStatus(m_extModuleHandle);
		}

#region IDisposable Member

		// Deconstructor handling cleanup
		~ExtensionModule()
		{
			if (m_extModuleHandle != 0)
			{
				// the reader module may already be finalized, so only the native
				// module is destroyed here.
				NativeMethods.nortavio_FunctionUnit_destroyExtensionModule(m_extModuleHandle);
				m_extModuleHandle = 0;
			}
		}

		public void Dispose()
		{
			if (m_extModuleHandle != 0)
			{
				m_readerModule.unpairModule(this);
				NativeMethods.nortavio_FunctionUnit_destroyExtensionModule(m_extModuleHandle);
				// Zeroing the handle makes any later Dispose or finalizer run skip this block, so
				// the native module is destroyed only once.
				m_extModuleHandle = 0;
			}
		}

#endregion

	};
}
