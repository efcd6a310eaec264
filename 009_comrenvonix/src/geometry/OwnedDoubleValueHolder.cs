/*
 * Holds one double, starting at 0.0 through the field default, and resets the owner's cached data
 * whenever setValue stores a new value.
 */
using System;
namespace com.renvonix.geometry
{

	public class OwnedDoubleValueHolder:OwnedValue, IDoubleValueHolder
	{
		public OwnedDoubleValueHolder()
		{ }
		
		public OwnedDoubleValueHolder(ICachedData owner) : base(owner)
		{ }
		
		private double value;
		
		public virtual double getValue()
		{
			return value;
		}
		
		public virtual void  setValue(double value)
		{
			this.value = value;
			resetCachedData();
		}
	}
}
