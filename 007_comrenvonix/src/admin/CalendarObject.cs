/*
 * Base for calendar items that holds an integer attribute value and a string-keyed property map.
 * The Properties array exposes the map to XML serialization. Reading it wraps each entry as a
 * name/value wrapper, and setting it clears the map and refills it from the wrappers. The copy
 * constructor copies the attributes and takes a clone of the other object's property map.
 */
using System;
using com.renvonix.utils;
using com.renvonix.xml;
using com.fenvovio.jgl;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.util;
using HashMap = com.fenvovio.jgl.HashMap;

namespace com.renvonix.admin
{
	/* An abstract class implementing the interface IXmlSerializable.
	* Implementations of IXmlSerializable must include
	* the following method:
	*	public void onXmlSerializedClassRegistration() {...}
	*/
	
	[Serializable]
	[JavaInterfaces("1;com/renvonix/xml/IXmlSerializable;")]
	public abstract class CalendarObject:IXmlSerializable
	{
		private const long serialVersionUID = 4L;
		private int attributes;
		private HashMap propertyMap;
		
		[JavaFlags(4)]
		public CalendarObject(int attributes)
		{
			this.attributes = attributes;
			propertyMap = new HashMap();
		}
		
		[JavaFlags(4)]
		public CalendarObject(CalendarObject calendarObject)
		{
			this.attributes = calendarObject.attributes;
			this.propertyMap = (HashMap) calendarObject.propertyMap.MemberwiseClone();
		}
		
		[JavaFlags(4)]
		public CalendarObject()
		{
			propertyMap = new HashMap();
		}
		
		/// <summary>
		/// Returns the same value as getAttributes; the setter lets XML deserialization restore it.
		/// </summary>
		virtual public int Attributes
		{
			get
			{
				return attributes;
			}
			
			set
			{
				attributes = value;
			}
			
		}
		virtual public NameValuePairXmlWrapper[] Properties
		{
			get
			{
				int mapSize = propertyMap.size();
				
				// The array is sized from the map first and filled in iteration order, one wrapper
				// per entry.
				NameValuePairXmlWrapper[] propertyArray = new NameValuePairXmlWrapper[mapSize];
				
				int y = 0;
				ForwardIterator iterator = propertyMap.start();
				while (!iterator.atEnd())
				{
					Pair pair = (Pair) iterator.get();
					NameValuePair nameValuePair = new NameValuePair((System.String) pair.first, pair.second);
					propertyArray[y++] = new NameValuePairXmlWrapper(nameValuePair);
					iterator.advance();
				}
				return propertyArray;
			}
			
			set
			{
				// Clearing first makes the array replace the whole map rather than merge into it;
				// a null array throws after the clear, which leaves the map empty.
				propertyMap.clear();
				for (int i = 0; i < value.Length; i++)
				{
					NameValuePair nameValuePair = value[i].toWrappedObject();
					propertyMap.put(nameValuePair.getName(), nameValuePair.getValue());
				}
			}
			
		}
		
		/* Implementation of the IXmlSerializable interface */
		
		public virtual void  onXmlSerializedClassRegistration()
		{
		}
		
		public virtual int getAttributes()
		{
			return attributes;
		}
		public virtual System.Object getProperty(System.String key)
		{
			return propertyMap.get(key);
		}
		public virtual System.String[] getPropertyKeys()
		{
			// Copies the keys into a new array, so a caller can change it without touching the
			// map.
			Vector keyVector = new Vector();
			Enumeration keys = propertyMap.keys();
			while (keys.hasMoreElements())
				keyVector.addElement(keys.nextElement());
			System.String[] keyArray = new System.String[keyVector.size()];
			keyVector.copyInto(keyArray);
			return keyArray;
		}

		public virtual void  setProperty(System.String key, System.Object value)
		{
			propertyMap.put(key, value);
		}

        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		#pragma warning disable 108
		public virtual System.Object MemberwiseClone()
		#pragma warning restore 108
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [JavaFlags(4227073)]
		#pragma warning disable 108
		public override System.String ToString()
		#pragma warning restore 108
        {
            return ObjectImpl.jloToString(this);
        }
	}
}
