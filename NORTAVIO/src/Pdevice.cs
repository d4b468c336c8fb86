/*
 * Manages the peripheral devices behind a reader's extension module, such as HF people counters
 * and LED indicators. Pdevice forwards native calls for listing, looking up, creating and removing
 * devices, and for draining a queue of people counter events. createPdeviceElement builds the
 * device objects it returns, choosing the subclass from the native type. The data classes
 * (address, info, diagnostics, LED output, counter values, event item) each wrap a native struct
 * that native calls fill or read by reference. Each judges validity from a sentinel: port type
 * none for addresses, mode -1 for LED output.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using System.Text;
using NORTAVIO.Internal;
using ExtensionModuleHandle = System.Int32;

namespace NORTAVIO
{
    namespace FunctionUnit
    {

        /// <summary>
        /// Stores nothing but the extension module handle and passes only that handle to each call.
        /// The device set, the position used by firstDevice and nextDevice, and the people counter
        /// queue are therefore all held on the native side.
        /// </summary>
        public class Pdevice
        {
            internal Pdevice(ExtensionModuleHandle extModuleHandle)
            {
                m_extModuleHandle = extModuleHandle;
            }

            public String summary()
            {
                // The native call writes into a NortavioStringBuffer owned here. The using block
                // disposes the buffer after its text is copied out, and also when the call fails
                // and throws.
                using (var buffer = new NortavioStringBuffer())
                {
                    var err = NativeMethods.nortavio_FunctionUnit_pdevice_summary(
                        m_extModuleHandle,
                        buffer.Ptr);
                    if (err != 0)
                        throw new UnexpectedReturnValueFromNativeMethodException(err,
                            "nortavio_FunctionUnit_pdevice_summary");
                    return buffer.getString();
                }
            }

            public void removeAllDevices()
            {
                // Throws on any nonzero native result, unlike createAllDevices, which returns its
                // code.
                var err = NativeMethods.nortavio_FunctionUnit_pdevice_removeAllDevices(m_extModuleHandle);
                if (err != 0)
                    throw new UnexpectedReturnValueFromNativeMethodException(err,
                        "nortavio_FunctionUnit_pdevice_removeAllDevices");
            }

            public PdeviceElement deviceByAddress(PdeviceAddress address)
            {
                // The address struct is passed by reference. createPdeviceElement turns a zero
                // native pointer into null, so callers must check for null rather than expect an
                // exception.
                var safeHandle = NativeMethods.nortavio_FunctionUnit_pdevice_deviceByAddress(m_extModuleHandle,
                    ref address.internalPdeviceAddress);
                return PdeviceElement.createPdeviceElement(m_extModuleHandle, safeHandle);
            }

            public PdeviceElement firstDevice()
            {
                // Neither firstDevice nor nextDevice passes a position. Both return null once the
                // native side hands back a zero pointer, which ends a loop of first, then next
                // until null.
                var safeHandle = NativeMethods.nortavio_FunctionUnit_pdevice_firstDevice(
                    m_extModuleHandle);
                return PdeviceElement.createPdeviceElement(m_extModuleHandle, safeHandle);
            }

            public PdeviceElement nextDevice()
            {
                var safeHandle = NativeMethods.nortavio_FunctionUnit_pdevice_nextDevice(
                    m_extModuleHandle);
                return PdeviceElement.createPdeviceElement(m_extModuleHandle, safeHandle);
            }

            /// <summary>
            /// Normally the application will receive the 'nortavioEvent_peopleCounterParameter'
            /// event when a new people-counter item is received. Then the application can
            /// fetch the data using the following method. Typically you want to call this
            /// method until it returns null.
            /// </summary>
            public PeopleCounterEventItem popPeopleCounterItem()
            {
                var item = new PeopleCounterEventItem();
                int err = NativeMethods.nortavio_FunctionUnit_pdevice_popPeopleCounterItem(
                    m_extModuleHandle,
                    ref item.internalPeopleCounterEventItem);
                // A negative result throws, zero gives null, and any positive value returns the
                // filled item. Example: native results 1, 1, 0 on three calls give item, item,
                // null.
                if (err < 0)
                    throw new UnexpectedReturnValueFromNativeMethodException(err,
                        "nortavio_FunctionUnit_pdevice_popPeopleCounterItem");
                if (err == 0)
                    return null;
                return item;
            }

            public Int32 createAllDevices()
            {
                // Returns the native result code unchanged; it is not checked here.
                return NativeMethods.nortavio_FunctionUnit_pdevice_createAllDevices(m_extModuleHandle);
            }

            public void clearPeopleCounterQueue()
            {
                // No result is read back from this call.
                NativeMethods.nortavio_FunctionUnit_pdevice_clearPeopleCounterQueue(m_extModuleHandle);
            }

            public void setPeopleCounterQueueMaxCount(UInt64 max)
            {
                // The UInt64 limit is converted to the native size type before the call.
                // maxPeopleCounterQueueCount reads the setting back.
                NativeMethods.nortavio_FunctionUnit_pdevice_setPeopleCounterQueueMaxCount(
                    m_extModuleHandle,
                    (UIntPtr)max);
            }

            public UInt64 maxPeopleCounterQueueCount()
            {
                UIntPtr count = UIntPtr.Zero;
                // The count starts at zero and is widened from the native size. Any nonzero native
                // result throws first.
                int err = NativeMethods.nortavio_FunctionUnit_pdevice_maxPeopleCounterQueueCount(m_extModuleHandle,
                    out count);
                if (err != 0)
                    throw new UnexpectedReturnValueFromNativeMethodException(err,
                        "nortavio_FunctionUnit_pdevice_maxPeopleCounterQueueCount");
                return count.ToUInt64();
            }

            public UInt64 peopleCounterQueueCount()
            {
                UIntPtr count = UIntPtr.Zero;
                // Reports how many items are waiting for popPeopleCounterItem. It is read the same
                // way as the maximum.
                int err = NativeMethods.nortavio_FunctionUnit_pdevice_peopleCounterQueueCount(m_extModuleHandle,
                    out count);
                if (err != 0)
                    throw new UnexpectedReturnValueFromNativeMethodException(err,
                        "nortavio_FunctionUnit_pdevice_peopleCounterQueueCount");
                return count.ToUInt64();
            }

            private ExtensionModuleHandle m_extModuleHandle;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct Native_NORTAVIO_FunctionUnit_PdeviceAddress
        {
            public Int32 m_portType;
            public Int32 m_busAddress;
        };

        /// <summary>
        /// Identifies a peripheral device by a port type and, for the RS485 port, a bus address. An
        /// address is valid whenever its port type is not PortTypeNone; the bus address is not
        /// consulted.
        /// </summary>
        public class PdeviceAddress
        {
            /// <summary>
            /// Port type codes stored in the native address struct. PortTypeNone marks an unset
            /// address.
            /// </summary>
            public const Int32 PortTypeNone = 0;
            public const Int32 PortTypeRs232 = 1;
            //! RS485 mode
            public const Int32 PortTypeRs4xx = 2;

            /// <summary>
            /// A new address is cleared to PortTypeNone with bus address -1. It reports isValid
            /// false until a factory method or a native call sets the port type.
            /// </summary>
            public PdeviceAddress()
            {
                internalPdeviceAddress = new Native_NORTAVIO_FunctionUnit_PdeviceAddress();
                clear(ref internalPdeviceAddress);
            }

            /// <summary>
            /// Shared with the diagnostic classes, which clear the address inside their own native
            /// struct through this method.
            /// </summary>
            internal static void clear(ref Native_NORTAVIO_FunctionUnit_PdeviceAddress addr)
            {
                addr.m_portType = PortTypeNone;
                addr.m_busAddress = -1;
            }

            /// <summary>
            /// Builds an address from a struct held inside another native struct. The address()
            /// accessors of the diagnostic, counter value and event classes use it.
            /// </summary>
            internal PdeviceAddress(ref Native_NORTAVIO_FunctionUnit_PdeviceAddress pDeviceAddress)
            {
                internalPdeviceAddress = pDeviceAddress;
            }

            public Int32 portType()
            {
                return internalPdeviceAddress.m_portType;
            }

            public Int32 busAddress()
            {
                return internalPdeviceAddress.m_busAddress;
            }

            public Boolean isValid()
            {
                return portType() != PortTypeNone;
            }

            /// <summary>
            /// The text comes from a native formatter, not from the fields here. Because the name
            /// is lowercase, this method does not override Object.ToString.
            /// </summary>
            public String toString()
            {
                using (var buffer = new NortavioStringBuffer())
                {
                    var err = NativeMethods.nortavio_FunctionUnit_PdeviceAddress_toString(ref internalPdeviceAddress,
                        buffer.Ptr);
                    if (err != 0)
                        throw new UnexpectedReturnValueFromNativeMethodException(err,
                            "nortavio_FunctionUnit_PdeviceAddress_toString");
                    return buffer.getString();
                }
            }

            /// <summary>
            /// Only the port type changes, so the bus address keeps its cleared value. Example: the
            /// result has portType 1, busAddress -1 and isValid true.
            /// </summary>
            public static PdeviceAddress createRs232Address()
            {
                var res = new PdeviceAddress();
                res.internalPdeviceAddress.m_portType = PortTypeRs232;
                return res;
            }

            /// <summary>
            /// Example: createRs485Address(5) gives portType 2 and busAddress 5. The bus address is
            /// stored without any range check.
            /// </summary>
            public static PdeviceAddress createRs485Address(Int32 busAddress)
            {
                var res = new PdeviceAddress();
                res.internalPdeviceAddress.m_portType = PortTypeRs4xx;
                res.internalPdeviceAddress.m_busAddress = busAddress;
                return res;
            }

            internal Native_NORTAVIO_FunctionUnit_PdeviceAddress internalPdeviceAddress;
        }
        /// <summary>
        /// Base for the device objects that Pdevice returns, holding the extension module handle
        /// and the native element handle. Equals is true only for another PdeviceElement with the
        /// same module handle and the same native pointer. Two wrappers from separate lookups
        /// therefore compare equal whenever the native side gave them the same pointer.
        /// </summary>
        public class PdeviceElement
        {
            /// <summary>
            /// Native element type codes. Only TypeHfPeopleCounter and TypeLed map to subclasses in
            /// createPdeviceElement.
            /// </summary>
            public const Int32 TypeNone = 0;
            public const Int32 TypeHfPeopleCounter = 1;
            public const Int32 TypeLed = 3;

            internal PdeviceElement(ExtensionModuleHandle extModuleHandle,
                PdeviceElementSafeHandle handle)
            {
                m_extModuleHandle = extModuleHandle;
                internalPdeviceElementSafeHandle = handle;
            }

            public override bool Equals(object obj)
            {
                var o = obj as PdeviceElement;
                if (o == null)
                    return false;
                return o.m_extModuleHandle == this.m_extModuleHandle &&
                        o.internalPdeviceElementSafeHandle.Ptr ==
                        this.internalPdeviceElementSafeHandle.Ptr;
            }

            /// <summary>
            /// The hash uses only the native pointer. This keeps it consistent with Equals, since
            /// equal elements share that pointer.
            /// </summary>
            public override int GetHashCode()
            {
                return internalPdeviceElementSafeHandle.Ptr.GetHashCode();
            }

            public PdeviceAddress address()
            {
                // The address starts cleared, so it reports isValid false unless the native call
                // writes a port type. Any nonzero result throws.
                var addr = new PdeviceAddress();
                var err = NativeMethods.nortavio_FunctionUnit_PdeviceElement_address(m_extModuleHandle,
                    internalPdeviceElementSafeHandle.Ptr, ref addr.internalPdeviceAddress);
                if (err != 0)
                    throw new UnexpectedReturnValueFromNativeMethodException(err,
                        "nortavio_FunctionUnit_PdeviceElement_address");
                return addr;
            }

            public Int32 type()
            {
                // Returns the native type code without checking it. createPdeviceElement treats
                // negative values as errors.
                return NativeMethods.nortavio_FunctionUnit_PdeviceElement_type(m_extModuleHandle,
                    internalPdeviceElementSafeHandle.Ptr);
            }

            public virtual String typeToString()
            {
                // A 1024-character StringBuilder serves as the buffer, and its capacity is passed
                // as the buffer size. The other text methods use NortavioStringBuffer instead.
                var str = new StringBuilder(1024);
                var err = NativeMethods.nortavio_FunctionUnit_PdeviceElement_typeToString(m_extModuleHandle,
                    internalPdeviceElementSafeHandle.Ptr, str, (UIntPtr)str.Capacity);
                if (err != 0)
                    throw new UnexpectedReturnValueFromNativeMethodException(err,
                        "nortavio_FunctionUnit_PdeviceElement_typeToString");
                return str.ToString();
            }

            /// <summary>
            /// A zero pointer returns null; otherwise the native type is read. A negative type
            /// disposes the handle and throws with that value. Type 1 builds a
            /// PdeviceHfPeopleCounter and type 3 a PdeviceLed, each taking over the handle. Any
            /// other value, including TypeNone 0, disposes the handle and throws. Example: type 2
            /// throws "Unknown pdevice element type '2'".
            /// </summary>
            internal static PdeviceElement createPdeviceElement(
                    ExtensionModuleHandle extModuleHandle,
                    PdeviceElementSafeHandle nativeHandle)
            {
                if (nativeHandle.Ptr == IntPtr.Zero)
                    return null;
                var type = NativeMethods.nortavio_FunctionUnit_PdeviceElement_type(extModuleHandle,
                    nativeHandle.Ptr);
                if (type < 0)
                {
                    nativeHandle.Dispose();
                    throw new UnexpectedReturnValueFromNativeMethodException(type,
                        "nortavio_FunctionUnit_PdeviceElement_type");
                }
                switch (type)
                {
                    case TypeHfPeopleCounter:
                        return new PdeviceHfPeopleCounter(extModuleHandle, nativeHandle);
                    case TypeLed:
                        return new PdeviceLed(extModuleHandle, nativeHandle);
                    default:
                        nativeHandle.Dispose();
                        throw new System.Exception("Unknown pdevice element type '" +
                            type.ToString() + "'");
                }
            }

            /// <summary>
            /// Both fields are set once in the constructor and used by every subclass call.
            /// </summary>
            internal ExtensionModuleHandle m_extModuleHandle;
            internal PdeviceElementSafeHandle internalPdeviceElementSafeHandle;
        }

        /// <summary>
        /// The sequential layout mirrors the native diagnostic struct: the address first, then the
        /// internal error and RF detect values. The field order must not change.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct Native_NORTAVIO_FunctionUnit_PdeviceHfPcDiag
        {
            public Native_NORTAVIO_FunctionUnit_PdeviceAddress m_address;
            public Int32 m_intError;
            public Int32 m_rfDetect;
        };

        public class PdeviceHfPcDiag
        {
            /// <summary>
            /// The address is cleared and intError set to -1, so an object not yet filled by
            /// readDiagnostic reports isValid false. rfDetect keeps its default of zero.
            /// </summary>
            public PdeviceHfPcDiag()
            {
                PdeviceAddress.clear(ref internalPdeviceHfPcDiag.m_address);
                internalPdeviceHfPcDiag.m_intError = -1;
            }

            public PdeviceAddress address()
            {
                return new PdeviceAddress(ref internalPdeviceHfPcDiag.m_address);
            }

            public Int32 intError()
            {
                return internalPdeviceHfPcDiag.m_intError;
            }

            public Int32 rfDetect()
            {
                return internalPdeviceHfPcDiag.m_rfDetect;
            }

            /// <summary>
            /// Validity depends only on the address's port type, not on intError.
            /// </summary>
            public Boolean isValid()
            {
                return address().isValid();
            }

            public string toString()
            {
                using (var buffer = new NortavioStringBuffer())
                {
                    var err = NativeMethods.nortavio_FunctionUnit_PdeviceHfPcDiag_toString(
                        ref internalPdeviceHfPcDiag,
                        buffer.Ptr);
                    if (err != 0)
                        throw new UnexpectedReturnValueFromNativeMethodException(err,
                            "nortavio_FunctionUnit_PdeviceHfPcDiag_toString");
                    return buffer.getString();
                }
            }

            internal Native_NORTAVIO_FunctionUnit_PdeviceHfPcDiag internalPdeviceHfPcDiag;
        }

        /// <summary>
        /// People counter device. Its methods return the native result code unchecked, and the read
        /// methods fill the caller's object in place through its internal struct.
        /// </summary>
        public class PdeviceHfPeopleCounter : PdeviceElement
        {
            internal PdeviceHfPeopleCounter(ExtensionModuleHandle extModuleHandle,
                PdeviceElementSafeHandle handle) : base(extModuleHandle, handle)
            {
            }

            public Int32 resetCpu()
            {
                return NativeMethods.nortavio_FunctionUnit_PdeviceHfPeopleCounter_resetCpu(
                    m_extModuleHandle,
                    internalPdeviceElementSafeHandle.Ptr);
            }

            /// <summary>
            /// Fills the caller's PdeviceInfo in place; PdeviceLed.readInfo fills the same type.
            /// </summary>
            public Int32 readInfo(PdeviceInfo info)
            {
                return NativeMethods.nortavio_FunctionUnit_PdeviceHfPeopleCounter_readInfo(
                    m_extModuleHandle,
                    internalPdeviceElementSafeHandle.Ptr,
                    ref info.internalPdeviceInfo);
            }

            public Int32 readDiagnostic(PdeviceHfPcDiag diag)
            {
                // After the call, check both the returned code and diag.isValid, because the
                // object keeps its cleared address if nothing was written.
                return NativeMethods.nortavio_FunctionUnit_PdeviceHfPeopleCounter_readDiagnostic(
                    m_extModuleHandle,
                    internalPdeviceElementSafeHandle.Ptr,
                    ref diag.internalPdeviceHfPcDiag);
            }

            /// <summary>
            /// Get the current people count counter values from an ISOmatch people-counter
            /// usage model.
            /// </summary>
            /// <param name="values">the people-counter values</param>
            public Int32 getCounterValues(PdevicePeopleCounterValues values)
            {
                return NativeMethods.nortavio_FunctionUnit_PdeviceHfPeopleCounter_getCounterValues(
                    m_extModuleHandle,
                    internalPdeviceElementSafeHandle.Ptr,
                    ref values.internalPdevicePeopleCounterValues);
            }

            /// <summary>
            /// Set the configurable device counter values on an ISOmatch people-counter
            /// usage model.
            /// </summary>
            /// <param name="values">the configurable people-counter values</param>
            public Int32 setCounterValues(PdevicePeopleCounterValues values)
            {
                // The setters on PdevicePeopleCounterValues change only the local struct, so
                // nothing reaches the device until this call sends it by reference.
                return NativeMethods.nortavio_FunctionUnit_PdeviceHfPeopleCounter_setCounterValues(
                    m_extModuleHandle,
                    internalPdeviceElementSafeHandle.Ptr,
                    ref values.internalPdevicePeopleCounterValues);
            }
        }


        [StructLayout(LayoutKind.Sequential)]
        internal struct Native_NORTAVIO_FunctionUnit_PdeviceInfo
        {
            public Native_NORTAVIO_FunctionUnit_PdeviceAddress m_address;
            public Int32 m_swType;
            public Int32 m_hwType;
            public Int32 m_swMajorRevision;
            public Int32 m_swMinorRevision;
            public Int32 m_swDevelRevision;
            public Int32 m_rxBuffer;
            public Int32 m_txBuffer;
            public Int32 m_hwInfo;
            public Int32 m_dHw;
            public Int32 m_aHw;
            public Int32 m_portType;
        };

        /// <summary>
        /// stores information for a pdevice device. Usually for a reader.
        /// </summary>
        public class PdeviceInfo
        {
            /// <summary>
            /// device of ISOmatch HF people counter usage model 1.02
            /// </summary>
            public const Int32 SwTypeHfPeopleCounter = 13;
            /// <summary>
            /// device of ISOmatch people counter usage model LED extension.
            /// </summary>
            public const Int32 SwTypeLed = 14;

            public PdeviceAddress address()
            {
                return new PdeviceAddress(ref internalPdeviceInfo.m_address);
            }

            /// <summary>
            /// Software type of device. See 'PdeviceInfo.SwType*'.
            /// </summary>
            public Int32 swType()
            {
                return internalPdeviceInfo.m_swType;
            }

            public Int32 hwType()
            {
                return internalPdeviceInfo.m_hwType;
            }

            public Int32 swMajorRevision()
            {
                return internalPdeviceInfo.m_swMajorRevision;
            }

            public Int32 swMinorRevision()
            {
                return internalPdeviceInfo.m_swMinorRevision;
            }

            public Int32 swDevelRevision()
            {
                return internalPdeviceInfo.m_swDevelRevision;
            }

            public Int32 rxBuffer()
            {
                return internalPdeviceInfo.m_rxBuffer;
            }

            public Int32 txBuffer()
            {
                return internalPdeviceInfo.m_txBuffer;
            }

            public Int32 hwInfo()
            {
                return internalPdeviceInfo.m_hwInfo;
            }

            public Int32 dHw()
            {
                return internalPdeviceInfo.m_dHw;
            }

            public Int32 aHw()
            {
                return internalPdeviceInfo.m_aHw;
            }

            public Int32 portType()
            {
                return internalPdeviceInfo.m_portType;
            }

            /// <summary>
            /// Validity depends only on the address's port type. The other fields are returned as
            /// the native side wrote them.
            /// </summary>
            public bool isValid()
            {
                return address().isValid();
            }

            public String swTypeToString()
            {
                // Both text methods format the whole info struct through native calls, so they
                // reflect what readInfo last wrote.
                using (NortavioStringBuffer buffer = new NortavioStringBuffer())
                {
                    int err = NativeMethods.nortavio_FunctionUnit_PdeviceInfo_swTypeToString(
                        ref internalPdeviceInfo,
                        buffer.Ptr);
                    if (err != 0)
                        throw new UnexpectedReturnValueFromNativeMethodException(err,
                            "nortavio_FunctionUnit_PdeviceInfo_swTypeToString");
                    return buffer.getString();
                }
            }

            public String toString()
            {
                using (NortavioStringBuffer buffer = new NortavioStringBuffer())
                {
                    int err = NativeMethods.nortavio_FunctionUnit_PdeviceInfo_toString(
                        ref internalPdeviceInfo,
                        buffer.Ptr);
                    if (err != 0)
                        throw new UnexpectedReturnValueFromNativeMethodException(err,
                            "nortavio_FunctionUnit_PdeviceInfo_toString");
                    return buffer.getString();
                }
            }

            /// <summary>
            /// Filled by readInfo of either device type; every getter reads straight from it.
            /// </summary>
            internal Native_NORTAVIO_FunctionUnit_PdeviceInfo internalPdeviceInfo;
        }

        /// <summary>
        /// LED device. Like the people counter, it returns native codes unchecked and fills read
        /// results in place. setOutput sends a PdeviceLedOutput by reference.
        /// </summary>
        public class PdeviceLed : PdeviceElement
        {
            internal PdeviceLed(ExtensionModuleHandle extModuleHandle,
                PdeviceElementSafeHandle handle) : base(extModuleHandle, handle)
            {
            }

            public Int32 resetCpu()
            {
                return NativeMethods.nortavio_FunctionUnit_PdeviceLed_resetCpu(
                    m_extModuleHandle,
                    internalPdeviceElementSafeHandle.Ptr);
            }

            public Int32 readInfo(PdeviceInfo info)
            {
                return NativeMethods.nortavio_FunctionUnit_PdeviceLed_readInfo(
                    m_extModuleHandle,
                    internalPdeviceElementSafeHandle.Ptr,
                    ref info.internalPdeviceInfo);
            }

            public Int32 readDiagnostic(PdeviceLedDiag diag)
            {
                return NativeMethods.nortavio_FunctionUnit_PdeviceLed_readDiagnostic(
                    m_extModuleHandle,
                    internalPdeviceElementSafeHandle.Ptr,
                    ref diag.internalPdeviceLedDiag);
            }

            /// <summary>
            /// The value's mode, color and hold time go to the native call as they are. No isValid
            /// check is made here, so a cleared object with mode -1 is passed on unchanged.
            /// </summary>
            public Int32 setOutput(PdeviceLedOutput value)
            {
                return NativeMethods.nortavio_FunctionUnit_PdeviceLed_setOutput(
                    m_extModuleHandle,
                    internalPdeviceElementSafeHandle.Ptr,
                    ref value.internalPdeviceLedOutput);
            }

        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct Native_NORTAVIO_FunctionUnit_PdeviceLedOutput
        {
            public Int32 m_mode;
            public Int32 m_color;
            public UInt32 m_holdTime;
        };

        public class PdeviceLedOutput
        {
            /// <summary>
            /// Blink mode values equal their frequency in hertz, with 0 for off and 0xff for on.
            /// The color codes run from 1 to 7.
            /// </summary>
            public const Int32 ModeOff = 0;
            /// <summary>
            /// 1 Hz
            /// </summary>
            public const Int32 Mode1Hz = 1;
            /// <summary>
            /// 2 Hz
            /// </summary>
            public const Int32 Mode2Hz = 2;
            /// <summary>
            /// 4 Hz
            /// </summary>
            public const Int32 Mode4Hz = 4;
            /// <summary>
            /// 8 Hz
            /// </summary>
            public const Int32 Mode8Hz = 8;
            /// <summary>
            /// Permanently on
            /// </summary>
            public const Int32 ModeOn = 0xff;

            public const Int32 ColorRed = 1;
            public const Int32 ColorCyan = 2;
            public const Int32 ColorMagenta = 3;
            public const Int32 ColorBlue = 4;
            public const Int32 ColorGreen = 5;
            public const Int32 ColorYellow = 6;
            public const Int32 ColorWhite = 7;

            public PdeviceLedOutput()
            {
                clear();
            }

            /// <summary>
            /// Example: new PdeviceLedOutput(Mode2Hz, ColorGreen) stores mode 2, color 5 and hold
            /// time 0. Values are not checked against the constants.
            /// </summary>
            public PdeviceLedOutput(Int32 mode, Int32 color, UInt32 holdTime = 0)
            {
                internalPdeviceLedOutput.m_mode = mode;
                internalPdeviceLedOutput.m_color = color;
                internalPdeviceLedOutput.m_holdTime = holdTime;
            }

            public Int32 mode()
            {
                return internalPdeviceLedOutput.m_mode;
            }

            public Int32 color()
            {
                return internalPdeviceLedOutput.m_color;
            }

            public UInt32 holdTime()
            {
                return internalPdeviceLedOutput.m_holdTime;
            }

            public void clear()
            {
                // Mode and color of -1 mark the output as unset, and isValid reads this through
                // the mode alone.
                internalPdeviceLedOutput.m_mode = -1;
                internalPdeviceLedOutput.m_color = -1;
                internalPdeviceLedOutput.m_holdTime = 0;
            }

            /// <summary>
            /// Only the mode is tested, so an output with mode 0 (off) is valid even while its
            /// color is still -1.
            /// </summary>
            public Boolean isValid()
            {
                return mode() >= 0;
            }

            internal Native_NORTAVIO_FunctionUnit_PdeviceLedOutput internalPdeviceLedOutput;
        }

        /// <summary>
        /// The sequential layout mirrors the native LED diagnostic struct: address, internal error,
        /// LED state, temperature and RF detect, in that order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct Native_NORTAVIO_FunctionUnit_PdeviceLedDiag
        {
            public Native_NORTAVIO_FunctionUnit_PdeviceAddress m_address;
            public Int32 m_intError;
            public Int32 m_ledState;
            public Int32 m_temperature;
            public Int32 m_rfDetect;
        };

        /// <summary>
        /// Unlike PdeviceHfPcDiag, this class has no constructor that clears the address. Its
        /// fields hold default values until readDiagnostic fills them.
        /// </summary>
        public class PdeviceLedDiag
        {
            public PdeviceAddress address()
            {
                return new PdeviceAddress(ref internalPdeviceLedDiag.m_address);
            }

            public Int32 intError()
            {
                return internalPdeviceLedDiag.m_intError;
            }

            public Int32 ledState()
            {
                return internalPdeviceLedDiag.m_ledState;
            }

            public Int32 temperature()
            {
                return internalPdeviceLedDiag.m_temperature;
            }

            public Int32 rfDetect()
            {
                return internalPdeviceLedDiag.m_rfDetect;
            }

            /// <summary>
            /// Validity depends only on the address's port type, not on the error or state fields.
            /// </summary>
            public Boolean isValid()
            {
                return address().isValid();
            }

            public String toString()
            {
                using (NortavioStringBuffer buffer = new NortavioStringBuffer())
                {
                    int err = NativeMethods.nortavio_FunctionUnit_PdeviceLedDiag_toString(
                        ref internalPdeviceLedDiag,
                        buffer.Ptr);
                    if (err != 0)
                        throw new UnexpectedReturnValueFromNativeMethodException(err,
                            "nortavio_FunctionUnit_PdeviceLedDiag_toString");
                    return buffer.getString();
                }
            }

            internal Native_NORTAVIO_FunctionUnit_PdeviceLedDiag internalPdeviceLedDiag;
        }

        /// <summary>
        /// data structure holding people counter values.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct Native_NORTAVIO_FunctionUnit_PdevicePeopleCounterValues
        {
            /// <summary>
            /// The address comes first, then four counters, two for each detector, in the order the
            /// native struct expects.
            /// </summary>
            public Native_NORTAVIO_FunctionUnit_PdeviceAddress m_address;
            public UInt32 m_detector1Counter1;
            public UInt32 m_detector1Counter2;
            public UInt32 m_detector2Counter1;
            public UInt32 m_detector2Counter2;
        }

        /// <summary>
        /// Used in both directions: getCounterValues fills it, and setCounterValues sends it. The
        /// getters and setters touch only the local struct.
        /// </summary>
        public class PdevicePeopleCounterValues
        {
            public PdeviceAddress address()
            {
                return new PdeviceAddress(ref internalPdevicePeopleCounterValues.m_address);
            }
            public UInt32 detector1Counter1()
            {
                return internalPdevicePeopleCounterValues.m_detector1Counter1;
            }
            public UInt32 detector1Counter2()
            {
                return internalPdevicePeopleCounterValues.m_detector1Counter2;
            }
            public UInt32 detector2Counter1()
            {
                return internalPdevicePeopleCounterValues.m_detector2Counter1;
            }
            public UInt32 detector2Counter2()
            {
                return internalPdevicePeopleCounterValues.m_detector2Counter2;
            }
            public bool isValid()
            {
                return address().isValid();
            }

            public void setDetector1Counter1(UInt32 value)
            {
                internalPdevicePeopleCounterValues.m_detector1Counter1 = value;
            }
            public void setDetector1Counter2(UInt32 value)
            {
                internalPdevicePeopleCounterValues.m_detector1Counter2 = value;
            }
            public void setDetector2Counter1(UInt32 value)
            {
                internalPdevicePeopleCounterValues.m_detector2Counter1 = value;
            }
            public void setDetector2Counter2(UInt32 value)
            {
                internalPdevicePeopleCounterValues.m_detector2Counter2 = value;
            }

            internal Native_NORTAVIO_FunctionUnit_PdevicePeopleCounterValues
                    internalPdevicePeopleCounterValues;
        }

        /// <summary>
        /// data structure holding a people counter event.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct Native_NORTAVIO_FunctionUnit_PeopleCounterEventItem
        {
            /// <summary>
            /// The address comes first, then the native timestamp, then four counters, two for each
            /// detector.
            /// </summary>
            public Native_NORTAVIO_FunctionUnit_PdeviceAddress m_address;
            public Native_NORTAVIO_DateTime m_dateTime;
            public UInt32 m_detector1Counter1;
            public UInt32 m_detector1Counter2;
            public UInt32 m_detector2Counter1;
            public UInt32 m_detector2Counter2;
        };

        /// <summary>
        /// Filled by Pdevice.popPeopleCounterItem, whose positive result means the struct here was
        /// written.
        /// </summary>
        public class PeopleCounterEventItem
        {
            public PdeviceAddress address()
            {
                return new PdeviceAddress(ref internalPeopleCounterEventItem.m_address);
            }
            public DateTime dateTime()
            {
                // Builds a DateTime whose constructor takes the native struct by reference, a
                // constructor System.DateTime does not have.
                return new DateTime(ref internalPeopleCounterEventItem.m_dateTime);
            }
            public UInt32 detector1Counter1()
            {
                return internalPeopleCounterEventItem.m_detector1Counter1;
            }
            public UInt32 detector1Counter2()
            {
                return internalPeopleCounterEventItem.m_detector1Counter2;
            }
            public UInt32 detector2Counter1()
            {
                return internalPeopleCounterEventItem.m_detector2Counter1;
            }
            public UInt32 detector2Counter2()
            {
                return internalPeopleCounterEventItem.m_detector2Counter2;
            }
            /// <summary>
            /// Validity depends only on the address's port type.
            /// </summary>
            public bool isValid()
            {
                return address().isValid();
            }

            internal Native_NORTAVIO_FunctionUnit_PeopleCounterEventItem internalPeopleCounterEventItem;
        }

    }    // namespace FunctionUnit
}    // namespace NORTAVIO
