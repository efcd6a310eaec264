/*
 * Presents a face of a part as a COM-visible B-spline surface: each geometry query first checks
 * that the wrapped face is still valid, then asks the underlying IFace and turns its PointXYZ,
 * VectorXYZ and array results into automation points, vectors and ref outputs. The face API
 * reports scalars through one-element arrays, which the methods unpack into the caller's ref
 * parameters. GetDefinition and GetData share state through the isRational field, so weights are
 * copied out by GetData only after GetDefinition has seen a rational surface. The explicit
 * interface members turn COM out parameters into calls on the ref-based public methods.
 */
using System.ComponentModel;
using System;
using System.Runtime.InteropServices;
using com.ms.com;
using com.ms.vjsharp;
using com.ms.vjsharp.com;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using java.util;
using com.renvonix;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.automation;
using com.renvonix.utils;
using com.renvonix.net;
using com.renvonix.database;
using com.renvonix.parametrics;
using com.renvonix.design;
using com.renvonix.design.sketchXYZ;
using ValreVo;

namespace com.renvonix.automation
{
	[ComVisible(true), ClassInterface(ClassInterfaceType.None)]
	public class RenvonixSurface : com.ms.com.IUnknown, ValreVo.IADSurface, ValreVo.IADBsplineSurface, ICOMAccessable
	{
		public RenvonixSurface(RenvonixFace face)
		{
			// Starts non-rational, so GetData returns no weights until GetDefinition finds the
			// surface rational.
			isRational = false;
			this.face = face;
		}

		public virtual ADObjectType get_Type()
		{
			return ADObjectType.adSURFACE;
		}

		public virtual ADGeometryType get_SurfaceType()
		{
			return ADGeometryType.adBsplineSurface;
		}

		public virtual IADVector NormalAtParam(double uParam, double vParam)
		{
			IADVector returnValue;
			// Evaluates the point at (u, v) first and then takes the normal there, so the face is
			// queried twice; a missing point or an invalid face yields null rather than an
			// exception.
			if (isObjectValid())
			{
				RenvonixPoint point = (RenvonixPoint) PointAtParam(uParam, vParam);
				returnValue = (point == null ? null : NormalAtPoint(point));
			}
			else
			{
				returnValue = null;
			}
			return returnValue;
		}

		/// <summary>
		/// Casts to RenvonixPoint, so a point from any other IADPoint implementation throws
		/// InvalidCastException here, outside any handler.
		/// </summary>
		public virtual IADVector NormalAtPoint(IADPoint point)
		{
			IADVector returnValue;
			if (isObjectValid())
			{
				PointXYZ pointxyz = ((RenvonixPoint) point).getPoint();
				VectorXYZ normal = null;
				// A point wrapping no PointXYZ gives a null normal, which is returned as null
				// instead of a vector.
				if (pointxyz != null)
				{
					normal = getFace().findPointNormal(pointxyz);
				}
				returnValue = (normal == null ? null : new RenvonixVector(normal));
			}
			else
			{
				returnValue = null;
			}
			return returnValue;
		}

		public virtual IADPoint PointAtParam(double puParam, double pvParam)
		{
			IADPoint returnValue;
			if (isObjectValid())
			{
				PointXYZ pxyz = getFace().getPointAtParameter(puParam, pvParam);
				// The face may return no point for the given parameters, and that case is passed
				// on as null.
				returnValue = (pxyz == null ? null : new RenvonixPoint(pxyz));
			}
			else
			{
				returnValue = null;
			}
			return returnValue;
		}

		/// <summary>
		/// The face returns u at index 0 and v at index 1; when the face is invalid both ref values
		/// keep whatever the caller passed in.
		/// </summary>
		public virtual void GetParamAtPoint(IADPoint point, ref double uParam, ref double vParam)
		{
			try
			{
				if (isObjectValid())
				{
					PointXYZ pt = ((RenvonixPoint) point).getPoint();
					double[] parameters = getFace().getParameterAtPoint(pt);
					uParam = parameters[0];
					vParam = parameters[1];
				}
			}
			catch(System.Exception e)
			{
				// Failures are converted to a Java Throwable and handed to the shared ExceptionMap
				// instead of propagating as raw .NET exceptions; the other handlers in this class
				// follow the same pattern.
				java.lang.Throwable t;
				t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(t);
			}
		}

		/// <summary>
		/// There is no handler here, so an exception from getParameterExtents reaches the caller
		/// unchanged.
		/// </summary>
		public virtual void GetParameterExtents(ref double uMin, ref double uMax, ref double vMin, ref double vMax)
		{
			if (isObjectValid())
			{
				// One-element arrays act as out parameters for the face call; each value is read
				// back from index 0.
				double[] uMins = new double[1];
				double[] uMaxs = new double[1];
				double[] vMins = new double[1];
				double[] vMaxs = new double[1];
				getFace().getParameterExtents(uMins, uMaxs, vMins, vMaxs);
				uMin = uMins[0];
				uMax = uMaxs[0];
				vMin = vMins[0];
				vMax = vMaxs[0];
			}
		}

