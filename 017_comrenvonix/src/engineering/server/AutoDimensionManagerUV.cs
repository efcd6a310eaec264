/*
 * Runs the constraint context's automatic dimensioning in up to ten prioritized passes and stops
 * once the definition's constraint balance is no longer positive. addAutoDimensions caches the
 * system axes and snap point, suppresses evaluation, and then works through the levels. For each
 * level it registers an AutoDimensionOption built from the selection, calls autoDimension with
 * this manager, and re-reads the balance. The interface methods do the per-candidate work:
 * getAutoDimensionWeight scores candidates, rejecting any that touch the cached system geometry
 * and applying checks that depend on the current level. createAutoDimension builds radial or
 * diametric, angular or linear dimensions and registers each one with the session. onTerminate
 * clears the per-run state and turns evaluation back on.
 */
namespace com.renvonix.engineering.server
{
	using System;
	
	using com.renvonix.constraint;
	using com.renvonix.constraint.server;
	using com.renvonix.geometry;
	using com.renvonix.dcm;
	using com.renvonix.net;
    using com.renvonix.utils;
	using com.fenvovio.jgl;
    using DCMUTILSLib;
    using COMCallbackWrappers.dcm;
	
	public class AutoDimensionManagerUV : IApplicationAutoDimManagerUV, IDCM2Constants
	{
		/// <summary>
		/// Supplies the definition, constraint context, dimension style, unit options and the
		/// evaluation switch; every dimension built here is registered through it.
		/// </summary>
		private BlockDefinitionSession session;
		/// <summary>
		/// Created on first use by getDimensionHeaderProperties and then shared by every dimension
		/// this manager builds; onTerminate does not reset it.
		/// </summary>
		private EntityHeaderProperties dimensionHeaderProperties;
		/// <summary>
		/// The four formats are overwritten on each addAutoDimensions call and are not cleared
		/// afterwards; each create method builds its Measurement from the matching one.
		/// </summary>
		private MeasurementFormat distanceFormat;
		private MeasurementFormat angularFormat;
		private MeasurementFormat radialFormat;
		private MeasurementFormat diametricFormat;
		
		private bool abortStatus = false;

        //current stuff
        IApplicationGeometryUVCallback systemHorizontalAxis = null;
        /// <summary>
        /// The three system geometries are filled only between onInitialize and onTerminate, and
        /// getAutoDimensionWeight compares both candidates against all three.
        /// </summary>
        IApplicationGeometryUVCallback systemVerticalAxis = null;
        IApplicationGeometryUVCallback systemOriginPoint = null;

		/// <summary>
		/// Advanced by the loop in addAutoDimensions and read by getAutoDimensionWeight to pick the
		/// overlap check at level 5 and the shared-primitive check at level 4.
		/// </summary>
		private int currentOptionLevel = 0; //see getAutoDimensionOption (int optionLevel) for list of levels.
		/// <summary>
		/// A null value means no selection, which is the only case where levels 0 and 1 produce an
		/// option.
		/// </summary>
		private Sequence geometries; //contains the selected geometries
		
		//0 to (ADL_MAX_LEVEL - 1) are the levels
		private static int ADL_MAX_LEVEL = 10;
		//these are in order of priority
		private const int ADL_SYMM_PAIRS = 0;
		private const int ADL_SYMM_AXES = 1;
		private const int ADL_RADII = 2;
		private const int ADL_ANGLES = 3;
		/// <summary>
		/// Level 4 registers the same option as level 8; only the weight check, which requires both
		/// points to lie on one primitive, sets it apart.
		/// </summary>
		private const int ADL_PP_DIST_SAME_PRIMITIVE = 4;
		/// <summary>
		/// Levels 5 and 6 register identical options; at level 5 getAutoDimensionWeight accepts
		/// only line pairs that overlap and gives weight 1, while level 6 keeps the default weight.
		/// </summary>
		private const int ADL_LL_DIST_LADDER_ON = 5;
		private const int ADL_LL_DIST_LADDER_OFF = 6;
		private const int ADL_PL_DIST = 7;
		private const int ADL_PP_DIST_DIFF_PRIMITIVE = 8;
		private const int ADL_ALL_OTHERS = 9;

		public AutoDimensionManagerUV (BlockDefinitionSession session)
		{
			this.session = session;
		}

