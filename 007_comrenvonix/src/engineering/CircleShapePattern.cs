using com.fenvovio.jgl;
using com.ms.vjsharp.cor;
namespace com.renvonix.engineering{
	/// <summary>Defines a circular pattern of shapes and underlying API for manipulating the pattern.</summary>
	public class CircleShapePattern:Standard2DShapePattern
	{
		
		private double radius;
		private bool applyAngleVector;

		//************************************************************
		// public interface
		//************************************************************
		
		/// <summary>Constructor for circular shape pattern.</summary>
		/// <param name="shape">Shape type used in pattern.</param>
		/// <param name="radius">Circle radius.</param>
		/// <param name="startAngle">Starting angle for pattern.</param>
		/// <param name="shapeCount">Number shapes in pattern.</param>
		/// <param name="applyAngleVector">Flag indicating whether individual shapes are to also have an angle change (more complex use of the shape angle).</param>
		public CircleShapePattern(Standard2DShape shape, double radius, com.renvonix.geometry.AngleUV startAngle, int shapeCount, bool applyAngleVector):base(shape, startAngle, shapeCount)
		{
			this.radius = radius;
			this.applyAngleVector = applyAngleVector;
		}
		
		/// <summary>Returns the representation of the patterned shape.</summary>
		/// <returns>Instance of a shape pattern.</returns>
		public override HashMap getPatternShapes()
		{
			HashMap solution = new HashMap();
			
			int numShapes = getNumShapes();
			double radius = getRadius();
			com.renvonix.geometry.AngleUV startAngle = getStartAngle();
			// The step is a full turn split evenly. Example: 4 shapes give 90 degrees.
			com.renvonix.geometry.AngleUV angleDivision = com.renvonix.geometry.AngleUV.TWO_PI.divideBy(numShapes);
			com.renvonix.geometry.AngleUV runningAngle = null;
			Standard2DShape unitShape = getShape();
			com.renvonix.geometry.VectorUV moveVector = unitShape.computeShapeOriginMoveVector();
			
			int cardinality;
			com.renvonix.geometry.VectorUV radialMoveVector;
			com.renvonix.geometry.AngleUV shapeRotationAngle;
			for (cardinality = 0; cardinality < numShapes; cardinality++) {
				// The angles run start, start + step, and so on. Example: start 30 degrees with 4
				// shapes gives 30, 120, 210 and 300. At radius 10 the 30-degree copy moves by
				// (8.66, 5).
				if (cardinality == 0) {
					runningAngle = startAngle;
				} else {
					runningAngle = runningAngle.add(angleDivision);
				}
				radialMoveVector = new com.renvonix.geometry.VectorUV(runningAngle.getCosine() * radius, runningAngle.getSine() * radius);
				// Each copy is rotated by its position angle only when the angle flag is set,
				// otherwise it keeps its original orientation.
				shapeRotationAngle = getAngleVector() == false?com.renvonix.geometry.AngleUV.ZERO:runningAngle;
				// Keys are pairs of (0, index), so each copy has a distinct key in the map.
				solution.add(new Pair(new java.lang.Integer(0), new java.lang.Integer(cardinality)), unitShape.transform(moveVector.add(radialMoveVector), shapeRotationAngle));

			}
			return (solution);
		}
		
		/// <summary>Returns the pattern's radius.</summary>
		/// <returns>Pattern radius.</returns>
		public virtual double getRadius()
		{
			double temp = radius;
			return (temp);
		}
		
		/// <summary>Returns the pattern's starting angle.</summary>
		/// <returns>Pattern starting angle.</returns>
		public virtual com.renvonix.geometry.AngleUV getStartAngle()
		{
			com.renvonix.geometry.AngleUV temp = getAngle();
			return (temp);
		}
		
		/// <summary>Returns the pattern angle flag.</summary>
		/// <returns>Pattern angle flag.</returns>
		public virtual bool getAngleVector()
		{
			bool temp = applyAngleVector;
			return (temp);
		}
		
		/// <summary>Sets the pattern radius.</summary>
		/// <param name="radius">Pattern radius.</param>
		public virtual void  setRadius(double radius)
		{
			this.radius = radius;
		}
		
		/// <summary>Sets the pattern starting angle.</summary>
		/// <param name="startAngle">Pattern starting angle.</param>
		public virtual void  setStartAngle(com.renvonix.geometry.AngleUV startAngle)
		{
			setAngle(startAngle);
		}
		
		/// <summary>Sets the pattern angle flag.</summary>
		/// <param name="applyAngleVector">Pattern angle flag.</param>
		public virtual void  setAngleVector(bool applyAngleVector)
		{
			this.applyAngleVector = applyAngleVector;
		}
		//************************************************************
		// protected interface
		//************************************************************
		
		/// <summary>Set the parameters which are unique to this shape</summary>
		/// <param name="indexedParameters">the <code>HashMap</code> of parameters to supply to this shape</param>
		public override void  setIndexedParameters(HashMap indexedParameters)
		{
			base.setIndexedParameters(indexedParameters);
			// The radius is replaced only when the parameter map supplies one, otherwise the
			// current radius stays.
			com.renvonix.parametrics.IDoubleParameter rad = (com.renvonix.parametrics.IDoubleParameter) indexedParameters.get(CIRCLE_PATTERN_RADIUS_KEY);
			if (rad != null) {
				this.radius = rad.getDoubleValue();
			}
		}
	}
}
