/*
 * Links a DateTimeRole to a DateTime. newDateTimeAssignment uses the role name sign_off_date and
 * the current time. MemberwiseClone copies the role when one is present and always copies the
 * DateTime, so dateTime must not be null.
 */
namespace com.renvonix.design.StepPDM
{
	
	[System.Serializable]
	public class DateTimeAssignment:System.ICloneable
	{
		
		private DateTimeRole role;
		private DateTime dateTime;
		
		public DateTimeAssignment(DateTimeRole role, DateTime dateTime)
		{
			this.role = role;
			this.dateTime = dateTime;
		}
		
		public static DateTimeAssignment newDateTimeAssignment()
		{
			return new DateTimeAssignment(new DateTimeRole("sign_off_date"), DateTime.newDateTime());
		}
		
		public virtual System.Object MemberwiseClone()
		{
			try
			{
				DateTimeAssignment clone = (DateTimeAssignment) base.MemberwiseClone();
				// A null role stays null in the clone.
				if (this.role != null)
				{
					clone.role = (DateTimeRole) this.role.MemberwiseClone();
				}
				clone.dateTime = (DateTime) this.dateTime.MemberwiseClone();
				return clone;
			}
			catch (java.lang.CloneNotSupportedException e)
			{
				throw new java.lang.InternalError(e.ToString());
			}
		}
		
		public virtual DateTimeRole getRole()
		{
			return role;
		}
		
		public virtual DateTime getDateTime()
		{
			return dateTime;
		}
		
		/// <summary>
		/// The setters store references as given and take no copy.
		/// </summary>
		public virtual void  setDateTime(DateTime dateTime)
		{
			this.dateTime = dateTime;
		}
		
		public virtual void  setRole(DateTimeRole role)
		{
			this.role = role;
		}
		
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override System.String ToString()
		{
			return base.ToString();
		}

		object System.ICloneable.Clone()
		{
			return MemberwiseClone();
		}
	}
}
