/*
 * Models a linear dimension between a start and an end point, measured along a horizontal,
 * vertical, parallel or rotated axis, and builds the figure that draws it. The static factories
 * create an instance, set its orientation, then hand the points to modifyDimension. copyTransform
 * maps the points and axis through a transform and rebuilds the dimension through those factories.
 * The public generateFigure stores the clipper set and then runs the private build. That build
 * projects the clipped points onto the dimension line axis and places arrows, dimension line
 * halves, witnesses and optional shoulder, leader and tolerance box. It reads shoulder end points
 * that getShiftedDimensionAxis writes during the same build, and caches the two arrow figures that
 * generateArrowHeadFigures later returns.
 */
using System;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;
using Math = java.lang.Math;

namespace com.renvonix.engineering 
{
/// <summary>
/// Sealed linear dimension whose drawing depends on the dimension line placement, the annotation
/// placement and where the text point projects relative to the two witness feet.
/// </summary>
public sealed class LinearDimensionUV : CartesianDimensionUV
  {		
    /// <summary>
    /// Shoulder end points written by getShiftedDimensionAxis when the annotation is horizontal;
    /// cleared at the start of every build and again at its end when shoulders are not drawn.
    /// </summary>
    private PointUV shoulderStartPoint    = null;
    private PointUV shoulderEndPoint      = null;
    /// <summary>
    /// Where the second arrow sits after the last build: the end point projected onto the dimension
    /// line axis, or onto the shifted axis when the text lies outside the witnesses.
    /// </summary>
    private PointUV endArrowPoint = null;
    /// <summary>
    /// Arrow figures cached by the private generateFigure and handed out by
    /// generateArrowHeadFigures; they are not serialized, so they stay null until a figure has been
    /// built on this instance.
    /// </summary>
    [NonSerialized]
	private FigureUV firstArrowFigure      = null;
    [NonSerialized]
	private FigureUV secondArrowFigure     = null;

  /// <summary>
  /// Passes style and header to the base; no orientation or points are set here, which is why the
  /// static factories follow construction with an orientation call and modifyDimension.
  /// </summary>
  public LinearDimensionUV (DimensionStyle dimStyle, EntityHeaderProperties headerProperties)
    : base (dimStyle, headerProperties)
  {
  }

  /// <summary>
  /// Same as above but with a measurement annotation, the form every static factory in this class
  /// uses.
  /// </summary>
  public LinearDimensionUV (DimensionStyle dimStyle, 
                            DimensionAnnotation measurementAnnotation, 
                            EntityHeaderProperties headerProperties)
    : base (dimStyle, measurementAnnotation, headerProperties)
  {
  }

  /// <summary>
  /// The four factories differ only in the orientation call made between construction and
  /// modifyDimension; the orientation is set before the points are applied.
  /// </summary>
  public static LinearDimensionUV newHorizontalDimension (DimensionStyle dimStyle,
                                                      DimensionAnnotation measurementAnnotation,
                                                      EntityHeaderProperties headerProperties,
                                                      PointUV startPoint, 
                                                      PointUV endPoint, 
                                                      PointUV textPoint)
  {
    LinearDimensionUV linDimension = new LinearDimensionUV (dimStyle, measurementAnnotation, headerProperties);

    linDimension.setHorizontal ();

    linDimension.modifyDimension (startPoint, endPoint, textPoint);

    return linDimension;
  }

  /// <summary>
  /// The axis may be null here, as copyTransform passes null when the source dimension has no axis;
  /// setParallel also resets cached data.
  /// </summary>
  public static LinearDimensionUV newParallelDimension (DimensionStyle dimStyle,
                                                      DimensionAnnotation measurementAnnotation,
                                                      EntityHeaderProperties headerProperties,
                                                      PointUV startPoint, 
                                                      PointUV endPoint, 
                                                      PointUV textPoint, 
                                                      AxisUV parallelAxis)
  {
    LinearDimensionUV linDimension = new LinearDimensionUV (dimStyle, measurementAnnotation, headerProperties);

    linDimension.setParallel (parallelAxis);

    linDimension.modifyDimension (startPoint, endPoint, textPoint);

    return linDimension;
  }

  /// <summary>
  /// Uses setAxis with false directly, unlike setParallel, which passes true and then resets cached
  /// data.
  /// </summary>
  public static LinearDimensionUV newRotatedDimension   (DimensionStyle dimStyle,
                                                      DimensionAnnotation measurementAnnotation,
                                                      EntityHeaderProperties headerProperties,
                                                      PointUV startPoint, 
                                                      PointUV endPoint, 
                                                      PointUV textPoint, 
                                                      AxisUV axis)
  {
    LinearDimensionUV linDimension = new LinearDimensionUV (dimStyle, measurementAnnotation, headerProperties);

    linDimension.setAxis (axis, false);

    linDimension.modifyDimension (startPoint, endPoint, textPoint);

    return linDimension;
  }

  public static LinearDimensionUV newVerticalDimension (DimensionStyle dimStyle,
                                                      DimensionAnnotation measurementAnnotation,
                                                      EntityHeaderProperties headerProperties,
                                                      PointUV startPoint, 
                                                      PointUV endPoint, 
                                                      PointUV textPoint)
  {
    LinearDimensionUV linDimension = new LinearDimensionUV (dimStyle, measurementAnnotation, headerProperties);

    linDimension.setVertical ();

    linDimension.modifyDimension (startPoint, endPoint, textPoint);

    return linDimension;
  }

