/*
 * Exposes a sketch's dimensions to COM automation clients and lets them place new linear, radial
 * and diametric dimensions on sketch entities. Reads go through the shared dimensions sequence,
 * and the sketch turns each stored dimension into its automation wrapper, either for a .NET
 * enumerator, a jgl-array-backed EnumVariant or a single indexed item. Placement first checks that
 * the target wrapper is still valid and that this sketch's sketch session is the current one. It
 * then converts the optional value argument with processVariant, builds the geometric dimension
 * with a default style and annotation, registers it through the design sketch session and finally
 * applies the value. Exceptions inside the public methods are wrapped and handed to the
 * ExceptionMap singleton, and the method returns null if that handler returns.
 */
namespace com.renvonix.automation
{
	using System;
	
	using com.fenvovio.jgl;
	using com.ms.com;
	
	using ValreVo;
	
	
	
	using com.renvonix.constraint;
	
	using com.renvonix.design;
	using com.renvonix.engineering;
	
	
	using com.renvonix.parametrics;
	
	
	using com.renvonix.server;
	using com.renvonix.utils;
	
	
	using System.Runtime.InteropServices;
	
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[com.ms.vjsharp.cor.JavaInterfaces("1;ValreVo/IADDimensions;")]
	public class RenvonixDimensions : ValreVo.IADDimensions
	{
		/// <summary>
		/// Hands COM a raw IUnknown for the same kind of enumerator that get_Enum returns, obtained
		/// by querying the EnumVariant built in getAutoEnum.
		/// </summary>
		public virtual com.ms.com.IUnknown get_NewEnum()
		{
			RenvonixDimensions value_Renamed = this;
			return com.ms.com.JCW.__IUnknown_Helper.AttemptQI(value_Renamed.getAutoEnum());
		}
		
		/// <summary>
		/// Builds a new list of wrappers on each call and enumerates that list, so the enumerator
		/// works on a snapshot taken at call time. Each element goes through
		/// sketch.getAutomationWrapper, the same conversion that Item and getAutoEnum use.
		/// </summary>
		public virtual System.Collections.IEnumerator GetEnumerator()
		{
			System.Collections.ArrayList wrappers = new System.Collections.ArrayList(dimensions.size());
			java.util.Enumeration dimensionEnum = dimensions.elements();
			while (dimensionEnum.hasMoreElements())
			{
				wrappers.Add(sketch.getAutomationWrapper(dimensionEnum.nextElement()));
			}
			return wrappers.GetEnumerator();
		}

		public virtual int get_Count()
		{
			// A null dimensions sequence is reported as a count of zero.
			return (dimensions != null)?dimensions.size():0;
		}
		
		public virtual ValreVo.DIEnum get_Enum()
		{
			RenvonixDimensions value_Renamed = this;
			return value_Renamed.getAutoEnum();
		}
		
		/// <summary>
		/// Zero-based lookup. When the sketch is no longer valid, every check is skipped and null
		/// is returned. Otherwise an index outside 0..Count-1 raises a custom exception; for
		/// example, index 3 on a three-element sequence is rejected.
		/// </summary>
		public virtual ValreVo.IADDimension Item(int index)
		{
			RenvonixDimension dim = null;
			if (sketch.isObjectValid())
			{
				if (index < 0 || index >= dimensions.size())
				{
					throw ExceptionMap.getSingleton().getCustomException(unchecked((int) (0x80040206)));
				}
				// Make sure we don't return a removed or invalid dimension...
				try
				{
					dim = (RenvonixDimension) sketch.getAutomationWrapper(dimensions.at(index));
				}
				catch (System.Exception ex)
				{
					java.lang.Throwable th = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
					ExceptionMap.getSingleton().handleException(th);
				}
				// A wrapper lookup that produced null, including the case where the handler above
				// returned after an exception, ends in a different custom exception rather than a
				// null result.
				if (dim == null)
				{
					throw ExceptionMap.getSingleton().getCustomException(unchecked((int) (0x80040210)));
				}
			}	
			return dim;
		}
		
		/// <summary>
		/// Returns the part session only while it still reports itself valid; otherwise the caller
		/// gets null.
		/// </summary>
		public virtual ValreVo.IADPartSession get_Session()
		{
			ValreVo.IADPartSession ses;
			if (session.isSessionValid())
			{
				ses = session;
			}
			else
			{
				ses = null;
			}
			return ses;
		}

