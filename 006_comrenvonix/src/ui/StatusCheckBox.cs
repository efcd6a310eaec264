using com.ms.wfc.core;
using com.ms.wfc.ui;

namespace com.renvonix.ui
{
	/// <summary>
	/// The StatusCheckBox is a FlatCheckbox with an additional property: status.
	/// This property is used to provide layout for the data grid to show what
	/// action is associated with checkbox (Manage/Subscribe/Check Out).
	/// Expired - Invalid license status.
	/// </summary>
	public class StatusCheckBox : FlatCheckBox
	{
		/// <summary>
		/// Starts valid; setStatus(false) marks the row, for example an expired license.
		/// </summary>
		private bool isValid = true;

		public virtual bool getStatus()
		{
			return isValid;
		}

		public virtual void setStatus(bool status)
		{
			// Repaints only when the status actually changes, which avoids redundant redraws in
			// grids with many rows.
			if (isValid != status)
			{
				isValid = status;
				invalidate();
			}
		}

		public class ClassInfo : FlatCheckBox.ClassInfo
		{
			public static readonly PropertyInfo isValid;

			public override void getProperties(IProperties props)
			{
				base.getProperties(props);

				props.add(isValid);
			}
		}
    }
}
