/*
 * Lays the grid shape out in rows of columns and returns a map from (column, row) pairs to the
 * shape moved to each cell. Each cell is reached by stepping along the pattern angle by pitchX and
 * across it by pitchY.
 */
namespace com.renvonix.engineering
{
	using com.renvonix.geometry;
	using com.ms.vjsharp.lang;
	using com.fenvovio.jgl;
	public class GridXShapePattern:GridShapePattern
	{
		public GridXShapePattern(Standard2DShape shape, double pitchX, double pitchY, AngleUV patternAngle, int shapeCountX, int shapeCountY):base(shape, pitchX, pitchY, patternAngle, shapeCountX, shapeCountY)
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
			// vectY is vectX's direction turned a quarter turn, so at angle 0 the steps are
			// (pitchX, 0) and (0, pitchY).
			VectorUV vectY = new VectorUV(- patternAngle.getSine() * pitchY, patternAngle.getCosine() * pitchY);
			for (int i = 0; i < shapeCountY; i++)
			{
				for (int j = 0; j < shapeCountX; j++)
				{
					// Cell (2, 1) lands at 2*vectX + vectY, which is then added to the shape's
					// origin move vector.
					VectorUV vect = vectX.scale(j).add(vectY.scale(i));
					v.add(new Pair(new java.lang.Integer(j), new java.lang.Integer(i)), shape.transform(shapeOriginMoveVector.add(vect), AngleUV.ZERO));
				}
			}
			return v;
		}
	}
}
