namespace com.renvonix.engineering.ui
{
	using JGL = com.fenvovio.jgl;

	using com.ms.vjsharp;
	/// <summary>
	/// A Category is a hierarchical source of metadata, independent of
	/// the WFC RenvonixOMdel.  This class is not implemented using Collections,
	/// and is not thread-safe.
	/// </summary>
	public abstract class Category
	{
		/// <summary>
		/// Implementations should make hasSubSources agree with whether getSubSources holds
		/// anything.
		/// </summary>
		public abstract bool hasSubSources();
		public abstract JGL.Container getSubSources();
		/// <summary>
		/// By default every category is visible and selectable; subclasses override this to hide or
		/// lock entries.
		/// </summary>
		public virtual bool isVisible()
		{
			return true;
		}
		public virtual bool canSelect()
		{
			return true;
		}
	}
}
