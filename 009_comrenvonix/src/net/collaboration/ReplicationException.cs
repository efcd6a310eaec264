/*
 * Exception for replication failures, built either from a message or resource ID, chosen by
 * isResourceID, or by wrapping another throwable; both constructors hand their arguments straight
 * to LException.
 */
namespace com.renvonix.net.collaboration {
	public class ReplicationException 
		: com.renvonix.executive.locale.LException {
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public ReplicationException(string messageOrResourceID, bool isResourceID) : base(messageOrResourceID, isResourceID) {
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public ReplicationException(java.lang.Throwable innerException) : base(innerException) {
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override object MemberwiseClone() {
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
