/*
 * A synchronized collection of user properties held in a hash set. Because UserProperty equality
 * and hashing look only at the definition, entries are matched by definition alone. Lookup and
 * removal probe the set with a throwaway UserProperty built from the definition only. The
 * Properties array property converts to and from UserPropertyXmlWrapper objects for XML
 * serialization. Cloning builds a new instance through the private constructor around a clone of
 * the set.
 */
namespace com.renvonix.admin
{
	[System.Serializable]
	[com.ms.vjsharp.cor.JavaInterfaces("2;System/ICloneable;com/renvonix/xml/IXmlSerializable;")]
	public sealed class UserProperties : System.ICloneable, com.renvonix.xml.IXmlSerializable
	{
		private const long serialVersionUID = 4L;
		private readonly com.fenvovio.jgl.HashSet propertySet;
		
		public UserProperties()
		{
			propertySet = new com.fenvovio.jgl.HashSet();
		}
        private UserProperties(com.fenvovio.jgl.HashSet propertySet)
        {
            this.propertySet = propertySet;
        }
        public UserPropertyXmlWrapper[] Properties
        {
            get
            {
				// Sized from the set, then filled in the set's enumeration order.
				UserPropertyXmlWrapper[] wrappers = new UserPropertyXmlWrapper[new java.lang.Integer(propertySet.size()).intValue()];
                java.util.Enumeration enumerator = propertySet.elements();
                for (int i = 0; i < wrappers.Length; ++i) 
                    wrappers[i] = new UserPropertyXmlWrapper((UserProperty)enumerator.nextElement());
                return wrappers;
            }
            set
            {
                // Replaces the whole contents: the set is cleared first, so assigning an empty
                // array leaves no properties.
                propertySet.clear();
                for (int i = 0; i < value.Length; i++)
                    propertySet.put(value[i].toWrappedObject());
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public object MemberwiseClone()
        {
			return new UserProperties((com.fenvovio.jgl.HashSet)propertySet.MemberwiseClone());
        }
        public void onXmlSerializedClassRegistration()
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public UserProperty getProperty(UserPropertyDefinition definition)
        {
            // The probe's attributes (0) and value (null) do not matter, because UserProperty
            // equality and hashing use only the definition.
            return (UserProperty)propertySet.get(new UserProperty(definition, 0, null));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public com.fenvovio.jgl.Sequence getProperties(int attributesMask, bool mustHaveAllAttributes)
        {
			com.fenvovio.jgl.Array matchingSet = new com.fenvovio.jgl.Array();
            java.util.Enumeration enumerator = propertySet.elements();
            while (enumerator.hasMoreElements())
            {
                UserProperty property = (UserProperty)enumerator.nextElement();
				// A property matches when it shares at least one bit with the mask, or every mask
				// bit when mustHaveAllAttributes is set. Example: attributes 3 with mask 2 give 2,
				// a match either way; with mask 6 they also give 2, which matches only when
				// mustHaveAllAttributes is false. Attributes of 0 never match.
				int anded = property.attributes & attributesMask;
                if (anded != 0)
                {
                    if (!mustHaveAllAttributes || anded == attributesMask)
						matchingSet.add(property);
                }
            }
            return matchingSet;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public com.fenvovio.jgl.Sequence getProperties()
        {
            // Mask -1 has every bit set, so this returns each property with nonzero attributes and
            // leaves out those with attributes 0.
            return getProperties(-1, false);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public override System.Boolean Equals(System.Object that)
        {
			bool b;
            if (!(that is UserProperties))
            {
                b = false;
            }
            else
            {
                UserProperties thatProperties = (UserProperties)that;
                if (thatProperties.propertySet == null && this.propertySet == null)
                    b = true;
                else
                {
					System.Boolean temp;
					// The sets are unequal when exactly one of them is null, or when both exist
					// but differ by the set's own equals.
					if ((thatProperties.propertySet != null || this.propertySet != null) && (thatProperties.propertySet == null || this.propertySet == null || !thatProperties.propertySet.equals(this.propertySet)))
						temp = false;
					else
						temp = true;
					b = temp;
                }
            }
            return b;
        }
        public override System.Int32 GetHashCode()
        {
            // Every instance hashes to 1, which agrees with Equals whatever the contents.
            return new java.lang.Integer(1).intValue();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void  removeProperty(UserPropertyDefinition definition)
        {
            // Removes the entry whose definition is equal, using the same kind of probe as
            // getProperty.
            propertySet.remove(new UserProperty(definition, 0, null));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void  setProperty(UserProperty property)
        {
            propertySet.put(property);
        }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void setProperties(com.fenvovio.jgl.Sequence userProperties)
		{
			// Clears first, so afterwards the set holds only the elements of the given sequence.
			propertySet.clear();
			java.util.Enumeration enumerator = userProperties.elements();
			while (enumerator.hasMoreElements())
				propertySet.put(enumerator.nextElement());
		}
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override System.String ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }

		object System.ICloneable.Clone()
		{
			// ICloneable goes through the same path as MemberwiseClone above.
			return MemberwiseClone();
		}
	}
}
