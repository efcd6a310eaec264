/*
 * Pattern holding a single shape with a zero angle and a count of 1. getPatternShapes returns one
 * entry, keyed (0,0), holding the shape moved by its own origin-move vector.
 */
using com.renvonix.geometry;
using com.fenvovio.jgl;

namespace com.renvonix.engineering
{
	public class SingleShapePattern
		: Standard2DShapePattern
	{
		public SingleShapePattern(Standard2DShape shape)
			: base(shape, AngleUV.ZERO, 1)
		{
		}
		
		public override HashMap getPatternShapes()
		{
			HashMap retVal = new HashMap();
			
			Standard2DShape shape = getShape();
			VectorUV shapeMovement = shape.computeShapeOriginMoveVector();
			retVal.add(new Pair(new java.lang.Integer(0), new java.lang.Integer(0)), shape.transform(shapeMovement, AngleUV.ZERO));
			
			return retVal;
		}
	}
}