		/// <summary>
		/// Applies the same guard as get_Session, but to the owning sketch.
		/// </summary>
		public virtual ValreVo.IADSketch get_Sketch()
		{
			ValreVo.IADSketch sk;
			
			if (sketch.isObjectValid())
			{
				sk = sketch;
			}
			else
			{
				sk = null;
			}
			return sk;
		}
		
		/// <summary>
		/// Builds the COM enumerator: each stored dimension is converted to its automation wrapper
		/// and collected in a jgl Array that backs the returned EnumVariant.
		/// </summary>
		private EnumVariant getAutoEnum()
		{
			com.fenvovio.jgl.Array wrappers = new com.fenvovio.jgl.Array();
			java.util.Enumeration dimensionEnum = dimensions.elements();
			while (dimensionEnum.hasMoreElements())
			{
				wrappers.add(sketch.getAutomationWrapper(dimensionEnum.nextElement()));
			}
			return new EnumVariant(wrappers);
		}

		private RenvonixRoot root;
		private RenvonixPartSession session;
		/// <summary>
		/// Holds the dimension objects as the sketch keeps them, not wrappers; every read path
		/// converts them through sketch.getAutomationWrapper. The constructor stores the passed
		/// sequence as is.
		/// </summary>
		private com.fenvovio.jgl.Sequence dimensions;
		/// <summary>
		/// Owning sketch. Its validity gates Item and get_Sketch, and its source object selects the
		/// design sketch session used for placement.
		/// </summary>
		private RenvonixSketch sketch;
		
		/// <summary>
		/// Used only by processVariant for string arguments, where it supplies a new distance
		/// format and the variable delimiters.
		/// </summary>
		private com.renvonix.engineering.MeasurementParser distanceParser;
		
		/// <summary>
		/// Measurement parser that resolves its factory through the owning collection's session on
		/// every getFactory call, yielding the engineering workspace's distance factory.
		/// </summary>
		public class DistanceMeasurementParser : com.renvonix.engineering.MeasurementParser
		{
			private RenvonixDimensions owner;
			
			public override com.renvonix.engineering.MeasurementFactory getFactory()
			{
				// Because owner.session is read only at call time, the constructor can create this
				// parser before session has been assigned.
				return owner.session.getEngineeringSession().getEngineeringWorkspace().getDistanceFactory();
			}
			public DistanceMeasurementParser(RenvonixDimensions owner)
			{
				this.owner = owner;
			}
		}

		/// <summary>
		/// The parser is created first, while this.session is still null. That works because
		/// DistanceMeasurementParser touches the session only when getFactory runs.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public RenvonixDimensions(RenvonixRoot root, RenvonixPartSession session, RenvonixSketch sketch, com.fenvovio.jgl.Sequence dimensions)
		{
			// parsing and formatting
	distanceParser = new DistanceMeasurementParser(this);
			this.root = root;
			this.session = session;
			this.sketch = sketch;
			this.dimensions = dimensions;
		}
		