		/// <summary>
		/// Returns true only if the passes changed the constraint balance, and returns false at
		/// once when the starting balance is zero or less. Example with a selection: starting
		/// balance 5; levels 0 and 1 yield no option and are skipped without a pass; level 2 brings
		/// the balance to 2 and level 3 brings it to 0; the loop stops and the method returns true
		/// because 5 differs from 0.
		/// </summary>
		public virtual bool addAutoDimensions (Sequence geometries,
                        MeasurementFormat distanceFormat,
                        MeasurementFormat angularFormat,
                        MeasurementFormat radialFormat,
                        MeasurementFormat diametricFormat)
		{
			ConstraintContextUV cc = session.getDefinitionLocal().getConstraintContext();
			
			this.distanceFormat = distanceFormat;
			this.angularFormat = angularFormat;
			this.radialFormat = radialFormat;
			this.diametricFormat = diametricFormat;
			
			// Must run before getConstraintBalance, because it turns evaluation suppression on,
			// and getConstraintBalance lifts suppression only around its own evaluation. It also
			// caches the system geometry that the weight method needs.
			onInitialize();
			this.geometries = geometries;
			
			bool result = true;
			
			int constraintBalance = getConstraintBalance();
			int initialConstraintBalance = constraintBalance;
			if (constraintBalance <= 0) {
				// The early exit still terminates, so evaluation is turned back on and the
				// selection is dropped.
				onTerminate();
				return false;
			} else {
				// A level with no option only advances the level without calling autoDimension, so
				// at most ten passes run.
				while (constraintBalance > 0 && currentOptionLevel < ADL_MAX_LEVEL) {
					if (setCurrentAutoDimensionOption())
					{
						cc.autoDimension (this);
						// The balance is re-read after every pass so that lower-priority levels
						// run only while it stays positive.
						constraintBalance = getConstraintBalance(); 
						currentOptionLevel++;
					}
					else
						currentOptionLevel++;
				}
				
				int finalConstraintBalance = constraintBalance;
				
				onTerminate();
				// Compares only the start and end values, so passes that leave the balance where
				// it began report false.
				return initialConstraintBalance != finalConstraintBalance;
			}
			
		}
		
		public virtual void setAbortStatus (bool abortStatus)
		{
			this.abortStatus = abortStatus;
		}
	
