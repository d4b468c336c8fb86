namespace NORTAVIO
{
    /// <summary>Class used in th add key and change key functions of <code>Hm</code>.
    /// To call these functions, you will have to create new instances of this class and fill
    /// out the fields. <code>SetPasswordParam</code> under .NET and Mobile systems can not be instantiated directly, thus
    /// you have to use a method <code>Hm.getDefaultSetPasswordParameters()</code> to get these
    /// parameters. The struct itself does not contain memory allocations done on the MAP level</summary>
    public class SetPasswordParam
    {
        public enum Operation {Write, Delete};
        internal Native_NORTAVIO_SetPasswordParam internalSetPasswordParam;

        /// <summary>Gets the password operation.</summary>
        /// <returns>The reader password operation.</returns>
        public Operation operation()
        {
            return internalSetPasswordParam.m_operation;
        }

        /// <summary>Sets the a new password operation.</summary>
        /// <param name="operation">The new reader password operation.</param>
        public void setOperation(Operation operation)
        {
            internalSetPasswordParam.m_operation = operation;
        }

        /// <summary>Gets the password privilege level.</summary>
        /// <returns>The new privilege level.</returns>
        public int privLevel()
        {
            return internalSetPasswordParam.m_privLevel;
        }

        /// <summary>Sets the a new password privilege level.</summary>
        ///
        /// <param name="privLevel">The new privilege level.</param>
        public void setPrivLevel(int privLevel)
        {
            internalSetPasswordParam.m_privLevel = privLevel;
        }

        ///  <summary>Sets all member variables to their default values.</summary>
        public void clear()
        {
            internalSetPasswordParam.m_operation = Operation.Write;
            internalSetPasswordParam.m_privLevel = 0;
        }
    }
}
