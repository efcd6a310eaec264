/*
 * Carries a response telling the requester that authentication is needed, together with the
 * failure details, and turns it into bytes for the network. toStream writes the base response
 * fields first and then the failure as one Java-serialized object. The stream constructor reads
 * them back in that same order.
 */
using com.renvonix.net;
using com.renvonix.net.core;
using java.io;
using System;
using com.ms.vjsharp.lang;
namespace com.renvonix.security
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/security/ISecurityMessage;")]
	public class AuthenticationRequired : ResponseMessage, ISecurityMessage
	{
		public readonly AuthenticationFailure authenticationFailure;
		public AuthenticationRequired(RequestMessage request, AuthenticationFailure authenticationFailure) : base(request)
		{
			this.authenticationFailure = authenticationFailure;
		}
		/// <exception cref="com.renvonix.net.NetException"></exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/net/NetException;")]
		public AuthenticationRequired(NetDataInputStream @in) : base(@in)
		{
			// A read error or a wrong object type in the stream is wrapped and rethrown as
			// NetException, so callers only handle that one exception type.
			try
			{
				ObjectInputStream s = new NetObjectInputStream(@in);
				authenticationFailure = ((AuthenticationFailure)s.readObject());
			}
			catch (System.Exception x1)
			{
				java.lang.Throwable u, v;
				u = (v = ThrowableWrapper.wrapThrowable(x1));
				throw new NetException(u);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/net/NetException;")]
		public override void toStream(NetDataOutputStream @out)
		{
			// The base fields must come before the failure object, because the stream
			// constructor's base(@in) call reads them first.
			base.toStream(@out);
			try
			{
				ObjectOutputStream s = new ObjectOutputStream(@out);
				s.writeObject(authenticationFailure);
			}
			catch (System.Exception x1)
			{
				java.lang.Throwable u, v;
				u = (v = ThrowableWrapper.wrapThrowable(x1));
				throw new NetException(u);
			}
		}
	}

}
