/*
 * Carries a Pair's two values for XML serialization. First and Second pass them through
 * XmlSerialization's wrapObject on read and unwrapObject on write.
 */
using System;
using com.ms.vjsharp.lang;
using java.util;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using com.fenvovio.jgl;

namespace com.renvonix.xml
{
	public class PairXmlWrapper : XmlWrapperBase
	{
		private Object first;

		private Object second;

		public PairXmlWrapper()
		{
		}

    public PairXmlWrapper(Pair pair)
    {
      this.first = pair.first;
      this.second = pair.second;
    }

		public virtual Object First
		{
			get
			{
				return XmlSerialization.wrapObject( first );
			}
			set
			{
				first = XmlSerialization.unwrapObject( value );
			}
		}

		public virtual Object Second
		{
			get
			{
				return XmlSerialization.wrapObject( second );
			}
			set
			{
				second = XmlSerialization.unwrapObject( value );
			}
		}

    public virtual Pair toWrappedObject()
    {
      // Uses the stored raw values, not the wrapped forms that the properties expose.
      return new Pair(first, second);
    }
	}
}