		/// <summary>
		/// Dispatches on the location dimension type; radius uses only ag1, and any other type
		/// creates nothing.
		/// </summary>
		public virtual void createAutoDimension (int type, 
		                                double value, 
		                                IApplicationGeometryUV ag1, 
		                                IApplicationGeometryUV ag2, 
		                                bool hasHelpPoint1, 
		                                double hpt1U,
		                                double hpt1V, 
		                                bool hasHelpPoint2, 
		                                double hpt2U, 
		                                double hpt2V, 
		                                double hPar1,
		                                double hPar2) {
		                                
		    switch (type) {
		        case IDCM2Constants.DCM2_LOCATION_DIMENSION_TYPE_RADIUS:
		            createCircularAutoDimension (value, ag1);
		            break;
		        case IDCM2Constants.DCM2_LOCATION_DIMENSION_TYPE_ANGLE:
		            createAngularAutoDimension (value, ag1, ag2);
		            break;
		        case IDCM2Constants.DCM2_LOCATION_DIMENSION_TYPE_LINEAR:
		            createDistanceAutoDimension (value, ag1, ag2);
		            break;
		    
		    }
		
		}

		 
		/// <summary>
		/// Both onInitialize and onTerminate reset this flag to false, so an abort set outside a
		/// run does not carry into the next one.
		/// </summary>
		public virtual bool getAbortStatus()
		{
			return abortStatus;
		}
		
		
		/// <summary>
		/// Checks run in this order: unknown dimension type, system axes or origin on either side,
		/// wrong geometry order, then a check that depends on the type and level. Any failure
		/// returns -1.
		/// </summary>
		public virtual double getAutoDimensionWeight (int type, double value,
				IApplicationGeometryUV ag1, IApplicationGeometryUV ag2,
				bool hasHelpPoint1, double hpt1U, double hpt1V,
				bool hasHelpPoint2, double hpt2U, double hpt2V,
				double hPar1, double hPar2)
		{
           /*Weight of 1 - means a good candidate.
            Weight of < 0 / -1 - means very bad.  Such a weighted dimension will not be used.
           */
            if (type != IDCM2Constants.DCM2_LOCATION_DIMENSION_TYPE_RADIUS && type != IDCM2Constants.DCM2_LOCATION_DIMENSION_TYPE_LINEAR && type != IDCM2Constants.DCM2_LOCATION_DIMENSION_TYPE_ANGLE)
                return -1;

            //never dimension to the system axes or the origin
            if (systemHorizontalAxis.Equals(ag1) || systemVerticalAxis.Equals(ag1) || systemOriginPoint.Equals(ag1)
                || systemHorizontalAxis.Equals(ag2) || systemVerticalAxis.Equals(ag2) || systemOriginPoint.Equals(ag2))
                return -1;

            // Left at 1 for radius dimensions and for linear dimensions at levels other than 4 and
            // 5.
            double WEIGHT = 1;
            double pi = Math.PI;
            // Two degrees expressed in radians, about 0.0349; subtracting it pushes angles that
            // fold to two degrees or less to a weight of zero or below.
            double angleOffset = 2 * pi / 180;

            int type1 = -1;
            int type2 = -1;
            int status1 = -1;
            int status2 = -1;
            if (ag1 != null)
            {
                type1 = ag1.getType();
                status1 = ag1.getStatus();
            }
            if (ag2 != null)
            {
                type2 = ag2.getType();
                status2 = ag2.getStatus();
            }

            // Callers must pass the geometry with the lower type first; a reversed pair is logged
            // and rejected.
            if (ag2 != null && type2 < type1)
            {
                java.lang.System.@out.println("Warning: Geometry type wrong order in getAutoDimensionWeight ()!");
                return -1;
            }

            switch (type)
            {
                case IDCM2Constants.DCM2_LOCATION_DIMENSION_TYPE_ANGLE:
                {
                    // Both geometries are cast to reference axes whose owning primitives hold
                    // lines; the lines are then compared by their end points.
                    IReferenceAxisUV raxis1 = (IReferenceAxisUV) ApplicationGeometryUV.getApplicationGeometry (ag1).getReferenceFigure ();
                    IReferenceAxisUV raxis2 = (IReferenceAxisUV) ApplicationGeometryUV.getApplicationGeometry (ag2).getReferenceFigure ();
                    LineUV line1 = (LineUV)findPrimitiveForPrimaryReferenceFigure(raxis1).getFigure();
                    LineUV line2 = (LineUV)findPrimitiveForPrimaryReferenceFigure(raxis2).getFigure();

                    //the lines must share an end point
                    if (!line1.getStart().Equals(line2.getStart()) && !line1.getStart().Equals(line2.getEnd())
                        && !line1.getEnd().Equals(line2.getStart()) && !line1.getEnd().Equals(line2.getEnd()))
                        return -1;

                    //find quadrant and distort
                    while (value > (pi / 2))
                    {
                        // Folds the angle into the first quadrant; for example, 100 degrees (1.745
                        // rad) becomes 10 degrees (0.1745 rad), while exactly 90 degrees is left
                        // unchanged.
                        value = value - (pi / 2);
                    }
                    // Continuing the example, 0.1745 minus 0.0349 gives a weight of about 0.1396,
                    // so angles near a multiple of 90 degrees score highest.
                    WEIGHT = WEIGHT * (value - angleOffset);

                    //make double sided weight
                    bool ag1OwnerIsSelectedSketch = (status1 == 1);
                    // A status of 1 on either geometry doubles the weight, turning 0.1396 into
                    // about 0.2793.
                    bool ag2OwnerIsSelectedSketch = (status2 == 1);
                    if (ag1OwnerIsSelectedSketch || ag2OwnerIsSelectedSketch)
                        WEIGHT = 2 * WEIGHT;
                    break;
                }
                case IDCM2Constants.DCM2_LOCATION_DIMENSION_TYPE_LINEAR:
                {
                    if (currentOptionLevel == ADL_LL_DIST_LADDER_ON)
                    {
                        IReferenceAxisUV raxis1 = (IReferenceAxisUV) ApplicationGeometryUV.getApplicationGeometry (ag1).getReferenceFigure ();
                        IReferenceAxisUV raxis2 = (IReferenceAxisUV) ApplicationGeometryUV.getApplicationGeometry (ag2).getReferenceFigure ();
                        LineUV line1 = (LineUV)findPrimitiveForPrimaryReferenceFigure(raxis1).getFigure();
                        LineUV line2 = (LineUV)findPrimitiveForPrimaryReferenceFigure(raxis2).getFigure();
                        // Projects both ends of the second line onto the first line to test for
                        // overlap along the first line's direction.
                        PointUV projectedStart = line1.getProjection(line2.getStart());
                        PointUV projectedEnd = line1.getProjection(line2.getEnd());

                        //the lines must overlap
                        if (!line1.isPointOnSegment(projectedStart) && !line1.isPointOnSegment(projectedEnd)
                            && !line1.getStart().Equals(projectedStart) && !line1.getEnd().Equals(projectedStart)
                            && !line1.getStart().Equals(projectedEnd) && !line1.getEnd().Equals(projectedEnd))
                            return -1;
                        // At this level an accepted pair always returns exactly 1, bypassing the
                        // WEIGHT variable.
                        return 1;
                    }
                    if (currentOptionLevel == ADL_PP_DIST_SAME_PRIMITIVE)
                    {
                        IReferencePointUV rpoint1 = (IReferencePointUV) ApplicationGeometryUV.getApplicationGeometry (ag1).getReferenceFigure ();
                        IReferencePointUV rpoint2 = (IReferencePointUV) ApplicationGeometryUV.getApplicationGeometry (ag2).getReferenceFigure ();
                        // Only primitives related to the first point are searched, and a match
                        // needs both points among one primitive's reference figures.
                        Sequence related = session.findPrimitivesRelatedTo(rpoint1);

                        //both points must lie on the same primitive
                        ForwardIterator iterator = related.start();
                        while (!iterator.atEnd())
                        {
                            Sequence refFigures = ((IBlockPrimitive)iterator.nextElement()).getReferenceFigures();
                            if (refFigures.contains(rpoint1) && refFigures.contains(rpoint2))
                                return 1;
                        }
                        return -1;
                    }
                    // Linear candidates at every other level fall through and keep the default
                    // weight.
                    break;
                }
            }

            return WEIGHT;
        }

