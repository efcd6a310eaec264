/*
 * Holds a property identified by its unique ID, with a data type, a property type, a display name
 * and a value. Equals and GetHashCode use only the ID, so properties with different values or
 * names can compare equal. Cloning rebuilds the property from its ID and types, so the display
 * name and value are not copied. debugDump prints one padded row that lines up with the header
 * from getDebugDumpColumHeader.
 */
using System;

namespace com.renvonix.engineering
{
	using ApplicationContext = com.renvonix.utils.ApplicationContext;

	[global::com.ms.vjsharp.cor.JavaInterfaces("1;System/ICloneable;")]
    public class EngineeringProperty : System.ICloneable
	{
		private string displayName;
		private string uniqueID;
		private object value;
		private int dataType;
		private int propertyType;
		
        public EngineeringProperty(string uniqueID, int dataType, int propertyType)
        {
            this.uniqueID = uniqueID;
			this.dataType = dataType;
			this.propertyType = propertyType;
        }
        public virtual object MemberwiseClone()
        {
            // The copy starts with a null display name and a null value.
            return new EngineeringProperty(uniqueID, dataType, propertyType);
        }
		
		public override bool Equals(object that)
		{
			bool returnType;
			// A null argument or any other type returns false. Otherwise only the two IDs are
			// compared.
			if (!(that is EngineeringProperty))
                returnType = false;
			else
            {
                EngineeringProperty ePropThat = (EngineeringProperty) that;
                returnType = global::com.ms.vjsharp.lang.StringImpl.equals(ePropThat.uniqueID, (object) this.uniqueID);
            }
			return returnType;
		}
		public virtual string getDisplayName()
		{
			return this.displayName;
		}
		public virtual string getID()
		{
			return this.uniqueID;
		}
		public virtual int getDataType()
		{
			return this.dataType;
		}
		public virtual int getPropertyType()
		{
			return this.propertyType;
		}
		public virtual object getValue()
		{
			return this.value;
		}
		public override int GetHashCode()
		{
			// Hashes the ID alone, which keeps it consistent with Equals.
			return global::com.ms.vjsharp.lang.StringImpl.hashCode(uniqueID);
		}
		public virtual bool isValueEqual(object otherValue)
		{
			// The call is made on otherValue, so a null otherValue throws NullReferenceException.
			// A null stored value is compared through otherValue.Equals(null).
			return otherValue.Equals((object) this.value);
		}
		public virtual void  setDisplayName(string displayName)
		{
			this.displayName = displayName;
		}
		public virtual void  setValue(object value)
		{
			this.value = value;
		}
		public virtual void debugDump(string prefix)
		{
			if (prefix == null)
				prefix = "";
			// The columns are padded to 15, 40, 10 and 12 characters, and the value is printed
			// unpadded.
			global::java.lang.System.@out.println(prefix + ApplicationContext.padString(displayName, 15) + " " + ApplicationContext.padString(uniqueID, 40) + " " + ApplicationContext.padString(dataType, 10) + " " + ApplicationContext.padString(propertyType, 12) + " " + value);
		}
        public static string getDebugDumpColumHeader(string prefix)
		{
			if (prefix == null)
				prefix = "";
			
			// Returns two lines joined by a newline, each starting with the prefix. The dash
			// groups of 15, 40, 10, 12 and 25 match the widths debugDump uses.
			string retVal = prefix + "  displayName                    uniqueID                 dataType  propertyType       value" + '\n' + prefix + "--------------- ---------------------------------------- ---------- ------------ -------------------------";
			return retVal;
		}
		
		[global::com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return global::com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		object System.ICloneable.Clone()
		{
			// Routes the ICloneable call to the MemberwiseClone above.
			return MemberwiseClone();
		}
	}
}
