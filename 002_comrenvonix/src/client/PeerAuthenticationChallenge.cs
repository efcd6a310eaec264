/*
 * Network reply to a request that needs peer authentication; it pairs the original request with an
 * authentication failure and carries opaque challenge bytes. On the wire it is the base message,
 * then an int length, then that many bytes, and the stream constructor reads exactly what toStream
 * writes.
 */
using System;
using com.renvonix.security;
using com.renvonix.net;
using com.renvonix.net.core;

namespace com.renvonix.client
{
	public class PeerAuthenticationChallenge : AuthenticationRequired, ISecurityMessage
	{
		public readonly SByte[] challengeData;
		
		private const long serialVersionUID = 92L;
		
		public PeerAuthenticationChallenge(RequestMessage request, SByte[] challengeData) : base(request, new AuthenticationFailure(10))
		{
			this.challengeData = challengeData;
		}
		
		public PeerAuthenticationChallenge(NetDataInputStream @in) : base(@in)
		{
			try
			{
				int len = @in.readInt();
				this.challengeData = new SByte[len];
				@in.readFully(this.challengeData);
			}
			catch (Exception err)
			{
				java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(err);
				// Any read error is rethrown as NetException, including a negative length that
				// fails the array allocation.
				throw new NetException(throwable);
			}
		}
		
		public override void  toStream(NetDataOutputStream @out)
		{
			base.toStream(@out);
			try
			{
				@out.writeInt(this.challengeData.Length);
				@out.write(this.challengeData);
			}
			catch (Exception err)
			{
				java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(err);
				throw new NetException(throwable);
			}
		}
	}
}
