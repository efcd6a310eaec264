/*
 * Carries a password sign-in request from a source peer to a destination peer, holding a
 * credential, a passport and options, and turns it into bytes for the network. toStream writes the
 * base request fields and then the three objects in a fixed order, which the stream constructor
 * reads back one for one. toStream wraps its failures in NetException, but the reading constructor
 * lets IOException and ClassNotFoundException reach its caller.
 */
using com.renvonix.net;
using com.renvonix.net.core;
using com.renvonix.utils;
using java.io;
using System;
using com.ms.vjsharp.lang;
namespace com.renvonix.security
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/security/ISecurityMessage;")]
	public class PasswordAuthentication : RequestMessage, ISecurityMessage
	{
		public readonly RenvonixSignInCredential credential;
		public readonly Passport passport;
		public readonly AuthenticationOptions options;
		public PasswordAuthentication(PeerEndPoint source, PeerEndPoint destination, RenvonixSignInCredential credential, Passport passport, AuthenticationOptions options) : base(source, destination)
		{
			this.credential = credential;
			this.passport = passport;
			this.options = options;
		}
		/// <exception cref="com.renvonix.net.NetException"></exception>
		/// <exception cref="java.io.IOException"></exception>
		/// <exception cref="java.lang.ClassNotFoundException"></exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("3;com/renvonix/net/NetException;java/io/IOException;java/lang/ClassNotFoundException;")]
		public PasswordAuthentication(NetDataInputStream @in) : base(@in)
		{
			// A wrong object type at any of these three positions makes its cast fail at once.
			// Fields that were already read stay set, but the constructor throws.
			ObjectInputStream s = new NetObjectInputStream(@in);
			credential = ((RenvonixSignInCredential)s.readObject());
			passport = ((Passport)s.readObject());
			options = ((AuthenticationOptions)s.readObject());
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/net/NetException;")]
		public override void toStream(NetDataOutputStream @out)
		{
			// The base request header goes before the payload, because the stream constructor's
			// base(@in) call reads it first.
			base.toStream(@out);
			try
			{
				ObjectOutputStream s = new ObjectOutputStream(@out);
				s.writeObject(credential);
				s.writeObject(passport);
				s.writeObject(options);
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
