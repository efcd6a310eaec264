/*
 * Exposes a sketch elliptical arc primitive to COM and .NET callers. Center, start and end are
 * each found as the primitive's reference point at the matching figure location. That point is
 * returned through the owning sketch's automation wrapper. Major radius and the minor-to-major
 * ratio return -1 when the object is not valid or no arc figure is available. The major-axis angle
 * instead passes a NullPointerException to ExceptionMap and then returns 0. getEllipticalArc
 * checks only that the primitive reference is not null.
 */
namespace com.renvonix.automation {
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using com.ms.com;
	using com.ms.vjsharp.com;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	[ComVisible(true), ClassInterface(ClassInterfaceType.None), JavaInterfaces("3;com/ms/com/IUnknown;ValreVo/IADSketchEllipticArc;com/ms/vjsharp/com/ICOMAccessable;")]
	public class RenvonixSketchEllipticArc : RenvonixSketchFigure, IUnknown, ValreVo.IADSketchEllipticArc, ICOMAccessable
	{
		[NonSerialized, EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(0x8082)]
		private object _ncw_obj;

		private com.renvonix.automation.RenvonixSession session;

		private com.renvonix.automation.RenvonixRoot root;

		private com.renvonix.automation.RenvonixSketch sketch;

		private com.renvonix.engineering.IBlockPrimitive sketchEllipticArc;

		public RenvonixSketchEllipticArc(com.renvonix.automation.RenvonixRoot root, com.renvonix.automation.RenvonixSession session, com.renvonix.automation.RenvonixSketch sketch, com.renvonix.engineering.IBlockPrimitive sketchEllipticArc)
					: base(root, session, sketch, sketchEllipticArc)
		{
			this.root = root;
			this.session = session;
			this.sketch = sketch;
			this.sketchEllipticArc = sketchEllipticArc;
		}

		public virtual ValreVo.IADSketchPoint get_Center()
		{
			com.renvonix.automation.RenvonixSketchEllipticArc self = this;
			if (isObjectValid())
			{
				com.renvonix.geometry.EllipticalArcUV ellipticalArc = null;
				ellipticalArc = self.getEllipticalArc();
				if (ellipticalArc != null)
				{
					// The arc's center is looked up as a reference point on the primitive and
					// mapped to its sketch point wrapper.
					com.renvonix.geometry.PointUV center = ellipticalArc.getCenter();
					com.renvonix.constraint.IReferencePointUV referencePoint = sketchEllipticArc.getReferencePoint(center);
					return (RenvonixSketchPoint)getLocalSketch().getAutomationWrapper(referencePoint);
				}
			}
			return null;
		}

		public virtual double get_MajorAxis()
		{
			com.renvonix.automation.RenvonixSketchEllipticArc self = this;
			if (isObjectValid())
			{
				com.renvonix.geometry.EllipticalArcUV ellipticalArc = null;
				ellipticalArc = self.getEllipticalArc();
				if (ellipticalArc != null)
				{
					return ellipticalArc.getMajorRadius();
				}
			}
			// -1 covers both an object that is not valid and a missing arc figure.
			return -1;
		}

		public virtual double get_MinorMajorRatio()
		{
			com.renvonix.automation.RenvonixSketchEllipticArc self = this;
			if (isObjectValid())
			{
				com.renvonix.geometry.EllipticalArcUV ellipticalArc = null;
				ellipticalArc = self.getEllipticalArc();
				if (ellipticalArc != null)
				{
					// The ratio divides the minor radius by the major radius; for example, radii 3
					// and 6 give 0.5.
					return ellipticalArc.getMinorRadius() / ellipticalArc.getMajorRadius();
				}
			}
			return -1;
		}

