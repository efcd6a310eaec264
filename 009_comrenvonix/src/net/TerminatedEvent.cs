/*
 * Net event recording a termination as an int reason plus an optional NetException.
 */
#region Using directives
using com.ms.vjsharp.cor;
#endregion

namespace com.renvonix.net
{
    [JavaInterfaces("1;com/renvonix/net/TerminationReason;")]
    public class TerminatedEvent : NetEvent, TerminationReason
    {
        /// <summary>
        /// Supplying an exception sets reason to 1; the no-argument form uses 0 and no exception.
        /// </summary>
        public TerminatedEvent(NetException exception)
            : this(1, exception)
        {
        }

        public TerminatedEvent()
            : this(0, null)
        {
        }

        public TerminatedEvent(int reason)
            : this(reason, null)
        {
        }

        public TerminatedEvent(int reason, NetException exception)
            : base()
        {
            this.reason = reason;
            this.exception = exception;
        }

        public override string ToString()
        {
            // Builds on the NetEvent text and appends the exception.
            return new java.lang.StringBuffer().append(base.ToString()).append(": exception=").append((object)this.exception).ToString();
        }

        public readonly NetException exception;

        /// <summary>
        /// Unlike exception, reason stays writable after construction.
        /// </summary>
        public int reason;
    }
}
