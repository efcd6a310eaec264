/*
 * Exposes a sketch B-spline primitive to COM and .NET callers by reading its curve data on demand.
 * Every query fetches the primitive's figure and treats it as a BSplineCurveUV; public members
 * that check isObjectValid report -1, null or leave outputs unchanged when that check fails.
 * GetDefinition stores the curve's rational flag in a field, and GetBsplineData copies weights
 * only when that field is true. So a caller must call GetDefinition on the same instance before
 * weights can be returned. The explicit interface members at the end forward to the public get_
 * methods and GetDefinition.
 */
namespace com.renvonix.automation {
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using com.ms.com;
	using com.ms.vjsharp.com;
	using com.ms.vjsharp.cor;
	[ComVisible(true), ClassInterface(ClassInterfaceType.None), JavaInterfaces("3;com/ms/com/IUnknown;ValreVo/IADSketchBspline;com/ms/vjsharp/com/ICOMAccessable;")]
	public class RenvonixSketchBspline : RenvonixSketchFigure, IUnknown, ValreVo.IADSketchBspline, ICOMAccessable
	{
		/// <summary>
		/// Cached .NET callable wrapper, created on the first call to getNETCallableWrapper and
		/// returned on every later call.
		/// </summary>
		[NonSerialized, EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(0x8082)]
		private object _ncw_obj;

		private com.renvonix.automation.RenvonixSession session;

		private com.renvonix.automation.RenvonixRoot root;

		private com.renvonix.automation.RenvonixSketch sketch;

		private com.renvonix.engineering.IBlockPrimitive sketchBspline;

		/// <summary>
		/// Starts false and is set only by GetDefinition; GetBsplineData reads it to decide whether
		/// to copy weights.
		/// </summary>
		private bool isRational;

		[JavaFlags(0)]
		public RenvonixSketchBspline(com.renvonix.automation.RenvonixRoot root, com.renvonix.automation.RenvonixSession session, com.renvonix.automation.RenvonixSketch sketch, com.renvonix.engineering.IBlockPrimitive sketchBspline)
					: base(root, session, sketch, sketchBspline)
		{
			this.isRational = false;
			this.root = root;
			this.session = session;
			this.sketch = sketch;
			this.sketchBspline = sketchBspline;
		}

		public virtual void GetDefinition(ref int order, ref int numControlPoints, ref int numNots, ref bool isRational, ref bool isClosed, ref bool isPeriodic)
		{
			com.renvonix.automation.RenvonixSketchBspline local = this;
			if (isObjectValid())
			{
				// Order is the degree plus one; for example, a cubic curve with degree 3 reports
				// order 4.
				order = (((com.renvonix.geometry.BSplineCurveUV)(object)local.sketchBspline.getFigure()).getDegree() + 1);
				// The control points come back as one flat array of doubles, and shifting right by
				// one halves its length to count coordinate pairs; for example, 10 doubles give 5
				// control points.
				numControlPoints = ((com.renvonix.geometry.BSplineCurveUV)(object)local.sketchBspline.getFigure()).getControlPoints().Length >> 1;
				numNots = ((com.renvonix.geometry.BSplineCurveUV)(object)local.sketchBspline.getFigure()).getKnotVectorSize();
				isRational = ((com.renvonix.geometry.BSplineCurveUV)(object)local.sketchBspline.getFigure()).getRational();
				isClosed = ((com.renvonix.geometry.BSplineCurveUV)(object)local.sketchBspline.getFigure()).isClosed();
				isPeriodic = ((com.renvonix.geometry.BSplineCurveUV)(object)local.sketchBspline.getFigure()).getPeriodic();
				// Remembers the rational flag so that a later GetBsplineData call on this instance
				// will also copy weights.
				this.isRational = isRational;
			}
		}

		public virtual int get_ControlPointCount()
		{
			com.renvonix.automation.RenvonixSketchBspline local = this;
			if (isObjectValid())
			{
				// Returns the length of the raw coordinate array without halving it, so 10 doubles
				// give 10 here but 5 from GetDefinition; returns -1 when the object is not valid.
				return ((com.renvonix.geometry.BSplineCurveUV)(object)local.sketchBspline.getFigure()).getControlPoints().Length;
			}
			else
			{
				return -1;
			}
		}

		public virtual int get_KnotCount()
		{
			com.renvonix.automation.RenvonixSketchBspline local = this;
			return local.getBspline().getKnotVectorSize();
		}

		public virtual int get_Order()
		{
			com.renvonix.automation.RenvonixSketchBspline local = this;
			// Returns the degree itself, whereas GetDefinition reports degree plus one.
			return local.getBspline().getDegree();
		}

		public virtual bool get_IsRational()
		{
			com.renvonix.automation.RenvonixSketchBspline local = this;
			return local.getBspline().getRational();
		}

		public virtual bool get_IsPeriodic()
		{
			com.renvonix.automation.RenvonixSketchBspline local = this;
			return local.getBspline().getPeriodic();
		}

		public virtual bool get_IsClosed()
		{
			com.renvonix.automation.RenvonixSketchBspline local = this;
			return local.getBspline().isClosed();
		}

