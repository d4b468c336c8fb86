/*
 * Builds and queries the tree of function unit elements hanging off the reader's RF outputs for
 * one native extension module. Each create method asks the native library to add a unit under a
 * parent channel, optionally below an existing element. It then wraps the returned handle through
 * FunitElement.createFunitElement, which picks the matching subclass from the native type. The
 * list queries fill a temporary native element list and copy every entry into a new managed
 * wrapper before the list is released. Most native errors become
 * UnexpectedReturnValueFromNativeMethodException, while the DC power call returns its raw status.
 */
using System;
using System.Collections.Generic;
using NORTAVIO.Internal;

namespace NORTAVIO.FunctionUnit
{
	/*!
	 *  \brief Function Unit   
	 * 
	 */
	public class Funit
	{
	    /// <summary>
	    /// Borrowed from the owning ExtensionModule, which creates and destroys the native module;
	    /// this class never frees it.
	    /// </summary>
	    private int m_extModuleHandle;    // Handle of the native Funit extension module

		internal Funit(int extModuleHandle)
		{
			m_extModuleHandle = extModuleHandle;
		}

	    /// <summary>
	    /// A null parent becomes a zero pointer, so the native call receives no parent element and
	    /// places the unit by its parent channel alone.
	    /// </summary>
	    private static IntPtr getParentPtr(FunitElement parentElement)
	    {
	        return (parentElement == null) ? IntPtr.Zero : parentElement.internalFunitElementSafeHandle.Ptr;
	    }

		/**
		 * Returns a string, summarizing the function unit structure
		 * */
		public string summary()
		{
			using (var buffer = new NortavioStringBuffer())
			{
				int ret = NativeMethods.nortavio_FunctionUnit_funit_summary(m_extModuleHandle, buffer.Ptr);
				if (ret != 0)
				{
					throw new UnexpectedReturnValueFromNativeMethodException(ret, "nortavio_FunctionUnit_funit_summary");
				}
				return buffer.getString();
			}
		}


		/// <summary>
		/// All create methods follow this pattern: the native call returns a safe handle, and the
		/// cast relies on the factory resolving it to the requested subclass. A zero handle yields
		/// null, because createFunitElement returns null for it and casting null succeeds. If the
		/// native type differed, the cast would raise InvalidCastException.
		/// </summary>
		public FunitHfMuxSingle createHfMuxSingle_1to8(int parentChannel, FunitElement parentElement = null)
		{
			FunitElementSafeHandle nativeHandle = NativeMethods.nortavio_FunctionUnit_Funit_createHfMuxSingle_1to8(m_extModuleHandle, (UIntPtr)parentChannel, getParentPtr( parentElement ) );
			return (FunitHfMuxSingle)FunitElement.createFunitElement(m_extModuleHandle, nativeHandle);
		}

		public FunitHfMuxSingle createHfMuxSingle_1to5(int parentChannel, FunitElement parentElement = null)
		{
			FunitElementSafeHandle nativeHandle = NativeMethods.nortavio_FunctionUnit_Funit_createHfMuxSingle_1to5(m_extModuleHandle,(UIntPtr)parentChannel, getParentPtr( parentElement ) );
			return (FunitHfMuxSingle)FunitElement.createFunitElement(m_extModuleHandle, nativeHandle);
		}

		public FunitHfMuxDual createHfMuxDual_1to4(int parentChannel, FunitElement parentElement = null)
		{
			FunitElementSafeHandle nativeHandle = NativeMethods.nortavio_FunctionUnit_Funit_createHfMuxDual_1to4(m_extModuleHandle, (UIntPtr)parentChannel, getParentPtr( parentElement ) );
			return (FunitHfMuxDual)FunitElement.createFunitElement(m_extModuleHandle, nativeHandle);
		}

		public FunitHfPwrSplitter createHfPwrSplitter(int parentChannel, FunitElement parentElement = null)
		{
			FunitElementSafeHandle nativeHandle = NativeMethods.nortavio_FunctionUnit_Funit_createHfPwrSplitter(m_extModuleHandle, (UIntPtr)parentChannel, getParentPtr( parentElement ) );
			return (FunitHfPwrSplitter)FunitElement.createFunitElement(m_extModuleHandle, nativeHandle);
		}

		public FunitHfAntDynamic createHfAntDynamic(int parentChannel, FunitElement parentElement=null )
		{
			FunitElementSafeHandle nativeHandle = NativeMethods.nortavio_FunctionUnit_Funit_createHfAntDynamic(m_extModuleHandle, (UIntPtr)parentChannel, getParentPtr( parentElement ) );
			return (FunitHfAntDynamic)FunitElement.createFunitElement(m_extModuleHandle, nativeHandle);
		}

		public FunitHfAntStatic createHfAntStatic(int parentChannel, FunitElement parentElement = null)
		{
			FunitElementSafeHandle nativeHandle = NativeMethods.nortavio_FunctionUnit_Funit_createHfAntStatic(m_extModuleHandle, (UIntPtr)parentChannel, getParentPtr( parentElement ) );
			return (FunitHfAntStatic)FunitElement.createFunitElement(m_extModuleHandle, nativeHandle);
		}

