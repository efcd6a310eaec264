namespace com.renvonix.ui
{
	/// <summary>
	/// Marks the controls whose texts are not localized (tool bars, split viewers, status bars and
	/// the like, whose texts come from elsewhere).
	/// </summary>
	public interface INonLocalizable
	{
	}
}
