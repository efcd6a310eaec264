/*
 * Flattens a UserProperty into four plain, settable fields (attributes, definition name,
 * definition type and value), exposed as public properties so an XML serializer can read and fill
 * them. UserProperties builds these wrappers in its Properties getter, and its setter turns them
 * back into properties with toWrappedObject.
 */
namespace com.renvonix.admin
{
    public class UserPropertyXmlWrapper : com.renvonix.xml.XmlWrapperBase
    {
        private int attributes;
        private string name;
        private int type;
        private string value;
        /// <summary>
        /// Requires property.definition to be non-null, since its name and type are read here.
        /// </summary>
        public UserPropertyXmlWrapper(UserProperty property)
        {
            this.attributes = property.attributes;
            this.name = property.definition.name;
            this.type = property.definition.type;
            this.value = property.value;
        }
        /// <summary>
        /// The fields keep their defaults (0 and null) until the property setters fill them.
        /// </summary>
        public UserPropertyXmlWrapper(): base()
        {
        }
        public virtual int Attributes
        {
            get
            {
                return attributes;
            }
            set
            {
                this.attributes = value;
            }
        }
        public virtual string Name
        {
            get
            {
                return name;
            }
            set
            {
                this.name = value;
            }
        }
        public virtual int Type
        {
            get
            {
                return type;
            }
            set
            {
                this.type = value;
            }
        }
        public virtual string Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }
		public virtual UserProperty toWrappedObject()
		{
			// Builds a new definition from the stored name and type. It equals the original
			// definition because definition equality compares only the name, ignoring case, and
			// the type.
			return new UserProperty(new UserPropertyDefinition(name, type), attributes, value);
		}
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public new virtual System.Object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override System.String ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
