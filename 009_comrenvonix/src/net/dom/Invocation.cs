/*
 * Carries one remote method call between processes and runs it on the receiving side. The sending
 * side builds it from a target reference, a method name, argument classes and arguments, and at
 * once serializes the call's Fields to bytes through ObjectStreamer.writeObject, so remote objects
 * among the arguments travel as references. toStream writes the reference, a length prefix and
 * those bytes, and the stream constructor reads them back in that order but leaves the fields
 * serialized. invoke deserializes them against the local manager, checks that a remote interface
 * declares the method, calls it by reflection and wraps the outcome, success or failure, in an
 * InvocationResult.
 */
using com.renvonix.net.core;
using java.lang;
using java.lang.reflect;
using System;
namespace com.renvonix.net.dom
{
	public sealed partial class Invocation : ObjectStreamer
	{
		[Serializable]
		public class Fields
		{
			public readonly string methodName;
			public readonly string[] argumentClassNames;
			public readonly object[] arguments;
			public Fields(string methodName, string[] argumentClassNames, object[] arguments)
			{
				com.renvonix.utils.ApplicationContext.trace(new StringBuffer().append(">>>>>>>>>> Invocation: methodName = ").append(methodName).ToString());
				this.methodName = methodName;
				this.argumentClassNames = argumentClassNames;
				this.arguments = arguments;
			}
			public override string ToString()
			{
				java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer(new StringBuffer().append(methodName).append('(').ToString());
				for (int i = 0; i < arguments.Length; i++)
				{
					if (i > 0)
					{
						stringBuffer.append(',');
					}
					// Arguments that are UI controls print as a placeholder instead of through
					// their own string form.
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
				return stringBuffer.ToString();
			}
		}
		public readonly ObjectReference objectReference;
		private readonly sbyte[] serializedFields;
		/// <summary>
		/// True only when no self-compressing object was found while serializing; only a false
		/// value makes toStream mark the stream as not to be compressed.
		/// </summary>
		private readonly bool compress;
		/// <summary>
		/// Null for an invocation read from a stream until checkDeserialized runs; the constructor
		/// that builds a call sets it at once.
		/// </summary>
		private Fields fields;
		public Invocation(DistributedObjectManager dom, ObjectReference objectReference, string methodName, Class[] argumentClasses, object[] arguments)
		{
			this.objectReference = objectReference;
			bool invert = true;
			string[] argumentClassNames = new string[argumentClasses.Length];
			for (int i = 0; i < argumentClasses.Length; i++)
			{
				argumentClassNames[i] = argumentClasses[i].getName();
			}
			fields = new Fields(methodName, argumentClassNames, arguments);
			bool[] foundSelfCompressing = new bool[1];
			// isMoving is false, so every remote object in the graph, the arguments included, is
			// written as a reference rather than by value.
			serializedFields = writeObject(dom, fields, false, foundSelfCompressing);
			// XOR with true inverts the flag: a self-compressing object found gives compress
			// false, none found gives true.
			compress = (foundSelfCompressing[0] ^ invert);
		}
		public Invocation(NetDataInputStream stream) : base(stream)
		{
			objectReference = new ObjectReference(stream);
			try
			{
				// The length prefix written by toStream tells how many serialized bytes follow;
				// any read failure here is rethrown as NetException.
				int length = stream.readInt();
				serializedFields = readSerializedFields(stream, length);
			}
			catch (System.Exception ex)
			{
				throw new NetException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex));
			}
			// If an invocation read from a stream is written out again, toStream always marks that
			// stream as not to be compressed.
			compress = false;
		}
		public override void toStream(NetDataOutputStream stream)
		{
			// Write order (base data, object reference, length, bytes) must match the read order
			// of the stream constructor.
			base.toStream(stream);
			objectReference.toStream(stream);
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
		/// <summary>
		/// An invocation read from a stream keeps its fields serialized until it is run; they are
		/// read back here, once, resolving object references through the manager.
		/// </summary>
		private void checkDeserialized(DistributedObjectManager dom)
		{
			if (fields == null)
			{
				fields = (Fields)readObject(dom, serializedFields);
			}
		}
		public string getMethodName()
		{
			// Before deserialization the name is not known here, so a placeholder is returned
			// rather than reading the bytes.
			return (fields != null) ? fields.methodName : "?????";
		}
		public string getClassName()
		{
			return objectReference.getClassName();
		}
		public InvocationResult invoke(DistributedObjectManager dom, IRemote @object)
		{
			// Stays this placeholder if deserialization or class lookup fails before the method
			// name is taken, so the error result still carries a name.
			string name = "[unknown]";
			try
			{
				checkDeserialized(dom);
				Class[] argumentClasses = new Class[fields.argumentClassNames.Length];
				for (int i = 0; i < fields.argumentClassNames.Length; i++)
				{
					string argumentClassName = fields.argumentClassNames[i];
					argumentClasses[i] = Class.forName(argumentClassName);
				}
				Class @class = com.ms.vjsharp.lang.ObjectImpl.getClass(@object);
				name = fields.methodName;
				// getMethod finds public methods only, matched on the exact argument classes the
				// caller sent.
				java.lang.reflect.Method method = @class.getMethod(name, argumentClasses);
				// A method that no remote interface declares is refused with an IllegalAccessError
				// placed in the result, not thrown.
				if (!isMethodExported(@class, method))
				{
					return new InvocationResult(dom, name, null, null, new IllegalAccessError(new StringBuffer().append(@class.getName()).append(".").append(method.getName()).append(" is not accessible for a remote invocation.").ToString()));
				}
				object returnValue = method.invoke(@object, fields.arguments);
				// Only ArgumentHolder arguments go back with the result; for example arguments (a
				// string, a holder) return as (null, the holder).
				for (int i = 0; i < fields.arguments.Length; i++)
				{
					if (!(fields.arguments[i] is ArgumentHolder))
					{
						fields.arguments[i] = null;
					}
				}
				return new InvocationResult(dom, name, returnValue, fields.arguments, null);
			}
			catch (InvocationTargetException ex)
			{
				return new InvocationResult(dom, name, null, null, ex.getTargetException());
			}
			catch (System.Exception ex)
			{
				return new InvocationResult(dom, name, null, null, com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex));
			}
		}
		/// <summary>
		/// A method is open to other processes when one of the remote interfaces (those extending
		/// IRemote) of the target's class declares it.
		/// </summary>
		private bool isMethodExported(Class targetClass, java.lang.reflect.Method method)
		{
			// getInterfaces lists only the interfaces this class itself names, not those its
			// superclasses implement.
			Class[] interfaces = targetClass.getInterfaces();
			for (int i = 0; i < interfaces.Length; i++)
			{
				// Any interface assignable to IRemote counts, IRemote included; a miss on one
				// interface just moves on to the next.
				if (Class.FromType(typeof(IRemote)).isAssignableFrom(interfaces[i]))
				{
					try
					{
						interfaces[i].getMethod(method.getName(), method.getParameterTypes());
						return true;
					}
					catch (NoSuchMethodException)
					{
					}
				}
			}
			return false;
		}
		private static sbyte[] readSerializedFields(NetDataInputStream stream, int length)
		{
			if (length < 0)
			{
				throw new java.io.IOException("Invalid serialized fields length: " + length);
			}
			// The buffer grows with the bytes actually read, in chunks of at most 8192: a length
			// of 20000 reads 8192, 8192 and 3616 bytes, and a length of 0 yields an empty array.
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
