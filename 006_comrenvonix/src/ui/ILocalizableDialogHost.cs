namespace com.renvonix.ui
{
	/// <summary>
	/// Marks the windows that hold a localizable dialog (resource forms, overlays): the dialog
	/// editor lets the dialog be resized inside them.
	/// </summary>
	public interface ILocalizableDialogHost
	{
	}
}
