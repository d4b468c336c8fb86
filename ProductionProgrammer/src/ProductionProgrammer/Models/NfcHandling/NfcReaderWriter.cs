/*
 * Lets scripts work with one NFC tag through a USB reader. Every tag operation first calls
 * WaitForExactlyOneTag, which retries IsExactlyOneTagAvailable; that method connects the reader if
 * needed, takes an inventory and keeps a new handler for the single ISO 15693 tag in _tag. The
 * operation then issues one tag command. On failure it returns null or false, and the reason goes
 * to LatestProblemDescription. The reader connection in _reader is kept between calls and
 * reconnected when lost. Dispose releases both the tag and the reader.
 */
using System;
using System.Linq;
using System.Threading;
using NORTAVIO;
using NORTAVIO.TagHandler;

namespace ProductionProgrammer.Models.NfcHandling
{
    /// <summary>
    /// desc:   The program's INfcReaderWriter, handed to ILuxConfig_Nfc scripts: it connects to the
    ///         first USB NFC reader found, waits until exactly one ISO 15693 tag is in its field and
    ///         reads and writes that tag's blocks.
    /// </summary>
    public class NfcReaderWriter : INfcReaderWriter, IDisposable
    {
        private ReaderModule _reader;
        private ThIso15693 _tag;

        /// <summary>
        /// Only the latest problem is kept, and success never clears it, so it is only meaningful
        /// right after a call has returned null or false.
        /// </summary>
        public string LatestProblemDescription { get; private set; } = "";

        public void WaitUntilExactlyOneTagIsAvailable()
        {
            // Without an abort function the loop has no way out, so this blocks until exactly one
            // tag is present.
            WaitForExactlyOneTag(null);
        }

        public byte[] Read(byte startBlock, byte numberOfDataBlocks, Func<bool> abortFunction = null)
        {
            if (!WaitForExactlyOneTag(abortFunction))
                return null;

            using DataBuffer securityStatus = new DataBuffer();
            using DataBuffer data = new DataBuffer();
            // The range in the message is computed as int, so start block 255 with 2 blocks reads
            // "255 to 256" without overflowing.
            int result = _tag.readMultipleBlocks(startBlock, numberOfDataBlocks, out _, securityStatus, data);
            if (result != ErrorCode.Ok)
                return Problem<byte[]>($"The blocks {startBlock} to {startBlock + numberOfDataBlocks - 1} could not be read: {ErrorCode.toString(result)}", null);
            return data.data();
        }

        public bool WriteBytes(byte[] buffer, byte startBlock, byte numberOfDataBlocks, Func<bool> abortFunction = null)
        {
            if (!WaitForExactlyOneTag(abortFunction))
                return false;

            using DataBuffer data = new DataBuffer(buffer);
            // The block size is derived from the buffer: 8 bytes over 2 blocks gives 4 bytes per
            // block. Integer division drops any remainder, and 0 blocks throws
            // DivideByZeroException.
            int result = _tag.writeMultipleBlocks(startBlock, numberOfDataBlocks, (ulong)buffer.Length / numberOfDataBlocks, data);
            if (result != ErrorCode.Ok)
                return Problem($"The blocks {startBlock} to {startBlock + numberOfDataBlocks - 1} could not be written: {ErrorCode.toString(result)}", false);
            return true;
        }

        public string GetInfo(Func<bool> abortFunction = null)
        {
            if (!WaitForExactlyOneTag(abortFunction))
                return null;
            return $"{_tag.transponderName()} {_tag.iddToHexString()}";
        }

        public string GetExtendedInfo(Func<bool> abortFunction = null)
        {
            return SystemInformation(false, abortFunction);
        }

        public string GetExtendedInfo2(Func<bool> abortFunction = null)
        {
            return SystemInformation(true, abortFunction);
        }

        /// <summary>
        /// GetExtendedInfo and GetExtendedInfo2 differ only in the isExtended flag passed to
        /// getSystemInformation.
        /// </summary>
        private string SystemInformation(bool isExtended, Func<bool> abortFunction)
        {
            if (!WaitForExactlyOneTag(abortFunction))
                return null;

            ThIso15693.SystemInfo info = new ThIso15693.SystemInfo();
            int result = _tag.getSystemInformation(info, isExtended);
            if (result != ErrorCode.Ok)
                return Problem<string>("The system information could not be read: " + ErrorCode.toString(result), null);
            return $"{_tag.transponderName()} {info.iddToHexString()} ({_tag.manufacturerName()}), " +
                $"DSFID 0x{info.dsfId():X2}, AFI 0x{info.afi():X2}, {info.blockCount()} blocks of {info.blockSize()} bytes, IC reference 0x{info.icReference():X2}";
        }

        public string GetSignalStrength(Func<bool> abortFunction = null)
        {
            if (!WaitForExactlyOneTag(abortFunction))
                return null;
            // Entries the library marks as invalid are skipped; if none is valid, the result is an
            // empty string.
            return string.Join(", ", _tag.rssiValues().Where(r => r.isValid()).Select(r => $"antenna {r.antennaNumber()}: RSSI {r.rssi()}"));
        }

