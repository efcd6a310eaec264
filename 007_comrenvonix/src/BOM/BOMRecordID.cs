/*
 * Identifies a record in a bill of materials by an ID string, an optional configuration ID and an
 * item type. Constructors take these directly or derive them from a RepositoryReference, using its
 * item reference and item type. When the reference is null they use a newly generated GUID string
 * and type 0 instead. Equality needs all three parts to match, while the hash uses only the ID, so
 * equal records hash alike.
 */
namespace com.renvonix.BOM
{
    [System.Serializable]
    public class BOMRecordID
    {
        private System.String id;
        private java.lang.Integer configID;
        private System.Int32 itemType;

        /// <summary>
        /// Leaves configID null and itemType 0.
        /// </summary>
        public BOMRecordID(System.String id)
        {
            this.id = id;
        }
        public BOMRecordID(com.renvonix.repository.RepositoryReference partRef)
        {
            // A null reference still gets a distinct ID from a new GUID, so two records built this
            // way do not equal each other.
            this.id = (partRef == null ? com.renvonix.os.OSAdapter.getSingleton().createNewGuid().ToString() : partRef.getItemReference());
            this.itemType = (partRef == null ? 0 : partRef.getItemType());
        }
        public BOMRecordID(com.renvonix.repository.RepositoryReference partRef, java.lang.Integer configID)
        {
            this.id = (partRef == null ? com.renvonix.os.OSAdapter.getSingleton().createNewGuid().ToString() : partRef.getItemReference());
            this.configID = configID;
            this.itemType = (partRef == null ? 0 : partRef.getItemType());
        }
        public BOMRecordID(System.String id, java.lang.Integer configID, System.Int32 itemType)
        {
            this.id = id;
            this.configID = configID;
            this.itemType = itemType;
        }
        public virtual void debugDump(System.String prefix)
        {
            if (prefix == null)
                prefix = "";
            // Prints the class name and hash at the given prefix, then each field indented three
            // more spaces.
            java.lang.System.@out.println(prefix + com.renvonix.utils.ApplicationContext.getShortClassNameAndHash(this));
            prefix = prefix + "   ";
            java.lang.System.@out.println(new java.lang.StringBuffer().append(prefix).append("      id = ").append(id).ToString());
            java.lang.System.@out.println(new java.lang.StringBuffer().append(prefix).append("configID = ").append(configID).ToString());
            java.lang.System.@out.println(prefix + "itemType = " + itemType);
        }
        public override System.Boolean Equals(System.Object that)
        {
			bool b;
            if (!(that is BOMRecordID))
            {
                b = false;
            }
            else
            {
                BOMRecordID them = (BOMRecordID)that;
                // A null configuration ID matches only another null configuration ID, and with
                // either id null the records never match, so a.Equals(b) equals b.Equals(a).
                bool itemsEqual = true, isEqual = false, typeEqual = false;
                if (them.id != null)
                   isEqual = them.id.Equals(this.id);
                if (them.configID != null)
                    itemsEqual = them.configID.Equals(this.configID);
                else
                    itemsEqual = (this.configID == null);
                // itemType is a value type and compares directly; for example, matching ids and
                // configIDs with types 0 and 3 still make the records unequal.
                typeEqual = (them.itemType == this.itemType);
				System.Boolean temp;
				if (!isEqual || !itemsEqual || !typeEqual)
					temp = false;
				else
					temp = true;
				b = temp;
            }
            return b;
        }
        public virtual System.String getID()
        {
            return id;
        }

        public virtual java.lang.Integer getConfigID()
        {
            return configID;
        }
        public virtual System.Int32 getItemType()
        {
            return itemType;
        }
        public override System.Int32 GetHashCode()
        {
            // Hashing only id stays consistent with Equals, which requires the ids to match.
            return com.ms.vjsharp.lang.StringImpl.hashCode(id);
        }
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual System.Object MemberwiseClone()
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