		/// <summary>
		/// Copies the curve's control points, knots and weights into arrays the caller has already
		/// allocated. A null caller array is skipped. Any array whose size does not match exactly
		/// raises a mapped exception that the catch block handles.
		/// </summary>
		public virtual void GetBsplineData(ref Array pCtlPoints, ref Array pKnotVector, ref Array pWeights)
		{
			bool expected = true;
			com.renvonix.automation.RenvonixSketchBspline self = this;
			try
			{
				double[] controlPoints = self.getBspline().getControlPoints();
				double[] knotVector = self.getBspline().getKnotVector();
				double[] weights = self.getBspline().getWeights();
				int count = 0;
				if (pCtlPoints != null && controlPoints != null)
				{
					count = controlPoints.Length;
					// The caller's array must have an upper bound of exactly count - 1; for
					// example, 10 coordinates need a zero-based array of length 10.
					if ((count - 1) == pCtlPoints.GetUpperBound(0))
					{
						for (int i = 0; i < count; i++)
						{
							((System.Collections.IList)pCtlPoints)[i] = controlPoints[i];
						}
					}
					else
					{
						throw com.renvonix.automation.ExceptionMap.getSingleton().getCustomException(-2147220913);
					}
				}
				if (pKnotVector != null && knotVector != null)
				{
					count = knotVector.Length;
					if ((count - 1) == pKnotVector.GetUpperBound(0))
					{
						for (int j = 0; j < count; j++)
						{
							((System.Collections.IList)pKnotVector)[j] = knotVector[j];
						}
					}
					else
					{
						throw com.renvonix.automation.ExceptionMap.getSingleton().getCustomException(-2147220912);
					}
				}
				// Weights are copied only if an earlier GetDefinition call on this instance found
				// the curve rational.
				if (self.isRational == expected && pWeights != null && weights != null)
				{
					count = weights.Length;
					if ((count - 1) == pWeights.GetUpperBound(0))
					{
						for (int k = 0; k < count; k++)
						{
							((System.Collections.IList)pWeights)[k] = weights[k];
						}
					}
					else
					{
						throw com.renvonix.automation.ExceptionMap.getSingleton().getCustomException(-2147220910);
					}
				}
			}
			catch (System.Exception ex)
			{
				// Every exception in the try block is wrapped as a Throwable and passed to the
				// shared ExceptionMap handler, including the size-mismatch exceptions thrown
				// above.
				java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				com.renvonix.automation.ExceptionMap.getSingleton().handleException(throwable);
			}
		}

		public virtual ValreVo.IAD2DPoint get_StartPoint()
		{
			com.renvonix.automation.RenvonixSketchBspline self = this;
			if (isObjectValid())
			{
				com.renvonix.geometry.PointUV start = ((com.renvonix.geometry.BSplineCurveUV)(object)self.sketchBspline.getFigure()).getStart();
				// Builds a new Renvonix2DPoint from the curve's start on each call instead of
				// returning a sketch reference point.
				return new com.renvonix.automation.Renvonix2DPoint(start);
			}
			else
			{
				return null;
			}
		}

		public virtual ValreVo.IAD2DPoint get_EndPoint()
		{
			com.renvonix.automation.RenvonixSketchBspline self = this;
			if (isObjectValid())
			{
				com.renvonix.geometry.PointUV end = ((com.renvonix.geometry.BSplineCurveUV)(object)self.sketchBspline.getFigure()).getEnd();
				return new com.renvonix.automation.Renvonix2DPoint(end);
			}
			else
			{
				return null;
			}
		}

		public override ValreVo.ADGeometryType get_FigureType()
		{
			return ValreVo.ADGeometryType.ADGeometryBSplineCurveType;
		}

		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
		public override object getNETCallableWrapper()
		{
			// Creates the wrapper once and reuses it, so every caller gets the same wrapper
			// object.
			if (_ncw_obj == null)
			{
				_ncw_obj = new com.renvonix.automation.RenvonixSketchBspline_NCW(this);
			}
			return _ncw_obj;
		}

		/// <summary>
		/// Returns null when the object is not valid; otherwise it casts the primitive's figure to
		/// BSplineCurveUV.
		/// </summary>
		private com.renvonix.geometry.BSplineCurveUV getBspline()
		{
			if (isObjectValid())
			{
				return (com.renvonix.geometry.BSplineCurveUV)(object)sketchBspline.getFigure();
			}
			else
			{
				return null;
			}
		}
		ValreVo.IAD2DPoint ValreVo.IADSketchBspline.EndPoint { get { return get_EndPoint(); } }
		ValreVo.IAD2DPoint ValreVo.IADSketchBspline.StartPoint { get { return get_StartPoint(); } }
		ValreVo.ADGeometryType ValreVo.IADSketchFigure.FigureType { get { return get_FigureType(); } }
		/// <summary>
		/// The out parameters are first set to their defaults and then passed by ref, so if the
		/// object is not valid the caller receives zeros and false.
		/// </summary>
		void ValreVo.IADSketchBspline.GetDefinition(out int pOrder, out int pNumCtlPoints, out int pNumKnots, out bool pIsRational, out bool pIsClosed, out bool pIsPeriodic) { pOrder = default; pNumCtlPoints = default; pNumKnots = default; pIsRational = default; pIsClosed = default; pIsPeriodic = default; GetDefinition(ref pOrder, ref pNumCtlPoints, ref pNumKnots, ref pIsRational, ref pIsClosed, ref pIsPeriodic); }
	}
}
