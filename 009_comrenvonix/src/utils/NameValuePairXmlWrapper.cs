/*
 * Carries a NameValuePair's name and value as settable properties for XML serialization. Reading
 * Value passes the stored value through XmlSerialization.wrapObject and setting it passes it
 * through unwrapObject. toWrappedObject rebuilds a pair from the stored fields.
 */
namespace com.renvonix.utils
{
	using System;
	using com.renvonix.xml;
	
	public class NameValuePairXmlWrapper : XmlWrapperBase
	{
		public NameValuePairXmlWrapper(NameValuePair nameValuePair)
		{
			this.name = nameValuePair.getName();
			this.value = nameValuePair.getValue();
		}
		
		/// <summary>
		/// Leaves name and value null until the properties are set.
		/// </summary>
		public NameValuePairXmlWrapper()
		{
		}
		
		private System.String name;
		private System.Object value;


		public virtual System.String Name
		{
			set
			{
				this.name = value;
			}
			get
			{
				System.String tempString = name;
				System.String tempString2 = tempString;
				tempString = null;
				return tempString2;
			}
		}
		
		/// <summary>
		/// The field keeps the unwrapped form, and each get wraps it again.
		/// </summary>
		public virtual System.Object Value
		{
			set
			{
				this.value = XmlSerialization.unwrapObject(value);
			}
			get
			{
				System.Object temp_Object = XmlSerialization.wrapObject(value);
				System.Object temp_Object2 = temp_Object;
				temp_Object = null;
				return temp_Object2;
			}
		}
		
		/// <summary>
		/// Passes the stored fields directly, so the new pair receives the unwrapped value.
		/// </summary>
		public virtual NameValuePair toWrappedObject()
		{
            NameValuePair created = new NameValuePair(name, value);
            NameValuePair newPair = created;
            created = null;
		    return newPair;
		}
	}
}