		//automatic dimension helper methods
		
		private void createAngularAutoDimension (double value,  IApplicationGeometryUV ag1, IApplicationGeometryUV ag2) {
		    IReferenceAxisUV raxis1 = (IReferenceAxisUV) ApplicationGeometryUV.getApplicationGeometry (ag1).getReferenceFigure ();
		    IReferenceAxisUV raxis2 = (IReferenceAxisUV) ApplicationGeometryUV.getApplicationGeometry (ag2).getReferenceFigure ();
		    BlockPrimitive primitive1 = (BlockPrimitive)findPrimitiveForPrimaryReferenceFigure (raxis1);
		    BlockPrimitive primitive2 = (BlockPrimitive)findPrimitiveForPrimaryReferenceFigure (raxis2);
		    
		    AxisUV axis1 = raxis1.getAxis();
		    AxisUV axis2 = raxis2.getAxis();
		    
		    // Places the text midway between the two primitives' midpoints; the reference points
		    // on each primitive nearest that spot become the dimension's extension points.
		    PointUV textPoint = primitive1.getFigure().getMidpoint().midPoint(primitive2.getFigure().getMidpoint());
		    IReferencePointUV rpoint1 = primitive1.findNearestReferencePoint(textPoint);
		    IReferencePointUV rpoint2 = primitive2.findNearestReferencePoint(textPoint);
		    PointUV p1 = rpoint1.getPoint();
		    PointUV p2 = rpoint2.getPoint();
		     
		    DimensionStyle style = session.getDimensionStyle();

		    Measurement measurement = new Measurement (0, angularFormat);
		    measurement.setTolerance (new Tolerance(style, true));
		    UnitOptions unitOptions = session.getUnitOptions();
		    // Applies the current dimension style to the measurement before the annotation is
		    // built from it.
		    DimensionAnnotation.updateForModifiedDimensionStyle(measurement, 2, unitOptions, false, style, false);
		
		    DimensionAnnotation annotation = new DimensionAnnotation(style, unitOptions, getDimensionHeaderProperties(), measurement, new TextBundle(style.dimTextFont));
            
		    AngularDimensionUV aDim = new AngularDimensionUV (style, annotation, getDimensionHeaderProperties(), 0, 
		                axis1, axis2, p1, p2, textPoint);
		    aDim.fixQuadrantDirection ();
		
		    // A dual annotation is created only when the style asks for one, and it is refreshed
		    // against the finished dimension.
		    if (style.showDualDimensions) {
		        DimensionAnnotation dual = annotation.createDualDimensionAnnotation(annotation.getUnitOptions(), aDim);
		        aDim.setDualAnnotation(dual);
		        dual.updateForModifiedDimensionStyle(aDim);
		    }
		        
		    // Registers the dimension with both axes and both reference points, so the session
		    // links it to the underlying figures.
		    session.newAngularDimension (aDim, raxis1, raxis2, rpoint1, rpoint2, true);
		}
		
