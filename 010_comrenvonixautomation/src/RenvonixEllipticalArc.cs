/*
 * Exposes an elliptical arc edge to COM automation clients, reading all of its geometry from one
 * numeric array that the owning edge supplies. Each getter first checks isObjectValid, then fills
 * the array through getFigureData on first use and reads fixed slots from it. The edge is
 * therefore asked for its arc data at most once per instance, and later changes to the edge are
 * not seen here. The explicit interface properties at the end just forward to the get_ methods.
 */
namespace com.renvonix.automation
{
	using System;
	using System.Runtime.InteropServices;
	using System.ComponentModel;
	
	
	[ComVisible(true), ClassInterface(ClassInterfaceType.None), com.ms.vjsharp.cor.JavaInterfaces("3;com/ms/com/IUnknown;ValreVo/IADEllipticalArc;com/ms/vjsharp/com/ICOMAccessable;")]
	public class RenvonixEllipticalArc : RenvonixCurve, com.ms.com.IUnknown, ValreVo.IADEllipticalArc, com.ms.vjsharp.com.ICOMAccessable
	{
		
		private RenvonixEdge edge;
		
		/// <summary>
		/// Cached arc data, null until first read. The slots read here are 0-2 for the start point,
		/// 3-5 for the end point, 6-8 for the center, 12 for the major axis, 13 for the
		/// minor-to-major ratio and 14-16 for the axis vector, so the array must hold at least 17
		/// values.
		/// </summary>
		private double[] ellipseData;

		[NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private object _ncw_obj;
		
		public RenvonixEllipticalArc(RenvonixEdge edge) :
				base(edge)
		{
			this.edge = edge;
		}
		
		public override ValreVo.ADGeometryType get_CurveType()
		{
			return ValreVo.ADGeometryType.AD_GEOM_ELLIPSE_CURVE;
		}
		
		public virtual ValreVo.IADPoint get_Center()
		{
			if (isObjectValid())
			{
				if (ellipseData == null)
				{
					getFigureData();
				}
				// The center comes from slots 6-8, and a new point object is built on each call,
				// so a caller never holds a live link to the cached array.
				return new RenvonixPoint(ellipseData[6], ellipseData[7], ellipseData[8]);
			}
			else
			{
				return null;
			}
		}
		
		public virtual ValreVo.IADVector get_Axis()
		{
			if (isObjectValid())
			{
				if (ellipseData == null)
				{
					getFigureData();
				}
				return new RenvonixVector(ellipseData[14], ellipseData[15], ellipseData[16]);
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
				if (ellipseData == null)
				{
					getFigureData();
				}
				return ellipseData[12];
			}
			else
			{
				// When the object is not valid, -1.0 is returned in place of a length.
				return -1.0;
			}
		}
		
		public virtual double get_MinorMajorRatio()
		{
			if (isObjectValid())
			{
				if (ellipseData == null)
				{
					getFigureData();
				}
				return ellipseData[13];
			}
			else
			{
				return -1.0;
			}
		}
		
		public virtual ValreVo.IADPoint get_Start()
		{
			if (isObjectValid())
			{
				if (ellipseData == null)
				{
					getFigureData();
				}
				return new RenvonixPoint(ellipseData[0], ellipseData[1], ellipseData[2]);
			}
			else
			{
				return null;
			}
		}
		
		public virtual ValreVo.IADPoint get_End()
		{
			if (isObjectValid())
			{
				if (ellipseData == null)
				{
					getFigureData();
				}
				return new RenvonixPoint(ellipseData[3], ellipseData[4], ellipseData[5]);
			}
			else
			{
				return null;
			}
		}
		
		private void  getFigureData()
		{
			if (ellipseData == null)
			{
				ellipseData = getEdge().getArcData();
				// An empty array means the edge yielded no arc data, and the call ends by throwing
				// the custom exception mapped from this code instead of returning.
				if (ellipseData.Length == 0)
				{
					throw ExceptionMap.getSingleton().getCustomException(unchecked((int) 0x80040256));
				}
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual System.Object getNETCallableWrapper()
        {
            // The wrapper is created on the first request and the same instance is returned
            // afterwards.
            if (_ncw_obj == null) _ncw_obj = new RenvonixEllipticalArc_NCW(this);
            return _ncw_obj;
        }
		ValreVo.IADVector ValreVo.IADEllipticalArc.Axis { get { return get_Axis(); } }
		ValreVo.IADPoint ValreVo.IADEllipticalArc.Center { get { return get_Center(); } }
		ValreVo.IADPoint ValreVo.IADEllipticalArc.End { get { return get_End(); } }
		double ValreVo.IADEllipticalArc.MajorAxis { get { return get_MajorAxis(); } }
		double ValreVo.IADEllipticalArc.MinorMajorRatio { get { return get_MinorMajorRatio(); } }
		ValreVo.IADPoint ValreVo.IADEllipticalArc.Start { get { return get_Start(); } }
		ValreVo.ADGeometryType ValreVo.IADCurve.CurveType { get { return get_CurveType(); } }
    } // class RenvonixEllipticalArc 
} // namespace com.renvonix.automation
