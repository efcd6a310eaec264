/*
 * Keeps string properties in two layers built on java.util.Properties. Values registered with
 * addProperty go into the inner mapping's defaults table, while setProperty, setProperties and
 * removeProperty work on the main table. getProperty reads the main table first, then the
 * defaults, and throws PropertyException when neither has the key. So removing an override brings
 * its registered default back. The constructor creates the mapping that every method uses.
 */
using System;

namespace com.renvonix.utils
{
	
	[Serializable]
	public class PropertyMap
	{
		[com.ms.vjsharp.cor.InnerAttribute(), com.ms.vjsharp.cor.JavaFlags(34), Serializable]
		private class PropertyMapping : java.util.Properties
		{
			[com.ms.vjsharp.cor.JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private PropertyMap outerMap;
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public PropertyMapping(PropertyMap outer):base(new java.util.Properties())
			{
				outerMap = outer;
				if (outer == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(outer);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public virtual void  addProperty(System.String key, System.String value)
			{
				int test;
				if (value == null)
				{
					test = 0;
				}
				else
				{
					test = 1;
				}
				// A null default fails this assertion before it can reach the defaults table.
				ErrorHandling.assert(test != 0);
                // defaults is the Properties field set by the base constructor, not the main table
                // that put and remove use.
                defaults.put(key, value);
			}
		}
		private PropertyMap.PropertyMapping mapping;
		public virtual void  addProperty(System.String key, System.String defaultValue)
		{
			mapping.addProperty(key, defaultValue);
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/utils/PropertyException;")]
		public virtual System.String getProperty(System.String key)
		{
			// Properties.getProperty checks the main table and then the defaults, so a key known
			// only through addProperty still resolves.
			System.String value_Renamed = mapping.getProperty(key);
			if (value_Renamed == null)
			{
				// The message is literal text (false flag), e.g. key port gives "Property port not
				// found".
				throw new PropertyException(new java.lang.StringBuffer().append("Property ").append(key).append(" not found").ToString(), false);
			}
			return value_Renamed;
		}
		
		public virtual com.fenvovio.jgl.Sequence getPropertyKeys()
		{
			com.fenvovio.jgl.Array result = new com.fenvovio.jgl.Array();
			
			// keys() enumerates only the main table, so keys that exist only as defaults from
			// addProperty are left out of the result.
			java.util.Enumeration keys = mapping.keys();
			while (keys.hasMoreElements())
			{
				result.add(keys.nextElement());
			}
			
			return result;
		}
		
		public virtual void  removeProperty(System.String key)
		{
            // Only the main-table entry goes; a default registered under the same key stays and is
            // what getProperty returns afterward.
            mapping.remove(key);
		}
		
		public virtual void  setProperties(java.util.Properties newProperties)
		{
			// Hashtable equality compares entries, so an identical set is skipped; otherwise
			// entries are merged in, and keys missing from newProperties are kept.
			if (!mapping.Equals(newProperties))
			{
				java.util.Enumeration newKeys = newProperties.propertyNames();
                while (newKeys.hasMoreElements())
                {
                    // Reads each value through getProperty, so names that come only from the new
                    // set's defaults give their default value.
                    System.String key = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(newKeys.nextElement());
                    mapping.put(key, newProperties.getProperty(key));
                }
			}
		}
		
		public virtual void  setProperty(System.String key, System.String value)
		{
            mapping.put(key, value);
		}
		
		public PropertyMap()
		{
			this.mapping = new PropertyMap.PropertyMapping(this);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