		/// <summary>
		/// Places a parallel linear dimension along a sketch line, and only RenvonixSketchLine
		/// arguments are accepted. An invalid line, or a sketch that is not the one being edited,
		/// raises one custom exception; any other line type raises another. A missing or
		/// unsupported value argument leaves paramObj null, and that null is passed on to
		/// modifyDimensionValue.
		/// </summary>
		public virtual ValreVo.IADDimension PlaceLinearDimension(ValreVo.IADSketchLine sketchLine, System.Object dimensionParam)
		{
			RenvonixDimensions automation = this;
			try
			{
				System.Object paramObj = null;
				if (sketchLine is RenvonixSketchLine)
				{
					if (((RenvonixSketchLine) sketchLine).isObjectValid() && automation.isSketchSessionValid())
					{
						com.renvonix.design.IDesignSession designSession = (com.renvonix.design.IDesignSession) session.getEngineeringSession();
						
						if (dimensionParam != null && automation.isVariantValid(dimensionParam))
						{
							paramObj = automation.processVariant(dimensionParam, designSession, false);
						}
						
						com.renvonix.design.IDesignSketchSession dss = ((com.renvonix.design.IDesignSession) session.getEngineeringSession()).getSketchSessionForSketch((com.renvonix.design.IDesignSketch) sketch.getSource());
						
						com.renvonix.engineering.IBlockPrimitive line = (com.renvonix.engineering.IBlockPrimitive) ((RenvonixSketchLine) sketchLine).getSource();
						
						com.renvonix.geometry.PointUV start = line.getFigure().getStart();
            com.renvonix.geometry.PointUV end = line.getFigure().getEnd();
            com.renvonix.geometry.PointUV location = null;
            
            // The nearest reference figures and the exact reference points at both ends become the
            // constraint anchors handed to newCartesianDimension.
            com.renvonix.constraint.IReferenceFigureUV nearestStart = line.findNearestReferencePoint(start);
						com.renvonix.constraint.IReferenceFigureUV nearestEnd = line.findNearestReferencePoint(end);
						com.renvonix.constraint.IReferencePointUV refStart = line.getReferencePoint(start);
						com.renvonix.constraint.IReferencePointUV refEnd = line.getReferencePoint(end);

						// prepare input parameters for the factory method
            com.renvonix.engineering.DimensionStyle dimStyle = session.getEngineeringSession().getDefaultDimensionStyle();
            com.renvonix.design.IDesignWorkspace workspace = ((com.renvonix.design.IDesignSession) session.getEngineeringSession()).getWorkspace();
            
            // Puts the dimension text beside the segment, at a tenth of the segment's length. For
            // a line from (0,0) to (10,0), dist is 10, the normalized perpendicular is scaled to
            // length 1, and location is the midpoint (5,0) moved 1 unit perpendicular to the line.
            double dist = end.distance(start);
            
            com.renvonix.geometry.VectorUV offsetVector = new com.renvonix.geometry.AxisUV(end, start).perpendicular().direction.normalize().scale(dist / 10);
            
            location = end.midPoint(start).offset(offsetVector);
						
						com.renvonix.geometry.AxisUV axis = null;
					
            // The annotation starts with a zero measurement from the workspace distance factory;
            // the value argument is applied only afterwards, by modifyDimensionValue.
            com.renvonix.engineering.DimensionAnnotation dimAnn = new com.renvonix.engineering.DimensionAnnotation(dimStyle, workspace.getUnitOptions(), new com.renvonix.engineering.EntityHeaderProperties(0, null), workspace.getDistanceFactory().newMeasurement(0.0), new com.renvonix.utils.TextBundle(dimStyle.dimTextFont));
		
						com.renvonix.engineering.LinearDimensionUV lineDim = com.renvonix.engineering.LinearDimensionUV.newParallelDimension(dimStyle, dimAnn, new com.renvonix.engineering.EntityHeaderProperties(0, null), end, start, location, axis);
					
						designSession = (com.renvonix.design.IDesignSession) session.getEngineeringSession();
					
						// Registration has to come before the value change because
						// modifyDimensionValue operates on the block dimension returned here.
						com.renvonix.engineering.IBlockDimension newDim = dss.newCartesianDimension( lineDim, nearestStart, nearestEnd, refStart, refEnd, true );
						
						dss.modifyDimensionValue(newDim, paramObj);
						
						// Looks up the result through the sketch, so the caller receives the same
						// wrapper type that Item returns.
						return newDim == null ? null : (RenvonixDimension) sketch.getAutomationWrapper(newDim);
					}
					else
					{
						throw ExceptionMap.getSingleton().getCustomException(unchecked((int) (0x8004022E)));
					}
					
				}
				else
				{
					throw ExceptionMap.getSingleton().getCustomException(unchecked((int) (0x8004024D)));
				}
				
			}
			catch (System.Exception ex)
			{
				
				java.lang.Throwable th = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				ExceptionMap.getSingleton().handleException(th);
			}
			return null;
		}
		
