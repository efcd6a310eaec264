/*
 * Exposes a sketch ellipse primitive to COM and .NET callers. It reports the center as a sketch
 * point and gives the major radius, the minor-to-major ratio and the major-axis angle as numbers.
 * getEllipse checks only that the primitive reference is not null. Of the public getters, only
 * get_Center also checks isObjectValid. The numeric getters return -1 when no ellipse is
 * available, but the angle getter instead passes an exception to ExceptionMap and then returns 0.
 */
namespace com.renvonix.automation {
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using com.ms.com;
	using com.ms.vjsharp.com;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	[ComVisible(true), ClassInterface(ClassInterfaceType.None), JavaInterfaces("3;com/ms/com/IUnknown;ValreVo/IADSketchEllipse;com/ms/vjsharp/com/ICOMAccessable;")]
	public class RenvonixSketchEllipse : RenvonixSketchFigure, IUnknown, ValreVo.IADSketchEllipse, ICOMAccessable
	{
		[NonSerialized, EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(0x8082)]
		private object _ncw_obj;

		private com.renvonix.automation.RenvonixSession session;

		private com.renvonix.automation.RenvonixRoot root;

		private com.renvonix.automation.RenvonixSketch sketch;

		private com.renvonix.engineering.IBlockPrimitive sketchEllipse;

		public RenvonixSketchEllipse(com.renvonix.automation.RenvonixRoot root, com.renvonix.automation.RenvonixSession session, com.renvonix.automation.RenvonixSketch sketch, com.renvonix.engineering.IBlockPrimitive sketchEllipse)
					: base(root, session, sketch, sketchEllipse)
		{
			this.root = root;
			this.session = session;
			this.sketch = sketch;
			this.sketchEllipse = sketchEllipse;
		}

		public virtual ValreVo.IADSketchPoint get_Center()
		{
			com.renvonix.automation.RenvonixSketchEllipse self = this;
			if (isObjectValid())
			{
				com.renvonix.geometry.EllipseUV ellipse = null;
				ellipse = self.getEllipse();
				if (ellipse != null)
				{
					// The ellipse center is looked up as a reference point on the primitive and
					// mapped to its sketch point wrapper through the owning sketch.
					com.renvonix.geometry.PointUV center = ellipse.getCenter();
					com.renvonix.constraint.IReferencePointUV referencePoint = sketchEllipse.getReferencePoint(center);
					return (RenvonixSketchPoint)getLocalSketch().getAutomationWrapper(referencePoint);
				}
			}
			return null;
		}

		public virtual double get_MajorAxis()
		{
			com.renvonix.automation.RenvonixSketchEllipse self = this;
			com.renvonix.geometry.EllipseUV ellipse = null;
			ellipse = self.getEllipse();
			if (ellipse != null)
			{
				// MajorAxis reports the value of getMajorRadius.
				return ellipse.getMajorRadius();
			}
			else
			{
				return -1;
			}
		}

		public virtual double get_MinorMajorRatio()
		{
			com.renvonix.automation.RenvonixSketchEllipse self = this;
			com.renvonix.geometry.EllipseUV ellipse = null;
			ellipse = self.getEllipse();
			if (ellipse != null)
			{
				// The ratio divides the minor radius by the major radius; for example, radii 2 and
				// 4 give 0.5.
				return ellipse.getMinorRadius() / ellipse.getMajorRadius();
			}
			else
			{
				return -1;
			}
		}

		public override ValreVo.ADGeometryType get_FigureType()
		{
			return ValreVo.ADGeometryType.ADGeometryEllipseType;
		}

		public virtual double get_MajorAxisAngle()
		{
			com.renvonix.automation.RenvonixSketchEllipse self = this;
			com.renvonix.geometry.EllipseUV ellipse = null;
			try
			{
				ellipse = self.getEllipse();
				if (ellipse != null)
				{
					return ellipse.getMajorAxisAngle().getRadians();
				}
				else
				{
					// A missing ellipse is turned into a NullPointerException so that it goes
					// through the same ExceptionMap handling as other failures.
					throw new java.lang.NullPointerException();
				}
			}
			catch (System.Exception ex)
			{
				java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				com.renvonix.automation.ExceptionMap.getSingleton().handleException(throwable);
			}
			// 0 is reached only after the exception handler returns.
			return 0;
		}

		/// <summary>
		/// Returns null only when the primitive reference itself is null; otherwise it casts the
		/// primitive's figure to EllipseUV.
		/// </summary>
		private com.renvonix.geometry.EllipseUV getEllipse()
		{
			if (sketchEllipse != null)
			{
				return (com.renvonix.geometry.EllipseUV)(object)sketchEllipse.getFigure();
			}
			else
			{
				return null;
			}
		}

		[JavaFlags(0x8001), EditorBrowsable(EditorBrowsableState.Never)]
		public override object getNETCallableWrapper()
		{
			if (_ncw_obj == null)
			{
				// Creates the wrapper on first use and caches it for later calls.
				_ncw_obj = new com.renvonix.automation.RenvonixSketchEllipse_NCW(this);
			}
			return _ncw_obj;
		}
		ValreVo.IADSketchPoint ValreVo.IADSketchEllipse.Center { get { return get_Center(); } }
		double ValreVo.IADSketchEllipse.MajorAxis { get { return get_MajorAxis(); } }
		double ValreVo.IADSketchEllipse.MajorAxisAngle { get { return get_MajorAxisAngle(); } }
		double ValreVo.IADSketchEllipse.MinorMajorRatio { get { return get_MinorMajorRatio(); } }
		ValreVo.ADGeometryType ValreVo.IADSketchFigure.FigureType { get { return get_FigureType(); } }
	}
}
