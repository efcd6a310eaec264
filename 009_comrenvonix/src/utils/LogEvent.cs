/*
 * Immutable, serializable record of one log message: its type flags, the sequence number it was
 * stamped with and the moment it was built.
 */
using System;
namespace com.renvonix.utils
{
	[Serializable]
	public class LogEvent
	{
		public const int DEBUG = 1;
		public const int ADVISORY = 2;
		public const int TRACE = 4;
		public const int STDERR = 8;
		public const int STDOUT = 16;
		public const int VERBOSE = 32;
		public const int REPLICATION = 64;
		public const int REPOSITORY = 128;
		public const int PROFILING = 256;
		/// <summary>
		/// CHANGE is the sign bit, so it falls outside both masks below.
		/// </summary>
		public const int CHANGE = -2147483648;
		/// <summary>
		/// GENERAL_MASK 63 is the OR of DEBUG through VERBOSE (1+2+4+8+16+32); EXTENDED_MASK 448 is
		/// the OR of REPLICATION, REPOSITORY and PROFILING (64+128+256).
		/// </summary>
		public const int GENERAL_MASK = 63;
		public const int EXTENDED_MASK = 448;
		private const long serialVersionUID = 5L;
		public readonly long sequence;
		public readonly int type;
		public readonly string message;
		public readonly java.util.Date timestamp;
		public LogEvent(long sequence, int type, string message)
		{
			// The timestamp is taken at construction, not supplied by the caller; LogMonitor ages
			// queued events by it.
			timestamp = new java.util.Date();
			this.sequence = sequence;
			this.type = type;
			this.message = message;
		}
		[com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