		public virtual void GetDefinition(ref int orderU, ref int orderV, ref int polesU, ref int polesV, ref int knotsU, ref int knotsV, ref bool isRational, ref bool isClosedU, ref bool isClosedV, ref bool isPlanar)
		{
			try
			{
				if (isObjectValid())
				{
					int[] uorders = new int[1];
					int[] vorders = new int[1];
					int[] upoles = new int[1];
					int[] vpoles = new int[1];
					int[] uknots = new int[1];
					int[] vknots = new int[1];
					bool[] uisClosed = new bool[1];
					bool[] visClosed = new bool[1];
					bool[] uisPeriodic = new bool[1];
					bool[] visPeriodic = new bool[1];
					bool[] uisRationals = new bool[1];
					bool[] visRationals = new bool[1];
					bool[] isPlanars = new bool[1];
					getFace().getBsplineSurfaceDefinition(uorders, vorders, upoles, vpoles, uknots, vknots, uisRationals, visRationals, uisClosed, visClosed, uisPeriodic, visPeriodic, isPlanars);
					// The ref parameter isRational shadows the field, so this line and the
					// assignment below set the caller's flag, while this.isRational records the
					// result for GetData.
					isRational = false;
					bool urat = uisRationals[0];
					bool vrat = visRationals[0];
					// The surface counts as rational if either direction is rational. Only the
					// constructor sets the private field to false and only this branch sets it to
					// true, so once a rational definition has been seen it stays true for this
					// object.
					if (urat || vrat)
					{
						isRational = true;
						this.isRational = true;
					}
					orderU = uorders[0];
					orderV = vorders[0];
					polesU = upoles[0];
					polesV = vpoles[0];
					knotsU = uknots[0];
					knotsV = vknots[0];
					isClosedU = uisClosed[0];
					isClosedV = visClosed[0];
					isPlanar = isPlanars[0];
				}
			}
			catch(System.Exception exception1)
			{
				java.lang.Throwable throwable;
				throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception1);
				ExceptionMap.getSingleton().handleException(throwable);
			}
		}

