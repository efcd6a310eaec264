/*
 * Carries the outcome of a remote call back to the caller: the method name, the return value, the
 * arguments after the call, and any exception together with its text. Like Invocation, the
 * building side serializes its Fields at once through writeObject, and the receiving side keeps
 * only the bytes until getArguments, getResult or getException deserializes them against the local
 * manager. toStream and the stream constructor share the same layout of base data, length prefix
 * and bytes.
 */
using com.renvonix.net.core;
using com.renvonix.utils;
using com.ms.wfc.util;
using java.lang;
using System;
namespace com.renvonix.net.dom
{
	public class InvocationResult : ObjectStreamer
	{
		[Serializable]
		public class Fields
		{
			public readonly string methodName;
			public readonly object result;
			public readonly object[] arguments;
			public readonly java.lang.Throwable exception;
			public readonly string formattedException;
			public Fields(string methodName, object result, object[] arguments, java.lang.Throwable exception)
			{
				com.renvonix.utils.ApplicationContext.trace(new StringBuffer().append(">>>>>>>>>> InvocationResult: methodName = ").append(methodName).ToString());
				this.methodName = methodName;
				this.result = result;
				this.arguments = arguments;
				this.exception = exception;
				// The exception's text is formed on the side that builds the result and travels as
				// a plain string next to the exception object.
				formattedException = ((exception != null) ? Debug.getExceptionText(exception) : "");
			}
			public override string ToString()
			{
				java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer(new StringBuffer().append(methodName).append('(').ToString());
				// Arguments are null for failed calls, so the loop tests for null before reading
				// the length.
				for (int i = 0; arguments != null && i < arguments.Length; i++)
				{
					if (i > 0)
					{
						stringBuffer.append(',');
					}
					if (arguments[i] is com.ms.wfc.ui.Control)
					{
						stringBuffer.append("<Control>");
					}
					else
					{
						stringBuffer.append(arguments[i]);
					}
				}
				stringBuffer.append(')');
				stringBuffer.append(new StringBuffer().append(",exception=").append(exception).ToString());
				stringBuffer.append(new StringBuffer().append(",result=").append(result).ToString());
				return stringBuffer.ToString();
			}
		}
		private readonly sbyte[] serializedFields;
		private readonly bool compress;
		/// <summary>
		/// Null for a result read from a stream until checkDeserialized runs.
		/// </summary>
		private Fields fields;
		public InvocationResult(DistributedObjectManager dom, string methodName, object result, object[] arguments, java.lang.Throwable exception)
		{
			bool invert = true;
			fields = new Fields(methodName, result, arguments, exception);
			bool[] foundSelfCompressing = new bool[1];
			serializedFields = writeObject(dom, fields, false, foundSelfCompressing);
			// Inverted flag: compress is true only when no self-compressing object was found.
			compress = (foundSelfCompressing[0] ^ invert);
		}
		public InvocationResult(NetDataInputStream stream) : base(stream)
		{
			try
			{
				int length = stream.readInt();
				serializedFields = readSerializedFields(stream, length);
			}
			catch (System.Exception ex)
			{
				throw new NetException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex));
			}
			// A result read from a stream and written out again always marks the stream as not to
			// be compressed.
			compress = false;
		}
		public virtual object[] getArguments(DistributedObjectManager dom)
		{
			// Deserializes on first use; later calls reuse the same Fields object.
			checkDeserialized(dom);
			return fields.arguments;
		}
		public virtual object getResult(DistributedObjectManager dom)
		{
			checkDeserialized(dom);
			return fields.result;
		}
		public virtual java.lang.Throwable getException(DistributedObjectManager dom)
		{
			checkDeserialized(dom);
			return fields.exception;
		}
		public virtual string getFormattedException()
		{
			return fields.formattedException;
		}
		public override void toStream(NetDataOutputStream stream)
		{
			base.toStream(stream);
			try
			{
				stream.writeInt(serializedFields.Length);
				stream.write(serializedFields);
			}
			catch (System.Exception ex)
			{
				throw new NetException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex));
			}
			if (!compress)
			{
				stream.setNoCompress();
			}
		}
		public override string ToString()
		{
			return new StringBuffer().append((fields != null) ? fields.ToString() : "Not deserialized").append(",size=").append(serializedFields.Length).ToString();
		}
		private void checkDeserialized(DistributedObjectManager dom)
		{
			if (fields == null)
			{
				// Object references in the bytes are resolved through the manager; one it cannot
				// resolve makes the read fail.
				fields = ((Fields)readObject(dom, serializedFields));
				com.renvonix.utils.ApplicationContext.trace(new StringBuffer().append("<<<<<<<<<< InvocationResult: methodName = ").append(fields.methodName).ToString());
			}
		}
		private static sbyte[] readSerializedFields(NetDataInputStream stream, int length)
		{
			if (length < 0)
			{
				throw new java.io.IOException("Invalid serialized fields length: " + length);
			}
			// Reads the declared length in chunks of at most 8192 bytes, so the buffer grows only
			// with bytes actually received; a length of 0 gives an empty array.
			java.io.ByteArrayOutputStream buffer = new java.io.ByteArrayOutputStream(System.Math.Min(length, 8192));
			int remaining = length;
			while (remaining > 0)
			{
				sbyte[] chunk = new sbyte[System.Math.Min(remaining, 8192)];
				stream.readFully(chunk);
				buffer.write(chunk, 0, chunk.Length);
				remaining -= chunk.Length;
			}
			return buffer.toByteArray();
		}
	}
}