		/// <summary>
		/// The reference point is taken at the primitive figure's centroid, and the reference
		/// circle supplies the center and radius.
		/// </summary>
		private void createCircularAutoDimension (double value, IApplicationGeometryUV ag) {
		    IReferenceCircleUV rcircle = (IReferenceCircleUV) ApplicationGeometryUV.getApplicationGeometry (ag).getReferenceFigure ();
		    BlockPrimitive primitive = (BlockPrimitive)findPrimitiveForPrimaryReferenceFigure (rcircle);
		    IReferencePointUV referencePoint = primitive.getReferencePoint((primitive.getFigure ()).getCentroid ());
		    FigureUV figure = primitive.getFigure ();
		    
		    DimensionStyle style = session.getDimensionStyle ();
		    // With style option 0, an arc gets a radial dimension and a full circle gets a
		    // diametric one; any other option value is used directly as the dimension type.
		    int dimensionType = DimensionUV.DIAMETER;
		    if (style.diametricDimensionOption == 0) {
		        if (figure is CircularArcUV)
		            dimensionType = DimensionUV.RADIAL;
		    } else {
		        dimensionType = style.diametricDimensionOption;
		    }
		    
		    PointUV center = rcircle.getCenter ();
		    double radius = rcircle.getRadius ();
		    // Non-radial text sits midway between the center and the circle point at parameter
		    // 0.375. Radial text sits midway between the center and the midpoint of the arc's
		    // start-to-end chord.
		    PointUV textPoint = (dimensionType != DimensionUV.RADIAL ? center.midPoint(rcircle.getCircle().getParametricPoint(0.375)) :
						 center.midPoint (figure.getStart().midPoint( figure.getEnd()) ) );
		
            MeasurementFormat format = DimensionUV.RADIAL == dimensionType ? radialFormat : diametricFormat;

		    Measurement measurement = new Measurement (0, format, new Tolerance(style, false));
            DimensionAnnotation.updateForModifiedDimensionStyle(measurement, DimensionUV.DIAMETER, null, dimensionType == DimensionUV.RADIAL, style, false);
		    DimensionAnnotation annotation = new DimensionAnnotation(style, session.getUnitOptions(), getDimensionHeaderProperties(), measurement,
		                    new TextBundle(style.dimTextFont));
		        
		 
		    CircularDimensionUV dim = null;
		    // Radial and circular diametric dimensions take their placement from the text point;
		    // the remaining type also needs a dimension line angle derived from it.
		    if (dimensionType == DimensionUV.RADIAL)
		        dim = CircularDimensionUV.newRadialDimension (style, annotation, getDimensionHeaderProperties(), center, radius, textPoint, primitive);
		    else if (dimensionType == DimensionUV.DIAMETER)
		        dim = CircularDimensionUV.newCircularDiametricDimension (style, annotation, getDimensionHeaderProperties(), center, radius, textPoint);
		    else
		        dim = CircularDimensionUV.newLinearDiametricDimension (style, annotation, getDimensionHeaderProperties(), center, radius, textPoint, /*angle*/ getDimensionLineAngle (center, textPoint));
		    

            if (style.showDualDimensions)
            {
                DimensionAnnotation dual = annotation.createDualDimensionAnnotation(annotation.getUnitOptions(), dim);
                dim.setDualAnnotation(dual);
                dual.updateForModifiedDimensionStyle( dim );
            }

		    session.newCircularDimension (dim, rcircle, referencePoint, true);
		}

		/*Rounds the angle from the center to the text point to a multiple of 5 degrees
		 * and turns it by a quarter turn to get the dimension line angle.
		 */
		
		private AngleUV getDimensionLineAngle (PointUV center, PointUV textPoint) {
		    double inc = 5; //hopefully generic to allow adjusting for UV to UVN
		    double theta = center.findAngle (textPoint).getDegrees();
		    // Example: a text point at 37 degrees from the center gives 37/5 = 7.4, which rounds
		    // to 7, so 35 degrees; adding a quarter turn yields 125 degrees.
		    double rave = java.lang.Math.round (theta / inc) * inc;
					    
		    AngleUV res = (AngleUV.fromDegrees(rave).add(AngleUV.HALF_PI));
		    return (res);
		}

