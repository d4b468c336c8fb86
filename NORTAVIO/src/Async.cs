/*
 * Gives per-reader access to a native event queue through the integer handle passed in at
 * construction. popEvent takes the next event together with its state and command byte, and the
 * count methods query the queue's size and limit. startNotification registers a callback that
 * forwards to an IReaderListener. The forwarding delegate is held in an instance field, so it
 * stays referenced while this object lives. Queries that must succeed throw
 * UnexpectedReturnValueFromNativeMethodException on a nonzero code, while the start and stop
 * methods return the native code to the caller.
 */
using System;

namespace NORTAVIO
{
    public class Async
    {
        private int readerHandle;

        /// <summary>
        /// Callback struct passed to the native start call. It lives in a field so the delegate
        /// inside stays referenced, and each start with a listener replaces it.
        /// </summary>
        private Native_NORTAVIO_IReaderListener readerListener;

        internal Async(int readerHandle)
        {
            this.readerHandle = readerHandle;
        }

        /// <summary>
        /// Discards the state and command values; use the longer overloads when those are needed.
        /// </summary>
        public EventType popEvent()
        {
            System.Int32 state;
            byte command;
            return this.popEvent(out state, out command);
        }

        public EventType popEvent(out int state)
        {
            byte command;
            return this.popEvent(out state, out command);
        }

        /// <summary>
        /// The event type starts as EventType.Unknown and is filled through a ref together with
        /// state and command. The outputs are copied before the return code is checked, so they
        /// already hold whatever the call wrote when a nonzero code throws.
        /// </summary>
        public EventType popEvent(out int state, out byte command)
        {
            Int32 intState = 0;
            byte intCommond = 0;
            EventType eventType = EventType.Unknown;

            int retVal = NativeMethods.nortavio_async_popEvent(readerHandle, ref eventType, ref intState, ref intCommond);

            state = intState;
            command = intCommond;

            if (retVal != 0)
            {
                throw new UnexpectedReturnValueFromNativeMethodException(retVal, "nortavio_async_popEvent");
            }
            return eventType;
        }

        /// <summary>
        /// With a listener, a lambda that ignores its native argument and calls
        /// listener.onNewRequest is stored in readerListener, the context pointer is zeroed, and
        /// the struct is passed by ref. Without a listener, a null pointer is passed instead. In
        /// both cases the native return code is handed back to the caller.
        /// </summary>
        public int startNotification(IReaderListener listener = null)
        {
            if (listener != null)
            {
                readerListener.onNewRequest = (nint any) =>
                {
                    listener.onNewRequest();
                };

                readerListener.any = System.IntPtr.Zero;

                return NativeMethods.nortavio_async_startNotification(readerHandle, ref readerListener);
            }
            else
            {
                return NativeMethods.nortavio_async_startNotification(readerHandle, IntPtr.Zero);
            }
        }

        public int stopNotification()
        {
            return NativeMethods.nortavio_async_stopNotification(readerHandle);
        }

        public void clearEvent()
        {
            NativeMethods.nortavio_async_clearEvent(readerHandle);
        }

        public void setMaxEventCount(ulong max)
        {
            // The ulong limit is converted to the pointer-sized native type before the call.
            NativeMethods.nortavio_async_setMaxEventCount(readerHandle, (System.UIntPtr)max);
        }

        public ulong maxEventCount()
        {
            UIntPtr intMax = System.UIntPtr.Zero;
            // The native size value is widened to ulong on return, and any nonzero code throws.
            int retVal = NativeMethods.nortavio_async_maxEventCount(readerHandle, out intMax);
            if (retVal != 0)
            {
                throw new UnexpectedReturnValueFromNativeMethodException(retVal, "nortavio_async_maxEventCount");
            }
            return intMax.ToUInt64();
        }

        public ulong eventCount()
        {
            UIntPtr intCount = System.UIntPtr.Zero;
            int retVal = NativeMethods.nortavio_async_eventCount(readerHandle, out intCount);
            if (retVal != 0)
            {
                throw new UnexpectedReturnValueFromNativeMethodException(retVal, "nortavio_async_eventCount");
            }
            return intCount.ToUInt64();
        }
    }
}
