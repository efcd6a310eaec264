/*
 * Exposes a sketch circle primitive to COM and .NET callers. It reports the radius straight from
 * the primitive's CircleUV figure. It reports the center as a sketch point by finding the
 * primitive's reference point at the figure's centroid. That reference point is then mapped to its
 * automation wrapper through the owning sketch. The explicit interface properties at the end
 * forward to the public getters.
 */
namespace com.renvonix.automation {
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using com.ms.com;
	using com.ms.vjsharp.com;
	using com.ms.vjsharp.cor;
	[ComVisible(true), ClassInterface(ClassInterfaceType.None), JavaInterfaces("3;com/ms/com/IUnknown;ValreVo/IADSketchCircle;com/ms/vjsharp/com/ICOMAccessable;")]
	public class RenvonixSketchCircle : RenvonixSketchFigure, IUnknown, ValreVo.IADSketchCircle, ICOMAccessable
	{
		[NonSerialized, EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(0x8082)]
		private object _ncw_obj;

		private com.renvonix.automation.RenvonixSession session;

		private com.renvonix.automation.RenvonixRoot root;

		private com.renvonix.automation.RenvonixSketch sketch;

		private com.renvonix.engineering.IBlockPrimitive sketchCircle;

		public RenvonixSketchCircle(com.renvonix.automation.RenvonixRoot root, com.renvonix.automation.RenvonixSession session, com.renvonix.automation.RenvonixSketch sketch, com.renvonix.engineering.IBlockPrimitive sketchCircle)
					: base(root, session, sketch, sketchCircle)
		{
			this.root = root;
			this.session = session;
			this.sketch = sketch;
			this.sketchCircle = sketchCircle;
		}

		public virtual double get_Radius()
		{
			com.renvonix.automation.RenvonixSketchCircle self = this;
			if (isObjectValid())
			{
				com.renvonix.geometry.CircleUV circle = self.getCircle();
				return circle.getRadius();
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
					com.renvonix.geometry.PointUV centroid = sketchCircle.getFigure().getCentroid();
					// The center is resolved by asking the primitive for its reference point at
					// the figure's centroid, and the owning sketch maps that point to its
					// RenvonixSketchPoint wrapper.
					com.renvonix.constraint.IReferencePointUV referencePoint = sketchCircle.getReferencePoint(centroid);
					return (RenvonixSketchPoint)getLocalSketch().getAutomationWrapper(referencePoint);
				}
			}
			catch (System.Exception ex)
			{
				// Exceptions are wrapped and passed to ExceptionMap; if the handler returns, the
				// method goes on to return null.
				java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				com.renvonix.automation.ExceptionMap.getSingleton().handleException(throwable);
			}
			return null;
		}

		public override ValreVo.ADGeometryType get_FigureType()
		{
			return ValreVo.ADGeometryType.ADGeometryCircleType;
		}

		/// <summary>
		/// Casts without any validity check, so callers test isObjectValid before calling it.
		/// </summary>
		private com.renvonix.geometry.CircleUV getCircle()
		{
			return (com.renvonix.geometry.CircleUV)(object)sketchCircle.getFigure();
		}

		[JavaFlags(0x8001), EditorBrowsable(EditorBrowsableState.Never)]
		public override object getNETCallableWrapper()
		{
			// Creates the wrapper on first use and caches it for later calls.
			if (_ncw_obj == null)
			{
				_ncw_obj = new com.renvonix.automation.RenvonixSketchCircle_NCW(this);
			}
			return _ncw_obj;
		}
		ValreVo.IADSketchPoint ValreVo.IADSketchCircle.Center { get { return get_Center(); } }
		double ValreVo.IADSketchCircle.Radius { get { return get_Radius(); } }
		ValreVo.ADGeometryType ValreVo.IADSketchFigure.FigureType { get { return get_FigureType(); } }
	}
}
