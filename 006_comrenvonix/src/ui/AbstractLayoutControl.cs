namespace com.renvonix.ui
{
	/// <summary>
	/// Layout identifiers of the localizable pages (ResourceControl.setLayout); the horizontal
	/// layout is a page's first.
	/// </summary>
	public abstract class AbstractLayoutControl
	{
		public const int HORIZONTAL = 0;
	}
}
