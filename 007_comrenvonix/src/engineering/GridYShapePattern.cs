/*
 * Returns a map from (column, row) pairs to copies of the base shape. Each copy is moved by the
 * shape's origin move vector plus its grid offset along two pitch-scaled step vectors that the
 * pattern angle sets.
 */
namespace com.renvonix.engineering
{
	using com.renvonix.geometry;
	using com.ms.vjsharp.lang;
	using com.fenvovio.jgl;
	public class GridYShapePattern:GridShapePattern
	{
		public GridYShapePattern(Standard2DShape shape, double gridPattern_PX, double gridPattern_PY, AngleUV gridPattern_A, int gridPattern_NX, int gridPattern_NY):base(shape, gridPattern_PX, gridPattern_PY, gridPattern_A, gridPattern_NX, gridPattern_NY)
		{
		}
		public override HashMap getPatternShapes()
		{
			HashMap v = new HashMap();
			AngleUV patternAngle = getAngle();
			double pitchX = getPitchX();
			double pitchY = getPitchY();
			double shapeCountX = getNumShapesX();
			double shapeCountY = getNumShapesY();
			
			Standard2DShape shape = getShape();
			
			VectorUV shapeOriginMoveVector = shape.computeShapeOriginMoveVector();
			VectorUV vectX = new VectorUV(patternAngle.getCosine() * pitchX, patternAngle.getSine() * pitchX);
			// The second step is the first direction rotated 90 degrees: at angle 0 it is (0,
			// pitchY).
			VectorUV vectY = new VectorUV(- patternAngle.getSine() * pitchY, patternAngle.getCosine() * pitchY);
			for (int i = 0; i < shapeCountY; i++)
			{
				for (int j = 0; j < shapeCountX; j++)
				{
					VectorUV vect = vectX.scale(j).add(vectY.scale(i));
					// Every copy is transformed with AngleUV.ZERO, so the pattern angle changes
					// only where copies sit; with 0 columns or 0 rows the map stays empty.
					v.add(new Pair(new java.lang.Integer(j), new java.lang.Integer(i)), shape.transform(shapeOriginMoveVector.add(vect), AngleUV.ZERO));
				}
			}
			return v;
		}
	}
}
