using com.renvonix.net.core;

namespace com.renvonix.net.dom
{
	/// <summary>
	/// The object an ObjectRequest asked for, serialized by an ObjectStreamer.
	/// </summary>
	public sealed class ObjectResponse : ResponseMessage
	{
		public readonly sbyte[] serializedObject;

		public ObjectResponse(RequestMessage request, sbyte[] serializedObject) : base(request)
		{
			this.serializedObject = serializedObject;
		}

		public ObjectResponse(NetDataInputStream stream) : base(stream)
		{
			try
			{
				serializedObject = new sbyte[stream.readInt()];
				stream.readFully(serializedObject);
			}
			catch (System.Exception e)
			{
				throw new NetException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
		}

		public override void toStream(NetDataOutputStream stream)
		{
			base.toStream(stream);
			try
			{
				stream.writeInt(serializedObject.Length);
				stream.write(serializedObject);
			}
			catch (System.Exception e)
			{
				throw new NetException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
		}
	}
}
