/*
 * Presents an edge as a full circle for COM automation, reading center, axis and radius from the
 * edge geometry through getEdge. Each getter checks isObjectValid first and returns null, or -1
 * for the radius, when the object is no longer valid. New point and vector wrappers are built on
 * every call.
 */
using com.renvonix.geometry;
using ValreVo;

namespace com.renvonix.automation
{
	/** @com.interface(iid="{5ADCD495-322F-4727-A411-9E9D47FB1889}", thread="Apartment", type="Dual")
		*/
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class RenvonixCircle : RenvonixCurve, com.ms.com.IUnknown, IADCircle, com.ms.vjsharp.com.ICOMAccessable
	{
		private RenvonixEdge edge;
		public RenvonixCircle(RenvonixEdge edge)
			: base(edge)
		{
			this.edge = edge;
		}
		/** @com.method(vtoffset=0, dispid=12, name="get_CurveType", addFlags={com.ms.vjsharp.cor.JavaFlags.PROPERTY_GET})
			*/
		public override ADGeometryType get_CurveType()
		{
			return ValreVo.ADGeometryType.CIRCLE;
		}
		/** @com.method(vtoffset=1, dispid=20, name="get_Center", addFlags={com.ms.vjsharp.cor.JavaFlags.PROPERTY_GET})
			*/
		public virtual IADPoint get_Center()
		{
			if (isObjectValid())
			{
				PointXYZ center = getEdge().getCenter();
				// A null center from the edge gives null; otherwise a fresh RenvonixPoint is built
				// on each call.
				return center == null ? null : new RenvonixPoint(center);
			}
			return null;
		}
		/** @com.method(vtoffset=2, dispid=21, name="get_Axis", addFlags={com.ms.vjsharp.cor.JavaFlags.PROPERTY_GET})
			*/
		public virtual IADVector get_Axis()
		{
			if (isObjectValid())
			{
				VectorXYZ axis = getEdge().getCircleAxis();
				return axis == null ? null : new RenvonixVector(axis);
			}
			return null;
		}
		/** @com.method(vtoffset=3, dispid=22, name="get_Radius", addFlags={com.ms.vjsharp.cor.JavaFlags.PROPERTY_GET})
			*/
		public virtual double get_Radius()
		{
			// Returns -1 as a marker when the object is invalid; otherwise it returns the edge's
			// major radius. For example, an invalid wrapper over a circle of radius 5 reports -1,
			// not 5.
			return isObjectValid() ? getEdge().getMajorRadius() : -1;
		}
		[System.NonSerialized]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private object _ncw_obj = null;
		/**
		 * getNETCallableWrapper method comment.
		 *
		 * @com.method vtoffset=-1
		 * @com.exclude
		 */
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual object getNETCallableWrapper() {
			// Built on first request and cached, so each call on this instance returns the same
			// wrapper.
			if (_ncw_obj == null) {
				_ncw_obj = new com.renvonix.automation.RenvonixCircle_NCW(this);
			}
			return _ncw_obj;
		}
		/// <summary>
		/// Explicit IADCircle and IADCurve properties forward to the get_ methods.
		/// </summary>
		ValreVo.IADVector ValreVo.IADCircle.Axis { get { return get_Axis(); } }
		ValreVo.IADPoint ValreVo.IADCircle.Center { get { return get_Center(); } }
		double ValreVo.IADCircle.Radius { get { return get_Radius(); } }
		ValreVo.ADGeometryType ValreVo.IADCurve.CurveType { get { return get_CurveType(); } }
	}
}
