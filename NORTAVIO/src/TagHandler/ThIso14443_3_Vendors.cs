/*
 * Wraps vendor-specific native tag handler calls for ISO 14443-3 tags in subclasses of
 * ThIso14443_3. Each method forwards the inherited internalTagHandlerSafeHandle pointer and its
 * own arguments to one NativeMethods function. Two styles coexist: the byte getters of
 * ThIso14443_3_ASK_CTx turn a nonzero native return into
 * UnexpectedReturnValueFromNativeMethodException and hand back the out value, while every other
 * method returns the native status int unchecked, so success tests are left to the caller.
 * Address, count and size arguments arrive as ulong and are cast to pointer-sized UIntPtr before
 * crossing into native code.
 */
using System;

namespace NORTAVIO.TagHandler
{
    public class ThIso14443_3_ASK_CTx : ThIso14443_3
    {
        /// <summary>
        /// Starts the out value at 0 and returns it only when the native call reports 0. Any other
        /// code is thrown together with the native function's name, so the failing entry point can
        /// be identified. fabCode, appCode and embedderCode below follow the same pattern.
        /// </summary>
        public byte productCode()
        {
            byte value_out = 0;
            int returnValue = NativeMethods.nortavio_TagHandler_ThIso14443_3_ASK_CTx_productCode(internalTagHandlerSafeHandle.Ptr, out value_out);
            if (returnValue != 0)
            {
                throw new UnexpectedReturnValueFromNativeMethodException(returnValue, "nortavio_TagHandler_ThIso14443_3_ASK_CTx_productCode");
            }
            return value_out;
        }

        public byte fabCode()
        {
            byte value_out = 0;
            int returnValue = NativeMethods.nortavio_TagHandler_ThIso14443_3_ASK_CTx_fabCode(internalTagHandlerSafeHandle.Ptr, out value_out);
            if (returnValue != 0)
            {
                throw new UnexpectedReturnValueFromNativeMethodException(returnValue, "nortavio_TagHandler_ThIso14443_3_ASK_CTx_fabCode");
            }
            return value_out;
        }

        public byte appCode()
        {
            byte value_out = 0;
            int returnValue = NativeMethods.nortavio_TagHandler_ThIso14443_3_ASK_CTx_appCode(internalTagHandlerSafeHandle.Ptr, out value_out);
            if (returnValue != 0)
            {
                throw new UnexpectedReturnValueFromNativeMethodException(returnValue, "nortavio_TagHandler_ThIso14443_3_ASK_CTx_appCode");
            }
            return value_out;
        }

        public byte embedderCode()
        {
            byte value_out = 0;
            int returnValue = NativeMethods.nortavio_TagHandler_ThIso14443_3_ASK_CTx_embedderCode(internalTagHandlerSafeHandle.Ptr, out value_out);
            if (returnValue != 0)
            {
                throw new UnexpectedReturnValueFromNativeMethodException(returnValue, "nortavio_TagHandler_ThIso14443_3_ASK_CTx_embedderCode");
            }
            return value_out;
        }
        
    }

