/*
 * Exposes a RenvonixEdge as a COM-visible B-spline curve. Each query first checks that the wrapped
 * edge is valid and then fetches the geometric edge through getEdge. getEdge rejects edges whose
 * lower and upper extents coincide. Most methods pass errors to the ExceptionMap singleton and
 * otherwise leave outputs unchanged or return null or -1.0. GetDefinition caches whether the curve
 * is rational, and GetData reads that cache to decide whether to return weights, so weights come
 * back only after GetDefinition has reported a rational curve.
 */
using System;
using System.Runtime.InteropServices;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.ms.com;
using IADCurve = ValreVo.IADCurve;
using ValreVo;

namespace com.renvonix.automation
{
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("4EF033A0-D439-4C09-A6AC-1FB5BCAD998D")]
	public class RenvonixCurve : object, IADCurve, IADBsplineCurve
	{
		public RenvonixCurve(RenvonixEdge edge)
		{
			// Starts false, so GetData skips weights until GetDefinition stores the flag reported
			// by the edge.
			this.isRational = false;
			this.edge = edge;
		}

		public virtual ADObjectType get_Type()
		{
			return (ADObjectType)19;
		}

		public virtual ADGeometryType get_CurveType()
		{
			return (ADGeometryType)3;
		}

		/// <summary>
		/// There is no try block here, so an exception from getEdge, such as for a degenerate edge,
		/// reaches the caller directly instead of going to the exception map.
		/// </summary>
		public virtual IADPoint PointAtParam(double param)
		{
			if (!this.isObjectValid())
			{
				return null;
			}
			PointXYZ pointAtParam = this.getEdge().getPointAtParam(param);
			return (pointAtParam == null) ? null : new RenvonixPoint(pointAtParam);
		}

		/// <summary>
		/// Returns -1.0 when the edge is invalid. The point is cast to RenvonixPoint to reach its
		/// PointXYZ, so a failed cast or an edge error is handed to the exception map, and -1.0 is
		/// returned if that handler returns.
		/// </summary>
		public virtual double ParamAtPoint(IADPoint point)
		{
			try
			{
				if (this.isObjectValid())
				{
					return this.getEdge().getParamAtPoint(((RenvonixPoint)point).getPoint());
				}
			}
			catch (Exception ex)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex));
			}
			return -1.0;
		}

		/// <summary>
		/// The edge writes through one-element arrays, so the values are copied in and back out. On
		/// an invalid edge, uMin and uMax keep whatever the caller passed.
		/// </summary>
		public virtual void GetParameterExtents(ref double uMin, ref double uMax)
		{
			if (this.isObjectValid())
			{
				double[] uMinSlot = new double[1];
				double[] uMaxSlot = new double[1];
				uMinSlot[0] = uMin;
				uMaxSlot[0] = uMax;
				this.getEdge().getCurveParameterExtents(uMinSlot, uMaxSlot);
				uMin = uMinSlot[0];
				uMax = uMaxSlot[0];
			}
		}

		public virtual bool get_IsClosed()
		{
			return this.isObjectValid() && this.getEdge().isCurveClosed();
		}

		public virtual void GetDefinition(ref int order, ref int numPoles, ref int numKnots, ref bool isRational, ref bool isClosed, ref bool isPlanar)
		{
			try
			{
				if (this.isObjectValid())
				{
					int[] orderSlot = new int[1];
					int[] numPolesSlot = new int[1];
					int[] numKnotsSlot = new int[1];
					bool[] isRationalSlot = new bool[1];
					bool[] isClosedSlot = new bool[1];
					bool[] isPlanarSlot = new bool[1];
					// The edge also reports periodicity, which has no slot in this interface and
					// is dropped after the call.
					bool[] isPeriodicSlot = new bool[1];
					this.getEdge().getBsplineCurveDefinition(orderSlot, numPolesSlot, numKnotsSlot, isRationalSlot, isClosedSlot, isPeriodicSlot, isPlanarSlot);
					order = orderSlot[0];
					numPoles = numPolesSlot[0];
					numKnots = numKnotsSlot[0];
					isRational = isRationalSlot[0];
					isClosed = isClosedSlot[0];
					isPlanar = isPlanarSlot[0];
					// Cached for GetData, which returns weights only while this is true.
					this.isRational = isRational;
				}
			}
			catch (Exception ex)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex));
			}
		}

		public virtual void GetData(ref Array knotVector, ref Array pPoles, ref Array pWeights)
		{
			bool flag = true;
			try
			{
				if (this.isObjectValid())
				{
					// Element type 5 with the caller's lengths is used to size the buffers the
					// edge fills; no weights array gives an empty weights buffer. A null poles or
					// knot array throws here, and that error goes to the exception map.
					var safeArray = new SafeArray(5, pPoles.GetLength(0));
					var safeArray2 = new SafeArray(5, knotVector.GetLength(0));
					var safeArray3 = new SafeArray(5, pWeights == null ? 0 : pWeights.GetLength(0));
					this.getEdge().getBsplineCurveData(safeArray, safeArray2, safeArray3);
					var weightValues = safeArray3.toDoubleArray();
					var poleValues = safeArray.toDoubleArray();
					var knotValues = safeArray2.toDoubleArray();
					// Each result is accepted only if its length matches the caller's array. For a
					// zero-based 12-element poles array, GetUpperBound(0) is 11, so 12 returned
					// values pass and any other count throws.
					int valueCount = 0;
					if (pPoles != null && poleValues != null)
					{
						valueCount = poleValues.Length;
						if (pPoles != null && valueCount - 1 == pPoles.GetUpperBound(0))
						{
							// The ref parameter is replaced by the new array rather than filled in
							// place.
							pPoles = poleValues;
						}
						else
						{
							// Thrown inside the try, so a size mismatch reaches the caller only by
							// way of the exception map below.
							throw ExceptionMap.getSingleton().getCustomException(-2147220913);
						}
					}
					if (knotVector != null && knotValues != null)
					{
						valueCount = knotValues.Length;
						if (knotVector != null && valueCount - 1 == knotVector.GetUpperBound(0))
						{
							knotVector = knotValues;
						}
						else
						{
							throw ExceptionMap.getSingleton().getCustomException(-2147220912);
						}
					}
					// For a non-rational curve, or before GetDefinition has run, pWeights is left
					// unchanged.
					if (this.isRational == flag && pWeights != null && weightValues != null)
					{
						valueCount = weightValues.Length;
						if (pWeights != null && valueCount - 1 == pWeights.GetUpperBound(0))
						{
							pWeights = weightValues;
						}
						else
						{
							throw ExceptionMap.getSingleton().getCustomException(-2147220910);
						}
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex));
			}
		}

		public virtual IADVector Curvature(double param)
		{
			try
			{
				if (this.isObjectValid())
				{
					var curvature = this.getEdge().getCurvature(param);
					return (curvature == null) ? null : new RenvonixVector(curvature);
				}
			}
			catch (Exception ex)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex));
			}
			return null;
		}

		public virtual IADVector Tangent(double param)
		{
			try
			{
				if (this.isObjectValid())
				{
					var tangent = this.getEdge().getTangent(param);
					return (tangent == null) ? null : new RenvonixVector(tangent);
				}
			}
			catch (Exception ex)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex));
			}
			return null;
		}

		/// <summary>
		/// Returns the edge only when its lower and upper extent points are a nonzero distance
		/// apart. An edge whose extents meet at one point throws a custom exception instead.
		/// </summary>
		public virtual IEdge getEdge()
		{
			var edge = this.edge.getEdge();
			var extents = edge.getExtents();
			IEdge result;
			if (extents.lower.distance(extents.upper) != 0.0)
			{
				result = edge;
			}
			else
			{
				throw ExceptionMap.getSingleton().getCustomException(-2147220908);
			}
			return result;
		}

		public virtual bool isObjectValid()
		{
			return this.edge.isObjectValid();
		}

		private BSplineCurveUV getBspline()
		{
			BSplineCurveUV result;
			if (this.isObjectValid())
			{
				result = null;
			}
			else
			{
				result = null;
			}
			return result;
		}

		private RenvonixEdge edge;

		private bool isRational;
		/// <summary>
		/// These explicit members forward to the public methods. The out variants start from
		/// default values, so an invalid edge yields zeros and false.
		/// </summary>
		ValreVo.ADGeometryType ValreVo.IADCurve.CurveType { get { return get_CurveType(); } }
		bool ValreVo.IADCurve.IsClosed { get { return get_IsClosed(); } }
		ValreVo.ADObjectType ValreVo.IADCurve.Type { get { return get_Type(); } }
		void ValreVo.IADCurve.GetParameterExtents(out double pParamMin, out double pParamMax) { pParamMin = default; pParamMax = default; GetParameterExtents(ref pParamMin, ref pParamMax); }
		void ValreVo.IADBsplineCurve.GetDefinition(out int pOrder, out int pNumPoles, out int pNumKnots, out bool pIsRational, out bool pIsClosed, out bool pIsPlanar) { pOrder = default; pNumPoles = default; pNumKnots = default; pIsRational = default; pIsClosed = default; pIsPlanar = default; GetDefinition(ref pOrder, ref pNumPoles, ref pNumKnots, ref pIsRational, ref pIsClosed, ref pIsPlanar); }
	}
}
