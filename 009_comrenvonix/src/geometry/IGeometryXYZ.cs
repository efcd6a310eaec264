namespace com.renvonix.geometry
{
	/// <summary>
	/// Marks the XYZ values that a geometry producer calculates: points, axes, planes, figures and
	/// transforms.
	/// </summary>
	[ComExtensions.JavaInterface]
	public interface IGeometryXYZ
	{
	}
}
