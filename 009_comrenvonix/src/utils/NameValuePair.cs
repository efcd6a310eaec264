/*
 * Holds one name and value that cannot change after construction, and two pairs are equal when
 * both parts match. toXmlWrapper copies the pair into a NameValuePairXmlWrapper for XML
 * serialization, and that wrapper's toWrappedObject builds a new pair back from it.
 */
namespace com.renvonix.utils
{
	using System;
	using com.renvonix.xml;
	
	[Serializable]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/xml/IXmlSerializable;")]
	public class NameValuePair : IXmlSerializable
	{
		public NameValuePair(System.String name, System.Object value)
		{
			this.name = name;
			this.value = value;
		}
		
		/// <summary>
		/// Both fields stay null for the life of this instance, because they are readonly and are
		/// set only in constructors.
		/// </summary>
		public NameValuePair()
		{
			name = null;
			value = null;
		}
		
		private const long serialVersionUID = 5907239889572533471L;
		private readonly System.String name;
		private readonly System.Object value;


		public virtual void  onXmlSerializedClassRegistration()
		{
		}
		
		/// <summary>
		/// Two pairs are equal when their names match and their values match by value.Equals. Any
		/// other kind of argument falls back to base.Equals, which for object is reference
		/// equality.
		/// </summary>
		public  override bool Equals(System.Object that)
		{
			bool equal;
			if (that is NameValuePair)
			{
				NameValuePair that_NameValuePair = (that as NameValuePair);
				equal = System.Convert.ToBoolean(name.Equals((System.Object) that_NameValuePair.name) && value.Equals(that_NameValuePair.value));
			}
			else
				equal = base.Equals(that);
			return equal;
		}
		
		public virtual System.String getName()
		{
			System.String tempStr = name;
			System.String tempStr2 = tempStr;
			tempStr = null;
			return tempStr2;
		}
		
		public virtual System.Object getValue()
		{
			System.Object temp_Object = value;
			System.Object temp_Object2 = temp_Object;
			temp_Object = null;
			return temp_Object2;
		}
		
		/// <summary>
		/// Joins name and value with an equals sign, so name "size" with value 3 gives "size=3".
		/// </summary>
		public  override System.String ToString()
		{
			return new java.lang.StringBuffer().append(name).append("=").append(value).ToString();
		}
		
		/// <summary>
		/// Each call builds a new wrapper holding this pair's name and value.
		/// </summary>
		public virtual NameValuePairXmlWrapper toXmlWrapper()
		{
            NameValuePairXmlWrapper created = new NameValuePairXmlWrapper(this);
            NameValuePairXmlWrapper xmlWrapper = created;
            created = null;
		    return xmlWrapper;
		}
	}
}
