/*
 * Wraps one ROSE aggregate of a design. Every call sends the owning design's handle along with the
 * aggregate's own, and values are added at the end or read by index. Element reads build new
 * wrappers rather than reusing earlier ones.
 */
using System;

namespace com.renvonix.rose
{
	using System;
	
	public sealed class RoseAggregate : RoseAdapter
	{
		public readonly RoseDesign owner;
		
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public RoseAggregate(RoseDesign owner, int ID, System.String entityName):base(ID, entityName, null)
		{
			this.owner = owner;
		    return ;
		}
		
		
		public void  addBoolean(bool value)
		{
			ROSE.addBoolean(owner.ID, ID, value);
		}

		public void addDouble(double value)
		{
			ROSE.addDouble(owner.ID, ID, value);
		}


		public void addInteger(int value)
		{
			ROSE.addInteger(owner.ID, ID, value);
		}

		public void addObject(RoseObject value)
		{
			// A null object is added as handle 0.
			if (value == null)
			{
				ROSE.addObject(owner.ID, ID, 0);
			}
			else
			{
				ROSE.addObject(owner.ID, ID, value.ID);
			}
		}
		
		
		public void addString(System.String value)
		{
			ROSE.addString(owner.ID, ID, value);
		}
		
		/// <summary>
		/// These two pass only the aggregate handle, for the schema aggregate that
		/// RoseDesign.identifyFile builds.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public System.String getIndexedSchemaName(int index)
		{
			return ROSE.getIndexedSchemaName(ID, index);
		}
		
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public int getSchemaCount()
		{
			return ROSE.getSchemaCount(ID);
		}
		
		
		public bool getBoolean(int index)
		{
			return ROSE.getIndexedBoolean(owner.ID, ID, index);
		}
		
		
		public int getCount()
		{
			return ROSE.getIndexCount(owner.ID, ID);
		}

		public double getDouble(int index)
		{
			return ROSE.getIndexedDouble(owner.ID, ID, index);
		}
		
		
		public int getInteger(int index)
		{
			return ROSE.getIndexedInteger(owner.ID, ID, index);
		}
		
		
		public RoseObject getObject(int index)
		{
            // The one-element array lets the ref parameter receive the element's entity name.
            System.String[] temp = new System.String[1];
            int aggregateID = ROSE.getIndexedObject(owner.ID, ID, index, ref temp[0]);
			// A fresh wrapper is made on each call, so compare results with Equals, not by
			// reference.
			return aggregateID == 0?null:new RoseObject(owner, aggregateID, temp[0], null);
		}
		
		
		public RoseDesign getOwnerRoseDesign()
		{
			return owner;
		}
		
		
		public System.String getString(int index)
		{
			return ROSE.getIndexedString(owner.ID, ID, index);
		}
	}
}
