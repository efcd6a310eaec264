/*
 * An immutable user property made of a definition, an attribute bit set and a string value.
 * Equality and hashing use only the definition, which lets UserProperties store and find entries
 * by definition. The parameterless constructor leaves every field null or zero. toXmlWrapper
 * flattens the property for XML.
 */
namespace com.renvonix.admin
{
	[System.Serializable]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/xml/IXmlSerializable;")]
	public sealed class UserProperty : com.renvonix.xml.IXmlSerializable
	{
		/// <summary>
		/// 65535 covers the low 16 bits; SYSTEM_ONLY (1) and PUBLIC_ALL (2) both fall inside it.
		/// </summary>
		public const int RESERVED_ATTRIBUTES = 65535;
		public const int SYSTEM_ONLY = 1;
		public const int PUBLIC_ALL = 2;
		
		private const long serialVersionUID = 4L;
		public readonly UserPropertyDefinition definition;
        public readonly System.Int32 attributes;
		public readonly System.String value;
		
		public UserProperty(UserPropertyDefinition definition, int attributes, System.String value)
		{
			this.definition = definition;
			this.attributes = attributes;
			this.value = value;
		}

		public UserProperty()
		{
			definition = null;
			attributes = 0;
			value = null;
		}
		public void onXmlSerializedClassRegistration()
		{
		}

		public override System.Boolean Equals(System.Object that)
		{
            bool b;
            if (!(that is UserProperty))
            {
                b = false;
            }
            else
            {
                UserProperty thatProperty = (UserProperty)that;

                // Attributes and value are ignored, so two properties with the same definition but
                // different values are equal.
                b = (thatProperty.definition.Equals(this.definition));
            }
            return b;
		}
		public override System.Int32 GetHashCode()
		{
			return definition.GetHashCode();
		}
        public override System.String ToString()
        {
			// Produces name(attributes):value; for example, a definition named Title with
			// attributes 2 and value Engineer gives Title(2):Engineer.
			return new java.lang.StringBuffer().append(definition.ToString()).append("(").append(new java.lang.Integer(attributes)).append("):").append(value).ToString();
        }
        public System.Boolean getPublic()
        {
			// Tests the PUBLIC_ALL bit (2).
			return new java.lang.Integer(attributes & 2).intValue() != 0;
        }

        public UserPropertyXmlWrapper toXmlWrapper()
        {
            return new UserPropertyXmlWrapper(this);
        }
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
