/*
 * Carries an authentication challenge and user context between peers; the stream constructor must
 * read fields in the order toStream writes them: base fields, object-stream setup, challenge
 * length, challenge bytes, then the serialized user context.
 */
using System;
using com.renvonix.security;
using java.io;
using com.renvonix.net;
using com.renvonix.admin;
using com.renvonix.net.core;

namespace com.renvonix.client
{
	public class PeerAuthenticationRequest : RequestMessage, ISecurityMessage
	{
		public readonly SByte[] challengeData;
		
		public readonly UserContext userContext;
		
		private const long serialVersionUID = 92L;
		
		public PeerAuthenticationRequest(PeerEndPoint source, PeerEndPoint destination, SByte[] challengeData, UserContext userContext) : base(source, destination)
		{
			this.challengeData = challengeData;
			this.userContext = userContext;
		}
		
		public PeerAuthenticationRequest(NetDataInputStream @in) : base(@in)
		{
			try
			{
				// Created before the length is read, matching toStream, which builds its object
				// stream before writing the length.
				ObjectInputStream ois = new NetObjectInputStream(@in);
				// A 16-byte challenge arrives as length 16 followed by 16 bytes.
				int len = @in.readInt();
				this.challengeData = new SByte[len];
				@in.readFully(this.challengeData);
                
				this.userContext = (UserContext) ois.readObject();
			}
			catch (Exception err)
			{
				// Any failure reaches callers as a NetException.
				java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(err);
				throw new NetException(throwable);
			}
		}
		
		public override void  toStream(NetDataOutputStream @out)
		{
			base.toStream(@out);
			try
			{
				ObjectOutputStream oos = new ObjectOutputStream(@out);
				@out.writeInt(this.challengeData.Length);
				@out.write(this.challengeData);
				oos.writeObject(this.userContext);
			}
			catch (Exception err)
			{
				java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(err);
				throw new NetException(throwable);
			}
		}
	}
}