		public virtual ValreVo.IADSketchPoint get_Start()
		{
			com.renvonix.automation.RenvonixSketchEllipticArc self = this;
			if (isObjectValid())
			{
				com.renvonix.geometry.EllipticalArcUV ellipticalArc = null;
				ellipticalArc = self.getEllipticalArc();
				if (ellipticalArc != null)
				{
					// The arc's start location is used to look up the matching reference point,
					// which the sketch then wraps.
					com.renvonix.geometry.PointUV start = ellipticalArc.getStart();
					com.renvonix.constraint.IReferencePointUV referencePoint = sketchEllipticArc.getReferencePoint(start);
					return (RenvonixSketchPoint)getLocalSketch().getAutomationWrapper(referencePoint);
				}
			}
			return null;
		}

		public virtual ValreVo.IADSketchPoint get_End()
		{
			com.renvonix.automation.RenvonixSketchEllipticArc self = this;
			if (isObjectValid())
			{
				com.renvonix.geometry.EllipticalArcUV ellipticalArc = null;
				ellipticalArc = self.getEllipticalArc();
				if (ellipticalArc != null)
				{
					// The end point is resolved the same way as the start, using the arc's end
					// location.
					com.renvonix.geometry.PointUV end = ellipticalArc.getEnd();
					com.renvonix.constraint.IReferencePointUV referencePoint = sketchEllipticArc.getReferencePoint(end);
					return (RenvonixSketchPoint)getLocalSketch().getAutomationWrapper(referencePoint);
				}
			}
			return null;
		}

		public override ValreVo.ADGeometryType get_FigureType()
		{
			return ValreVo.ADGeometryType.ADGeometryEllipticArcType;
		}

		public virtual double get_MajorAxisAngle()
		{
			com.renvonix.automation.RenvonixSketchEllipticArc self = this;
			com.renvonix.geometry.EllipticalArcUV ellipticalArc = null;
			try
			{
				ellipticalArc = self.getEllipticalArc();
				if (ellipticalArc != null)
				{
					return ellipticalArc.getMajorAxisAngle().getRadians();
				}
				else
				{
					// A missing arc is turned into a NullPointerException so that it goes through
					// the same ExceptionMap handling as other failures.
					throw new java.lang.NullPointerException();
				}
			}
			catch (System.Exception ex)
			{
				java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				com.renvonix.automation.ExceptionMap.getSingleton().handleException(throwable);
			}
			// 0 is reached only after the exception handler returns; it is not the -1 used by the
			// other numeric getters.
			return 0;
		}

		/// <summary>
		/// Returns null only when the primitive reference itself is null; otherwise it casts the
		/// primitive's figure to EllipticalArcUV.
		/// </summary>
		private com.renvonix.geometry.EllipticalArcUV getEllipticalArc()
		{
			if (sketchEllipticArc != null)
			{
				return (com.renvonix.geometry.EllipticalArcUV)(object)sketchEllipticArc.getFigure();
			}
			else
			{
				return null;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
		public override object getNETCallableWrapper()
		{
			// Creates the wrapper on first use and caches it for later calls.
			if (_ncw_obj == null)
			{
				_ncw_obj = new com.renvonix.automation.RenvonixSketchEllipticArc_NCW(this);
			}
			return _ncw_obj;
		}
		ValreVo.IADSketchPoint ValreVo.IADSketchEllipticArc.Center { get { return get_Center(); } }
		ValreVo.IADSketchPoint ValreVo.IADSketchEllipticArc.End { get { return get_End(); } }
		double ValreVo.IADSketchEllipticArc.MajorAxis { get { return get_MajorAxis(); } }
		double ValreVo.IADSketchEllipticArc.MajorAxisAngle { get { return get_MajorAxisAngle(); } }
		double ValreVo.IADSketchEllipticArc.MinorMajorRatio { get { return get_MinorMajorRatio(); } }
		ValreVo.IADSketchPoint ValreVo.IADSketchEllipticArc.Start { get { return get_Start(); } }
		ValreVo.ADGeometryType ValreVo.IADSketchFigure.FigureType { get { return get_FigureType(); } }
	}
}
