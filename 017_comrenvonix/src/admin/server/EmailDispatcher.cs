/*
 * Sends MIME email through one SMTP connection, stamping a fixed sender on each message. The
 * sender entity and connection are created from the server alias and host in the constructor. Each
 * public method brackets its work with Tracer push and pop. Sending either queues the email on the
 * connection or sends it at once, and credentials go straight to the connection.
 */
using System;
using com.renvonix.utils;
using com.renvonix.email;
using com.renvonix.email.mime;
using com.renvonix.email.smtp;
namespace com.renvonix.admin.server
{
	public sealed class EmailDispatcher
	{
		/// <summary>
		/// The sender is stamped onto each email before it reaches the connection.
		/// </summary>
		private readonly com.renvonix.email.Entity sendingEntity;
		private com.renvonix.email.smtp.SmtpConnection connection;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public EmailDispatcher(System.String serverAlias, System.String host) : base()
		{
			sendingEntity = new com.renvonix.email.Entity(null, serverAlias);
			connection = new com.renvonix.email.smtp.SmtpConnection(host);
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void  queueEmail(com.renvonix.email.mime.MimeEmail email)
		{
			// The token from push must be passed to pop. The finally block pops it even when the
			// send throws.
			System.Object __traceArguments = com.renvonix.utils.Tracer.push(this, "queueEmail", new System.Object[]{email});
			try
			{
				email.setSender(sendingEntity);
				connection.queueEmail(email);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(__traceArguments);
			}
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void  sendEmailImmediately(com.renvonix.email.mime.MimeEmail email)
		{
			// Unlike queueEmail, this method declares that it can throw. Any failure reaches the
			// caller after the trace frame is popped.
			System.Object __traceArguments = com.renvonix.utils.Tracer.push(this, "sendEmailImmediately", new System.Object[]{email});
			try
			{
				email.setSender(sendingEntity);
				connection.sendEmailImmediately(email);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(__traceArguments);
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void  setCredentials(System.String userName, System.String password)
		{
			// The password appears as asterisks among the traced arguments, while the real value
			// goes to the connection.
			System.Object __traceArguments = com.renvonix.utils.Tracer.push(this, "setCredentials", new System.Object[]{userName, "********"});
			try
			{
				connection.setCredentials(userName, password);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(__traceArguments);
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		new public System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
