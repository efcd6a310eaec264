using com.fenvovio.jgl;
using com.ms.vjsharp.cor;
using com.renvonix.geometry;
namespace com.renvonix.engineering{
	/// <summary>Represents horizontal and/or vertical dimension along any arbitrary axis. This dimension does not rotate with the viewed geometry, however, it does rotate with the tangent point between the viewed geometry and the drawn normal vector of the cited dimension.</summary>
	public abstract class CartesianDimensionUV:DimensionUV
	{
		/// <summary>Starting point of dimension.</summary>
		private OwnedPointHolderUV startHolder;
		
		/// <summary>Ending point of dimension.</summary>
		private OwnedPointHolderUV endHolder;
		
		/// <summary>Used to store perpendicular state of dimension manipulation.</summary>
		private OwnedAxisHolderUV axisHolder;
		
		/// <summary>Stored point used to place dimension.  Only used for movement purposes.</summary>
		private PointUV textPoint;
		
		/// <summary>The distance (radius) between the end PointUV and its text PointUV.</summary>
		private double textPointEndPointOffset;
		
		/// <summary>The angle, relative to the dimension line, between the end PointUV and it's text PointUV</summary>
		private AngleUV textPointDimensionRelativeAngle;
		
		/// <summary>Constructor for a <code>ParallelDistance</code> DimensionUVs.</summary>
		/// <param name="dimStyle"> the <code>DimensionStyle</code> of this dimension</param>
		public CartesianDimensionUV(DimensionStyle dimStyle, EntityHeaderProperties headerProperties):base(dimStyle, headerProperties)
		{
			startHolder = new OwnedPointHolderUV(this);
			endHolder = new OwnedPointHolderUV(this);
			axisHolder = new OwnedAxisHolderUV(this);
			textPoint = null;
		}
		
		/// <summary>Constructor for a <code>ParallelDistance</code> DimensionUVs.</summary>
		/// <param name="dimStyle"> the <code>DimensionStyle</code> of this dimension</param>
		/// <param name="measurementAnnotation"> the <code>DimensionAnnotation</code> of this dimension</param>
		public CartesianDimensionUV(DimensionStyle dimStyle, DimensionAnnotation measurementAnnotation, EntityHeaderProperties headerProperties):base(dimStyle, measurementAnnotation, headerProperties)
		{
			startHolder = new OwnedPointHolderUV(this);
			endHolder = new OwnedPointHolderUV(this);
			axisHolder = new OwnedAxisHolderUV(this);
			textPoint = null;
		}
		
		/// <summary>Aligns the current text point through the specified point, that is, the text of the current dimension is moved alone the current dimension line until the specified point is on the text of the current dimension.</summary>
		/// <param name="alignmentPoint">a point on the specified drawing view</param>
		public override void  alignTextPointThroughPoint(PointUV alignmentPoint)
		{
			// This builds a line through alignmentPoint parallel to the dimension line, then
			// projects the current text onto it. Example: for a horizontal dimension, text (5,3)
			// and point (0,8) give text (5,8).
			AxisUV axis = new AxisUV(alignmentPoint, this.getDimensionLineAngle());
			setTextPoint(axis.getPointProjection(getTextPoint()));
		}
		
		/// <summary>Used to retrieve the axis of the current dimension at the topmost level.</summary>
		/// <returns>the configured axis of the dimension. If there is no current axis, a generic axis from start point to end point is created and returned.</returns>
		public virtual AxisUV getAxis()
		{
			AxisUV axis;
			if (axisHolder.getAxis() != null) {
				axis = axisHolder.getAxis();
			} else {
				// With no axis set, the fallback axis runs from start to end, so the measurement
				// becomes the straight distance.
				axis = new AxisUV(this.getStartPoint(), this.getEndPoint());
			}
			return axis;
		}
		
		/// <summary>Used to retrieve the owned axis holder of this dimension instance.</summary>
		/// <returns>owned axis holder of this dimension instance.</returns>
		public virtual IAxisHolderUV getAxisHolder()
		{
			return this.axisHolder;
		}
		
		/// <summary>Retrieves a collection of all axesholders underneath THIS specific object</summary>
		/// <returns>container of axisholder objects</returns>
		public override Sequence getAxisHolders()
		{
			Array axisHolders = new Array();

			if (axisHolder != null) {
				axisHolders.add(axisHolder);
			}
			return axisHolders;
		}
		
		/// <summary>Used to retrieve the distance value of this cartesian dimension.</summary>
		/// <returns>computed or actual distance value of this dimension instance</returns>
		public virtual double getDistance()
		{
			return getDoubleValue();
		}
		
		/// <summary>Used to retrieve the double value holders of this dimension instance.</summary>
		/// <returns>an empty container, as this dimension holds no double value holders.</returns>
		public override Sequence getDoubleValueHolders()
		{
			Array doubleHolders = new Array();

			return doubleHolders;
		}
		
		/// <summary>Used to retrieve the second (ending) point of this dimension instance.</summary>
		/// <returns>the end <code>PointUV</code> of this dimension.</returns>
		public virtual PointUV getEndPoint()
		{
			return endHolder.getPoint();
		}
		
