/*
 * Forms the base of the wire format for network objects: every serialized object begins with its
 * class name, written by toStream here, and subclasses append their own fields after calling the
 * base toStream. deserialize peeks at that name, loads the class by reflection and calls its
 * constructor that takes a NetDataInputStream. That constructor's base reads the name again before
 * the subclass reads its fields. serializedLength is -1 until the object has been serialized or
 * deserialized.
 */
using System;

using com.renvonix.utils;
using com.ms.vjsharp.lang;

namespace com.renvonix.net.core
{

/**
 * NetStreamable.cs
 *
 * Root class for all releasable object state (thus not including behavior).
 */
[Serializable]
public abstract class NetStreamable
{
	private int serializedLength;

/**
 * NetStreamable constructor.
 */
protected NetStreamable()
{
	serializedLength = -1;
}

/**
 * NetStreamable constructor.
 *
 * This variant MUST be public due to it being used with Java reflection.
 */
public NetStreamable(NetDataInputStream stream)
{
	serializedLength = -1;
	try
	{
		// Consumes the class name that deserialize only peeked at, leaving the stream at the
		// subclass's first field.
		stream.readUTF();	// class name (1 to 65,535)
	}
	catch (Exception e)
	{
		java.lang.Throwable t = ThrowableWrapper.wrapThrowable(e);
		throw new NetException(t);
	}
}

/**
 * deserialize method.
 */
public static NetStreamable deserialize(NetDataInputStream stream)
{
	try
	{
		// we need the class name without advancing the stream,
		// so we'll set the mark at current position,
		// call readUTF and then reset the stream
		string className = null;
		int availableSize = stream.available();
		// The read limit is everything still available, which covers a class name of any length.
		stream.mark(availableSize);
		try
		{
			className = stream.readUTF();	// class name (1 to 65,535)
		}
		finally
		{
			stream.reset();
		}

		java.lang.Class javaClass = java.lang.Class.forName(className);
		// Rejects any class outside this hierarchy before any of its constructors runs.
		if (!java.lang.Class.FromType(typeof(NetStreamable)).isAssignableFrom(javaClass))
		{
			throw new NetException("NetStreamable.deserialize: " + className + " is not a NetStreamable", false);
		}
		java.lang.reflect.Constructor cnstrctr = javaClass.getDeclaredConstructor(new java.lang.Class[] {java.lang.Class.FromType(typeof(NetDataInputStream))});
		NetStreamable netStreamable = (NetStreamable)cnstrctr.newInstance(new object[] {stream});
		// Records every byte that was available when reading began, not only the bytes this object
		// consumed.
		netStreamable.serializedLength = availableSize;
		return netStreamable;
	}
	catch (Exception e)
	{
		java.lang.Throwable t = ThrowableWrapper.wrapThrowable(e);
		ApplicationContext.logException(t);
		throw new NetException(t);
	}
}

/**
 * getSerializedLength method.
 */
public virtual int getSerializedLength()
{
	return serializedLength;
}

/**
 * serialize method.
 */
public virtual void serialize(NetContext context, NetDataOutputStream stream)
{
	toStream(stream);
	// Asking for the size fixes the stream's final form, so the length counts the flag byte and
	// any compression, and nothing more can be written to this message afterwards.
	serializedLength = stream.getSize(context);
}

/**
 * toStream method.
 */
public virtual void toStream(NetDataOutputStream stream)
{
	try
	{
		stream.writeUTF(ObjectImpl.getClass(this).getName());	// class name (1 to 65,535)
	}
	catch (Exception e)
	{
		java.lang.Throwable t = ThrowableWrapper.wrapThrowable(e);
		throw new NetException(t);
	}
}
}

}
