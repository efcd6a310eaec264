/*
 * Exposes a sketch circular arc primitive to COM and .NET callers. Radius and included angle are
 * read from the primitive's figure. Center, start and end are each turned into sketch points. This
 * is done by asking the primitive for the reference point at the matching figure location and
 * mapping that reference point through the owning sketch's automation wrapper lookup. Any
 * exception in the point getters is passed to ExceptionMap, and the getter then returns null.
 */
namespace com.renvonix.automation {
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using com.ms.com;
	using com.ms.vjsharp.com;
	using com.ms.vjsharp.cor;
	[ComVisible(true), ClassInterface(ClassInterfaceType.None), JavaInterfaces("3;com/ms/com/IUnknown;ValreVo/IADSketchCircularArc;com/ms/vjsharp/com/ICOMAccessable;")]
	public class RenvonixSketchCircularArc : RenvonixSketchFigure, IUnknown, ValreVo.IADSketchCircularArc, ICOMAccessable
	{
		[NonSerialized, EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(0x8082)]
		private object _ncw_obj;

		private com.renvonix.automation.RenvonixSession session;

		private com.renvonix.automation.RenvonixRoot root;

		private com.renvonix.automation.RenvonixSketch sketch;

		private com.renvonix.engineering.IBlockPrimitive sketchCircularArc;

		public RenvonixSketchCircularArc(com.renvonix.automation.RenvonixRoot root, com.renvonix.automation.RenvonixSession session, com.renvonix.automation.RenvonixSketch sketch, com.renvonix.engineering.IBlockPrimitive sketchCircularArc)
					: base(root, session, sketch, sketchCircularArc)
		{
			this.root = root;
			this.session = session;
			this.sketch = sketch;
			this.sketchCircularArc = sketchCircularArc;
		}

		public virtual double get_Radius()
		{
			if (isObjectValid())
			{
				com.renvonix.geometry.CircularArcUV circularFigureUV = (com.renvonix.geometry.CircularArcUV)(object)sketchCircularArc.getFigure();
				return circularFigureUV.getRadius();
			}
			else
			{
				// -1 is returned when the object is not valid.
				return -1;
			}
		}

		public virtual ValreVo.IADSketchPoint get_Center()
		{
			try
			{
				if (isObjectValid())
				{
					// The centroid of the arc figure is used as the location for looking up the
					// center reference point.
					com.renvonix.geometry.PointUV centroid = sketchCircularArc.getFigure().getCentroid();
					com.renvonix.constraint.IReferencePointUV referencePoint = sketchCircularArc.getReferencePoint(centroid);
					return (RenvonixSketchPoint)getLocalSketch().getAutomationWrapper(referencePoint);
				}
			}
			catch (System.Exception ex)
			{
				java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				com.renvonix.automation.ExceptionMap.getSingleton().handleException(throwable);
			}
			return null;
		}

		public virtual ValreVo.IADSketchPoint get_Start()
		{
			try
			{
				if (isObjectValid())
				{
					com.renvonix.geometry.PointUV start = sketchCircularArc.getFigure().getStart();
					com.renvonix.constraint.IReferencePointUV referencePoint = sketchCircularArc.getReferencePoint(start);
					// If the primitive has no reference point at the start location, the getter
					// returns null instead of asking the sketch for a wrapper.
					if (referencePoint == null)
					{
						return null;
					}
					return (RenvonixSketchPoint)getLocalSketch().getAutomationWrapper(referencePoint);
				}
			}
			catch (System.Exception ex)
			{
				java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				com.renvonix.automation.ExceptionMap.getSingleton().handleException(throwable);
			}
			return null;
		}

		public virtual ValreVo.IADSketchPoint get_End()
		{
			try
			{
				if (isObjectValid())
				{
					com.renvonix.geometry.PointUV end = sketchCircularArc.getFigure().getEnd();
					com.renvonix.constraint.IReferencePointUV referencePoint = sketchCircularArc.getReferencePoint(end);
					// As for the start point, a missing reference point at the end location gives
					// null.
					if (referencePoint == null)
					{
						return null;
					}
					return (RenvonixSketchPoint)getLocalSketch().getAutomationWrapper(referencePoint);
				}
			}
			catch (System.Exception ex)
			{
				java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				com.renvonix.automation.ExceptionMap.getSingleton().handleException(throwable);
			}
			return null;
		}

		public virtual double get_IncludedAngle()
		{
			if (isObjectValid())
			{
				// The included angle is returned in radians.
				return sketchCircularArc.getFigure().getIncludedAngle().getRadians();
			}
			else
			{
				return -1;
			}
		}

		public override ValreVo.ADGeometryType get_FigureType()
		{
			return ValreVo.ADGeometryType.ADGeometryCircularArcType;
		}

		[JavaFlags(0x8001), EditorBrowsable(EditorBrowsableState.Never)]
		public override object getNETCallableWrapper()
		{
			if (_ncw_obj == null)
			{
				// Creates the wrapper on first use and caches it for later calls.
				_ncw_obj = new com.renvonix.automation.RenvonixSketchCircularArc_NCW(this);
			}
			return _ncw_obj;
		}
		ValreVo.IADSketchPoint ValreVo.IADSketchCircularArc.Center { get { return get_Center(); } }
		ValreVo.IADSketchPoint ValreVo.IADSketchCircularArc.End { get { return get_End(); } }
		double ValreVo.IADSketchCircularArc.IncludedAngle { get { return get_IncludedAngle(); } }
		double ValreVo.IADSketchCircularArc.Radius { get { return get_Radius(); } }
		ValreVo.IADSketchPoint ValreVo.IADSketchCircularArc.Start { get { return get_Start(); } }
		ValreVo.ADGeometryType ValreVo.IADSketchFigure.FigureType { get { return get_FigureType(); } }
	}
}
