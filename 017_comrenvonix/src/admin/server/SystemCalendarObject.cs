/*
 * Abstract root of the server calendar objects, holding an int attribute value and a HashMap from
 * property names to values. It is built from a client CalendarObject by copying each property
 * through setProperty, or from another SystemCalendarObject by cloning its map, optionally with
 * new attributes. copyPropertiesToClient pushes every key and its value back onto a client object.
 * The Attributes and Properties members give the XML serializer the same data, with properties as
 * NameValuePair wrappers.
 */
using com.fenvovio.jgl;
using java.io;
using java.util;
using com.renvonix.admin;
using com.renvonix.utils;
using com.ms.lang;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using HashMap = com.fenvovio.jgl.HashMap;

namespace com.renvonix.admin.server
{
	[ JavaInterfaces("1;com/renvonix/xml/IXmlSerializable;") ]
	[ System.Serializable ]
	abstract public class SystemCalendarObject : com.renvonix.xml.IXmlSerializable
	{
		[JavaFlags(4)]
		public SystemCalendarObject(CalendarObject calendarObject)
		{
			attributes = calendarObject.getAttributes();
			propertyMap = new HashMap();
			string[] propertyKeys = calendarObject.getPropertyKeys();
			for (int i = 0; i < propertyKeys.Length; i++)
			{
				// Copies every key the client object reports, together with its value, so both
				// hold the same key set afterward.
				setProperty(propertyKeys[i], calendarObject.getProperty(propertyKeys[i]));
			}
		}

		[JavaFlags(4)]
		public SystemCalendarObject(SystemCalendarObject calendarObject)
		{
			attributes = calendarObject.attributes;
			// Takes a clone of the source's map rather than the same map object.
			propertyMap = (HashMap)(calendarObject.propertyMap.MemberwiseClone());
		}

		[JavaFlags(4)]
		public SystemCalendarObject(int attibutes)
		{
			this.attributes = attibutes;
			this.propertyMap = new HashMap();
		}

		[JavaFlags(4)]
		public SystemCalendarObject(SystemCalendarObject calendarObject, int attibutes)
		{
			// Replaces the attributes with the argument while cloning the properties; the event
			// constructors that take attributes come through here.
			this.attributes = attibutes;
			this.propertyMap = (HashMap)(calendarObject.propertyMap.MemberwiseClone());
		}

		[JavaFlags(4)]
		public SystemCalendarObject()
		{
		propertyMap = new HashMap();
		}

		virtual public int Attributes
		{
			get
			{
				int current;
				current = attributes;
				return current;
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
				// The array is sized from size() and j advances once per pair, so every slot is
				// filled when the iterator reaches its end.
				NameValuePairXmlWrapper[] wrappers = new NameValuePairXmlWrapper[propertyMap.size()];
				int j = 0;
				ForwardIterator iter = propertyMap.start();
				while (!(iter.atEnd()))
				{
					Pair pair = (Pair)iter.get();
					NameValuePair nvp = new NameValuePair(((string)pair.first), pair.second);
					wrappers[j++] = new NameValuePairXmlWrapper(nvp);
					iter.advance();
				}
				return wrappers;
			}
			set
			{
				// Replaces all properties with the given name and value pairs.
				propertyMap.clear();
				for (int i = 0; i < value.Length; i++)
				{
					NameValuePair nvp = value[i].toWrappedObject();
					propertyMap.put(nvp.getName(), nvp.getValue());
				}
			}
		}

		public virtual void onXmlSerializedClassRegistration()
		{
		}

		[JavaFlags(20)]
		public void copyPropertiesToClient(CalendarObject calendarObject)
		{
			string[] propertyKeys = this.getPropertyKeys();
			for (int i = 0; i < propertyKeys.Length; i++)
			{
				// Writes each key with its value onto the client object through setProperty.
				calendarObject.setProperty(propertyKeys[i], this.getProperty(propertyKeys[i]));
			}
		}

		[JavaFlags(0)]
		public virtual int getAttributes()
		{
			int current;
			current = attributes;
			return current;
		}

		[JavaFlags(0)]
		public virtual object getProperty(string key)
		{
			return propertyMap.get(key);
		}

		[JavaFlags(0)]
		public virtual string[] getPropertyKeys()
		{
			Array keys = new Array();
			Enumeration e = propertyMap.keys();
			while (e.hasMoreElements())
			{
				keys.add(e.nextElement());
			}
			string[] propertyKeys = new string[keys.size()];
			keys.copyTo(propertyKeys);
			return propertyKeys;
		}

		[JavaFlags(0)]
		public virtual void setAttributes(int attributes)
		{
			this.attributes = attributes;
		}

		[JavaFlags(0)]
		public virtual void setProperties(Pair[] pairs)
		{
			// Clearing first means the map afterward holds only the given pairs.
			propertyMap.clear();
			for (int i = 0; i < pairs.Length; i++)
			{
				Pair current = pairs[i];
				Pair pair = current;
				propertyMap.put(pair.first, pair.second);
			}
		}

		[JavaFlags(0)]
		public virtual void setProperty(string key, object value)
		{
			propertyMap.put(key, value);
		}

		[JavaFlags(0)]
		public virtual void dump()
		{
			// Writes to standard output a line with each key, then a line with its value's class
			// name and the value itself.
			java.lang.System.@out.println("SystemCalendarObject.propertyMap");
			ForwardIterator iter = propertyMap.start();
			while (!(iter.atEnd()))
			{
				Pair pair = (Pair)iter.get();
				java.lang.System.@out.println(new java.lang.StringBuffer().append("First:").append(pair.first).ToString());
				java.lang.System.@out.println(new java.lang.StringBuffer().append("Second:(").append(ObjectImpl.getClass(pair.second).getName()).append(")").append(pair.second).ToString());
				iter.advance();
			}
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}

		private const long serialVersionUID = 4L;

		private int attributes;

		private HashMap propertyMap;
	}
}
