/*
 * Captures a participant's orientation in a collaboration channel: a view point, a cursor, a list
 * of selected objects and a map of named properties. The view point and cursor are fixed at
 * construction. Selections and properties are added afterwards through the add and set methods.
 * Equality compares all four parts, and the hash uses only the view point.
 */
namespace com.renvonix.collaboration
{
    [System.Serializable]
    public class ChannelOrientation
    {
        public readonly ViewPoint viewPoint;
		public readonly ParticipantCursor cursor;
		private readonly com.fenvovio.jgl.Array selectedObjects;   // set of ChannelSelectedObject
		private readonly com.fenvovio.jgl.HashMap propertyMap; 
		
		public ChannelOrientation(ViewPoint viewPoint, ParticipantCursor cursor)
		{
			selectedObjects = new com.fenvovio.jgl.Array();
			propertyMap = new com.fenvovio.jgl.HashMap();
			this.viewPoint = viewPoint;
			this.cursor = cursor;
		}
		public virtual void  addSelectedObject(ChannelSelectedObject @object)
		{
			// Appends without checking for duplicates.
			selectedObjects.add(@object);
		}
        public override System.Boolean Equals(System.Object that)
        {
			bool b;
            if (!(that is ChannelOrientation))
            {
                b = false;
            }
            else
            {
                ChannelOrientation them = (ChannelOrientation)that;
				System.Boolean temp;
				// A difference in any of view point, cursor, selected objects or property map
				// makes the orientations unequal.
				if (!them.viewPoint.Equals(this.viewPoint) || !(them.cursor.Equals(this.cursor)) || !them.selectedObjects.equals(this.selectedObjects) || !them.propertyMap.equals(this.propertyMap))
					temp = false;
				else
					temp = true;
				b = temp;
            }
            return b;
        }
        public virtual System.Object getProperty(System.String name)
        { 
         return propertyMap.get(name);
        }
        public virtual System.String[] getPropertyKeys()
        {
            System.String[] keys = new System.String[new java.lang.Integer(propertyMap.size()).intValue()];
            // This enumerates map keys and casts each one to String.
            java.util.Enumeration enumerator = propertyMap.keys();
            // Keys enter the map only through setProperty, whose name parameter is a String, so
            // the cast below holds; the array follows the map's enumeration order.
            int i = 0;
            while (enumerator.hasMoreElements())
            {
                keys[i] = (System.String) enumerator.nextElement();
                i++;
            }
            return keys;
        }
        public virtual com.fenvovio.jgl.Sequence getSelectedObjects()
        {
            // Hands out the list's MemberwiseClone result rather than the field itself.
            return (com.fenvovio.jgl.Sequence) selectedObjects.MemberwiseClone();
        }

        public override System.Int32 GetHashCode()
        {
            System.Object vp = viewPoint;
            // Uses only the view point, which Equals also compares. The String branch hashes by
            // string content; otherwise ObjectImpl.hashCode is used.
            return new java.lang.Integer(vp is System.String ? com.ms.vjsharp.lang.StringImpl.hashCode((System.String) vp) : com.ms.vjsharp.lang.ObjectImpl.hashCode(viewPoint)).intValue();
		}
        public virtual void setProperty(System.String name, System.Object value)
        {
            propertyMap.put(name, value);
        }
		public override System.String ToString()
		{
			// Selected objects and properties are left out of the text.
			return new java.lang.StringBuffer().append("viewPoint=").append(viewPoint).append(",").append(cursor).ToString();
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
    }
}