  /// <summary>
  /// An identity-transform copy, so it follows copyTransform's rules: a style without an id is
  /// duplicated, one with an id is shared with the copy, and the unit options come from the current
  /// measurement annotation.
  /// </summary>
  public override DimensionUV copy ()
	{
		DimensionUV newDim = copyTransform (TransformUV.IDENTITY_TRANSFORM, getDimensionStyle (), getMeasurementAnnotation ().getUnitOptions ());

		return newDim;
	}		

  /// <summary>
  /// Builds a new dimension from this one's points and axis mapped through the transform, with a
  /// new annotation based on the target style and unit options; the source dimension is not
  /// changed.
  /// </summary>
  public override DimensionUV copyTransform (TransformUV transform, DimensionStyle targetDimStyle, UnitOptions unitOptions)
  {
    DimensionStyle newDimStyle = null;

    // A style without an id is copied into a fresh DimensionStyle through setEqualTo, so the copy
    // does not share it; a style with an id is reused as the same object.
    if (targetDimStyle.getId () == null)
      {
        newDimStyle = new DimensionStyle (null, null);

        newDimStyle.setEqualTo (targetDimStyle);
      }
    else
      {
        newDimStyle = targetDimStyle;
      }

    // Start, end, text point and axis are all mapped through the same transform, so their relative
    // layout is kept.
    PointUV newStartPoint = transform.transform (getStartHolder ().getPoint ());
    PointUV newEndPoint   = transform.transform (getEndHolder ().getPoint ());
    PointUV newTextPoint  = transform.transform (getTextPoint ());
    AxisUV  newAxis       = transform.transform (getAxis ());
    // The new measurement starts at value 0; only an exact copy of the source primary format is
    // carried over.
    Measurement newMeasurement = new Measurement (0, getMeasurementAnnotation().getPrimaryMeasurement().getFormat().exactCopy());

    // Applies the chosen style to the new measurement before it is wrapped in the annotation
    // below.
    DimensionAnnotation.updateForModifiedDimensionStyle (newMeasurement, 0, null, false, newDimStyle, false);
      
    // The header properties are copied here and copied again for each factory call, so the
    // annotation and the dimension get separate header objects; the text bundle takes its font
    // from the style.
    DimensionAnnotation newMeasurementAnnotation = new DimensionAnnotation (newDimStyle, 
	                                                                    unitOptions, 
		                                                            getHeaderProperties().copy(), 
	                                                                    newMeasurement,
		                                                            new TextBundle (newDimStyle.dimTextFont));

    DimensionUV newDim;

    // The rotated form is kept only when an axis exists and the source axis holder is not
    // perpendicular; every other case falls back to a parallel dimension.
    if (newAxis != null && !getAxisHolderLocal().isPerpendicular())
      {
        newDim = newRotatedDimension (newDimStyle, newMeasurementAnnotation, getHeaderProperties().copy(), newStartPoint, newEndPoint, newTextPoint, newAxis);
      }
    else
      {
	// If there is no x axis (which should never, ever happen)
	// or the axis is perpendicular to world, just choose parallel
	// dimension

	AxisUV parallelAxis;

	if (newAxis != null)
	  {
            // The parallel form is given the perpendicular of the transformed axis, not the axis
            // itself.
            parallelAxis = newAxis.perpendicular();
	  }
        else
	  {  
            parallelAxis = null;
	  }

	// Passing a null parallelAxis is possible here when the transformed axis is null.
	newDim = newParallelDimension (newDimStyle, newMeasurementAnnotation, getHeaderProperties().copy(), newStartPoint, newEndPoint, newTextPoint, parallelAxis);
      }
		
    // A dual annotation is made only when the style asks for dual dimensions; it is created after
    // newDim exists because createDualDimensionAnnotation takes the new dimension.
    if (newDimStyle.showDualDimensions)
      {
        DimensionAnnotation newDualAnnotation = null;

        newDualAnnotation = newMeasurementAnnotation.createDualDimensionAnnotation (newMeasurementAnnotation.getUnitOptions(), newDim);
				
        // The dual annotation is attached to the dimension before its style update runs, and that
        // update receives newDim.
        newDim.setDualAnnotation (newDualAnnotation);
				
        newDualAnnotation.updateForModifiedDimensionStyle (newDim);
      }

    return newDim;
  }

  /// <summary>
  /// Writes the end point, start point and axis to standard output with a header line; intended for
  /// inspection only.
  /// </summary>
  public override void dump ()
  {
    java.lang.System.@out.println ("LinearDimensionUV.dump()");
    java.lang.System.@out.println ("========================");
    java.lang.System.@out.println ("      getEndPoint()    = " + getEndPoint());
    java.lang.System.@out.println ("      getStartPoint () = " + getStartPoint());
    java.lang.System.@out.println ("      getAxis ()       = " + getAxis());
  }
/**
  Returns the offset from the start point to the dimension line
*/
  public double getDimensionLineOffset ()
  {
    // The dimension line axis passes through the offset text point, so this offset follows the
    // text; for example, a horizontal axis at v=5 and a start point at (2,1) project to (2,5) and
    // give an offset of 4.
    AxisUV dimensionAxis = getDimensionLineAxis ();

    PointUV projPnt = dimensionAxis.getPointProjection (getStartPoint ());

    return projPnt.distance (getStartPoint());
  }

