namespace com.renvonix.engineering.ui
{
	/// <summary>
	/// A plugin that a sketch listener runs: the 2D block definition plugins and the 3D sketch
	/// plugins. Listeners and browsers take it in this form and act on the kind they handle.
	/// </summary>
	public interface ISketchPlugin
	{
	}
}