		/// <summary>
		/// Handles only axis-axis, axis-point and point-point pairs and returns silently for
		/// anything else.
		/// </summary>
		private void createDistanceAutoDimension (double value, IApplicationGeometryUV ag1, IApplicationGeometryUV ag2) {
            IReferenceFigureUV refFig1 = ApplicationGeometryUV.getApplicationGeometry(ag1).getReferenceFigure();
		    IReferenceFigureUV refFig2 = ApplicationGeometryUV.getApplicationGeometry(ag2).getReferenceFigure();
		    
		    //check for an estblished case
		    bool axisAxis = ((refFig1 is IReferenceAxisUV) && (refFig2 is IReferenceAxisUV));
		    bool axisPoint = ((refFig1 is IReferenceAxisUV) && (refFig2 is IReferencePointUV)) || ((refFig1 is IReferencePointUV) && (refFig2 is IReferenceAxisUV));
		    bool pointPoint = ((refFig1 is IReferencePointUV) && (refFig2 is IReferencePointUV));
		    
		    //otherwise we don't know what we are doing
		    if (!axisAxis && !axisPoint && !pointPoint)
		        return;
		     
		    IReferenceFigureUV tempRefFig;
		    // The swap puts the point first in the axis-point case, so later code can always read
		    // refFig1 as the point and refFig2 as the axis.
		    if (axisPoint && (refFig2 is IReferencePointUV)) {
		        tempRefFig = refFig1; refFig1 = refFig2; refFig2 = tempRefFig;
		    }
		    
		    BlockPrimitive primitive1 = (BlockPrimitive)findPrimitiveForPrimaryReferenceFigure (refFig1);
		    BlockPrimitive primitive2 = (BlockPrimitive)findPrimitiveForPrimaryReferenceFigure (refFig2);
		    
		    // The lookup can return null, so figures are read only through a null check here.
		    FigureUV figure1 = (primitive1==null?null:primitive1.getFigure());
		    FigureUV figure2 = (primitive2==null?null:primitive2.getFigure());
		    
		    //we need to establish p1, p2, and textLine.  For axes we use the nearest reference points to the midpoint
		    // between the figures, for points the point itself
		    IReferencePointUV rpoint1 = null;
            IReferencePointUV rpoint2 = null;
		    PointUV p1 = null;
		    PointUV p2 = null;
		    PointUV textPoint = null;
		    AxisUV ortho = null;
		    if (axisAxis) 
		    {
                // For two axes the text goes midway between the line midpoints, and the
                // measurement direction is perpendicular to the first axis.
                textPoint = figure1.getMidpoint().midPoint(figure2.getMidpoint());

                rpoint1 = primitive1.findNearestReferencePoint(textPoint);
                rpoint2 = primitive2.findNearestReferencePoint(textPoint);
                p1 = rpoint1.getPoint();
                p2 = rpoint2.getPoint();

		        ortho = ((IReferenceAxisUV)refFig1).getAxis().perpendicular();
            }
		    else if (axisPoint) {
                rpoint1 = (IReferencePointUV)refFig1;
                // The point itself is the first extension point, and the axis's reference point
                // nearest the midway spot is the second.
                textPoint = rpoint1.getPoint().midPoint(figure2.getMidpoint());
                rpoint2 = primitive2.findNearestReferencePoint(textPoint);
                p1 = rpoint1.getPoint();
                p2 = rpoint2.getPoint();
                ortho = ((IReferenceAxisUV)refFig2).getAxis().perpendicular();
            }
		    else if (pointPoint) {
                rpoint1 = (IReferencePointUV)refFig1;
                rpoint2 = (IReferencePointUV)refFig2;
                p1 = rpoint1.getPoint();
                p2 = rpoint2.getPoint();
                double gap = p1.distance(p2);
                VectorUV direction = new AxisUV(p1, p2).perpendicular().direction;
                // Example: points (0,0) and (10,0) are 10 apart, so the text sits 1 unit off their
                // midpoint (5,0), perpendicular to the line joining them.
                textPoint = p1.midPoint(p2).offset(direction.normalize().scale(gap / 10));
                ortho = null;
		    }
		    
		    //create dim
		    DimensionStyle style = session.getDimensionStyle();
		    Measurement measurement = new Measurement (0, distanceFormat);
            DimensionAnnotation.updateForModifiedDimensionStyle(measurement, 0, null, false, style, false);
		    DimensionAnnotation annotation = new DimensionAnnotation(style, session.getUnitOptions(), getDimensionHeaderProperties(), measurement,
		                    new TextBundle(style.dimTextFont));
		    LinearDimensionUV dim = null;
		    
		    // A parallel dimension is used in all three cases; for point-point it receives a null
		    // measurement direction.
		    dim = LinearDimensionUV.newParallelDimension (style, annotation, getDimensionHeaderProperties(),
		                    /*first*/ p1, /*second*/ p2, /*textpoint*/ textPoint,
		                    /*measurementDirection*/ ortho);
		
            
            if (style.showDualDimensions)
            {
                DimensionAnnotation dual = null;
                dual = annotation.createDualDimensionAnnotation(annotation.getUnitOptions(), dim);
                dim.setDualAnnotation(dual);
                dual.updateForModifiedDimensionStyle(dim);
            }
		    
		    // Registers the dimension with both reference figures and both reference points, in
		    // their post-swap order.
		    session.newCartesianDimension (dim, refFig1, refFig2, rpoint1, rpoint2, true);
		}
        