		/// <summary>
		/// Radial placement accepts any valid sketch figure whose FigureType is a circle or
		/// circular arc; other figure types raise a custom exception. The argument is cast to
		/// RenvonixSketchFigure without a type test, so any other implementation ends in an
		/// InvalidCastException that the catch block handles.
		/// </summary>
		public virtual ValreVo.IADDimension PlaceRadialDimension(ValreVo.IADSketchFigure sketchFigure, System.Object dimensionParam)
		{
			RenvonixDimensions automation = this;
			try
			{
				if (((RenvonixSketchFigure) sketchFigure).isObjectValid() && automation.isSketchSessionValid())
				{
					if (sketchFigure.FigureType.Equals(ValreVo.ADGeometryType.AD_CIRCLE) || sketchFigure.FigureType.Equals(ValreVo.ADGeometryType.AD_CIRCULAR_ARC))
					{
						com.renvonix.design.IDesignSession designSession = (com.renvonix.design.IDesignSession) session.getEngineeringSession();
						System.Object paramObj = null;
						if (dimensionParam != null && automation.isVariantValid(dimensionParam))
						{
							paramObj = automation.processVariant(dimensionParam, designSession, false);
						}
						
						com.renvonix.engineering.IBlockPrimitive primitive = (com.renvonix.engineering.IBlockPrimitive) ((RenvonixSketchFigure) sketchFigure).getSource();
						// Passing true selects the radial branch of placeDimension.
						return automation.placeDimension(true, primitive, paramObj);
					}
					else
					{
						throw ExceptionMap.getSingleton().getCustomException(unchecked((int) (0x8004024D)));
					}
					
				}
				else
				{
					throw ExceptionMap.getSingleton().getCustomException(unchecked((int) (0x8004022E)));
				}
			}
			catch (System.Exception ex)
			{
				java.lang.Throwable th = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				ExceptionMap.getSingleton().handleException(th);
			}
			return null;
		}
		
		/// <summary>
		/// Diametric placement accepts only RenvonixSketchCircle, so this entry point never reaches
		/// the arc branch of placeDimension.
		/// </summary>
		public virtual ValreVo.IADDimension PlaceDiametricDimension(ValreVo.IADSketchCircle sketchCircle, System.Object dimensionParam)
		{
			RenvonixDimensions automation = this;
			try
			{
				if (sketchCircle is RenvonixSketchCircle)
				{
					if (((RenvonixSketchCircle) sketchCircle).isObjectValid() && automation.isSketchSessionValid())
					{
						com.renvonix.design.IDesignSession designSession = (com.renvonix.design.IDesignSession) session.getEngineeringSession();
						
						System.Object paramObj = null;
						if (dimensionParam != null && automation.isVariantValid(dimensionParam))
						{
							paramObj = automation.processVariant(dimensionParam, designSession, false);
						}
						
						com.renvonix.engineering.IBlockPrimitive primitive = (com.renvonix.engineering.IBlockPrimitive) ((RenvonixSketchCircle) sketchCircle).getSource();
						// Passing false selects the diametric branch of placeDimension.
						return automation.placeDimension(false, primitive, paramObj);
						
					}
					else
					{
						throw ExceptionMap.getSingleton().getCustomException(unchecked((int) (0x8004022E)));
					}
				}
				else
				{
					throw ExceptionMap.getSingleton().getCustomException(unchecked((int) (0x8004024D)));
				}
				
			}
			catch (System.Exception ex)
			{
				java.lang.Throwable th = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				ExceptionMap.getSingleton().handleException(th);
			}
			return null;
		}
		