  public override ExtentUV getExtents (bool includeReferenceGeometry)
  {
    // A null clipped point means that end lies outside the clipper set, and the extents are then
    // empty rather than partial.
    PointUV newStart = getClippedPoint (getStartPoint ());
    PointUV newEnd   = getClippedPoint (getEndPoint ());

    if (newStart == null || newEnd == null)
      return ExtentUV.EMPTY_UV;
    else
      return ExtentUV.fromPoints (  new Array (new PointUV [] {newStart, newEnd, getTextPoint ()}));
  }
/**
  Return the angle for the text orientation which depends on
  the annotation placement style.
*/
  public override AngleUV getTextOrientationAngle ()
  {
    AngleUV angle;

    // Horizontal annotation keeps the text level at zero; every other placement follows the
    // dimension line angle, passed through getViewableAngle.
    if (getAnnotationPlacement () == DimensionStyle.ANNOTATE_HORIZONTAL)
      {
        angle = AngleUV.ZERO;
      }
    else // This includes Orientation is DimensionStyle.ANNOTATE_CENTERED
      {
        angle = getViewableAngle (getDimensionLineAngle ());
      }

    return angle;
  }
/**
  Sets a parallel dimension which has the algorithm to 
  determine the most appropriate placement of the dimension
  line and text when the text point is inside the witnesses.
*/
  public void setParallel (AxisUV axis)
  {
    // The true flag selects the parallel behaviour; resetCachedData follows so that data derived
    // from the old axis is rebuilt.
    setAxis (axis, true);

    resetCachedData ();
  }
/**
 Returns the axis where the dimension line lies. Does not
 necessarily divide the dimension in half.
*/
  public AxisUV getDimensionLineAxis ()
  {
    LinearDimensionUV thisDim = this;
    
    // The axis runs through the offset text point at the dimension line angle, so moving the text
    // or changing the text offset moves the whole dimension line.
    AxisUV axis =  new AxisUV (thisDim.getOffsetTextPoint(), getDimensionLineAngle());

    return axis;
  }

/**
  Returns the figure associated with this dimension
*/
  private FigureUV generateFigure ()
  {
   // Computes every piece in one pass: projected arrow points, the two dimension line halves,
   // witnesses, shoulder, centered leader and basic tolerance box. It reads the shoulder fields
   // that getShiftedDimensionAxis sets during this same call and stores the arrow figures into
   // fields.
   LinearDimensionUV thisDim = this;

    PointUV newStart = getClippedPoint (getStartPoint ());
    PointUV newEnd   = getClippedPoint (getEndPoint ());

    // If either end is clipped away an empty composite is returned, not null, and the arrow fields
    // keep their previous values.
    if (newStart == null || newEnd == null)
      return new CompositeFigureUV ();

    int            annotationPlacement = getAnnotationPlacement ();
    double      paperSpaceScale     = getPaperSpaceScale ();
    // The arrowhead endpoint offset in paper space; it serves as the arrow length for every
    // placement below.
    double      xOption             = getFirstArrowHead().getEndpointOffsetLength(paperSpaceScale);
    bool         showShoulders       = false;

    // Shoulders count as shown for every placement except horizontal annotation; this flag decides
    // at the end whether the shoulder line is dropped or drawn.
    if (annotationPlacement == DimensionStyle.ANNOTATE_HORIZONTAL)
        showShoulders = false;                            
    else
        showShoulders = true;

    // Use Extension line overshoot

    double      witnessOvershoot    = getDimLineOvershoot () * paperSpaceScale;
				
    // The dimension line overshoot is kept when it exceeds the arrow length; otherwise it becomes
    // the arrow length times expandScale.
    if (witnessOvershoot > xOption)
      {
        witnessOvershoot = witnessOvershoot;
      }
    else
      {
        witnessOvershoot = xOption * expandScale;
      }
				
    AngleUV angle                      = getDimensionLineAngle ();

    AxisUV axis                        = getDimensionLineAxis ();
    // Both feet are projected onto the dimension line axis; these projections are where the arrows
    // and witness ends go unless a shifted axis replaces them later.
    endArrowPoint                      = axis.getPointProjection (newEnd);
    PointUV newStart1                  = axis.getPointProjection (newStart);

    LineUV  shoulderLineFig            = null;   // No shoulder figure to start

    // Clears shoulder points from any earlier build, so only points set by getShiftedDimensionAxis
    // in this call are used.
    setShoulderEndPoints (null, null);

    // True when the projected span is wider than two arrow lengths times expandScale; for example,
    // with xOption 2.5 and expandScale 1, any span over 5 sets it. In the default placement, true
    // keeps the arrows inside the witnesses and false turns them outward.
    bool  witnessLocationInvalid       = (newStart1.distance (endArrowPoint) > xOption * 2 * expandScale);  // twice the arrow length

    DomainFinder sfinder               = new DomainFinder();

    LineUV witnessStraightLineFigure   = new LineUV (newStart1, endArrowPoint);

    // The text point is projected onto the segment between the two feet; its domain value picks
    // the layout below, with 1 and 2 using the shifted axis and shoulders and any other value
    // using the plain axis.
    PointUV textPointProjection        = witnessStraightLineFigure.getProjection (getTextPoint ());

    int domainPosition                 = sfinder.getDomain (witnessStraightLineFigure, textPointProjection);

    Sequence lineBreaks                 = getLineBreaks (angle);

    // With no line breaks the projected text point becomes the only break, so getClosestPoint
    // always has a target and both halves end at the text projection.
    if (lineBreaks == null || lineBreaks.isEmpty()) 
      { 
        lineBreaks                = new Array (new PointUV [] {textPointProjection});
      }

    PointUV startArrowPoint;
    PointUV startArrowSecondPoint;
    PointUV endArrowSecondPoint;
    PointUV endLinePoint;
    AngleUV dimLineAngle;
    LineUV  clearanceLineFig;

    // Each placement sets the angle, both arrow points, the point each half runs to, and possibly
    // a shoulder line; every branch assigns all of them before the figures are built.
    switch (getDimLinePlacement()) 
      {
        case DimensionStyle.VERTICAL_LINES_AT_TOP: 

	  // The angle runs from end to start, so stepping xOption from the start foot moves outward
	  // and the arrows sit outside the witnesses.
	  dimLineAngle = endArrowPoint.findAngle (newStart1);
	  startArrowPoint = newStart1.getRadialPoint (dimLineAngle, xOption);
	  endArrowSecondPoint    = endArrowPoint.getRadialPoint (dimLineAngle, -xOption);
             
	  switch (domainPosition) 
            {
	      case 1:
                // The axis, both feet and the arrow points are recomputed on the shifted axis,
                // which may also store shoulder end points for the lines below.
                axis             = thisDim.getShiftedDimensionAxis ();
                endArrowPoint    = axis.getPointProjection (newEnd);
                newStart1        = axis.getPointProjection (newStart);
		
                startArrowPoint  = newStart1.getRadialPoint (dimLineAngle, xOption);
                endArrowSecondPoint    = endArrowPoint.getRadialPoint (dimLineAngle, -xOption);

                // A shoulder start stored by the shift wins; otherwise the first half runs to the
                // line break closest to the arrow point.
                startArrowSecondPoint = shoulderStartPoint == null ? startArrowPoint.getClosestPoint (lineBreaks) 
                                                                   : shoulderStartPoint;
		endLinePoint          = endArrowPoint.getRadialPoint  (dimLineAngle, -witnessOvershoot);

                // The shoulder line is built from whatever the shift stored and is only added to
                // the figure when the annotation is horizontal.
                shoulderLineFig       = new LineUV (shoulderStartPoint, shoulderEndPoint);
		break;

	      case 2:
                axis        = thisDim.getShiftedDimensionAxis ();
                endArrowPoint = axis.getPointProjection (newEnd);
                newStart1   = axis.getPointProjection (newStart);
		
		startArrowPoint = newStart1.getRadialPoint (dimLineAngle, xOption);
		endArrowSecondPoint   = endArrowPoint.getRadialPoint (dimLineAngle, -xOption);

		// Here the first half is only the overshoot stub past the start foot, while the second
		// half runs toward the text or shoulder.
		startArrowSecondPoint = newStart1.getRadialPoint (dimLineAngle, witnessOvershoot);
		endLinePoint  = shoulderStartPoint == null ? endArrowSecondPoint.getClosestPoint(lineBreaks) 
							                      : shoulderStartPoint;

                shoulderLineFig       = new LineUV (shoulderStartPoint, shoulderEndPoint);
		break;
              default:
                // Text between the feet: each half is a short stub extending past its foot by the
                // overshoot, leaving the span between the witnesses open.
                startArrowSecondPoint = newStart1.getRadialPoint (dimLineAngle, witnessOvershoot);
                endLinePoint = endArrowPoint.getRadialPoint (dimLineAngle, -witnessOvershoot);
                break;
            }
          break;

        case DimensionStyle.HORIZONTAL_LINES_AT_BOTTOM: 

	  // The angle runs from start to end, so the arrows point inward and the halves grow toward
	  // the text.
	  dimLineAngle = newStart1.findAngle (endArrowPoint);
	  startArrowPoint = newStart1.getRadialPoint (dimLineAngle, xOption);
	  endArrowSecondPoint   = endArrowPoint.getRadialPoint (dimLineAngle, -xOption);
	  
	  switch (domainPosition) 
            {
	      case 1:
                axis           = thisDim.getShiftedDimensionAxis ();
                endArrowPoint  = axis.getPointProjection (newEnd);
                newStart1      = axis.getPointProjection (newStart);

		// The first arrow point becomes the foot itself, and the second half spans back from the
		// end arrow to one arrow length past the start foot.
		startArrowPoint = newStart1;
                startArrowSecondPoint = shoulderStartPoint == null ? startArrowPoint.getClosestPoint (lineBreaks) 
                                                                   : shoulderStartPoint;
                endLinePoint  = newStart1.getRadialPoint (dimLineAngle, xOption);
                endArrowSecondPoint  = endArrowPoint.getRadialPoint (dimLineAngle, -xOption);
                shoulderLineFig       = new LineUV (shoulderStartPoint, shoulderEndPoint);
		break;

	      case 2:
                axis           = thisDim.getShiftedDimensionAxis ();
                endArrowPoint  = axis.getPointProjection (newEnd);
                newStart1      = axis.getPointProjection (newStart);

                // The first half runs from one arrow length inside the end back toward the start
                // arrow, while the second half ends at the stored shoulder or nearest break.
                startArrowSecondPoint = endArrowPoint.getRadialPoint (dimLineAngle, -xOption);
                startArrowPoint   = newStart1.getRadialPoint (dimLineAngle, xOption);
                endLinePoint = shoulderStartPoint == null ? endArrowSecondPoint.getClosestPoint (lineBreaks) 
                                                          : shoulderStartPoint;
                shoulderLineFig       = new LineUV (shoulderStartPoint, shoulderEndPoint);
		break;
	      default:
                startArrowPoint   = newStart1.getRadialPoint (dimLineAngle, xOption);
                startArrowSecondPoint = startArrowPoint.getClosestPoint (lineBreaks);
                // A clearance band reaches from the text height plus one arrow length before the
                // foot up to the arrow point; if the nearest break falls inside it, the first half
                // collapses to zero length. For example, with xOption 2.5 and text height 3 the
                // band runs from 5.5 before the foot to 2.5 after it.
                clearanceLineFig = new LineUV (newStart1.getRadialPoint (dimLineAngle, -(xOption+getGappedTextBox().getHeight())), startArrowPoint);
		if (sfinder.getDomain (clearanceLineFig, startArrowSecondPoint) == DomainFinder.DOMAIN_WITHIN)
		  {
		    startArrowSecondPoint = startArrowPoint;
		  }
                endArrowSecondPoint   = endArrowPoint.getRadialPoint (dimLineAngle, -xOption);
                endLinePoint = endArrowSecondPoint.getClosestPoint (lineBreaks);
		// The same clearance test mirrored at the end foot; a break inside the band collapses the
		// second half onto its arrow point.
		clearanceLineFig = new LineUV (endArrowPoint.getRadialPoint (dimLineAngle, xOption+getGappedTextBox().getHeight()), endArrowSecondPoint);
		if (sfinder.getDomain (clearanceLineFig, endLinePoint) == DomainFinder.DOMAIN_WITHIN)
		  {
		    endLinePoint = endArrowSecondPoint;
		  }
		break;
            }
          break;

        default: 
	  // The default placement first assumes inward arrows and only keeps them when the span is
	  // wide enough.
	  dimLineAngle = newStart1.findAngle (endArrowPoint);
          if (witnessLocationInvalid)
          {
	    startArrowPoint = newStart1.getRadialPoint (dimLineAngle, xOption);
            endArrowSecondPoint = endArrowPoint.getRadialPoint (dimLineAngle, -xOption);
            switch (domainPosition) 
            {
	      case 1:
                axis           = thisDim.getShiftedDimensionAxis ();
                newStart1      = axis.getPointProjection (newStart);
                endArrowPoint  = axis.getPointProjection (newEnd);
                startArrowPoint  = newStart1;
                startArrowSecondPoint = shoulderStartPoint == null ? startArrowPoint.getClosestPoint (lineBreaks) 
                                                                   : shoulderStartPoint;
                endLinePoint = newStart1.getRadialPoint (dimLineAngle, xOption);
                endArrowSecondPoint = endArrowPoint.getRadialPoint (dimLineAngle, -xOption);
                shoulderLineFig       = new LineUV (shoulderStartPoint, shoulderEndPoint);
		break;

	      case 2:
                axis           = thisDim.getShiftedDimensionAxis ();
                newStart1      = axis.getPointProjection (newStart);
                endArrowPoint  = axis.getPointProjection (newEnd);
                startArrowSecondPoint = endArrowPoint.getRadialPoint (dimLineAngle, -xOption);
                startArrowPoint   = newStart1.getRadialPoint (dimLineAngle, xOption);
                // The second half starts at the end arrow itself rather than one arrow length
                // inside it.
                endArrowSecondPoint = endArrowPoint;
                endLinePoint = shoulderStartPoint == null ? endArrowSecondPoint.getClosestPoint (lineBreaks) 
                                                          : shoulderStartPoint;
                shoulderLineFig       = new LineUV (shoulderStartPoint, shoulderEndPoint);
		break;

	      default:
		startArrowPoint   = newStart1.getRadialPoint (dimLineAngle, xOption);
                startArrowSecondPoint = startArrowPoint.getClosestPoint (lineBreaks);
                endArrowSecondPoint = endArrowPoint.getRadialPoint (dimLineAngle, -xOption);
                endLinePoint = endArrowSecondPoint.getClosestPoint (lineBreaks);
                clearanceLineFig = new LineUV (newStart1.getRadialPoint (dimLineAngle, -(xOption+getGappedTextBox().getHeight())), startArrowPoint);
		if (sfinder.getDomain (clearanceLineFig, startArrowSecondPoint) == DomainFinder.DOMAIN_WITHIN)
		  {
		    startArrowSecondPoint = startArrowPoint;
		  }
		clearanceLineFig = new LineUV (endArrowPoint.getRadialPoint (dimLineAngle, xOption+getGappedTextBox().getHeight()), endArrowSecondPoint);
		if (sfinder.getDomain (clearanceLineFig, endLinePoint) == DomainFinder.DOMAIN_WITHIN)
		  {
		    endLinePoint = endArrowSecondPoint;
		  }
		break;
            }
          }
          else 
          {
	    // Narrow span: the angle is reversed from end to start so the arrows turn outward, and the
	    // halves become overshoot stubs unless the text lies outside the feet.
	    dimLineAngle = endArrowPoint.findAngle (newStart1);
	    startArrowPoint = newStart1.getRadialPoint (dimLineAngle, xOption);
	    endArrowSecondPoint = endArrowPoint.getRadialPoint (dimLineAngle, -xOption);
            switch (domainPosition) 
            {
	      case 1:
                axis           = thisDim.getShiftedDimensionAxis ();
                newStart1      = axis.getPointProjection (newStart);
                endArrowPoint  = axis.getPointProjection (newEnd);
                startArrowPoint   = newStart1.getRadialPoint (dimLineAngle, xOption);
                startArrowSecondPoint = shoulderStartPoint == null ? startArrowPoint.getClosestPoint (lineBreaks) 
                                                                   : shoulderStartPoint;
                endArrowSecondPoint  = endArrowPoint.getRadialPoint (dimLineAngle, -xOption);
                endLinePoint = endArrowPoint.getRadialPoint (dimLineAngle, -witnessOvershoot);
                shoulderLineFig       = new LineUV (shoulderStartPoint, shoulderEndPoint);
		break;

	      case 2:
                axis           = thisDim.getShiftedDimensionAxis ();
                newStart1      = axis.getPointProjection (newStart);
                endArrowPoint  = axis.getPointProjection (newEnd);
                startArrowPoint  = newStart1.getRadialPoint (dimLineAngle, xOption);
                startArrowSecondPoint = newStart1.getRadialPoint (dimLineAngle, witnessOvershoot);
                endArrowSecondPoint   = endArrowPoint.getRadialPoint (dimLineAngle, -xOption);
                endLinePoint = shoulderStartPoint == null ? endArrowSecondPoint.getClosestPoint (lineBreaks) 
                                                          : shoulderStartPoint;
                shoulderLineFig       = new LineUV (shoulderStartPoint, shoulderEndPoint);
		break;

	      default:
		dimLineAngle = endArrowPoint.findAngle (newStart1);
		startArrowPoint = newStart1.getRadialPoint (dimLineAngle, xOption);
                startArrowSecondPoint = newStart1.getRadialPoint (dimLineAngle, witnessOvershoot);
                endArrowSecondPoint = endArrowPoint.getRadialPoint (dimLineAngle, -xOption);
                endLinePoint = endArrowPoint.getRadialPoint (dimLineAngle, -witnessOvershoot);
		break;
            }
          }
      break;
    }   // switch dim line placement

        CompositeFigureUV compositeFig = new CompositeFigureUV ();

        // Witnesses join the clipped points to their projected feet, which lie on the shifted axis
        // when one was used.
        LineUV firstextLineFig = getWitness (newStart,  newStart1);
        LineUV secondextLineFig = getWitness (newEnd, endArrowPoint);

        // Arrows are built at the final feet facing opposite ways, the second turned by π, and are
        // stored in fields for generateArrowHeadFigures.
        firstArrowFigure = getFirstArrowHead().getFigure (newStart1, dimLineAngle, paperSpaceScale);

        LineUV firstdimLineFig =  new LineUV (startArrowPoint, startArrowSecondPoint);

        secondArrowFigure = getSecondArrowHead().getFigure (endArrowPoint, dimLineAngle.add (AngleUV.PI), paperSpaceScale);

        LineUV seconddimLineFig = new LineUV (endArrowSecondPoint, endLinePoint);

        // For non-horizontal annotation the stored shoulder points are cleared and no shoulder is
        // drawn; for horizontal annotation the shoulder line is drawn when one was built.
        if (showShoulders) 
        {
          setShoulderEndPoints (null, null);
        }
        else if (shoulderLineFig != null)
        {
          compositeFig.addFigure (shoulderLineFig);
        }

        if (!getSuppressFirstExtensionLine ())
            compositeFig.addFigure (firstextLineFig);

        if (!getSuppressSecondExtensionLine ())
            compositeFig.addFigure (secondextLineFig);

        // Suppressing a dimension line also drops its arrow, since each pair is added together.
        if (!getSuppressFirstDimensionLine ())
        {
            compositeFig.addFigure (firstArrowFigure);
            compositeFig.addFigure (firstdimLineFig);
        }

        if (!getSuppressSecondDimensionLine ())
          {
            compositeFig.addFigure (secondArrowFigure);
            compositeFig.addFigure (seconddimLineFig);
          }

        // Centered annotation adds a line through the text box along the dimension line; for
        // example, a box 10 wide gives a line from 5 before to 5 after the box centroid's
        // projection.
        if (annotationPlacement == DimensionStyle.ANNOTATE_CENTERED)
        {
            // Add leader line across box

	    RectangleUV gappedTextBox = getGappedTextBox ();

	    PointUV boxPointOnDimensionLine  = getDimensionLineAxis ().getPointProjection (gappedTextBox.getCentroid ());

	    AngleUV uvAngle                   = getDimensionLineAngle ();

            double  uvBoxWidth                = gappedTextBox.getWidth ();

            PointUV secondDimensionUV        = boxPointOnDimensionLine.getRadialPoint (uvAngle, uvBoxWidth/2);
            PointUV newDimensionPtUV         = boxPointOnDimensionLine.getRadialPoint (uvAngle, -uvBoxWidth/2);

            compositeFig.addFigure (new LineUV (secondDimensionUV, newDimensionPtUV));
        }
        
	// if Basic Tolerance format, add the box...

	if (isBasicToleranceAnnotation ())
	  {
            FigureUV guideFigure = getBasicToleranceGuideBox ();

	    // The guide box is rotated about the text point by the text orientation so it lines up
	    // with the drawn text.
	    TransformUV newTransform = TransformUV.newRotationAboutPoint (getTextOrientationAngle(), getTextPoint ());

            guideFigure.applyTransform (newTransform);

            compositeFig.addFigure (guideFigure);
	  }

        return compositeFig;
  }