    public class ThIso14443_3_Infineon_Myd : ThIso14443_3
    {
        /// <summary>
        /// Returns the native status as is, so a failed authentication raises no exception here.
        /// The three addresses are widened to UIntPtr, and the bool flag goes straight through.
        /// </summary>
        public int authentication(ulong keyTagAddress, ulong authentCounterAddress, bool isEntireCardAuthentication, ulong keyAddressSam)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_3_Infineon_Myd_authentication(
                internalTagHandlerSafeHandle.Ptr, (UIntPtr)keyTagAddress, (UIntPtr)authentCounterAddress, isEntireCardAuthentication, (UIntPtr)keyAddressSam);
        }
    }

    public class ThIso14443_3_Infineon_MydMove : ThIso14443_3
    {
        /// <summary>
        /// The DataBuffer's handle is passed rather than bytes, so the native side works directly
        /// on the caller's buffer. A null DataBuffer throws NullReferenceException on data.handle
        /// before any native call. The other block and password methods of this class share this
        /// shape.
        /// </summary>
        public int read4Blocks(ulong address, DataBuffer data)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_3_Infineon_MydMove_read4Blocks(internalTagHandlerSafeHandle.Ptr, (UIntPtr)address, data.handle);
        }

        public int write1Block(ulong address, DataBuffer data)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_3_Infineon_MydMove_write1Block(internalTagHandlerSafeHandle.Ptr, (UIntPtr)address, data.handle);
        }

        public int compatibilityWriteCmd(ulong address, DataBuffer data)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_3_Infineon_MydMove_compatibilityWriteCmd(internalTagHandlerSafeHandle.Ptr, (UIntPtr)address, data.handle);
        }

        public int read2Blocks(ulong address, DataBuffer data)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_3_Infineon_MydMove_read2Blocks(internalTagHandlerSafeHandle.Ptr, (UIntPtr)address, data.handle);
        }

        public int write2Blocks(ulong address, DataBuffer data)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_3_Infineon_MydMove_write2Blocks(internalTagHandlerSafeHandle.Ptr, (UIntPtr)address, data.handle);
        }

        public int setPassword(DataBuffer password)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_3_Infineon_MydMove_setPassword(internalTagHandlerSafeHandle.Ptr, password.handle);
        }

        public int access(DataBuffer password)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_3_Infineon_MydMove_access(internalTagHandlerSafeHandle.Ptr, password.handle);
        }

        /// <summary>
        /// The counter comes back as a UIntPtr and is widened to ulong. It is copied into
        /// counterValue whatever status is returned, so test the returned status before trusting
        /// the value.
        /// </summary>
        public int decrement(out ulong counterValue)
        {
            UIntPtr counterValue_Unmanaged = UIntPtr.Zero;
            int returnValue = NativeMethods.nortavio_TagHandler_ThIso14443_3_Infineon_MydMove_decrement(internalTagHandlerSafeHandle.Ptr, out counterValue_Unmanaged);
            counterValue = (ulong)counterValue_Unmanaged;
            return returnValue;
        }

    }

    public class ThIso14443_3_NXP_MifareClassic : ThIso14443_3
    {
        /// <summary>
        /// command goes through as a raw byte and value as a uint, while both addresses become
        /// UIntPtr. The result is the unchecked native status.
        /// </summary>
        public int valueCommand(byte command, ulong sourceAddress, uint value, ulong destinationAddress)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_3_NXP_MifareClassic_valueCommand(internalTagHandlerSafeHandle.Ptr, command, (UIntPtr)sourceAddress, value, (UIntPtr)destinationAddress);
        }

        /// <summary>
        /// The two authenticate overloads share firstDataBlock and keyType but differ in where the
        /// key comes from. This one passes a key address; the byte[] overload below passes the key
        /// bytes to a separate native entry point.
        /// </summary>
        public int authenticate(ulong firstDataBlock, byte keyType, ulong keyAddress)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_3_NXP_MifareClassic_authenticate(internalTagHandlerSafeHandle.Ptr, (UIntPtr)firstDataBlock, keyType, (UIntPtr)keyAddress);
        }

        public int authenticate(ulong firstDataBlock, byte keyType, byte[] key)
        {
            // key.Length is sent alongside the array so the native side receives the byte count. A
            // null key throws NullReferenceException while key.Length is evaluated, before the
            // native call.
            return NativeMethods.nortavio_TagHandler_ThIso14443_3_NXP_MifareClassic_authenticateWithKey(internalTagHandlerSafeHandle.Ptr, (UIntPtr)firstDataBlock, keyType, key, (UIntPtr)((ulong)key.Length));
        }

    }

    /// <summary>
    /// Inherits valueCommand and both authenticate overloads from the classic handler and adds only
    /// lastErrorSource, whose int is returned straight from native code.
    /// </summary>
    public class ThIso14443_3_NXP_MifarePlus : ThIso14443_3_NXP_MifareClassic
    {
        public int lastErrorSource()
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_3_NXP_MifarePlus_lastErrorSource(internalTagHandlerSafeHandle.Ptr);
        }
    }

    public class ThIso14443_3_NXP_MifarePlusSL1 : ThIso14443_3_NXP_MifarePlus
    {
        public int aesAuthenticate(byte readerKeyIndex)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_3_NXP_MifarePlusSL1_aesAuthenticate(internalTagHandlerSafeHandle.Ptr, readerKeyIndex);
        }
    }

    public class ThIso14443_3_NXP_MifarePlusSL2 : ThIso14443_3_NXP_MifarePlus
    {
        public int aesAndCrypto1Authenticate(ulong dbAddr, byte keyType, byte keyNo, byte readerKeyIndex)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_3_NXP_MifarePlusSL2_aesAndCrypto1Authenticate(internalTagHandlerSafeHandle.Ptr, (UIntPtr)dbAddr, keyType, keyNo, readerKeyIndex);
        }

        /// <summary>
        /// firstBlock and blockCount both become UIntPtr. The response lands in responseData's
        /// native buffer rather than in a returned array.
        /// </summary>
        public int multiBlockRead(ulong firstBlock, ulong blockCount,
                                                   DataBuffer responseData)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_3_NXP_MifarePlusSL2_multiBlockRead(internalTagHandlerSafeHandle.Ptr, (UIntPtr)firstBlock, (UIntPtr)blockCount, responseData.handle);
        }

        public int multiBlockWrite(ulong firstBlock, ulong blockCount, DataBuffer requestData)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_3_NXP_MifarePlusSL2_multiBlockWrite(internalTagHandlerSafeHandle.Ptr, (UIntPtr)firstBlock, (UIntPtr)blockCount, requestData.handle);
        }
    }

    public class ThIso14443_3_NXP_MifareUltralight : ThIso14443_3
    {
        /// <summary>
        /// Takes a single-byte reader key index, unlike the classic handler's address and key-byte
        /// overloads.
        /// </summary>
        public int authenticate(byte readerKeyIndex)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_3_NXP_MifareUltralight_authenticate(internalTagHandlerSafeHandle.Ptr, readerKeyIndex);
        }

        /// <summary>
        /// Fills responseData through its handle and returns the unchecked native status.
        /// </summary>
        public int getVersion(DataBuffer responseData)
        {
            return NativeMethods.nortavio_TagHandler_ThIso14443_3_NXP_MifareUltralight_getVersion(internalTagHandlerSafeHandle.Ptr, responseData.handle);
        }
    }
}