		/// <summary>
		/// Shared builder for radial and diametric dimensions. It takes the centre and radius from
		/// the primitive, chooses a text location, and creates the circular dimension with a
		/// default annotation. When the unit options ask for dual-unit text it adds that, then
		/// attaches a tolerance. Finally it registers the dimension against the figure's first
		/// reference figure and its centre point, and applies the value parameter.
		/// </summary>
		private ValreVo.IADDimension placeDimension(bool isRadial, com.renvonix.engineering.IBlockPrimitive sketchFigure, System.Object parameter)
		{
			RenvonixDimensions automation = this;
			try
			{
				
				com.renvonix.design.IDesignSketchSession designSketchSession = ((com.renvonix.design.IDesignSession) session.getEngineeringSession()).getSketchSessionForSketch((com.renvonix.design.IDesignSketch) sketch.getSource());
				
				com.renvonix.geometry.PointUV figCenter = sketchFigure.getFigure().getCentroid();
				double radius = automation.getRadius(sketchFigure);
				
				com.renvonix.design.IDesignSession designSession = (com.renvonix.design.IDesignSession) session.getEngineeringSession();
				
				com.renvonix.engineering.DimensionStyle dimStyle = session.getEngineeringSession().getDefaultDimensionStyle();
				com.renvonix.engineering.EntityHeaderProperties headerProperties = new com.renvonix.engineering.EntityHeaderProperties(0, null);
				com.renvonix.engineering.UnitOptions unitOptions = designSession.getUnitOptions();
				com.renvonix.engineering.Tolerance tol = new com.renvonix.engineering.Tolerance(dimStyle, false);
				com.renvonix.geometry.PointUV upperLimit = null;
				// For an arc, isRadial has no effect on location: the text goes beside the segment
				// from the centre to the arc start, offset by a tenth of that distance as in
				// PlaceLinearDimension.
				if (automation.isCircularArc(sketchFigure))
				{
					com.renvonix.geometry.CircularArcUV arc = (com.renvonix.geometry.CircularArcUV)sketchFigure.getFigure();
					com.renvonix.geometry.PointUV start = arc.getStart();
                    double dist = figCenter.distance(start);

                    com.renvonix.geometry.VectorUV offsetVector = new com.renvonix.geometry.AxisUV(figCenter, start).perpendicular().direction.normalize().scale(dist / 10);
                    upperLimit = figCenter.midPoint(start).offset(offsetVector);
				}
				else if (isRadial)
				{
					// For full circles the location is half a radius from the centre. A centre of
					// (2,3) with radius 4 gives (2,5) in this radial branch, while the diametric
					// branch below gives (4,3).
					upperLimit = new com.renvonix.geometry.PointUV(figCenter.u, figCenter.v + radius / 2);
				}
				else
				{
					upperLimit = new com.renvonix.geometry.PointUV(figCenter.u + radius / 2, figCenter.v);
				}
				
				com.renvonix.engineering.CircularDimensionUV circularDim = null;
				com.renvonix.engineering.DimensionAnnotation dimAnn = automation.getDefaultAnnotation(isRadial, dimStyle, headerProperties);
				
				if (isRadial)
				{
					circularDim = com.renvonix.engineering.CircularDimensionUV.newRadialDimension(dimStyle, dimAnn, headerProperties, figCenter, radius, upperLimit, sketchFigure);
				}
				else
				{
					circularDim = com.renvonix.engineering.CircularDimensionUV.newCircularDiametricDimension(dimStyle, dimAnn, headerProperties, figCenter, radius, upperLimit);
				}
				
				// Re-reads the annotation from the created dimension and takes the measurement
				// from it, so unit options, dual text and tolerance are set on what the dimension
				// returns rather than on the local object passed in.
				dimAnn = circularDim.getMeasurementAnnotation();
				com.renvonix.engineering.Measurement meas = dimAnn.getPrimaryMeasurement();
				dimAnn.setUnitOptions(unitOptions);
				if (unitOptions.getDefaultShowDualDimensions())
				{
					dimAnn.createDualDimensionAnnotation(unitOptions, circularDim);
					dimAnn.setDualDimToPrimaryDimPosition(unitOptions.getDefaultDualPlacement());
				}
				meas.setTolerance(tol);
				com.renvonix.constraint.IReferencePointUV centerRef = sketchFigure.getReferencePoint(figCenter);
				// front() takes the first reference figure, which the cast requires to be a
				// reference circle.
				com.renvonix.constraint.IReferenceCircleUV circleRef = (com.renvonix.constraint.IReferenceCircleUV)sketchFigure.getReferenceFigures().front();

				com.renvonix.engineering.IBlockDimension newDim = designSketchSession.newCircularDimension(circularDim, circleRef, centerRef, true);
				
				designSketchSession.modifyDimensionValue(newDim, parameter);
				return (newDim == null) ? null : (RenvonixDimension) sketch.getAutomationWrapper(newDim);
			}
			catch (System.Exception ex)
			{
				java.lang.Throwable th = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				ExceptionMap.getSingleton().handleException(th);
			}
			return null;
		}
		
