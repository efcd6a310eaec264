/*
 * Refers to a message by its id and can also hold the loaded Message and its Mailbox. Only the id
 * is written by writeExternal and read by readExternal; the other two fields are NonSerialized, so
 * after reading they are null until set. getHashCode is a plain method, not an override of
 * GetHashCode.
 */
using System;
using com.fenvovio.jgl;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.renvonix.messaging
{
	[JavaInterfaces("1;java/io/Externalizable;")] 
	public class MessageReference : java.io.Externalizable
	{
		[JavaFlags(130), System.NonSerialized] 
		Mailbox mailbox;
		[JavaFlags(130), System.NonSerialized] 
		Message message;
		long messageId;
		
		/// <summary>
		/// Reads the id from message at once, so message must not be null.
		/// </summary>
		public MessageReference(Message message)
		{
			messageId = message.getMessageId();
			this.message = message;
		}

		public MessageReference()
		{
		}

		public MessageReference(long messageId)
		{
			this.messageId = messageId;
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")] 
		public virtual void readExternal(java.io.ObjectInput @in)
		{
			messageId = @in.readLong();
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")] 
		public virtual void writeExternal(java.io.ObjectOutput @out)
		{
			@out.writeLong(messageId);
		}
		
		public virtual Message getMessage()
		{
			return message;
		}
		
		public virtual Mailbox getMailbox()
		{
			return mailbox;
		}
		
		public virtual void setMessage(Message message)
		{
			this.message = message;
		}
		
		public virtual long getMessageId()
		{
			return messageId;
		}
		
		public virtual int getHashCode()
		{
			// Casting keeps only the low 32 bits, so ids 1 and 4294967297 both give 1.
			return (int)messageId;
		}
		
		[JavaFlags(4)] 
		public virtual void setMailbox(Mailbox mailbox)
		{
			this.mailbox = mailbox;
		}
		
		[JavaFlags(4227077)] 
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")] 
		public new virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)] 
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
