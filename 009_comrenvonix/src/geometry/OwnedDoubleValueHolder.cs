using System;
namespace com.renvonix.geometry
{
	[System.Runtime.InteropServices.Guid("ff77589c-a5d0-11d5-9af5-000021f334de")]
	public interface IDoubleValueHolder
	{
		void  setValue(double value);
		
		double getValue();
	}

	/// <summary>
	/// Number holder that starts at 0.0 and resets its owner's cache on every set, even when the
	/// value is unchanged.
	/// </summary>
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