		/// <summary>Used to retrieve the owned point holder of the end point of this dimension instance.</summary>
		/// <returns>owned point holder of the end point of this dimension instance.</returns>
		public override IPointHolderUV getEndHolder()
		{
			return this.endHolder;
		}
		
		/// <summary>Retrieves a collection of all pointholders underneath THIS specific object. This is different than the getPointHolder() which gets all data attached to this object.</summary>
		/// <returns>container of pointholder objects</returns>
		public override Sequence getPointHolders()
		{
			Array pointHolders = new Array();

			if (startHolder != null) {
				pointHolders.add(startHolder);
			}
			if (endHolder != null) {
				pointHolders.add(endHolder);
			}
			return pointHolders;
		}
		
		/// <summary>Used to retrieve the first (starting) point of this dimension instance.</summary>
		/// <returns>the start <code>PointUV</code> of this dimension.</returns>
		public virtual PointUV getStartPoint()
		{
			return startHolder.getPoint();
		}
		
		/// <summary>Used to retrieve the owned point holder of the starting point of this dimension instance.</summary>
		/// <returns>owned point holder of the start point of this dimension instance.</returns>
		public override IPointHolderUV getStartHolder()
		{
			return this.startHolder;
		}
		
		/// <summary>Used to retrieve the point used to place the text of this dimension.</summary>
		/// <returns>the point used to place this dimensions text</returns>
		public override PointUV getTextPoint()
		{
			// The text point is stored as an offset and angle relative to the end point and the
			// dimension line. It is rebuilt here, so the text follows when the end point moves or
			// the line rotates. Example: end (10,0), line angle 0, offset 3 and relative angle 90
			// degrees give (10,3). Moving the end to (20,0) gives (20,3).
			this.textPoint = getEndPoint().getRadialPoint(getDimensionLineAngle().add(textPointDimensionRelativeAngle), textPointEndPointOffset);

			return this.textPoint;
		}
		
		/// <summary>Used to determine whether or not this dimension instance can be moved to a certain plane in the 3-dimension space</summary>
		/// <param name="sourceViewPlane">the source <code>PlaneXYZ</code> of the dimension instance.</param>
		/// <param name="activeViewPlane"> the active <code>PlaneXYZ</code> of a drawing view.</param>
		/// <returns>flag - whether or not the dimension is eligible to be moved onto the specified view</returns>
		public override bool isEligibleToMove(PlaneXYZ sourceViewPlane, PlaneXYZ activeViewPlane)
		{
			CartesianDimensionUV dim = this;

			return activeViewPlane.isParallel(dim.getDimensionVector(sourceViewPlane));
		}
		
		/// <summary>Used to query whether or not this dimension instance is horizontal.</summary>
		/// <returns>flag - whether or not this dimension instance is horizontal</returns>
		public virtual bool isHorizontal()
		{
			return ((AxisUV.AXIS_U.Equals(axisHolder.getAxis())));
		}
		
		/// <summary>Used to determine whether or not this dimension instance is parallel to a certain plane in the 3-dimension space</summary>
		/// <returns>flag - whether or not the dimension is parallel to the current plane</returns>
		public virtual bool isParallel()
		{
			return (axisHolder.isPerpendicular());
		}
		
		/// <summary>Used to query whether or not this dimension instance is vertical.</summary>
		/// <returns>flag - whether or not this dimension instance is vertical</returns>
		public virtual bool isVertical()
		{
			return ((AxisUV.AXIS_V.Equals(axisHolder.getAxis())));
		}
		
		/// <summary>Used to determine whether or not this dimension instance is eligible to be removed due to clipping.</summary>
		/// <param name="clipperSet">the set of data used to determine whether or not this dimension is can be removed from the geometry.</param>
		/// <param name="paperSpaceScale">the scale of the view when it is printed</param>
		/// <returns>flag - whether or not the dimension is eligible to be removed due to clipping</returns>
		public override bool isRemovedByClipping(Sequence clipperSet, double paperSpaceScale)
		{
			bool resolution = false;
			
			Sequence clipperSetHolder = getClipperSet();
			setClipperSet(clipperSet);
			// The caller's clipper set is swapped in only for these checks and then restored. The
			// dimension is removed if either end point is clipped away.
			if (getClippedPoint(getStartPoint()) == null || getClippedPoint(getEndPoint()) == null) {
				resolution = true;
			}
			setClipperSet(clipperSetHolder);
			
			return (resolution);
		}
		
		/// <summary>Modifies the current dimension by setting the three points that are configurable by the user.</summary>
		/// <param name="startPoint"> the starting point of the dimension</param>
		/// <param name="endPoint"> the ending point of the dimension</param>
		/// <param name="textPoint"> the point where the dimension will be placed</param>
		public virtual void  modifyDimension(PointUV startPoint, PointUV endPoint, PointUV textPoint)
		{
			// Both points must be set before setTextPoint, because it measures the text against
			// the new end point and line angle.
			endHolder.setPoint(endPoint);
			startHolder.setPoint(startPoint);
			
			this.setTextPoint(textPoint);
		}
		
