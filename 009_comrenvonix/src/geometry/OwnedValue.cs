/*
 * Base for holders that tell an owning ICachedData object to reset its cache when their value
 * changes.
 */
using System;
namespace com.renvonix.geometry
{
	
	[System.Serializable]
	public abstract class OwnedValue
	{
		public OwnedValue()
		{ }
		
		public OwnedValue(ICachedData owner)
		{
			setOwner(owner);
		}
		
		private ICachedData owner;
		
		public virtual ICachedData getOwner()
		{
			return owner;
		}
		
		public virtual void  resetCachedData()
		{
			// Without an owner the reset does nothing, so holders built with the parameterless
			// constructor work on their own.
			if (owner != null)
			{
				owner.resetCachedData();
			}
		}
		
		public virtual void  setOwner(ICachedData owner)
		{
			this.owner = owner;
		}
	}
}