        public bool SetPassword(byte[] passwordBytes, Func<bool> abortFunction = null)
        {
            if (!WaitForExactlyOneTag(abortFunction))
                return false;

            using DataBuffer password = new DataBuffer(passwordBytes);
            // For NXP tags, storing a new password is writePassword and presenting it is
            // setPassword. int.MinValue marks a tag type with no password support, and
            // PasswordResult checks for it before the library codes.
            int result = _tag switch
            {
                ThIso15693_NXP_IcodeSLIX slix => slix.writePassword(ThIso15693_NXP.PasswordIdentifier.Write, password),
                ThIso15693_NXP_IcodeSLI_L sliL => sliL.writePassword(ThIso15693_NXP.PasswordIdentifier.Write, password),
                ThIso15693_STM_LRIS2K lris2k => lris2k.writePassword(ThIso15693_STM.PasswordNumber.Password1, password),
                ThIso15693_STM_M24LR64R m24lr => m24lr.writeSectorPassword(ThIso15693_STM.PasswordNumber.Password1, password),
                ThIso15693_STM_ST25DVxxK st25dv => st25dv.writePassword(ThIso15693_STM.PasswordNumber.Password1, password),
                _ => int.MinValue,
            };
            return PasswordResult(result, "set");
        }

        public bool PresentPassword(byte[] passwordBytes, Func<bool> abortFunction = null)
        {
            if (!WaitForExactlyOneTag(abortFunction))
                return false;

            using DataBuffer password = new DataBuffer(passwordBytes);
            int result = _tag switch
            {
                ThIso15693_NXP_IcodeSLIX slix => slix.setPassword(ThIso15693_NXP.PasswordIdentifier.Write, password),
                ThIso15693_NXP_IcodeSLI_L sliL => sliL.setPassword(ThIso15693_NXP.PasswordIdentifier.Write, password),
                ThIso15693_STM_LRIS2K lris2k => lris2k.presentPassword(ThIso15693_STM.PasswordNumber.Password1, password),
                ThIso15693_STM_M24LR64R m24lr => m24lr.presentSectorPassword(ThIso15693_STM.PasswordNumber.Password1, password),
                ThIso15693_STM_ST25DVxxK st25dv => st25dv.presentPassword(ThIso15693_STM.PasswordNumber.Password1, password),
                _ => int.MinValue,
            };
            return PasswordResult(result, "presented");
        }

        private bool PasswordResult(int result, string action)
        {
            if (result == int.MinValue)
                return Problem($"The tag {_tag.transponderName()} has no password that could be {action}.", false);
            if (result != ErrorCode.Ok)
                return Problem($"The password could not be {action}: {ErrorCode.toString(result)}", false);
            return true;
        }

        /// <summary>
        /// desc:   Looks for the tag again and again until exactly one ISO 15693 tag is in the field;
        ///         false (with the problem described) when the abort function says so first.
        /// </summary>
        private bool WaitForExactlyOneTag(Func<bool> abortFunction)
        {
            // The abort function is only asked after a failed check, so a tag that is already
            // present succeeds even if abort is already requested. Otherwise it retries every 100
            // ms.
            while (!IsExactlyOneTagAvailable())
            {
                if (abortFunction != null && abortFunction())
                    return false;
                Thread.Sleep(100);
            }
            return true;
        }

        private bool IsExactlyOneTagAvailable()
        {
            // The previous tag's handler is disposed on every check, so _tag is null whenever this
            // method returns false.
            _tag?.Dispose();
            _tag = null;
            if (!IsConnected())
                return false;

            Hm hm = _reader.hm();
            int result = hm.inventory(true);
            // Here only results below ErrorCode.Ok count as failure, while the other calls in this
            // class require exactly Ok.
            if (result < ErrorCode.Ok)
                return Problem("The inventory failed: " + ErrorCode.toString(result), false);
            ulong count = hm.itemCount();
            if (count != 1)
                return Problem(count == 0 ? "There is no tag in the field of the NFC reader." : $"There are {count} tags in the field of the NFC reader, but exactly one is needed.", false);

            ThBase tag = hm.createTagHandler(hm.tagItem(0));
            // A null handler also lands here; its name is then empty in the message.
            if (tag is not ThIso15693 iso15693Tag)
            {
                string name = tag?.transponderName();
                tag?.Dispose();
                return Problem($"The tag ({name}) can not be handled: only ISO 15693 tags can.", false);
            }
            _tag = iso15693Tag;
            return true;
        }

        private bool IsConnected()
        {
            if (_reader != null && _reader.isConnected())
                return true;

            UsbManager.startDiscover();
            // Polls every 50 ms for up to 2000 ms, that is at most 40 waits, then takes one
            // discovered reader. If none appeared, scanInfo is invalid.
            for (int waited = 0; UsbManager.readerCount() == 0 && waited < 2000; waited += 50)
                Thread.Sleep(50);
            UsbScanInfo scanInfo = UsbManager.popDiscover();
            UsbManager.stopDiscover();
            if (!scanInfo.isValid())
                return Problem("No NFC reader is connected by USB.", false);

            // The reader object is created once and reused for each later reconnect.
            _reader ??= new ReaderModule(RequestMode.UniDirectional);
            int result = _reader.connect(scanInfo.connector());
            if (result != ErrorCode.Ok)
                return Problem("The NFC reader could not be connected: " + _reader.lastErrorStatusText(), false);
            return true;
        }

        /// <summary>
        /// Records the description and passes the given result through, so a failure path can
        /// return in one expression.
        /// </summary>
        private T Problem<T>(string description, T result)
        {
            LatestProblemDescription = description;
            return result;
        }

        public void Dispose()
        {
            _tag?.Dispose();
            // The reader is disconnected only while connected and is disposed in either case.
            if (_reader != null && _reader.isConnected())
                _reader.disconnect();
            _reader?.Dispose();
        }
    }
}
