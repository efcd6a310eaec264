/*
 * Pairs a session ID with a TokenValue to name one replicated object across sessions. Two tokens
 * are equal only when both parts match, while the hash uses the token value alone, so equal tokens
 * always hash alike and tokens differing only in session share a hash.
 */
namespace com.renvonix.net.collaboration {
	using System;
	
	/// <summary><p> Used to uniquely identify a replicated object based on the ID of
	/// the session and a token value. The token value is a combination of the serial
	/// number of the object and its origin, allocated on the virtual machine
	/// that created the object.
	/// </p></summary>
	[Serializable]
	public class ReplicationToken {
		/// <summary><p> Session ID. </p></summary>
		public readonly int sessionID;
		
		/// <summary><p> Object token value. </p></summary>
		public readonly TokenValue tokenValue;
		
		/// <summary><p> Creates a new ReplicationToken with specified session ID
		/// and token. </p></summary>
		/// <param name="sessionID">session ID</param>
		/// <param name="tokenValue">token</param>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public ReplicationToken(int sessionID, TokenValue tokenValue) {
			this.tokenValue = tokenValue;
			this.sessionID = sessionID;
		}
		
		public override bool Equals(object that) {
			ReplicationToken rt;
			bool RET;
			if (!(that is ReplicationToken)) {
				RET = false;
			}
			else {
				rt = (ReplicationToken)that;
				int d;
				// A different session ID or a token value that is not Equals leaves d at 0, so the
				// result is false.
				if (rt.sessionID != sessionID || !rt.tokenValue.Equals(tokenValue)) {
					d = 0;
				}
				else {
					d = 1;
				}
				RET = d != 0;
			}
			return RET;
		}
		
		public override int GetHashCode() {
			return tokenValue.GetHashCode();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone() {
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		public override string ToString() {
			// The session ID, a dash and the token value's text, e.g. session 4 prints "4-"
			// followed by the token value.
			return (new java.lang.StringBuffer().append(sessionID).append("-").append(tokenValue).ToString());
		}
	}
}
