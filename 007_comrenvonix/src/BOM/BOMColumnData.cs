/*
 * Describes one column of a BOM table: which engineering property it shows (property type, data
 * type and ID), the header text and whether the column is hidden. The two EngineeringProperty
 * constructors copy the three values out of the property and chain into the primitive constructor,
 * so only those values are kept, not the property object, and getProperty rebuilds a property from
 * them on demand.
 */
namespace com.renvonix.BOM
{
    [System.Serializable]
    public class BOMColumnData
    {
        private int propertyType;
		private int dataType;
		private string propertyID;
		private string displayName;
		private bool hidden;

        /// <summary>
        /// Shorthand for a visible column; hidden defaults to false.
        /// </summary>
        public BOMColumnData(com.renvonix.engineering.EngineeringProperty property, System.String displayName) : this(property, displayName, false)
		{
		}
		public BOMColumnData(com.renvonix.engineering.EngineeringProperty property, System.String displayName, bool isHidden) : this(property.getPropertyType(), property.getDataType(), property.getID(), displayName, isHidden)
		{
		}
		
		public BOMColumnData(int propertyType, int dataType, System.String propertyID, System.String displayName, bool isHidden)
		{
			this.propertyType = propertyType;
			this.dataType = dataType;
			this.propertyID = propertyID;
			this.displayName = displayName;
			hidden = isHidden;
		}
		
		public virtual int getDataType()
		{
			return dataType;
		}

		public virtual System.String getDisplayName()
		{
			return displayName;
		}

		public virtual com.renvonix.engineering.EngineeringProperty getProperty()
		{
			// Builds a new EngineeringProperty from the stored values on every call, in the order
			// the constructor takes them: ID, then data type, then property type.
			return new com.renvonix.engineering.EngineeringProperty(propertyID, dataType, propertyType);
		}

		public virtual System.String getPropertyID()
		{
			return propertyID;
		}

		public virtual int getPropertyType()
		{
			return propertyType;
		}

		public virtual bool isHidden()
		{
			return hidden;
		}
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			// The result of ObjectImpl.clone is discarded; the object returned comes from
			// base.MemberwiseClone.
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
