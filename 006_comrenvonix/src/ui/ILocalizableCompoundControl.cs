namespace com.renvonix.ui
{
	/// <summary>
	/// Marks the controls made of other controls that localize as one: the dialog editor and the
	/// localization walk do not go into their children.
	/// </summary>
	public interface ILocalizableCompoundControl
	{
	}
}