		/// <summary>Sets the owned axis holder of the current dimension instance.</summary>
		/// <param name="axisHolder">owned axis holder of the current dimension instance.</param>
		public virtual void  setAxisHolder(OwnedAxisHolderUV axisHolder)
		{
			this.axisHolder = axisHolder;
			axisHolder.setOwner(this);
		}
		
		/// <summary>Sets the owned point holder of the ending point of the current dimension instance.</summary>
		/// <param name="endHolder">owned point holder of the ending point of the current dimension instance.</param>
		public virtual void  setEndHolder(OwnedPointHolderUV endHolder)
		{
			this.endHolder = endHolder;
			endHolder.setOwner(this);
		}
		
		/// <summary>Used to set this dimension instance to be horizontal.</summary>
		/// <post>this dimension instance is configured to be horizontal.</post>
		public virtual void  setHorizontal()
		{
			setAxis(AxisUV.AXIS_U, false);
			resetCachedData();
		}
		
		/// <summary>Sets the owned point holder of the starting point of the current dimension instance.</summary>
		/// <param name="startHolder">owned point holder of the starting point of the current dimension instance.</param>
		public virtual void  setStartHolder(OwnedPointHolderUV startHolder)
		{
			this.startHolder = startHolder;
			startHolder.setOwner(this);
		}
		
		/// <summary>Used to set the point that the text of this dimension will be centered on.</summary>
		/// <param name="textPoint">the text of this dimension will be centered on.</param>
		public override void  setTextPoint(PointUV textPoint)
		{
			this.textPoint = textPoint;
			// This records polar values relative to the end point, as read back by getTextPoint.
			// Example: end (10,0) and text (10,3) on a 0-degree line give offset 3 and angle 90
			// degrees.
			textPointEndPointOffset = this.getEndPoint().distance(textPoint);
			textPointDimensionRelativeAngle = this.getEndPoint().findAngle(textPoint).subtract(this.getDimensionLineAngle());
		}
		
		/// <summary>Used to set this dimension instance to be vertical.</summary>
		/// <post>this dimension instance is configured to be vertical.</post>
		public virtual void  setVertical()
		{
			setAxis(AxisUV.AXIS_V, false);
			resetCachedData();
		}//************************************************************//
		// protected
		//************************************************************//
		
		/// <summary>Used to calculate the measurement value which is configured in the style of this dimension.</summary>
		/// <postcondition>the measurement value has been calculated</postcondition>
		[JavaFlags(4)]
		public override double calculateMeasurement()
		{
			// Measures only the component along the axis. Example: start (0,0) and end (3,4) give
			// 3 on AXIS_U, 4 on AXIS_V and 5 with the fallback axis.
			AxisUV axis = getAxis();
			PointUV startProjection = axis.getPointProjection(getStartPoint());
			PointUV endProjection = axis.getPointProjection(getEndPoint());
			return startProjection.distance(endProjection);
		}
		
		[JavaFlags(4)]
		public virtual OwnedAxisHolderUV getAxisHolderLocal()
		{
			return this.axisHolder;
		}
		
		[JavaFlags(4)]
		public virtual double getConvertedDoubleValue()
		{
			// This is the straight distance between the points, ignoring the axis, so for (0,0) to
			// (3,4) it is 5 even when the dimension is horizontal.
			return startHolder.getPoint().distance(endHolder.getPoint());
		}
		
		/// <summary>Used to retrieve the angle of the current dimension line.</summary>
		/// <returns>the current dimension line.</returns>
		[JavaFlags(4)]
		public virtual AngleUV getDimensionLineAngle()
		{
			PointUV startProjection = getAxis().getPointProjection(getStartPoint());
			PointUV endProjection = getAxis().getPointProjection(getEndPoint());
			AngleUV solution;
			// When both projections coincide, for example points stacked vertically on a
			// horizontal axis, there is no direction between them, so the axis angle is used.
			if (startProjection.distance(endProjection) < 1e-06) {
				solution = getAxis().findAngle();
			} else {
				solution = startProjection.findAngle(endProjection);
			}
			return solution;
		}
		
		[JavaFlags(4)]
		public virtual void setAxis(AxisUV axis, bool isPerpendicular)
		{
			// The perpendicular flag and axis change together, then cached data is reset so
			// measurements are recomputed.
			axisHolder.setPerpendicular(isPerpendicular);
			axisHolder.setAxis(axis);
			resetCachedData();
		}
		
		/// <summary>Used to retrieve the normal (drawn) vector based off of the current dimension</summary>
		/// <param name="viewPlane">the view plane of the current dimension.</param>
		/// <returns>the normal (drawn) vector of the current dimension.</returns>
		private VectorXYZ getDimensionVector(PlaneXYZ viewPlane)
		{
			// isEligibleToMove uses this direction mapped into 3D to test whether it lies parallel
			// to the target view plane.
			return viewPlane.mapUVtoXYZ(this.getAxis().findAngle().asVector());
		}
	}
}