		public FunitUhfMuxSingle createUhfMuxSingle_1to8(int parentChannel, FunitElement parentElement = null)
		{
			FunitElementSafeHandle nativeHandle = NativeMethods.nortavio_FunctionUnit_Funit_createUhfMuxSingle_1to8(m_extModuleHandle, (UIntPtr)parentChannel, getParentPtr( parentElement ) );
			return (FunitUhfMuxSingle)FunitElement.createFunitElement(m_extModuleHandle, nativeHandle);
		}

		public FunitUhfAntStatic createUhfAntStatic(int parentChannel, FunitElement parentElement = null)
		{
			FunitElementSafeHandle nativeHandle = NativeMethods.nortavio_FunctionUnit_Funit_createUhfAntStatic(m_extModuleHandle, (UIntPtr)parentChannel, getParentPtr( parentElement ) );
			return (FunitUhfAntStatic)FunitElement.createFunitElement(m_extModuleHandle, nativeHandle);
		}


		/*
		 * Returns the first parent of the element which belongs to the passed channel.
		 * 
		 * \param channel Can be funit::FunitAddress::UnknownChannel or a valid channel number.
		 * 
		 * \return First parent or null if there is no parent for the passed channel. The channel is always valid
		 *         if the parent is valid. The old received channel is then overwritten by the parent channel.
		 */
		public FunitElement firstParent(int channel)
		{
			FunitElementSafeHandle nativeHandle = NativeMethods.nortavio_FunctionUnit_Funit_firstParent(m_extModuleHandle, (UIntPtr)channel);
			return FunitElement.createFunitElement(m_extModuleHandle, nativeHandle);
		}


		/**
		 *  Returns a list of all assigned funit antennas
		 * */
		public List<FunitElement> allAntennas()
		{
			using (var nativeElementList = new NortavioFunitElementList())
			{
				// Only a negative result is an error. The element count is read from the list
				// itself rather than from the return value.
				int ret = NativeMethods.nortavio_FunctionUnit_Funit_allAntennas(m_extModuleHandle, nativeElementList.handle.Ptr);
				if (ret < 0)
				{
						throw new UnexpectedReturnValueFromNativeMethodException(ret, "nortavio_FunctionUnit_Funit_allAntennas");
				}

				var elementsList = new List<FunitElement>();
				uint size = nativeElementList.size();
				for (uint i = 0; i < size; i++)
				{
					// Each entry is wrapped in a new FunitElementSafeHandle and passed through the
					// factory, so a single entry of unknown or unreadable type throws and aborts
					// the whole list.
					IntPtr ptr = nativeElementList.getItem(i);
					elementsList.Add(FunitElement.createFunitElement( m_extModuleHandle, new FunitElementSafeHandle( ptr )));
				}
				return elementsList;
			}
		}


		/*
		 * Returns a list of all first parents of all assigned FunctionUnits.
		 */
		public List<FunitElement> allFirstParents()
		{
			using (var nativeElementList = new NortavioFunitElementList())
			{
				// Same pattern as allAntennas: a negative result throws, then every native entry
				// is wrapped through the factory. An empty native list gives an empty managed
				// list.
				int ret = NativeMethods.nortavio_FunctionUnit_Funit_allFirstParents(m_extModuleHandle, nativeElementList.handle.Ptr);
				if (ret < 0)
				{
					throw new UnexpectedReturnValueFromNativeMethodException(ret, "nortavio_FunctionUnit_Funit_allFirstParents");
				}

				var elementsList = new List<FunitElement>();
				uint size = nativeElementList.size();
				for (uint i = 0; i < size; i++)
				{
					IntPtr ptr = nativeElementList.getItem(i);
					elementsList.Add(FunitElement.createFunitElement( m_extModuleHandle, new FunitElementSafeHandle( ptr )));
				}
				return elementsList;
			}
		}

		/*!
		 *	\brief Removes all existing units from the Funit.
		 */
		public void removeAllUnits()
		{
			// Unlike the list queries, any non-zero result counts as a failure here and throws.
			int ret = NativeMethods.nortavio_FunctionUnit_Funit_removeAllUnits(m_extModuleHandle);
			if (ret != 0)
			{
				throw new UnexpectedReturnValueFromNativeMethodException(ret, "nortavio_FunctionUnit_Funit_removeAllUnits");
			}
		}

		public int readerRfChannelCount()
		{
			// The native call returns the count itself, so only negative values are errors; zero
			// is a valid count.
			int ret = NativeMethods.nortavio_FunctionUnit_Funit_readerRfChannelCount(m_extModuleHandle);

			if (ret < 0)
			{
				throw new UnexpectedReturnValueFromNativeMethodException(ret, "nortavio_FunctionUnit_Funit_readerRfChannelCount");
			}
			return ret;
		}

		public int setReaderRfChannelDcPowerSupply(int channel, bool on)
		{
			// The native status is passed back unchecked and no exception is raised here, so the
			// caller must inspect it.
			return  NativeMethods.nortavio_FunctionUnit_Funit_setReaderRfChannelDcPowerSupply(m_extModuleHandle, channel, on);
		}
	};
};
