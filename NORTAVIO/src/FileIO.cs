/*
 * Wraps a reader handle's file commands. Each method forwards a file id, plus either a DataBuffer
 * handle or a local path, to one native call. It returns the native status code unchanged and
 * throws nothing itself.
 */
using System;
using System.Text;

namespace NORTAVIO
{
    public class FileIO
    {
        private int readerHandle;

        internal FileIO(int readerHandle)
        {
            this.readerHandle = readerHandle;
        }

        public int readFile(uint fileId, DataBuffer fileData)
        {
            return NativeMethods.nortavio_fileIO_readFileToByteArray(readerHandle, fileId, fileData.handle);
        }

        public int readFile(uint fileId, string dirName, out String fileName)
        {
            // The native call writes the local file name into this buffer and receives its
            // capacity, so the write stays within 1024 characters. fileName is set even when rc
            // reports failure.
            StringBuilder sb = new StringBuilder(1024);
            int rc = NativeMethods.nortavio_fileIO_readFileToLocalFile(readerHandle, fileId, dirName, sb, (UIntPtr)sb.Capacity);
            fileName = sb.ToString();
            return rc;
        }

        public int writeFile(uint fileId, DataBuffer fileData)
        {
            return NativeMethods.nortavio_fileIO_writeFileFromByteArray(readerHandle, fileId, fileData.handle);
        }

        public int writeFile(uint fileId, string fileName)
        {
            return NativeMethods.nortavio_fileIO_writeFileFromLocalFile(readerHandle, fileId, fileName);
        }

        public int deleteFile(uint fileId)
        {
            return NativeMethods.nortavio_fileIO_deleteFile(readerHandle, fileId);
        }
    }
}
