/*
 * Curve wrapper for closed elliptic edges, chosen by RenvonixEdge.get_Geometry. It reads center,
 * axis, major radius and radius ratio from the edge supplied by the base class. While the wrapper
 * is invalid, the accessors return null or -1.
 */
namespace com.renvonix.automation
{
	using System;
	using System.ComponentModel;
	using com.renvonix.geometry;
	using com.renvonix.topology;
	using com.ms.com;
	using com.ms.com.JCW;
	using ValreVo;
	using com.ms.vjsharp.com;
	using com.ms.vjsharp.cor;

	/**
	 * The Class RenvonixEllipse
	 */
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[com.ms.vjsharp.cor.JavaInterfaces("3;com/ms/com/IUnknown;ValreVo/IADEllipse;com/ms/vjsharp/com/ICOMAccessable;"
		)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class RenvonixEllipse : RenvonixCurve, com.ms.com.IUnknown, ValreVo.IADEllipse, 
		com.ms.vjsharp.com.ICOMAccessable
	{
		/// <summary>
		/// The edge is also handed to the base curve, which does the validity checks and supplies
		/// getEdge.
		/// </summary>
		private RenvonixEdge edge;
		
		[NonSerialized][EditorBrowsable(EditorBrowsableState.Never)][com.ms.vjsharp.cor.JavaFlags
			(32898)]
		private System.Object _ncw_obj;

		public RenvonixEllipse(RenvonixEdge edge)
			: base(edge)
		{
			this.edge = edge;
		}

		public override ValreVo.ADGeometryType get_CurveType()
		{
			return ADGeometryType.AD_ELLIPSE;
		}

		public virtual IADPoint get_Center()
		{
			if (isObjectValid())
			{
				PointXYZ center = getEdge().getCenter();
				// A missing center gives null instead of a point wrapper.
				return center == null ? null : new RenvonixPoint(center);
			}
			else
			{
				return null;
			}
		}

		public virtual IADVector get_Axis()
		{
			if (isObjectValid())
			{
				AxisXYZ axis = getEdge().getAxis();
				// Only the axis direction is exposed; the axis origin is dropped.
				return axis == null ? null : new RenvonixVector(axis.direction);
			}
			else
			{
				return null;
			}
		}

		public virtual double get_MajorAxis()
		{
			if (isObjectValid())
			{
				return getEdge().getMajorRadius();
			}
			else
			{
				// -1 marks an invalid wrapper for both the major radius and the ratio.
				return -1;
			}
		}

		public virtual double get_MinorMajorRatio()
		{
			if (isObjectValid())
			{
				return getEdge().getRadiusRatio();
			}
			else
			{
				return -1;
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(32769)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual System.Object getNETCallableWrapper()
		{
			// The callable wrapper is created once and reused on later calls.
			if (_ncw_obj == null)
			{
				_ncw_obj = new com.renvonix.automation.RenvonixEllipse_NCW(this);
			}
			
			return _ncw_obj;
		}
		ValreVo.IADVector ValreVo.IADEllipse.Axis { get { return get_Axis(); } }
		ValreVo.IADPoint ValreVo.IADEllipse.Center { get { return get_Center(); } }
		double ValreVo.IADEllipse.MajorAxis { get { return get_MajorAxis(); } }
		double ValreVo.IADEllipse.MinorMajorRatio { get { return get_MinorMajorRatio(); } }
		ValreVo.ADGeometryType ValreVo.IADCurve.CurveType { get { return get_CurveType(); } }
	}

}
