/*
 * Records a termination as an int reason plus an optional NetException, like TerminatedEvent but
 * without a NetEvent base, so ToString builds its prefix with ObjectImpl.jloToString.
 */
#region Using directives
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
#endregion

namespace com.renvonix.net
{
    [JavaInterfaces("1;com/renvonix/net/TerminationReason;")]
    public class TerminatingEvent : TerminationReason
    {
        /// <summary>
        /// An exception implies reason 1; the no-argument form uses reason 0 with no exception.
        /// </summary>
        public TerminatingEvent(NetException exception)
        {
            reason = 1;
            this.exception = exception;
        }

        public TerminatingEvent()
        {
            reason = 0;
            exception = null;
        }

        public TerminatingEvent(int reason, NetException exception)
        {
            this.reason = reason;
            this.exception = exception;
        }

        public override string ToString()
        {
            return new java.lang.StringBuffer().append(ObjectImpl.jloToString(this)).append(": exception=").append((object)this.exception).ToString();
        }

        #region Method references generator
        /// <summary>
        /// Shallow copy after calling ObjectImpl.clone, whose result is discarded; the copy shares
        /// the same exception object.
        /// </summary>
        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        #endregion

        public readonly NetException exception;
        /// <summary>
        /// Public and writable, so the reason can change after construction while exception cannot.
        /// </summary>
        public int reason;
    }
}
