namespace com.renvonix.executive
{
    /// <summary>
    /// Light-weight exception class.
    /// </summary>
    public class DiscoException : java.lang.Exception
    {
        /// <summary>
        /// Carries only a message; lookup failures are returned through failuresOut rather than
        /// thrown.
        /// </summary>
        public DiscoException(string message)
            : base(message)
        {
        }
    }
}