  public override FigureUV generateFigure (Sequence clipperSet, bool checkForValidFigure)
  {
    LinearDimensionUV thisDim = this;

       // The clipper set is stored before the private build runs, and that build reads it through
       // getClippedPoint.
       setClipperSet (clipperSet);

       FigureUV fig = thisDim.generateFigure ();

       return fig;
  }

  public override FigureUV[] generateArrowHeadFigures (Sequence clipperSet)
  {
        // Returns the arrow figures cached by the last build, so generateFigure must run first;
        // each entry is null when its arrowhead is not filled or its dimension line is suppressed.
        FigureUV [] arrowHeadFigures 
          = new FigureUV [] {(getFirstArrowHead().isFilled() && ! getSuppressFirstDimensionLine ()) ? firstArrowFigure : null,
			     (getSecondArrowHead().isFilled() && ! getSuppressSecondDimensionLine())? secondArrowFigure : null};

        return arrowHeadFigures;
  }
/**
 * Internal method to determine where the dimension text should be offset.
 */
  private PointUV getOffsetTextPoint ()
  {
    // With a zero offset the text point itself is used; otherwise it moves by the offset at the
    // text orientation angle minus a quarter turn.
    double textOffset = calculateTextOffset ();

    if (textOffset == 0)
      {
        return getTextPoint();
      }
    else
      {
        return getTextPoint().getRadialPoint (getTextOrientationAngle().subtract ((AngleUV.HALF_PI)),
                                              textOffset);
      }
  }
/**
  The following method shifts the dimension line out by the length of shoulder and counter shifts the endPoint and startPoint.

  This method is used in order to achieve the different fig of the dimension based on whether the the dimension lines are drawn
  in the middle of the witness lines or on either end of the witness lines.

  If the dimension is small and the arrowheads are outside the witness lines, it is not possible to select the dim grip points-this
  is because the drawing area for the composite dimension fig will be missing.

  By shifting the dimension line we ensure that the drawing area is always there.

  So we find the point of intersection of the shifted fig with the two witness lines and redraw the entire dimension
  fig. We always draw the fig with the dimension lines in the middle of the fig.

  We also need to store the endpoints of the shoulders so that the next time we draw the dim figure we can replot the shooulder figure.
  This is because the shoulder lengths is constant but each time the figure is plotted the within the shifting algorithm there would be
  chanefs of a minor erro less than the clipping threshold which cumulatively could shift the dim line out of clipping threshold.

  So we keep track of the end points so that next time when we redraw we test for their unchanged ness and draw the shoulder
  dimensions correctly.
*/
  private AxisUV getShiftedDimensionAxis ()
  {
    // Horizontal annotation is the only case that shifts the axis and stores shoulder points;
    // every other placement returns the plain dimension line axis and leaves the shoulder fields
    // untouched.
    LinearDimensionUV thisDim = this;

      AxisUV axis;

      if (getAnnotationPlacement() != DimensionStyle.ANNOTATE_HORIZONTAL)
        {
          axis = getDimensionLineAxis ();
        }
      else
        {

          RectangleUV gappedTextBox = getGappedTextBox ();

          PointUV startPoint             = getStartPoint ();
          PointUV endPoint               = getEndPoint ();

          double offsetAngle             = getDimensionLineAngle().getRadians();
          PointUV textPoint              = new PointUV (getTextPoint ());
          PointUV firstShoulderPoint     = new PointUV (getTextPoint ());
          PointUV secondShoulderPoint    = getTextPoint ();
          PointUV dimensionLineFirstPoint = getTextPoint ();
          // Breaks are taken at angle zero because the text is level in this branch; with fewer
          // than two breaks both shoulder bases stay at the text point.
          Sequence lineBreaks             = getLineBreaks (AngleUV.ZERO);

          // Only applies for horizontal arrow placement

          if (lineBreaks != null && lineBreaks.size() > 1)
            {
              PointUV linebreak = (PointUV) lineBreaks.at (0);
              PointUV linebreak1 = (PointUV) lineBreaks.at (1);

              // Orders the first two breaks by u so the first has the smaller u.
              if ((linebreak.u - linebreak1.u) > 0)
                {
                  PointUV temp = linebreak;
                  linebreak = linebreak1;
                  linebreak1 = temp;
                }


              dimensionLineFirstPoint  = linebreak;
              secondShoulderPoint  = linebreak1;
            }


          double shoulderDistance = getShoulderLength() * getPaperSpaceScale ();  // user y
          // Candidate axes are shifted outward along u by the shoulder length in paper space; for
          // example, breaks at u=10 and 20 with a shoulder of 3 give shoulder points at u=7 and
          // 23.
          PointUV sfDimensionLinePoint     = dimensionLineFirstPoint.offset (-shoulderDistance, 0);	
          PointUV ssDimensionLinePoint     = secondShoulderPoint.offset (shoulderDistance, 0);

          AxisUV sfDimension = new AxisUV (sfDimensionLinePoint, getDimensionLineAngle ());
          AxisUV ssDimension = new AxisUV (ssDimensionLinePoint, getDimensionLineAngle ());

          // The start point is projected onto each candidate axis to find where that axis crosses
          // the start witness.
          PointUV sfCrossPoint           = sfDimension.getPointProjection (startPoint);
          PointUV ssCrossPoint           = ssDimension.getPointProjection (startPoint);

          // Dimension line effectively horizontal: the shoulder collapses to a single point at the
          // break on the side where the text lies, and the axis is not shifted.
          if (Math.abs (Math.sin (offsetAngle)) < 0.000001)
            {
              LineUV textPointToFirstShoulder = new LineUV (sfCrossPoint, dimensionLineFirstPoint);

              if (textPoint.isOnLine (textPointToFirstShoulder))            
                {
                  thisDim.setShoulderEndPoints (new PointUV (secondShoulderPoint), new PointUV (secondShoulderPoint));
                }
              else
                {
                  thisDim.setShoulderEndPoints (new PointUV (dimensionLineFirstPoint), new PointUV (dimensionLineFirstPoint));
                }
              axis = getDimensionLineAxis ();
            }
          else
            {
              double firstdimensionToText = dimensionLineFirstPoint.distance (sfDimensionLinePoint);
              double gCShoulder = sfDimensionLinePoint.distance (sfCrossPoint);
              double gCdimensionLineFirstPoint = dimensionLineFirstPoint.distance (sfCrossPoint);
              // Law of cosines for the angle, in radians, at the first shoulder point between the
              // break and the start crossing; for example, sides 3 and 4 with 5 opposite give
              // acos(0) = π/2.
              double cosAngle = Math.acos ((gCShoulder * gCShoulder + firstdimensionToText * firstdimensionToText - gCdimensionLineFirstPoint * gCdimensionLineFirstPoint) / (2 * gCShoulder * firstdimensionToText));
    
              // Another problem with difference in location when angle between dimension lines and text angle = 90 degree

              if (Math.abs (cosAngle - Math.PI/2) < 0.000001
		  || Math.abs (Math.cos (offsetAngle)) < 0.000001)
                {

                  LineUV axes1 = new LineUV (sfDimensionLinePoint, ssDimensionLinePoint);
                  PointUV newCrossPoint = axes1.asAxis().getPointProjection (startPoint);

                  axes1 = new LineUV (newCrossPoint, textPoint);

                  if (sfDimensionLinePoint.isOnLine (axes1))
                    {
                      thisDim.setShoulderEndPoints (sfDimensionLinePoint,  dimensionLineFirstPoint);
                      axis = sfDimension;
                    }
                  else
                    {
                      thisDim.setShoulderEndPoints (ssDimensionLinePoint,  secondShoulderPoint);
                      axis = ssDimension;
                    }
                }
              else if (cosAngle - Math.PI/2 > 0)
                {
                  thisDim.setShoulderEndPoints (sfDimensionLinePoint, dimensionLineFirstPoint);
                  axis = sfDimension;
                }
              else
                {
                  thisDim.setShoulderEndPoints (ssDimensionLinePoint,  secondShoulderPoint);
                  axis = ssDimension;
                }
            }
        }

    return axis;
  }
/**
 * Test if the text point is within the two points
 */
  private bool isTextPointWithin (PointUV start, PointUV end, PointUV textPoint)
  {
    LineUV line = new LineUV (start, end);

    DomainFinder df = new DomainFinder();

    if (df.getDomain (line, textPoint) != DomainFinder.DOMAIN_WITHIN)
      return false;
    else
      return true;
  }

  /// <summary>
  /// Plain store of both shoulder points; callers pass a null pair to clear them before and after a
  /// build.
  /// </summary>
  private void setShoulderEndPoints (PointUV shoulderStartPoint, PointUV shoulderEndPoint)
  {
    this.shoulderStartPoint = shoulderStartPoint;
    this.shoulderEndPoint = shoulderEndPoint;
  }

    }// public class LinearDimensionUV
} // package com.renvonix.engineering