		/// <summary>
		/// Builds an annotation holding a zero-valued measurement, using the radius or diameter
		/// format from getDefaultFormat and a tolerance built from the style. Returns null if
		/// anything throws and the handler returns.
		/// </summary>
		private com.renvonix.engineering.DimensionAnnotation getDefaultAnnotation(bool isRadial, com.renvonix.engineering.DimensionStyle dimStyle, com.renvonix.engineering.EntityHeaderProperties headerProperties)
		{
			RenvonixDimensions automation = this;
			try
			{
				
				com.renvonix.engineering.Tolerance tol = new com.renvonix.engineering.Tolerance(dimStyle, false);
				com.renvonix.engineering.UnitOptions unitOptions = session.getEngineeringSession().getUnitOptions();
				com.renvonix.engineering.MeasurementFormat mFormat = automation.getDefaultFormat(isRadial);
				
				com.renvonix.engineering.Measurement meas = new com.renvonix.engineering.Measurement(0, mFormat, tol);
				com.renvonix.engineering.DimensionAnnotation dimAnn = new com.renvonix.engineering.DimensionAnnotation(dimStyle, unitOptions, headerProperties, meas, new com.renvonix.utils.TextBundle(dimStyle.dimTextFont));
				
				return dimAnn;
			}
			catch (System.Exception ex)
			{
				
				java.lang.Throwable th = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				ExceptionMap.getSingleton().handleException(th);
			}
			return null;
		}
		
		/// <summary>
		/// Starts from a fresh distance format that carries the radius or diameter symbol as its
		/// prefix. It then takes the workspace's "Distance Format" property, or a new format when
		/// that property is null. On that format it calls reconcileDistanceMeasurementFormat with
		/// the prefixed format, the workspace's default unit conversion factor and the format's own
		/// units. The returned object is the workspace or fresh format, not mFormat, and null is
		/// returned if an exception is handled before ret is set.
		/// </summary>
		private com.renvonix.engineering.MeasurementFormat getDefaultFormat(bool isRadial)
		{
			com.renvonix.engineering.MeasurementFormat ret = null;
			try
			{
				
				com.renvonix.engineering.UnitOptions unitOptions = session.getEngineeringSession().getUnitOptions();
				com.renvonix.engineering.MeasurementFactory mFactory = session.getEngineeringSession().getEngineeringWorkspace().getDistanceFactory();
				
				com.renvonix.engineering.MeasurementFormat mFormat = mFactory.newFormat();
				if (isRadial)
					mFormat.setPrefixString(unitOptions.getRadiusSymbol());
				else
					mFormat.setPrefixString(unitOptions.getDiameterSymbol());
				
				// This design session comes from the root session, unlike the other lookups in
				// this class, which cast the engineering session directly.
				com.renvonix.design.IDesignSession designSession = (com.renvonix.design.IDesignSession) session.getEngineeringSession().getRootSession();
				ret = (com.renvonix.engineering.MeasurementFormat) designSession.getWorkspace().getProperty("Distance Format");
				
				if (ret == null)
				{
					ret = mFactory.newFormat();
				}
				double un = designSession.getWorkspace().getDefaultUnitConversionFactor();
				ret.reconcileDistanceMeasurementFormat(mFormat, un, ret.getUnits());
			}
			catch (System.Exception ex)
			{
				
				java.lang.Throwable th = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				ExceptionMap.getSingleton().handleException(th);
			}
			return ret;
		}

