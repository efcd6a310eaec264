/*
 * Carries a successful authentication response that holds a user context and a crypto key, and
 * turns it into bytes for the network. toStream writes the base response fields, then the user
 * context, then the crypto key. The stream constructor reads them back in that same order, so the
 * two must change together. Any read or write error is wrapped in NetException.
 */
using com.renvonix.admin;
using com.renvonix.crypt;
using com.renvonix.executive.locale;
using com.renvonix.net;
using com.renvonix.net.core;
using java.io;
using System;
using com.ms.vjsharp.lang;
namespace com.renvonix.security
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/security/ISecurityMessage;")]
	public class AuthenticationSuccessful : ResponseMessage, ISecurityMessage
	{
		private const long serialVersionUID = 92L;
		public readonly UserContext userContext;
		public readonly CryptoKey cryptoKey;
		public AuthenticationSuccessful(RequestMessage request, UserContext userContext, CryptoKey cryptoKey) : base(request)
		{
			this.userContext = userContext;
			this.cryptoKey = cryptoKey;
		}
		/// <summary>
		/// Both payload fields stay null here; writeObject records a null and readObject later
		/// returns null for it, so the reading side gets null fields as well.
		/// </summary>
		public AuthenticationSuccessful(RequestMessage request) : this(request, null, null)
		{
		}
		/// <exception cref="com.renvonix.net.NetException"></exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/net/NetException;")]
		public AuthenticationSuccessful(NetDataInputStream @in) : base(@in)
		{
			try
			{
				ObjectInputStream s = new NetObjectInputStream(@in);
				userContext = ((UserContext)s.readObject());
				// A stream whose second object is not a CryptoKey fails this cast, and the error
				// ends up wrapped in NetException.
				cryptoKey = ((CryptoKey)s.readObject());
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
			base.toStream(@out);
			try
			{
				ObjectOutputStream s = new ObjectOutputStream(@out);
				// The user context is written first because the stream constructor reads it first.
				s.writeObject(userContext);
				s.writeObject(cryptoKey);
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
