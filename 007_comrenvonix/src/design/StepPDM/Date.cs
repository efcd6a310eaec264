/*
 * Holds a calendar date as separate day, month and year integers with no range checks, so any
 * values are accepted. The month is 1-based as DateTime stores it. ToString writes month/day/year
 * without zero padding, so day 7, month 3 and year 5 print as 3/7/5.
 */
namespace com.renvonix.design.StepPDM
{
	[System.Serializable]
	public class Date:System.ICloneable
	{
		private int day;
		private int month;
		private int year;
		
		public Date(int day, int month, int year)
		{
			this.day = day;
			this.month = month;
			this.year = year;
		}
		
		public virtual System.Object MemberwiseClone()
		{
			try
			{
				Date clone = (Date) base.MemberwiseClone();
				clone.day = this.day;
				clone.month = this.month;
				clone.year = this.year;
				return clone;
			}
			catch (java.lang.CloneNotSupportedException e)
			{
				throw new java.lang.InternalError(e.ToString());
			}
		}
		
		public virtual int getDay()
		{
			return day;
		}
		
		public virtual int getMonth()
		{
			return month;
		}
		
		public virtual int getYear()
		{
			return year;
		}
		
		public override System.String ToString()
		{
			// The order is month, day, year, with no padding applied to any field.
			return new java.lang.StringBuffer().append(java.lang.Integer.toString(this.month)).append("/").append(java.lang.Integer.toString(this.day)).append("/").append(java.lang.Integer.toString(this.year)).ToString();
		}
		
		public virtual void  setDay(int day)
		{
			this.day = day;
		}
		
		public virtual void  setMonth(int month)
		{
			this.month = month;
		}
		
		public virtual void  setYear(int year)
		{
			this.year = year;
		}

		object System.ICloneable.Clone()
		{
			return MemberwiseClone();
		}
	}
}
