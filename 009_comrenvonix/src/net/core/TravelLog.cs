/*
 * Records a timestamped trail of the process endpoints a message passes through, marking each
 * entry as a departure or an arrival, and travels with the message in serialized form. addEntry
 * appends by copying into an array one longer, so an array already handed out is never changed.
 * getInvokeTime measures from the first entry to the last. getTravelTime sums differences between
 * timestamps at mirrored positions in the trail.
 */
using System;

using com.renvonix.utils;
using com.ms.vjsharp.lang;

namespace com.renvonix.net.core
{

/**
 * TravelLog.cs
 *
 * Message tracking/logging for debugging and performance measuring.
 */
public sealed class TravelLog : NetStreamable
{
	public class Entry : NetStreamable
	{
		public readonly ProcessEndPoint processEndPoint;
		public readonly bool isDeparture;
		/// <summary>
		/// Milliseconds from the clock of the machine that created the entry.
		/// </summary>
		public readonly long localMachineTime;

		internal Entry(ProcessEndPoint processEndPoint, bool isDeparture)
		{
			this.processEndPoint = processEndPoint;
			this.isDeparture = isDeparture;
			localMachineTime = java.lang.System.currentTimeMillis();
		}

		/// <summary>
		/// After the class name, the layout is the process endpoint, the departure flag and then
		/// the time as a long; toStream writes the same order.
		/// </summary>
		public Entry(NetDataInputStream stream)
			: base(stream)
		{
			try
			{
				processEndPoint = new ProcessEndPoint(stream);
				isDeparture = stream.readBoolean();
				localMachineTime = stream.readLong();
			}
			catch (Exception e)
			{
				java.lang.Throwable t = ThrowableWrapper.wrapThrowable(e);
				throw NetComponent.standardException(t);
			}
		}

		public override void toStream(NetDataOutputStream stream)
		{
			base.toStream(stream);

			try
			{
				processEndPoint.toStream(stream);
				stream.writeBoolean(isDeparture);
				stream.writeLong(localMachineTime);
			}
			catch (Exception e)
			{
				java.lang.Throwable t = ThrowableWrapper.wrapThrowable(e);
				throw NetComponent.standardException(t);
			}
		}

		internal virtual void dump()
		{
			java.lang.System.@out.println("processEndPoint=" + processEndPoint + ",isDeparture=" + (isDeparture ? "true" : "false") + ",localMachineTime=" + localMachineTime);
		}
	}

	/// <summary>
	/// Empty logs share this zero-length array; addEntry always replaces the array instead of
	/// writing into it, so the shared instance stays empty.
	/// </summary>
	private static readonly Entry[] EMPTY_ENTRIES = new Entry[0];
	private Entry[] entries;

/**
 * TravelLog constructor.
 */
public TravelLog()
{
	entries = EMPTY_ENTRIES;
}

/**
 * TravelLog constructor.
 */
public TravelLog(NetDataInputStream stream)
	: base(stream)
{
	entries = EMPTY_ENTRIES;
	try
	{
		// The count written by toStream comes first, followed by that many entries.
		int size = stream.readInt();
		entries = new Entry[size];
		for (int scan = 0; scan < size; ++scan)
		{
			entries[scan] = new Entry(stream);
		}
	}
	catch (Exception e)
	{
		java.lang.Throwable t = ThrowableWrapper.wrapThrowable(e);
		throw NetComponent.standardException(t);
	}
}

//--- PUBLIC ---

/**
 * addEntry method.
 */
public void addEntry(ProcessEndPoint processEndPoint, bool isDeparture)
{
	Entry[] all = new Entry[entries.Length + 1];
	java.lang.System.arraycopy(entries, 0, all, 0, entries.Length);
	all[entries.Length] = new Entry(processEndPoint, isDeparture);
	entries = all;
}

/**
 * dump method.
 */
public void dump()
{
	java.lang.System.@out.println("TravelLog.dump: --------------------------------");
	for (int scan = 0; entries != null && scan < entries.Length; ++scan)
	{
		entries[scan].dump();
	}
}

/**
 * getInvokeTime method.
 */
public long getInvokeTime()
{
	// implicitly code assumes all messages travelling
	// along this path are receiveMessages for the
	// same request, hence all entries local machine
	// are based upon the same transaction and can
	// be compared to produce invoke time measurement
	return entries.Length == 0 ? -1 : Math.Max(entries[entries.Length - 1].localMachineTime - entries[0].localMachineTime, 1L);
}

/**
 * getTravelTime method.
 */
public long getTravelTime()
{
	// Needs whole groups of four entries, such as 4 or 8, then strict alternation that starts with
	// a departure at index 0; anything else gives -1.
	if (entries.Length == 0 || (entries.Length % 4) != 0)
	{
		return -1;
	}
	for (int scan = 0; scan < entries.Length; ++scan)
	{
		if (entries[scan].isDeparture != ((scan % 2) == 0))
		{
			return -1;
		}
	}
	long nanoTime2 = 0;
	int size = entries.Length / 4;
	// With 4 entries (departure at 100, arrival at 130, departure at 150, arrival at 200) the
	// result is (200 - 100) - (150 - 130) = 80. With 8 entries the index sets are 0,1,7,6 and then
	// 2,3,5,4, and their results are summed.
	for (int scan = 0; scan < size; ++scan)
	{
		int index1 = scan * 2;
		int index2 = index1 + 1;
		int index3 = entries.Length - index2;
		int index4 = index3 - 1;
		nanoTime2 += entries[index3].localMachineTime - entries[index1].localMachineTime
				  -  (entries[index4].localMachineTime - entries[index2].localMachineTime);
	}
	// As in getInvokeTime, a measured time is at least 1, which keeps it distinct from the -1
	// failure value.
	return Math.Max(nanoTime2, 1L);
}

/**
 * toStream method.
 */
public override void toStream(NetDataOutputStream stream)
{
	base.toStream(stream);

	try
	{
		stream.writeInt(entries.Length);
		for (int scan = 0; scan < entries.Length; ++scan)
		{
			entries[scan].toStream(stream);
		}
	}
	catch (Exception e)
	{
		java.lang.Throwable t = ThrowableWrapper.wrapThrowable(e);
		throw NetComponent.standardException(t);
	}
}
}

}
