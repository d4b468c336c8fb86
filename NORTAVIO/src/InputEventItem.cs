/*
 * Wraps one native input event: the previous and current input values, plus a DateTime wrapper
 * over the struct's m_dateTime field.
 */
namespace NORTAVIO
{
    using NORTAVIO;
    using System;

    public class InputEventItem
    {
        internal Native_NORTAVIO_InputEventItem internalInputEventItem;
        private DateTime m_dateTime;

        internal InputEventItem()
        {
            this.m_dateTime = new DateTime(ref this.internalInputEventItem.m_dateTime);
        }

        internal InputEventItem(ref Native_NORTAVIO_InputEventItem nativeInputEventItem)
        {
            this.internalInputEventItem = nativeInputEventItem;
            // The wrapper is built after the assignment, so it is created over this object's field
            // and not over the caller's argument.
            this.m_dateTime = new DateTime(ref this.internalInputEventItem.m_dateTime);
        }

        public DateTime dateTime()
        {
            return this.m_dateTime;
        }

        public uint previousInput()
        {
            return (uint) this.internalInputEventItem.m_previousInput;
        }

        public uint currentInput()
        {
            return (uint) this.internalInputEventItem.m_currentInput;
        }

        public void clear()
        {
            this.m_dateTime.clear();
            this.internalInputEventItem.m_previousInput = 0;
            this.internalInputEventItem.m_currentInput = 0;
        }

        public bool isValid()
        {
            return ((this.previousInput() != 0) || (this.currentInput() != 0));
        }
   }
}
