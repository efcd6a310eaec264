/*
 * A discrete block that repeats, adding a bit-flag pattern, an interval count, an occurrence limit
 * and an optional end date to the base start and end times. Serialization extends the base. The
 * serialization constructor lets the base read its fields first and then reads its own four
 * values. GetObjectData writes the base fields first and then the same four values under the same
 * IDs. The end date is marked NonSerialized and goes through the base time helpers instead, so
 * null travels as zero.
 */
using System;
using System.Runtime.Serialization;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.wfc.app;

namespace com.renvonix.admin
{
	
	/// <summary> CalendarBlockRecurring is used to represent scheduled events that have both
	/// a given start and end time; i.e. a meeting.
	/// </summary>
	/// <seealso cref="ISerializable">
	/// </seealso>
	[Serializable]
	[JavaInterfaces("1;System/Runtime/Serialization/ISerializable;")]
	public  class CalendarBlockRecurring:CalendarBlockDiscrete, ISerializable
	{
		/// <summary>
		/// Flag layout inside pattern: the low byte is held apart, weekday bits run from 0x100 to
		/// 0x4000, frequency bits start at 0x10000, day-kind bits at 0x100000, and ordinal bits run
		/// from 0x1000000 to 0x10000000.
		/// </summary>
		private const int NUMERIC_DAY_RESERVED = 0x0ff;
		private const int SUNDAY = 0x0100;
		private const int MONDAY = 0x0200;
		private const int TUESDAY = 0x0400;
		private const int WEDNESDAY = 0x0800;
		private const int THURSDAY = 0x01000;
		private const int FRIDAY = 0x02000;
		private const int SATURDAY = 0x04000;
		private const int DAILY = 0x010000;
		private const int WEEKLY = 0x020000;
		private const int MONTHLY = 0x040000;
		private const int DAY = 0x0100000;
		private const int WEEKDAY = 0x0200000;
		private const int WEEKEND_DAY = 0x0400000;
		private const int FIRST = 0x01000000;
		private const int SECOND = 0x02000000;
		private const int THIRD = 0x04000000;
		private const int FOURTH = 0x08000000;
		private const int LAST = 0x010000000;
		
		/// <summary>
		/// Monday through Friday combined: 0x200 | 0x400 | 0x800 | 0x1000 | 0x2000 = 0x3E00.
		/// </summary>
		private const int WEEKDAYS = MONDAY | TUESDAY | WEDNESDAY | THURSDAY | FRIDAY;
		
		/// <summary>
		/// Sunday and Saturday combined: 0x100 | 0x4000 = 0x4100.
		/// </summary>
		private const int WEEKEND = SUNDAY | SATURDAY;
		private const long serialVersionUID = 4L;
		
		private const System.String SERIALIZATION_ID_PATTERN = "Pattern";

		private const System.String SERIALIZATION_ID_REPEATS_EVERY = "RepeatsEvery";

		/// <summary>
		/// Reads look values up by these key strings, so changing any of them makes data written
		/// earlier unreadable.
		/// </summary>
		private const System.String SERIALIZATION_ID_ENDS_AFTER_OCCURRENCES = "EndsAfterOccurences";

		private const System.String SERIALIZATION_ID_ENDS_BY_DATE = "EndsByDate";
		
		/// <summary>
		/// Bit flags from the constants above; the highest, LAST at 0x10000000, fits in the lower
		/// 32 bits of this long.
		/// </summary>
		private long pattern;
		
		private int repeatsEvery;
		
		private int endsAfterOccurences;

		/// <summary>
		/// Not serialized by the runtime; GetObjectData writes it as a file time instead.
		/// </summary>
		[NonSerialized()]
		[JavaFlags(130)]
		private Time endsByDate;
		
		/// <summary>Create a Recurring Event
		/// 
		/// </summary>
		/// <param name="startDateTime">the time that the recurring event first occurs
		/// </param>
		/// <param name="endDateTime">the time that the recurring event first occurrence terminates
		/// in effect, this is the duration of each event instance
		/// </param>
		/// <param name="pattern">
		/// </param>
		/// <param name="repeatsEvery">
		/// </param>
		/// <param name="endsAfterOccurences">
		/// </param>
		/// <param name="endsByDate">
		/// </param>
		public CalendarBlockRecurring(Time startDateTime, Time endDateTime, long pattern, int repeatsEvery, int endsAfterOccurences, Time endsByDate):base(startDateTime, endDateTime)
		{
			this.pattern = pattern;
			this.repeatsEvery = repeatsEvery;
			this.endsAfterOccurences = endsAfterOccurences;
			this.endsByDate = endsByDate;
		}
		
		/// <summary>Constructor required for xml serialization
		/// </summary>
		public CalendarBlockRecurring()
		{
		}

		[JavaThrownExceptions("1;System/Exception;")]
		[JavaFlags(4)]
		public CalendarBlockRecurring(SerializationInfo serializationInfo, StreamingContext context):base(serializationInfo, context)
		{
			// The base constructor has already read the start and end times; these keys must match
			// those written in GetObjectData.
			pattern = serializationInfo.GetInt64(SERIALIZATION_ID_PATTERN);
			repeatsEvery = serializationInfo.GetInt32(SERIALIZATION_ID_REPEATS_EVERY);
			endsAfterOccurences = serializationInfo.GetInt32(SERIALIZATION_ID_ENDS_AFTER_OCCURRENCES);
			endsByDate = readTime(serializationInfo, SERIALIZATION_ID_ENDS_BY_DATE);
		}
		
		[JavaThrownExceptions("1;System/Exception;")]
		public override void  GetObjectData(SerializationInfo serializationInfo, StreamingContext context)
		{
			// Writes the base start and end times first, so the base serialization constructor
			// finds them under its own IDs.
			base.GetObjectData(serializationInfo, context);
			serializationInfo.AddValue(SERIALIZATION_ID_PATTERN, pattern);
			serializationInfo.AddValue(SERIALIZATION_ID_REPEATS_EVERY, repeatsEvery);
			serializationInfo.AddValue(SERIALIZATION_ID_ENDS_AFTER_OCCURRENCES, endsAfterOccurences);
			writeTime(serializationInfo, SERIALIZATION_ID_ENDS_BY_DATE, endsByDate);
		}
		
		public virtual long Pattern
		{
			get
			{
				return pattern;
			}
			
			set
			{
				this.pattern = value;
			}
			
		}
		public virtual int RepeatsEvery
		{
			get
			{
				return repeatsEvery;
			}
			
			set
			{
				this.repeatsEvery = value;
			}
			
		}
		public virtual int EndsAfterOccurences
		{
			get
			{
				return endsAfterOccurences;
			}
			
			set
			{
				this.endsAfterOccurences = value;
			}
			
		}
		
		public virtual Time getEndsByDate()
		{
			// Null when no end date was given or when a zero file time was read back.
			return endsByDate;
		}
	}
}
