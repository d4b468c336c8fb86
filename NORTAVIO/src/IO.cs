/*
 * Drives the reader's digital inputs and outputs through one reader handle. setOutput builds a
 * temporary native list of OutputSetting structs, and popInItem drains a queue of input events
 * that clearInQueue and the count methods also manage. setOutput, findReader and getInput return
 * native codes unchanged, while the queue count methods throw on a nonzero code.
 */
namespace NORTAVIO
{
    using NORTAVIO;
    using System;
    using System.Collections.Generic;

    public class IO
    {
        private int readerHandle;

        internal IO(int readerHandle)
        {
            this.readerHandle = readerHandle;
        }

        public int setOutput(byte mode, IList<OutputSetting> outputSettings)
        {
            // The native list exists only for this call. If it cannot be created, -123 is returned
            // without contacting the reader.
            IntPtr outputSettingList = NativeMethods.nortavio_createOutputSettingList();
            if (outputSettingList == IntPtr.Zero)
            {
                return -123;
            }
            try
            {
                foreach (OutputSetting setting in outputSettings)
                {
                    NativeMethods.nortavio_OutputSettingList_add(outputSettingList, ref setting.internalOutputSetting);
                }
                return NativeMethods.nortavio_io_setOutput(this.readerHandle, mode, outputSettingList);
            }
            finally
            {
                // Runs whether adding, sending or iterating outputSettings throws, so the native
                // list is released on every path.
                NativeMethods.nortavio_destroyOutputSettingList(outputSettingList);
            }
        }

        public InputEventItem popInItem()
        {
            InputEventItem item = new InputEventItem();
            int rc = NativeMethods.nortavio_io_popInItem(this.readerHandle, ref item.internalInputEventItem);
            // Same convention as the tag queue: negative is an error, zero means no event, and
            // positive means item holds one.
            if (rc < 0)
            {
                throw new UnexpectedReturnValueFromNativeMethodException(rc, "nortavio_io_popInItem");
            }
            if (rc == 0)
            {
                return null;
            }
            // The returned object is rebuilt from the filled struct, so its DateTime wrapper is
            // created over the new object's own field.
            return new InputEventItem(ref item.internalInputEventItem);
        }

        public int findReader(bool on)
        {
            return NativeMethods.nortavio_io_findReader(this.readerHandle, on);
        }

        public int getInput(out uint input)
        {
            return NativeMethods.nortavio_io_getInput(this.readerHandle, out input);
        }

        public void clearInQueue()
        {
            NativeMethods.nortavio_io_clearInQueue(this.readerHandle);
        }

        public void setInQueueMaxItemCount(ulong max)
        {
            NativeMethods.nortavio_io_setInQueueMaxItemCount(this.readerHandle, (UIntPtr)max);
        }

        public ulong inQueueMaxItemCount()
        {
            UIntPtr itemCount = UIntPtr.Zero;
            int rc = NativeMethods.nortavio_io_inQueueMaxItemCount(this.readerHandle, out itemCount);
            if (rc != 0)
            {
                throw new UnexpectedReturnValueFromNativeMethodException(rc, "nortavio_io_inQueueMaxItemCount");
            }
            return itemCount.ToUInt64();
        }

        public ulong inQueueItemCount()
        {
            UIntPtr itemCount = UIntPtr.Zero;
            int rc = NativeMethods.nortavio_io_inQueueItemCount(this.readerHandle, out itemCount);
            if (rc != 0)
            {
                throw new UnexpectedReturnValueFromNativeMethodException(rc, "nortavio_io_inQueueItemCount");
            }
            return itemCount.ToUInt64();
        }
    }
}