		/// <summary>
		/// Display primitives are searched before guide primitives, and the first primitive whose
		/// primary reference figure equals the candidate is returned; null if none matches.
		/// </summary>
		private IBlockPrimitive findPrimitiveForPrimaryReferenceFigure (IReferenceFigureUV candidate) {
			BlockDefinition configuration = session.getDefinitionLocal();
			
			ForwardIterator iterator = configuration.getDisplayPrimitives().start ();
			while (!iterator.atEnd ()) {
				BlockPrimitive each = (BlockPrimitive) iterator.nextElement ();
				if ((each.getPrimaryReferenceFigure()).Equals((candidate)))
					return each;
			}
			
			iterator = configuration.getGuidePrimitives().start ();
			while (!iterator.atEnd ()) {
				BlockPrimitive each = (BlockPrimitive) iterator.nextElement ();
				if ((each.getPrimaryReferenceFigure()).Equals((candidate)))
					return each;
			}
			
			return null;
		}
		
		private AutoDimensionManagerUV.AutoDimensionOption getAutoDimensionOption (int optionLevel) {
			// Mask option 3 is used when a selection exists and 0 otherwise; the selection also
			// becomes the first reference-figure sequence.
			int geometriesType = geometries != null ? 3 : 0;
			switch (optionLevel) {
				// The symmetry levels 0 and 1 return null when a selection exists, so the caller
				// skips them.
				case 0:
					// Symmetric pairs
					return (geometries == null ? new AutoDimensionOption (this,6,6,8,1,null,null,null)
                                               : null);

				case 1:
					// Symmetric axes
					return (geometries == null ? new AutoDimensionOption (this,6,6,8,4,null,null,null)
                                               : null);

				case 2:
					// Radii
                    return new AutoDimensionOption(this, 6, 6, 5, geometriesType, geometries, null, null);

				case 3:
					// Angles
					return new AutoDimensionOption (this,IDCM2Constants.DCM2_GEOMETRY_TYPE_AXIS,IDCM2Constants.DCM2_GEOMETRY_TYPE_AXIS,IDCM2Constants.DCM2_LOCATION_DIMENSION_TYPE_ANGLE,geometriesType,geometries,null,null);

				// Levels 4 and 8, and also levels 5 and 6, build identical options;
				// getAutoDimensionWeight tells them apart through currentOptionLevel.
				case 4:
					// Point-point distances on same primitive
					return new AutoDimensionOption (this,IDCM2Constants.DCM2_GEOMETRY_TYPE_POINT_POINT,IDCM2Constants.DCM2_GEOMETRY_TYPE_POINT_POINT,IDCM2Constants.DCM2_LOCATION_DIMENSION_TYPE_LINEAR,geometriesType,geometries,null,null);
				
				case 5:
					// Axis-axis distances, ladder on
					return new AutoDimensionOption (this,IDCM2Constants.DCM2_GEOMETRY_TYPE_AXIS, IDCM2Constants.DCM2_GEOMETRY_TYPE_AXIS,IDCM2Constants.DCM2_LOCATION_DIMENSION_TYPE_LINEAR, geometriesType, geometries,null,null);

                case 6:
					// Axis-axis distances, ladder off
					return new AutoDimensionOption (this,IDCM2Constants.DCM2_GEOMETRY_TYPE_AXIS, IDCM2Constants.DCM2_GEOMETRY_TYPE_AXIS,IDCM2Constants.DCM2_LOCATION_DIMENSION_TYPE_LINEAR, geometriesType, geometries,null,null);
					
                    case 7: 
                        // Point-axis distances
                        return new AutoDimensionOption (this,IDCM2Constants.DCM2_GEOMETRY_TYPE_POINT_POINT, IDCM2Constants.DCM2_GEOMETRY_TYPE_AXIS, IDCM2Constants.DCM2_LOCATION_DIMENSION_TYPE_LINEAR, geometriesType, geometries,null,null);
                
                case 8: 
                        // Point-point distances on different primitives
                        return new AutoDimensionOption (this, IDCM2Constants.DCM2_GEOMETRY_TYPE_POINT_POINT, IDCM2Constants.DCM2_GEOMETRY_TYPE_POINT_POINT, IDCM2Constants.DCM2_LOCATION_DIMENSION_TYPE_LINEAR, geometriesType, geometries, null, null);

                case 9:
					// All others
					return new AutoDimensionOption (this, 6, 6, 8, geometriesType, geometries, null, null);

				// Values outside 0 to 9 yield null, which ends that level without a pass.
				default:
					return null;
			}
		}
		
