/*
 * Abstract hole that, when scaled, first lets the subclass rescale its steps through
 * updateHoleSteps and then applies the Hole scaling; subclasses supply only updateHoleSteps.
 */
namespace  com.renvonix.design
{
	#region //Using List directives...
	using lang = com.ms.vjsharp.lang;
	#endregion
	
	public abstract class SteppedHole : Hole
	{
		// compile-time: extends Hole
		
		public SteppedHole(double diameter, IBoundaryCondition boundaryCondition)
		:base(diameter, boundaryCondition)
		{
		}
		
		public abstract void  updateHoleSteps(com.renvonix.geometry.ScaleFactor scaleFactor);
		
		public override void  applyScale(com.renvonix.geometry.ScaleFactor scaleFactor)
		{
			updateHoleSteps(scaleFactor);
			base.applyScale(scaleFactor);
		}
	}
}
