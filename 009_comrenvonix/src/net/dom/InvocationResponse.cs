using com.renvonix.net.core;

namespace com.renvonix.net.dom
{
	/// <summary>
	/// Carries the InvocationResult of an InvocationRequest back to the caller.
	/// </summary>
	public sealed class InvocationResponse : ResponseMessage
	{
		public readonly InvocationResult result;

		public InvocationResponse(RequestMessage request, InvocationResult result) : base(request)
		{
			this.result = result;
		}

		public InvocationResponse(NetDataInputStream stream) : base(stream)
		{
			result = new InvocationResult(stream);
		}

		public override void toStream(NetDataOutputStream stream)
		{
			base.toStream(stream);
			result.toStream(stream);
		}
	}
}
