using System;

namespace NORTAVIO.TagHandler
{
  public class ThIso15693 : ThBase
  {
    /*
      Returns the plain text Manufacturer Name of the transponder.
      Use as e.g. ThIso15693.manufacturerName()
     */
    public virtual string manufacturerName()
    {
      int bufferLength = 1024;
      System.Text.StringBuilder buffer = new System.Text.StringBuilder(bufferLength);
      int retVal = NativeMethods.nortavio_TagHandler_ThIso15693_manufacturerName(internalTagHandlerSafeHandle.Ptr, buffer, unchecked((System.UIntPtr)bufferLength));
      if (retVal != 0)
        throw new UnexpectedReturnValueFromNativeMethodException(retVal, "nortavio_TagHandler_ThIso15693_manufacturerName");
      return buffer.ToString();
    }

    /*
      Sets the Transparent Response Timeout in microseconds [us].
     */
    public void setTransparentResponseTimeout(ulong usec)
    {
      NativeMethods.nortavio_TagHandler_ThIso15693_setTransparentResponseTimeout(internalTagHandlerSafeHandle.Ptr, unchecked((System.UIntPtr)usec));
    }

    /*
      Sends the stay quiet command to the transponder
     */
    public int stayQuiet()
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_stayQuiet(internalTagHandlerSafeHandle.Ptr);
    }
    /*
      Locks more than one data block beginning by firstDataBlock and ending after (firstDataBlock + noOfDataBlocks).
     */
    public int lockMultipleBlocks(ulong firstDataBlock, ulong noOfDataBlocks)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_lockMultipleBlocks(internalTagHandlerSafeHandle.Ptr, unchecked((System.UIntPtr)firstDataBlock), unchecked((System.UIntPtr)noOfDataBlocks));
    }

    /*
      Reads more than one data block beginning by firstDataBlock and ending after (firstDataBlock + noOfDataBlocks).
      Additionally the block size and the block security status will be returned
     */
    public int readMultipleBlocks(ulong firstDataBlock, ulong noOfDataBlocks, out ulong blockSize, DataBuffer securityStatus, DataBuffer data)
    {
      System.UIntPtr nativeBlockSize = System.UIntPtr.Zero;
      int retVal = NativeMethods.nortavio_TagHandler_ThIso15693_readMultipleBlocksWithSecurityStatus(internalTagHandlerSafeHandle.Ptr, unchecked((System.UIntPtr)firstDataBlock), unchecked((System.UIntPtr)noOfDataBlocks), out nativeBlockSize, securityStatus.handle, data.handle);
      blockSize = unchecked((ulong)(nativeBlockSize));
      return retVal;
    }

    /*
      Sends the Reset to Ready command to the transponder.
     */
    public int resetToReady()
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_resetToReady(internalTagHandlerSafeHandle.Ptr);
    }

    /*
      Writes the user byte in the AFI register without locking it
     */
    public int writeAFI(byte afi)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_writeAFI(internalTagHandlerSafeHandle.Ptr, afi);
    }

    /*
      Locks the AFI register
     */
    public int lockAFI()
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_lockAFI(internalTagHandlerSafeHandle.Ptr);
    }

    /*
      Writes the user byte in the DSFID register without locking it
     */
    public int writeDsfId(byte dsfId)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_writeDsfId(internalTagHandlerSafeHandle.Ptr, dsfId);
    }

    /*
      Locks the DS_FID register
     */
    public int lockDsfId()
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_lockDsfId(internalTagHandlerSafeHandle.Ptr);
    }

    /*
      Reads the system information of the transponder, optionally the extended system information.
     */
    public int getSystemInformation(ThIso15693.SystemInfo systemInfo, bool isExtended)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_getSystemInformation(internalTagHandlerSafeHandle.Ptr, ref systemInfo.internalSystemInfo, isExtended);
    }

    /*
      Reads the security status of more than one data block beginning by firstDataBlock.
     */
    public int getMultipleBlockSecurityStatus(ulong firstDataBlock, ulong noOfDataBlocks, DataBuffer securityStatus)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_getMultipleBlockSecurityStatus(internalTagHandlerSafeHandle.Ptr, unchecked((System.UIntPtr)firstDataBlock), unchecked((System.UIntPtr)noOfDataBlocks), securityStatus.handle);
    }

    /*
      Sends the authenticate command and returns the response.
     */
    public int authenticate(byte authMode, byte csi, byte cryptoTime, ulong rspLen, DataBuffer msg, DataBuffer rsp)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_authenticate(internalTagHandlerSafeHandle.Ptr, authMode, csi, cryptoTime, unchecked((System.UIntPtr)rspLen), msg.handle, rsp.handle);
    }

    /*
      Sends the challenge command.
     */
    public int challenge(byte authMode, byte csi, byte cryptoTime, ulong rspLen, DataBuffer msg)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_challenge(internalTagHandlerSafeHandle.Ptr, authMode, csi, cryptoTime, unchecked((System.UIntPtr)rspLen), msg.handle);
    }

    /*
      Reads the buffer of the transponder.
     */
    public int readBuffer(DataBuffer data)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_readBuffer(internalTagHandlerSafeHandle.Ptr, data.handle);
    }

    /*
      Sends a transparent command to the transponder and returns the response data.
     */
    public int transparentCommand(byte mode, ulong rspBitLen, ulong cmdRspDelay, ulong eofPulseDelay, ulong multiGrids, DataBuffer reqData, DataBuffer rspData)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_transparentCommand(internalTagHandlerSafeHandle.Ptr, mode, unchecked((System.UIntPtr)rspBitLen), unchecked((System.UIntPtr)cmdRspDelay), unchecked((System.UIntPtr)eofPulseDelay), unchecked((System.UIntPtr)multiGrids), reqData.handle, rspData.handle);
    }

    public class SystemInfo
    {
      internal Native_NORTAVIO_TagHandler_ThIso15693_SystemInfo internalSystemInfo;
      public byte infoFlags()
      {
        return internalSystemInfo.m_infoFlags;
      }
      public byte dsfId()
      {
        return internalSystemInfo.m_dsfId;
      }
      public byte[] idd()
      {
        int size = unchecked((int)((uint)(internalSystemInfo.m_iddSize))); 
        byte[] ret = new byte[size];
        Array.Copy(internalSystemInfo.m_idd, 0, ret, 0, size);
        return ret;
      }
      public byte afi()
      {
        return internalSystemInfo.m_afi;
      }
      public ulong blockSize()
      {
        return unchecked((ulong)(internalSystemInfo.m_blockSize));
      }
      public ulong blockCount()
      {
        return unchecked((ulong)(internalSystemInfo.m_blockCount));
      }
      public byte icReference()
      {
        return internalSystemInfo.m_icReference;
      }
      public byte[] commandList()
      {
        int size = unchecked((int)((uint)(internalSystemInfo.m_commandListSize)));
        byte[] ret = new byte[size];
        Array.Copy(internalSystemInfo.m_commandList, 0, ret, 0, size);
        return ret;
      }
      public byte[] cryptoSuiteIds()
      {
        int size = unchecked((int)((uint)(internalSystemInfo.m_cryptoSuiteIdsSize)));
        byte[] ret = new byte[size];
        Array.Copy(internalSystemInfo.m_cryptoSuiteIds, 0, ret, 0, size);
        return ret;
      }
      // constructor
      public SystemInfo()
      {
        internalSystemInfo = new Native_NORTAVIO_TagHandler_ThIso15693_SystemInfo();
        clear();
      }

      public void clear()
      {
        internalSystemInfo.m_infoFlags = 0;
        internalSystemInfo.m_dsfId = 0;
        internalSystemInfo.m_idd = null;
        internalSystemInfo.m_iddSize = System.UIntPtr.Zero;
        internalSystemInfo.m_afi = 0;
        internalSystemInfo.m_blockSize = System.UIntPtr.Zero;
        internalSystemInfo.m_blockCount = System.UIntPtr.Zero;
        internalSystemInfo.m_icReference = 0;
        internalSystemInfo.m_commandList = null;
        internalSystemInfo.m_commandListSize = System.UIntPtr.Zero;
        internalSystemInfo.m_cryptoSuiteIds = null;
        internalSystemInfo.m_cryptoSuiteIdsSize = System.UIntPtr.Zero;
      }
      public string iddToHexString()
      {
        return Utility.HexConvert.toHexString(idd(), null);
      }
      public bool isValidDsfId()
      {
        return (internalSystemInfo.m_infoFlags & 0x01) > 0 ? true : false;
      }
      public bool isValidAfi()
      {
        return (internalSystemInfo.m_infoFlags & 0x02) > 0 ? true : false;
      }
      public bool isValidMemorySize()
      {
        return (internalSystemInfo.m_infoFlags & 0x04) > 0 ? true : false;
      }
      public bool isValidIcReference()
      {
        return (internalSystemInfo.m_infoFlags & 0x08) > 0 ? true : false;
      }
      public bool isValidCommandList()
      {
        return (internalSystemInfo.m_infoFlags & 0x20) > 0 ? true : false;
      }
      public bool isValidCryptoSuiteIDs()
      {
        return (internalSystemInfo.m_infoFlags & 0x40) > 0 ? true : false;
      }
    }
  }

  public class ThIso15693_EM : ThIso15693
  {
    public ThIso15693_EM() : base()
    {
    }
  }

  public class ThIso15693_EM_EM4034 : ThIso15693_EM
  {
    /*
      Toggles the EAS state using the given password.
     */
    public int toggleEas(DataBuffer password)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_EM_EM4034_toggleEas(internalTagHandlerSafeHandle.Ptr, password.handle);
    }

    /*
      Logs in to the transponder with the given password.
     */
    public int login(DataBuffer password)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_EM_EM4034_login(internalTagHandlerSafeHandle.Ptr, password.handle);
    }
  }

  public class ThIso15693_Fujitsu : ThIso15693
  {
    public ThIso15693_Fujitsu() : base()
    {
    }
  }

  public class ThIso15693_Fujitsu_MB89R1xx : ThIso15693_Fujitsu
  {
    /*
      Command to retrieve the Security Status (EAS bit).
     */
    public int eas()
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_Fujitsu_MB89R1xx_eas(internalTagHandlerSafeHandle.Ptr);
    }

    /*
      Set or reset the EAS bit
     */
    public int writeEas(bool setEasBit)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_Fujitsu_MB89R1xx_writeEas(internalTagHandlerSafeHandle.Ptr, setEasBit);
    }

    /*
      Sends the refresh command to the transponder.
     */
    public int refresh()
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_Fujitsu_MB89R1xx_refresh(internalTagHandlerSafeHandle.Ptr);
    }

    /*
      The kill command destroys the transponder irreversibly.
     */
    public int kill()
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_Fujitsu_MB89R1xx_kill(internalTagHandlerSafeHandle.Ptr);
    }
  }

  public class ThIso15693_Infineon : ThIso15693
  {
    /*
      Reads more than one data block beginning by firstDataBlock and ending after (firstDataBlock + noOfDataBlocks).
      Additionally the block size and the block security status will be returned
    */
    public int read(ulong firstDataBlock, ulong noOfDataBlocks, out ulong blockSize, DataBuffer securityStatus, DataBuffer data)
    {
      System.UIntPtr nativeBlockSize = System.UIntPtr.Zero;
      int retVal = NativeMethods.nortavio_TagHandler_ThIso15693_Infineon_read(internalTagHandlerSafeHandle.Ptr, unchecked((System.UIntPtr)firstDataBlock), unchecked((System.UIntPtr)noOfDataBlocks), out nativeBlockSize, securityStatus.handle, data.handle);
      blockSize = unchecked((ulong)(nativeBlockSize));
      return retVal;
    }

    /*
      Writes more than one data block beginning by firstDataBlock.
    */
    public int write(ulong firstDataBlock, ulong noOfDataBlocks, ulong blockSize, DataBuffer data)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_Infineon_write(internalTagHandlerSafeHandle.Ptr, unchecked((System.UIntPtr)firstDataBlock), unchecked((System.UIntPtr)noOfDataBlocks), unchecked((System.UIntPtr)blockSize), data.handle);
    }

    /*
      Sends the WriteByte command to the transponder.
     */
    public int writeByte(ulong firstDataBlock, ulong noOfDataBlocks)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_Infineon_writeByte(internalTagHandlerSafeHandle.Ptr, unchecked((System.UIntPtr)firstDataBlock), unchecked((System.UIntPtr)noOfDataBlocks));
    }
  }

  /*
    Infineon my-d move
   */
  public class ThIso15693_Infineon_Myd : ThIso15693_Infineon
  {
    /*
       Sets or resets the advanced quiet bit.
       Use as e.g. ThIso15693_Infineon_Myd.setAdvancedQuietBit(true)
     */
    public int setAdvancedQuietBit(bool enabled)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_Infineon_Myd_setAdvancedQuietBit(internalTagHandlerSafeHandle.Ptr, enabled);
    }
  }

  public class ThIso15693_NXP : ThIso15693
  {
    public enum ProtectionStatus
    {
      Public,
      ReadWriteProtectedByReadPwd,
      WriteProtected = 0x10,
      ReadWriteProtected,
    }
    public enum PasswordIdentifier
    {
      Read = 0x01,
      Write = 0x02,
      Privacy = 0x04,
      Destroy = 0x08,
      EAS_AFI = 0x10,
    }

    public class SystemInfo
    {
      internal Native_NORTAVIO_TagHandler_ThIso15693_NXP_SystemInfo internalSystemInfo;

      public ulong protectionPointerAddress()
      {
        return unchecked((ulong)(internalSystemInfo.m_protectionPointerAddress));
      }
      public byte protectionPointerConditions()
      {
        return internalSystemInfo.m_protectionPointerConditions;
      }
      public byte lockBits()
      {
        return internalSystemInfo.m_lockBits;
      }
      public System.Collections.Generic.List<ulong> featureFlags()
      {
        int size = unchecked((int)((uint)(internalSystemInfo.m_featureFlagsSize)));
        System.Collections.Generic.List<ulong> retList = new System.Collections.Generic.List<ulong>();
        for (int i = 0; i < size; ++i)
        {
          retList.Add(unchecked((ulong)(internalSystemInfo.m_featureFlags[i])));
        }
        return retList;
      }
      public SystemInfo()
      {
        internalSystemInfo = new Native_NORTAVIO_TagHandler_ThIso15693_NXP_SystemInfo();
      }
    }
  }

  public class ThIso15693_NXP_IcodeDNA : ThIso15693_NXP_IcodeSLI
  {
    /*
      Password protects the EAS.
     */
    public int passwordProtectEas()
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeDNA_passwordProtectEas(internalTagHandlerSafeHandle.Ptr);
    }
    /*
      Password protects the AFI.
     */
    public int passwordProtectAfi()
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeDNA_passwordProtectAfi(internalTagHandlerSafeHandle.Ptr);
    }
    /*
      Writes the EAS ID.
     */
    public int writeEasId(DataBuffer easId)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeDNA_writeEasId(internalTagHandlerSafeHandle.Ptr, easId.handle);
    }
    /*
      Reads a random number from the transponder
     */
    public int getRandomNumber(out ulong randomNo)
    {
      System.UIntPtr nativeRandNo = System.UIntPtr.Zero;
      int retVal = NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeDNA_getRandomNumber(internalTagHandlerSafeHandle.Ptr, out nativeRandNo);
      randomNo = unchecked((ulong)(nativeRandNo));
      return retVal;
    }
    /*
      Special command which allows to read the IC identification of the transponder.
     */
    public int getSystemInformation(ThIso15693_NXP.SystemInfo systemInfo)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeDNA_getSystemInformation(internalTagHandlerSafeHandle.Ptr, ref systemInfo.internalSystemInfo);
    }
    /*
      Allows to set the various protection modes of the memory blocks, page by page.
     */
    public int protectPage(byte ppa, byte extProtectionStatus)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeDNA_protectPage(internalTagHandlerSafeHandle.Ptr, ppa, extProtectionStatus);
    }
    /*
      Locks the protection condition of a given page
     */
    public int lockPageProtectionCondition(ulong pageNumber)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeDNA_lockPageProtectionCondition(internalTagHandlerSafeHandle.Ptr, unchecked((System.UIntPtr)pageNumber));
    }

    /*
      Command to read the signature.
     */
    public int readSignature(DataBuffer signature)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeDNA_readSignature(internalTagHandlerSafeHandle.Ptr, signature.handle);
    }
    /*
      Reads the IC's configuration blocks
     */
    public int readConfig(ulong blockAddr, ulong numOfBlocks, DataBuffer data)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeDNA_readConfig(internalTagHandlerSafeHandle.Ptr, unchecked((System.UIntPtr)blockAddr), unchecked((System.UIntPtr)numOfBlocks), data.handle);
    }

    /*
      Writes a configuration block of the IC
     */
    public int writeConfig(ulong blockAddr, DataBuffer data)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeDNA_writeConfig(internalTagHandlerSafeHandle.Ptr, unchecked((System.UIntPtr)blockAddr), data.handle);
    }

    /*
      Sends the pick random ID command
     */
    public int pickRandomId()
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeDNA_pickRandomId(internalTagHandlerSafeHandle.Ptr);
    }
  }

  public class ThIso15693_NXP_IcodeSLI : ThIso15693_NXP
  {
    /*
      Sets the EAS bit
     */
    public int setEas()
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_setEas(internalTagHandlerSafeHandle.Ptr);
    }

    /*
      Resets the EAS bit.
     */
    public int resetEas()
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_resetEas(internalTagHandlerSafeHandle.Ptr);
    }
    /*
      Locks the EAS bit permanently in its current state.
     */
    public int lockEas()
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_lockEas(internalTagHandlerSafeHandle.Ptr);
    }

    /*
      EAS_Alarm command to request the EAS alarm sequence.
     */
    public int easAlarm()
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_easAlarm(internalTagHandlerSafeHandle.Ptr);
    }
  }

  public class ThIso15693_NXP_IcodeSLIX : ThIso15693_NXP_IcodeSLI
  {
    /*
      Password protects the EAS.
     */
    public int passwordProtectEas()
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX_passwordProtectEas(internalTagHandlerSafeHandle.Ptr);
    }
    /*
      Password protects the AFI.
     */
    public int passwordProtectAfi()
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX_passwordProtectAfi(internalTagHandlerSafeHandle.Ptr);
    }
    /*
      Reads a random number from the ICODE SLIX
     */
    public int getRandomNumber(out ulong randomNo)
    {
      System.UIntPtr nativeRandNo = System.UIntPtr.Zero;
      int retVal = NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX_getRandomNumber(internalTagHandlerSafeHandle.Ptr, out nativeRandNo);
      randomNo = unchecked((ulong)(nativeRandNo));
      return retVal;
    }
    /*
      Sets the password identified by passwordIdentifier
     */
    public int setPassword(ThIso15693_NXP.PasswordIdentifier passwordIdentifier, DataBuffer password)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX_setPassword(internalTagHandlerSafeHandle.Ptr, passwordIdentifier, password.handle);
    }
    /*
      Writes the password identified by passwordIdentifier
     */
    public int writePassword(ThIso15693_NXP.PasswordIdentifier passwordIdentifier, DataBuffer password)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX_writePassword(internalTagHandlerSafeHandle.Ptr, passwordIdentifier, password.handle);
    }
    /*
      Locks the password identified by passwordIdentifier permanently
     */
    public int lockPassword(ThIso15693_NXP.PasswordIdentifier passwordIdentifier)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX_lockPassword(internalTagHandlerSafeHandle.Ptr, passwordIdentifier);
    }

  }

  public class ThIso15693_NXP_IcodeSLIX2 : ThIso15693_NXP_IcodeSLIX_L
  {
    /*
      Command to read the EPC.
     */
    public int readEpc(DataBuffer epc)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX2_readEpc(internalTagHandlerSafeHandle.Ptr, epc.handle);
    }
    /*
      Special command which allows to read the IC identification of the transponder.
     */
    public int getSystemInformation(ThIso15693_NXP.SystemInfo systemInfo)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX2_getSystemInformation(internalTagHandlerSafeHandle.Ptr, ref systemInfo.internalSystemInfo);
    }

    /*
      Allows to set the various protection modes of the memory blocks, page by page.
     */
    public int protectPage(byte ppa, byte extProtectionStatus)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX2_protectPage(internalTagHandlerSafeHandle.Ptr, ppa, extProtectionStatus);
    }
    /*
      Locks the protection condition of a given page
     */
    public int lockPageProtectionCondition(ulong pageNumber)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX2_lockPageProtectionCondition(internalTagHandlerSafeHandle.Ptr, unchecked((System.UIntPtr)pageNumber));
    }
    /*
      Sets or resets the password protection.
     */
    public int passwordProtection(bool enable)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX2_passwordProtection(internalTagHandlerSafeHandle.Ptr, enable);
    }

    /*
      Command to read the signature.
     */
    public int readSignature(DataBuffer signature)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX2_readSignature(internalTagHandlerSafeHandle.Ptr, signature.handle);
    }
  }

  public class ThIso15693_NXP_IcodeSLIX_L : ThIso15693_NXP_IcodeSLI_L
  {
    /*
      Password protects the AFI.
     */
    public int passwordProtectAfi()
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX_L_passwordProtectAfi(internalTagHandlerSafeHandle.Ptr);
    }
  }

  public class ThIso15693_NXP_IcodeSLIX_S : ThIso15693_NXP_IcodeSLI_S
  {
    /*
      Password protects the AFI.
     */
    public int passwordProtectAfi()
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX_S_passwordProtectAfi(internalTagHandlerSafeHandle.Ptr);
    }
  }

  public class ThIso15693_NXP_IcodeSLI_L : ThIso15693_NXP_IcodeSLI
  {
    /*
      Password protects the EAS.
     */
    public int passwordProtectEas()
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_L_passwordProtectEas(internalTagHandlerSafeHandle.Ptr);
    }
    /*
      Writes the EAS ID.
     */
    public int writeEasId(DataBuffer easId)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_L_writeEasId(internalTagHandlerSafeHandle.Ptr, easId.handle);
    }
    /*
      Reads a random number from the transponder
     */
    public int getRandomNumber(out ulong randomNo)
    {
      System.UIntPtr nativeRandNo = System.UIntPtr.Zero;
      int retVal = NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_L_getRandomNumber(internalTagHandlerSafeHandle.Ptr, out nativeRandNo);
      randomNo = unchecked((ulong)(nativeRandNo));
      return retVal;
    }
    /*
      Sets the password identified by passwordIdentifier
     */
    public int setPassword(ThIso15693_NXP.PasswordIdentifier passwordIdentifier, DataBuffer password)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_L_setPassword(internalTagHandlerSafeHandle.Ptr, passwordIdentifier, password.handle);
    }
    /*
      Writes the password identified by passwordIdentifier
     */
    public int writePassword(ThIso15693_NXP.PasswordIdentifier passwordIdentifier, DataBuffer password)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_L_writePassword(internalTagHandlerSafeHandle.Ptr, passwordIdentifier, password.handle);
    }
    /*
      Locks the password identified by passwordIdentifier permanently
     */
    public int lockPassword(ThIso15693_NXP.PasswordIdentifier passwordIdentifier)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_L_lockPassword(internalTagHandlerSafeHandle.Ptr, passwordIdentifier);
    }

    /*
      Command to destroy the tag permanently.
     */
    public int destroy()
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_L_destroy(internalTagHandlerSafeHandle.Ptr);
    }

    /*
      Command to enable the privacy mode.
     */
    public int enablePrivacy()
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_L_enablePrivacy(internalTagHandlerSafeHandle.Ptr);
    }
  }

  public class ThIso15693_NXP_IcodeSLI_S : ThIso15693_NXP_IcodeSLI_L
  {
    /*
      Command to read the EPC.
     */
    public int readEpc(DataBuffer epc)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_S_readEpc(internalTagHandlerSafeHandle.Ptr, epc.handle);
    }
    /*
      Allows to set the various protection modes of the memory blocks, page by page.
     */
    public int protectPage(ulong pageNumber, ThIso15693_NXP.ProtectionStatus protectionStatus)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_S_protectPage(internalTagHandlerSafeHandle.Ptr, unchecked((System.UIntPtr)pageNumber), protectionStatus);
    }
    /*
      Locks the protection condition of a given page
     */
    public int lockPageProtectionCondition(ulong pageNumber)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_S_lockPageProtectionCondition(internalTagHandlerSafeHandle.Ptr, unchecked((System.UIntPtr)pageNumber));
    }
    /*
      Allows to read the current page protection status
     */
    public int getMultipleBlockProtectionStatus(ulong firstDataBlock, ulong noOfDataBlocks, DataBuffer securityStatus)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_S_getMultipleBlockProtectionStatus(internalTagHandlerSafeHandle.Ptr, unchecked((System.UIntPtr)firstDataBlock), unchecked((System.UIntPtr)noOfDataBlocks), securityStatus.handle);
    }

    /*
      Command to destroy the ICODE SLI-S permanently
     */
    public int destroySLI_S()
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_S_destroySLI_S(internalTagHandlerSafeHandle.Ptr);
    }

    /*
      Sets or resets the password protection.
     */
    public int passwordProtection(bool enable)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_S_passwordProtection(internalTagHandlerSafeHandle.Ptr, enable);
    }
  }

  public class ThIso15693_STM : ThIso15693
  {
    public enum PasswordNumber
    {
      Password_CFG = 0,
      Password1 = 1,
      Password2 = 2,
      Password3 = 3,
    }
  }

  public class ThIso15693_STM_LRI2K : ThIso15693_STM
  {
    /*
      The Kill command will permanently disable the tag.
     */
    public int kill(DataBuffer killCode)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_STM_LRI2K_kill(internalTagHandlerSafeHandle.Ptr, killCode.handle);
    }
    /*
      Command to overwrite the secret kill code.
     */
    public int writeKill(DataBuffer killCode)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_STM_LRI2K_writeKill(internalTagHandlerSafeHandle.Ptr, killCode.handle);
    }
    /*
      Command to lock the secret kill code.
     */
    public int lockKill()
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_STM_LRI2K_lockKill(internalTagHandlerSafeHandle.Ptr);
    }

  }

  public class ThIso15693_STM_LRIS2K : ThIso15693_STM
  {
    /*
      The Kill command will permanently disable the tag.
     */
    public int kill(DataBuffer killCode)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_STM_LRIS2K_kill(internalTagHandlerSafeHandle.Ptr, killCode.handle);
    }
    /*
      Command to overwrite the secret kill code.
     */
    public int writeKill(DataBuffer killCode)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_STM_LRIS2K_writeKill(internalTagHandlerSafeHandle.Ptr, killCode.handle);
    }
    /*
      Command to write the passwords.
     */
    public int writePassword(ThIso15693_STM.PasswordNumber passwordNumber, DataBuffer password)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_STM_LRIS2K_writePassword(internalTagHandlerSafeHandle.Ptr, passwordNumber, password.handle);
    }
    /*
      Command to lock the secret kill code
     */
    public int lockKill(byte protectStatus)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_STM_LRIS2K_lockKill(internalTagHandlerSafeHandle.Ptr, protectStatus);
    }
    /*
      Command to lock the access to the passwords
     */
    public int lockPassword(ThIso15693_STM.PasswordNumber passwordNumber, byte protectStatus)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_STM_LRIS2K_lockPassword(internalTagHandlerSafeHandle.Ptr, passwordNumber, protectStatus);
    }
    /*
      Command to lock the access protection to the memory area
     */
    public int lockMemoryArea(ulong blockNumber, byte protectStatus)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_STM_LRIS2K_lockMemoryArea(internalTagHandlerSafeHandle.Ptr, unchecked((System.UIntPtr)blockNumber), protectStatus);
    }
    /*
      Command to present a password.
     */
    public int presentPassword(ThIso15693_STM.PasswordNumber passwordNumber, DataBuffer password)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_STM_LRIS2K_presentPassword(internalTagHandlerSafeHandle.Ptr, passwordNumber, password.handle);
    }
  }

  public class ThIso15693_STM_LRIS64K : ThIso15693_STM_M24LR64R
  {
  }

  public class ThIso15693_STM_M24LR64R : ThIso15693_STM
  {
    /*
      Command to write the sector passwords.
     */
    public int writeSectorPassword(ThIso15693_STM.PasswordNumber passwordNumber, DataBuffer password)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_STM_M24LR64R_writeSectorPassword(internalTagHandlerSafeHandle.Ptr, passwordNumber, password.handle);
    }

    /*
      Sets the sector security status of the given sector.
     */
    public int lockSectorPassword(ulong sectorNumber, byte sectorSecurityStatus)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_STM_M24LR64R_lockSectorPassword(internalTagHandlerSafeHandle.Ptr, unchecked((System.UIntPtr)sectorNumber), sectorSecurityStatus);
    }
    /*
      Command to present a sector password.
     */
    public int presentSectorPassword(ThIso15693_STM.PasswordNumber passwordNumber, DataBuffer password)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_STM_M24LR64R_presentSectorPassword(internalTagHandlerSafeHandle.Ptr, passwordNumber, password.handle);
    }

    /*
      Creates a sector security status byte

      Parameters:
        rw: Security status (0 to 4)
        passwordNumber: Password lock (optional parameter)
     */
    public static byte createSectorSecurityStatus(uint rw, ThIso15693_STM.PasswordNumber passwordNumber = ThIso15693_STM.PasswordNumber.Password_CFG)
    {
      if (rw < 0 || rw > 4) return 0x00;              // Error
      byte ssStat = unchecked((byte)(rw));
      switch (passwordNumber)
      {                                               // Password mask
        case ThIso15693_STM.PasswordNumber.Password1:
          return unchecked((byte)(ssStat | 0x04));
        case ThIso15693_STM.PasswordNumber.Password2:
          return unchecked((byte)(ssStat | 0x08));
        case ThIso15693_STM.PasswordNumber.Password3:
          return unchecked((byte)(ssStat | 0x0C));
        default:
          break;
      }
      return ssStat;
    }
  }
  /*
    Specialized M24LRxxE-R transponder
   */
  public class ThIso15693_STM_M24LRxxER : ThIso15693_STM_M24LR64R
  {
    /*
      Reads the configuration byte.
     */
    public int readCfg(out byte data)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_STM_M24LRxxER_readCfg(internalTagHandlerSafeHandle.Ptr, out data);
    }
    /*
      Writes the Energy Harvesting (EH) Mode Configuration Byte.
     */
    public int writeEHCfg(byte data)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_STM_M24LRxxER_writeEHCfg(internalTagHandlerSafeHandle.Ptr, data);
    }
    /*
      Sets or resets the EH enable bit.
     */
    public int setRstEHEn(bool enabled)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_STM_M24LRxxER_setRstEHEn(internalTagHandlerSafeHandle.Ptr, enabled);
    }
    /*
      Checks the EH enable state.
     */
    public int checkEHEn(out byte data)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_STM_M24LRxxER_checkEHEn(internalTagHandlerSafeHandle.Ptr, out data);
    }
    /*
      Writes the digital output configuration.
     */
    public int writeDOCfg(bool enableRfWipMode)
    {
      return NativeMethods.nortavio_TagHandler_ThIso15693_STM_M24LRxxER_writeDOCfg(internalTagHandlerSafeHandle.Ptr, enableRfWipMode);
    }
  }
}
