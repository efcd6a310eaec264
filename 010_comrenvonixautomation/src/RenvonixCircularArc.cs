/*
 * Presents an edge as a circular arc for COM automation. Center, axis and radius come straight
 * from the edge, as for a full circle. Start and end points come from a six-value arc data array
 * that is fetched from the edge on first use and then cached. Every getter checks isObjectValid
 * and returns null, or -1 for the radius, when the object is invalid.
 */
using com.renvonix.geometry;
using ValreVo;

namespace com.renvonix.automation
{
	/** @com.interface(iid=C181AAFA-55A9-47CC-8CDD-50C8217E3E63, thread="Apartment", type="Dual")
		*/
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class RenvonixCircularArc : RenvonixCurve, com.ms.com.IUnknown, IADCircularArc, com.ms.vjsharp.com.ICOMAccessable
	{
		private RenvonixEdge edge;
		/// <summary>
		/// Arc data cache, with the start x, y, z at indexes 0 to 2 and the end x, y, z at indexes
		/// 3 to 5. Once filled, it is not fetched again for the life of this wrapper.
		/// </summary>
		private double[] arcData;
		public RenvonixCircularArc(RenvonixEdge edge)
			: base(edge)
		{
			this.edge = edge;
		}
		/** @com.method(vtoffset=0, dispid=12, name="get_CurveType", addFlags={com.ms.vjsharp.cor.JavaFlags.PROPERTY_GET})
			*/
		public override ADGeometryType get_CurveType()
		{
			return ValreVo.ADGeometryType.CIRCULAR_ARC;
		}
		/** @com.method(vtoffset=1, dispid=20, name="get_Center", addFlags={com.ms.vjsharp.cor.JavaFlags.PROPERTY_GET})
			*/
		public virtual IADPoint get_Center()
		{
			if (isObjectValid())
			{
				PointXYZ center = getEdge().getCenter();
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
			return isObjectValid() ? getEdge().getMajorRadius() : -1;
		}
		/** @com.method(vtoffset=4, dispid=23, name="get_Start", addFlags={com.ms.vjsharp.cor.JavaFlags.PROPERTY_GET})
			*/
		public virtual IADPoint get_Start()
		{
			if (isObjectValid())
			{
				// Fills the cache on first use; getFigureData may throw a custom exception, which
				// is not caught here and reaches the caller.
				if (arcData == null)
					getFigureData();
				// Indexes 0 to 2 are the start point. For example, data {1,0,0, 0,1,0} gives a
				// start of (1,0,0).
				PointXYZ point = new PointXYZ(arcData[0], arcData[1], arcData[2]);
				return point == null ? null : new RenvonixPoint(point);
			}
			return null;
		}
		/** @com.method(vtoffset=5, dispid=24, name="get_End", addFlags={com.ms.vjsharp.cor.JavaFlags.PROPERTY_GET})
			*/
		public virtual IADPoint get_End()
		{
			if (isObjectValid())
			{
				if (arcData == null)
					getFigureData();
				// Indexes 3 to 5 are the end point; with the same data {1,0,0, 0,1,0}, the end is
				// (0,1,0).
				PointXYZ point = new PointXYZ(arcData[3], arcData[4], arcData[5]);
				return point == null ? null : new RenvonixPoint(point);
			}
			return null;
		}
		private void getFigureData()
		{
			// The null guard is repeated here so a direct call does not refetch already cached
			// data.
			if (arcData == null)
			{
				arcData = getEdge().getArcData();
				// An empty array from the edge is reported as a custom exception from ExceptionMap
				// with this code, and that exception goes to the caller.
				if (arcData.Length == 0)
					throw ExceptionMap.getSingleton().getCustomException(unchecked((int)0x80040256));
			}
			return;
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
			// Created lazily and then reused for this instance.
			if (_ncw_obj == null) {
				_ncw_obj = new com.renvonix.automation.RenvonixCircularArc_NCW(this);
			}
			return _ncw_obj;
		}
		ValreVo.IADVector ValreVo.IADCircularArc.Axis { get { return get_Axis(); } }
		ValreVo.IADPoint ValreVo.IADCircularArc.Center { get { return get_Center(); } }
		ValreVo.IADPoint ValreVo.IADCircularArc.End { get { return get_End(); } }
		double ValreVo.IADCircularArc.Radius { get { return get_Radius(); } }
		ValreVo.IADPoint ValreVo.IADCircularArc.Start { get { return get_Start(); } }
		ValreVo.ADGeometryType ValreVo.IADCurve.CurveType { get { return get_CurveType(); } }
	}
}
