/*
 * Controls the reader's application log through one reader handle. startLogging and stopLogging
 * return native codes, appendLogMessage adds text, and popItem drains queued entries as strings.
 * The queue count methods throw on a nonzero code, as the tag and input queues do.
 */
namespace NORTAVIO
{
    using NORTAVIO;
    using NORTAVIO.Internal;
    using System;

    public class Log
    {
        private int readerHandle;

        internal Log(int readerHandle)
        {
            this.readerHandle = readerHandle;
        }

        public int startLogging(AppLoggingParam param)
        {
            // The logging parameters are passed by reference, and the return code comes back
            // without a check.
            return NativeMethods.nortavio_log_startLogging(this.readerHandle, ref param.internalAppLoggingParam);
        }

        public string popItem()
        {
            IntPtr popResult;
            int rc = NativeMethods.nortavio_log_popItem(this.readerHandle, out popResult);
            if (rc < 0)
            {
                throw new UnexpectedReturnValueFromNativeMethodException(rc, "nortavio_log_popItem");
            }
            // Zero or a null item pointer means nothing was queued, so null is returned and there
            // is nothing to free.
            if ((rc == 0) || (popResult == IntPtr.Zero))
            {
                return null;
            }
            try
            {
                IntPtr textPtr;
                rc = NativeMethods.nortavio_log_popItemGetText(popResult, out textPtr);
                if (rc != 0)
                {
                    throw new UnexpectedReturnValueFromNativeMethodException(rc, "nortavio_log_popItemGetText");
                }
                // The string is built before the finally block runs, so the text is read while the
                // popped item still exists.
                return NortavioStringList.intPtrToUtf8String(textPtr);
            }
            finally
            {
                // Frees the popped item on every path after a successful pop, including when
                // reading its text throws.
                NativeMethods.nortavio_log_popItemFree(popResult);
            }
        }

        public int stopLogging()
        {
            return NativeMethods.nortavio_log_stopLogging(this.readerHandle);
        }

        public void appendLogMessage(string message)
        {
            NativeMethods.nortavio_log_appendLogMessage(this.readerHandle, message);
        }

        public void clearQueue()
        {
            NativeMethods.nortavio_log_clearQueue(this.readerHandle);
        }

        public void setQueueMaxItemCount(ulong max)
        {
            NativeMethods.nortavio_log_setQueueMaxItemCount(this.readerHandle, (UIntPtr) max);
        }

        public ulong queueMaxItemCount()
        {
            UIntPtr itemCount = UIntPtr.Zero;
            int rc = NativeMethods.nortavio_log_queueMaxItemCount(this.readerHandle, out itemCount);
            if (rc != 0)
            {
                throw new UnexpectedReturnValueFromNativeMethodException(rc, "nortavio_log_queueMaxItemCount");
            }
            return itemCount.ToUInt64();
        }

        public ulong queueItemCount()
        {
            UIntPtr itemCount = UIntPtr.Zero;
            int rc = NativeMethods.nortavio_log_queueItemCount(this.readerHandle, out itemCount);
            if (rc != 0)
            {
                throw new UnexpectedReturnValueFromNativeMethodException(rc, "nortavio_log_queueItemCount");
            }
            return itemCount.ToUInt64();
        }
    }
}
