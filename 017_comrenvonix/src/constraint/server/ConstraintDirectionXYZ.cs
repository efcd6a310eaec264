/*
 * A pair constraint that also declares a one-figure constrain overload. It overrides setHelpPoints
 * with an empty body, so helper points given to it are ignored.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.geometry;

namespace com.renvonix.constraint.server
{
	[JavaInterfaces("1;com/renvonix/constraint/IConstraintDirectionXYZ;")]	
	public abstract class ConstraintDirectionXYZ:ConstraintPairXYZ, IConstraintDirectionXYZ 

	{
		public abstract void constrain(IReferenceFigureXYZ figureA);
		
		public override void setHelpPoints(IReferenceFigureXYZ figure, PointXYZ helper)
		{
		}

        public ConstraintDirectionXYZ() : base()
		{
		}
	}
}
