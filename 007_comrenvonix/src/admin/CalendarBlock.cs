/*
 * Base for calendar time blocks, giving subclasses helpers that store a Time in serialization data
 * as a file-time long. A null Time is written as 0 and a stored 0 reads back as null, so the two
 * helpers must be used as a pair under the same ID.
 */
using System;
using System.Runtime.Serialization;
using com.renvonix.xml;
using com.ms.vjsharp.cor;
using com.ms.wfc.app;

namespace com.renvonix.admin
{
	
	/*
	* An abstract class implementing the interface IXmlSerializable.
	* Implementations of IXmlSerializable must include
	* the following method:
	*	public void onXmlSerializedClassRegistration() {...}
	*
	*/
	[Serializable]
	[JavaInterfaces("1;com/renvonix/xml/IXmlSerializable;")]
	public abstract class CalendarBlock:IXmlSerializable
	{
		private const long serialVersionUID = 4L;
		
		public virtual void  onXmlSerializedClassRegistration()
		{}
		
		[JavaThrownExceptions("1;System/Exception;")]
		[JavaFlags(20)]
		public Time readTime(SerializationInfo serializationInfo, System.String serializationID)
		{
			// GetInt64 throws when the ID is absent, so every read needs a matching writeTime
			// call.
			long temp = serializationInfo.GetInt64(serializationID);
			return (temp != 0)?Time.fromFileTime(temp):null;
		}
		
		[JavaThrownExceptions("1;System/Exception;")]
		[JavaFlags(20)]
		public void  writeTime(SerializationInfo serializationInfo, System.String serializationID, Time time)
		{
			// Zero is the null marker, so a Time whose file time is exactly zero also reads back
			// as null.
			long temp = (time != null)?time.toFileTime():0;
			serializationInfo.AddValue(serializationID, temp);
		}

        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		#pragma warning disable 108
		public virtual System.Object MemberwiseClone()
		#pragma warning restore 108
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [JavaFlags(4227073)]
		#pragma warning disable 108
		public override System.String ToString()
		#pragma warning restore 108
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
	}
}
