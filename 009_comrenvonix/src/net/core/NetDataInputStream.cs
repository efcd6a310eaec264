/*
 * Reads the byte layout that NetDataOutputStream produces, where the last byte of the buffer flags
 * whether the data before it was gzip-compressed. An uncompressed buffer is read in place, while a
 * compressed one is first inflated into a new buffer. Any failure surfaces as the standard network
 * exception.
 */
using System;

using com.renvonix.utils;
using com.ms.vjsharp.lang;

namespace com.renvonix.net.core
{

/**
 * NetDataInputStream.cs
 *
 * Input stream to read NetObjects.
 */
public class NetDataInputStream : java.io.DataInputStream
{

//--- PUBLIC ---

/**
 * NetDataInputStream constructor.
 */
public NetDataInputStream(ManagedByteArray managedByteArray)
	: base(getInputStream(managedByteArray))
{
}

private static ManagedByteArrayInputStream getInputStream(ManagedByteArray managedByteArray)
{
	try
	{
		sbyte[] byteArray = managedByteArray.getByteArray();
		// A zero trailer means uncompressed, so the stream reads the original buffer directly,
		// with the trailer byte still at its end.
		if (byteArray[managedByteArray.getLength() - 1] == 0)
		{
			return new ManagedByteArrayInputStream(managedByteArray);
		}

		ManagedByteArrayInputStream managedByteArrayInputStream = new ManagedByteArrayInputStream(managedByteArray);
		java.util.zip.GZIPInputStream gzipInputStream = new java.util.zip.GZIPInputStream(managedByteArrayInputStream);

		const int bufferSize = 1024;
		sbyte[] buffer = new sbyte[bufferSize];
		ManagedByteArrayOutputStream resultStream = new ManagedByteArrayOutputStream();
		for (;;)
		{
			// Inflates in 1024-byte chunks until the end of the data; the new buffer holds only
			// the decompressed bytes.
			int count = gzipInputStream.read(buffer);
			if (count == -1)
			{
				break;
			}
			resultStream.write(buffer, 0, count);
		}
		return new ManagedByteArrayInputStream(resultStream.getByteArray());
	}
	catch (Exception e)
	{
		java.lang.Throwable t = ThrowableWrapper.wrapThrowable(e);
		throw NetComponent.standardException(t);
	}
}
}

}
