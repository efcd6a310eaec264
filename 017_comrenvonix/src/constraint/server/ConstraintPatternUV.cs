/*
 * Abstract UV pair constraint that binds three reference figures and can be bounded to a
 * start-to-end sequence of figures.
 */
namespace com.renvonix.constraint.server
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/constraint/IConstraintPatternUV;")]
	public abstract class ConstraintPatternUV : ConstraintPairUV, IConstraintPatternUV
	{
		public abstract void constrain(ReferenceFigureUV figureA, ReferenceFigureUV figureB, ReferenceFigureUV figureC);
		public abstract void setBoundedSequence(ReferenceFigureUV start, ReferenceFigureUV end);
	}
}
