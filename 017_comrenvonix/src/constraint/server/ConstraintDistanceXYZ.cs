/*
 * An XYZ pair constraint that adds an abstract setDistance and re-declares getDistance as an
 * abstract override. Its setHelpPoints returns at once, so helper points are ignored.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.geometry;

namespace com.renvonix.constraint.server
{
	[JavaInterfaces("1;com/renvonix/constraint/IConstraintDistanceXYZ;")]	
	public abstract class ConstraintDistanceXYZ:ConstraintPairXYZ, IConstraintDistanceXYZ 

	{		
		public abstract void setDistance(double distance);
		
		public abstract override double getDistance();
		
		public override void setHelpPoints(IReferenceFigureXYZ figure, PointXYZ helper)
		{
			return ;
		}

        public ConstraintDistanceXYZ()
		{
		}
	}
}
