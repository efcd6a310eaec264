/*
 * Measures elapsed milliseconds between labelled points and prints the results to standard output.
 * A caller runs start, then any number of mark calls, then stop. Each mark stores its description
 * and asks the nested Stopwatch to record a lap, whose duration goes into a fixed ring of lap
 * slots. At stop, each description still backed by a slot is printed beside its lap time, followed
 * by the span from start to stop. All readings come from the Windows multimedia timer timeGetTime.
 */
using System;
using com.fenvovio.jgl;
using com.ms.vjsharp.lang;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using System.Runtime.InteropServices;
using System.ComponentModel;
using com.ms.lang;
using java.lang;

namespace com.renvonix.utils
{
	public class TimeKeeper
	{
		/// <summary>
		/// A single process-wide instance; the public constructor still allows independent keepers,
		/// each with its own stopwatch and description list.
		/// </summary>
		public static readonly TimeKeeper shared = new TimeKeeper();

		/// <summary>
		/// The description and the lap are appended together, so description i pairs with lap slot
		/// i modulo the buffer length. The printed time is the span since the previous mark, or
		/// since start for the first mark.
		/// </summary>
		public virtual void  mark(System.String description, bool reportNow)
		{
			descriptions.add(description);
			stopwatch.lap();
			report("TimeKeeper.mark: " + description + ", time = " + stopwatch.getLapTime());
		}
		public virtual void  start(System.String description)
		{
			// Clearing descriptions and laps here means a later stop reports only this session;
			// Stopwatch.start repeats the reset after taking its reading.
			descriptions.clear();
			stopwatch.reset();
			stopwatch.start();
			report("TimeKeeper.start: " + description);
		}
		public virtual void  stop(System.String description)
		{
			stopwatch.stop();
			report("TimeKeeper.stop: " + description + ", report follows");
			int[] lapTimes = stopwatch.getLapTimes();
			// The lap buffer wraps, so only the most recent laps (up to its length) are still held;
			// each of those descriptions is printed with the lap time in its wrapped slot.
			for (int i = System.Math.Max(0, descriptions.size() - lapTimes.Length); i < descriptions.size(); ++i)
			{
				System.String d = (System.String) descriptions.at(i);
				report("  " + d + ": " + lapTimes[i % lapTimes.Length]);
			}
			// The total is overallStop minus overallStart, so it covers the whole session whether
			// or not any laps were marked.
			report("  Total: " + stopwatch.getTotalTime());
		}
		/// <summary>
		/// Returns milliseconds from the winmm multimedia timer; every Stopwatch reading comes from
		/// this call.
		/// </summary>
		[DllImport("winmm", CharSet=CharSet.Ansi), JavaFlags(0x10a)]
		extern static int timeGetTime();
		[JavaFlags(0x8)]
		public static void  report(System.String line)
		{
			java.lang.System.@out.println(line);
		}
		
		
		[InnerAttribute, JavaFlags(0x22)]
		private class Stopwatch
		{
			[JavaFlags(0x2)]
			public Stopwatch(TimeKeeper paramTimeKeeper) : base() 
			{
				this.nx = paramTimeKeeper;
				if (nx == null) com.ms.vjsharp.lang.ObjectImpl.getClass(nx);
				this.laps = new System.Int32[1000];
				return ;
			}

			private int[] laps;

			private int lapCount;

			private int overallStart;

			private int overallStop;

			private int lastLapStart;

			private int lastLapStop;

			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8002)]
			private TimeKeeper nx;

			[JavaFlags(0x0)]
			public virtual int getLapTime()
			{
				// Span of the most recent lap: with start at 5000 and a lap read at 5120, this
				// gives 120.
				return lastLapStop - lastLapStart;
			}

			[JavaFlags(0x0)]
			public virtual int[] getLapTimes()
			{
				// Returns the internal array itself, not a copy, so callers see later laps as they
				// are written.
				return laps;
			}

			[JavaFlags(0x0)]
			public virtual int getTotalTime()
			{
				return overallStop - overallStart;
			}

			[JavaFlags(0x0)]
			public virtual void  lap()
			{
				lastLapStart = lastLapStop;
				lastLapStop = com.renvonix.utils.TimeKeeper.timeGetTime();
				int index = lapCount;
				lapCount = index + 1;
				
				// The lap buffer wraps: with 1000 slots, lap 1001 overwrites slot 0, so stop()
				// prints only the laps still held.
				laps[index % laps.Length] = getLapTime();
			}

			[JavaFlags(0x0)]
			public virtual void  reset()
			{
				// Seeding both lap bounds with overallStart makes the first lap measure from the
				// start reading.
				lastLapStart = lastLapStop = overallStart;
				lapCount = 0;
			}

			[JavaFlags(0x0)]
			public virtual void  start()
			{
				overallStart = overallStop = com.renvonix.utils.TimeKeeper.timeGetTime();
				reset();
			}

			[JavaFlags(0x0)]
			public virtual void  stop()
			{
				overallStop = com.renvonix.utils.TimeKeeper.timeGetTime();
			}

			[JavaFlags(0x4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(0x4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		[JavaFlags(0x4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(0x4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}

		private TimeKeeper.Stopwatch stopwatch;

		private com.fenvovio.jgl.Array descriptions;
		public TimeKeeper() : base()
		{
			this.stopwatch = new com.renvonix.utils.TimeKeeper.Stopwatch(this);
			this.descriptions = new com.fenvovio.jgl.Array();
		}
	}
}
