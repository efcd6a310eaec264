/*
 * Records one audit entry with its creation time, action, user, amount, success flag and message,
 * and converts it to and from a single '~'-separated line. ToString writes the six fields in
 * order, with "<null>" for a missing string or user and 0 or 1 for success. The string constructor
 * reads them back in the same order and rebuilds the user from its name@alias text.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.util;

namespace com.renvonix.admin
{
	[Serializable()]
	public class ClientAuditEvent
	{
        private const System.Int64 serialVersionUID = 4L;
		private const System.String DELIMITER = "~";
		private const System.String NULL_STRING = "<null>";
		
		public readonly Date dateTime;
		public readonly System.String action;
		public readonly BoundUser user;
		public readonly long amount;
		public readonly bool success;
		public readonly System.String message;

		public ClientAuditEvent(System.String action, BoundUser user, long amount, bool success, System.String message)
		{
			// The timestamp is taken at construction, not passed in.
			this.dateTime = new Date();
			this.action = action;
			this.user = user;
			this.amount = amount;
			this.success = success;
			this.message = message;
		}

		[JavaThrownExceptions("1;java/lang/Exception;")]
		public ClientAuditEvent(System.String persistedForm)
		{
			// Fields must not contain '~', because the tokenizer splits on each one and skips
			// empty tokens; too few fields make nextToken throw.
			StringTokenizer tokenizer = new StringTokenizer(persistedForm, DELIMITER);
			// The first field is milliseconds since the epoch, as ToString writes it from
			// Date.getTime.
			long dateInMilliseconds = java.lang.Long.parseLong(tokenizer.nextToken());
			this.dateTime = new Date(dateInMilliseconds);
			System.String token = tokenizer.nextToken();
			this.action = (!StringImpl.equals(token, NULL_STRING))?token:null;
			token = tokenizer.nextToken();
			// The user text goes through BoundUser's full-name constructor, so a name without '@'
			// takes the local server alias.
			this.user = (!StringImpl.equals(token, NULL_STRING))?new BoundUser(token):null;
			this.amount = java.lang.Long.parseLong(tokenizer.nextToken());
			// Any nonzero number reads as success, while ToString writes only 0 or 1.
			this.success = java.lang.Long.parseLong(tokenizer.nextToken()) != 0;
			token = tokenizer.nextToken();
			this.message = (!StringImpl.equals(token, NULL_STRING))?token:null;
		}

		public override System.String ToString()
		{
			System.Text.StringBuilder buffer = new System.Text.StringBuilder();
			buffer.Append(dateTime.getTime());
			buffer.Append(DELIMITER);
            buffer.Append(this.action != null ? this.action : NULL_STRING);
			buffer.Append(DELIMITER);
            buffer.Append(this.user != null ? this.user.ToString() : NULL_STRING);
			buffer.Append(DELIMITER);
			buffer.Append(amount);
			buffer.Append(DELIMITER);
            buffer.Append(this.success == false ? '0' : '1');
			buffer.Append(DELIMITER);
            buffer.Append(this.message != null ? this.message : NULL_STRING);
			return buffer.ToString();
		}

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
#pragma warning disable 108
		public virtual System.Object MemberwiseClone()
#pragma warning restore 108
		{
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
	}
}
