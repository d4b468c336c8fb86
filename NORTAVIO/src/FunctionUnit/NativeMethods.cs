/*
 * Declares the managed entry points into the native nortavio-funit-c-api library, with each extern
 * method bound by name to one C function, plus four sequential structs that mirror C records
 * passed by reference. Most calls take an int module handle; element-level calls also take a bare
 * IntPtr naming one element. The int handle comes from createExtensionModule, which needs a
 * reader-module handle, so that call comes first and destroyExtensionModule ends the handle's use.
 * Text comes back either through a caller-owned string-buffer pointer or through a StringBuilder
 * paired with an explicit length.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

namespace NORTAVIO.FunctionUnit
{
    /// <summary>
    /// Native P/Invoke methods for communicating with the C FunctionUnit API.
    /// This class is internal to hide low-level implementation details from
    /// library users.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// The library name has no extension, so the runtime applies the platform's usual file
        /// naming when it loads the library on the first call to any method here. The int result is
        /// the kind of value the other calls take as handle or extModuleHandle.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_createExtensionModule(int readerModuleHandle);

        /// <summary>
        /// An int handle has no managed lifetime tracking, so after this call nothing on the
        /// managed side detects further use of the same value.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_destroyExtensionModule(int handle);

        /// <summary>
        /// The buffer goes across as a plain IntPtr, so the marshaler copies no text. The caller
        /// allocates the native buffer, passes it, and reads the result back from it. The int
        /// return stays separate from the text.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_libVersion(IntPtr nortavioStringBuffer);

        /// <summary>
        /// Both the module handle and the caller's buffer pointer cross unchanged. The text is
        /// written into the buffer, not returned.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_lastErrorStatusText(
            int /* NORTAVIO_FunctionUnit_Extension_Handle */ handle,
            IntPtr /* NORTAVIO_STRBUF */ nortavioStringBuffer);

        /// <summary>
        /// Takes only the module handle, so any error value it reports is state the native side
        /// keeps for that handle, not for one specific earlier call.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_lastError(
            int /* NORTAVIO_FunctionUnit_Extension_Handle */ handle);

        /// <summary>
        /// Like lastError, this is keyed only by the module handle. The reader status and the
        /// function-unit status below are read by separate calls, each returning its own int.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_lastReaderStatus(
            int /* NORTAVIO_FunctionUnit_Extension_Handle */ handle);

        /// <summary>
        /// Third of the per-handle status reads, and the only one naming the function unit itself.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_lastFunctionUnitStatus(
            int /* NORTAVIO_FunctionUnit_Extension_Handle */ handle);

        // Funit

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_funit_summary(
            int handle,
            IntPtr nortavioStringBuffer);

        /// <summary>
        /// parentChannel is a UIntPtr so it has the width of C size_t: 4 bytes in a 32-bit process
        /// and 8 in a 64-bit one, with new UIntPtr(3) arriving as 3. The result is declared as
        /// FunitElementSafeHandle rather than IntPtr, so the marshaler hands the pointer back
        /// already wrapped in that type.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern FunitElementSafeHandle nortavio_FunctionUnit_Funit_createHfMuxSingle_1to8(
            int /* NORTAVIO_FunctionUnit_Extension_Handle */ handle,
            UIntPtr parentChannel,
            IntPtr /* FunitElementList */ parentElement);

        /// <summary>
        /// Same parameter shape as the 1-to-8 variant. parentElement is a raw pointer, so
        /// IntPtr.Zero can be passed without any marshaling, and how the native side treats zero is
        /// left to it.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern FunitElementSafeHandle nortavio_FunctionUnit_Funit_createHfMuxSingle_1to5(
            int /* NORTAVIO_FunctionUnit_Extension_Handle */ handle,
            UIntPtr parentChannel,
            IntPtr /* FunitElementList */ parentElement);

        /// <summary>
        /// Same shape as the single multiplexer creators; only the native function chosen differs.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern FunitElementSafeHandle nortavio_FunctionUnit_Funit_createHfMuxDual_1to4(
            int /* NORTAVIO_FunctionUnit_Extension_Handle */ handle,
            UIntPtr parentChannel,
            IntPtr /* FunitElementList */ parentElement);

        /// <summary>
        /// Like every creator here, the handle comes first, then the channel on the parent, then
        /// the parent pointer.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern FunitElementSafeHandle nortavio_FunctionUnit_Funit_createHfPwrSplitter(
            int /* NORTAVIO_FunctionUnit_Extension_Handle */ handle,
            UIntPtr parentChannel,
            IntPtr /* FunitElementList */ parentElement);

        /// <summary>
        /// Returns a wrapped handle like the other creators. The element it names is what the
        /// FunitHfAntDynamic calls below take as instanceHandle.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern FunitElementSafeHandle nortavio_FunctionUnit_Funit_createHfAntDynamic(
            int /* NORTAVIO_FunctionUnit_Extension_Handle */ handle,
            UIntPtr parentChannel,
            IntPtr /* FunitElementList */ parentElement);

        /// <summary>
        /// Same signature as the dynamic variant. The only call grouped under FunitHfAntStatic
        /// below is selectAntenna.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern FunitElementSafeHandle nortavio_FunctionUnit_Funit_createHfAntStatic(
            int /* NORTAVIO_FunctionUnit_Extension_Handle */ handle,
            UIntPtr parentChannel,
            IntPtr /* FunitElementList */ parentElement);

        /// <summary>
        /// Same parent arguments as the HF creators. The element it names is used with the
        /// FunitUhfMuxSingle calls below.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern FunitElementSafeHandle nortavio_FunctionUnit_Funit_createUhfMuxSingle_1to8(
            int /* NORTAVIO_FunctionUnit_Extension_Handle */ handle,
            UIntPtr parentChannel,
            IntPtr /* FunitElementList */ parentElement);

        /// <summary>
        /// Last of the creators; its element pairs with FunitUhfAntStatic_selectAntenna.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern FunitElementSafeHandle nortavio_FunctionUnit_Funit_createUhfAntStatic(
            int /* NORTAVIO_FunctionUnit_Extension_Handle */ handle,
            UIntPtr parentChannel,
            IntPtr /* FunitElementList */ parentElement);

        /// <summary>
        /// Looks up by channel alone, with no parent pointer. The result is wrapped the same way as
        /// the creators' results.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern FunitElementSafeHandle nortavio_FunctionUnit_Funit_firstParent(
            int /* NORTAVIO_FunctionUnit_Extension_Handle */ handle,
            UIntPtr channel);

        /// <summary>
        /// Fills a list that the caller allocates and passes by pointer; the marshaler neither
        /// allocates nor frees it.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_Funit_allAntennas(
            int /* NORTAVIO_FunctionUnit_Extension_Handle */ handle,
            IntPtr funitElementList);

        /// <summary>
        /// Same list-filling pattern as allAntennas, writing into caller-owned memory.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_Funit_allFirstParents(
            int /* NORTAVIO_FunctionUnit_Extension_Handle */ handle,
            IntPtr funitElementList);

        /// <summary>
        /// Takes only the handle and clears state held under it.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_Funit_removeAllUnits(
            int /* NORTAVIO_FunctionUnit_Extension_Handle */ handle);

        // Funit channels

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_Funit_readerRfChannelCount(
            int /* NORTAVIO_FunctionUnit_Extension_Handle */ handle);

        /// <summary>
        /// Unlike the UIntPtr channels elsewhere, channel here is a 4-byte int. MarshalAs Bool
        /// sends a 4-byte Win32-style BOOL, so true arrives as 1 and false as 0, not as a 1-byte C
        /// bool.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_Funit_setReaderRfChannelDcPowerSupply(
            int /* NORTAVIO_FunctionUnit_Extension_Handle */ handle,
            int channel,
            [MarshalAsAttribute(UnmanagedType.Bool)]bool on);

        // NORTAVIO_FunctionUnit_FunitAddress

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitAddress_toString(
            ref Native_NORTAVIO_FunctionUnit_FunitAddress address,
            IntPtr /* NORTAVIO_STRBUF */ nortavioStrBuf);

        // FunitElement

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitElement_address(
            int extModuleHandle,
            IntPtr instanceHandle,
            ref Native_NORTAVIO_FunctionUnit_FunitAddress address);

        /// <summary>
        /// Returns the channel as an int, while the creators take it as UIntPtr, so converting
        /// between the two is left to the caller.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitElement_parentChannel(
            int extModuleHandle,
            IntPtr instanceHandle);

        /// <summary>
        /// Returns a bare IntPtr, not a safe handle, so the marshaler ties the parent's lifetime to
        /// no managed object.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern IntPtr /* FunitElement */ nortavio_FunctionUnit_FunitElement_parentElement(
            int extModuleHandle,
            IntPtr instanceHandle);

        /// <summary>
        /// Writes the path into a caller-supplied list pointer instead of returning it.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitElement_elementPath(
            int handle,
            IntPtr instanceHandle,
            IntPtr /* FunitElementList */ funitElementList);

        /// <summary>
        /// The element type comes back as a plain int; typeToString below turns it into text.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitElement_type(
            int extModuleHandle,
            IntPtr instanceHandle);

        /// <summary>
        /// The StringBuilder is marshaled as an ANSI character buffer sized by its Capacity and
        /// copied back after the call. typeToStringLength tells the native side how much room it
        /// has, so the builder's capacity must be at least that value; for example, new
        /// StringBuilder(64) paired with new UIntPtr(64).
        /// </summary>
        [DllImport(
            "nortavio-funit-c-api",
            EntryPoint = "nortavio_FunctionUnit_FunitElement_typeToString")]
        internal static extern int nortavio_FunctionUnit_FunitElement_typeToString(
            int extModuleHandle,
            IntPtr instanceHandle,
            StringBuilder output,
            UIntPtr typeToStringLength);

        // FunitFirmwareVersion

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitFirmwareVersion_swTypeToString(
            ref Native_NORTAVIO_FunctionUnit_FunitFirmwareVersion fwVer,
            IntPtr /* NORTAVIO_STRBUF */ nortavioStrBuf);

        /// <summary>
        /// The struct holds five ints, which makes it blittable, so passing it by ref pins it and
        /// hands over its address with no copying. The same holds for swTypeToString just above.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitFirmwareVersion_toString(
            ref Native_NORTAVIO_FunctionUnit_FunitFirmwareVersion fwVer,
            IntPtr /* NORTAVIO_STRBUF */ nortavioStrBuf);

        // FunitHfAntDynamic

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitHfAntDynamic_firmwareVersion(
            int m_extModuleHandle,
            IntPtr instanceHandle,
            ref Native_NORTAVIO_FunctionUnit_FunitFirmwareVersion output);

        /// <summary>
        /// Returns void, so unlike changeTunerAddress this call gives the caller no result to
        /// check.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern void nortavio_FunctionUnit_FunitHfAntDynamic_useTunerAddress(
            int extModuleHandle,
            IntPtr instanceHandle,
            UIntPtr tunerAddr);

        /// <summary>
        /// The out UIntPtr needs no initial value; the native side writes a size_t into it.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitHfAntDynamic_tunerAddress(
            int extModuleHandle,
            IntPtr instanceHandle,
            out UIntPtr output);

        /// <summary>
        /// Takes only the module and element, with no antenna index.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitHfAntDynamic_selectAntenna(
            int extModuleHandle,
            IntPtr instanceHandle);

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitHfAntDynamic_resetCpu(
            int extModuleHandle,
            IntPtr instanceHandle);

        /// <summary>
        /// c1 and c2 are uint, the same type as m_c1 and m_c2 in FunitHfAntValues, so values read
        /// through getAntennaValues can be passed back without conversion.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitHfAntDynamic_setCapacities(
            int extModuleHandle,
            IntPtr instanceHandle,
            uint c1,
            uint c2);

        /// <summary>
        /// Passed by ref rather than out, so the native side also sees whatever the struct holds on
        /// entry; initialise it before the call.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitHfAntDynamic_getAntennaValues(
            int extModuleHandle,
            IntPtr instanceHandle,
            ref Native_NORTAVIO_FunctionUnit_FunitHfAntValues values);

        /// <summary>
        /// outputs crosses as a single 32-bit unsigned value.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitHfAntDynamic_setOutputs(
            int extModuleHandle,
            IntPtr instanceHandle,
            uint outputs);

        /// <summary>
        /// Retune, startTuning, detect and storeSettings below all share the minimal
        /// handle-plus-element shape and carry their results only in the int return.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitHfAntDynamic_retune(
            int extModuleHandle,
            IntPtr instanceHandle);

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitHfAntDynamic_startTuning(
            int extModuleHandle,
            IntPtr instanceHandle);

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitHfAntDynamic_detect(
            int extModuleHandle,
            IntPtr instanceHandle);

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitHfAntDynamic_storeSettings(
            int extModuleHandle,
            IntPtr instanceHandle);

        /// <summary>
        /// Compare useTunerAddress, which returns void: this variant returns an int result.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitHfAntDynamic_changeTunerAddress(
            int extModuleHandle,
            IntPtr instanceHandle,
            UIntPtr newTunerAddr);

        /// <summary>
        /// mode crosses as a plain int, so any managed enum must be cast to int and keep the native
        /// numbering.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitHfAntDynamic_setMode(
            int extModuleHandle,
            IntPtr instanceHandle,
            int/* NORTAVIO_FunctionUnit_HfAntDynamicMode */ mode);

        // FunitHfAntStatic

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitHfAntStatic_selectAntenna(
            int extModuleHandle,
            IntPtr instanceHandle);

        // FunitHfMuxDual

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitHfMuxDual_firmwareVersion(
            int m_extModuleHandle,
            IntPtr instanceHandle,
            ref Native_NORTAVIO_FunctionUnit_FunitFirmwareVersion output);

        /// <summary>
        /// Returns a bare IntPtr for the element on outChannel, with no wrapping like the creators
        /// apply.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern IntPtr nortavio_FunctionUnit_FunitHfMuxDual_child(
            int extModuleHandle,
            IntPtr instanceHandle,
            UIntPtr outChannel);

        /// <summary>
        /// Reports a count of channel pairs through out UIntPtr instead of the return value.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitHfMuxDual_outChannelPairCount(
            int extModuleHandle,
            IntPtr instanceHandle,
            out UIntPtr output);

        /// <summary>
        /// Paired with currentOutChannel2: the dual multiplexer reports its two current outputs
        /// through two separate calls.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitHfMuxDual_currentOutChannel1(
            int extModuleHandle,
            IntPtr instanceHandle,
            out UIntPtr output);

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitHfMuxDual_currentOutChannel2(
            int extModuleHandle,
            IntPtr instanceHandle,
            out UIntPtr output);

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitHfMuxDual_resetCpu(
            int extModuleHandle,
            IntPtr instanceHandle);

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitHfMuxDual_detect(
            int extModuleHandle,
            IntPtr instanceHandle);

        // FunitHfMuxSingle

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitHfMuxSingle_firmwareVersion(
            int m_extModuleHandle,
            IntPtr instanceHandle,
            ref Native_NORTAVIO_FunctionUnit_FunitFirmwareVersion output);

        /// <summary>
        /// Same child pattern as the dual multiplexer: a raw element pointer for one output
        /// channel.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern IntPtr nortavio_FunctionUnit_FunitHfMuxSingle_child(
            int extModuleHandle,
            IntPtr instanceHandle,
            UIntPtr outChannel);

        /// <summary>
        /// The count comes back through the out parameter, so the int return stays free for the
        /// call's result.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitHfMuxSingle_outChannelCount(
            int extModuleHandle,
            IntPtr instanceHandle,
            out UIntPtr output);

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitHfMuxSingle_currentOutChannel(
            int extModuleHandle,
            IntPtr instanceHandle,
            out UIntPtr output);

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitHfMuxSingle_resetCpu(
            int extModuleHandle,
            IntPtr instanceHandle);

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitHfMuxSingle_detect(
            int extModuleHandle,
            IntPtr instanceHandle);

        /// <summary>
        /// page is a size_t. data is a DataBufferSafeHandle, not an IntPtr, so the buffer is passed
        /// through that wrapper type. writeConfig below uses the identical shape in the other
        /// direction.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitHfMuxSingle_readConfig(
            int extModuleHandle,
            IntPtr instanceHandle,
            UIntPtr page,
            DataBufferSafeHandle data);

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitHfMuxSingle_writeConfig(
            int extModuleHandle,
            IntPtr instanceHandle,
            UIntPtr page,
            DataBufferSafeHandle data);

        // FunitHfPwrSplitter
        
        [DllImport("nortavio-funit-c-api")]
        internal static extern IntPtr nortavio_FunctionUnit_FunitHfPwrSplitter_child(
            int extModuleHandle,
            IntPtr instanceHandle,
            UIntPtr outChannel);

        // FunitUhfAntStatic

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitUhfAntStatic_selectAntenna(
            int extModuleHandle,
            IntPtr instanceHandle);

        // FunitUhfMuxSingle

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitUhfMuxSingle_firmwareVersion(
            int m_extModuleHandle,
            IntPtr instanceHandle,
            ref Native_NORTAVIO_FunctionUnit_FunitFirmwareVersion output);

        /// <summary>
        /// Raw pointer result, like the HF child accessors.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern IntPtr nortavio_FunctionUnit_FunitUhfMuxSingle_child(
            int extModuleHandle,
            IntPtr instanceHandle,
            UIntPtr outChannel);

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitUhfMuxSingle_outChannelCount(
            int extModuleHandle,
            IntPtr tagHandler,
            out UIntPtr output);

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitUhfMuxSingle_currentOutChannel(
            int extModuleHandle,
            IntPtr tagHandler,
            out UIntPtr output);

        /// <summary>
        /// Switches supply per output channel: outChannel is a size_t and on is a 4-byte BOOL,
        /// unlike the reader-level setter that takes an int channel.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitUhfMuxSingle_setDcPowerSupply(
            int extModuleHandle,
            IntPtr tagHandler,
            UIntPtr outChannel,
            [MarshalAsAttribute(UnmanagedType.Bool)]bool on);

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitUhfMuxSingle_resetCpu(
            int extModuleHandle,
            IntPtr tagHandler);

        /// <summary>
        /// The ref struct is FunitUhfPower, which is three 4-byte fields and therefore blittable
        /// and passed pinned.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_FunitUhfMuxSingle_getPower(
            int extModuleHandle,
            IntPtr tagHandler,
            ref Native_NORTAVIO_FunctionUnit_FunitUhfPower power);

        // PdeviceBase

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_pdevice_removeAllDevices(
            int handle);

        /// <summary>
        /// Takes a PdeviceAddress by ref and returns the found device wrapped in
        /// PdeviceElementSafeHandle.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern PdeviceElementSafeHandle nortavio_FunctionUnit_pdevice_deviceByAddress(
            int handle,
            ref Native_NORTAVIO_FunctionUnit_PdeviceAddress address);

        [DllImport("nortavio-funit-c-api")]
        internal static extern PdeviceElementSafeHandle nortavio_FunctionUnit_pdevice_firstDevice(
            int handle);

        /// <summary>
        /// nextDevice receives only the handle, so the position it advances from can only be held
        /// natively for that handle. Start each walk with firstDevice, and do not interleave two
        /// walks on one handle.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern PdeviceElementSafeHandle nortavio_FunctionUnit_pdevice_nextDevice(
            int handle);

        /// <summary>
        /// The item struct is passed by ref and filled by the native side. The int return is the
        /// only sign of whether an item was taken.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_pdevice_popPeopleCounterItem(
            int handle,
            ref Native_NORTAVIO_FunctionUnit_PeopleCounterEventItem eventItemOutput);

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_pdevice_summary(
            int handle,
            IntPtr nortavioStringBuffer);

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_pdevice_createAllDevices(
            int handle);

        [DllImport("nortavio-funit-c-api")]
        internal static extern void nortavio_FunctionUnit_pdevice_clearPeopleCounterQueue(
            int handle);

        /// <summary>
        /// Returns void, so the managed side cannot tell whether the new maximum was applied. Read
        /// it back with maxPeopleCounterQueueCount.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern void nortavio_FunctionUnit_pdevice_setPeopleCounterQueueMaxCount(
            int handle,
            UIntPtr max);

        /// <summary>
        /// The maximum and the current count are read by separate calls, each through out UIntPtr.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_pdevice_maxPeopleCounterQueueCount(
            int handle,
            out UIntPtr output);

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_pdevice_peopleCounterQueueCount(
            int handle,
            out UIntPtr output);

        // PdeviceAddress

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_PdeviceAddress_toString(
            ref Native_NORTAVIO_FunctionUnit_PdeviceAddress pdevAddr,
            IntPtr /* NORTAVIO_STRBUF */ nortavioStrBuf);

        // PdeviceElement

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_PdeviceElement_address(
            int extModuleHandle,
            IntPtr instanceHandle,
            ref Native_NORTAVIO_FunctionUnit_PdeviceAddress address);

        /// <summary>
        /// Element-type read for devices, mirroring FunitElement_type, with the same int-then-text
        /// pairing.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_PdeviceElement_type(
            int extModuleHandle,
            IntPtr tagHandler);

        /// <summary>
        /// Same StringBuilder contract as FunitElement_typeToString: the capacity must cover the
        /// length passed.
        /// </summary>
        [DllImport(
            "nortavio-funit-c-api",
            EntryPoint = "nortavio_FunctionUnit_PdeviceElement_typeToString")]
        internal static extern int nortavio_FunctionUnit_PdeviceElement_typeToString(
            int extModuleHandle,
            IntPtr tagHandler,
            StringBuilder output,
            UIntPtr typeToStringLength);

        // PdeviceHfPcDiag

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_PdeviceHfPcDiag_toString(
            ref Native_NORTAVIO_FunctionUnit_PdeviceHfPcDiag pdevHfPcDiag,
            IntPtr /* NORTAVIO_STRBUF */ nortavioStrBuf);

        // PdeviceHfPeopleCounter

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_PdeviceHfPeopleCounter_resetCpu(
            int extModuleHandle,
            IntPtr tagHandler);

        /// <summary>
        /// readInfo here and in PdeviceLed fill the same PdeviceInfo struct, and swTypeToString and
        /// toString format it.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_PdeviceHfPeopleCounter_readInfo(
            int extModuleHandle,
            IntPtr tagHandler,
            ref Native_NORTAVIO_FunctionUnit_PdeviceInfo info);

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_PdeviceHfPeopleCounter_readDiagnostic(
            int extModuleHandle,
            IntPtr tagHandler,
            ref Native_NORTAVIO_FunctionUnit_PdeviceHfPcDiag diag);

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_PdeviceHfPeopleCounter_getCounterValues(
            int extModuleHandle,
            IntPtr tagHandler,
            ref Native_NORTAVIO_FunctionUnit_PdevicePeopleCounterValues values);

        /// <summary>
        /// Uses ref like getCounterValues, so the struct the caller fills is read by the native
        /// side as input.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_PdeviceHfPeopleCounter_setCounterValues(
            int extModuleHandle,
            IntPtr tagHandler,
            ref Native_NORTAVIO_FunctionUnit_PdevicePeopleCounterValues values);

        // PdeviceInfo

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_PdeviceInfo_swTypeToString(
            ref Native_NORTAVIO_FunctionUnit_PdeviceInfo fwVer,
            IntPtr /* NORTAVIO_STRBUF */ nortavioStrBuf);

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_PdeviceInfo_toString(
            ref Native_NORTAVIO_FunctionUnit_PdeviceInfo fwVer,
            IntPtr /* NORTAVIO_STRBUF */ nortavioStrBuf);

        // PdeviceLed

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_PdeviceLed_resetCpu(
            int extModuleHandle,
            IntPtr tagHandler);

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_PdeviceLed_readInfo(
            int extModuleHandle,
            IntPtr tagHandler,
            ref Native_NORTAVIO_FunctionUnit_PdeviceInfo info);

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_PdeviceLed_readDiagnostic(
            int extModuleHandle,
            IntPtr tagHandler,
            ref Native_NORTAVIO_FunctionUnit_PdeviceLedDiag diag);

        /// <summary>
        /// The LED output is sent as a ref struct rather than by value, so the struct is passed by
        /// address.
        /// </summary>
        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_PdeviceLed_setOutput(
            int extModuleHandle,
            IntPtr tagHandler,
            ref Native_NORTAVIO_FunctionUnit_PdeviceLedOutput value);

        // PdeviceLedDiag

        [DllImport("nortavio-funit-c-api")]
        internal static extern int nortavio_FunctionUnit_PdeviceLedDiag_toString(
            ref Native_NORTAVIO_FunctionUnit_PdeviceLedDiag pdevLedDiag,
            IntPtr /* NORTAVIO_STRBUF */ nortavioStrBuf);

    }

    /// <summary>
    /// Must match the corresponding native C struct.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct Native_NORTAVIO_FunctionUnit_FunitAddress
    {
        /// <summary>
        /// The struct's native size depends on pointer width: 8 + 255×8 + 8 + 255 = 2311 bytes,
        /// padded to 2312, in a 64-bit process, and 4 + 1020 + 4 + 255 = 1283, padded to 1284, in a
        /// 32-bit one.
        /// </summary>
        internal UIntPtr/* size_t */ m_idx;
        /// <summary>
        /// ByValArray embeds all 255 size_t slots inline. An array of a different length fails to
        /// marshal, so allocate exactly 255.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 255)]
        internal UIntPtr/* size_t */[] m_channels;
        /// <summary>
        /// A size_t stored beside the fixed array, as wide as m_idx.
        /// </summary>
        internal UIntPtr/* size_t */ m_channelsSize;
        /// <summary>
        /// ByValTStr with the struct's Ansi charset embeds 255 single-byte characters inline. When
        /// marshaled to native, longer strings are cut to 254 characters plus a terminator. Because
        /// of the string and the array, the struct is not blittable and is copied both ways on
        /// every ref call.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
        internal string m_description;
    }

    /// <summary>
    /// Must match the corresponding native C struct.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_FunctionUnit_FunitFirmwareVersion
    {
        /// <summary>
        /// Five 4-byte ints with sequential layout give 20 bytes with no padding, and field order
        /// must follow the C declaration.
        /// </summary>
        internal int m_swType;
        internal int m_fwMajorRevision;
        internal int m_fwMinorRevision;
        internal int m_hwRevision;
        internal int m_dipSwitches;
    }

    /// <summary>
    /// Must match the corresponding native C struct.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_FunctionUnit_FunitHfAntValues
    {
        /// <summary>
        /// The four uint fields come first and the signed int last, making 20 bytes. Reordering
        /// them would misplace every value the native side writes.
        /// </summary>
        internal uint m_c1;
        internal uint m_c2;
        internal uint m_r;
        internal uint m_phi;
        /// <summary>
        /// m_tuningState is signed, unlike the four fields before it.
        /// </summary>
        internal int m_tuningState;
    }

    /// <summary>
    /// Must match the corresponding native C struct.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_FunctionUnit_FunitUhfPower
    {
        /// <summary>
        /// The two power readings are unsigned. With m_errorFlags, the struct is 12 bytes and
        /// blittable.
        /// </summary>
        internal uint m_powerForward;
        internal uint m_powerReflected;
        /// <summary>
        /// Kept as a signed int, so flag tests must treat it as the same 32 bits the native side
        /// writes.
        /// </summary>
        internal int m_errorFlags;
    }
}