		public virtual void GetData(ref global::System.Array uKnotVector, ref global::System.Array vKnotVector, ref global::System.Array pPoles, ref global::System.Array pWeights)
		{
			// Compared with the isRational field below, so weights are copied only when an earlier
			// GetDefinition call found the surface rational.
			bool rational = true;
			try
			{
				if (isObjectValid())
				{
					// Each SafeArray is sized from the caller's array, so callers pass arrays
					// already sized to the counts GetDefinition reports; a null weights array
					// requests a zero-length one.
					SafeArray apoles = new SafeArray(5, pPoles.GetLength(0));
					SafeArray auKnots = new SafeArray(5, uKnotVector.GetLength(0));
					SafeArray avKnots = new SafeArray(5, vKnotVector.GetLength(0));
					SafeArray aweights = new SafeArray(5, pWeights == null ? 0 : pWeights.GetLength(0));
					getFace().getBsplineSurfaceData(apoles, auKnots, avKnots, aweights);
					double[] weights = aweights.toDoubleArray();
					double[] poles = apoles.toDoubleArray();
					double[] uKnots = auKnots.toDoubleArray();
					double[] vKnots = avKnots.toDoubleArray();
					int size = 0;
					if (pPoles != null && poles != null)
					{
						size = poles.Length;
						// Length check: 12 poles match only a caller array whose upper bound is
						// 11. On a match the ref is pointed at the new double array rather than
						// filling the old one.
						if (size - 1 == pPoles.GetUpperBound(0))
						{
							pPoles = poles;
						}
						else
						{
							// Thrown inside the try, so it reaches the catch below and goes
							// through ExceptionMap; outputs assigned before it stay replaced, for
							// example pPoles when the u knots then mismatch.
							throw ExceptionMap.getSingleton().getCustomException(-2147220913);
						}
					}
					if (uKnotVector != null && uKnots != null)
					{
						size = uKnots.Length;
						if (size - 1 == uKnotVector.GetUpperBound(0))
						{
							uKnotVector = uKnots;
						}
						else
						{
							throw ExceptionMap.getSingleton().getCustomException(-2147220912);
						}
					}
					if (vKnotVector != null && vKnots != null)
					{
						size = vKnots.Length;
						if (size - 1 == vKnotVector.GetUpperBound(0))
						{
							vKnotVector = vKnots;
						}
						else
						{
							throw ExceptionMap.getSingleton().getCustomException(-2147220911);
						}
					}
					if (isRational == rational && pWeights != null && weights != null)
					{
						size = weights.Length;
						if (size - 1 == pWeights.GetUpperBound(0))
						{
							pWeights = weights;
						}
						else
						{
							throw ExceptionMap.getSingleton().getCustomException(-2147220910);
						}
					}
				}
			}
			catch(System.Exception exception2)
			{
				java.lang.Throwable throwable;
				throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception2);
				ExceptionMap.getSingleton().handleException(throwable);
			}
		}

		public virtual void GetFirstDerivative(double paramU, double paramV, ref IADVector vectorUU, ref IADVector vectorVV)
		{
			try
			{
				if (isObjectValid())
				{
					VectorXYZ[] uders = new VectorXYZ[1];
					VectorXYZ[] vders = new VectorXYZ[1];
					getFace().getFirstDerivatives(paramU, paramV, uders, vders);
					// uders[0] and vders[0] become the u and v derivatives; an invalid face leaves
					// both ref vectors as passed in.
					vectorUU = new RenvonixVector(uders[0]);
					vectorVV = new RenvonixVector(vders[0]);
				}
			}
			catch(System.Exception exception3)
			{
				java.lang.Throwable throwable;
				throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception3);
				ExceptionMap.getSingleton().handleException(throwable);
			}
		}

		public virtual void GetSecondDerivative(double paramU, double paramV, ref IADVector vectorUU, ref IADVector vectorUV, ref IADVector vectorVV)
		{
			try
			{
				if (isObjectValid())
				{
					VectorXYZ[] uders = new VectorXYZ[1];
					VectorXYZ[] vders = new VectorXYZ[1];
					VectorXYZ[] cders = new VectorXYZ[1];
					getFace().getSecondDerivatives(paramU, paramV, uders, vders, cders);
					// The face's three arrays map by position to UU, UV and VV.
					vectorUU = new RenvonixVector(uders[0]);
					vectorUV = new RenvonixVector(vders[0]);
					vectorVV = new RenvonixVector(cders[0]);
				}
			}
			catch(System.Exception exception4)
			{
				java.lang.Throwable throwable;
				throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception4);
				ExceptionMap.getSingleton().handleException(throwable);
			}
		}

		/// <summary>
		/// Each query goes through here, so the IFace is fetched from the RenvonixFace on every
		/// call rather than held by this class.
		/// </summary>
		public virtual IFace getFace()
		{
			return face.getFace();
		}

		/// <summary>
		/// Validity is delegated to the wrapped face; the geometry queries check it and return null
		/// or leave their outputs untouched when it fails.
		/// </summary>
		public virtual bool isObjectValid()
		{
			return face.isObjectValid();
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32769)]
		public virtual object getNETCallableWrapper()
		{
			// Creates one callable wrapper on first use and caches it, so repeated calls return
			// the same instance.
			if (__ncw_obj == null)
			{
				__ncw_obj = new RenvonixSurface_NCW(this);
			}
			return __ncw_obj;
		}

		/// <summary>
		/// The face whose geometry this object reports; all queries and the validity check go
		/// through it.
		/// </summary>
		private RenvonixFace face;
		private bool isRational;
		[NonSerialized, EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32898)]
		private object __ncw_obj;
		ValreVo.ADGeometryType ValreVo.IADSurface.SurfaceType { get { return get_SurfaceType(); } }
		ValreVo.ADObjectType ValreVo.IADSurface.Type { get { return get_Type(); } }
		/// <summary>
		/// C# requires out parameters to be assigned before they are passed by ref, so each is set
		/// to its default first; when the face is invalid the COM caller receives zeros, false or
		/// null.
		/// </summary>
		void ValreVo.IADSurface.GetFirstDerivative(double paramU, double paramV, out ValreVo.IADVector ppVectorU, out ValreVo.IADVector ppVectorV) { ppVectorU = default; ppVectorV = default; GetFirstDerivative(paramU, paramV, ref ppVectorU, ref ppVectorV); }
		void ValreVo.IADSurface.GetParamAtPoint(ValreVo.IADPoint pPoint, out double pParamU, out double pParamV) { pParamU = default; pParamV = default; GetParamAtPoint(pPoint, ref pParamU, ref pParamV); }
		void ValreVo.IADSurface.GetParameterExtents(out double pUmin, out double pUmax, out double pVmin, out double pVmax) { pUmin = default; pUmax = default; pVmin = default; pVmax = default; GetParameterExtents(ref pUmin, ref pUmax, ref pVmin, ref pVmax); }
		void ValreVo.IADSurface.GetSecondDerivative(double paramU, double paramV, out ValreVo.IADVector ppVectorUU, out ValreVo.IADVector ppVectorUV, out ValreVo.IADVector ppVectorVV) { ppVectorUU = default; ppVectorUV = default; ppVectorVV = default; GetSecondDerivative(paramU, paramV, ref ppVectorUU, ref ppVectorUV, ref ppVectorVV); }
		void ValreVo.IADBsplineSurface.GetDefinition(out int pOrderU, out int pOrderV, out int pNumPolesU, out int pNumPolesV, out int pNumKnotsU, out int pNumKnotsV, out bool pIsRational, out bool pIsClosedU, out bool pvIsClosedV, out bool pIsPlanar) { pOrderU = default; pOrderV = default; pNumPolesU = default; pNumPolesV = default; pNumKnotsU = default; pNumKnotsV = default; pIsRational = default; pIsClosedU = default; pvIsClosedV = default; pIsPlanar = default; GetDefinition(ref pOrderU, ref pOrderV, ref pNumPolesU, ref pNumPolesV, ref pNumKnotsU, ref pNumKnotsV, ref pIsRational, ref pIsClosedU, ref pvIsClosedV, ref pIsPlanar); }
	}
}
