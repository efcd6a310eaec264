/*
 * Collects written data in an in-memory buffer and builds the final form once, on the first
 * request for its size, bytes or contents. The final form is either gzip-compressed data followed
 * by a 1 byte, or the raw data followed by a 0 byte. The result is cached until reset, so all
 * writes must come before getSize, getByteArray or writeTo.
 */
using System;

using com.renvonix.utils;
using com.ms.vjsharp.lang;

namespace com.renvonix.net.core
{

/**
 * NetDataOutputStream.cs
 *
 * Output stream to write NetObjects.
 */
public class NetDataOutputStream : java.io.DataOutputStream
{
	public const int COMPRESS_FALSE = 0;
	public const int COMPRESS_TRUE = 1;

	private readonly ManagedByteArrayOutputStream byteStream;
	private ManagedByteArrayOutputStream resultStream;
	/// <summary>
	/// Starts true and reset restores it; setNoCompress clears it for the current message only.
	/// </summary>
	private bool compress;

//--- PRIVATE ---

/**
 * NetDataOutputStream constructor.
 */
private NetDataOutputStream(ManagedByteArrayOutputStream byteStream)
	: base(byteStream)
{
	resultStream = null;
	compress = true;
	this.byteStream = byteStream;
}

//--- PUBLIC ---

/**
 * NetDataOutputStream constructor.
 */
public NetDataOutputStream()
	: this(new ManagedByteArrayOutputStream())
{
}

/**
 * getSize method.
 */
public virtual int getSize(NetContext context)
{
	// The size includes the trailing flag byte: 10 uncompressed data bytes give 11.
	return getByteArrayOutputStream(context).size();
}

/**
 * reset method.
 */
public virtual void reset()
{
	resultStream = null;
	compress = true;
	byteStream.reset();
}

/**
 * setNoCompress method.
 */
public virtual void setNoCompress()
{
	compress = false;
}

/**
 * getByteArray method.
 */
public virtual ManagedByteArray getByteArray(NetContext context)
{
	return getByteArrayOutputStream(context).getByteArray();
}

/**
 * writeTo method.
 */
public virtual void writeTo(java.io.OutputStream stream, NetContext context)
{
	try
	{
		getByteArrayOutputStream(context).writeTo(stream);
	}
	catch (Exception e)
	{
		java.lang.Throwable t = ThrowableWrapper.wrapThrowable(e);
		throw new NetException(t);
	}
}

/**
 * getByteArrayOutputStream method.
 */
private ManagedByteArrayOutputStream getByteArrayOutputStream(NetContext context)
{
	if (resultStream != null)
	{
		return resultStream;
	}
	// Compression is skipped when setNoCompress was called or when bit 512 of the context's
	// control flags is set.
	if (compress && (context.controlFlags & 512) == 0)
	{
		try
		{
			ManagedByteArrayOutputStream managedStream = new ManagedByteArrayOutputStream();
			java.util.zip.GZIPOutputStream gzipStream = new java.util.zip.GZIPOutputStream(managedStream);
			byteStream.writeTo(gzipStream);
			gzipStream.finish();
			// The flag is appended after the gzip data is finished, so it is always the last byte,
			// which is where NetDataInputStream looks for it.
			managedStream.write(NetDataOutputStream.COMPRESS_TRUE);
			resultStream = managedStream;
		}
		catch (Exception e)
		{
			java.lang.Throwable t = ThrowableWrapper.wrapThrowable(e);
			ApplicationContext.debug("NetDataOutputStream.toByteArray: " + t);
		}
	}
	// Also reached when compression threw: the error is only logged, and the data goes out
	// uncompressed with the 0 flag.
	if (resultStream == null)
	{
		byteStream.write(NetDataOutputStream.COMPRESS_FALSE);
		resultStream = byteStream;
	}
	return resultStream;
}
}

}
