using System;
using System.Runtime.Serialization;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.wfc.app;

namespace com.renvonix.admin
{
	
	/// <summary> CalendarBlockDiscrete is used to represent scheduled events that have both
	/// a given start and end time; i.e. a meeting.
	///
	/// </summary>
	/// <seealso cref="ISerializable">
	/// </seealso>
	[Serializable]
	[JavaInterfaces("1;System/Runtime/Serialization/ISerializable;")]
	public class CalendarBlockDiscrete:CalendarBlock, ISerializable
	{
		private const long serialVersionUID = 4L;
		
		/// <summary>
		/// The times are marked non-serialized because GetObjectData writes them itself as
		/// file-time longs.
		/// </summary>
		[NonSerialized()]
		[JavaFlags(130)]
		private Time startDateTime;

		[NonSerialized()]
		[JavaFlags(130)]
		private Time endDateTime;
		
		private const System.String SERIALIZATION_ID_START_DATE_TIME = "StartDateTime";
		
		private const System.String SERIALIZATION_ID_END_DATE_TIME = "EndDateTime";

		/// <summary>Construct a discrete calendar event that occurs within a given
		/// time frame, end time is inclusive.
		/// 
		/// </summary>
		/// <param name="startDateTime">date and time when the event starts
		/// </param>
		/// <param name="endDateTime">date and time when the event ends
		/// </param>
		public CalendarBlockDiscrete(Time startDateTime, Time endDateTime)
		{
			this.startDateTime = startDateTime;
			this.endDateTime = endDateTime;
		}
		
		/// <summary>
		/// Constructor required for xml serialization
		/// </summary>
		public CalendarBlockDiscrete()
		{
		}

		/// <summary>
		/// Constructor required for safe binary serialization
		/// </summary>
		/// <param name="serializationInfo"></param>
		/// <param name="context"></param>
		[JavaThrownExceptions("1;System/Exception;")]
		[JavaFlags(4)]
		public CalendarBlockDiscrete(SerializationInfo serializationInfo, StreamingContext context)
		{
			// Field names must match the ones used in GetObjectData, or deserialization fails to
			// find the values.
			startDateTime = readTime(serializationInfo, SERIALIZATION_ID_START_DATE_TIME);
			endDateTime = readTime(serializationInfo, SERIALIZATION_ID_END_DATE_TIME);
		}
		
		[JavaThrownExceptions("1;System/Exception;")]
		public virtual void  GetObjectData(SerializationInfo serializationInfo, StreamingContext context)
		{
			writeTime(serializationInfo, SERIALIZATION_ID_START_DATE_TIME, startDateTime);
			writeTime(serializationInfo, SERIALIZATION_ID_END_DATE_TIME, endDateTime);
		}
		
		virtual public System.String StartDateTime
		{
			get
			{
				// The literal text "null" stands for a missing time, so XML can carry an absent
				// value. The setter accepts it in any letter case.
				return (startDateTime != null)?startDateTime.ToString():"null";
			}
			
			set
			{
				startDateTime = (!StringImpl.equalsIgnoreCase(value, "null"))?new Time(value):null;
			}
			
		}
		virtual public System.String EndDateTime
		{
			get
			{
				return (endDateTime != null)?endDateTime.ToString():"null";
			}
			
			set
			{
				endDateTime = (!StringImpl.equalsIgnoreCase(value, "null"))?new Time(value):null;
			}
			
		}
		
		public override bool Equals(System.Object that)
		{
			if (!(that is CalendarBlockDiscrete))
			{
				return false;
			}
			CalendarBlockDiscrete discreteThat = (CalendarBlockDiscrete) that;
			// When either start is null, two blocks are equal only if both starts are null, and
			// the end times are not compared.
			if (discreteThat.startDateTime == null || startDateTime == null)
				return discreteThat.startDateTime == null && startDateTime == null;
			return discreteThat.startDateTime.Equals(startDateTime) && 
				System.Object.Equals(discreteThat.endDateTime, endDateTime);
		}
		
		public virtual Time getStartDateTime()
		{
			return startDateTime;
		}
		
		public virtual Time getEndsDateTime()
		{
			return endDateTime;
		}

		public override System.Int32 GetHashCode()
		{
            // A null start time hashes to zero, since Equals treats two null starts as equal.
            return (this.startDateTime != null)?this.startDateTime.GetHashCode():0;
		}


		public virtual bool isAllDayEvent()
		{
			// A missing end time marks an all-day event.
			return (endDateTime == null);
		}
	}
}