		/// <summary>
		/// Lifts suppression just long enough to evaluate the definition and read its balance, then
		/// suppresses again, so callers between onInitialize and onTerminate always see evaluation
		/// suppressed.
		/// </summary>
		private int getConstraintBalance () {
			session.setSuppressEvaluation(false);
			session.evaluateDefinition();
			int value = session.getConstraintBalance();
			session.setSuppressEvaluation(true);

			return value;
		}
		
		private EntityHeaderProperties getDimensionHeaderProperties () {
			if (dimensionHeaderProperties == null)
				dimensionHeaderProperties = new EntityHeaderProperties (-4, null);
			return dimensionHeaderProperties;
		}
		
		private void onInitialize () {
			abortStatus = false;
            // The snap reference point is cached as the origin that candidates may not touch.
            systemHorizontalAxis = ((DCMReferenceAxisUV)session.getDefinitionLocal().getSystemHorizontalReferenceAxis()).getGeometry();
            systemVerticalAxis = ((DCMReferenceAxisUV)session.getDefinitionLocal().getSystemVerticalReferenceAxis()).getGeometry();
            systemOriginPoint = ((DCMReferencePointUV)session.getDefinitionLocal().getSnapReferencePoint()).getGeometry();
			currentOptionLevel = 0;
			session.setSuppressEvaluation(true);
		}
	
		/// <summary>
		/// Clears every per-run field, including the selection, and leaves evaluation unsuppressed;
		/// the formats and header properties are kept.
		/// </summary>
		private void onTerminate () {
			abortStatus = false;
            systemHorizontalAxis = null;
            systemVerticalAxis = null;
            systemOriginPoint = null;
			currentOptionLevel = 0;
			geometries = null;

			session.setSuppressEvaluation(false);
		}
		
		/// <summary>
		/// Returns false when the current level has no option, telling addAutoDimensions to skip
		/// the autoDimension call.
		/// </summary>
		private bool setCurrentAutoDimensionOption () {
			ConstraintContextUV cc = session.getDefinitionLocal().getConstraintContext();
			AutoDimensionOption option = getAutoDimensionOption(currentOptionLevel);
			if (option != null) {
				cc.addAutoDimensionOption (option.g1Type, option.g2Type, option.dType,
						option.maskOption, option.refFigures1, option.refFigures2,
                        option.direction);
				return true;
			} else {
				return false;
			}
		}
		
		/// <summary>
		/// Carries the arguments for addAutoDimensionOption. Every option built in
		/// getAutoDimensionOption leaves the second sequence and the direction null.
		/// </summary>
		private sealed class AutoDimensionOption
		{
			public int g1Type;
			public int g2Type;
			public int dType;
			
			public int maskOption; //this option is some combination of mask and balanced
			public Sequence refFigures1; //with the selection, this is if the user selected two entities
			public Sequence refFigures2; //for a single selection, we need both entities. With no selection, we need all entities.
            public VectorUV direction; //So the user can specify the direction

			
			public AutoDimensionOption (AutoDimensionManagerUV parent,
			        int  geometry1Type,
			        int  geometry2Type,
			        int  dimensionType,
			        int  maskOption,
			        Sequence geometries1,
			        Sequence geometries2,
			        VectorUV direction) {
			
				g1Type = geometry1Type;
				g2Type = geometry2Type;
				dType = dimensionType;
				this.maskOption = maskOption;

                this.direction = direction;

                //when you construct it, give it the overlying container, and it will give back all the descendents
				if (geometries1 != null) {
					// Expands the selection container into all its reference figures and copies
					// them, in iteration order, into a new array; a null sequence leaves the
					// matching field null.
					Container includeContainer =
						Orb.getSingleton().narrowContainer(geometries1);
					OrderedSet refFigures = parent.session.getAllRefFigures(includeContainer);
					refFigures1 = new com.fenvovio.jgl.Array();
					OrderedSetIterator iterator = refFigures.begin();
					while (!iterator.atEnd()) {
						refFigures1.add(iterator.get());
						iterator.advance();
					}
				}
				if (geometries2 != null) {
					Container includeContainer =
						Orb.getSingleton().narrowContainer(geometries2);
					OrderedSet refFigures = parent.session.getAllRefFigures(includeContainer);
					refFigures2 = new com.fenvovio.jgl.Array();
					OrderedSetIterator iterator = refFigures.begin();
					while (!iterator.atEnd()) {
						refFigures2.add(iterator.get());
						iterator.advance();
					}
				}
			}
		}
	}
}
