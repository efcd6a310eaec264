/*
 * Response to a ConnectTypeRequest that carries one suggested connect-type byte after the base
 * response fields. Read and write failures on that byte are rethrown as NetException.
 */
using System;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.renvonix.net;
using com.renvonix.net.core;
using java.lang;

namespace com.renvonix.net.transport
{
	
	[JavaInterfaces("1;com/renvonix/net/transport/ITransportMessage;")]
	public sealed class ConnectTypeResponse : ResponseMessage, ITransportMessage
	{
		[JavaFlags(16)]
		public readonly sbyte suggestedConnectType;

		/// <summary>
		/// Takes the request so the base ResponseMessage can be built from it.
		/// </summary>
		public ConnectTypeResponse(ConnectTypeRequest request, sbyte suggestedConnectType) : base(request)
		{
			this.suggestedConnectType = suggestedConnectType;
		}

		public ConnectTypeResponse(NetDataInputStream stream) : base(stream)
		{
			try
			{
				this.suggestedConnectType = stream.readByte();
			}
			catch (System.Exception exception)
			{
				Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				throw new NetException(throwable);
			}
		}

		public override void toStream(NetDataOutputStream stream)
		{
			base.toStream(stream);
			try
			{
				// Written after base.toStream, matching the read order of the stream constructor.
				stream.writeByte(this.suggestedConnectType);
			}
			catch (System.Exception exception)
			{
				Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				throw new NetException(throwable);
			}
		}
	}
}
