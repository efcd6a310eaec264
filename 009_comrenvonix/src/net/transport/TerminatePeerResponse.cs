/*
 * Answers a TerminatePeerRequest with one boolean result, built from the request it replies to.
 * The result is written after the base response fields and read back from the same place, with I/O
 * failures rewrapped as NetException.
 */
using System;
using com.renvonix.net.core;
using com.renvonix.utils;

namespace com.renvonix.net.transport
{
	/// <summary> 
	/// Returns a response from a TerminatePeerRequest
	/// </summary>
	public sealed class TerminatePeerResponse : ResponseMessage, ITransportMessage
	{
		public readonly bool result;
		
		public TerminatePeerResponse(TerminatePeerRequest request, bool result):base(request)
		{
			this.result = result;
		}
		public TerminatePeerResponse(NetDataInputStream stream):base(stream)
		{
			try
			{
				result = stream.readBoolean();
			}
			catch (System.Exception e)
			{
				throw new NetException(e);
			}
		}

		public override void toStream(NetDataOutputStream stream)
		{
			base.toStream(stream);
			try
			{
				stream.writeBoolean(result);
			}
			catch (System.Exception e)
			{
				throw new NetException(e);
			}
		}
	}
}
