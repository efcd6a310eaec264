/*
 * Expresses a radius constraint as a diameter without storing anything itself. getDiameter doubles
 * getRadius, and setDiameter halves its argument, so setDiameter(10) passes 5 to setRadius.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.geometry;

namespace com.renvonix.constraint.server
{
	[JavaInterfaces("1;com/renvonix/constraint/IConstraintRadiusXYZ;")]	
	public abstract class ConstraintDiameterXYZ:ConstraintRadiusXYZ, IConstraintRadiusXYZ 

	{
		/// <summary>
		/// abstract override forces every concrete subclass to implement constrain, whatever the
		/// radius base provides.
		/// </summary>
		public abstract override void  constrain(IReferenceFigureXYZ figure);
		
		public virtual double  getDiameter()
		{
			double diameter = this.getRadius() * 2;
			return (double)diameter;
		}
		
		public virtual void  setDiameter(double diameter)
		{
			this.setRadius(diameter / 2);
		}

        public ConstraintDiameterXYZ()
		{
		}
	}
}
