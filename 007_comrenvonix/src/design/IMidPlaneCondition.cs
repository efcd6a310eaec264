namespace com.renvonix.design
{
	/// <summary>
	/// An extrusion that runs half its depth to each side of its sketch plane.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IMidPlaneCondition : IBoundaryCondition
	{
	}
}