		private bool isCircularArc(com.renvonix.engineering.IBlockPrimitive sketchFigure)
		{
			if (sketchFigure.getFigure() is com.renvonix.geometry.CircularArcUV)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		
		/// <summary>
		/// Anything that is not a CircleUV is cast to CircularArcUV, so callers must pass only
		/// circles or arcs, which the placement methods check before calling.
		/// </summary>
		private double getRadius(com.renvonix.engineering.IBlockPrimitive sketchFigure)
		{
			com.renvonix.geometry.FigureUV figure = sketchFigure.getFigure();
			double radius;
			if (figure is com.renvonix.geometry.CircleUV)
			{
				radius = ((com.renvonix.geometry.CircleUV)figure).getRadius();
			}
			else
			{
				radius = ((com.renvonix.geometry.CircularArcUV)figure).getRadius();
			}			
			return radius;
		}

		/// <summary>
		/// Placement is allowed only while the design session's current sketch session is the very
		/// one that belongs to this sketch; the two are compared by reference.
		/// </summary>
		private bool isSketchSessionValid()
		{
			com.renvonix.design.IDesignSketchSession csSes = ((com.renvonix.design.IDesignSession) session.getEngineeringSession()).getCurrentSketchSession();
			com.renvonix.design.IDesignSketchSession automation = ((com.renvonix.design.IDesignSession) session.getEngineeringSession()).getSketchSessionForSketch((com.renvonix.design.IDesignSketch) sketch.getSource());
			if (csSes == automation)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		
		/// <summary>
		/// Converts a COM value argument into what modifyDimensionValue receives. Int16, Int32,
		/// Double and Single become a java.lang.Double, negated first when isNegative is set, and
		/// every caller here passes false. Strings go through the equation preprocessor, and any
		/// other type raises a custom exception.
		/// </summary>
		private System.Object processVariant(System.Object paramVariant, com.renvonix.design.IDesignSession designSession, bool isNegative)
		{
			com.renvonix.engineering.MeasurementFormat unitFormat = null;
			System.Object paramObj = null;
			System.Type intf = paramVariant.GetType();
			int intResult = -1;
			double doubleResult;
			
			
			switch (System.Type.GetTypeCode(intf))
			{
				case System.TypeCode.Int16: 
				case System.TypeCode.Int32: 
					if (System.Type.GetTypeCode(intf).Equals(System.TypeCode.Int16))
					{
						intResult = (short) paramVariant;
					}
					
					if (System.Type.GetTypeCode(intf).Equals(System.TypeCode.Int32))
					{
						intResult = (int) paramVariant;
					}
					
					if (isNegative)
					{
						intResult = - intResult;
					}
					
					// For example, an Int16 value of 5 ends up as a Double of 5.0 here.
					paramObj = new java.lang.Double(intResult);
					break;
				
				case System.TypeCode.Double: 
					doubleResult = (double) paramVariant;
					if (isNegative)
					{
						doubleResult = - doubleResult;
					}
					
					paramObj = new java.lang.Double(doubleResult);
					break;
				
				case System.TypeCode.String: 
					System.String stringResult = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(paramVariant);
					// Strings are treated as equations. After internalizeEquation, the
					// preprocessor checks syntax using a new distance format and the parser's
					// delimiters. Legal input yields a Pair of the normalized model-unit form and
					// the unit-completed form, and illegal syntax raises a custom exception.
					stringResult = com.renvonix.parametrics.ParametricsHelper.internalizeEquation(stringResult);
					unitFormat = distanceParser.getFactory().newFormat();
					
					com.renvonix.engineering.DelimiterSet variableDelimiters = distanceParser.getDelimiters();
					com.renvonix.parametrics.IEquationPreprocessor ppSet = designSession.getEquationPreprocessor(0, stringResult, unitFormat, variableDelimiters);
					
					if (ppSet.isSyntaxLegal())
					{
						paramObj = new com.fenvovio.jgl.Pair(ppSet.getFinalNormalizedModelUnitForm(), ppSet.getUnitCompletedForm());
					}
					else
					{
						throw ExceptionMap.getSingleton().getCustomException(unchecked((int) (0x80040255)));
					}
					
					break;
				
				case System.TypeCode.Single: 
					float floatResult = (float) paramVariant;
					if (isNegative)
					{
						floatResult = - floatResult;
					}

                    doubleResult = floatResult;

					paramObj = new java.lang.Double(doubleResult);
					break;
				
				default: 
					throw ExceptionMap.getSingleton().getCustomException(unchecked((int) (0x80040205)));
			}
			
			return paramObj;
		}
		
		/// <summary>
		/// Filters optional COM arguments. An omitted argument arrives as System.Reflection.Missing
		/// and counts as absent, and only the five types that processVariant handles count as
		/// present.
		/// </summary>
		private bool isVariantValid(System.Object inputVariant)
		{
			System.Type automation;
			if (inputVariant is System.Reflection.Missing)
			{
				return false;
			}
			
			automation = inputVariant.GetType();
			
			switch (System.Type.GetTypeCode(automation))
			{
				case System.TypeCode.Int16: 
				case System.TypeCode.Int32: 
				case System.TypeCode.Double: 
				case System.TypeCode.String: 
				case System.TypeCode.Single:  return true;
				
				// Empty and every other type code are treated alike, as absent.
				case System.TypeCode.Empty:  return false;
				
				default:  return false;
			}
		}
		/// <summary>
		/// Explicit interface properties forward to the get_ methods, so COM and .NET callers share
		/// one implementation.
		/// </summary>
		int ValreVo.IADDimensions.Count { get { return get_Count(); } }
		ValreVo.DIEnum ValreVo.IADDimensions.Enum { get { return get_Enum(); } }
		ValreVo.IADSketch ValreVo.IADDimensions.Sketch { get { return get_Sketch(); } }
	}
}
