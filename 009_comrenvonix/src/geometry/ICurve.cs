namespace com.renvonix.geometry
{
	/// <summary>
	/// Marks the curve geometry of an edge.
	/// </summary>
	[ComExtensions.JavaInterface]
	public interface ICurve
	{
	}
}
